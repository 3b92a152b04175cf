// Part of the application-server stand-in: tips, messages with their read receipts, and control results.
using System;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using static Telvovio.Gin.Interface.GControlsSystemCommon;
using static Telvovio.Gin.Interface.GControlsSystemDataSet;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Tipy v tabulce GINSTIP (udatip, faze, tip) v pořadí řádků.</summary>
    public class GGinTipyLogic : GServerObject, IGGinTipy
    {
        public GString[] NactiTipy(params GString[] udatip)
        {
            return udatip.SelectMany(u => GStore.Where(Server.Table("GINSTIP"), "udatip", u)).Select(r => GString.Parse(r["tip"])).ToArray();
        }

        /// <summary>Tipy fáze relace.</summary>
        public GString[] NactiTipyStartuModulu()
        {
            return GStore.Where(Server.Table("GINSTIP"), "faze", UserProcess.ApplicationInfo.Faze).Select(r => GString.Parse(r["tip"])).ToArray();
        }
    }

    /// <summary>Zprávy v GINSMSG; potvrzení přečtení v GINTMSG (ixs_ref, id_msg, dat_potvrzeni).</summary>
    [GStoreTable("GINSMSG", typeof(SeznamZpravDataSet.SeznamZpravDataTable))]
    public class GGinsmsgLogic : GServerObject, IGGinsmsg
    {
        public SeznamZpravDataSet SeznamZpravKZobrazeni(GString ixsRef, GString faze, GString url, bool potvrzene)
        {
            return GStore.CopySet<SeznamZpravDataSet>(Server.Table<SeznamZpravDataSet.SeznamZpravDataTable>("GINSMSG").Where(z => Plati(z.faze, faze) && Plati(z.url, url)
                && (potvrzene || GStore.Find(Server.Table("GINTMSG"), "ixs_ref", ixsRef, "id_msg", z.id_msg) == null)));
        }

        public void PotvrdPrecteniZprav(GString ixsRef, params GInt32[] idMsgs)
        {
            foreach (GInt32 id in idMsgs)
                Server.AddRow("GINTMSG", new { ixs_ref = ixsRef, id_msg = id, dat_potvrzeni = DateTime.Now });
        }

        /// <summary>Prázdná fáze či adresa zprávy platí všude.</summary>
        private static bool Plati(GString zpravy, GString zadano)
        {
            return zpravy.IsNullOrEmpty || GStore.Compare(zpravy.Value, zadano.Value, false) == 0;
        }
    }

    /// <summary>Výsledky kontrol v GINDKON; historie v GINDKONH, stav po každém přijetí.</summary>
    [GStoreTable("GINDKON", typeof(ControlsResultsDataTable))]
    [GStoreTable("GINDKONH", typeof(ControlsResultsDataTable))]
    [GSerializationName(ControlsSystemSerializationName)]
    public class GControlsSystemLogic : GServerObject, IGControlsSystem
    {
        public ControlsResultsDataTable GetControlsResults(params GFilter<GControlsResultsFilter>[] filters)
        {
            return GStore.Select(Vysledky("GINDKON"), filters);
        }

        public int GetControlsResultsCount(params GFilter<GControlsResultsFilter>[] filters)
        {
            return GetControlsResults(filters).Rows.Count;
        }

        public ControlsResultsRow GetControlsResult(GInt32 porCisDkon)
        {
            return GetControlsResults(new GFilter<GControlsResultsFilter>(GControlsResultsFilter.PorCisDkon, porCisDkon)).FirstOrDefault();
        }

        public ControlsResultsDataTable GetControlsHistory(params GFilter<GControlsResultsFilter>[] filters)
        {
            return GStore.Select(Vysledky("GINDKONH"), filters);
        }

        /// <summary>Označí výsledek přijatým s poznámkou z řádku, zapíše kdo a kdy a přidá stav do historie.</summary>
        public void AcceptControlsResults(ControlsResultsRow row)
        {
            ControlsResultsRow v = (ControlsResultsRow)GStore.Find(Vysledky("GINDKON"), "por_cis_dkon", row.por_cis_dkon);
            v.prijato = true;
            v.poznamka = row.poznamka;
            v.prijal = UserProcess.SessionInfo.IxsRef;
            v.dat_prijeti = DateTime.Now;
            Vysledky("GINDKONH").ImportRow(v);
        }

        private ControlsResultsDataTable Vysledky(string table)
        {
            return Server.Table<ControlsResultsDataTable>(table);
        }
    }
}
