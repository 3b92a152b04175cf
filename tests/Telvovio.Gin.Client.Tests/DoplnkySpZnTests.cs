/*
 * Exercises the GINVPSU reader and list and the GINSARE store. The three seeded rows differ in
 * k_v, aktivita and the month of dat_zmena. The first row's cj_ext carries surrounding spaces, so
 * the reader's trimming shows in its properties. Reader facts keep one instance and change
 * FilterKV and FilterAktivita between reads to see which rows each filter admits.
 */
using System;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>File-mark supplements (GGinvpsuReader, GGinvpsu) and GINSARE rows (GGinsare).</summary>
    public class DoplnkySpZnTests
    {
        private readonly Prostredi p = new Prostredi();

        public DoplnkySpZnTests()
        {
            // Rows 1 and 2 have aktivita 100 and row 3 has 500; k_v is 1 for rows 1 and 3.
            foreach (var (i, cj, kv, aktivita) in new[] { (1, " A/1 ", 1, 100), (2, "B/2", 2, 100), (3, "C/3", 1, 500) })
                p.Server.AddRow("GINVPSU", new { ixs_su = "SU000000000" + i, cj_ext = cj, k_v = kv, aktivita, dat_zmena = new DateTime(2026, i, 5) });
        }

        [Fact]
        public void Reader_SeznamSFiltry()
        {
            GGinvpsuReader reader = new GGinvpsuReader(p.Proces);
            // Only the two rows with aktivita 100 pass the default filters.
            Assert.Equal(2, reader.ReadData().Rows.Count);
            reader.FilterKV = new GBaseFilter<GInt16>(1);
            Assert.Equal("SU0000000001", reader.ReadData().Rows.Cast<System.Data.DataRow>().Single()["ixs_su"]);
            // Clearing the activity filter while FilterKV stays 1 lets row 3 in; the request path
            // returns typed DTOs.
            reader.FilterAktivita = null;
            GAppLogicData<GGinvpsuDto> data = (GAppLogicData<GGinvpsuDto>)reader.ReadData(reader.CreateRequest());
            Assert.Equal(new[] { "SU0000000001", "SU0000000003" }, data.Data.Select(d => d.ixs_su.Value));
        }

        [Fact]
        public void Reader_ZaznamPodleKlice()
        {
            GGinvpsuReader reader = new GGinvpsuReader(p.Proces);
            // Loading by key fills every property, and cj_ext comes back trimmed.
            Assert.True(reader.SetValidData("SU0000000001"));
            Assert.Equal(new object[] { "SU0000000001", "A/1", (short)1, (short)100, new DateTime(2026, 1, 5) },
                new object[] { reader.IxsSu.Value, reader.CjExt.Value, reader.KV.Value, reader.Aktivita.Value, reader.DatZmena.Value });
            // Verify looks up the DTO by its key and returns the full row.
            Assert.Equal("C/3", ((GGinvpsuDto)reader.Verify((object)new GGinvpsuDto { ixs_su = "SU0000000003" })).cj_ext.Value);
            GGinvpsuReader kopie = new GGinvpsuReader(p.Proces);
            kopie.CopyFrom(reader);
            // CopyFrom makes both readers hold the very same DTO instance.
            Assert.Same(reader.GetDto(), kopie.GetDto());
            // An unknown key leaves the reader invalid with a null key.
            reader.SetValidDataFromKeys(new[] { "NENI" });
            Assert.True(!reader.DataValid && reader.IxsSu.IsNull);
            // Setting explicit values is accepted for a key that has no row.
            Assert.True(reader.SetValidData("SU0000000009", "X/9", new GInt16(9), new GInt16(100), GDateTime.Null));
            Assert.Equal("X/9", reader.CjExt.Value);
        }

        [Fact]
        public void SeznamDoplnkuSpZn()
        {
            // Filters dat_zmena at or after the start of the second month, leaving rows 2 and 3.
            SeznamDoplnkuSpisoveZnackyDataSet doplnky = new GGinvpsu(p.Proces).SeznamDoplnkuSpZn(
                new GFilter<ColSeznamDoplnkuSpisoveZnacky>(ColSeznamDoplnkuSpisoveZnacky.SeznamDStextDatZmena, OperatorEnum.VětšíRovno, new GDateTime(new DateTime(2026, 2, 1))));
            Assert.Equal(new[] { "B/2", "C/3" }, doplnky.SeznamDoplnkuSpisoveZnacky.Select(r => r.cj_ext.Value));
        }

        [Fact]
        public void Ginsare_UlozeniASeznam()
        {
            GGinsare sare = new GGinsare(p.Proces);
            GGinsareDataSet.SeznamDataTable nova = new GGinsareDataSet.SeznamDataTable();
            GGinsareDataSet.SeznamRow radek = nova.AddRow("ARE000000001", "První");
            sare.Uloz(radek);
            sare.Uloz(nova.AddRow("ARE000000002", "Druhá"));
            radek.nazev = "Opravená";
            // Saving a row with an existing key updates it, so the first row is renamed rather
            // than duplicated.
            sare.Uloz(radek);
            // Rows with a null key are each stored as new rows.
            sare.Uloz(nova.AddRow(GString.Null, "Bez klíče 1"));
            sare.Uloz(nova.AddRow(GString.Null, "Bez klíče 2"));
            Assert.Equal(new[] { "Bez klíče 1", "Bez klíče 2", "Druhá", "Opravená" }, sare.Seznam().Select(r => r.nazev.Value).OrderBy(n => n));
            // A name filter returns the single matching row with its key.
            Assert.Equal("ARE000000002", sare.Seznam(new GFilter<FilterGinsare>(FilterGinsare.Nazev, new GString("Druhá"))).Single().ixs_are.Value);
        }
    }
}
