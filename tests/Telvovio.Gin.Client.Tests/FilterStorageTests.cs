/*
 * Tests GFilterStorageServiceClient, which stores filter-panel JSON objects as masks. SetFilter
 * takes an object with gfilterpanel_name, tema and any condition properties, and returns the
 * stored mask: ixs_mas, typ_masky, aktivita and a dataInFilter object holding only the conditions.
 * The client reads an optional _filterTypeDefinitions array to type the stored values. GetFilters
 * lists masks of one theme, and RemoveFilter deactivates a mask and returns the rest.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;
using Masky = Telvovio.Gin.Client.GGinMasky<Telvovio.General.GFilter<Telvovio.Gin.Interface.ColGinsmas>>;
using Filtry = Telvovio.Gin.Client.GMaskFilters<Telvovio.General.GFilter<Telvovio.Gin.Interface.ColGinsmas>>;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>The JSON filter store of the filter panel (GFilterStorageServiceClient).</summary>
    public class FilterStorageTests
    {
        private readonly Prostredi p = new Prostredi();
        /// <summary>
        /// The client keeps no process of its own; every call is handed p.Proces.
        /// </summary>
        private readonly GFilterStorageServiceClient klient = new GFilterStorageServiceClient();

        /// <summary>
        /// Json.NET accepts single quotes and unquoted property names, which keeps the inline JSON
        /// short.
        /// </summary>
        private JObject Uloz(string json)
        {
            return (JObject)klient.SetFilter(JObject.Parse(json), p.Proces);
        }

        private static void Stejne(string json, JToken token)
        {
            // DeepEquals compares parsed token trees, so spacing and quote style in the expected
            // text do not matter.
            Assert.True(JToken.DeepEquals(JObject.Parse(json), token));
        }

        [Fact]
        public void SetFilter_UlozAVratZnovuNactenou()
        {
            // Name and theme go into mask columns. Every other property, including the nested spis
            // object, is returned inside dataInFilter.
            JObject maska = Uloz("{gfilterpanel_name:'Moje', tema:'SPIS', vec:'abc', spis:{rok:2024, uzavreny:true}}");
            string ixs = (string)maska["ixs_mas"];
            Assert.Equal(new object[] { "Moje", "SPIS", (long)TypMaskyEnum.Ostatni, 100L },
                new object[] { (string)maska["gfilterpanel_name"], (string)maska["tema"], (long)maska["typ_masky"], (long)maska["gfilterpanel_aktivita"] });
            Stejne("{vec:'abc', spis:{rok:2024, uzavreny:true}}", maska["dataInFilter"]);
            Masky masky = new Masky(p.Proces);
            // A new mask is bound with aktivita 100 to two owners: the process function
            // FUN000000001 and the unit SU0000000001.
            Assert.Equal(new short[] { 100, 100 }, new[] { masky.AktivitaVazbyMaskyNaVlastnika(ixs, "FUN000000001").Value, masky.AktivitaVazbyMaskyNaVlastnika(ixs, "SU0000000001").Value });

            // Passing an existing ixs_mas updates that mask instead of creating one. Its
            // conditions are replaced, so spis from the first save is gone.
            maska = Uloz("{ixs_mas:'" + ixs + "', gfilterpanel_name:'Opravená', tema:'SPIS', vec:'xyz'}");
            Assert.Equal(new[] { ixs, "Opravená" }, new[] { (string)maska["ixs_mas"], (string)maska["gfilterpanel_name"] });
            Stejne("{vec:'xyz'}", maska["dataInFilter"]);
        }

        [Fact]
        public void SetFilter_OperatorSeVratiSPodminkou()
        {
            // Conditions written as {o, v} keep their operator when read back. An 'in' condition
            // comes back as a plain array, and a plain value such as b is stored with
            // OperatorEnum.None. The type definitions are removed from the returned data.
            JObject maska = Uloz("{gfilterpanel_name:'Větší', tema:'SPIS', pocet:{o:'>', v:5}, nazev:{o:'=', v:'Praha'}, pole:{o:'in', v:[1,2]}, b:true, _filterTypeDefinitions:[{key:'pocet', type:'Short'}, {key:'pole', type:'Array'}, {key:'b', type:'Boolean'}]}");
            Stejne("{pocet:{o:'>', v:5}, nazev:{o:'=', v:'Praha'}, pole:[1,2], b:true}", maska["dataInFilter"]);
            Filtry ulozene = new Masky(p.Proces).NactiFiltryMasky((string)maska["ixs_mas"]);
            // The operators map as '>' to Větší, '=' to Rovno and 'in' to In. The type definition
            // for pocet ('Short') makes its stored value a GInt16.
            Assert.Equal(new[] { ("pocet", OperatorEnum.Větší, "5"), ("nazev", OperatorEnum.Rovno, "Praha"), ("pole", OperatorEnum.In, "[1,2]"), ("b", OperatorEnum.None, "true") }, ulozene.Filtry.Select(f => (f.FilterId, f.Operator, f.Value.ToString())));
            Assert.IsType<GInt16>(ulozene["pocet"].Value);
        }

        [Fact]
        public void SetFilter_DruheVolaniUkladaJenSvePodminky()
        {
            Uloz("{gfilterpanel_name:'První', tema:'SPIS', a:1}");
            JObject druha = Uloz("{gfilterpanel_name:'Druhá', tema:'SPIS', b:2}");
            // Each mask stores only the conditions of its own call; nothing of a:1 from the first
            // mask is mixed in.
            Stejne("{b:2}", druha["dataInFilter"]);
        }

        [Fact]
        public void GetFiltersARemoveFilter()
        {
            string prvni = (string)Uloz("{gfilterpanel_name:'První', tema:'SPIS', a:1}")["ixs_mas"];
            Uloz("{gfilterpanel_name:'Druhá', tema:'SPIS', a:2}");
            Uloz("{gfilterpanel_name:'Jiné téma', tema:'DOK', a:3}");
            GSeznamMasekDto spis = new GSeznamMasekDto { tema = "SPIS" };
            // Only the two SPIS masks come back, the DOK one does not. The names are sorted
            // because the returned order is not asserted.
            Assert.Equal(new[] { "Druhá", "První" }, klient.GetFilters(spis, p.Proces).Select(o => (string)((JObject)o)["gfilterpanel_name"]).OrderBy(n => n));
            object[] zbyle = klient.RemoveFilter(new GSeznamMasekDto { ixs_mas = prvni, tema = "SPIS" }, p.Proces);
            Assert.Equal("Druhá", (string)((JObject)zbyle.Single())["gfilterpanel_name"]);
            Stejne("{a:2}", ((JObject)zbyle.Single())["dataInFilter"]);
            // The removed mask is not deleted: it stays with aktivita 500, and the returned array
            // holds only the other SPIS mask.
            Assert.Equal((short)500, new GGinsmas(p.Proces).AktivitaMasky(prvni).Value);
        }

        [Fact]
        public void ParseAndRemoveTypeDefinitions_VyjmeDefinice()
        {
            JObject data = JObject.Parse("{a:1, _filterTypeDefinitions:[{key:'a', type:'Short'}, {key:'b.c', type:'Date'}]}");
            // Each entry becomes a key/type pair, and dotted keys such as "b.c" are kept whole.
            // The property is removed from the object in place, so a second call on the same
            // object finds nothing and returns an empty array.
            GMaskaTypeDefinitionDto[] definice = klient.ParseAndRemoveTypeDefinitions(data);
            Assert.Equal(new[] { "a:Short", "b.c:Date" }, definice.Select(d => d.Key + ":" + d.Type));
            Stejne("{a:1}", data);
            Assert.Empty(klient.ParseAndRemoveTypeDefinitions(data));
        }
    }
}
