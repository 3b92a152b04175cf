// Part of the application-server stand-in: masks (GINSMAS), their filters (GINFTR), mask-owner links (GINVMAS) and the filter-panel store.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Telvovio.Ginis.DbModel;
using static Telvovio.Gin.Interface.SeznamMasekDataSet;
using static Telvovio.Gin.Interface.SeznamVazebSubjektuKMaskamDataSet;

namespace Telvovio.Gin.AppServer
{
    [GStoreTable("GINSMAS", typeof(SeznamMasekDataTable))]
    public class GGinsmasLogic : GServerObject, IGGinsmas
    {
        private SeznamMasekDataTable Masky
        {
            get { return Server.Table<SeznamMasekDataTable>("GINSMAS"); }
        }

        private SeznamMasekRow Maska(GString ixsMas)
        {
            return (SeznamMasekRow)GStore.Find(Masky, "ixs_mas", ixsMas);
        }

        private SeznamMasekRow Existujici(GString ixsMas)
        {
            return Maska(ixsMas) ?? throw new ArgumentException("No mask " + ixsMas);
        }

        public SeznamMasekDataSet SeznamMasek(params GFilter<ColGinsmas>[] filters)
        {
            return new SeznamMasekDataSet(GStore.Select(Masky, filters));
        }

        public void NactiDetailMasky(GString ixsMas, ref GString nazev, ref GString tema, ref GInt16 typMasky, ref GString poznamka, ref GDateTime datZmena, ref GString zmenuProv, ref GInt16 aktivita)
        {
            SeznamMasekRow r = Maska(ixsMas) ?? Masky.NewTypedRow();
            nazev = r.nazev; tema = r.tema; typMasky = r.typ_masky; poznamka = r.poznamka;
            datZmena = r.dat_zmena; zmenuProv = r.zmenu_prov; aktivita = r.aktivita;
        }

        /// <summary>Maska patří funkci a spisovému uzlu toho, kdo ji založil.</summary>
        public GString ZalozNovouMasku(GString ixsMas, GString nazev, GString tema, GInt16 typMasky, GString poznamka)
        {
            if (ixsMas == null || ixsMas.IsNullOrWhiteSpace || Maska(ixsMas) != null)
                ixsMas = Server.NewId();
            Masky.AddRow(ixsMas, nazev, tema, typMasky, poznamka, DateTime.Now, UserProcess.SessionInfo.IxsZmp, (short)100, UserProcess.SessionInfo.IxsSu, UserProcess.SessionInfo.IxsFun);
            return ixsMas;
        }

        public void OpravMasku(GString ixsMas, GString nazev, GString tema, GInt16 typMasky, GString poznamka, GInt16 aktivita)
        {
            SeznamMasekRow r = Existujici(ixsMas);
            r.nazev = nazev; r.tema = tema; r.typ_masky = typMasky; r.poznamka = poznamka; r.aktivita = aktivita;
            r.dat_zmena = DateTime.Now; r.zmenu_prov = UserProcess.SessionInfo.IxsZmp;
        }

        public GInt16 AktivitaMasky(GString ixsMas)
        {
            return Maska(ixsMas)?.aktivita ?? GInt16.Null;
        }

        public void NastavAktivituMasky(GString ixsMas, GInt16 aktivita)
        {
            SeznamMasekRow r = Existujici(ixsMas);
            r.aktivita = aktivita; r.dat_zmena = DateTime.Now; r.zmenu_prov = UserProcess.SessionInfo.IxsZmp;
        }

        public GString GenerujIxsMas()
        {
            return Server.NewId();
        }
    }

    /// <summary>Filtry masek v GINFTR (hodnota jako text a typ z číselníku GINCTHM), vazby na vlastníky v GINVMAS.</summary>
    [GStoreTable("GINVMAS", typeof(SeznamVazebSubjektuKMaskamDataTable))]
    public class GGinMaskyLogic : GServerObject, IGGinMasky
    {
        private SeznamVazebSubjektuKMaskamDataTable Vazby
        {
            get { return Server.Table<SeznamVazebSubjektuKMaskamDataTable>("GINVMAS"); }
        }

        private SeznamVazebSubjektuKMaskamRow Vazba(GString ixsMas, GString ixs)
        {
            return (SeznamVazebSubjektuKMaskamRow)GStore.Find(Vazby, "ixs", ixsMas, "ixs_vlastnik", ixs);
        }

        /// <summary>Řádky filtrů masky, u dočasných filtrů řádky přihlášeného uživatele bez masky.</summary>
        private List<DataRow> Radky(GString ixsMas, bool docasne)
        {
            return GStore.WhereNull(Server.Table("GINFTR"), "ixs_mas", docasne ? null : ixsMas, "ixs_zmp", docasne ? UserProcess.SessionInfo.IxsZmp : null).ToList();
        }

