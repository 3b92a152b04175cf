// Part of the application-server stand-in: document properties with profiles and structures, their links to document types.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Radek = Telvovio.Gin.Interface.SeznamVlastnostiDataset.SeznamVlastnostiRow;
using Tabulka = Telvovio.Gin.Interface.SeznamVlastnostiDataset.SeznamVlastnostiDataTable;
using Vazby = Telvovio.Gin.Interface.SeznamVazebVlaNaTypDokDataSet.SeznamVazebVlaNaTypDokDataTable;

namespace Telvovio.Gin.AppServer
{
    /// <summary>
    /// Profily, struktury a vlastnosti objektů v GINDVLA (archiv ARCH_GINDVLA); katalogy GINSPRO
    /// a GINSSTV plní volající. Hodnota je dvojice hovla (invariantní text) a hovla_txt (k zobrazení).
    /// </summary>
    [GStoreTable("GINDVLA", typeof(Tabulka))]
    [GStoreTable("ARCH_GINDVLA", typeof(Tabulka))]
    public class GGinVlastnostiLogic : GServerObject, IGGinVlastnosti
    {
        private Tabulka Data()
        {
            return Server.Table<Tabulka>("GINDVLA");
        }

        private IEnumerable<Radek> Objekt(GString ixx, bool archiv)
        {
            IEnumerable<DataRow> rows = GStore.Where(Data(), "ixx", ixx);
            return (archiv ? rows.Concat(GStore.Where(Server.Table("ARCH_GINDVLA"), "ixx", ixx)) : rows).Cast<Radek>();
        }

        /// <summary>Výskyty profilu, struktury nebo vlastnosti (klíče nižších úrovní prázdné).</summary>
        private IEnumerable<Radek> Vyskyty(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla)
        {
            return GStore.WhereNull(Data(), "ixx", ixx, "ixs_pro", ixsPro, "ixs_stv", ixsStv, "ixs_vla", ixsVla).Cast<Radek>();
        }

        private Radek Polozka(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo)
        {
            return Vyskyty(ixx, ixsPro, ixsStv, ixsVla).FirstOrDefault(r => r.por_cislo == porCislo);
        }

        /// <summary>Prázdné pořadové číslo je další u téže položky, prázdné pořadí další u objektu.</summary>
        private GInt16 Pridej(GString ixp, GString ixsPro, GString ixsStv, GString ixsVla, GString hovla, GString hovlaTxt, GInt16 porCislo, GInt32 poradi)
        {
            if (porCislo == null || porCislo.IsNull)
                porCislo = (short)(Vyskyty(ixp, ixsPro, ixsStv, ixsVla).Max(r => (short?)r.por_cislo) + 1 ?? 1);
            if (poradi == null || poradi.IsNull)
                poradi = Objekt(ixp, false).Max(r => (int?)r.poradi) + 1 ?? 1;
            Data().AddRow(ixp, ixsPro, ixsStv, ixsVla, porCislo, poradi, hovla, hovlaTxt);
            return porCislo;
        }

        public bool ExistujiVlastnostiPro(GString ixx, bool hledejVArchivniDb)
        {
            return Objekt(ixx, hledejVArchivniDb).Any();
        }

        /// <summary>Úrovně vlastností náhrada nevede, filtrUrovenDleParametru seznam neomezí.</summary>
        public SeznamVlastnostiDataset SeznamVlastnosti(GString ixx, bool hledejVArchivniDb, GString ixsVla, bool filtrUrovenDleParametru)
        {
            return new SeznamVlastnostiDataset(GStore.Copy(Data(), Objekt(ixx, hledejVArchivniDb).Where(r => ixsVla == null || ixsVla.IsNull || r.ixs_vla == ixsVla)));
        }

        public GInt16 PridejProfilKDokumentu(GString ixp, GString ixsPro, GInt32 poradiVSeznamu)
        {
            return Pridej(ixp, ixsPro, null, null, null, null, null, poradiVSeznamu);
        }

        public GInt16 PridejStrukturuKDokumentu(GString ixp, GString ixsStv, GInt32 poradiVSeznamu)
        {
            return Pridej(ixp, null, ixsStv, null, null, null, null, poradiVSeznamu);
        }

        public GInt16 PridejVlastnostKDokumentu(GString ixp, GString ixsVla, GString hovla, GString hovltxt, GInt16 porCislo, GInt32 poradiVSeznamu)
        {
            return Pridej(ixp, null, null, ixsVla, hovla, hovltxt, porCislo, poradiVSeznamu);
        }

        public void PridejVlastnostiKDokumentu(GString ixp, VlastnostiDataSet vlastnostiDataSet)
        {
            foreach (Radek r in vlastnostiDataSet.Vlastnosti)
                Pridej(ixp, r.ixs_pro, r.ixs_stv, r.ixs_vla, r.hovla, r.hovla_txt, r.por_cislo, r.poradi);
        }

        public void KopirujVlastnostiDokumentu(GString ixpOd, GString ixpDo)
        {
            foreach (Radek r in Objekt(ixpOd, false).ToList())
                Data().AddRow(ixpDo, r.ixs_pro, r.ixs_stv, r.ixs_vla, r.por_cislo, r.poradi, r.hovla, r.hovla_txt);
        }

        public void SmazaniProfiluUDokumentu(GString ixp, GString ixsPro, GInt16 porCislo)
        {
            SmazaniVlastnostiUDokumentu(ixp, ixsPro, null, null, porCislo);
        }

