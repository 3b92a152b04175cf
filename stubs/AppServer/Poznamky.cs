// Part of the application-server stand-in: notes on objects and reusable descriptions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Poznámky v tabulce GINDPOZ; jméno funkčního místa se čte z GINSFUN (ixs_fun, nazev), je-li tam.</summary>
    [GStoreTable("GINDPOZ", typeof(GGindpozLogic.PoznamkyDataTable))]
    public class GGindpozLogic : GServerObject, IGGindpoz
    {
        public class PoznamkyDataTable : GDataTable<PoznamkaRow>
        {
        }

        public class PoznamkaRow : GDataRow
        {
            protected internal PoznamkaRow(DataRowBuilder builder) : base(builder) { }

            public string sxs { get { return Get<string>(); } set { Set(value); } }
            public short typ_obj { get { return Get<short>(); } set { Set(value); } }
            public int por_cislo { get { return Get<int>(); } set { Set(value); } }
            public string ixs_fun { get { return Get<string>(); } set { Set(value); } }
            public string ixs_fun_txt { get { return Get<string>(); } set { Set(value); } }
            public short verejna { get { return Get<short>(); } set { Set(value); } }
            public short aktivita { get { return Get<short>(); } set { Set(value); } }
            public string poznamka { get { return Get<string>(); } set { Set(value); } }
            public string uzo { get { return Get<string>(); } set { Set(value); } }
            public DateTime? dat_mpd { get { return Get<DateTime?>(); } set { Set(value); } }
            public DateTime? dat_zmena { get { return Get<DateTime?>(); } set { Set(value); } }
            public string zmenu_prov_txt { get { return Get<string>(); } set { Set(value); } }
        }

        private PoznamkyDataTable Data()
        {
            return Server.Table<PoznamkyDataTable>("GINDPOZ");
        }

        private IEnumerable<PoznamkaRow> Poznamky(string sxs, short? typObj)
        {
            return Data().Where(r => r.sxs == sxs && (typObj == null || r.typ_obj == typObj)).OrderBy(r => r.por_cislo).ToList();
        }

        private PoznamkaRow Poznamka(string sxs, short typObj, int porCislo)
        {
            return Poznamky(sxs, typObj).FirstOrDefault(r => r.por_cislo == porCislo);
        }

        private string NazevFunkce(string ixsFun)
        {
            DataTable funkce = Server.Table("GINSFUN");
            DataRow r = GStore.Find(funkce, "ixs_fun", ixsFun);
            return r != null && funkce.Columns.Contains("nazev") ? r["nazev"] as string : null;
        }

        private static GGindpozDto Dto(PoznamkaRow r)
        {
            return new GGindpozDto
            {
                sxs = r.sxs, typ_obj = r.typ_obj, por_cislo = r.por_cislo, ixs_fun = r.ixs_fun, ixs_fun_txt = r.ixs_fun_txt, verejna = r.verejna,
                aktivita = r.aktivita, poznamka = r.poznamka, uzo = r.uzo, dat_mpd = r.dat_mpd, dat_zmena = r.dat_zmena, zmenu_prov_txt = r.zmenu_prov_txt
            };
        }

        public int LastPorCislo(string sxs, short typObj, bool fromBySxs)
        {
            return Poznamky(sxs, fromBySxs ? (short?)null : typObj).Select(r => r.por_cislo).DefaultIfEmpty().Max();
        }

        /// <summary>Veřejná poznámka má verejna 20, soukromá 0.</summary>
        public void Add(string sxs, short typObj, bool isPrivate, string text)
        {
            string fun = UserProcess.SessionInfo.IxsFun;
            Data().AddRow(sxs, typObj, LastPorCislo(sxs, typObj, true) + 1, fun, NazevFunkce(fun), isPrivate ? 0 : 20, 100, text, null, DateTime.Now, null, null);
        }

        public IEnumerable<GGindpozDto> List(string sxs, short typObj, bool activeOnly)
        {
            return Poznamky(sxs, typObj).Where(r => !activeOnly || r.aktivita == 100).Select(Dto).ToList();
        }

        public GGindpozDto One(string sxs, short typObj, int porCislo)
        {
            PoznamkaRow r = Poznamka(sxs, typObj, porCislo);
            return r == null ? null : Dto(r);
        }

        public void Edit(string sxs, short typObj, int porCislo, bool isPrivate, string text)
        {
            PoznamkaRow r = Poznamka(sxs, typObj, porCislo);
            r.verejna = (short)(isPrivate ? 0 : 20);
            r.poznamka = text;
            r.dat_zmena = DateTime.Now;
            r.zmenu_prov_txt = NazevFunkce(UserProcess.SessionInfo.IxsFun);
        }

        public int Delete(string sxs, short typObj, int porCislo)
        {
            PoznamkaRow r = Poznamka(sxs, typObj, porCislo);
            if (r != null)
                Data().Rows.Remove(r);
            return r == null ? 0 : 1;
        }

        public void ChangeColor(string sxs, short typObj, int porCislo, string color)
        {
            Poznamka(sxs, typObj, porCislo).uzo = color;
        }
    }

    /// <summary>Popisy v tabulce GINSPOP.</summary>
    [GStoreTable("GINSPOP", typeof(PopisyDataSet.PopisyDataTable))]
    public class GPopisyLogic : GServerObject, IGPopisy
    {
        private PopisyDataSet.PopisyDataTable Data()
        {
            return Server.Table<PopisyDataSet.PopisyDataTable>("GINSPOP");
        }

        private PopisyDataSet.PopisyRow Radek(GInt32 radek)
        {
            return (PopisyDataSet.PopisyRow)GStore.Find(Data(), "radek", radek);
        }

        private static bool Zadano(IGDbType value)
        {
            return value != null && !value.IsNull;
        }

        public PopisyDataSet SeznamPopisu(params GFilter<FilterPopisy>[] filtry)
        {
            return new PopisyDataSet(GStore.Select(Data(), filtry));
        }

        public GInt32 VytvoreniPopisu(GString ixpDen, GString ixsFun, GString popis, GInt16 aktivita)
        {
            int radek = Data().Select(r => (int)r.radek).DefaultIfEmpty().Max() + 1;
            Data().AddRow(radek, ixpDen, ixsFun, popis, aktivita, DateTime.Now, null, 0);
            return radek;
        }

        public void EditacePopisu(GInt32 radek, GString ixpDen, GString ixsFun, GString popis, GInt16 aktivita)
        {
            PopisyDataSet.PopisyRow r = Radek(radek);
            r.ixp_den = ixpDen;
            r.ixs_fun = ixsFun;
            r.popis = popis;
            r.aktivita = aktivita;
            r.dat_zmena = DateTime.Now;
        }

        public void UpravaCastiDat(GInt32 radek, GInt16 aktivita, GDateTime datumZmeny, GDateTime datumPristupu, GInt32 cetnost)
        {
            PopisyDataSet.PopisyRow r = Radek(radek);
            if (Zadano(aktivita)) r.aktivita = aktivita;
            if (Zadano(datumZmeny)) r.dat_zmena = datumZmeny;
            if (Zadano(datumPristupu)) r.dat_pristupu = datumPristupu;
            if (Zadano(cetnost)) r.cetnost = cetnost;
        }

        public void SmazaniPopisu(GInt32 radek)
        {
            Data().Rows.Remove(Radek(radek));
        }

        public bool ExistujePopis(GInt32 radek)
        {
            return Radek(radek) != null;
        }

        public GInt32 ExistujePopis(GString popis, GString ixpDen, GString ixsFun)
        {
            return GInt32.Parse(GStore.Find(Data(), "popis", popis, "ixp_den", ixpDen, "ixs_fun", ixsFun)?["radek"]);
        }

        public void ZaznamenejPouziti(GInt32 radek)
        {
            PopisyDataSet.PopisyRow r = Radek(radek);
            r.cetnost = (int)r.cetnost + 1;
            r.dat_pristupu = DateTime.Now;
        }
    }
}
