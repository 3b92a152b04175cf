/*
 * Tests GMaskFilters, a mask's filter collection held in memory. It can be built from a prefix
 * plus typed GFilter values, or from named GMaskFilter entries, and it grows through PridejFiltr
 * and PridejPole. DynamickeFiltry turns the entries back into typed filters, either by id prefix
 * or by matching names against the enum. The Filtr helper is shared with MaskyTests.
 */
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;
using Filtry = Telvovio.Gin.Client.GMaskFilters<Telvovio.General.GFilter<Telvovio.Gin.Interface.ColGinsmas>>;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>The in-memory filter collection of a mask (GMaskFilters).</summary>
    public class MaskFiltersTests
    {
        /// <summary>
        /// The first value becomes the filter's starting value; every further value is added with
        /// Rovno, so a single filter can carry several operator/value pairs.
        /// </summary>
        internal static GFilter<ColGinsmas> Filtr(ColGinsmas sloupec, params string[] hodnoty)
        {
            GFilter<ColGinsmas> filtr = new GFilter<ColGinsmas>(sloupec, new GString(hodnoty[0]));
            foreach (string h in hodnoty.Skip(1))
                filtr.AddFilterValue(new GOperatorValue<IGDbType>(OperatorEnum.Rovno, new GString(h)));
            return filtr;
        }

        [Fact]
        public void Sestaveni_VyhledaniAPole()
        {
            // A typed filter gets the prefix plus its 1-based position as its id ("F1"), while the
            // named entry keeps "X".
            Filtry filtry = new Filtry("F", new[] { Filtr(ColGinsmas.Nazev, "A") },
                new GMaskFilter("X", new GInt32(5)));
            filtry.PridejFiltr("Y", OperatorEnum.Větší, new GInt16(3));
            // An array becomes one entry per element, named with its index: P0, P1.
            // HodnotaPoleFiltruGString("P") gathers them back in order.
            filtry.PridejPole("P", new GString("p0"), new GString("p1"));
            filtry.PridejFiltr("P3", new GString("p3"));
            Assert.Equal(new[] { "F1", "X", "Y", "P0", "P1", "P3" }, filtry.Filtry.Select(f => f.FilterId));
            Assert.Equal(OperatorEnum.Větší, filtry["Y"].Operator);
            // The position indexer and the lookup by id return the same object.
            Assert.Same(filtry[1], filtry.NajdiFiltr("X"));
            Assert.Equal("A", filtry.HodnotaFiltru("F1").ToString());
            Assert.Equal(new[] { "p0", "p1" }, filtry.HodnotaPoleFiltruGString("P").Select(h => h.Value));
            filtry.SmazFiltry();
            Assert.Empty(filtry.Filtry);
        }

        [Fact]
        public void DynamickeFiltry_PodleKliceAPodleVyctu()
        {
            GFilter<ColGinsmas> vice = Filtr(ColGinsmas.Nazev, "A", "B");
            vice.CaseSensitive = true;
            Filtry filtry = new Filtry("F", vice, Filtr(ColGinsmas.Aktivita, "100"));
            // Entries with prefix F are rebuilt as typed filters whose FilterId is the enum value.
            // The two-value filter keeps both pairs, and each filter keeps its own CaseSensitive
            // flag.
            GFilter<ColGinsmas>[] zpet = filtry.DynamickeFiltry("F");
            Assert.Equal(new[] { (int)ColGinsmas.Nazev, (int)ColGinsmas.Aktivita }, zpet.Select(f => f.FilterId));
            Assert.Equal(2, zpet[0].OperatorValueList.Length);
            Assert.Equal(new[] { true, false }, zpet.Select(f => f.CaseSensitive));
            // An F-prefixed entry with id "Fx" makes the prefix conversion fail with LogId
            // 23200014.
            filtry.PridejFiltr("Fx", new GString("?"));
            Assert.Equal(23200014, Assert.Throws<GException>(() => filtry.DynamickeFiltry("F")).LogId);

            Filtry podleJmen = new Filtry(new GMaskFilter("Nazev", new GString("A")), new GMaskFilter("Tema", new GString("B")));
            // Here the names themselves are matched against ColGinsmas. The pair "Nazev" and
            // "Tema" fails with 23200027, while "IxsTema" alone converts to ColGinsmas.IxsTema.
            Assert.Equal(23200027, Assert.Throws<GException>(() => podleJmen.DynamickeFiltry<ColGinsmas>()).LogId);
            podleJmen.SmazFiltry();
            podleJmen.PridejFiltr("IxsTema", new GString("SPIS"));
            Assert.Equal((int)ColGinsmas.IxsTema, podleJmen.DynamickeFiltry<ColGinsmas>().Single().FilterId);
        }
    }
}
