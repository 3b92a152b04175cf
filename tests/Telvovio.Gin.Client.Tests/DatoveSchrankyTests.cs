/*
 * Covers mailbox lookup in GGinsmbx, the data-box status history in GGinsads and GGindads, ISDS
 * cookies in GGintcoo and the ISDS settings GDsCommon reads from GINTCFG. Two helpers seed the
 * fake server: Mailbox adds a GINSMBX row with a fixed name pattern, fingerprint and expiry. Uzly
 * adds GINSPOD tree nodes from node–parent pairs. Tree facts build chains of nodes to check
 * several behaviours of the upward walk. These are nearest-first ordering, the fallback through
 * the ixs_tre value, and the errors raised for a self-reference, a two-node cycle and a chain of
 * about ten thousand links.
 */
using System;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Telvovio.Ids2.Interface.Common;
using Telvovio.Support.DataMessage;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>GGinsmbx, GGinsmbxService, GGinsads, GGindads, GGintcoo and GDsCommon: mailboxes, data-box status, cookies and settings.</summary>
    public class DatoveSchrankyTests
    {
        /// <summary>
        /// One expiry shared by every seeded mailbox, so the value read back can be compared with
        /// it.
        /// </summary>
        private static readonly DateTime Expirace = new DateTime(2030, 1, 31);
        private readonly Prostredi p = new Prostredi();

        /// <summary>
        /// Defaults give authentication type 1, ISDS type OVM and search flag 0; every row gets
        /// fingerprint AB12 and the shared expiry.
        /// </summary>
        private void Mailbox(string mailbox, string ixsSu, short typMbx, short typAut = 1, string ixsTre = null, string typIsds = "OVM", short prizFindDbx = 0)
        {
            p.Server.AddRow("GINSMBX", new { mailbox, nazev = "Schránka " + mailbox, ixs_su = ixsSu, ixs_tre = ixsTre, typ_mbx = typMbx, typ_aut = typAut, otisk = "AB12", dat_exp = Expirace, priz_find_dbx = prizFindDbx, typ_isds = typIsds });
        }

        /// <summary>
        /// Arguments come in pairs of node then parent, so their count must be even; a null parent
        /// ends the chain, and every node gets ixs_tre TRE1.
        /// </summary>
        private void Uzly(params string[] suANad)
        {
            for (int i = 0; i < suANad.Length; i += 2)
                p.Server.AddRow("GINSPOD", new { ixs_su = suANad[i], ixs_nad = suANad[i + 1], nazev = "Uzel " + suANad[i], ixs_tre = "TRE1" });
        }

        [Fact]
        public void NajdiMailbox_UzluAPodlePriznaku()
        {
            Mailbox("mb1", "SU1", 1, prizFindDbx: 1);
            Mailbox("mb2", "SU1", 2, typAut: 2);
            GGinsmbx mbx = new GGinsmbx(p.Proces);
            // Only mb1 has priz_find_dbx 1, so flag 2 matches nothing and gives null.
            Assert.Equal(new[] { "mb1", null }, new[] { mbx.NajdiMailboxPrizFindDbx(1), mbx.NajdiMailboxPrizFindDbx(2) }.Select(m => (string)m));
            // mb2 has mailbox type 2 and authentication type 2; passing TypMailboxu.InitInstance
            // below still finds it, so that value does not narrow the type.
            Assert.Equal("mb2", (string)mbx.NajdiMailboxUzlu("SU1", (TypMailboxu)2, (TypAutentifikaceMailboxu)2));
            GDateTime expirace;
            Assert.Equal("mb2", (string)mbx.NajdiMailboxUzlu("SU1", TypMailboxu.InitInstance, (TypAutentifikaceMailboxu)2, out expirace));
            Assert.Equal(Expirace, expirace.Value);
            // mb1 has type 1 but authentication type 1, so asking for type 1 with authentication 2
            // finds nothing and the out expiry is null as well.
            Assert.True(mbx.NajdiMailboxUzlu("SU1", (TypMailboxu)1, (TypAutentifikaceMailboxu)2, out expirace).IsNull);
            Assert.True(expirace.IsNull);
        }

        [Fact]
        public void JmenoAHeslo_UlozenaANactena()
        {
            Mailbox("mb1", "SU1", 1);
            GGinsmbx mbx = new GGinsmbx(p.Proces);
            // Setting credentials on an unknown mailbox returns false rather than throwing.
            Assert.Equal(new[] { true, false }, new[] { mbx.NastavMailboxuJmenoAHeslo("mb1", "uzivatel", "tajne"), mbx.NastavMailboxuJmenoAHeslo("mbX", "a", "b") });
            GString jmeno, heslo, otisk;
            GInt16 typAut;
            Assert.True(mbx.NactiAutorizacniUdaje("mb1", 1, out jmeno, out heslo, out otisk, out typAut));
            Assert.Equal(("uzivatel", "tajne", "AB12", (short)1), ((string)jmeno, (string)heslo, (string)otisk, (short)typAut));
            // The second argument must match typ_aut: mb1 has 1, so asking with 2 returns false.
            Assert.False(mbx.NactiAutorizacniUdaje("mb1", 2, out jmeno, out heslo, out otisk, out typAut));
            GDateTime expirace;
            Assert.Equal((true, Expirace), (mbx.GetDatumExpiraceHesla("mb1", out expirace), expirace.Value));
            Assert.False(mbx.GetDatumExpiraceHesla("mbX", out expirace));
        }

        [Fact]
        public void NadrizeneGinsmbxList_NejblizsiUzelJePrvni()
        {
            // Builds the chain SU0000000001 to SU2 to SU3 to 0000SS00000O, the last one having a
            // null parent.
            Uzly("SU0000000001", "SU2", "SU2", "SU3", "SU3", "0000SS00000O", "0000SS00000O", null);
            Mailbox("mb3", "SU3", 1);
            Mailbox("mb2", "SU2", 1);
            Mailbox("mbR", "0000SS00000O", 1);
            Mailbox("mb2e", "SU2", 2);
            // The list starts at the nearest node holding mailboxes: SU2's two come first with
            // type-1 mb2 marked prvni 1, then mb3, while mbR on 0000SS00000O does not appear.
            DataTable seznam = new GGinsmbx(p.Proces).NadrizeneGinsmbxList(true);
            Assert.Equal(new[] { "mb2 1", "mb2e 0", "mb3 0" }, seznam.Rows.Cast<DataRow>().Select(r => r["mailbox"] + " " + r["prvni"]));
            // mailbox_txt joins the mailbox name, the code and the node name, separated by runs of
            // spaces.
            Assert.Equal("Schránka mb2    mb2    Uzel SU2", seznam.Rows[0]["mailbox_txt"]);
            // Filtering by type 1 drops mb2e; Skip(1) passes over the first row so only the rows
            // after it are compared.
            Assert.Equal(new[] { "mb3" }, new GGinsmbx(p.Proces).NadrizeneGinsmbxList(true, (TypMailboxu)1).Rows.Cast<DataRow>().Skip(1).Select(r => (string)r["mailbox"]));
        }

        [Fact]
        public void NadrizeneGinsmbxList_BezMailboxuVeStromuPresStredisko()
        {
            Uzly("SU0000000001", "SU2", "SU2", null);
            Mailbox("mbT", "SU9", 1, ixsTre: "TRE1");
            GGinsmbx mbx = new GGinsmbx(p.Proces);
            // No mailbox sits on a tree node, so true gives nothing, while false falls back to mbT
            // through the shared ixs_tre TRE1 although its node SU9 is not in the tree, and marks
            // it prvni "1".
            Assert.Empty(mbx.NadrizeneGinsmbxList(true).Rows);
            DataRow r = mbx.NadrizeneGinsmbxList(false).Rows.Cast<DataRow>().Single();
            Assert.Equal(("mbT", "1"), (r["mailbox"], r["prvni"]));
        }

        [Fact]
        public void PrazdnyUzelNeboStredisko_NenajdeCiziSchranku()
        {
            // The start node has no parent and no ixs_tre, so neither the tree walk nor the
            // ixs_tre fallback may pick mbX on another node or mbY with a null node.
            p.Server.AddRow("GINSPOD", new { ixs_su = "SU0000000001", nazev = "Uzel bez střediska" });
            Mailbox("mbX", "SU9", 1);
            Mailbox("mbY", null, 1);
            GGinsmbx mbx = new GGinsmbx(p.Proces);
            Assert.Empty(mbx.NadrizeneGinsmbxList(false).Rows);
            Assert.True(mbx.NajdiMailboxUzlu("SU8", (TypMailboxu)1, (TypAutentifikaceMailboxu)1).IsNull);
        }

        [Fact]
        public void NadrizeneGinsmbxList_ChybyStromu()
        {
            // Each case needs an empty server, so the lambda builds a new test instance with its
            // own Prostredi and returns the LogId that tells which tree fault was hit.
            Func<string[], int> chyba = uzly =>
            {
                DatoveSchrankyTests t = new DatoveSchrankyTests();
                t.Uzly(uzly);
                return Assert.Throws<GNonFatalException>(() => new GGinsmbx(t.p.Proces).NadrizeneGinsmbxList(true)).LogId;
            };
            // A node that is its own parent.
            Assert.Equal(23200044, chyba(new[] { "SU0000000001", "SU0000000001" }));
            // Two nodes that point at each other form a cycle.
            Assert.Equal(23200042, chyba(new[] { "SU0000000001", "SU2", "SU2", "SU0000000001" }));
            // No cycle, but a chain of about ten thousand links, which must end in its own error
            // rather than a result.
            Assert.Equal(23200045, chyba(new[] { "SU0000000001", "U1" }.Concat(Enumerable.Range(1, 10000).SelectMany(i => new[] { "U" + i, "U" + (i + 1) })).ToArray()));
        }

        [Fact]
        public void DetailAVlastnikOVM()
        {
            // The ISDS type is matched after trimming and regardless of case, so " ovm " counts as
            // OVM while FO does not.
            Mailbox("mb1", "SU1", 1, typIsds: " ovm ");
            Mailbox("mb2", "SU1", 1, typIsds: "FO");
            GGinsmbx mbx = new GGinsmbx(p.Proces);
            Assert.Equal("SU1", (string)mbx.NactiDetailGinsmbx("mb2").ixs_su);
            Assert.Equal(new[] { true, false }, new[] { mbx.IsVlastnikMailboxuTypuOVM("mb1"), mbx.IsVlastnikMailboxuTypuOVM("mb2") });
        }

        [Fact]
        public void GetInfoLoginCertifikatu_ZMailboxu()
        {
            Mailbox("mb1", "SU1", 1, typAut: 3);
            // The service returns the mailbox code, fingerprint and typ_aut of the mailbox as a
            // DTO.
            GGinsmbxDto info = new GGinsmbxService(p.Proces).GetInfoLoginCertifikatu("mb1");
            Assert.Equal(("mb1", "AB12", (short)3), ((string)info.mailbox, (string)info.otisk, (short)info.typ_aut));
        }

        [Fact]
        public void Status_ZmenaOtevreNoveObdobiHistorie()
        {
            // Saving the same status again adds no history row, a new status closes the open
            // period and opens another, and DS2 shows history is kept per box.
            GGinsads ads = new GGinsads(p.Proces);
            ads.UlozStatus("DS1", "1", 10);
            ads.UlozStatus("DS1", "1");
            ads.UlozStatus("DS1", "3");
            ads.UlozStatus("DS2", "1");
            GDateTime aktualizace;
            Assert.Equal("3", (string)ads.NactiStatus("DS1", out aktualizace));
            Assert.False(aktualizace.IsNull);
            // typ_ds 10, passed only on the first save, stays on the row after later saves without
            // it.
            Assert.Equal(10, p.Server.Table("GINSADS").Rows[0]["typ_ds"]);
            var hist = ads.SeznamHist("DS1");
            Assert.Equal(new[] { "1", "3" }, hist.Select(h => (string)h.db_status));
            // Only the latest period is open, with dat_do null.
            Assert.Equal((false, true), (hist[0].dat_do.IsNull, hist[1].dat_do.IsNull));
            Assert.True(ads.NactiStatus("DS3", out aktualizace).IsNull);
        }

        [Fact]
        public void UlozActivityStatus_ObdobiVHistorii()
        {
            DateTime od = new DateTime(2024, 1, 1), mezi = new DateTime(2024, 2, 1), @do = new DateTime(2024, 3, 1);
            GGindads dads = new GGindads(p.Proces);
            // The second call covers only the later period from mezi to @do; the history keeps the
            // first period and replaces the later one's state with 4.
            dads.UlozActivityStatus("DS1", new tdbPeriodsArray { Period = new[] { new tdbPeriod { PeriodFrom = od, PeriodTo = mezi, DbState = 1 }, new tdbPeriod { PeriodFrom = mezi, PeriodTo = @do, DbState = 3 } } });
            dads.UlozActivityStatus("DS1", new tdbPeriodsArray { Period = new[] { new tdbPeriod { PeriodFrom = mezi, PeriodTo = @do, DbState = 4 } } });
            Assert.Equal(new[] { "1 2024-02-01", "4 2024-03-01" }, new GGinsads(p.Proces).SeznamHist("DS1").Select(h => h.db_status.Value + " " + h.dat_do.Value.ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void CookieIsds_PodleMailboxuATypu()
        {
            GGintcoo coo = new GGintcoo(p.Proces);
            // Cookies are keyed by type and mailbox: saving type 1 again replaces a with c, type 2
            // is kept apart, and a mailbox with no cookie gives null.
            Assert.True(coo.UlozCookieIsds(1, "mb1", "a"));
            coo.UlozCookieIsds(2, "mb1", "b");
            coo.UlozCookieIsds(1, "mb1", "c");
            Assert.Equal(new[] { "c", "b", null }, new[] { coo.NactiCookieIsds(1, "mb1"), coo.NactiCookieIsds(2, "mb1"), coo.NactiCookieIsds(1, "mb2") });
        }

        [Fact]
        public void DsCommon_ZParametru()
        {
            // Each parameter–value pair becomes a GINTCFG row that GDsCommon reads.
            foreach (var (parametr, config) in new[] { ("gin_isds_verze", "1"), ("gin_isds_typaut", "2"), ("gin_isds_otisk", "FF00"), ("gin_isds_url", "https://ws1.test"), ("gin_isds_url_gex", "https://gex.test") })
                p.Server.AddRow("GINTCFG", new { parametr, config });
            GDsCommon ds = new GDsCommon(p.Proces);
            // Version value 1 maps to IsdsAuthenticatonType.Certifikat, while the authentication
            // type and fingerprint are returned as stored.
            Assert.Equal((IsdsAuthenticatonType.Certifikat, 2, "FF00"), (ds.GetIsdsVersion(), ds.GetIsdsTypAut(), ds.GetCertificateHash()));
            // The URL is gin_isds_url followed by DS/ and the service name; with the second
            // argument true, gin_isds_url_gex is used with cert/ inserted.
            Assert.Equal("https://ws1.test/DS/dz", ds.GetUrlWsIsds(TypWsIsds.dz, false, 0));
            Assert.Equal("https://gex.test/cert/DS/dx", ds.GetUrlWsIsds(TypWsIsds.dx, true, 1));
        }
    }
}