        public void SmazaniStrukturyUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GInt16 porCislo)
        {
            SmazaniVlastnostiUDokumentu(ixp, ixsPro, ixsStv, null, porCislo);
        }

        public void SmazaniVlastnostiUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo)
        {
            Data().Rows.Remove(Polozka(ixp, ixsPro, ixsStv, ixsVla, porCislo));
        }

        public void OpravVlastnostUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, GString hovla, GString hovltxt)
        {
            Radek r = Polozka(ixp, ixsPro, ixsStv, ixsVla, porCislo);
            r.hovla = hovla;
            r.hovla_txt = hovltxt;
        }

        public void HodnotaVlastnosti(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, out GString hovla, out GString hovlaTxt)
        {
            Radek r = Polozka(ixx, ixsPro, ixsStv, ixsVla, porCislo);
            hovla = r == null ? GString.Null : r.hovla;
            hovlaTxt = r == null ? GString.Null : r.hovla_txt;
        }

        /// <summary>Datum jako yyyy-MM-dd, datum s časem yyyy-MM-dd HH:mm:ss, čísla invariantně; text v kultuře volajícího.</summary>
        public void PretypujGTypeNaHovla(IGDbType hovlaGType, out GString hovla, out GString hovlaTxt)
        {
            object v = hovlaGType == null ? null : hovlaGType.DbValue;
            bool datum = hovlaGType is GDate;
            IFormattable f = v as IFormattable;
            hovla = f == null ? GString.Parse(v) : new GString(f.ToString(v is DateTime ? (datum ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss") : null, CultureInfo.InvariantCulture));
            hovlaTxt = f == null ? GString.Parse(v) : new GString(f.ToString(datum ? "d" : null, CultureInfo.CurrentCulture));
        }

        /// <summary>Odkaz na subjekt jako ixs_esu|por_zast|lic_zast, text je esuTxt.</summary>
        public void PretypujEsuNaHovla(GString ixsEsu, GInt16 porZast, GString licZast, GString esuTxt, out GString hovla, out GString hovlaTxt)
        {
            hovla = string.Join("|", (string)ixsEsu, porZast == null ? null : porZast.ToString(), (string)licZast);
            hovlaTxt = GString.Parse(esuTxt);
        }

        public void PretypujHovlaNaIxsEsu(GString hovla, out GString ixsEsu, out GInt32 porZast, out GString licZast)
        {
            string[] casti = ((string)hovla ?? string.Empty).Split('|');
            ixsEsu = GString.Parse(casti[0]);
            porZast = GInt32.Parse(casti.ElementAtOrDefault(1));
            licZast = GString.Parse(casti.ElementAtOrDefault(2));
        }

        public GInt16 PretypujHovlaNaInt16(GString hovla) { return GInt16.Parse(hovla); }

        public GInt32 PretypujHovlaNaInt32(GString hovla) { return GInt32.Parse(hovla); }

        public GDecimal PretypujHovlaNaDecimal(GString hovla) { return GDecimal.Parse(hovla); }

        public GDate PretypujHovlaNaDate(GString hovla) { return GDate.Parse(hovla); }

        public GDateTime PretypujHovlaNaDateTime(GString hovla) { return GDateTime.Parse(hovla); }

        public GString GetNazevProfilStruktura(GString ixsProStv, bool prizPro)
        {
            return GString.Parse(GStore.Find(Server.Table(prizPro ? "GINSPRO" : "GINSSTV"), prizPro ? "ixs_pro" : "ixs_stv", ixsProStv)?["nazev"]);
        }

        public GString GetIxsStvDleKodu(GString kodStv)
        {
            return GString.Parse(GStore.Find(Server.Table("GINSSTV"), "kod_stv", kodStv)?["ixs_stv"]);
        }

        public bool ExistujeVlastnostUDokumentu(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 poradoveCislo)
        {
            return Polozka(ixx, ixsPro, ixsStv, ixsVla, poradoveCislo) != null;
        }

        public GInt32 PocetVlastnostiUDokumentu(GString ixx, GString ixsVla)
        {
            return GStore.Where(Data(), "ixx", ixx, "ixs_vla", ixsVla).Count();
        }

        /// <summary>Přidá vlastnosti typu dokumentu (GINVTVL), které dokument nemá; true, když nějakou přidal.</summary>
        public bool ZalozVlastnostiDleTypuDokumentu(GString ixp, GString ixsTyp)
        {
            var chybejici = GStore.Where(Server.Table<Vazby>("GINVTVL"), "ixs_typ", ixsTyp).Cast<SeznamVazebVlaNaTypDokDataSet.SeznamVazebVlaNaTypDokRow>()
                .Where(v => !Vyskyty(ixp, null, null, v.ixs_vla).Any()).ToList();
            foreach (var v in chybejici)
                Pridej(ixp, null, null, v.ixs_vla, null, null, null, v.poradi);
            return chybejici.Count > 0;
        }
    }

    [GStoreTable("GINVTVL", typeof(Vazby))]
    public class GGinvtvlLogic : GServerObject, IGGinvtvl
    {
        public SeznamVazebVlaNaTypDokDataSet Seznam(params GFilter<FilGinvtvl>[] filters)
        {
            return new SeznamVazebVlaNaTypDokDataSet(GStore.Select(Server.Table<Vazby>("GINVTVL"), filters));
        }
    }
}
