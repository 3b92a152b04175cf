/*
 * Tests chart scales and charts. A scale (GGinsgrt) splits a date range into segments of krok days
 * (GGindgrt). A chart (GGinsgrf) counts rows of a source table by a date column into those
 * segments, and GGindgrf reads the counts back. Scale M1, 1 to 8 March with a step of 3, is seeded
 * before every test, and NaplnitUsekyMeritka must run before NaplnitDataProGraf can fill any
 * segment.
 */
using System;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Charts (GGinsgrf, GGindgrf) and their scales (GGinsgrt, GGindgrt).</summary>
    public class GrafyTests
    {
        private readonly Prostredi p = new Prostredi();

        public GrafyTests()
        {
            // A krok of 3 over 1–8 March gives three segments, the last one shortened.
            p.Server.AddRow("GINSGRT", new { ixs_grt = "M1", nazev = "Po třech dnech", dat_od = new DateTime(2026, 3, 1), dat_do = new DateTime(2026, 3, 8), krok = 3 });
        }

        [Fact]
        public void Meritka_AJejichUseky()
        {
            Assert.Equal("Po třech dnech", (string)new GGinsgrt(p.Proces).SeznamMeritek(new GFilter<GGrafyDS.ColGinsgrt>(GGrafyDS.ColGinsgrt.ixs_grt, new GString("M1")))[0].nazev);
            GGindgrt useky = new GGindgrt(p.Proces);
            useky.NaplnitUsekyMeritka("M1");
            // Filling the same scale twice still leaves three segments, so a refill replaces the
            // earlier segments rather than adding to them.
            useky.NaplnitUsekyMeritka("M1");
            GGrafyDS.GindgrtDataTable m1 = useky.SeznamUseku("M1");
            // Each segment starts where the previous one ends, and the last is cut at dat_do:
            // [1,4], [4,7], [7,8].
            Assert.Equal(new[] { 1, 4, 7 }, m1.Select(r => r.dat_od.Value.Day));
            Assert.Equal(new[] { 4, 7, 8 }, m1.Select(r => r.dat_do.Value.Day));
            // Segment 2 is named by its start date.
            Assert.Equal(new[] { "2026-03-04" }, useky.SeznamUseku("M1", new GFilter<GGrafyDS.ColGindgrt>(GGrafyDS.ColGindgrt.usek, new GInt16(2))).Select(r => (string)r.nazev));
            p.Server.AddRow("GINSGRT", new { ixs_grt = "M0", dat_od = new DateTime(2026, 3, 1), dat_do = new DateTime(2026, 3, 8), krok = 0 });
            // A krok of 0 is rejected with ArgumentException instead of producing segments.
            Assert.Throws<ArgumentException>(() => useky.NaplnitUsekyMeritka("M0"));
        }

        [Fact]
        public void Graf_VytvoreniUpravaADataPoUsecich()
        {
            // Documents are dated on days 1, 2, 5, 7 and 8 at 10:00, plus one with no date.
            foreach (int den in new[] { 1, 2, 5, 7, 8 })
                p.Server.AddRow("DOKUMENTY", new { dat_mpd = new DateTime(2026, 3, den, 10, 0, 0) });
            p.Server.AddRow("DOKUMENTY", new { dat_mpd = (DateTime?)null });
            new GGindgrt(p.Proces).NaplnitUsekyMeritka("M1");
            GGinsgrf grafy = new GGinsgrf(p.Proces);
            GGrafyDS.GinsgrfRow novy = new GGrafyDS.GinsgrfDataTable().NewTypedRow();
            novy.nazev = "Dokumenty";
            novy.typ_grf = new GInt16(1);
            novy.ixs_grt = "M1";
            novy.zdroj = "DOKUMENTY";
            novy.sloupec = "dat_zmena";
            // The chart is created on dat_zmena and switched to dat_mpd through UpravitGraf, so
            // the counts also prove the change was saved.
            GString ixsGrf = grafy.VytvoritGraf(novy);
            GGrafyDS.GinsgrfRow graf = grafy.SeznamGrafu(new GFilter<GGrafyDS.ColGinsgrf>(GGrafyDS.ColGinsgrf.ixs_grf, ixsGrf))[0];
            graf.sloupec = "dat_mpd";
            grafy.UpravitGraf(graf);
            grafy.NaplnitDataProGraf(ixsGrf);
            // The second fill leaves the counts unchanged, so no doubling occurs.
            grafy.NaplnitDataProGraf(ixsGrf);

            GGindgrf data = new GGindgrf(p.Proces);
            // Segment [1,4] holds days 1 and 2, giving 2; [4,7] holds day 5, giving 1; [7,8] holds
            // day 7, giving 1. Day 8 at 10:00 lies after the 8 March end, and the undated row is
            // not counted.
            Assert.Equal(new[] { 2, 1, 1 }, data.SeznamDatGrafu(ixsGrf).Select(r => (int)r.hodnota));
            Assert.Equal(new short[] { 1 }, data.SeznamDatGrafu(ixsGrf, new GFilter<GGrafyDS.ColGindgrf>(GGrafyDS.ColGindgrf.hodnota, new GInt32(2))).Select(r => (short)r.usek));
            // With 1 this overload returns one row holding 4, the sum 2+1+1 of the three segments;
            // with 2 it returns no rows.
            Assert.Equal(4, data.SeznamDatGrafu(ixsGrf, new GInt16(1), null).Rows[0]["hodnota"]);
            Assert.Equal(0, data.SeznamDatGrafu(ixsGrf, new GInt16(2), null).Rows.Count);
            // Grouped by segment and limited to segments ≥ 2, the rows are (2, 1) and (3, 1).
            DataTable poUsecich = data.SeznamDatGrafu(ixsGrf, new GInt16(1), GGrafyDS.ColGindgrt.usek,
                new GFilter<GGrafyDS.ColGindgrt>(GGrafyDS.ColGindgrt.usek, OperatorEnum.VětšíRovno, new GInt16(2)));
            Assert.Equal(new object[] { (short)2, 1, (short)3, 1 }, poUsecich.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
        }
    }
}
