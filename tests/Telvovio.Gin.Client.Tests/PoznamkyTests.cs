/*
 * Tests GGIndpozNoteDtoProvider on the GINDPOZ notes of object DOK1 of type 1, acting as function
 * Ja. Poznamka seeds a note and Politika sets gin_rez_pozn, the rule for who may change and delete
 * notes. Permissions works as a bit set: the tests treat bit 1 as allowing update and colour
 * change and bit 2 as allowing delete.
 */
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Notes of one object through GGIndpozNoteDtoProvider, under the gin_rez_pozn policy.</summary>
    public class PoznamkyTests
    {
        /// <summary>
        /// Notes written under Ja count as own. A note created through the provider reports Ja's
        /// GINSFUN name as its author.
        /// </summary>
        private const string Ja = "FUN000000001", Jiny = "FUN000000002";
        private readonly Prostredi p = new Prostredi();

        /// <summary>
        /// The defaults give an active note (aktivita 100) with verejna 20 on DOK1. A note's Id is
        /// formed as sxs@typ_obj@por_cislo, and its category is verejna as text.
        /// </summary>
        private void Poznamka(int cislo, string fun, int aktivita = 100, int verejna = 20, string sxs = "DOK1")
        {
            p.Server.AddRow("GINDPOZ", new { sxs, typ_obj = 1, por_cislo = cislo, ixs_fun = fun, ixs_fun_txt = "autor " + fun, verejna, aktivita, poznamka = "text " + cislo, uzo = "modrá" });
        }

        private void Politika(int politika)
        {
            p.Server.AddRow("GINTCFG", new { parametr = "gin_rez_pozn", config = politika.ToString() });
        }

        private GGIndpozNoteDtoProvider Poznamky()
        {
            return new GGIndpozNoteDtoProvider(p.Proces, "DOK1", 1);
        }

        [Fact]
        public void Read_VsechnyAAktivni_AJednaPodleCisla()
        {
            Poznamka(1, Ja);
            Poznamka(2, Jiny, aktivita: 900, verejna: 0);
            Poznamka(3, Ja, sxs: "DOK2");
            GGIndpozNoteDtoProvider poznamky = Poznamky();

            // Read(false) returns every note of DOK1, including the inactive one, while Read(true)
            // returns only the active ones. Note 3 belongs to DOK2 and is never returned.
            Assert.Equal(new[] { "text 1", "text 2" }, poznamky.Read(false).Select(n => n.text));
            Assert.Equal(new[] { "DOK1@1@1" }, poznamky.Read(true).Select(n => n.Id));
            GGindpozNoteDto druha = poznamky.ReadByPorCislo(2);
            // category is verejna as text, isActive is false because aktivita is 900, and author
            // comes from ixs_fun_txt.
            Assert.Equal(new object[] { "0", false, false, "autor " + Jiny }, new object[] { druha.category, druha.isOwn, druha.isActive, druha.author });
            Assert.Null(poznamky.ReadByPorCislo(3));
        }

        [Fact]
        public void Create_NovaPoznamkaJePosledniAVlastni()
        {
            Poznamka(1, Jiny);
            p.Server.AddRow("GINSFUN", new { ixs_fun = Ja, nazev = "Referentka" });
            GGIndpozNoteDtoProvider poznamky = Poznamky();
            Assert.True(poznamky.IsCreatePermitted);

            // The new note gets the number after the last one, counts as own with Permissions 3,
            // and takes its author from the GINSFUN name of Ja.
            GGindpozNoteDto nova = poznamky.Create(new GGindpozNoteDto { category = "0", text = "moje" });
            Assert.Equal(new object[] { "DOK1@1@2", "moje", "0", true, 3, "Referentka" }, new object[] { nova.Id, nova.text, nova.category, nova.isOwn, nova.Permissions, nova.author });
            // Update sets editor to the same name.
            Assert.Equal("Referentka", poznamky.Update(nova).editor);
        }

        /// <summary>Note 1 is own, note 2 is the last one, own or another's.</summary>
        [Theory]
        [InlineData(0, false, 3, 3)]
        [InlineData(10, false, 3, 0)]
        [InlineData(20, false, 0, 3)]
        [InlineData(30, true, 0, 3)]
        [InlineData(30, false, 0, 0)]
        [InlineData(40, true, 0, 0)]
        [InlineData(50, true, 0, 1)]
        public void Opravneni_PodlePolitikyAVlastnika(int politika, bool posledniVlastni, int prvni, int posledni)
        {
            // Expected results by policy: 0 allows everything on both notes, 10 only the own first
            // note, 20 only the last note, and 30 the last note only when it is own. 40 allows
            // nothing and also blocks creation. 50 allows only updating the last own note, not
            // deleting it.
            Politika(politika);
            Poznamka(1, Ja);
            Poznamka(2, posledniVlastni ? Ja : Jiny);
            GGIndpozNoteDtoProvider poznamky = Poznamky();
            Assert.Equal(new[] { prvni, posledni }, poznamky.Read(false).Select(n => n.Permissions));
            Assert.Equal(politika != 40, poznamky.IsCreatePermitted);

            GGindpozNoteDto druha = poznamky.ReadByPorCislo(2);
            druha.text = "nový";
            druha.uzo = "zelená";
            // Bit 1 of the last note decides whether Update and ChangeColor succeed or throw
            // GNonFatalException.
            if ((posledni & 1) != 0)
            {
                Assert.Equal("nový", poznamky.Update(druha).text);
                poznamky.ChangeColor(druha);
                Assert.Equal("zelená", poznamky.ReadByPorCislo(2).uzo);
            }
            else
            {
                Assert.Throws<GNonFatalException>(() => poznamky.Update(druha));
                Assert.Throws<GNonFatalException>(() => poznamky.ChangeColor(druha));
            }
            // Bit 2 decides whether Delete succeeds, and the note is still there exactly when
            // deletion was refused.
            if ((posledni & 2) != 0)
                poznamky.Delete(2);
            else
                Assert.Throws<GNonFatalException>(() => poznamky.Delete(2));
            Assert.Equal((posledni & 2) == 0, poznamky.ReadByPorCislo(2) != null);
        }

        [Fact]
        public void PrectenaPoznamka_UpravaABarvaMeniJiSamotnou()
        {
            Politika(0);
            Poznamka(1, Ja);
            Poznamka(2, Ja);
            GGIndpozNoteDtoProvider poznamky = Poznamky();
            // Updating and recolouring the first note read changes only that note. Its colour
            // stays modrá because uzo was not changed.
            GGindpozNoteDto prvni = poznamky.Read(false).First();
            prvni.text = "opraveno";
            poznamky.Update(prvni);
            poznamky.ChangeColor(prvni);
            Assert.Equal(new[] { "opraveno", "text 2" }, poznamky.Read(false).Select(n => n.text));
            Assert.Equal(new[] { "modrá", "modrá" }, poznamky.Read(false).Select(n => n.uzo));
        }
    }
}
