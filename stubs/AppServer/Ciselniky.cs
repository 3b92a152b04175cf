// Part of the application-server stand-in: look-ups in code lists that the caller fills in the store.
using System;
using System.Data;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    public class GGinscasLogic : GServerObject, IGGinscas
    {
        public GDateTime GetServerDateTime()
        {
            return new GDateTime(DateTime.Now);
        }
    }

    public class GGexrdboLogic : GServerObject, IGGexrdbo
    {
        public GString GetNewId()
        {
            return Server.NewId();
        }
    }

    public class GGinsbudLogic : GServerObject, IGGinsbud
    {
        public GString NazevBudovy(GString budovaKod)
        {
            return GString.Parse(GStore.Find(Server.Table("GINSBUD"), "budova_kod", budovaKod)?["nazev"]);
        }
    }

    public class GGinssbuLogic : GServerObject, IGGinssbu
    {
        public GString NazevSegmentuBudovy(GString budovaKod, GString segmentKod)
        {
            return GString.Parse(GStore.Find(Server.Table("GINSSBU"), "budova_kod", budovaKod, "segment_kod", segmentKod)?["nazev"]);
        }
    }

    public class GGinsmisLogic : GServerObject, IGGinsmis
    {
        public GString NazevMistnosti(GString mistnostKod, GString budovaKod, GString segmentKod)
        {
            return GString.Parse(GStore.Find(Server.Table("GINSMIS"), "mistnost_kod", mistnostKod, "budova_kod", budovaKod, "segment_kod", segmentKod)?["nazev"]);
        }
    }

    public class GGincfazLogic : GServerObject, IGGincfaz
    {
        public GInt16 AktivitaFaze(GString faze)
        {
            return GInt16.Parse(GStore.Find(Server.Table("GINCFAZ"), "faze", faze)?["aktivita"]);
        }
    }

    public class GGincsmoLogic : GServerObject, IGGincsmo
    {
        public GInt16 GetSubmodelActivity(GString submodel)
        {
            return GInt16.Parse(GStore.Find(Server.Table("GINCSMO"), "submodel", submodel)?["aktivita"]);
        }
    }

    public class GGincstuLogic : GServerObject, IGGincstu
    {
        /// <summary>Číselník GINCSTU udává ke každému stupni nejvyšší stupeň, který originál tohoto stupně dovoluje.</summary>
        public GInt16 GetMaxStupenUtajeniDleOrig(GInt16 stUtajIdOrig)
        {
            return GInt16.Parse(GStore.Find(Server.Table("GINCSTU"), "st_utaj_id", stUtajIdOrig)?["max_st_utaj_id"]);
        }
    }

    public class GGinsdenLogic : GServerObject, IGGinsden
    {
        public GString DefaultTypDokumentuProDenik(GString ixsDen)
        {
            return GString.Parse(GStore.Find(Server.Table("GINSDEN"), "ixs_den", ixsDen)?["typ_dok"]);
        }
    }

    public class GGinsurdLogic : GServerObject, IGGinsurd
    {
        public bool NactiUrl(out GString url, out GString nazev)
        {
            DataTable table = Server.Table("GINSURD");
            DataRow row = table.Rows.Count > 0 ? table.Rows[0] : null;
            url = GString.Parse(row?["url"]);
            nazev = GString.Parse(row?["nazev"]);
            return !url.IsNull;
        }
    }

    public class GPolConvertLogic : GServerObject, IGPolConvert
    {
        /// <summary>Položku převádí tabulka POLCONVERT (registr a hodnota vstupu, registr a hodnota výstupu).</summary>
        public string GetPolozkaString(EsuRegistry regIn, EsuRegistry regOut, string polToConvert)
        {
            DataRow row = GStore.Find(Server.Table("POLCONVERT"), "reg_in", (int)regIn, "hodnota_in", polToConvert, "reg_out", (int)regOut);
            return row == null ? string.Empty : row["hodnota_out"].ToString();
        }
    }

    [GStoreTable("GINCTAG", typeof(DetailTypuAgendyDataSet.DetailTypuAgendyDataTable))]
    public class GGinctagLogic : GServerObject, IGGinctag
    {
        public DetailTypuAgendyDataSet.DetailTypuAgendyRow DetailTypuAgendy(GInt16 typAg)
        {
            DetailTypuAgendyDataSet.DetailTypuAgendyDataTable table = GStore.Copy(Data(), GStore.Where(Data(), "typ_ag", typAg));
            return table.Rows.Count > 0 ? table[0] : null;
        }

        public DetailTypuAgendyDataSet.DetailTypuAgendyDataTable GetData()
        {
            return GStore.Copy(Data(), Data());
        }

        private DetailTypuAgendyDataSet.DetailTypuAgendyDataTable Data()
        {
            return Server.Table<DetailTypuAgendyDataSet.DetailTypuAgendyDataTable>("GINCTAG");
        }
    }
}
