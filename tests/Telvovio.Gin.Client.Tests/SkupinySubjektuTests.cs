/*
 * Tests for subject groups (GGinsssu), their members (GGindssu), their links to subjects and
 * favourites (GGinvssu), and function groups (GGinssfu). Groups are created from arguments or from
 * the Detail row. They are read back, updated and reset. Several tests check how a favourite link
 * or an inactive link decides which groups SeznamOblibenychSkupinSubjektu returns. The last test
 * seeds function-group tables directly and checks lookups that join groups, their members and
 * function names.
 */
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Groups of subjects, their members and links, and function groups.</summary>
    public class SkupinySubjektuTests
    {
        private readonly Prostredi p = new Prostredi();

        [Fact]
        public void SeznamSkupin_VsechnyAOblibene()
        {
            // Two groups are created. Only Beta is added to the favourites of FUN000000001, so
            // only Beta comes back from the favourites list. The link of Alfa to the function,
            // made with PridejVazbuSkupinyNaSubjekt, does not make it a favourite.
            GGinsssu skupiny = new GGinsssu(p.Proces);
            skupiny.ZalozeniSkupinySubjektu("SSU000000001", 10, 0, "A", "Alfa", null);
            skupiny.ZalozeniSkupinySubjektu("SSU000000002", 10, 0, "B", "Beta", null);
            GGinvssu vazby = new GGinvssu(p.Proces);
            vazby.PridejVazbuSkupinyNaSubjekt("SSU000000001", "FUN000000001", TypSubjektuEnum.Objekt_Modulu, 20, null);
            vazby.PridejSkupinuKOblibenymSkupinamFunkce("SSU000000002", "FUN000000001");
            Assert.Equal(2, skupiny.SeznamSkupinSubjektu().SeznamSkupinSubjektu.Rows.Count);
            Assert.Equal("Beta", (string)Assert.Single(skupiny.SeznamOblibenychSkupinSubjektu("FUN000000001").SeznamSkupinSubjektu).nazev);
        }

        [Fact]
        public void ZalozeniAOpravaZArgumentu()
        {
            GGinsssu skupiny = new GGinsssu(p.Proces);
            GString ixs = skupiny.GenerujIxsSsu();
            skupiny.ZalozeniSkupinySubjektu(ixs, 10, 0, "A", "Alfa", null);
            // The update changes the name and the type and passes 0 as the last argument. The
            // detail read afterwards shows that the activity was stored as 0.
            skupiny.OpravaSkupinySubjektu(ixs, 10, 5, "A", "Alfa 2", null, 0);
            skupiny.NactiDetailSkupinySubjektu(ixs);
            Assert.Equal(new object[] { "Alfa 2", (short)5, (short)0 }, new object[] { (string)skupiny.Detail.nazev, (short)skupiny.Detail.typ_ssu, (short)skupiny.Detail.aktivita });
        }

        [Fact]
        public void DetailSkupiny_ZalozeniNacteniOprava()
        {
            // Even before anything is saved, a new Detail has activity 100.
            GGinsssu skupiny = new GGinsssu(p.Proces) { AutomatickeNacteniDetailu = true };
            Assert.Equal((short)100, (short)skupiny.Detail.aktivita);
            skupiny.Detail.ixs_ssu = skupiny.GenerujIxsSsu();
            skupiny.Detail.nazev = "Alfa";
            // Updating a group that is not yet saved fails with this message id.
            Assert.Equal(23200022, Assert.Throws<GException>(() => skupiny.OpravaSkupinySubjektu()).MsgId);
            // Saving inserts the row and fills dat_zmena. After that, OpravaSkupinySubjektu
            // succeeds for the same key.
            skupiny.UlozDetailSkupinySubjektu();
            Assert.False(skupiny.Detail.dat_zmena.IsNull);
            skupiny.Detail.nazev = "Alfa 2";
            skupiny.OpravaSkupinySubjektu();

            GGinsssu jina = new GGinsssu(p.Proces);
            jina.NactiDetailSkupinySubjektu(skupiny.Detail.ixs_ssu);
            Assert.Equal("Alfa 2", (string)jina.Detail.nazev);
            // SetDefaults resets the Detail, so the name read before is null again.
            jina.SetDefaults();
            Assert.True(jina.Detail.nazev.IsNull);
        }

        [Fact]
        public void UlozDetail_PoZalozeniDruheUlozeniOpravi()
        {
            GGinsssu skupiny = new GGinsssu(p.Proces);
            skupiny.Detail.ixs_ssu = "SSU000000001";
            skupiny.Detail.nazev = "Alfa";
            skupiny.UlozDetailSkupinySubjektu();
            skupiny.Detail.nazev = "Alfa 2";
            // The second save finds the row inserted by the first one and updates it, so the list
            // still holds a single group.
            skupiny.UlozDetailSkupinySubjektu();
            Assert.Equal("Alfa 2", (string)Assert.Single(skupiny.SeznamSkupinSubjektu().SeznamSkupinSubjektu).nazev);
        }

        [Fact]
        public void SubjektyVeSkupinach()
        {
            GGindssu clenove = new GGindssu(p.Proces);
            clenove.PridejSubjektDoSkupiny("SSU000000001", "ESU000000001", TypSubjektuEnum.Objekt_Modulu, "první");
            clenove.PridejSubjektDoSkupiny("SSU000000001", "ESU000000002", TypSubjektuEnum.Objekt_Modulu, null);
            // ESU000000001 is a member of two groups. Without an argument all three memberships
            // are listed, and with a group key only those of that group.
            clenove.PridejSubjektDoSkupiny("SSU000000002", "ESU000000001", TypSubjektuEnum.Objekt_Modulu, null);
            Assert.Equal(3, clenove.SeznamSubjektuVSkupine().SeznamSubjektuVSkupine.Rows.Count);
            Assert.Equal(new[] { "ESU000000001", "ESU000000002" }, clenove.SeznamSubjektuVSkupine("SSU000000001").SeznamSubjektuVSkupine.Select(r => (string)r.ixs));
            // A new membership is active with 100. Asking for a pair that was never added gives
            // null rather than 0.
            Assert.Equal((short)100, (short)clenove.AktivitaSubjektuVeSkupine("SSU000000001", "ESU000000002"));
            clenove.NastavAktivituSubjektuVeSkupine("SSU000000001", "ESU000000002", 0);
            Assert.Equal((short)0, (short)clenove.AktivitaSubjektuVeSkupine("SSU000000001", "ESU000000002"));
            Assert.True(clenove.AktivitaSubjektuVeSkupine("SSU000000002", "ESU000000002").IsNull);
        }

        [Fact]
        public void VazbaSkupinyNaSubjekt_NeaktivniNeniOblibena()
        {
            new GGinsssu(p.Proces).ZalozeniSkupinySubjektu("SSU000000001", 10, 0, "A", "Alfa", null);
            GGinvssu vazby = new GGinvssu(p.Proces);
            vazby.PridejSkupinuKOblibenymSkupinamFunkce("SSU000000001", "FUN000000001");
            Assert.Equal((short)100, (short)vazby.AktivitaVazbySkupinyNaSubjekt("SSU000000001", "FUN000000001"));
            // Once the favourite link is set to 0, the group no longer counts as a favourite of
            // that function.
            vazby.NastavAktivituVazbySkupinyNaSubjekt("SSU000000001", "FUN000000001", 0);
            Assert.Equal((short)0, (short)vazby.AktivitaVazbySkupinyNaSubjekt("SSU000000001", "FUN000000001"));
            Assert.Empty(new GGinsssu(p.Proces).SeznamOblibenychSkupinSubjektu("FUN000000001").SeznamSkupinSubjektu);
        }

        [Fact]
        public void SkupinyFunkci_NazevExistenceAFunkce()
        {
            p.Server.AddRow("GINSSFU", new { ixs_sfu = "SFU000000001", nazev = "Podatelna" });
            p.Server.AddRow("GINSSFU", new { ixs_sfu = "SFU000000002", nazev = "Spisovna" });
            // GINVSFU lets FUN000000001 use group SFU1. SFU1 holds FUN2, whose name is in GINSFUN.
            // FUN3 in SFU2 is not reachable, so a single function comes back.
            p.Server.AddRow("GINVSFU", new { ixs_fun = "FUN000000001", ixs_sfu = "SFU000000001" });
            p.Server.AddRow("GINDSFU", new { ixs_sfu = "SFU000000001", ixs_fun = "FUN000000002" });
            p.Server.AddRow("GINDSFU", new { ixs_sfu = "SFU000000002", ixs_fun = "FUN000000003" });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN000000002", nazev = "Podatelna 1" });
            GGinssfu sfu = new GGinssfu(p.Proces);
            Assert.Equal("Spisovna", (string)sfu.NazevSkupinyFunkci("SFU000000002"));
            Assert.True(sfu.ExistujeSkupinaFunkci("SFU000000001"));
            Assert.False(sfu.ExistujeSkupinaFunkci("SFU000000009"));
            GIxsAndName funkce = Assert.Single(sfu.FunkceVPovolenychSkupinachProFunkci("FUN000000001"));
            Assert.Equal("FUN000000002", (string)funkce.Ixs);
            Assert.Equal("Podatelna 1", (string)funkce.Name);
            // The second variant is expected to give the same function name for the same data.
            Assert.Equal("Podatelna 1", (string)Assert.Single(sfu.FunkceVPovolenychSkupinachProFunkci2("FUN000000001")).Name);
        }
    }
}
