/*
 * Checks the small lookup classes against rows seeded into the fake server of a fresh Prostredi.
 * xUnit creates a new class instance for every fact, so each fact gets its own Prostredi. Each
 * fact adds rows with p.Server.AddRow, builds the class under test over p.Proces and asserts what
 * its lookup returns. Most facts also check the null, false or empty result for a key with no row.
 * The TypLokalizace facts read a static property whose value follows p.Server.DbCulture. The
 * static IsVyvoj flag is restored in finally.
 */
using System;
using System.IO;
using System.IO.Compression;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>The small look-up classes of the foundation.</summary>
    public class CiselnikyTests
    {
        /// <summary>
        /// Rebuilt for each fact, so rows seeded in one fact are never seen by another.
        /// </summary>
        private readonly Prostredi p = new Prostredi();

        [Fact]
        public void GetServerDateTime_DavaCasServeru()
        {
            // The server time must fall between the clock read before the call and the one read
            // after it, so any shift outside that window fails the fact.
            DateTime pred = DateTime.Now;
            GDateTime cas = new GGinscas(p.Proces).GetServerDateTime();
            Assert.InRange(cas.Value, pred, DateTime.Now);
        }

        [Fact]
        public void NazevBudovy_ZnamyKod_NeznamyDavaNull()
        {
            // An unknown code yields a value whose IsNull is true, not an exception or an empty
            // string.
            p.Server.AddRow("GINSBUD", new { budova_kod = "B1", nazev = "Radnice" });
            GGinsbud budovy = new GGinsbud(p.Proces);
            Assert.Equal("Radnice", (string)budovy.NazevBudovy("B1"));
            Assert.True(budovy.NazevBudovy("B9").IsNull);
        }

        [Fact]
        public void NazevSegmentuBudovy_PodleObouKodu()
        {
            // Both rows share segment S1, so getting the B2 name back shows the lookup matches on
            // the building code as well as the segment.
            p.Server.AddRow("GINSSBU", new { budova_kod = "B1", segment_kod = "S1", nazev = "Křídlo A" });
            p.Server.AddRow("GINSSBU", new { budova_kod = "B2", segment_kod = "S1", nazev = "Křídlo B" });
            Assert.Equal("Křídlo B", (string)new GGinssbu(p.Proces).NazevSegmentuBudovy("B2", "S1"));
        }

        [Fact]
        public void NazevMistnosti_PodleTriKodu()
        {
            // The two rows differ only in segment code, so all three codes are needed to pick the
            // second row.
            p.Server.AddRow("GINSMIS", new { mistnost_kod = "101", budova_kod = "B1", segment_kod = "S1", nazev = "Podatelna" });
            p.Server.AddRow("GINSMIS", new { mistnost_kod = "101", budova_kod = "B1", segment_kod = "S2", nazev = "Archiv" });
            Assert.Equal("Archiv", (string)new GGinsmis(p.Proces).NazevMistnosti("101", "B1", "S2"));
        }

        [Fact]
        public void GetNewId_KazdeVolaniNovyIdentifikator()
        {
            GGexrdbo generator = new GGexrdbo(p.Proces);
            // Two calls on the same generator must give different values of 12 characters; nothing
            // else about their form is checked.
            GString prvni = generator.GetNewId(), druhy = generator.GetNewId();
            Assert.Equal(12, prvni.Value.Length);
            Assert.NotEqual(prvni, druhy);
        }

        [Fact]
        public void AktivitaFazeASubmodelu()
        {
            // Phase and submodel activity come from separate tables, each keyed by its own code.
            p.Server.AddRow("GINCFAZ", new { faze = "ARCH", aktivita = 500 });
            p.Server.AddRow("GINCSMO", new { submodel = "SPIS", aktivita = 100 });
            Assert.Equal((short)500, (short)new GGincfaz(p.Proces).AktivitaFaze("ARCH"));
            Assert.Equal((short)100, (short)new GGincsmo(p.Proces).GetSubmodelActivity("SPIS"));
        }

        [Fact]
        public void GetMaxStupenUtajeniDleOrig_ZCiselnikuStupnu()
        {
            // The rows form a chain 3 to 2 to 1, and the expected 2 shows the lookup takes
            // max_st_utaj_id of the row for 3 once instead of following the chain to 1.
            p.Server.AddRow("GINCSTU", new { st_utaj_id = 3, max_st_utaj_id = 2 });
            p.Server.AddRow("GINCSTU", new { st_utaj_id = 2, max_st_utaj_id = 1 });
            Assert.Equal((short)2, (short)new GGincstu(p.Proces).GetMaxStupenUtajeniDleOrig(new GInt16(3)));
        }

        [Fact]
        public void DefaultTypDokumentuProDenik()
        {
            p.Server.AddRow("GINSDEN", new { ixs_den = "DEN000000001", typ_dok = "DOPIS" });
            Assert.Equal("DOPIS", (string)new GGinsden(p.Proces).DefaultTypDokumentuProDenik("DEN000000001"));
        }

        [Fact]
        public void NactiUrl_NastavenaAChybejici()
        {
            GGinsurd deska = new GGinsurd(p.Proces);
            GString url, nazev;
            // With no GINSURD row NactiUrl returns false; the out values are not checked in that
            // case.
            Assert.False(deska.NactiUrl(out url, out nazev));
            // The row is added after the first call on the same instance, and the next call sees
            // it, so the missing result was not kept.
            p.Server.AddRow("GINSURD", new { url = "https://deska.example/", nazev = "Úřední deska" });
            Assert.True(deska.NactiUrl(out url, out nazev));
            Assert.Equal("https://deska.example/", (string)url);
            Assert.Equal("Úřední deska", (string)nazev);
        }

        [Fact]
        public void Run_SbaliDataFaze_FazeBezKrokuVraciFalse()
        {
            // Both rows belong to phase SPIS; the expected text shows Run joins their data in row
            // order with a newline before compressing.
            p.Server.AddRow("GINGZIP", new { faze = "SPIS", data = "první" });
            p.Server.AddRow("GINGZIP", new { faze = "SPIS", data = "druhý" });
            GGingzip gzip = new GGingzip(p.Proces);
            // A phase with no rows must return false and leave the ref string exactly as it was.
            string vysledek = "beze změny";
            Assert.False(gzip.Run("ARCH", ref vysledek));
            Assert.Equal("beze změny", vysledek);
            Assert.True(gzip.Run("SPIS", ref vysledek));
            // Reverses the encoding by base64-decoding, un-gzipping and reading as text
            // (StreamReader defaults to UTF-8), so the Czech letters must survive the round trip.
            using (StreamReader reader = new StreamReader(new GZipStream(new MemoryStream(Convert.FromBase64String(vysledek)), CompressionMode.Decompress)))
                Assert.Equal("první\ndruhý", reader.ReadToEnd());
        }

        [Fact]
        public void GetPolozkaString_PrevodANenalezenaPolozka()
        {
            p.Server.AddRow("POLCONVERT", new { reg_in = 1, hodnota_in = "Praha", reg_out = 2, hodnota_out = "554782" });
            GPolConvert prevod = new GPolConvert(p.Proces);
            // The conversion is directional: with registries 2 and 1 swapped no row matches and
            // the result is string.Empty, not null.
            Assert.Equal("554782", prevod.GetPolozkaString((EsuRegistry)1, (EsuRegistry)2, "Praha"));
            Assert.Equal(string.Empty, prevod.GetPolozkaString((EsuRegistry)2, (EsuRegistry)1, "Praha"));
        }

        [Fact]
        public void TypyAgend_JedenAVsechny()
        {
            p.Server.AddRow("GINCTAG", new { typ_ag = 1, nazev = "Spisová služba" });
            p.Server.AddRow("GINCTAG", new { typ_ag = 2, nazev = "Ekonomika" });
            // DetailTypuAgendy picks one row by its type code, while GetData returns both rows.
            GGinctag agendy = new GGinctag(p.Proces);
            Assert.Equal("Ekonomika", (string)agendy.DetailTypuAgendy(new GInt16(2)).nazev);
            Assert.Equal(2, agendy.GetData().Rows.Count);
        }

        [Fact]
        public void SeznamGinliud_PoctyZpravPoDnech()
        {
            // Two timestamps fall on the first day, one on the next and one a month later, outside
            // the range asked for below.
            foreach (string datum in new[] { "2026-03-01 08:00", "2026-03-01 17:30", "2026-03-02 09:00", "2026-04-01 10:00" })
                p.Server.AddRow("GINLIUD", new { datum = DateTime.Parse(datum) });
            // Rows are grouped per calendar day with a count: the out-of-range row drops out, and
            // the first day's two times become one row at midnight with pocet 2, giving two rows
            // in all.
            SeznamGinliudDataSet.SeznamGinliudDataTable dny = new GGinliud(p.Proces).SeznamGinliud(new DateTime(2026, 3, 1), new DateTime(2026, 3, 2));
            Assert.Equal(2, dny.Rows.Count);
            Assert.Equal(new DateTime(2026, 3, 1), dny[0].datum.Value);
            Assert.Equal(2, (int)dny[0].pocet);
        }

        [Fact]
        public void Log_PredradiTriduAMetoduNa50Znaku()
        {
            // The stored caller is the class argument, a space and the calling method's name, here
            // the test method itself, right-aligned to 50 characters as PadLeft does.
            new GWflLog(p.Proces).Log("Trida", "zprava");
            System.Data.DataRow radek = p.Server.Table("WFLLOG").Rows[0];
            Assert.Equal("Trida Log_PredradiTriduAMetoduNa50Znaku".PadLeft(50), radek["volajici"]);
            Assert.Equal("zprava", radek["zprava"]);
        }

        [Fact]
        public void TypLokalizace_ZKulturyDatabaze()
        {
            // With no database culture set the property reports Neurcena, and setting
            // p.Server.DbCulture to 2 changes the next read.
            Assert.Equal(TypLokalizace.Neurcena, GGinClientCommon.TypLokalizace);
            p.Server.DbCulture = 2;
            Assert.Equal((TypLokalizace)2, GGinClientCommon.TypLokalizace);
        }

        [Fact]
        public void TypLokalizace_VeVyvojiChybuNeskryje()
        {
            // In development mode the property throws InvalidOperationException instead of
            // returning a value; the flag is static, so finally clears it for the other facts.
            IGGinCommon.IsVyvoj = true;
            try
            {
                Assert.Throws<InvalidOperationException>(() => GGinClientCommon.TypLokalizace);
            }
            finally
            {
                IGGinCommon.IsVyvoj = false;
            }
        }

        [Fact]
        public void GetSessionInfoDto_ZProcesu()
        {
            // Only the culture is set here; the expected 7 and 8 for the log numbers come from the
            // process that Prostredi builds.
            p.Server.DbCulture = 1;
            GSessionInfoDto info = GGinClientCommon.GetSessionInfoDto(p.Proces);
            Assert.Equal((TypLokalizace)1, info.TypLokalizace);
            Assert.Equal(7, (int)info.LogPorCislo);
            Assert.Equal(8, (int)info.LogPorCisloKon);
        }
    }
}
