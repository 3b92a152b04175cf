// Part of the application-server stand-in: notes on objects and reusable descriptions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Poznámky v tabulce GINDPOZ se sloupci GGindpozDto.</summary>
    public class GGindpozLogic : GOrganizaceLogic, IGGindpoz
    {
        /// <summary>Tabulka úložiště, doplněná o sloupce, které řádky volajícího nemají.</summary>
        private DataTable Data()
        {
            DataTable t = Server.Table("GINDPOZ");
            foreach (PropertyInfo p in typeof(GGindpozDto).GetProperties().Where(p => !t.Columns.Contains(p.Name)))
                t.Columns.Add(p.Name, typeof(object));
            return t;
        }

        private List<DataRow> Poznamky(string sxs, short typObj, bool fromBySxs = false)
        {
            return GStore.Where(Data(), "sxs", sxs).Where(r => fromBySxs || GStore.Compare(r["typ_obj"], typObj, false) == 0)
                .OrderBy(r => Convert.ToInt32(r["por_cislo"])).ToList();
        }

        private DataRow Poznamka(string sxs, short typObj, int porCislo)
        {
            return Poznamky(sxs, typObj).FirstOrDefault(r => Convert.ToInt32(r["por_cislo"]) == porCislo);
        }

        private static GGindpozDto Dto(DataRow r)
        {
            GGindpozDto dto = new GGindpozDto();
            foreach (PropertyInfo p in typeof(GGindpozDto).GetProperties().Where(p => r[p.Name] != DBNull.Value))
                p.SetValue(dto, Convert.ChangeType(r[p.Name], Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
            return dto;
        }

        public int LastPorCislo(string sxs, short typObj, bool fromBySxs)
        {
            return Poznamky(sxs, typObj, fromBySxs).Select(r => Convert.ToInt32(r["por_cislo"])).LastOrDefault();
        }

        /// <summary>Veřejná poznámka má verejna 20, soukromá 0.</summary>
        public void Add(string sxs, short typObj, bool isPrivate, string text)
        {
            Server.AddRow("GINDPOZ", new GGindpozDto { sxs = sxs, typ_obj = typObj, por_cislo = LastPorCislo(sxs, typObj, true) + 1, ixs_fun = UserProcess.SessionInfo.IxsFun,
                ixs_fun_txt = NazevFunkce(), verejna = (short)(isPrivate ? 0 : 20), aktivita = 100, poznamka = text, dat_mpd = DateTime.Now });
        }

        public IEnumerable<GGindpozDto> List(string sxs, short typObj, bool activeOnly)
        {
            return Poznamky(sxs, typObj).Where(r => !activeOnly || Convert.ToInt32(r["aktivita"]) == 100).Select(Dto).ToList();
        }

        public GGindpozDto One(string sxs, short typObj, int porCislo)
        {
            DataRow r = Poznamka(sxs, typObj, porCislo);
            return r == null ? null : Dto(r);
        }

        public void Edit(string sxs, short typObj, int porCislo, bool isPrivate, string text)
        {
            DataRow r = Poznamka(sxs, typObj, porCislo);
            r["verejna"] = isPrivate ? 0 : 20;
            r["poznamka"] = text;
            r["dat_zmena"] = DateTime.Now;
            r["zmenu_prov_txt"] = GDbValue.Cell(NazevFunkce());
        }

        /// <summary>Název funkce přihlášeného uživatele z GINSFUN.</summary>
        private GString NazevFunkce()
        {
            return Nazev("GINSFUN", "ixs_fun", UserProcess.SessionInfo.IxsFun);
        }

        public int Delete(string sxs, short typObj, int porCislo)
        {
            DataRow r = Poznamka(sxs, typObj, porCislo);
            if (r != null)
                r.Table.Rows.Remove(r);
            return r == null ? 0 : 1;
        }

        public void ChangeColor(string sxs, short typObj, int porCislo, string color)
        {
            Poznamka(sxs, typObj, porCislo)["uzo"] = (object)color ?? DBNull.Value;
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
            if (GStore.Zadano(aktivita)) r.aktivita = aktivita;
            if (GStore.Zadano(datumZmeny)) r.dat_zmena = datumZmeny;
            if (GStore.Zadano(datumPristupu)) r.dat_pristupu = datumPristupu;
            if (GStore.Zadano(cetnost)) r.cetnost = cetnost;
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
