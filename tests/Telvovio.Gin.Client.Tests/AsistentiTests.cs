/*
 * Exercises the assistant settings classes for assistant type 5150 against the Prostredi
 * environment. xUnit builds a new class instance for each test, so each test starts from its own
 * server. Server tables are filled by table name with AddRow or Polozky. Each test then builds a
 * definition, user-settings or stored-procedure object and checks what it reads or writes back
 * through the server. The constructor seeds a baseline that single tests adjust before creating
 * their objects. User settings live under the key 000000N0ACTW with names such as 5150_SORT_2 and
 * 5150_GRID_10.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Assistant (IAS) definitions, user settings, phase links and stored procedures.</summary>
    public class AsistentiTests
    {
        private readonly Prostredi p = new Prostredi();

        public AsistentiTests()
        {
            // Baseline version; Definice_StarsiVerzeDatabaze replaces it with an older one of the
            // same shape and expects grid columns and the default sort to be off.
            p.Server.DbVersion = "372XXX006T10";
            p.Server.AddRow("GINCIAS", new { typ_ias = 5150, priz_krit_zat = 2, priz_krit_zat_txt = "Vysoké", priz_pov_predpl = 1, poznamka = "Pozn", typ_ias_txt = "Saldo", priz_grid = 1, priz_oblast = 0 });
            // Sort items 1 and 2 with default flags 0 and 1, so sort item 2 starts selected
            // (seznamTrideniDNP "2"); the GINCIAH items below have flags 1 and 0, so time
            // resolution 1 starts active.
            Polozky("GINCIAT", "pol_ias", 0, 1);
            Polozky("GINCIAH", "typ_duh", 1, 0);
            // The trailing space in "Název " is expected to be trimmed; flag 1 here and 0 on
            // column 20 match the initial SeznamSloupcuGriduDNP of "10".
            p.Server.AddRow("GINCIAG", new { typ_ias = 5150, sl_ias = 10, vychozi = 1, sl_ias_txt = "Název ", k_s = "NAZ" });
            p.Server.AddRow("GINCIAG", new { typ_ias = 5150, sl_ias = 20, vychozi = 0, sl_ias_txt = "Věta", k_s = "VETA" });
            // Added with poradi 2 before poradi 1, yet the tests expect key 5001 to carry První
            // and V1 and the third grid column to carry V2, so these columns follow poradi, not
            // insertion order.
            p.Server.AddRow("EKOCFU", new { poradi = 2, nazev = "Druhá", db_nazev = "V2" });
            p.Server.AddRow("EKOCFU", new { poradi = 1, nazev = "První", db_nazev = "V1" });
        }

        [Fact]
        public void Definice_HlavickaAMoznosti()
        {
            GDefiniceNastaveniIAS d = new GDefiniceNastaveniIAS(p.Proces, 5150);
            Assert.Equal(("Saldo", "Pozn", "Vysoké", (short)2, true, true, (short)0), ((string)d.NazevAsistenta, (string)d.PoznamkaAsistenta,
                (string)d.KritickeZatizeniText, (short)d.KritickeZatizeniKod, d.PriznakPredplneni, d.AsistentProGrid, (short)d.OblastPouziti));
            Assert.Equal(new[] { false, true }, d.SeznamDefiniceTrideni.Values.Select(h => h.Vychozi));
            Assert.Equal(new[] { "T1", "T2" }, d.SeznamDefiniceHistorie.Values.Select(h => (string)h.Text));
            var sloupce = d.SeznamDefiniceSloupcuGriduIAS;
            // Of the GINCIAG rows only sl_ias 10 is a key; the EKOCFU rows become 5001 and 5002,
            // and the expected main index 20 of 5001 equals the sl_ias of the second GINCIAG row.
            Assert.Equal(new short[] { 10, 5001, 5002 }, sloupce.Keys.Select(k => (short)k));
            Assert.Equal(("Název", "První", "V1", (short)20), ((string)sloupce[10].Text, (string)sloupce[5001].Text, (string)sloupce[5001].Kod, (short)sloupce[5001].HlavniIndex));
        }

        [Fact]
        public void Definice_StarsiVerzeDatabaze()
        {
            p.Server.DbVersion = "372XXX005T02";
            GDefiniceNastaveniIAS d = new GDefiniceNastaveniIAS(p.Proces, 5150);
            // At the older version the grid column list is expected to be null, not empty, grid
            // use off although priz_grid is 1, and no sort item marked default.
            Assert.Null(d.SeznamDefiniceSloupcuGriduIAS);
            Assert.False(d.AsistentProGrid);
            Assert.DoesNotContain(d.SeznamDefiniceTrideni.Values, h => h.Vychozi);
        }

        [Fact]
        public void UlozeniDoDB_NovyObjektCteUlozene()
        {
            GUzivatelskeNastaveniIAS n = Nastaveni();
            // The defaults of the constructor's seed: time resolution 1, sort item 2 and grid
            // column 10.
            Assert.Equal(((short)1, "2", "10"), ((short)n.AktivniCasoveRozliseni, n.seznamTrideniDNP, n.SeznamSloupcuGriduDNP));
            n.SeznamCasovychRozliseni[0].Hodnota = false;
            n.SeznamCasovychRozliseni[1].Hodnota = true;
            n.SeznamTrideni[0].Hodnota = true;
            n.SeznamSloupcuGridu[2].Hodnota = true;
            n.Zapnuto = true;
            GString chyba = null;
            Assert.True(n.UlozeniDoDB(ref chyba));
            n.UlozitStavZapnuto();
            GUzivatelskeNastaveniIAS z = Nastaveni();
            // A fresh object reads what was saved: resolution 2, sorts "1|2" and columns
            // "10|20:V2". An EKOCFU column is written as main index, colon and db_nazev, and
            // ContainsSloupecGridu(20, "V2") finds it again.
            Assert.Equal(((short)2, "1|2", "10|20:V2", true), ((short)z.AktivniCasoveRozliseni, z.seznamTrideniDNP, z.SeznamSloupcuGriduDNP, z.ContainsSloupecGridu(20, "V2")));
            // A fresh object that never set Zapnuto is expected to keep the stored true when it
            // saves that state, so it writes the value it read.
            Nastaveni().UlozitStavZapnuto();
            Assert.True(Nastaveni().Zapnuto);
        }

        [Fact]
        public void UlozeniDoDB_BezTrideniNeuloziNic()
        {
            GUzivatelskeNastaveniIAS n = Nastaveni();
            n.SeznamTrideni.ForEach(h => h.Hodnota = false);
            GString chyba = null;
            // With every sort item off the save is refused with code 30250002, and nothing may
            // reach the NASTAVENI table.
            Assert.False(n.UlozeniDoDB(ref chyba));
            Assert.Equal("30250002", (string)chyba);
            Assert.Equal(0, p.Server.Table("NASTAVENI").Rows.Count);
        }

        [Fact]
        public void AutomatickePredvyplnovani_NastaveneSeUlozi()
        {
            GUzivatelskeNastaveniIAS n = Nastaveni();
            n.AutomatickePredvyplnovani = true;
            Assert.True(n.AutomatickePredvyplnovani);
            GString chyba = null;
            n.UlozeniDoDB(ref chyba);
            // Saving from a fresh object that never touched the flag must keep it true, so the
            // stored value survives, not a default.
            Nastaveni().UlozeniDoDB(ref chyba);
            Assert.True(Nastaveni().AutomatickePredvyplnovani);
        }

        [Fact]
        public void PovinnaPolozka_JedinaVybrana()
        {
            // Flag 2 on both second items: the test expects time resolution 2 alone active
            // although item 1 keeps flag 1, and sort item 2 selected although its user setting is
            // "0".
            Polozky("GINCIAH", "typ_duh", 1, 2);
            Polozky("GINCIAT", "pol_ias", 0, 2);
            p.Proces.UserSettings.SetUserSetting("000000N0ACTW", "5150_SORT_2", "0");
            GUzivatelskeNastaveniIAS n = Nastaveni();
            Assert.Equal(new[] { false, true }, n.SeznamCasovychRozliseni.Select(h => h.Hodnota));
            Assert.Equal("2", n.seznamTrideniDNP);
        }

        [Fact]
        public void Reload_NacteZnovuSloupceGridu()
        {
            GUzivatelskeNastaveniIAS n = Nastaveni();
            Assert.Equal("10", n.SeznamSloupcuGriduDNP);
            p.Proces.UserSettings.SetUserSetting("000000N0ACTW", "5150_GRID_10", "0");
            p.Proces.UserSettings.SetUserSetting("000000N0ACTW", "5150_GRID_5001", "1");
            // Reload rereads the user settings into the existing object: with column 10 off and
            // 5001 on, the list becomes "20:V1".
            n.Reload();
            Assert.Equal("20:V1", n.SeznamSloupcuGriduDNP);
        }

        [Fact]
        public void PrirazeneIASKFazi_FazeRelace()
        {
            p.Server.AddRow("GINVIAF", new { faze = "EKO", typ_ias = 5150 });
            p.Server.AddRow("GINVIAF", new { faze = "SPIS", typ_ias = 5170 });
            p.Server.AddRow("GINVIAF", new { faze = "EKO", typ_ias = 5190 });
            p.Proces.ApplicationInfo.Faze = "EKO";
            // Only GINVIAF rows whose faze equals the session's EKO are expected, in row order.
            Assert.Equal(new short[] { 5150, 5190 }, new GVazbaIASFaze(p.Proces).PrirazeneIASKFazi.Select(t => (short)t));
        }

        [Fact]
        public void ExecuteIASSP_ProceduraAgendy()
        {
            // The abbreviation has a trailing space; the call is expected to find the procedure
            // registered as spg_gin5150ob.
            p.Server.ZkrAg = "GIN ";
            p.Server.TypAg = 3;
            List<IGDbType> vstupy = null;
            // The krok delegate acts as the procedure body: it receives the input and output
            // lists, and here it keeps the inputs for the assertion.
            p.Server.AddRow("SYSPROC", new { nazev = "spg_gin5150ob", krok = (Action<List<IGDbType>, List<IGDbType>>)((i, o) => vstupy = i) });
            GVolaniUlozenychProcedurIAS sp = new GVolaniUlozenychProcedurIAS(p.Proces);
            Assert.True(sp.ExecuteIASSP(Nastaveni(), GVolaniUlozenychProcedurIAS.TypProcedury.Obnovit));
            // Agenda type 3 comes third, and the last two inputs are the FUN and ZMP identifiers.
            Assert.Equal(new object[] { 7, (short)0, (short)3, (short)1, "FUN000000001", "ZMP000000001" }, vstupy.Select(v => v.DbValue));
            // No procedure is registered for Nulovani, so the call is expected to return false
            // rather than throw.
            Assert.False(sp.ExecuteIASSP(Nastaveni(), GVolaniUlozenychProcedurIAS.TypProcedury.Nulovani));
        }

        [Fact]
        public void UlozVyberGridu_AVystupyProcedury()
        {
            p.Server.TypAg = 3;
            // Its ixp_den DEN1 is expected among the procedure inputs for this ZMP identifier.
            p.Server.AddRow("EKODEN", new { ixs_zmp = "ZMP000000001", ixp_den = "DEN1" });
            // Records the joined inputs in XUEVYB and returns them as the single output, so both
            // input order and output collection can be checked.
            Action<List<IGDbType>, List<IGDbType>> krok = (i, o) =>
            {
                string vstupy = string.Join("|", i.Select(v => v.DbValue));
                p.Server.AddRow("XUEVYB", new { vstupy });
                o.Add(new GString(vstupy));
            };
            p.Server.AddRow("SYSPROC", new { nazev = "spg_ekoxuevyb", krok });
            GVolaniUlozenychProcedurIAS sp = new GVolaniUlozenychProcedurIAS(p.Proces);
            Assert.True(sp.UlozVyberGridu(Nastaveni(), "X"));
            // Expected order: 7, 0, agenda type 3, assistant 5150, the selection X, DEN1 from
            // EKODEN, then the REF, FUN and ZMP identifiers.
            Assert.Equal("7|0|3|5150|X|DEN1|REF000000001|FUN000000001|ZMP000000001", p.Server.Table("XUEVYB").Rows[0]["vstupy"]);
            List<IGDbType> vystupy = new List<IGDbType>();
            // ExecuteCommonSP runs a procedure by name and fills vystupy with its outputs; here
            // the one output is the inputs 4 and a joined.
            sp.ExecuteCommonSP("spg_ekoxuevyb", new List<IGDbType> { new GInt32(4), new GString("a") }, vystupy);
            Assert.Equal("4|a", (string)(GString)vystupy.Single());
        }

        /// <summary>Items 1..n of an option table of type 5150 with the given default flags.</summary>
        private void Polozky(string tabulka, string klic, params int[] vychozi)
        {
            // Clearing first makes a call replace earlier rows. For example, ("GINCIAH",
            // "typ_duh", 1, 0) gives rows (5150, 1, 1, "T1") and (5150, 2, 0, "T2"). Rows.Add
            // fills columns by position, so the values land right only if the table's columns come
            // in this order.
            DataTable t = p.Server.Table(tabulka);
            t.Clear();
            foreach (string c in new[] { "typ_ias", klic, "vychozi", klic + "_txt" }.Where(c => !t.Columns.Contains(c)))
                t.Columns.Add(c, typeof(object));
            for (int i = 0; i < vychozi.Length; i++)
                t.Rows.Add(5150, i + 1, vychozi[i], "T" + (i + 1));
        }

        private GUzivatelskeNastaveniIAS Nastaveni()
        {
            // Each call builds a new object, so it reads settings back from the server rather than
            // from an earlier instance.
            return new GUzivatelskeNastaveniIAS(p.Proces, 5150);
        }
    }
}
