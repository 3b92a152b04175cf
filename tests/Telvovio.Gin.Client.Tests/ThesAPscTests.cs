/*
 * Tests for GGinthes, which handles links between ESU entries, and for GGinspso, which maps postal
 * codes to municipalities. Rows are seeded directly into the server. The tests then check link
 * counts in the three modes, the list of an entry's links, ESU entries that appear in no link, and
 * postal code lookups.
 */
using System.Data;
using System.Linq;
using Telvovio.General;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>ESU links and the postal codes of municipalities.</summary>
    public class ThesAPscTests
    {
        private readonly Prostredi p = new Prostredi();

        [Fact]
        public void VazbyEsu_PocetDleRezimuASeznam()
        {
            p.Server.AddRow("GINTHES", new { ixs_esu = "ESU000000001", ixs_esu_vaz = "ESU000000002", typ_vazby = 1 });
            p.Server.AddRow("GINTHES", new { ixs_esu = "ESU000000001", ixs_esu_vaz = "ESU000000003", typ_vazby = 2 });
            p.Server.AddRow("GINTHES", new { ixs_esu = "ESU000000002", ixs_esu_vaz = "ESU000000003", typ_vazby = 2 });
            GGinthes thes = new GGinthes(p.Proces);
            // ESU000000001 has two links of different types. The expected counts 1, 1 and 2 tie
            // modes 1, 2 and 3 to this data.
            Assert.Equal(new[] { 1, 1, 2 }, new short[] { 1, 2, 3 }.Select(r => (int)thes.ZjistiVazby("ESU000000001", r)));
            // The link from ESU000000002 to ESU000000003 is not listed, because only links
            // starting at the given entry are returned.
            Assert.Equal(new[] { "ESU000000002", "ESU000000003" }, thes.Seznam("ESU000000001").Select(r => (string)r.ixs_esu_vaz));
        }

        [Fact]
        public void SeznamVsechNepouzitychEsu()
        {
            foreach (string esu in new[] { "ESU000000001", "ESU000000002", "ESU000000003" })
                p.Server.AddRow("ESU", new { ixs_esu = esu, nazev = "Subjekt " + esu });
            p.Server.AddRow("GINTHES", new { ixs_esu = "ESU000000001", ixs_esu_vaz = "ESU000000002", typ_vazby = 1 });
            // ESU000000001 and ESU000000002 appear on the two sides of the one link, so only
            // ESU000000003 is unused.
            DataRow nepouzity = Assert.Single(new GGinthes(p.Proces).SeznamVsechNepouzitychEsu().Rows.Cast<DataRow>());
            Assert.Equal("ESU000000003", nepouzity["ixs_esu"]);
        }

        [Fact]
        public void PscObce_SeznamAExistence()
        {
            p.Server.AddRow("GINSPSO", new { psc = "50002", obec = "Hradec Králové" });
            p.Server.AddRow("GINSPSO", new { psc = "50003", obec = "Hradec Králové" });
            p.Server.AddRow("GINSPSO", new { psc = "53002", obec = "Pardubice" });
            GGinspso pso = new GGinspso(p.Proces);
            Assert.Equal(new[] { "50002", "50003" }, pso.SeznamPscProObec("Hradec Králové").Select(r => (string)r.psc));
            Assert.True(pso.ExistPscProObec("53002", "Pardubice"));
            // The code exists, but for another municipality, so the pair is not found.
            Assert.False(pso.ExistPscProObec("53002", "Hradec Králové"));
        }
    }
}
