/*
 * Checks GDbParams, GDbProfils and GGinscfd against one set of parameter rows seeded by the
 * constructor. gin_a is a plain parameter limited to phase ARCH, with two allowed values and a
 * description. gin_dbg is marked ladici and also limited to ARCH. gin_faze takes its allowed
 * values from the GINCFAZ table through dyn_tabulka and dyn_sloupec. GINTCFG holds configured
 * values for gin_a and gin_dbg only. GDbParams is created after all rows exist.
 */
using System;
using System.Linq;
using Telvovio.General;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Database parameters, DB profiles and the system configuration record.</summary>
    public class DbParametryTests
    {
        private readonly Prostredi p = new Prostredi();
        /// <summary>
        /// Rebuilt with the rows for each fact, so an UpdateParametr call in one fact cannot affect
        /// another.
        /// </summary>
        private readonly GDbParams parametry;

        public DbParametryTests()
        {
            p.Server.AddRow("GINCCFG", new { parametr = "gin_a", nazev = "Archiv", vychozi = "0" });
            p.Server.AddRow("GINCCFG", new { parametr = "gin_dbg", nazev = "Ladění", vychozi = "1", ladici = 1 });
            p.Server.AddRow("GINCCFG", new { parametr = "gin_faze", nazev = "Fáze", vychozi = "SPIS", dyn_tabulka = "GINCFAZ", dyn_sloupec = "faze" });
            p.Server.AddRow("GINCCFF", new { parametr = "gin_a", faze = "ARCH" });
            p.Server.AddRow("GINCCFF", new { parametr = "gin_dbg", faze = "ARCH" });
            p.Server.AddRow("GINCCFH", new { parametr = "gin_a", hodnota = "0", popis = "ne" });
            p.Server.AddRow("GINCCFH", new { parametr = "gin_a", hodnota = "1", popis = "ano" });
            p.Server.AddRow("GINCCFP", new { parametr = "gin_a", popis = "Zapíná archiv" });
            p.Server.AddRow("GINTCFG", new { parametr = "gin_a", config = "1" });
            p.Server.AddRow("GINTCFG", new { parametr = "gin_dbg", config = "0" });
            parametry = new GDbParams(p.Proces);
        }

        [Fact]
        public void SeznamNastavenych_PodleFazeALadeni()
        {
            // The first argument admits ladici parameters: false keeps only gin_a for ARCH, true
            // returns both.
            Assert.Equal(new[] { "gin_a" }, parametry.SeznamNastavenychDbParametru(false, "ARCH").Select(r => (string)r.parametr));
            Assert.Equal(2, parametry.SeznamNastavenychDbParametru(true, "ARCH").Rows.Count);
            // The parameterless overload takes its phase from ApplicationInfo.Faze; with SPIS
            // neither parameter matches.
            p.Proces.ApplicationInfo.Faze = "SPIS";
            Assert.Empty(parametry.SeznamNastavenychDbParametru());
        }

        [Fact]
        public void DetailParametru()
        {
            Assert.Equal("Archiv", (string)parametry.DetailDbParametruHlavicka(false, "gin_a")[0].nazev);
            Assert.Equal(new[] { "0", "1" }, parametry.DetailDbParametruHodnoty(false, "gin_a").Select(r => (string)r.hodnota));
            Assert.Equal("ano", (string)parametry.DetailDbParametruPopisyHodnot("gin_a", "1")[0].popis);
            Assert.Equal("ARCH", (string)parametry.DetailDbParametruFaze(false, "gin_a")[0].faze);
            Assert.Equal("Zapíná archiv", (string)parametry.DetailDbParametruPopisy(false, "gin_a")[0].popis);
            // Levels are listed from the default first to the GINTCFG setting last.
            Assert.Equal(new[] { "vychozi", "gintcfg" }, parametry.DetailDbParametruUrovne(false, "gin_a").Select(r => (string)r.uroven));
            // gin_dbg is ladici, so its header is hidden unless the flag is true.
            Assert.Empty(parametry.DetailDbParametruHlavicka(false, "gin_dbg"));
            Assert.Single(parametry.DetailDbParametruHlavicka(true, "gin_dbg"));
            p.Server.AddRow("GINCFAZ", new { faze = "SPIS" });
            p.Server.AddRow("GINCFAZ", new { faze = "ARCH" });
            // Dynamic values for gin_faze come from the GINCFAZ rows in the order they were added.
            Assert.Equal(new[] { "SPIS", "ARCH" }, parametry.DetailDbParametruHodnotyDynamic(false, "gin_faze").Select(r => (string)r.hodnota));
        }

        [Fact]
        public void ZmenaParametru_CteKonfigurace()
        {
            // gin_faze has no GINTCFG row, yet its level comes back as the default SPIS, and after
            // this call its level list ends with gintcfg.
            Assert.Equal("SPIS", (string)parametry.UrovenParametruGintcfg("gin_faze", 7));
            Assert.Equal("gintcfg", (string)parametry.DetailDbParametruUrovne(false, "gin_faze").Last().uroven);
            // UpdateParametr returns the previous value, and the new ARCH is then seen by the
            // configuration reader, with the text and the number 7 kept on the row.
            Assert.Equal("SPIS", (string)parametry.UpdateParametr("gin_faze", 7, "ARCH", "Archiv"));
            Assert.Equal("ARCH", p.Proces.Configuration.GetDatabaseParameter<string>("gin_faze", null));
            var radek = parametry.SeznamNastavenychDbParametru(false, null).Single(r => r.parametr == "gin_faze");
            Assert.Equal(("Archiv", 7), ((string)radek.config_txt, (int)radek.log_por_cislo));
            var prehled = parametry.PrehledVsechDBParametru().Select("parametr = 'gin_faze'")[0];
            Assert.Equal(("ARCH", "gintcfg"), (prehled["config"], prehled["uroven"]));
            // An unknown parameter gives null here, and the configuration reader returns the
            // default it is given.
            Assert.True(parametry.UrovenParametruGintcfg("neznamy", 7).IsNull);
            Assert.Equal(5, p.Proces.Configuration.GetDatabaseParameter<int>("neznamy", 5));
        }

        [Fact]
        public void DbProfily_SeznamANacteni()
        {
            p.Server.AddRow("GINCPRF", new { profil = "MALY", faze = "ARCH", nazev = "Malý úřad" });
            p.Server.AddRow("GINCPRF", new { profil = "VELKY", faze = "SPIS", nazev = "Velký úřad" });
            p.Server.AddRow("GINTPRF", new { profil = "MALY", parametr = "gin_a", config = "0" });
            GDbProfily profily = new GDbProfily(p.Proces);
            // Only MALY belongs to phase ARCH; NactiProfil returns that profile's values keyed by
            // parameter name.
            Assert.Equal("MALY", (string)profily.SeznamDbProfiluFaze("ARCH").SeznamDbProfiluFaze.Single().profil);
            Assert.Equal("0", profily.NactiProfil("MALY")["gin_a"]);
        }

        [Fact]
        public void Ginscfd_CteSeJednou()
        {
            p.Server.AddRow("GINSCFD", new { cs_db = 3, verze_db = 372, dat_zmena = new DateTime(2026, 1, 2), db_name = "GIN", stat_sisaaa = "CZE" });
            GGinscfd cfd = new GGinscfd(p.Proces);
            Assert.Equal((short)372, (short)cfd.VerzeDb);
            // The row is changed after the first property read, yet DbName still returns the old
            // name, so the record is read once.
            p.Server.Table("GINSCFD").Rows[0]["db_name"] = "JINA";
            Assert.Equal(("GIN", "CZE", new DateTime(2026, 1, 2)), ((string)cfd.DbName, (string)cfd.StatSISAAA, cfd.DatZmena.Value));
            Assert.True(cfd.Vzkaz.IsNull);
        }
    }
}
