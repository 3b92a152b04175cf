// Part of the application-server stand-in: database parameters, profiles, the configuration record, assistant definitions and stored procedures.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>
    /// Hodnoty parametrů v GINTCFG; katalog v GINCCFG (hlavičky), GINCCFH (hodnoty s popisy), GINCCFF (fáze)
    /// a GINCCFP (popisy). Úrovně hodnoty: vychozi z katalogu, gintcfg z GINTCFG; platí poslední.
    /// </summary>
    [GStoreTable("GINTCFG", typeof(SeznamNastavenychDbParametruDataset.SeznamNastavenychDbParametruDataTable))]
    [GStoreTable("GINCCFG", typeof(DetailDbParametruHlavickaDataset.DetailDbParametruHlavickaDataTable))]
    [GStoreTable("GINCCFH", typeof(DetailDbParametruHodnotyDataset.DetailDbParametruHodnotyDataTable))]
    [GStoreTable("GINCCFF", typeof(DetailDbParametruFazeDataset.DetailDbParametruFazeDataTable))]
    [GStoreTable("GINCCFP", typeof(DetailDbParametruPopisyDataset.DetailDbParametruPopisyDataTable))]
    public class GDbParamsLogic : GServerObject, IGDbParams
    {
        /// <summary>Parametry z GINTCFG; ladicí jen v ladicím režimu, při zadané fázi jen parametry fáze.</summary>
        public SeznamNastavenychDbParametruDataset SeznamNastavenychDbParametru(bool debugMode, string faze)
        {
            return GStore.CopySet<SeznamNastavenychDbParametruDataset>(Server.Table("GINTCFG").Rows.Cast<DataRow>().Where(r => Viditelny(debugMode, r["parametr"])
                && (string.IsNullOrEmpty(faze) || GStore.Find(Server.Table("GINCCFF"), "parametr", r["parametr"], "faze", faze) != null)));
        }

        /// <summary>Výchozí výběr: bez ladicích parametrů, pro fázi relace.</summary>
        public SeznamNastavenychDbParametruDataset SeznamNastavenychDbParametru()
        {
            return SeznamNastavenychDbParametru(false, UserProcess.ApplicationInfo.Faze);
        }

        public DetailDbParametruHlavickaDataset DetailDbParametruHlavicka(bool debugMode, string parametr)
        {
            return Detail<DetailDbParametruHlavickaDataset>("GINCCFG", debugMode, parametr);
        }

        public DetailDbParametruHodnotyDataset DetailDbParametruHodnoty(bool debugMode, string parametr)
        {
            return Detail<DetailDbParametruHodnotyDataset>("GINCCFH", debugMode, parametr);
        }

        /// <summary>Různé hodnoty sloupce dyn_sloupec tabulky dyn_tabulka, jak je uvádí katalog.</summary>
        public DetailDbParametruHodnotyDataset DetailDbParametruHodnotyDynamic(bool debugMode, string parametr)
        {
            DetailDbParametruHodnotyDataset result = new DetailDbParametruHodnotyDataset();
            DataRow k = Katalog(parametr);
            if (k != null && k["dyn_tabulka"] != DBNull.Value && Viditelny(debugMode, parametr))
                foreach (object hodnota in Server.Table(k["dyn_tabulka"].ToString()).Rows.Cast<DataRow>().Select(r => r[k["dyn_sloupec"].ToString()]).Distinct())
                    result.DetailDbParametruHodnoty.AddRow(parametr, hodnota, null);
            return result;
        }

        public DetailDbParametruFazeDataset DetailDbParametruFaze(bool debugMode, string parametr)
        {
            return Detail<DetailDbParametruFazeDataset>("GINCCFF", debugMode, parametr);
        }

        public DetailDbParametruUrovneDataset DetailDbParametruUrovne(bool debugMode, string parametr)
        {
            DetailDbParametruUrovneDataset result = new DetailDbParametruUrovneDataset();
            DataRow k = Katalog(parametr), t = GStore.Find(Server.Table("GINTCFG"), "parametr", parametr);
            if (k != null && Viditelny(debugMode, parametr))
                result.DetailDbParametruUrovne.AddRow("vychozi", k["vychozi"]);
            if (t != null && Viditelny(debugMode, parametr))
                result.DetailDbParametruUrovne.AddRow("gintcfg", t["config"]);
            return result;
        }

        public DetailDbParametruPopisyDataset DetailDbParametruPopisy(bool debugMode, string parametr)
        {
            return Detail<DetailDbParametruPopisyDataset>("GINCCFP", debugMode, parametr);
        }

        public DetailDbParametruPopisyHodnotDataset DetailDbParametruPopisyHodnot(string parametr, string hodnota)
        {
            DetailDbParametruPopisyHodnotDataset result = new DetailDbParametruPopisyHodnotDataset();
            foreach (DataRow r in GStore.Where(Server.Table("GINCCFH"), "parametr", parametr, "hodnota", hodnota))
                result.DetailDbParametruPopisyHodnot.AddRow(r["hodnota"], r["popis"]);
            return result;
        }

        /// <summary>Převede parametr na úroveň gintcfg: nemá-li řádek v GINTCFG, zapíše tam výchozí hodnotu z katalogu; neznámý parametr nezapíše. Vrací platnou hodnotu.</summary>
        public GString UrovenParametruGintcfg(GString parametr, GInt32 log_por_cislo)
        {
            DataRow k = Katalog(parametr), t = GStore.Find(Server.Table("GINTCFG"), "parametr", parametr) ?? (k == null ? null : Zapis(parametr, log_por_cislo, k["vychozi"], null));
            return GString.Parse(t?["config"]);
        }

        /// <summary>Zapíše hodnotu do GINTCFG; vrací hodnotu platnou před změnou.</summary>
        public GString UpdateParametr(GString parametr, GInt32 log_por_cislo, GString config, GString config_txt)
        {
            GString predchozi = GString.Parse(DetailDbParametruUrovne(true, parametr).DetailDbParametruUrovne.LastOrDefault()?.config);
            Zapis(parametr, log_por_cislo, config, config_txt);
            return predchozi;
        }

        /// <summary>Každý parametr katalogu a GINTCFG s platnou hodnotou a její úrovní.</summary>
        public DataTable PrehledVsechDBParametru()
        {
            DataTable result = new DataTable("PrehledVsechDBParametru");
            foreach (string sloupec in new[] { "parametr", "nazev", "config", "uroven" })
                result.Columns.Add(sloupec);
            foreach (string p in Server.Table("GINCCFG").Rows.Cast<DataRow>().Concat(Server.Table("GINTCFG").Rows.Cast<DataRow>()).Select(r => r["parametr"].ToString()).Distinct())
            {
                DetailDbParametruUrovneDataset.DetailDbParametruUrovneRow u = DetailDbParametruUrovne(true, p).DetailDbParametruUrovne.Last();
                result.Rows.Add(p, Katalog(p)?["nazev"], u["config"], u["uroven"]);
            }
            return result;
        }

        private DataRow Zapis(GString parametr, GInt32 log_por_cislo, object config, object config_txt)
        {
            DataRow t = GStore.Find(Server.Table("GINTCFG"), "parametr", parametr) ?? Server.AddRow("GINTCFG", new { parametr });
            t["config"] = GDbValue.Cell(config);
            t["config_txt"] = GDbValue.Cell(config_txt);
            t["log_por_cislo"] = GDbValue.Cell(log_por_cislo);
            return t;
        }

        private TSet Detail<TSet>(string table, bool debugMode, string parametr) where TSet : DataSet, new()
        {
            return GStore.CopySet<TSet>(Viditelny(debugMode, parametr) ? GStore.Where(Server.Table(table), "parametr", parametr) : new DataRow[0]);
        }

        private DataRow Katalog(object parametr)
        {
            return GStore.Find(Server.Table("GINCCFG"), "parametr", parametr);
        }

        /// <summary>Parametr označený v katalogu jako ladicí (ladici = 1) je vidět jen v ladicím režimu.</summary>
        private bool Viditelny(bool debugMode, object parametr)
        {
            return debugMode || Convert.ToString(Katalog(parametr)?["ladici"]) != "1";
        }
    }

    /// <summary>Profily v GINCPRF (profil, faze, nazev), jejich hodnoty v GINTPRF (profil, parametr, config).</summary>
    [GStoreTable("GINCPRF", typeof(SeznamDbProfiluFazeDataset.SeznamDbProfiluFazeDataTable))]
    public class GDbProfilyLogic : GServerObject, IGDbProfily
    {
        public SeznamDbProfiluFazeDataset SeznamDbProfiluFaze(GString faze)
        {
            return GStore.CopySet<SeznamDbProfiluFazeDataset>(GStore.Where(Server.Table("GINCPRF"), "faze", faze));
        }

        public Hashtable NactiProfil(GString profil)
        {
            Hashtable result = new Hashtable();
            foreach (DataRow r in GStore.Where(Server.Table("GINTPRF"), "profil", profil))
                result[r["parametr"].ToString()] = r["config"].ToString();
            return result;
        }
    }

    /// <summary>Systémový záznam: první řádek tabulky GINSCFD; sloupec, který tabulka nemá, dává prázdnou hodnotu.</summary>
    public class GGinscfdLogic : GServerObject, IGGinscfd
    {
        public void ReadGinscfd(ref GInt16 csDb, ref GInt16 typIns, ref GInt16 prizArchiv, ref GInt16 prizBlob, ref GInt16 stavDb,
            ref GString vzkaz, ref GDateTime datZmena, ref GString zmenuProv, ref GInt16 prizAdm, ref GDateTime datAvi,
            ref GDateTime datDo, ref GString tavi, ref GString tstop, ref GInt16 sEko, ref GInt16 sSsl, ref GInt16 sReg,
            ref GInt16 verzeDb, ref GInt16 subVerzeDb, ref GString pwstat, ref GString tyi, ref GString lic, ref GInt16 jeden,
            ref GString xxdb, ref GString poznamka, ref GString blobsp, ref GString vzkaz16, ref GString vzkaz32,
            ref GString vzkazww, ref GInt16 prizFtx, ref GInt16 prizEle, ref GInt16 prizEps, ref GInt16 typSrv,
            ref GString projekt, ref GInt16 prizD, ref GInt16 prizF, ref GString zmenaa, ref GString typDb,
            ref GString dbName, ref GString serverName, ref GString errMail, ref GInt16 kultura, ref GString statSISAAA)
        {
            DataTable t = Server.Table("GINSCFD");
            Func<string, object> v = c => t.Rows.Count > 0 && t.Columns.Contains(c) ? t.Rows[0][c] : null;
            csDb = GInt16.Parse(v("cs_db")); typIns = GInt16.Parse(v("typ_ins")); prizArchiv = GInt16.Parse(v("priz_archiv"));
            prizBlob = GInt16.Parse(v("priz_blob")); stavDb = GInt16.Parse(v("stav_db")); vzkaz = GString.Parse(v("vzkaz"));
            datZmena = GDateTime.Parse(v("dat_zmena")); zmenuProv = GString.Parse(v("zmenu_prov")); prizAdm = GInt16.Parse(v("priz_adm"));
            datAvi = GDateTime.Parse(v("dat_avi")); datDo = GDateTime.Parse(v("dat_do")); tavi = GString.Parse(v("tavi"));
            tstop = GString.Parse(v("tstop")); sEko = GInt16.Parse(v("s_eko")); sSsl = GInt16.Parse(v("s_ssl")); sReg = GInt16.Parse(v("s_reg"));
            verzeDb = GInt16.Parse(v("verze_db")); subVerzeDb = GInt16.Parse(v("sub_verze_db")); pwstat = GString.Parse(v("pwstat"));
            tyi = GString.Parse(v("tyi")); lic = GString.Parse(v("lic")); jeden = GInt16.Parse(v("jeden")); xxdb = GString.Parse(v("xxdb"));
            poznamka = GString.Parse(v("poznamka")); blobsp = GString.Parse(v("blobsp")); vzkaz16 = GString.Parse(v("vzkaz16"));
            vzkaz32 = GString.Parse(v("vzkaz32")); vzkazww = GString.Parse(v("vzkazww")); prizFtx = GInt16.Parse(v("priz_ftx"));
            prizEle = GInt16.Parse(v("priz_ele")); prizEps = GInt16.Parse(v("priz_eps")); typSrv = GInt16.Parse(v("typ_srv"));
            projekt = GString.Parse(v("projekt")); prizD = GInt16.Parse(v("priz_d")); prizF = GInt16.Parse(v("priz_f"));
            zmenaa = GString.Parse(v("zmenaa")); typDb = GString.Parse(v("typ_db")); dbName = GString.Parse(v("db_name"));
            serverName = GString.Parse(v("server_name")); errMail = GString.Parse(v("err_mail")); kultura = GInt16.Parse(v("kultura"));
            statSISAAA = GString.Parse(v("stat_sisaaa"));
        }
    }

    /// <summary>
    /// Definice asistentů podle typ_ias: hlavičky GINCIAS, třídění GINCIAT, sloupce gridu GINCIAG, historie GINCIAH;
    /// přiřazení k fázím GINVIAF (faze, typ_ias).
    /// </summary>
    public class GDefiniceNastaveniIASLogic : GServerObject, IGDefiniceNastaveniIAS
    {
        public DataTable GetNastaveniIAS(GInt16 typIas)
        {
            return Radky("GINCIAS", typIas);
        }

        public DataTable GetMozneTrideniIAS(GInt16 typIas)
        {
            return Radky("GINCIAT", typIas);
        }

        public DataTable GetMozneSloupceProGridIAS(GInt16 typIas)
        {
            return Radky("GINCIAG", typIas);
        }

        public DataTable GetMoznyVyberHistorieIAS(GInt16 typIas)
        {
            return Radky("GINCIAH", typIas);
        }

        public DataTable PrirazeneIAS()
        {
            DataTable result = new DataTable("PrirazeneIAS");
            result.Columns.Add("typ_ias", typeof(short));
            foreach (DataRow r in GStore.Where(Server.Table("GINVIAF"), "faze", UserProcess.ApplicationInfo.Faze))
                result.Rows.Add(r["typ_ias"]);
            return result;
        }

        private DataTable Radky(string table, GInt16 typIas)
        {
            return GStore.Copy(Server.Table(table), GStore.Where(Server.Table(table), "typ_ias", typIas));
        }
    }

    /// <summary>Uložené procedury: kroky v tabulce SYSPROC (nazev, krok), které ze vstupů počítají výstupy.</summary>
    public class GVolaniSPIASLogic : GServerObject, IGVolaniSPIAS
    {
        public void ExecuteStoredProcedure(GString name, List<IGDbType> vstupniParametry, List<IGDbType> vystupniParametry)
        {
            DataRow row = GStore.Find(Server.Table("SYSPROC"), "nazev", name);
            if (row == null)
                throw new InvalidOperationException("Stored procedure " + name + " does not exist.");
            ((Action<List<IGDbType>, List<IGDbType>>)row["krok"])(vstupniParametry, vystupniParametry);
        }
    }
}
