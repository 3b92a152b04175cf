/*
 * Tests for GGinsref against the in-memory server. The constructor seeds one clerk row and three
 * function rows, two of them for that clerk and one for another. The tests then check reading the
 * clerk's detail, the password check, lookups by login and by id, and listing the clerk's
 * functions. The last test pins that SetDefaults after a read leaves the caller's key variable
 * alone.
 */
using System;
using System.Linq;
using Telvovio.General;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>GGinsref: clerks, their logins and functions.</summary>
    public class ReferentiTests
    {
        /// <summary>
        /// Each test gets a fresh server and session, so rows added in one test are never seen by
        /// another.
        /// </summary>
        private readonly Prostredi p = new Prostredi();
        private readonly GGinsref referent;

        public ReferentiTests()
        {
            // The stored password is compared in the password test below. Columns left out, such
            // as mail, come back null.
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF1", nazev = "Jan Novák", jmeno = "Jan", tit_pred = "Ing.", login_name = "novak", heslo = "tajne", priz_f = 1, dat_exp = new DateTime(2027, 1, 31) });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN1", ixs_ref = "REF1" });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN2", ixs_ref = "REF2" });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN3", ixs_ref = "REF1" });
            referent = new GGinsref(p.Proces);
        }

        [Fact]
        public void ReadGinsrefDetail_Vlastnosti()
        {
            // Reading the detail fills the typed properties from the GINSREF row whose key
            // matches.
            referent.ReadGinsrefDetail("REF1");
            Assert.Equal(new[] { "REF1", "Jan", "Ing.", "novak" }, new[] { referent.IxsRef, referent.Jmeno, referent.TitPred, referent.LoginName }.Select(v => (string)v));
            Assert.Equal((short)1, (short)referent.PrizF);
            Assert.Equal(new DateTime(2027, 1, 31), referent.DatExp.Value);
            Assert.True(referent.Mail.IsNull);
        }

        [Fact]
        public void TestLoginPassword_UlozeneHeslo()
        {
            // The first call has both values matching. The second differs only in letter case and
            // must fail. The third uses a login with no row and must also fail.
            Assert.Equal(new[] { true, false, false }, new[] { referent.TestLoginPassword("novak", "tajne"), referent.TestLoginPassword("novak", "TAJNE"), referent.TestLoginPassword("mala", "tajne") });
        }

        [Fact]
        public void HledaniPodleLoginuAId()
        {
            Assert.Equal(new[] { "REF1", "Jan Novák", "novak" }, new string[] { referent.IxsReferentaSLoginem("novak"), referent.NazevReferenta("REF1"), referent.LoginReferenta("REF1") });
        }

        [Fact]
        public void FunkceReferenta_NactenehoAZadaneho()
        {
            referent.ReadGinsrefDetail("REF1");
            // Without an argument, the functions of the clerk read last are listed. FUN2 belongs
            // to REF2 and is skipped.
            Assert.Equal(new[] { "FUN1", "FUN3" }, referent.FunkceReferenta().Select(f => (string)f));
            Assert.Equal(new[] { "FUN2" }, referent.FunkceReferenta("REF2").Select(f => (string)f));
            // This row has no ixs_ref. A new GGinsref that has read no detail must still return an
            // empty list and must not match that row.
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN4" });
            Assert.Empty(new GGinsref(p.Proces).FunkceReferenta());
        }

        [Fact]
        public void ReadGinsrefDetail_SetDefaultsNenuliHodnotuVolajiciho()
        {
            // The key is passed as a GString variable, so the assertion below can detect whether
            // SetDefaults cleared that same instance.
            GString ixsRef = "REF1";
            referent.ReadGinsrefDetail(ixsRef);
            referent.SetDefaults();
            Assert.Equal("REF1", (string)ixsRef);
        }
    }
}
