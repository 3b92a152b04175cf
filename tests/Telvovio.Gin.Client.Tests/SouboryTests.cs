/*
 * Tests for stored files, file formats, migration rules, external forms and revisions. Files are
 * stored per phase and name, with overwrite only on request. Reading a file back depends on the
 * session's current phase. Formats are added one at a time with either overload, or as a table,
 * and then listed through an activity filter. The other tests seed or insert rows and check the
 * filtered reads and key lookups.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Client.Gin;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Stored files (GGinsfil), file formats (GGinsfsp), migration rules (GGinvfms), external forms (GGinsfor) and revisions (GGinsrev).</summary>
    public class SouboryTests
    {
        private readonly Prostredi p = new Prostredi();

        /// <summary>
        /// Wraps the given bytes in a new stream, which the file-storing calls take as content.
        /// </summary>
        private static MemoryStream Data(params byte[] bytes)
        {
            return new MemoryStream(bytes);
        }

        [Fact]
        public void UlozSoubor_PrepiseJenNaPozadani()
        {
            GGinsfil soubory = new GGinsfil(p.Proces);
            soubory.UlozSoubor("SPIS", "logo.png", false, Data(1, 2));
            soubory.UlozSoubor2("ARCH", "logo.png", false, Data(3), "C:\\obrazky", "logo archivu", new GInt16(1));
            // The same phase and name already exist and overwrite is false, so storing again
            // throws.
            Assert.Throws<InvalidOperationException>(() => soubory.UlozSoubor("SPIS", "logo.png", false, Data(9)));
            soubory.UlozSoubor("ARCH", "logo.png", true, Data(4, 5));
            // The null path, description and flag must not replace what was stored before, as the
            // last-path checks below show.
            soubory.UlozSoubor2("ARCH", "logo.png", true, Data(4, 5), GString.Null, GString.Null, GInt16.Null);

            Assert.Equal(new[] { "SPIS", "ARCH" }, soubory.SeznamFaziKSouboru("logo.png").Select(f => (string)f));
            // Before ApplicationInfo.Faze is set, the SPIS content is returned. Setting it to ARCH
            // switches the read to that phase's content.
            Assert.Equal(new byte[] { 1, 2 }, soubory.LoadBlobFromGinsfil("logo.png"));
            p.Proces.ApplicationInfo.Faze = "ARCH";
            Assert.Equal(new byte[] { 4, 5 }, soubory.LoadBlobFromGinsfil("logo.png"));
            Assert.Equal("C:\\obrazky", (string)soubory.PosledniPouzitaCesta("ARCH", "logo.png"));
            // SPIS was stored with UlozSoubor, which takes no path, so it has no last path.
            Assert.True(soubory.PosledniPouzitaCesta("SPIS", "logo.png").IsNull);
        }

        [Fact]
        public void LoadImageFromGinsfil_DekodujePngAChybejiciJeNull()
        {
            MemoryStream png = new MemoryStream();
            using (Bitmap obrazek = new Bitmap(7, 3))
                obrazek.Save(png, ImageFormat.Png);
            // The stream is rewound so that the stored content starts at the PNG header.
            png.Position = 0;
            GGinsfil soubory = new GGinsfil(p.Proces);
            soubory.UlozSoubor("SPIS", "logo.png", false, png);

            using (Image nacteny = soubory.LoadImageFromGinsfil("logo.png"))
                Assert.Equal(new Size(7, 3), nacteny.Size);
            // A name with no stored file gives null rather than an exception.
            Assert.Null(soubory.LoadImageFromGinsfil("jine.png"));
        }

        [Fact]
        public void Formaty_VlozeniJednohoIVice()
        {
            GGinsfsp formaty = new GGinsfsp(p.Proces);
            // The seven-argument overload has no archive mimetype, which is why the first row's
            // mimetype_arch is null below. The eight-argument overload sets it.
            formaty.VlozitZaznam(new GInt16(1), "fmt/13", "PNG", "1.2", "image/png", ".png", new GInt16(100));
            formaty.VlozitZaznam(new GInt16(2), "fmt/95", "PDF/A", "1b", "application/pdf", "application/pdf", ".pdf", new GInt16(100));
            GGinsfspDataSet.GinsfspDataTable nove = new GGinsfspDataSet.GinsfspDataTable();
            nove.AddRow(3, "fmt/40", "DOC", "97", "application/msword", null, ".doc", 900);
            nove.AddRow(4, "fmt/41", "RAW", null, null, null, ".raw", 100);
            formaty.VlozitZaznamy(nove);

            // The DOC format has activity 900 and is filtered out. The others keep their insertion
            // order.
            GGinsfspDataSet.GinsfspDataTable aktivni = formaty.SeznamFormatu(new GFilter<ColGinsfsp>(ColGinsfsp.aktivita, new GInt16(100)));
            Assert.Equal(new[] { "fmt/13", "fmt/95", "fmt/41" }, aktivni.Select(r => (string)r.puid));
            Assert.Equal(new[] { null, "application/pdf", null }, aktivni.Select(r => (string)r.mimetype_arch));
        }

        [Fact]
        public void MigracniPredpis_VlozeniAZmena()
        {
            GGinvfms predpisy = new GGinvfms(p.Proces);
            GInt16 png = new GInt16(1), pdf = new GInt16(2), nula = new GInt16(0);
            predpisy.VlozitMigracniPredpis(png, pdf, "https://migrace.example/a", null, null, null, null, null, new GDecimal(5m), null, nula, nula, GDateTime.Null, png, new GInt16(100));
            // The change targets the same format pair, so the table still holds one row with the
            // new values.
            predpisy.ZmenitMigracniPredpis(png, pdf, "https://migrace.example/b", null, null, "https://zaloha.example", null, null, new GDecimal(2.5m), null, nula, nula, GDateTime.Null, pdf, new GInt16(100));

            GGinvfmsDataSet.GinvfmsRow predpis = p.Server.Table<GGinvfmsDataSet.GinvfmsDataTable>("GINVFMS").Single();
            Assert.Equal(new object[] { "https://migrace.example/b", "https://zaloha.example", 2.5m, (short)2 },
                new object[] { predpis.url_migr_sluzby_1.Value, predpis.url_migr_sl_alt_1.Value, predpis.proc_ztrat.Value, predpis.priorita.Value });
        }

        [Fact]
        public void Formulare_JenAktivniAIxsForDleIdATypu()
        {
            p.Server.AddRow("GINSFOR", new { ixs_for = "FOR1", id_form = "ZADOST", typ = 1, ixs_fun = "FUN1", ixs_typ = "TYP1", aktivita = 100 });
            p.Server.AddRow("GINSFOR", new { ixs_for = "FOR3", id_form = "ZADOST", typ = 3, ixs_fun = "FUN2", ixs_typ = "TYP3", aktivita = 900 });
            GGinsfor formulare = new GGinsfor(p.Proces);
            Assert.Equal(1, formulare.SeznamFormularu(new GFilter<FilGinsfor>(FilGinsfor.id_form, new GString("ZADOST"))).SeznamExternichFormularu.Count);

            GString ixsTyp;
            // FOR1 is active and is found by its form id and type, together with its ixs_typ.
            Assert.Equal("FOR1", (string)formulare.GetIxsFor("ZADOST", new GInt16(1), out ixsTyp));
            Assert.Equal("TYP1", (string)ixsTyp);
            // FOR3 has activity 900, so both the key and the out value are null.
            Assert.True(formulare.GetIxsFor("ZADOST", new GInt16(3), out ixsTyp).IsNull);
            Assert.True(ixsTyp.IsNull);
        }

        [Fact]
        public void SeznamRevizi_SFiltrem()
        {
            p.Server.AddRow("GINSREV", new { ixs_rev = "REV1", nazev = "Revize 2025", aktivita = 100 });
            p.Server.AddRow("GINSREV", new { ixs_rev = "REV2", nazev = "Revize 2026", aktivita = 100 });
            // A filter on ixs_rev returns only the matching revision.
            SeznamReviziDataSet.SeznamReviziDataTable revize = new GGinsrev(p.Proces).SeznamRevizi(new GFilter<FilGinsrev>(FilGinsrev.ixs_rev, new GString("REV2")));
            Assert.Equal(new[] { "Revize 2026" }, revize.Select(r => (string)r.nazev));
        }
    }
}
