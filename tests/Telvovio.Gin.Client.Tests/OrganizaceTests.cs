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

        private void Zamestnanec(int typZmp)
        {
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF1", nazev = " Jan Novák " });
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF2", nazev = "Notářství Novák" });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN000000001", nazev = "Notář ", ixs_ref = "REF2" });
            p.Server.AddRow("GINSZMP", new { ixs_zmp = "ZMP000000001", ixs_fun = "FUN000000001", ixs_ref = "REF1", typ_zmp = typZmp });
        }

        [Fact]
        public void NactiDetailGinszmp_SeJmenemReferentaAFunkce()
        {
            Zamestnanec(10);
            DetailGinszmpDataSet.DetailGinszmpRow detail = new GGinszmp(p.Proces).NactiDetailGinszmp("ZMP000000001");
            Assert.Equal((short)10, (short)detail.typ_zmp);
            Assert.Equal(" Jan Novák ", (string)detail.nazev_ref);
            Assert.Equal("Notář ", (string)detail.nazev_fun);
        }

        [Fact]
        public void GetUzivatelNazevRfFull_ReferentANotarSFirmou()
        {
            Zamestnanec(10);
            GGinszmp zmp = new GGinszmp(p.Proces);
            Assert.Equal("Jan Novák, Notář", zmp.GetUzivatelNazevRfFull());
            p.Server.Table("GINSZMP").Rows[0]["typ_zmp"] = 20;
            Assert.Equal("Jan Novák 21900021 - Notář (Notářství Novák)", zmp.GetUzivatelNazevRfFull());
        }

        [Fact]
        public void SeznamOrj_SFiltrem()
        {
            p.Server.AddRow("GINSORJ", new { ixs_orj = "ORJ1", nazev = "Stavební úřad", aktivita = 100 });
            p.Server.AddRow("GINSORJ", new { ixs_orj = "ORJ2", nazev = "Zrušená", aktivita = 0 });
            SeznamOrjDataSet seznam = new GGinsorj(p.Proces).SeznamOrj(new GFilter<FilGinsorj>(FilGinsorj.aktivita, new GInt16(100)));
            Assert.Equal(new[] { "ORJ1" }, seznam.SeznamOrj.Select(o => (string)o.ixs_orj));
        }

        [Fact]
        public void PrazdneStredisko_PlatnostPodleParametru()
        {
            DetailStrediskaDataSet.DetailStrediskaRow detail = new GGinstre(p.Proces).Detail;
            Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(30) }, new[] { detail.dat_od.Value, detail.dat_do.Value });
            Assert.Equal((short)100, (short)detail.aktivita);
            Assert.Equal("ZMP000000001", (string)detail.zmenu_prov);
            p.Server.AddRow("GINTCFG", new { parametr = "gin_maxdelzast", config = "10" });
            Assert.Equal(DateTime.Today.AddDays(10), new GGinstre(p.Proces).Detail.dat_do.Value);
        }

        [Fact]
        public void Strediska_SeznamDetailAStrediskoUzlu()
        {
            p.Server.AddRow("GINSTRE", new { ixs_tre = "TRE1", nazev = "Ústředí", aktivita = 100 });
            p.Server.AddRow("GINSTRE", new { ixs_tre = "TRE2", nazev = "Pobočka", aktivita = 0 });
            p.Server.AddRow("GINSPOD", new { ixs_su = "SU1", ixs_tre = "TRE2" });
            GGinstre tre = new GGinstre(p.Proces);
            Assert.Equal(new[] { "TRE1" }, tre.SeznamStredisek(new GFilter<FilGinstre>(FilGinstre.aktivita, new GInt16(100))).SeznamStredisek.Select(t => (string)t.ixs_tre));
            DetailStrediskaDataSet.DetailStrediskaRow detail = tre.NactiDetailStrediska("TRE2");
            Assert.Equal("Pobočka", (string)detail.nazev);
            Assert.Same(detail, tre.Detail);
            Assert.Equal("TRE2", (string)tre.GetIxsTreDleISU("SU1"));
        }

        [Fact]
        public void PrazdnyZastup_MaximalniDelkaZParametru()
        {
            GException chyba = Assert.Throws<GException>(() => new GGinvzas(p.Proces));
            Assert.Equal(23200001, chyba.MsgId);
            p.Server.AddRow("GINTCFG", new { parametr = "gin_maxdelzast", config = "14" });
            Assert.Equal(DateTime.Today.AddDays(14), new GGinvzas(p.Proces).Detail.dat_do.Value);
            p.Server.AddRow("GINTCFG", new { parametr = "adm_maxdelzast", config = "7" });
            DetailZastupuDataSet.DetailZastupuRow detail = new GGinvzas(p.Proces).Detail;
            Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(7) }, new[] { detail.dat_od.Value, detail.dat_do.Value });
        }

        [Fact]
        public void Zastupy_ZalozSeznamDetailAOpravy()
        {
            p.Server.AddRow("GINTCFG", new { parametr = "gin_maxdelzast", config = "30" });
            GGinvzas zas = new GGinvzas(p.Proces);
            Assert.Equal(23200002, Assert.Throws<GException>(() => zas.OpravZastup()).MsgId);
            GDateTime zalozen = zas.ZalozZastup("FUN1", "REF1", 100, DateTime.Today, DateTime.Today.AddDays(5), "SPIS");
            zas.ZalozZastup("FUN2", "REF2", 100, DateTime.Today, DateTime.Today.AddDays(5), "SPIS");
            Assert.False(zalozen.IsNull);
            SeznamZastupuDataSet seznam = zas.SeznamZastupu(new GFilter<FilGinvzas>(FilGinvzas.ixs_ref, new GString("REF1")));
            Assert.Equal(new[] { "FUN1" }, seznam.SeznamZastupu.Select(z => (string)z.ixs_fun));

            zas.OpravZastup("FUN1", "REF1", 100, DateTime.Today, DateTime.Today.AddDays(9), "SPIS");
            Assert.Equal(DateTime.Today.AddDays(9), zas.NactiDetailZastupu("FUN1", "REF1", "SPIS").dat_do.Value);
            zas.Detail.aktivita = 0;
            zas.OpravZastup();
            DetailZastupuDataSet.DetailZastupuRow detail = zas.NactiDetailZastupu("FUN1", "REF1", "SPIS");
            Assert.Equal((short)0, (short)detail.aktivita);
            Assert.Equal(DateTime.Today.AddDays(9), detail.dat_do.Value);
            Assert.Equal("ZMP000000001", (string)detail.zmenu_prov);
        }
    }
}
