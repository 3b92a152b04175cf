/*
 * Tests three issuers of identifiers: GGinsuna records issued ixs_una values with a description,
 * GGinsser keeps file records with versions, and GGeneratorIxs issues a batch of identifiers for
 * one logged request.
 */
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>GGinsuna, GGinsser and GGeneratorIxs: issuing identifiers.</summary>
    public class IdentifikatoryTests
    {
        private readonly Prostredi p = new Prostredi();

        [Fact]
        public void Nadstavby_VydaniASeznam()
        {
            GGinsuna una = new GGinsuna(p.Proces);
            GString prvni = una.GenerujNoveIxsUna("SPIS", "Export", "DOK", "novak");
            una.GenerujNoveIxsUna("SPIS", "Import", "DOK", "novak");
            SeznamVydanychIxsUnaDataSet.SeznamVydanychIxsUnaDataTable seznam = una.SeznamVydanychIxsUna(new GFilter<FilGinsunaEnum>(FilGinsunaEnum.aktivita, new GInt16(100)));
            // Both issued identifiers are listed in the order they were issued, each with its own
            // description.
            Assert.Equal(new[] { prvni.Value + " Export", seznam[1].ixs_una.Value + " Import" }, seznam.Select(r => r.ixs_una.Value + " " + r.popis.Value));
            Assert.NotEqual(prvni, seznam[1].ixs_una);
        }

        [Fact]
        public void Soubory_VydaniVlozeniOpravaASeznam()
        {
            GGinsser ser = new GGinsser(p.Proces);
            GString ixs = ser.GenerujNoveIxs("novak", "Šablona", "sablona.docx", 1, 0);
            Assert.Equal("sablona.docx", (string)ser.NactiDetailIxsSer(ixs).file_name);
            // VlozZaznam inserts under an identifier the caller supplies, unlike GenerujNoveIxs.
            // OpravZaznam then changes version and sub-version to 2 and 1.
            ser.VlozZaznam("SER1", "mala", "Dopis", "dopis.docx", 1, 0);
            ser.OpravZaznam("SER1", "mala", "Dopis", "dopis.docx", 2, 1);
            DetailIxsSerDataSet.DetailIxsSerRow detail = ser.NactiDetailIxsSer("SER1");
            Assert.Equal(new short[] { 2, 1 }, new[] { detail.verze.Value, detail.sub_verze.Value });
            // Only the generated record has author "novak"; SER1 by "mala" is filtered out.
            SeznamVydanychIxsSerDataSet seznam = ser.SeznamVydanychIxsSer(new GFilter<FilGinsserEnum>(FilGinsserEnum.autor, new GString("novak")));
            Assert.Equal(new[] { ixs.Value }, seznam.SeznamVydanychIxsSer.Select(r => r.ixs_ser.Value));
        }

        [Fact]
        public void GenerujIxs_DavkaZPozadavku()
        {
            GGeneratorIxs generator = new GGeneratorIxs(p.Proces);
            GeneratorIxsDataSet.LogRow pozadavek = new GeneratorIxsDataSet.LogDataTable().NewTypedRow();
            pozadavek.pocet = 3;
            pozadavek.popis = "Štítky";
            GString[] ixs = generator.GenerujIxs(pozadavek);
            Assert.Equal(3, ixs.Distinct().Count());
            // The request is logged under the process's ZMP000000001. DetailPozadavku returns the
            // same three identifiers in the same order, and SeznamIx returns one row per
            // identifier.
            GeneratorIxsDataSet.LogRow zaznam = generator.SeznamPozadavku(new GFilter<FilterGinlixg>(FilterGinlixg.zmenu_prov, new GString("ZMP000000001")))[0];
            Assert.Equal("Štítky", (string)zaznam.popis);
            Assert.Equal(ixs, generator.DetailPozadavku(zaznam.id_ixg));
            Assert.Equal(3, generator.SeznamIx(new GFilter<FilterGincixs>(FilterGincixs.id_ixg, zaznam.id_ixg)).Rows.Count);
        }
    }
}
