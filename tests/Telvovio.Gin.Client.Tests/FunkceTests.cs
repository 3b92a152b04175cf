/*
 * Tests GGinsfun, which reads functions together with their unit, clerk and organisation, their
 * substitutes, and the hierarchy through ixs_nad. The constructor seeds a chain FUN1 ← FUN2 ←
 * FUN3: REF1 holds FUN1, REF2 holds FUN2 and FUN3, FUN1 and FUN2 carry licence L1 and FUN3 carries
 * L2. Zastup adds substitutions whose date range is counted in days from today.
 */
using System;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>GGinsfun: functions, their clerks, substitutions and hierarchy.</summary>
    public class FunkceTests
    {
        private readonly Prostredi p = new Prostredi();
        private readonly GGinsfun fun;

        public FunkceTests()
        {
            p.Server.AddRow("GINSPOD", new { ixs_su = "SU1", nazev = "Odbor", zkratka = "OV" });
            p.Server.AddRow("GINSORJ", new { ixs_orj = "ORJ1", nazev = "Úřad" });
            // Only REF1 has a password; the substitute-login checks depend on it.
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF1", nazev = "Jan Novák", login_name = "novak", heslo = "tajne" });
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF2", nazev = "Eva Malá", login_name = "mala" });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN1", nazev = "Vedoucí", ixs_su = "SU1", ixs_ref = "REF1", ixs_orj = "ORJ1", ido = "IDO1", lic = "L1", poradi_log = 5 });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN2", nazev = "Referent", ixs_ref = "REF2", ixs_nad = "FUN1", ido = "IDO2", lic = "L1" });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN3", nazev = "Asistent", ixs_ref = "REF2", ixs_nad = "FUN2", ido = "IDO3", lic = "L2" });
            fun = new GGinsfun(p.Proces);
        }

        private void Zastup(string ixsFun, string ixsRef, int od, int @do)
        {
            p.Server.AddRow("GINVZAS", new { ixs_fun = ixsFun, ixs_ref = ixsRef, aktivita = 100, dat_od = DateTime.Today.AddDays(od), dat_do = DateTime.Today.AddDays(@do) });
        }

        [Fact]
        public void ReadGinsfunDetail_SeJmenyUzluReferentaAOrj()
        {
            fun.ReadGinsfunDetail("FUN1");
            // A single detail read fills the function's own fields and also the names of the
            // joined unit, clerk and organisation.
            Assert.Equal(new[] { "FUN1", "Vedoucí", "Odbor", "OV", "Jan Novák", "Úřad" }, new[] { fun.IxsFun, fun.Nazev, fun.NazevSu, fun.ZkratkaSu, fun.NazevRef, fun.NazevOrj }.Select(v => (string)v));
            Assert.Equal(5, (int)fun.PoradiLog);
            // No phone number was seeded, so Tel stays null.
            Assert.True(fun.Tel.IsNull);
        }

        [Fact]
        public void ReferentVeFunkci_LoginJmenoIdANazvy()
        {
            // The combined text is "clerk name, function name".
            Assert.Equal(new[] { "mala", "Eva Malá, Referent", "REF2", "Referent" }, new string[] { fun.LoginReferentaVeFunkci("FUN2"),
                fun.JmenoReferentaVeFunkciANazevFunkce("FUN2"), fun.IxsRefReferentaNaFunkci("FUN2"), fun.NazevFunkce("FUN2") });
            GString nazevRef, nazevFun, nazevOrj, nazevSu;
            fun.NazvyReferentaFunkceUzluOrj("FUN1", out nazevRef, out nazevFun, out nazevOrj, out nazevSu);
            Assert.Equal(new[] { "Jan Novák", "Vedoucí", "Úřad", "Odbor" }, new[] { nazevRef, nazevFun, nazevOrj, nazevSu }.Select(n => (string)n));
        }

        [Fact]
        public void Zastupy_PlatnostALoginZastupce()
        {
            Zastup("FUN2", "REF1", -1, 1);
            Zastup("FUN3", "REF1", -9, -1);
            bool platny, prosly;
            fun.TestPlatnyZastupFunkce("FUN2", "REF1", out platny);
            fun.TestPlatnyZastupFunkce("FUN3", "REF1", out prosly);
            Assert.Equal(new[] { true, false }, new[] { platny, prosly });
            Assert.Equal("REF1", (string)fun.TestPlatnyLoginZastupuProFunkci("FUN2", "novak", "tajne"));
            // The same login with the password in upper case returns null, so the password
            // comparison is case-sensitive.
            Assert.True(fun.TestPlatnyLoginZastupuProFunkci("FUN2", "novak", "TAJNE").IsNull);
        }

        [Fact]
        public void FunDleIdo_FunkceReferentaAZastupovane()
        {
            Zastup("FUN1", "REF2", 0, 0);
            // The IDO is looked up among the functions of the clerk who holds FUN2, that is REF2.
            // IDO3 belongs to FUN3 and is found; IDO1 belongs to REF1's FUN1 and is not.
            Assert.Equal("FUN3", (string)fun.VratFunDleIdo("IDO3", "FUN2", false));
            Assert.True(fun.VratFunDleIdo("IDO1", "FUN2", false).IsNull);
            // With true, functions the clerk substitutes also count. REF2 substitutes FUN1 today,
            // so IDO1 now resolves to FUN1.
            Assert.Equal("FUN1", (string)fun.VratFunDleIdo("IDO1", "FUN2", true));
            Assert.Equal("FUN1", (string)fun.TestFunDleIdo("FUN2", "IDO1", true));
        }

        [Fact]
        public void Hierarchie_NadrizeneAPodrizene()
        {
            Assert.Equal("FUN2", (string)fun.IxsNadrizeneFunkce("FUN3"));
            // Superiors are listed from the nearest upward (FUN2, then FUN1). Subordinates of FUN1
            // include the whole subtree, FUN2 and FUN3.
            Assert.Equal(new[] { "FUN2", "FUN1" }, fun.IxpNadrizenychFunkci("FUN3").Select(f => (string)f));
            Assert.Equal(new[] { "FUN2", "FUN3" }, fun.IxpPodrizenychFunkci("FUN1").Select(f => (string)f));
        }

        [Fact]
        public void SeznamExistenceADetail()
        {
            Assert.Equal(new[] { "FUN2", "FUN3" }, fun.SeznamFunkci(new GFilter<FilGinsfun>(FilGinsfun.ixs_ref, new GString("REF2"))).Select(r => (string)r.ixs_fun));
            Assert.Equal(new[] { true, false }, new[] { fun.ExistujeFunkce("FUN1"), fun.ExistujeFunkce("FUN9") });
            Assert.Equal("FUN1", (string)fun.GetDetailFunkce("FUN2").ixs_nad);
        }

        [Fact]
        public void GetUserList_LicenceAPravoNaFazi()
        {
            p.Server.AddRow("GINVFAZ", new { ixs_fun = "FUN1", faze = "SPIS" });
            p.Server.AddRow("GINVFAZ", new { ixs_fun = "FUN3", faze = "SPIS" });
            p.Server.AddRow("GINVFAZ", new { ixs_fun = "FUN2", faze = "ARCH" });
            // A function is returned only when both the licence and the phase match. FUN1 has L1
            // and SPIS; FUN3 has SPIS but L2; FUN2 has L1 but ARCH.
            Assert.Equal(new object[] { "FUN1" }, fun.GetUserList("SPIS", "L1").Rows.Cast<System.Data.DataRow>().Select(r => r["ixs_fun"]));
        }

        [Fact]
        public void ReadGinsfunDetail_SetDefaultsNenuliIxsFunRelace()
        {
            // The argument is the session's own IxsFun value. After SetDefaults on the detail, the
            // session must still read FUN000000001.
            fun.ReadGinsfunDetail(p.Proces.SessionInfo.IxsFun);
            fun.SetDefaults();
            Assert.Equal("FUN000000001", (string)p.Proces.SessionInfo.IxsFun);
        }
    }
}
