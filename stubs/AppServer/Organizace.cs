// Part of the application-server stand-in: functions, clerks, filing units, employees, organisational units, centres and substitutions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>
    /// Základ tříd organizace. Tabulky GINSFUN, GINSREF, GINSPOD a GINSZMP jsou netypové
    /// (sloupce podle jmen v databázi); chybějící řádek nebo sloupec se čte jako null.
    /// </summary>
    public abstract class GOrganizaceLogic : GServerObject
    {
        protected DataRow Radek(string table, string column, object value)
        {
            return GStore.Find(Server.Table(table), column, value);
        }

        protected GString Nazev(string table, string column, object value)
        {
            return Str(Radek(table, column, value), "nazev");
        }

        /// <summary>Referent, jehož login a heslo (sloupce login_name, heslo) souhlasí; jinak null.</summary>
        protected DataRow Prihlaseni(GString login, GString heslo)
        {
            DataRow row = Radek("GINSREF", "login_name", login);
            return row != null && (string)heslo != null && Equals(Cell(row, "heslo"), (string)heslo) ? row : null;
        }

        protected static object Cell(DataRow row, string column)
        {
            return row != null && row.Table.Columns.Contains(column) ? row[column] : null;
        }

        protected static GString Str(DataRow row, string column)
        {
            return GString.Parse(Cell(row, column));
        }

        protected static GInt16 I16(DataRow row, string column)
        {
            return GInt16.Parse(Cell(row, column));
        }

        protected static GDateTime DT(DataRow row, string column)
        {
            return GDateTime.Parse(Cell(row, column));
        }

        /// <summary>Řádky převedené do typové tabulky T; sloupce se berou podle jmen.</summary>
        protected static T Into<T>(IEnumerable<DataRow> rows) where T : DataTable, new()
        {
            T table = new T();
            foreach (DataRow row in rows)
                table.Rows.Add(table.Columns.Cast<DataColumn>().Select(c => Cell(row, c.ColumnName) ?? DBNull.Value).ToArray());
            return table;
        }
    }

    /// <summary>Funkce (GINSFUN) se jmény z GINSPOD, GINSREF a GINSORJ; zástupy z GINVZAS, práva na fáze z GINVFAZ.</summary>
    public class GGinsfunLogic : GOrganizaceLogic, IGGinsfun
    {
        public void ReadGinsfunDetail(GString ixsFun, out GString lic, out GInt16 aktivita, out GInt16 arw, out GString poznamka, out GDateTime datOd, out GDateTime datDo, out GDateTime datZmena, out GString zmenuProv, out GString ixsSu, out GString nazevSu, out GString zkratka, out GString nazev, out GInt16 urovenFun, out GInt16 prioritaMax, out GString fc, out GString ixsNad, out GString ixsRef, out GString nazevRef, out GString ixsOrj, out GString nazevOrj, out GString ixsUsr, out GString mistnostKod, out GString urHod, out GString tel, out GString mail, out GString fax, out GString oficNazev, out GInt16 statusFun, out GInt16 priFun, out GString ixsZmp, out GString csNazev, out GInt16 numPod, out GDateTime datMpd, out GString nazevRf, out GString zkratkaSu, out GString url, out GInt16 zInt, out GInt16 aktuz, out GInt32 poradiLog, out GString ixsOse)
        {
            DataRow r = Fun(ixsFun);
            lic = Str(r, "lic"); aktivita = I16(r, "aktivita"); arw = I16(r, "arw"); poznamka = Str(r, "poznamka");
            datOd = DT(r, "dat_od"); datDo = DT(r, "dat_do"); datZmena = DT(r, "dat_zmena"); zmenuProv = Str(r, "zmenu_prov");
            ixsSu = Str(r, "ixs_su"); nazevSu = Nazev("GINSPOD", "ixs_su", ixsSu); zkratkaSu = Str(Radek("GINSPOD", "ixs_su", ixsSu), "zkratka");
            zkratka = Str(r, "zkratka"); nazev = Str(r, "nazev"); urovenFun = I16(r, "uroven_fun"); prioritaMax = I16(r, "priorita_max"); fc = Str(r, "fc");
            ixsNad = Str(r, "ixs_nad"); ixsRef = Str(r, "ixs_ref"); nazevRef = Nazev("GINSREF", "ixs_ref", ixsRef);
            ixsOrj = Str(r, "ixs_orj"); nazevOrj = Nazev("GINSORJ", "ixs_orj", ixsOrj); ixsUsr = Str(r, "ixs_usr");
            mistnostKod = Str(r, "mistnost_kod"); urHod = Str(r, "ur_hod"); tel = Str(r, "tel"); mail = Str(r, "mail"); fax = Str(r, "fax");
            oficNazev = Str(r, "ofic_nazev"); statusFun = I16(r, "status_fun"); priFun = I16(r, "pri_fun"); ixsZmp = Str(r, "ixs_zmp");
            csNazev = Str(r, "cs_nazev"); numPod = I16(r, "num_pod"); datMpd = DT(r, "dat_mpd"); nazevRf = Str(r, "nazev_rf"); url = Str(r, "url");
            zInt = I16(r, "z_int"); aktuz = I16(r, "aktuz"); poradiLog = GInt32.Parse(Cell(r, "poradi_log")); ixsOse = Str(r, "ixs_ose");
        }

        public GString LoginReferentaVeFunkci(GString ixsFun)
        {
            return Str(Radek("GINSREF", "ixs_ref", Cell(Fun(ixsFun), "ixs_ref")), "login_name");
        }

        public void TestPlatnyZastupFunkce(GString ixsFun, GString ixsRef, out bool zastupFunkce)
        {
            zastupFunkce = Zastupuje(ixsFun, ixsRef);
        }

        public GString TestPlatnyLoginZastupuProFunkci(GString ixsFun, GString loginName, GString passwd)
        {
            GString ixsRef = Str(Prihlaseni(loginName, passwd), "ixs_ref");
            return !ixsRef.IsNull && Zastupuje(ixsFun, ixsRef) ? ixsRef : GString.Null;
        }

        /// <summary>Funkce s ido = idk mezi funkcemi referenta funkce ixsFun a, je-li zastup, funkcemi, které platně zastupuje.</summary>
        public GString VratFunDleIdo(GString idk, GString ixsFun, bool zastup)
        {
            GString ixsRef = Str(Fun(ixsFun), "ixs_ref");
            return Str(GStore.Where(Server.Table("GINSFUN"), "ido", idk).FirstOrDefault(f => Equals(Cell(f, "ixs_ref"), ixsRef.Value)
                || zastup && Zastupuje(Str(f, "ixs_fun"), ixsRef)), "ixs_fun");
        }

        public GString TestFunDleIdo(GString ixsFun, GString idk, bool zastup)
        {
            return VratFunDleIdo(idk, ixsFun, zastup);
        }

        public GString JmenoReferentaVeFunkciANazevFunkce(GString ixsFun)
        {
            return Nazev("GINSREF", "ixs_ref", Cell(Fun(ixsFun), "ixs_ref")).Trim() + ", " + NazevFunkce(ixsFun).Trim();
        }

        public GString IxsRefReferentaNaFunkci(GString ixsFun)
        {
            return Str(Fun(ixsFun), "ixs_ref");
        }

        public GString NazevFunkce(GString ixsFun)
        {
            return Str(Fun(ixsFun), "nazev");
        }

        public void NazvyReferentaFunkceUzluOrj(GString ixsFun, out GString nazevRef, out GString nazevFun, out GString nazevSu, out GString nazevOrj)
        {
            DataRow r = Fun(ixsFun);
            nazevRef = Nazev("GINSREF", "ixs_ref", Cell(r, "ixs_ref"));
            nazevFun = Str(r, "nazev");
            nazevSu = Nazev("GINSPOD", "ixs_su", Cell(r, "ixs_su"));
            nazevOrj = Nazev("GINSORJ", "ixs_orj", Cell(r, "ixs_orj"));
        }

        public GString IxsNadrizeneFunkce(GString ixsFun)
        {
            return Str(Fun(ixsFun), "ixs_nad");
        }

        /// <summary>Nadřízené funkce od nejbližší nahoru.</summary>
        public GString[] IxpNadrizenychFunkci(GString ixsFun)
        {
            List<GString> result = new List<GString>();
            for (GString ixs = IxsNadrizeneFunkce(ixsFun); !ixs.IsNullOrEmpty && !result.Contains(ixs); ixs = IxsNadrizeneFunkce(ixs))
                result.Add(ixs);
            return result.ToArray();
        }

        /// <summary>Všechny podřízené funkce, po úrovních.</summary>
        public GString[] IxpPodrizenychFunkci(GString ixsFun)
        {
            List<GString> result = new List<GString>();
            for (int i = -1; i < result.Count; i++)
                result.AddRange(GStore.Where(Server.Table("GINSFUN"), "ixs_nad", i < 0 ? ixsFun : result[i]).Select(r => Str(r, "ixs_fun")).Where(f => !result.Contains(f)));
            return result.ToArray();
        }

        public SeznamFunkciDataSet SeznamFunkci(params GFilter<FilGinsfun>[] filters)
        {
            return new SeznamFunkciDataSet(Into<SeznamFunkciDataSet.SeznamFunkciDataTable>(GStore.Select(Server.Table("GINSFUN"), filters).Rows.Cast<DataRow>()));
        }

        public bool ExistujeFunkce(GString ixsFun)
        {
            return Fun(ixsFun) != null;
        }

        public DataTable GetUserList(GString faze, GString lic)
        {
            DataTable fun = Server.Table("GINSFUN");
            return GStore.Copy(fun, GStore.Where(fun, "lic", lic).Where(f => GStore.Find(Server.Table("GINVFAZ"), "ixs_fun", f["ixs_fun"], "faze", faze) != null));
        }

        public DetailFunkceDataSet.DetailFunkceTableRow GetDetailFunkce(GString ixsFun)
        {
            DetailFunkceDataSet.DetailFunkceTableDataTable table = Into<DetailFunkceDataSet.DetailFunkceTableDataTable>(GStore.Where(Server.Table("GINSFUN"), "ixs_fun", ixsFun));
            return table.Rows.Count > 0 ? table[0] : null;
        }

        private DataRow Fun(GString ixsFun)
        {
            return Radek("GINSFUN", "ixs_fun", ixsFun);
        }

        /// <summary>Zástup (GINVZAS) platí, když má aktivitu 100 a dnešek leží mezi dat_od a dat_do.</summary>
        private bool Zastupuje(GString ixsFun, GString ixsRef)
        {
            DateTime dnes = DateTime.Today;
            return GStore.Where(Server.Table("GINVZAS"), "ixs_fun", ixsFun, "ixs_ref", ixsRef, "aktivita", 100)
                .Cast<DetailZastupuDataSet.DetailZastupuRow>().Any(z => z.dat_od.Value <= dnes && dnes <= z.dat_do.Value);
        }
    }

    /// <summary>Referenti (GINSREF); heslo je ve sloupci heslo.</summary>
    public class GGinsrefLogic : GOrganizaceLogic, IGGinsref
    {
        public void ReadGinsrefDetail(GString ixsRef, ref GString lic, ref GInt16 aktivita, ref GInt16 arw, ref GString poznamka, ref GDateTime datOd, ref GDateTime datDo, ref GDateTime datZmena, ref GString zmenuProv, ref GString ixsSu, ref GString zkratka, ref GString nazev, ref GString jmeno, ref GString prijmeni, ref GString titPred, ref GString titZa, ref GString oc, ref GString rc, ref GInt16 pritomnost, ref GString loginName, ref GString csNazev, ref GDateTime datMpd, ref GString mail, ref GString tel, ref GString telPrivat, ref GString telMobil, ref GString ixsEsu, ref GInt16 zInt, ref GInt16 typAut, ref GInt16 pocDniExp, ref GDateTime datExp, ref GInt16 prizExt, ref GInt16 prizInt, ref GInt16 prizF, ref GString loginNameExt)
        {
            DataRow r = Radek("GINSREF", "ixs_ref", ixsRef);
            lic = Str(r, "lic"); aktivita = I16(r, "aktivita"); arw = I16(r, "arw"); poznamka = Str(r, "poznamka");
            datOd = DT(r, "dat_od"); datDo = DT(r, "dat_do"); datZmena = DT(r, "dat_zmena"); zmenuProv = Str(r, "zmenu_prov");
            ixsSu = Str(r, "ixs_su"); zkratka = Str(r, "zkratka"); nazev = Str(r, "nazev"); jmeno = Str(r, "jmeno"); prijmeni = Str(r, "prijmeni");
            titPred = Str(r, "tit_pred"); titZa = Str(r, "tit_za"); oc = Str(r, "oc"); rc = Str(r, "rc"); pritomnost = I16(r, "pritomnost");
            loginName = Str(r, "login_name"); csNazev = Str(r, "cs_nazev"); datMpd = DT(r, "dat_mpd"); mail = Str(r, "mail"); tel = Str(r, "tel");
            telPrivat = Str(r, "tel_privat"); telMobil = Str(r, "tel_mobil"); ixsEsu = Str(r, "ixs_esu"); zInt = I16(r, "z_int"); typAut = I16(r, "typ_aut");
            pocDniExp = I16(r, "poc_dni_exp"); datExp = DT(r, "dat_exp"); prizExt = I16(r, "priz_ext"); prizInt = I16(r, "priz_int"); prizF = I16(r, "priz_f");
            loginNameExt = Str(r, "login_name_ext");
        }

        public bool TestLoginPassword(GString login, GString password)
        {
            return Prihlaseni(login, password) != null;
        }

        public GString IxsReferentaSLoginem(GString login)
        {
            return Str(Radek("GINSREF", "login_name", login), "ixs_ref");
        }

        public GString NazevReferenta(GString ixsRef)
        {
            return Nazev("GINSREF", "ixs_ref", ixsRef);
        }

        public GString LoginReferenta(GString ixsRef)
        {
            return Str(Radek("GINSREF", "ixs_ref", ixsRef), "login_name");
        }

        public GString[] FunkceReferenta(GString ixsRef)
        {
            return GStore.Where(Server.Table("GINSFUN"), "ixs_ref", ixsRef).Select(f => Str(f, "ixs_fun")).ToArray();
        }
    }

    /// <summary>Spisové uzly (GINSPOD): nadřízený uzel ve sloupci ixs_nad, středisko v ixs_tre; osoby uzlu jsou funkce s jeho ixs_su.</summary>
    public class GGinspodLogic : GOrganizaceLogic, IGGinspod
    {
        public void ReadGinspodDetail(GString ixsSu, ref GString lic, ref GInt16 aktivita, ref GString poznamka, ref GDateTime datOd, ref GDateTime datDo, ref GDateTime datZmena, ref GString zmenuProv, ref GString zkratka, ref GString nazev, ref GInt16 prizPod, ref GInt16 prizVyp, ref GString ixsNad, ref GString licAdr, ref GString oficNazev, ref GString csNazev, ref GInt16 numPod, ref GString mail, ref GString tel, ref GString url, ref GInt16 prizKur, ref GString ixsFun, ref GString ixsTre)
        {
            DataRow r = Pod(ixsSu);
            lic = Str(r, "lic"); aktivita = I16(r, "aktivita"); poznamka = Str(r, "poznamka"); datOd = DT(r, "dat_od"); datDo = DT(r, "dat_do");
            datZmena = DT(r, "dat_zmena"); zmenuProv = Str(r, "zmenu_prov"); zkratka = Str(r, "zkratka"); nazev = Str(r, "nazev");
            prizPod = I16(r, "priz_pod"); prizVyp = I16(r, "priz_vyp"); ixsNad = Str(r, "ixs_nad"); licAdr = Str(r, "lic_adr"); oficNazev = Str(r, "ofic_nazev");
            csNazev = Str(r, "cs_nazev"); numPod = I16(r, "num_pod"); mail = Str(r, "mail"); tel = Str(r, "tel"); url = Str(r, "url");
            prizKur = I16(r, "priz_kur"); ixsFun = Str(r, "ixs_fun"); ixsTre = Str(r, "ixs_tre");
        }

        public GInt32 PocetUzluNaStredisku(GString ixsSu)
        {
            return GStore.Where(Server.Table("GINSPOD"), "ixs_tre", Cell(Pod(ixsSu), "ixs_tre")).Count();
        }

        public GString NazevUzlu(GString ixsSu)
        {
            return Str(Pod(ixsSu), "nazev");
        }

        public GIxsAndName[] PodrizeneUzlyUzluSeJmeny(GString ixsSu)
        {
            return GStore.Where(Server.Table("GINSPOD"), "ixs_nad", ixsSu).Select(r => new GIxsAndName(Str(r, "ixs_su"), Str(r, "nazev"))).ToArray();
        }

        public GString[] PodrizeneUzlyUzlu(GString ixsSu)
        {
            return PodrizeneUzlyUzluSeJmeny(ixsSu).Select(u => u.Ixs).ToArray();
        }

        public GIxsAndName[] OsobyUzlu(GString ixsSu)
        {
            return OsobyUzlu(ixsSu, OsobyVsechUzlu());
        }

        public GIxsAndName[] OsobyUzlu(GString ixsSu, DataTable dt)
        {
            return GStore.Where(dt, "ixs_su", ixsSu).Select(r => new GIxsAndName(Str(r, "ixs_fun"), Str(r, "nazev"))).ToArray();
        }

        public DataTable OsobyVsechUzlu()
        {
            DataTable fun = Server.Table("GINSFUN");
            return GStore.Copy(fun, fun.Rows.Cast<DataRow>());
        }

        public bool ExistujiOsobyUzlu(GString ixsSu)
        {
            return OsobyUzlu(ixsSu).Length > 0;
        }

        public GInt32 PocetOsobUzlu(GString ixsSu)
        {
            return OsobyUzlu(ixsSu).Length;
        }

        public bool ExistujeSpisovyUzel(GString ixsSu)
        {
            return Pod(ixsSu) != null;
        }

        public SeznamSpisovychUzluDataSet SeznamSpisovychUzlu(params GFilter<FilGinspod>[] filtry)
        {
            return new SeznamSpisovychUzluDataSet(Into<SeznamSpisovychUzluDataSet.SeznamSpisovychUzluDataTable>(GStore.Select(Server.Table("GINSPOD"), filtry).Rows.Cast<DataRow>()));
        }

        /// <summary>Uzel podle klíče ixs_su, který tabulka drží jako primární klíč.</summary>
        private DataRow Pod(GString ixsSu)
        {
            DataTable table = Server.Table("GINSPOD");
            if (table.PrimaryKey.Length == 0 && table.Columns.Contains("ixs_su"))
                table.PrimaryKey = new[] { table.Columns["ixs_su"] };
            return GStore.Find(table, "ixs_su", ixsSu);
        }
    }

    /// <summary>Zaměstnanci (GINSZMP: ixs_zmp, ixs_fun, ixs_ref, typ_zmp).</summary>
    public class GGinszmpLogic : GOrganizaceLogic, IGGinszmp
    {
        public DetailGinszmpDataSet.DetailGinszmpRow NactiDetailGinszmp(GString ixsZmp)
        {
            DetailGinszmpDataSet.DetailGinszmpDataTable table = Into<DetailGinszmpDataSet.DetailGinszmpDataTable>(GStore.Where(Server.Table("GINSZMP"), "ixs_zmp", ixsZmp));
            foreach (DetailGinszmpDataSet.DetailGinszmpRow row in table)
            {
                row.nazev_ref = Nazev("GINSREF", "ixs_ref", row.ixs_ref);
                row.nazev_fun = Nazev("GINSFUN", "ixs_fun", row.ixs_fun);
            }
            return table.Rows.Count > 0 ? table[0] : null;
        }
    }

    [GStoreTable("GINSORJ", typeof(SeznamOrjDataSet.SeznamOrjDataTable))]
    public class GGinsorjLogic : GServerObject, IGGinsorj
    {
        public SeznamOrjDataSet SeznamOrj(params GFilter<FilGinsorj>[] filtry)
        {
            return new SeznamOrjDataSet(GStore.Select(Server.Table<SeznamOrjDataSet.SeznamOrjDataTable>("GINSORJ"), filtry));
        }
    }

    [GStoreTable("GINSTRE", typeof(DetailStrediskaDataSet.DetailStrediskaDataTable))]
    public class GGinstreLogic : GOrganizaceLogic, IGGinstre
    {
        public SeznamStredisekDataSet SeznamStredisek(params GFilter<FilGinstre>[] filters)
        {
            return new SeznamStredisekDataSet(GStore.Select(Data(), filters));
        }

        public DetailStrediskaDataSet.DetailStrediskaRow NactiDetailStrediska(GString ixsTre)
        {
            DetailStrediskaDataSet.DetailStrediskaDataTable table = GStore.Copy(Data(), GStore.Where(Data(), "ixs_tre", ixsTre));
            return table.Rows.Count > 0 ? table[0] : null;
        }

        public GString GetIxsTreDleISU(GString ixsIsu)
        {
            return Str(Radek("GINSPOD", "ixs_su", ixsIsu), "ixs_tre");
        }

        private DetailStrediskaDataSet.DetailStrediskaDataTable Data()
        {
            return Server.Table<DetailStrediskaDataSet.DetailStrediskaDataTable>("GINSTRE");
        }
    }

    [GStoreTable("GINVZAS", typeof(DetailZastupuDataSet.DetailZastupuDataTable))]
    public class GGinvzasLogic : GOrganizaceLogic, IGGinvzas
    {
        public SeznamZastupuDataSet SeznamZastupu(params GFilter<FilGinvzas>[] filters)
        {
            return new SeznamZastupuDataSet(GStore.Select(Data(), filters));
        }

        public DetailZastupuDataSet.DetailZastupuRow NactiDetailZastupu(GString ixsFun, GString ixsRef, GString faze)
        {
            DetailZastupuDataSet.DetailZastupuDataTable table = GStore.Copy(Data(), GStore.Where(Data(), "ixs_fun", ixsFun, "ixs_ref", ixsRef, "faze", faze));
            return table.Rows.Count > 0 ? table[0] : null;
        }

        public GDateTime ZalozZastup(GString ixsFun, GString ixsRef, GInt16 aktivita, GDate datOd, GDate datDo, GString faze)
        {
            GDateTime zmena = DateTime.Now;
            GString ixsRefFun = Str(Radek("GINSFUN", "ixs_fun", ixsFun), "ixs_ref");
            Data().AddDetailZastupuRow(ixsFun, ixsRef, Nazev("GINSREF", "ixs_ref", ixsRef), ixsRefFun, aktivita, datOd, datDo, zmena, UserProcess.SessionInfo.IxsZmp, Nazev("GINSREF", "ixs_ref", ixsRefFun), GInt32.Null, faze);
            return zmena;
        }

        public GDateTime OpravZastup(GString ixsFun, GString ixsRef, GInt16 aktivita, GDate datOd, GDate datDo, GString faze)
        {
            DetailZastupuDataSet.DetailZastupuRow row = (DetailZastupuDataSet.DetailZastupuRow)GStore.Find(Data(), "ixs_fun", ixsFun, "ixs_ref", ixsRef, "faze", faze);
            row.aktivita = aktivita;
            row.dat_od = datOd;
            row.dat_do = datDo;
            row.dat_zmena = DateTime.Now;
            row.zmenu_prov = UserProcess.SessionInfo.IxsZmp;
            return row.dat_zmena;
        }

        private DetailZastupuDataSet.DetailZastupuDataTable Data()
        {
            return Server.Table<DetailZastupuDataSet.DetailZastupuDataTable>("GINVZAS");
        }
    }
}
