/*
 * Exercises GExtPrihlUcet, the external login account store, against the in-memory server of a
 * Prostredi. The helper Ucet registers an account in one EvidenceUctu call, together with its
 * numbered logins and one linked ESU. The tests then read accounts back as lists, details and ESU
 * relations. Other tests build an account in separate steps, move it through cancel, restore and
 * verification, and check how unique logins are generated.
 */
using System;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>External login accounts, their logins and ESU links.</summary>
    public class ExtPrihlUcetTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every fact, so each test gets its own Prostredi
        /// and server tables, and rows added in one test never reach another.
        /// </summary>
        private readonly Prostredi p = new Prostredi();

        /// <summary>
        /// Each login's array index becomes its sequence number, so "stary", "novy" are stored as 0
        /// and 1. Every account also gets the extra ESU link "ESU000000009", which later assertions
        /// rely on. The leading true is the same flag GinsexuEvidence takes, where a later call
        /// with false changes an existing account.
        /// </summary>
        private void Ucet(GExtPrihlUcet ucty, string ixsExu, string ixsEsu, params string[] loginy)
        {
            GindexuDataSet.GindexuDataTable gindexu = new GindexuDataSet.GindexuDataTable();
            for (short i = 0; i < loginy.Length; i++)
                gindexu.AddRow(null, i, loginy[i], i == 0 ? DateTime.Now.AddDays(-1) : null);
            GinvexuDataSet.GinvexuDataTable ginvexu = new GinvexuDataSet.GinvexuDataTable();
            ginvexu.AddRow(null, "ESU000000009");
            ucty.EvidenceUctu(true, ixsExu, ixsEsu, "otázka", "odpověď", "a@b.cz", null, DateTime.Today, null, 100, 0, gindexu, ginvexu);
        }

        [Fact]
        public void SeznamUctu_TextEsuSJednouMezerou()
        {
            // The stored ESU name has runs of 4 and 2 spaces. The display text collapses each run
            // to a single space: "Novák    Jan  Praha" becomes "Novák Jan Praha".
            p.Server.AddRow("ESU", new { ixs_esu = "ESU000000001", nazev = "Novák    Jan  Praha" });
            GExtPrihlUcet ucty = new GExtPrihlUcet(p.Proces);
            // No logins are passed, so the login table is empty. The account still appears in the
            // list.
            Ucet(ucty, "EXU000000001", "ESU000000001");
            SeznamExtUctuDataSet.SeznamExtUctuRow radek = Assert.Single(ucty.NactiSeznamUctu());
            Assert.Equal("EXU000000001", (string)radek.ixs_exu);
            Assert.Equal("Novák Jan Praha", (string)radek.ixs_esu_zobr);
        }

        [Fact]
        public void EvidenceUctu_DetailLoginyVazbyAVztahyEsu()
        {
            GExtPrihlUcet ucty = new GExtPrihlUcet(p.Proces);
            Ucet(ucty, "EXU000000001", "ESU000000001", "stary", "novy");
            Assert.Equal("a@b.cz", (string)ucty.NactiDetailGinsexu("EXU000000001").mail);
            Assert.Equal(2, ucty.NactiSeznamGindexu("EXU000000001").Rows.Count);
            Assert.Equal("novy", (string)Assert.Single(ucty.NactiSeznamGindexu("EXU000000001", true)).login);
            Assert.Equal("ESU000000009", (string)Assert.Single(ucty.NactiSeznamGinvexu("EXU000000001")).ixs_esu);
            // A relation holds both for the account's own ESU and for the ESU linked through the
            // Ucet helper. An ESU that is neither gives false.
            Assert.True(ucty.EsuMaVztahKUctu("EXU000000001", "ESU000000001") && ucty.EsuMaVztahKUctu("EXU000000001", "ESU000000009"));
            Assert.False(ucty.EsuMaVztahKUctu("EXU000000001", "ESU000000002"));
            Assert.Equal("EXU000000001", (string)ucty.GetIdEuDleEsu("DOK000000001", "ESU000000001"));
        }

        [Fact]
        public void EvidenceVCastech_StornoObnoveniVerifikacePresunEsu()
        {
            GExtPrihlUcet ucty = new GExtPrihlUcet(p.Proces);
            ucty.GinsexuEvidence(true, "EXU000000001", "ESU000000001", null, null, "a@b.cz", null, DateTime.Today, null, 100, 0);
            ucty.GinsexuEvidence(false, "EXU000000001", "ESU000000001", null, null, "c@d.cz", "123", DateTime.Today, null, 100, 0);
            GindexuDataSet.GindexuDataTable loginy = ucty.NactiSeznamGindexu("EXU000000001");
            loginy.AddRow("EXU000000001", 1, "prvni", null);
            ucty.GindexuEvidence(loginy);
            // The same row is renamed after the first save. The single row read at the end shows
            // that the second GindexuEvidence updates sequence 1 rather than adding a second
            // login.
            loginy[0].login = "druhy";
            ucty.GindexuEvidence(loginy);
            Assert.Equal("druhy", (string)Assert.Single(ucty.NactiSeznamGindexu("EXU000000001")).login);

            // Cancelling sets aktivita to 0. ObnovitUcet brings it back to 100, VerifikaceUctu
            // sets verif_exu to 1, and GinsexuAktEsu replaces the main ESU ESU000000001 with
            // ESU000000002. All four values are checked together.
            ucty.StornoUctu("EXU000000001");
            Assert.Equal((short)0, (short)ucty.NactiDetailGinsexu("EXU000000001").aktivita);
            ucty.ObnovitUcet("EXU000000001");
            ucty.VerifikaceUctu("EXU000000001");
            ucty.GinsexuAktEsu("EXU000000001", "ESU000000001", "ESU000000002");
            GinsexuDataSet.GinsexuRow detail = ucty.NactiDetailGinsexu("EXU000000001");
            Assert.Equal(new object[] { "c@d.cz", (short)100, (short)1, "ESU000000002" }, new object[] { (string)detail.mail, (short)detail.aktivita, (short)detail.verif_exu, (string)detail.ixs_esu });

            Ucet(ucty, "EXU000000002", "ESU000000003");
            // Only the linked ESU is exchanged here: after the call the relation exists for 004
            // and no longer for 009.
            ucty.GinvexuAktEsu("EXU000000002", "ESU000000009", "ESU000000004");
            Assert.True(ucty.EsuMaVztahKUctu("EXU000000002", "ESU000000004"));
            Assert.False(ucty.EsuMaVztahKUctu("EXU000000002", "ESU000000009"));
        }

        [Fact]
        public void LoginJeUnikatni_MimoVlastniLogin()
        {
            GExtPrihlUcet ucty = new GExtPrihlUcet(p.Proces);
            Ucet(ucty, "EXU000000001", "ESU000000001", "novak");
            Assert.False(ucty.LoginJeUnikatni("novak"));
            Assert.True(ucty.LoginJeUnikatni("svoboda"));
            // The account and sequence name the row being edited, and that row is excluded from
            // the check. "novak" is login 0, so passing 0 gives true, while passing 1 still finds
            // "novak" on another row and gives false.
            Assert.True(ucty.LoginJeUnikatni("novak", "EXU000000001", 0));
            Assert.False(ucty.LoginJeUnikatni("novak", "EXU000000001", 1));
        }

        [Fact]
        public void GenerujLoginAHeslo()
        {
            GExtPrihlUcet ucty = new GExtPrihlUcet(p.Proces);
            // The result is prefix, then surname without diacritics in lower case, then letters of
            // the trimmed first name until the length is reached: "x" + "novak" + "ja" = 8
            // characters.
            Assert.Equal("xnovakja", (string)ucty.GenerujLogin(" Jan ", "Novák", "", 8, "x"));
            // The surname is empty, so the third argument is used in its place. Its hyphen and
            // digit do not appear: "x" + "dvorak" + "jiri" is 11 characters, and the 12-character
            // result ends in "0".
            Assert.Equal("xdvorakjiri0", (string)ucty.GenerujLogin("Jiří", "", "Dvořák-1", 12, "x"));
            // This overload gets no name, so only the length and the prefix can be checked.
            GString nahodny = ucty.GenerujLogin(8, "x");
            Assert.Equal(8, nahodny.Value.Length);
            Assert.StartsWith("x", nahodny.Value);
            Assert.Equal(12, ucty.GenerujHeslo(12).Value.Length);
        }

        [Fact]
        public void GenerujLogin_CitacNahradiKonecLoginu()
        {
            GExtPrihlUcet ucty = new GExtPrihlUcet(p.Proces);
            // The generated name "xnovakja" and its first counter form "xnovakj0" are both taken,
            // so the counter replaces the last character and goes up to 1.
            Ucet(ucty, "EXU000000001", "ESU000000001", "xnovakja", "xnovakj0", "abc");
            Assert.Equal("xnovakj1", (string)ucty.GenerujLogin("Jan", "Novák", "", 8, "x"));
            // The prefix "abc" already fills the length of 3 and is itself a taken login, so its
            // last character is replaced by the counter 0.
            Assert.Equal("ab0", (string)ucty.GenerujLogin(3, "abc"));
        }
    }
}
