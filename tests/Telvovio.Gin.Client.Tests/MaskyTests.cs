/*
 * Tests GGinsmas, which reads and writes mask records and lists them by type, and GGinMasky, which
 * adds the mask's stored filters, fixed masks for a subject, and owner bindings. Masks are either
 * seeded straight into GINSMAS through Maska or created through the classes. Several calls work on
 * the mask loaded by NactiDetailMasky and fail before one is loaded. The values FUN000000001,
 * SU0000000001 and ZMP000000001 in expected results come from the process.
 */
using System;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;
using Masky = Telvovio.Gin.Client.GGinMasky<Telvovio.General.GFilter<Telvovio.Gin.Interface.ColGinsmas>>;
using Filtry = Telvovio.Gin.Client.GMaskFilters<Telvovio.General.GFilter<Telvovio.Gin.Interface.ColGinsmas>>;
using static Telvovio.Gin.Client.Tests.MaskFiltersTests;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Masks, their filters and owners (GGinsmas, GGinMasky, GGinMaskyA).</summary>
    public class MaskyTests
    {
        private readonly Prostredi p = new Prostredi();

        /// <summary>
        /// Unless given, a seeded mask has theme SPIS and aktivita 100. su or fun binds it to a
        /// unit or to a function.
        /// </summary>
        private void Maska(string ixs, string nazev, short typ, short aktivita = 100, string tema = "SPIS", string su = null, string fun = null)
        {
            p.Server.AddRow("GINSMAS", new { ixs_mas = ixs, nazev, tema, typ_masky = typ, aktivita, ixs_su = su, ixs_fun = fun });
        }

        private static string[] Nazvy(SeznamMasekDataSet.SeznamMasekDataTable t)
        {
            // Names are sorted because list order is not part of what is asserted.
            return t.Select(r => (string)r.nazev).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void SeznamyMasek()
        {
            Maska("M1", "Systemova", 0);
            Maska("M2", "Pevna", 20);
            Maska("M3", "Funkce", 10);
            Maska("M4", "Jine tema", 10, tema: "DOK");
            GGinsmas masky = new GGinsmas(p.Proces);
            GFilter<ColGinsmas> spis = new GFilter<ColGinsmas>(ColGinsmas.IxsTema, new GString("SPIS"));
            // M4 has theme DOK and is filtered out. Types 0 and 10 count as user masks and type 20
            // as a fixed mask.
            Assert.Equal(new[] { "Funkce", "Pevna", "Systemova" }, Nazvy(masky.SeznamVsechMasek(spis)));
            Assert.Equal(new[] { "Funkce", "Systemova" }, Nazvy(masky.SeznamUzivatelskychMasek(spis)));
            Assert.Equal(new[] { "Pevna" }, Nazvy(masky.SeznamPevnychMasek(spis)));
        }

        [Fact]
        public void Detail_NacteniZapisAAktivita()
        {
            GGinsmas maska = new GGinsmas(p.Proces);
            // AktivitaMasky without arguments needs a loaded mask; here none is loaded, so it
            // throws.
            Assert.Equal(ExceptionEnum.GMaskaIsNotInitialized, (ExceptionEnum)Assert.Throws<GException>(() => maska.AktivitaMasky()).MsgId);
            GString ixs = maska.ZalozNovouMasku(GString.Null, "Moje", "SPIS", TypMaskyEnum.Ostatni, "pozn");
            maska.NactiDetailMasky(ixs);
            // TypMaskyEnum.Ostatni is stored as 30, and ZmenuProv records the process's ZMP.
            Assert.Equal(new object[] { "Moje", "SPIS", (short)30, "pozn", "ZMP000000001", (short)100 },
                new object[] { maska.Nazev.Value, maska.Tema.Value, maska.TypMasky.Value, maska.Poznamka.Value, maska.ZmenuProv.Value, maska.AktivitaMasky().Value });
            maska.Nazev = "Přejmenovaná";
            // ZapisDetailMasky writes the loaded mask's current properties, so the rename appears
            // in the list.
            maska.ZapisDetailMasky();
            Assert.Equal(new[] { "Přejmenovaná" }, Nazvy(maska.SeznamVsechMasek()));
            maska.OpravMasku(ixs, "Opravená", "DOK", TypMaskyEnum.Ostatni, "", 100);
            maska.NastavAktivituMasky(ixs, 500);
            Assert.Equal("Opravená", (string)maska.SeznamVsechMasek(new GFilter<ColGinsmas>(ColGinsmas.Aktivita, new GInt16(500)))[0].nazev);
            // Every call issues a new identifier, even with no mask saved in between.
            Assert.NotEqual(maska.GenerujIxsMas(), maska.GenerujIxsMas());
        }

        [Fact]
        public void ExistujeMaskaDleNazvu()
        {
            Maska("M1", "Systemova", 0);
            Maska("M2", "Skupiny", 5, su: "SU0000000001");
            Maska("M3", "Cizi skupiny", 5, su: "SU0000000009");
            Maska("M4", "Funkce", 10, fun: "FUN000000001");
            Maska("M5", "Smazana", 0, aktivita: 500);
            GGinsmas maska = new GGinsmas(p.Proces);
            // Visible: type 0 masks, masks bound to unit SU0000000001, and masks bound to function
            // FUN000000001. Not visible: another unit's mask and a mask with aktivita 500.
            Assert.Equal(new[] { true, true, true, false, false }, new[] { "Systemova", "Skupiny", "Funkce", "Cizi skupiny", "Smazana" }.Select(n => maska.ExistujeMaskaDleNazvu("SPIS", n)));
            Assert.False(maska.ExistujeMaskaDleNazvu("DOK", "Systemova"));
        }

        [Fact]
        public void NactiDetailMasky_SetDefaultsNezmeniHodnotuVolajiciho()
        {
            GString ixs = new GString("M1");
            GGinsmas maska = new GGinsmas(p.Proces);
            maska.NactiDetailMasky(ixs);
            maska.SetDefaults();
            // Loading and then SetDefaults must leave the caller's GString untouched.
            Assert.Equal("M1", ixs.Value);
        }

        [Fact]
        public void ZapisDetailMasky_NovaMaskaDrziIdentifikatorZeServeru()
        {
            GGinsmas maska = new GGinsmas(p.Proces);
            maska.Nazev = "Nová";
            // Nothing was loaded, so this write creates a mask, and IxsMas then holds the
            // identifier the server assigned.
            maska.ZapisDetailMasky();
            Assert.Equal("Nová", (string)maska.SeznamVsechMasek(new GFilter<ColGinsmas>(ColGinsmas.IXS_MAS, maska.IxsMas)).Single().nazev);
        }

        [Fact]
        public void Filtry_UlozeniCteniASmazani()
        {
            Masky masky = new Masky(p.Proces);
            // With no mask loaded there is no identifier to read filters for, and the call fails
            // with MsgId 23200003.
            Assert.Equal(23200003, Assert.Throws<GException>(() => masky.NactiFiltry()).MsgId);
            GString ixs = masky.ZalozNovouMasku(GString.Null, "FUN000000001", "S filtry", "SPIS", TypMaskyEnum.Ostatni, "",
                new Filtry("F", Filtr(ColGinsmas.Nazev, "A")));
            masky.NactiDetailMasky(ixs);
            Assert.Equal("A", masky.NactiFiltryMasky().HodnotaFiltru("F1").ToString());
            DataTable tabulka = masky.NactiFiltryMaskyTable();
            Assert.Equal(new object[] { "F1", 1, "A" }, tabulka.Rows[0].ItemArray);
            tabulka.Rows[0]["hodnota"] = "B";
            // The edited table is written back, and the next read returns "B".
            masky.UlozFiltryMaskyTable(ixs, tabulka);
            Assert.Equal("B", masky.NactiFiltry().Single().Value.ToString());
            // The table is turned back into filters, "G" is added, and the set is saved again.
            masky.UlozFiltry(ixs, masky.VytvorPoleFiltruMasekZTable(tabulka).Concat(new[] { new GMaskFilter("G", new GInt32(7)) }).ToArray());
            Assert.Equal(7, (int)(GInt32)masky.NactiFiltryMasky(ixs).HodnotaFiltru("G"));
            masky.UlozFiltryMasky(new Filtry("F", Filtr(ColGinsmas.Nazev, "C")));
            masky.UlozDocasneFiltryMasky(new Filtry("T", Filtr(ColGinsmas.Nazev, "D")));
            // After the permanent and the temporary save, SmazFiltryMasky leaves the mask with no
            // filters. Exactly one GINFTR row remains, tagged with the process's ZMP.
            masky.SmazFiltryMasky();
            Assert.Empty(masky.NactiFiltry());
            Assert.Equal("ZMP000000001", p.Server.Table("GINFTR").Rows.Cast<DataRow>().Single()["ixs_zmp"]);
        }

        [Fact]
        public void UlozFiltry_ViceHodnotovyFiltrZustaneCely()
        {
            Masky masky = new Masky(p.Proces);
            GFilter<ColGinsmas> filtr = Filtr(ColGinsmas.Nazev, "A", "B");
            filtr.CaseSensitive = true;
            masky.UlozFiltry("MAS000000001", new Filtry("F", filtr).Filtry);
            GFilter<ColGinsmas> zpet = masky.NactiFiltryMasky("MAS000000001").DynamickeFiltry("F").Single();
            Assert.Equal(2, zpet.OperatorValueList.Length);
            // The two values and the CaseSensitive flag of one filter survive a save and a reload.
            Assert.True(zpet.CaseSensitive);
        }

        [Fact]
        public void PevneMasky_FiltryAIdentifikatoryProSubjekt()
        {
            Masky masky = new Masky(p.Proces);
            Maska("M1", "Pevna", 20);
            Maska("M2", "Pevna nenavazana", 20);
            Maska("M3", "Uzivatelska", 10);
            foreach (string ixs in new[] { "M1", "M2", "M3" })
                masky.UlozFiltry(ixs, new[] { new GMaskFilter("F", new GString(ixs)) });
            masky.NavazMaskuNaVlastnika("M1", "SUB000000001");
            masky.NavazMaskuNaVlastnika("M3", "SUB000000001");
            // Only M1 is both type 20 and bound to the subject. M2 is not bound, and M3 is bound
            // but has type 10.
            Assert.Equal(new[] { "M1" }, masky.NactiIdentifikatoryPevnychMasek("SPIS", "SUB000000001").Select(i => i.Value));
            Assert.Equal("M1", masky.NactiFiltryPevnychMasek("SPIS", "SUB000000001").Filtry.Single().Value.ToString());
        }

        [Fact]
        public void Vlastnici_VazbaZruseniAktivitaASeznam()
        {
            Masky masky = new Masky(p.Proces);
            GString ixs = masky.ZalozNovouMasku(GString.Null, "FUN000000001", "Moje", "SPIS", TypMaskyEnum.Ostatni, "");
            // NavazMaskuNaVlastnika with only an owner needs a loaded mask and throws 23200007
            // before NactiDetailMasky.
            Assert.Equal(23200007, Assert.Throws<GException>(() => masky.NavazMaskuNaVlastnika("SU0000000001")).LogId);
            masky.NactiDetailMasky(ixs);
            masky.NastavVlastnikaMasky(ixs, "SU0000000001");
            masky.NavazMaskuNaVlastnika("REF000000001");
            // Creating the mask under FUN000000001 binds that function. The unit and REF000000001
            // are bound later, and cancelling the unit binding only sets it to 500, so all three
            // owners are still listed.
            masky.ZrusVazbuMaskyNaVlastnika("SU0000000001");
            Assert.Equal((short)100, masky.AktivitaVazbyMaskyNaVlastnika("FUN000000001").Value);
            Assert.Equal((short)500, masky.VratAktivitaVazbyMaskyNaVlastnika(ixs, "SU0000000001").Value);
            Assert.Equal(new[] { "FUN000000001", "REF000000001", "SU0000000001" },
                masky.SeznamSubjektuNavazanychKMasce(ixs).SeznamVazebSubjektuKMaskam.Select(r => (string)r.ixs_vlastnik).OrderBy(s => s));
        }

        [Fact]
        public void SeznamSloupcuASeznamOperatoru()
        {
            Masky masky = new Masky(p.Proces);
            // One row per ColGinsmas member, in the order Enum.GetNames returns them.
            Assert.Equal(Enum.GetNames(typeof(ColGinsmas)), masky.SeznamSloupcu().Rows.Cast<DataRow>().Select(r => (string)r["sloupec"]));
            DataTable operatory = masky.SeznamOperatoru();
            // Operator codes run from 1 to 8, and the fourth row, code 4, is "větší nebo rovno".
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, operatory.Rows.Cast<DataRow>().Select(r => (int)r["oper"]));
            Assert.Equal("větší nebo rovno", operatory.Rows[3]["nazev_oper"]);
        }
    }
}
