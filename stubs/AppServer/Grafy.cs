// Part of the application-server stand-in: charts, their scales, the scales' ranges and the charts' data.
using System;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Grafy v tabulce GINSGRF; data grafu počítají řádky jeho zdrojové tabulky po úsecích měřítka.</summary>
    [GStoreTable("GINSGRF", typeof(GGrafyDS.GinsgrfDataTable))]
    public class GGinsgrfLogic : GServerObject, IGGinsgrf
    {
        private GGrafyDS.GinsgrfDataTable Data()
        {
            return Server.Table<GGrafyDS.GinsgrfDataTable>("GINSGRF");
        }

        public GGrafyDS.GinsgrfDataTable SeznamGrafu(params GFilter<GGrafyDS.ColGinsgrf>[] filtry)
        {
            return GStore.Select(Data(), filtry);
        }

        public GString VytvoritGraf(GGrafyDS.GinsgrfRow zaznam)
        {
            GString ixsGrf = Server.NewId();
            Data().AddRow(zaznam.ItemArray).ixs_grf = ixsGrf;
            return ixsGrf;
        }

        public void UpravitGraf(GGrafyDS.GinsgrfRow zaznam)
        {
            GStore.Find(Data(), "ixs_grf", zaznam.ixs_grf).ItemArray = zaznam.ItemArray;
        }

        /// <summary>Ke každému úseku měřítka grafu (GINDGRT) počet řádků zdroje, jejichž sloupec do úseku padne.</summary>
        public void NaplnitDataProGraf(GString ixsGrf)
        {
            GGrafyDS.GinsgrfRow graf = (GGrafyDS.GinsgrfRow)GStore.Find(Data(), "ixs_grf", ixsGrf);
            GGrafyDS.GindgrfDataTable data = Server.Table<GGrafyDS.GindgrfDataTable>("GINDGRF");
            foreach (DataRow r in GStore.Where(data, "ixs_grf", ixsGrf))
                data.Rows.Remove(r);
            DataRow[] zdroj = Server.Table(graf.zdroj).Rows.Cast<DataRow>().ToArray();
            foreach (GGrafyDS.GindgrtRow u in GStore.Where(Server.Table("GINDGRT"), "ixs_grt", graf.ixs_grt))
                data.AddRow(ixsGrf, graf.typ_grf, u.ixs_grt, u.usek, u.dat_od, u.dat_do, u.nazev,
                    zdroj.Count(z => z[graf.sloupec] is DateTime d && d >= u.dat_od.Value && d < u.dat_do.Value));
        }
    }

    [GStoreTable("GINDGRF", typeof(GGrafyDS.GindgrfDataTable))]
    public class GGindgrfLogic : GServerObject, IGGindgrf
    {
        private GGrafyDS.GindgrfDataTable Data()
        {
            return Server.Table<GGrafyDS.GindgrfDataTable>("GINDGRF");
        }

        public GGrafyDS.GindgrfDataTable SeznamDatGrafu(GString ixsGrf, params GFilter<GGrafyDS.ColGindgrf>[] filtry)
        {
            return GStore.Select(Data(), filtry, r => GStore.Compare(r["ixs_grf"], (string)ixsGrf, false) == 0);
        }

        public DataTable SeznamDatGrafu(GString ixsGrf, GInt16 typGrf, GGrafyDS.ColGindgrt? groupByCol, params GFilter<GGrafyDS.ColGindgrt>[] filtry)
        {
            GGrafyDS.GindgrfDataTable data = GStore.Select(Data(), filtry, r => GStore.Compare(r["ixs_grf"], (string)ixsGrf, false) == 0
                && GStore.Compare(r["typ_grf"], GDbValue.Cell(typGrf), false) == 0);
            string sloupec = groupByCol == null ? null : GStore.ColumnName(data, typeof(GGrafyDS.ColGindgrt), (int)groupByCol.Value);
            DataTable result = new DataTable("GINDGRF");
            if (sloupec != null)
                result.Columns.Add(sloupec, data.Columns[sloupec].DataType);
            result.Columns.Add("hodnota", typeof(int));
            foreach (IGrouping<object, GGrafyDS.GindgrfRow> g in data.GroupBy(r => sloupec == null ? null : r[sloupec]))
                result.Rows.Add(sloupec == null ? new object[] { g.Sum(r => (int)r.hodnota) } : new object[] { g.Key, g.Sum(r => (int)r.hodnota) });
            return result;
        }
    }

    [GStoreTable("GINSGRT", typeof(GGrafyDS.GinsgrtDataTable))]
    public class GGinsgrtLogic : GServerObject, IGGinsgrt
    {
        public GGrafyDS.GinsgrtDataTable SeznamMeritek(params GFilter<GGrafyDS.ColGinsgrt>[] filtry)
        {
            return GStore.Select(Server.Table<GGrafyDS.GinsgrtDataTable>("GINSGRT"), filtry);
        }
    }

    [GStoreTable("GINDGRT", typeof(GGrafyDS.GindgrtDataTable))]
    public class GGindgrtLogic : GServerObject, IGGindgrt
    {
        private GGrafyDS.GindgrtDataTable Data()
        {
            return Server.Table<GGrafyDS.GindgrtDataTable>("GINDGRT");
        }

        public GGrafyDS.GindgrtDataTable SeznamUseku(GString ixsGrt, params GFilter<GGrafyDS.ColGindgrt>[] filtry)
        {
            return GStore.Select(Data(), filtry, r => GStore.Compare(r["ixs_grt"], (string)ixsGrt, false) == 0);
        }

        /// <summary>Úseky měřítka od dat_od po krok dnech, poslední končí v dat_do; dřívější úseky nahradí. Měřítko bez kladného kroku odmítne.</summary>
        public void NaplnitUsekyMeritka(GString ixsGrt)
        {
            GGrafyDS.GinsgrtRow meritko = (GGrafyDS.GinsgrtRow)GStore.Find(Server.Table("GINSGRT"), "ixs_grt", ixsGrt);
            if (meritko.krok.IsNull || meritko.krok.Value <= 0)
                throw new ArgumentException("Scale " + ixsGrt + " has no positive step");
            foreach (DataRow r in GStore.Where(Data(), "ixs_grt", ixsGrt))
                Data().Rows.Remove(r);
            short usek = 0;
            for (DateTime od = meritko.dat_od.Value, @do = meritko.dat_do.Value; od < @do; od = od.AddDays(meritko.krok))
                Data().AddRow(ixsGrt, ++usek, od, od.AddDays(meritko.krok) < @do ? od.AddDays(meritko.krok) : @do, od.ToString("yyyy-MM-dd"));
        }
    }
}
