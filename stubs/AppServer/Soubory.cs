// Part of the application-server stand-in: stored files per phase, file formats, migration rules, external forms and revisions.
using System;
using System.Data;
using System.IO;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Soubory v tabulce GINSFIL: fáze, jméno, data, cesta, poznámka a typ souboru.</summary>
    public class GGinsfilLogic : GServerObject, IGGinsfil
    {
        private DataTable Data()
        {
            return Server.Table("GINSFIL");
        }

        private static bool Plati(object cell, IGDbType value)
        {
            return value == null || value.IsNull || GStore.Compare(cell, value.DbValue, false) == 0;
        }

        public byte[] LoadBlobFromGinsfil(string fileName, GString faze, GInt16 typSouboru)
        {
            GString f = faze ?? UserProcess.ApplicationInfo.Faze;
            DataRow r = GStore.Where(Data(), "nazev", fileName).FirstOrDefault(s => Plati(s["faze"], f) && Plati(s["typ_souboru"], typSouboru));
            return r == null ? null : (byte[])r["data"];
        }

        public GString[] SeznamFaziKSouboru(string fileName)
        {
            return GStore.Where(Data(), "nazev", fileName).Select(r => GString.Parse(r["faze"])).ToArray();
        }

        public void UlozSoubor(GString faze, string fileName, bool aktualizovat, Stream file)
        {
            UlozSoubor2(faze, fileName, aktualizovat, file, null, null, null);
        }

        /// <summary>Prázdné (null nebo Null) pth, poznamka a typSouboru nechají uložené údaje.</summary>
        public void UlozSoubor2(GString faze, string fileName, bool aktualizovat, Stream file, GString pth, GString poznamka, GInt16 typSouboru)
        {
            DataRow r = GStore.Find(Data(), "faze", faze, "nazev", fileName);
            if (r != null && !aktualizovat)
                throw new InvalidOperationException("Soubor " + fileName + " je ve fázi " + faze + " už uložen.");
            r = r ?? Server.AddRow("GINSFIL", new { faze = (string)faze, nazev = fileName, data = (byte[])null, pth = (string)null, poznamka = (string)null, typ_souboru = (short?)null });
            MemoryStream data = new MemoryStream();
            file.CopyTo(data);
            r["data"] = data.ToArray();
            if (GStore.Zadano(pth)) r["pth"] = GDbValue.Cell(pth);
            if (GStore.Zadano(poznamka)) r["poznamka"] = GDbValue.Cell(poznamka);
            if (GStore.Zadano(typSouboru)) r["typ_souboru"] = GDbValue.Cell(typSouboru);
        }

        public GString PosledniPouzitaCesta(GString faze, string fileName)
        {
            return GString.Parse(GStore.Find(Data(), "faze", faze, "nazev", fileName)?["pth"]);
        }
    }

    [GStoreTable("GINSFSP", typeof(GGinsfspDataSet.GinsfspDataTable))]
    public class GGinsfspLogic : GServerObject, IGGinsfsp
    {
        private GGinsfspDataSet.GinsfspDataTable Data()
        {
            return Server.Table<GGinsfspDataSet.GinsfspDataTable>("GINSFSP");
        }

        public GGinsfspDataSet.GinsfspDataTable SeznamFormatu(params GFilter<ColGinsfsp>[] filters)
        {
            return GStore.Select(Data(), filters);
        }

        public void VlozitZaznam(GInt16 pronom_id, GString puid, GString nazev, GString verze, GString mimetype, GString koncovky, GInt16 aktivita)
        {
            VlozitZaznam(pronom_id, puid, nazev, verze, mimetype, null, koncovky, aktivita);
        }

        public void VlozitZaznam(GInt16 pronom_id, GString puid, GString nazev, GString verze, GString mimetype, GString mimetypeArch, GString koncovky, GInt16 aktivita)
        {
            Data().AddRow(pronom_id, puid, nazev, verze, mimetype, mimetypeArch, koncovky, aktivita);
        }

        public void VlozitZaznamy(GGinsfspDataSet.GinsfspDataTable zaznamy)
        {
            foreach (DataRow r in zaznamy.Rows)
                Data().ImportRow(r);
        }
    }

    [GStoreTable("GINVFMS", typeof(GGinvfmsDataSet.GinvfmsDataTable))]
    public class GGinvfmsLogic : GServerObject, IGGinvfms
    {
        private GGinvfmsDataSet.GinvfmsDataTable Data()
        {
            return Server.Table<GGinvfmsDataSet.GinvfmsDataTable>("GINVFMS");
        }

        public void VlozitMigracniPredpis(GInt16 pronom_id_puv, GInt16 pronom_id_konc, GString url_migr_sluzby_1, GString url_migr_sluzby_2, GString url_migr_sluzby_3,
            GString url_migr_sl_alt_1, GString url_migr_sl_alt_2, GString url_migr_sl_alt_3, GDecimal proc_ztrat,
            GDecimal proc_ztrat_alt, GInt16 priz_vidim, GInt16 priz_vidim_alt, GDateTime dat_do, GInt16 priorita, GInt16 aktivita)
        {
            Data().AddRow(pronom_id_puv, pronom_id_konc, url_migr_sluzby_1, url_migr_sluzby_2, url_migr_sluzby_3, url_migr_sl_alt_1, url_migr_sl_alt_2, url_migr_sl_alt_3,
                proc_ztrat, proc_ztrat_alt, priz_vidim, priz_vidim_alt, dat_do, priorita, aktivita);
        }

        public void ZmenitMigracniPredpis(GInt16 pronom_id_puv, GInt16 pronom_id_konc, GString url_migr_sluzby_1, GString url_migr_sluzby_2, GString url_migr_sluzby_3,
            GString url_migr_sl_alt_1, GString url_migr_sl_alt_2, GString url_migr_sl_alt_3, GDecimal proc_ztrat,
            GDecimal proc_ztrat_alt, GInt16 priz_vidim, GInt16 priz_vidim_alt, GDateTime dat_do, GInt16 priorita, GInt16 aktivita)
        {
            GStore.Find(Data(), "pronom_id_puv", pronom_id_puv, "pronom_id_konc", pronom_id_konc).ItemArray = new object[] { pronom_id_puv, pronom_id_konc,
                url_migr_sluzby_1, url_migr_sluzby_2, url_migr_sluzby_3, url_migr_sl_alt_1, url_migr_sl_alt_2, url_migr_sl_alt_3,
                proc_ztrat, proc_ztrat_alt, priz_vidim, priz_vidim_alt, dat_do, priorita, aktivita }.Select(GDbValue.Cell).ToArray();
        }

        public GGinvfmsDataSet.GinvfmsDataTable SeznamPredpisuMigraci(params GFilter<GColGinvfms>[] filters)
        {
            return GStore.Select(Data(), filters);
        }
    }

    /// <summary>Externí formuláře v tabulce GINSFOR; seznam dává jen aktivní (aktivita 100).</summary>
    [GStoreTable("GINSFOR", typeof(SeznamExternichFormularuDataSet.SeznamExternichFormularuDataTable))]
    public class GGinsforLogic : GServerObject, IGGinsfor
    {
        public SeznamExternichFormularuDataSet SeznamFormularu(params GFilter<FilGinsfor>[] filters)
        {
            return new SeznamExternichFormularuDataSet(GStore.Select(Server.Table<SeznamExternichFormularuDataSet.SeznamExternichFormularuDataTable>("GINSFOR"),
                filters, r => GStore.Compare(r["aktivita"], 100, false) == 0));
        }
    }

    [GStoreTable("GINSREV", typeof(SeznamReviziDataSet.SeznamReviziDataTable))]
    public class GGinsrevLogic : GServerObject, IGGinsrev
    {
        public SeznamReviziDataSet SeznamRevizi(params GFilter<FilGinsrev>[] filters)
        {
            return new SeznamReviziDataSet(GStore.Select(Server.Table<SeznamReviziDataSet.SeznamReviziDataTable>("GINSREV"), filters));
        }
    }
}
