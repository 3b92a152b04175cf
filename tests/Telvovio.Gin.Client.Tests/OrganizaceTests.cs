/*
 * Tests the employee, organisational-unit, centre and substitution classes on a fresh Prostredi
 * per fact, seeding the server tables each class reads and checking what it returns. Parametr
 * writes a GINTCFG row, which is how the tests vary the maximum substitution length. GGinstre and
 * GGinvzas take that length when they are constructed, so a new instance is created after each
 * parameter change.
 */
using System;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>GGinszmp, GGinsorj, GGinstre and GGinvzas: employees, organisational units, centres and substitutions.</summary>
    public class OrganizaceTests
    {
        private readonly Prostredi p = new Prostredi();

        private void Parametr(string nazev, string hodnota)
        {
            p.Server.AddRow("GINTCFG", new { parametr = nazev, config = hodnota });
        }

        [Fact]
        public void Zamestnanec_DetailAHlavickaReferentaANotare()
        {
            // The name has spaces at both ends. NactiDetailGinszmp returns it as stored, while
            // GetUzivatelNazevRfFull trims it.
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF1", nazev = " Jan Novák " });
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF2", nazev = "Notářství" });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN000000001", nazev = "Notář ", ixs_ref = "REF2" });
            p.Server.AddRow("GINSZMP", new { ixs_zmp = "ZMP000000001", ixs_fun = "FUN000000001", ixs_ref = "REF1", typ_zmp = 10 });
            GGinszmp zmp = new GGinszmp(p.Proces);
            DetailGinszmpDataSet.DetailGinszmpRow detail = zmp.NactiDetailGinszmp("ZMP000000001");
            Assert.Equal(new[] { "10", " Jan Novák ", "Notář " }, new string[] { detail.typ_zmp.ToString(), detail.nazev_ref, detail.nazev_fun });
            // With typ_zmp 10 the full name is the reference name and the function name, joined by
            // a comma.
            Assert.Equal("Jan Novák, Notář", zmp.GetUzivatelNazevRfFull());
            // Setting typ_zmp to 20 directly in the server table changes the format. The result
            // becomes reference name, a number, a dash, the function name and, in parentheses, the
            // name of REF2, which owns the function.
            p.Server.Table("GINSZMP").Rows[0]["typ_zmp"] = 20;
            Assert.Equal("Jan Novák 21900021 - Notář (Notářství)", zmp.GetUzivatelNazevRfFull());
        }

        [Fact]
        public void SeznamOrj_SFiltrem()
        {
            p.Server.AddRow("GINSORJ", new { ixs_orj = "ORJ1", aktivita = 100 });
            p.Server.AddRow("GINSORJ", new { ixs_orj = "ORJ2", aktivita = 0 });
            // Only units whose aktivita equals 100 pass, so ORJ2 with 0 is left out.
            SeznamOrjDataSet seznam = new GGinsorj(p.Proces).SeznamOrj(new GFilter<FilGinsorj>(FilGinsorj.aktivita, new GInt16(100)));
            Assert.Equal(new[] { "ORJ1" }, seznam.SeznamOrj.Select(o => (string)o.ixs_orj));
        }

        [Fact]
        public void PrazdneStredisko_PlatnostPodleParametru()
        {
            // With no centre loaded, Detail is a new record valid from today for 30 days, with
            // aktivita 100 and zmenu_prov set to ZMP000000001. Stored substitutions get the same
            // zmenu_prov value.
            DetailStrediskaDataSet.DetailStrediskaRow detail = new GGinstre(p.Proces).Detail;
            Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(30) }, new[] { detail.dat_od.Value, detail.dat_do.Value });
            Assert.Equal(new[] { "100", "ZMP000000001" }, new string[] { detail.aktivita.ToString(), detail.zmenu_prov });
            // gin_maxdelzast replaces the 30 days, so the new instance is valid for 10.
            Parametr("gin_maxdelzast", "10");
            Assert.Equal(DateTime.Today.AddDays(10), new GGinstre(p.Proces).Detail.dat_do.Value);
        }

        [Fact]
        public void Strediska_SeznamDetailAStrediskoUzlu()
        {
            p.Server.AddRow("GINSTRE", new { ixs_tre = "TRE1", nazev = "Ústředí", aktivita = 100 });
            p.Server.AddRow("GINSTRE", new { ixs_tre = "TRE2", nazev = "Pobočka", aktivita = 0 });
            // GINSPOD links SU1 to TRE2, and GetIxsTreDleISU reads this link.
            p.Server.AddRow("GINSPOD", new { ixs_su = "SU1", ixs_tre = "TRE2" });
            GGinstre tre = new GGinstre(p.Proces);
            Assert.Equal(new[] { "TRE1" }, tre.SeznamStredisek(new GFilter<FilGinstre>(FilGinstre.aktivita, new GInt16(100))).SeznamStredisek.Select(t => (string)t.ixs_tre));
            // Loading the detail also fills Detail, which is why Detail.ixs_tre reads TRE2
            // afterwards.
            Assert.Equal("Pobočka", (string)tre.NactiDetailStrediska("TRE2").nazev);
            Assert.Equal(new[] { "TRE2", "TRE2" }, new string[] { tre.Detail.ixs_tre, tre.GetIxsTreDleISU("SU1") });
        }

        [Fact]
        public void PrazdnyZastup_DelkaZParametruAdmPredGin()
        {
            // Unlike GGinstre, GGinvzas has no length to fall back on: with neither parameter set,
            // its constructor throws message 23200001.
            Assert.Equal(23200001, Assert.Throws<GException>(() => new GGinvzas(p.Proces)).MsgId);
            Parametr("gin_maxdelzast", "14");
            Assert.Equal(DateTime.Today.AddDays(14), new GGinvzas(p.Proces).Detail.dat_do.Value);
            // When both parameters exist, adm_maxdelzast wins, so the length is 7 days rather than
            // 14.
            Parametr("adm_maxdelzast", "7");
            Assert.Equal(DateTime.Today.AddDays(7), new GGinvzas(p.Proces).Detail.dat_do.Value);
        }

        [Fact]
        public void Zastupy_ZalozSeznamDetailAOpravy()
        {
            Parametr("gin_maxdelzast", "30");
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF1", nazev = "Jan Novák" });
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF3", nazev = "Eva Malá" });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN1", ixs_ref = "REF3" });
            GGinvzas zas = new GGinvzas(p.Proces);
            // The call without arguments saves the loaded Detail; with nothing loaded yet it
            // throws 23200002.
            Assert.Equal(23200002, Assert.Throws<GException>(() => zas.OpravZastup()).MsgId);
            Assert.False(zas.ZalozZastup("FUN1", "REF1", 100, DateTime.Today, DateTime.Today.AddDays(5), "SPIS").IsNull);
            // FUN2 and REF2 have no rows. The call does not throw, and the REF1 filter below keeps
            // the resulting record out of the list.
            zas.ZalozZastup("FUN2", "REF2", 100, DateTime.Today, DateTime.Today.AddDays(5), "SPIS");
            // Each row adds the substitute's name from GINSREF, plus REF3, which owns FUN1,
            // together with its name.
            Assert.Equal(new[] { "FUN1 Jan Novák REF3 Eva Malá" }, zas.SeznamZastupu(new GFilter<FilGinvzas>(FilGinvzas.ixs_ref, new GString("REF1"))).SeznamZastupu
                .Select(z => string.Join(" ", (string)z.ixs_fun, (string)z.nazev_ref, (string)z.ixs_ref_fun, (string)z.nazev_ref_fun)));
            // The overload with arguments rewrites the record keyed by function, reference and
            // SPIS, moving dat_do to nine days ahead.
            zas.OpravZastup("FUN1", "REF1", 100, DateTime.Today, DateTime.Today.AddDays(9), "SPIS");
            // A change made to the row returned by NactiDetailZastupu is saved by the call without
            // arguments. The dat_do written by the previous call stays.
            zas.NactiDetailZastupu("FUN1", "REF1", "SPIS").aktivita = 0;
            zas.OpravZastup();
            DetailZastupuDataSet.DetailZastupuRow detail = zas.NactiDetailZastupu("FUN1", "REF1", "SPIS");
            Assert.Equal(new[] { "0", "ZMP000000001" }, new string[] { detail.aktivita.ToString(), detail.zmenu_prov });
            Assert.Equal(DateTime.Today.AddDays(9), detail.dat_do.Value);
        }
    }
}
