// Part of the application-server stand-in: subject groups, their members and links, function groups, ESU links and postal codes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Skupiny subjektů (GINSSSU); oblíbené skupiny subjektu jsou ty s aktivní vazbou vztahu 10 v GINVSSU.</summary>
    [GStoreTable("GINSSSU", typeof(DetailSkupinySubjektuDataSet.DetailSkupinySubjektuDataTable))]
    public class GGinsssuLogic : GServerObject, IGGinsssu
    {
        public SeznamSkupinSubjektuDataSet SeznamSkupinSubjektu(params GFilter<FilGinsssuEnum>[] filters)
        {
            GFilter<FilGinsssuEnum>[] pro = filters.Where(f => f.FilterId == (int)FilGinsssuEnum.pro_subjekt).ToArray();
            SeznamSkupinSubjektuDataSet result = new SeznamSkupinSubjektuDataSet();
            foreach (DataRow row in GStore.Select(Data(), filters.Except(pro), r => pro.All(f => f.OperatorValueList.Any(ov =>
                GStore.Find(Server.Table("GINVSSU"), "ixs_ssu", r["ixs_ssu"], "ixs", ov.Value, "vztah_ssu", 10, "aktivita", 100) != null))).Rows)
                result.SeznamSkupinSubjektu.ImportRow(row);
            return result;
        }

        public void NactiDetailSkupinySubjektu(GString ixsSsu, ref DetailSkupinySubjektuDataSet detail)
        {
            detail = new DetailSkupinySubjektuDataSet();
            foreach (DataRow row in GStore.Where(Data(), "ixs_ssu", ixsSsu))
                detail.DetailSkupinySubjektu.ImportRow(row);
        }

        public void ZalozeniSkupinySubjektu(GString ixsSsu, GInt16 prizSsu, GInt16 typSsu, GString zkratka, GString nazev, GString poznamka)
        {
            Data().AddDetailSkupinySubjektuRow(ixsSsu, 100, prizSsu, typSsu, UserProcess.SessionInfo.IxsFun, UserProcess.SessionInfo.IxsZmp,
                zkratka, nazev, poznamka, DateTime.Now, UserProcess.SessionInfo.IxsZmp);
        }

        public void OpravaSkupinySubjektu(GString ixsSsu, GInt16 prizSsu, GInt16 typSsu, GString zkratka, GString nazev, GString poznamka, GInt16 aktivita)
        {
            DetailSkupinySubjektuDataSet.DetailSkupinySubjektuRow row = (DetailSkupinySubjektuDataSet.DetailSkupinySubjektuRow)GStore.Find(Data(), "ixs_ssu", ixsSsu);
            row.priz_ssu = prizSsu; row.typ_ssu = typSsu; row.zkratka = zkratka; row.nazev = nazev; row.poznamka = poznamka; row.aktivita = aktivita;
            row.dat_zmena = DateTime.Now; row.zmenu_prov = UserProcess.SessionInfo.IxsZmp;
        }

        public GString GenerujIxsSsu()
        {
            return Server.NewId();
        }

        private DetailSkupinySubjektuDataSet.DetailSkupinySubjektuDataTable Data()
        {
            return Server.Table<DetailSkupinySubjektuDataSet.DetailSkupinySubjektuDataTable>("GINSSSU");
        }
    }

    /// <summary>Subjekty ve skupinách (GINDSSU); přidaný subjekt je aktivní (100).</summary>
    [GStoreTable("GINDSSU", typeof(SeznamSubjektuVSkupineDataSet.SeznamSubjektuVSkupineDataTable))]
    public class GGindssuLogic : GServerObject, IGGindssu
    {
        public SeznamSubjektuVSkupineDataSet SeznamSubjektuVSkupine(params GFilter<FilGindssuEnum>[] filters)
        {
            SeznamSubjektuVSkupineDataSet result = new SeznamSubjektuVSkupineDataSet();
            foreach (DataRow row in GStore.Select(Data(), filters).Rows)
                result.SeznamSubjektuVSkupine.ImportRow(row);
            return result;
        }

        public void PridejSubjektDoSkupiny(GString ixsSsu, GString ixs, TypSubjektuEnum typ, GString poznamka)
        {
            Data().AddRow(ixsSsu, ixs, (short)typ, poznamka, 100);
        }

        public void NastavAktivituSubjektuVeSkupine(GString ixsSsu, GString ixs, GInt16 aktivita)
        {
            GStore.Find(Data(), "ixs_ssu", ixsSsu, "ixs", ixs)["aktivita"] = GDbValue.Cell(aktivita);
        }

        public GInt16 AktivitaSubjektuVeSkupine(GString ixsSsu, GString ixs)
        {
            return GInt16.Parse(GStore.Find(Data(), "ixs_ssu", ixsSsu, "ixs", ixs)?["aktivita"]);
        }

        private SeznamSubjektuVSkupineDataSet.SeznamSubjektuVSkupineDataTable Data()
        {
            return Server.Table<SeznamSubjektuVSkupineDataSet.SeznamSubjektuVSkupineDataTable>("GINDSSU");
        }
    }

    /// <summary>Vazby skupin na subjekty (GINVSSU); nová vazba je aktivní (100).</summary>
    public class GGinvssuLogic : GServerObject, IGGinvssu
    {
        public void PridejVazbuSkupinyNaSubjekt(GString ixsSsu, GString ixs, TypSubjektuEnum typ, GInt16 vztahSsu, GString poznamka)
        {
            Server.AddRow("GINVSSU", new { ixs_ssu = ixsSsu, ixs, typ = (short)typ, vztah_ssu = vztahSsu, poznamka, aktivita = (short)100 });
        }

        public void NastavAktivituVazbySkupinyNaSubjekt(GString ixsSsu, GString ixs, GInt16 aktivita)
        {
            GStore.Find(Server.Table("GINVSSU"), "ixs_ssu", ixsSsu, "ixs", ixs)["aktivita"] = GDbValue.Cell(aktivita);
        }

        public GInt16 AktivitaVazbySkupinyNaSubjekt(GString ixsSsu, GString ixs)
        {
            return GInt16.Parse(GStore.Find(Server.Table("GINVSSU"), "ixs_ssu", ixsSsu, "ixs", ixs)?["aktivita"]);
        }
    }

    /// <summary>
    /// Skupiny funkcí (GINSSFU: ixs_sfu, nazev), funkce ve skupinách (GINDSFU: ixs_sfu, ixs_fun) a skupiny
    /// povolené funkci (GINVSFU: ixs_fun, ixs_sfu); jména funkcí z GINSFUN.
    /// </summary>
    public class GGinssfuLogic : GServerObject, IGGinssfu
    {
        public GString NazevSkupinyFunkci(GString ixsSfu)
        {
            return GString.Parse(GStore.Find(Server.Table("GINSSFU"), "ixs_sfu", ixsSfu)?["nazev"]);
        }

        public GIxsAndName[] FunkceVPovolenychSkupinachProFunkci(GString ixsFun)
        {
            return GStore.Where(Server.Table("GINVSFU"), "ixs_fun", ixsFun).SelectMany(s => GStore.Where(Server.Table("GINDSFU"), "ixs_sfu", s["ixs_sfu"]))
                .Select(f => f["ixs_fun"].ToString()).Distinct()
                .Select(f => new GIxsAndName(f, GString.Parse(GStore.Find(Server.Table("GINSFUN"), "ixs_fun", f)?["nazev"]))).ToArray();
        }

        public List<GIxsAndNameDto> FunkceVPovolenychSkupinachProFunkci2(GString ixsFun)
        {
            return FunkceVPovolenychSkupinachProFunkci(ixsFun).Select(f => new GIxsAndNameDto { Ixs = f.Ixs, Name = f.Name }).ToList();
        }

        public bool ExistujeSkupinaFunkci(GString ixsSfu)
        {
            return GStore.Find(Server.Table("GINSSFU"), "ixs_sfu", ixsSfu) != null;
        }
    }

    /// <summary>Vazby ESU na ESU (GINTHES); registr ESU (ESU: ixs_esu, nazev) plní volající.</summary>
    [GStoreTable("GINTHES", typeof(GGinthesDataSet.SeznamDataTable))]
    public class GGinthesLogic : GServerObject, IGGinthes
    {
        /// <summary>Režim je součet typů vazeb, které se počítají: 1 interní ESU, 2 ESU vázané na problém.</summary>
        public GInt32 ZjistiVazby(GString ixsEsu, GInt16 rezim)
        {
            return Seznam(ixsEsu).Count(r => (r.typ_vazby & rezim) != 0);
        }

        public GGinthesDataSet.SeznamDataTable Seznam(GString ixsEsu)
        {
            return GStore.Copy(Data(), GStore.Where(Data(), "ixs_esu", ixsEsu));
        }

        public DataTable SeznamVsechNepouzitychEsu()
        {
            DataTable esu = Server.Table("ESU");
            return GStore.Copy(esu, esu.Rows.Cast<DataRow>().Where(r => !GStore.Where(Data(), "ixs_esu", r["ixs_esu"]).Any() && !GStore.Where(Data(), "ixs_esu_vaz", r["ixs_esu"]).Any()));
        }

        private GGinthesDataSet.SeznamDataTable Data()
        {
            return Server.Table<GGinthesDataSet.SeznamDataTable>("GINTHES");
        }
    }

    [GStoreTable("GINSPSO", typeof(SeznamPscProObecDataSet.SeznamPscProObecDataTable))]
    public class GGinspsoLogic : GServerObject, IGGinspso
    {
        public SeznamPscProObecDataSet.SeznamPscProObecDataTable SeznamPscProObec(GString obec, params GFilter<FilGinspso>[] filters)
        {
            return GStore.Select(Data(), filters, r => GStore.Compare(r["obec"], GDbValue.Cell(obec), false) == 0);
        }

        public bool ExistPscProObec(GString psc, GString obec)
        {
            return GStore.Find(Data(), "psc", psc, "obec", obec) != null;
        }

        private SeznamPscProObecDataSet.SeznamPscProObecDataTable Data()
        {
            return Server.Table<SeznamPscProObecDataSet.SeznamPscProObecDataTable>("GINSPSO");
        }
    }
}
