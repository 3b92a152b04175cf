/*
 * Tests for the distribution lists of GGinsrzd and GGinRozdelovnikyEsu. The tests create lists
 * directly from arguments or through the detail properties. They read the lists back by ref
 * parameters or into properties, and change their activity. One test adds subjects to a list and
 * lists them with and without filters. Several tests check when ZapisDetailRozdelovnikuEsu inserts
 * a new row and when it updates an existing one.
 */
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Distribution lists and the subjects in them.</summary>
    public class RozdelovnikyTests
    {
        private readonly Prostredi p = new Prostredi();

        [Fact]
        public void SeznamADetailRozdelovniku()
        {
            GGinsrzd rzd = new GGinsrzd(p.Proces);
            // Passing null as the key lets the method generate one, which it returns. The second
            // list has only a name.
            GString ixs = rzd.ZalozNovyRozdelovnikEsu(null, "Starostové", "obce", 1, "FUN000000001");
            rzd.ZalozNovyRozdelovnikEsu(null, "Školy", null, 0, null);
            Assert.Equal(2, rzd.SeznamRozdelovnikuEsu().Rows.Count);

            // Every out value starts as null, so each assertion below proves that the read filled
            // it.
            GString nazev = null, poznamka = null, vlastnik = null, zmenuProv = null;
            GInt16 typ = null, aktivita = null;
            GDateTime datZmena = null;
            rzd.NactiDetailRozdelovnikuEsu(ixs, ref nazev, ref poznamka, ref typ, ref vlastnik, ref datZmena, ref zmenuProv, ref aktivita);
            // Only the first four values were passed in. zmenuProv is expected to be the session's
            // IxsZmp, and the activity of a new list is expected to default to 100.
            Assert.Equal(new object[] { "Starostové", "obce", (short)1, "FUN000000001", "ZMP000000001", (short)100 },
                new object[] { (string)nazev, (string)poznamka, (short)typ, (string)vlastnik, (string)zmenuProv, (short)aktivita });
            Assert.False(datZmena.IsNull);

            // The one-argument overload loads the same row into the object's own properties
            // instead of ref parameters.
            rzd.NactiDetailRozdelovnikuEsu(ixs);
            Assert.Equal(ixs, rzd.IxsRzd);
            Assert.Equal("Starostové", (string)rzd.Nazev);
        }

        [Fact]
        public void ZapisDetail_ZalozeniPakOprava()
        {
            GGinsrzd rzd = new GGinsrzd(p.Proces);
            rzd.Nazev = "Starostové";
            // The first write has no key, so it inserts a row and sets IxsRzd. The second write
            // finds IxsRzd set and updates that row, so only one row is left.
            rzd.ZapisDetailRozdelovnikuEsu();
            Assert.False(rzd.IxsRzd.IsNull);
            rzd.Nazev = "Starostové obcí";
            rzd.ZapisDetailRozdelovnikuEsu();
            DataRow radek = Assert.Single(rzd.SeznamRozdelovnikuEsu().Rows.Cast<DataRow>());
            Assert.Equal("Starostové obcí", radek["nazev"]);
        }

        [Fact]
        public void ZalozOpravAktivitaPrimo()
        {
            GGinsrzd rzd = new GGinsrzd(p.Proces);
            GString ixs = rzd.GenerujIxsRzd();
            // A free generated key is used as given. Reusing it for a second list is expected to
            // yield a different key rather than a duplicate.
            Assert.Equal(ixs, rzd.ZalozNovyRozdelovnikEsu(ixs, "Školy", null, 0, null));
            GString jiny = rzd.ZalozNovyRozdelovnikEsu(ixs, "Školky", null, 0, null);
            Assert.NotEqual(ixs, jiny);
            rzd.OpravRozdelovnikEsu(ixs, "Základní školy", null, 2, null, 100);
            rzd.NastavAktivituRozdelovnikuEsu(jiny, 0);
            Assert.Equal((short)0, (short)rzd.AktivitaRozdelovnikuEsu(jiny));
            // An unknown key gives a null activity, not an exception.
            Assert.True(rzd.AktivitaRozdelovnikuEsu("RZD000000009").IsNull);

            // The parameterless overload needs a list loaded first, so here it throws with the
            // GRozdelovnikIsNotInitialized message id.
            Assert.Equal((int)ExceptionEnum.GRozdelovnikIsNotInitialized, Assert.Throws<GException>(() => rzd.AktivitaRozdelovnikuEsu()).MsgId);
            rzd.NactiDetailRozdelovnikuEsu(ixs);
            Assert.Equal((short)100, (short)rzd.AktivitaRozdelovnikuEsu());
            Assert.Equal("Základní školy", (string)rzd.Nazev);
            Assert.Equal((short)2, (short)rzd.TypRzd);
        }

        [Fact]
        public void NactiDetail_SetDefaultsNemeniHodnotuVolajiciho()
        {
            GGinsrzd rzd = new GGinsrzd(p.Proces);
            GString ixs = rzd.ZalozNovyRozdelovnikEsu(null, "Školy", null, 0, null);
            // The copy keeps the value in case SetDefaults would clear the passed instance in
            // place.
            GString kopie = (GString)ixs.Clone();
            rzd.NactiDetailRozdelovnikuEsu(ixs);
            rzd.SetDefaults();
            Assert.Equal(kopie, ixs);
        }

        [Fact]
        public void SetDefaults_ZapisZalozNovyRozdelovnik()
        {
            GGinsrzd rzd = new GGinsrzd(p.Proces);
            GString ixs = rzd.ZalozNovyRozdelovnikEsu(null, "Školy", null, 0, null);
            rzd.NactiDetailRozdelovnikuEsu(ixs);
            // SetDefaults clears IxsRzd, so the next write inserts a second list instead of
            // renaming the first one.
            rzd.SetDefaults();
            rzd.Nazev = "Školky";
            rzd.ZapisDetailRozdelovnikuEsu();
            Assert.Equal(new[] { "Školy", "Školky" }, rzd.SeznamRozdelovnikuEsu().Rows.Cast<DataRow>().Select(r => (string)r["nazev"]));
        }

        [Fact]
        public void SubjektyVRozdelovniku()
        {
            p.Server.AddRow("GINSORJ", new { ixs_orj = "ORJ000000001", nazev = "Odbor správní" });
            GGinRozdelovnikyEsu rzd = new GGinRozdelovnikyEsu(p.Proces);
            GString ixs = rzd.ZalozNovyRozdelovnikEsu(null, "Školy", null, 0, null);
            rzd.VlozSubjektDoRozdelovnikuEsu(ixs, "ESU000000001", 0);
            rzd.VlozSubjektDoRozdelovnikuEsu(ixs, "ESU000000002", 1, 3, "DVA000000001");
            // Only the ESU2 entry with type 1 is switched off. The ESU2 entry with type 0 was
            // never added, so its activity is null below.
            rzd.NastavAktivituUlozeniSubjektuVRozdelovniku(ixs, "ESU000000002", 1, 0);
            rzd.ZmenTypVazby(ixs, "ESU000000001", 0, 5, "DVA000000002");
            Assert.Equal((short)0, (short)rzd.AktivitaUlozeniSubjektuVRozdelovnikuEsu(ixs, "ESU000000002", 1));
            Assert.True(rzd.AktivitaUlozeniSubjektuVRozdelovnikuEsu(ixs, "ESU000000002", 0).IsNull);
            // With the second argument false, both subjects are listed and nothing is written to
            // GDPRLOG.
            Assert.Equal(2, rzd.SeznamSubjektuVRozdelovniku("DOK000000001", false, ixs).Rows.Count);
            Assert.Empty(p.Server.Table("GDPRLOG").Rows);

            // Filtering on activity 100 leaves only ESU1, which carries the type and DVA set by
            // ZmenTypVazby. With the flag true, the test expects one GDPRLOG row for that subject.
            SeznamSubjektuVRozdelovnikuDataSet.SeznamSubjektuVRozdelovnikuRow aktivni = Assert.Single(rzd.SeznamSubjektuVRozdelovniku("DOK000000001", true, ixs, new GInt16(100)));
            Assert.Equal(new object[] { "ESU000000001", (short)5, "DVA000000002" }, new object[] { (string)aktivni.ixs_esu, (short)aktivni.typ_vazby, (string)aktivni.ixs_dva });
            Assert.Equal("ESU000000001", Assert.Single(p.Server.Table("GDPRLOG").Rows.Cast<DataRow>())["ixs_esu"]);
            Assert.Equal("Odbor správní", (string)rzd.NazevOrganizace("ORJ000000001"));
        }
    }
}