        private static IGDbType Hodnota(object typ, object text)
        {
            switch ((GGincthmEnum.Enum)(short)typ)
            {
                case GGincthmEnum.Enum.Short: return GInt16.Parse(text);
                case GGincthmEnum.Enum.Int: return GInt32.Parse(text);
                case GGincthmEnum.Enum.BigInt: return GDecimal.Parse(text);
                case GGincthmEnum.Enum.Date: return GDate.Parse(text);
                case GGincthmEnum.Enum.DateTime: return GDateTime.Parse(text);
                default: return GString.Parse(text);
            }
        }

        public GMaskFilter[] NactiFiltryMasky(GString ixsMas)
        {
            return Radky(ixsMas, false).Select(r => new GMaskFilter((string)r["filter_id"], (OperatorEnum)r["oper"], Hodnota(r["typ_hodnoty"], r["hodnota"]))
                { Group = (int)r["skupina"], CaseSensitive = (bool)r["case_sensitive"] }).ToArray();
        }

        public GMaskFilter[] NactiFiltryPevnychMasek(GString tema, GString ixs)
        {
            return NactiIdentifikatoryPevnychMasek(tema, ixs).SelectMany(NactiFiltryMasky).ToArray();
        }

        public GString[] NactiIdentifikatoryPevnychMasek(GString tema, GString ixs)
        {
            return GStore.Where(Server.Table("GINSMAS"), "tema", tema, "typ_masky", 20, "aktivita", 100).Select(r => GString.Parse(r["ixs_mas"]))
                .Where(m => Vazba(m, ixs)?.aktivita == new GInt16(100)).ToArray();
        }

        public void UlozFiltryMasky(GString ixsMas, bool docasne, GMaskFilter[] filtry)
        {
            Radky(ixsMas, docasne).ForEach(r => r.Table.Rows.Remove(r));
            foreach (GMaskFilter f in filtry)
            {
                GInt16 typ;
                GString hodnota;
                GinMaskyFunction.TypHodnotyAHodnotaDoDatabaze(f, out typ, out hodnota);
                Server.AddRow("GINFTR", new
                {
                    ixs_mas = docasne ? null : ixsMas, ixs_zmp = docasne ? UserProcess.SessionInfo.IxsZmp : null, filter_id = f.FilterId,
                    oper = f.Operator, typ_hodnoty = typ, hodnota, skupina = f.Group, case_sensitive = f.CaseSensitive
                });
            }
        }

        public void SmazFiltryMasky(GString ixsMas)
        {
            Radky(ixsMas, false).ForEach(r => r.Table.Rows.Remove(r));
        }

        public void NavazMaskuNaVlastnika(GString ixsMas, GString ixs)
        {
            SeznamVazebSubjektuKMaskamRow r = Vazba(ixsMas, ixs);
            if (r == null)
                Vazby.AddRow(ixsMas, ixs, (short)100);
            else
                r.aktivita = 100;
        }

        public void ZrusVazbuMaskyNaVlastnika(GString ixsMas, GString ixs)
        {
            SeznamVazebSubjektuKMaskamRow r = Vazba(ixsMas, ixs);
            if (r != null)
                r.aktivita = 500;
        }

        public GInt16 AktivitaVazbyMaskyNaVlastnika(GString ixsMas, GString ixs)
        {
            return Vazba(ixsMas, ixs)?.aktivita ?? GInt16.Null;
        }

        public GString ZalozNovouMasku(GString ixsMas, GString ixsVlastnika, GString nazev, GString tema, GInt16 typMasky, GString poznamka)
        {
            GString ixs = ((IGGinsmas)Server.CreateObject(null, typeof(IGGinsmas), UserProcess)).ZalozNovouMasku(ixsMas, nazev, tema, typMasky, poznamka);
            NavazMaskuNaVlastnika(ixs, ixsVlastnika);
            return ixs;
        }

        public GString ZalozNovouMasku(GString ixsMas, GString ixsVlastnika, GString nazev, GString tema, GInt16 typMasky, GString poznamka, GMaskFilter[] filtry)
        {
            GString ixs = ZalozNovouMasku(ixsMas, ixsVlastnika, nazev, tema, typMasky, poznamka);
            UlozFiltryMasky(ixs, false, filtry);
            return ixs;
        }

        public SeznamVazebSubjektuKMaskamDataSet SeznamVazebSubjektuKMaskam(params GFilter<FilGinvmas>[] filters)
        {
            return new SeznamVazebSubjektuKMaskamDataSet(GStore.Select(Vazby, filters));
        }
    }

    public class GFilterStorageLogic : GServerObject, IGFilterStorage
    {
        public IEnumerable<GSeznamMasekDto> GetFilters(GSeznamMasekDto parametry)
        {
            return GStore.Where(Server.Table("GINSMAS"), "ixs_fun", UserProcess.SessionInfo.IxsFun, "aktivita", 100).Cast<SeznamMasekRow>()
                .Where(r => parametry.tema == null || parametry.tema.IsNull || r.tema == parametry.tema)
                .Select(r => { GSeznamMasekDto dto = new GSeznamMasekDto(); dto.FromSeznamMasekRow(r); return dto; }).ToList();
        }
    }
}
