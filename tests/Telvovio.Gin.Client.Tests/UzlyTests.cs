/*
 * Tests for GGinspod, which reads filing units, their parent tree, their centres and the functions
 * assigned to them. The constructor seeds three units, two of them under SU1 and one inactive on
 * another centre, and three functions. The tests then read details, walk the tree, list and count
 * persons, and check filtered lists. The count of units on the centre is refreshed by each detail
 * read.
 */
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>GGinspod: filing units, their tree, centres and persons.</summary>
    public class UzlyTests
    {
        private readonly Prostredi p = new Prostredi();
        private readonly GGinspod uzel;

        public UzlyTests()
        {
            // SU1 and SU2 share centre TRE1. SU3 is inactive and on TRE2.
            p.Server.AddRow("GINSPOD", new { ixs_su = "SU1", nazev = "Úřad", ixs_tre = "TRE1", aktivita = 100 });
            p.Server.AddRow("GINSPOD", new { ixs_su = "SU2", nazev = "Odbor A", ixs_nad = "SU1", ixs_tre = "TRE1", mail = "a@urad.cz", tel = "123", aktivita = 100 });
            p.Server.AddRow("GINSPOD", new { ixs_su = "SU3", nazev = "Odbor B", ixs_nad = "SU1", ixs_tre = "TRE2", aktivita = 0 });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN1", nazev = "Vedoucí", ixs_su = "SU2" });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN2", nazev = "Referent", ixs_su = "SU2" });
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN3", nazev = "Asistent", ixs_su = "SU3" });
            uzel = new GGinspod(p.Proces);
        }

        [Fact]
        public void ReadGinspodDetail_UzelSNadrizenymAStrediskem()
        {
            // Before any detail is read, the count of units on the centre is null.
            Assert.True(uzel.PocetUzluNaStredisku.IsNull);
            uzel.ReadGinspodDetail("SU2");
            Assert.Equal(new[] { "SU2", "Odbor A", "SU1", "TRE1", "a@urad.cz", "123" }, new[] { uzel.IxsSu, uzel.Nazev, uzel.IxsNad, uzel.IxsTre, uzel.Mail, uzel.Tel }.Select(v => (string)v));
            // SU2 is on TRE1, and SU1 and SU2 are the units on that centre, giving 2.
            Assert.Equal(2, (int)uzel.PocetUzluNaStredisku);
        }

        [Fact]
        public void Strom_NazevAPodrizeneUzly()
        {
            Assert.Equal("Odbor B", (string)uzel.NazevUzlu("SU3"));
            // Children are found through ixs_nad and come back in row order.
            Assert.Equal(new[] { "SU2 Odbor A", "SU3 Odbor B" }, uzel.PodrizeneUzlyUzluSeJmeny("SU1").Select(u => u.Ixs.Value + " " + u.Name.Value));
            Assert.Equal(new[] { "SU2", "SU3" }, uzel.PodrizeneUzlyUzlu("SU1").Select(u => (string)u));
        }

        [Fact]
        public void OsobyUzlu_ZUlozistiAZTabulky()
        {
            Assert.Equal(new[] { "FUN1 Vedoucí", "FUN2 Referent" }, uzel.OsobyUzlu("SU2").Select(o => o.Ixs.Value + " " + o.Name.Value));
            // The overload with a table looks up persons in a list loaded once by OsobyVsechUzlu
            // instead of reading the store again.
            Assert.Equal(new[] { "FUN3" }, uzel.OsobyUzlu("SU3", uzel.OsobyVsechUzlu()).Select(o => (string)o.Ixs));
            // SU1 has no functions, and SU3 has one.
            Assert.Equal(new[] { false, true }, new[] { uzel.ExistujiOsobyUzlu("SU1"), uzel.ExistujiOsobyUzlu("SU3") });
            Assert.Equal(2, (int)uzel.PocetOsobUzlu("SU2"));
        }

        [Fact]
        public void ExistenceASeznamSFiltry()
        {
            Assert.Equal(new[] { true, false }, new[] { uzel.ExistujeSpisovyUzel("SU3"), uzel.ExistujeSpisovyUzel("SU9") });
            // Both filters must hold. SU3 fails the activity filter, so only SU2 is left.
            SeznamSpisovychUzluDataSet seznam = uzel.SeznamSpisovychUzlu(new GFilter<FilGinspod>(FilGinspod.ixs_nad, new GString("SU1")), new GFilter<FilGinspod>(FilGinspod.aktivita, new GInt16(100)));
            Assert.Equal(new[] { "SU2 TRE1" }, seznam.SeznamSpisovychUzlu.Select(u => u.ixs_su.Value + " " + u.ixs_tre.Value));
        }

        [Fact]
        public void ReadGinspodDetail_SetDefaultsNenuliHodnotuVolajiciho()
        {
            GString ixsSu = "SU1";
            // SetDefaults after the read must not clear the caller's GString.
            uzel.ReadGinspodDetail(ixsSu);
            uzel.SetDefaults();
            Assert.Equal("SU1", (string)ixsSu);
        }

        [Fact]
        public void PocetUzluNaStredisku_PoNacteniDalsihoUzlu()
        {
            uzel.ReadGinspodDetail("SU1");
            Assert.Equal(2, (int)uzel.PocetUzluNaStredisku);
            // SU3 is the only unit on TRE2.
            uzel.ReadGinspodDetail("SU3");
            Assert.Equal(1, (int)uzel.PocetUzluNaStredisku);
            p.Server.AddRow("GINSPOD", new { ixs_su = "SU4", nazev = "Bez střediska" });
            // SU9 does not exist, so the count is 0. The SU4 row added above has no centre and
            // does not change that.
            uzel.ReadGinspodDetail("SU9");
            Assert.Equal(0, (int)uzel.PocetUzluNaStredisku);
        }
    }
}
