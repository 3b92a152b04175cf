// Part of the application-server stand-in: ESU distribution lists and the subjects in them.
using System;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Rozdělovníky v tabulce GINSRZD; nový je aktivní (100).</summary>
    public class GGinsrzdLogic : GServerObject, IGGinsrzd
    {
        public DataTable SeznamRozdelovnikuEsu(params GFilter<ColGinsrzd>[] filters)
        {
            return GStore.Select(Server.Table("GINSRZD"), filters);
        }

        public void NactiDetailRozdelovnikuEsu(GString ixsRzd, ref GString nazev, ref GString poznamka, ref GInt16 typRzd, ref GString ixsVlastnik, ref GDateTime datZmena, ref GString zmenuProv, ref GInt16 aktivita)
        {
            DataRow row = Rozdelovnik(ixsRzd);
            nazev = GString.Parse(row?["nazev"]);
            poznamka = GString.Parse(row?["poznamka"]);
            typRzd = GInt16.Parse(row?["typ_rzd"]);
            ixsVlastnik = GString.Parse(row?["ixs_vlastnik"]);
            datZmena = GDateTime.Parse(row?["dat_zmena"]);
            zmenuProv = GString.Parse(row?["zmenu_prov"]);
            aktivita = GInt16.Parse(row?["aktivita"]);
        }

        /// <summary>Identifikátor prázdný nebo už jednou použitý nahradí novým.</summary>
        public GString ZalozNovyRozdelovnikEsu(GString ixsRzd, GString nazev, GString poznamka, GInt16 typRzd, GString ixsVlastnik)
        {
            if (ixsRzd == null || ixsRzd.IsNull || Rozdelovnik(ixsRzd) != null)
                ixsRzd = Server.NewId();
            Server.AddRow("GINSRZD", new { ixs_rzd = ixsRzd, nazev, poznamka, typ_rzd = typRzd, ixs_vlastnik = ixsVlastnik, dat_zmena = DateTime.Now, zmenu_prov = UserProcess.SessionInfo.IxsZmp, aktivita = (short)100 });
            return ixsRzd;
        }

        public void OpravRozdelovnikEsu(GString ixsRzd, GString nazev, GString poznamka, GInt16 typRzd, GString ixsVlastnik, GInt16 aktivita)
        {
            DataRow row = Rozdelovnik(ixsRzd);
            row["nazev"] = GDbValue.Cell(nazev);
            row["poznamka"] = GDbValue.Cell(poznamka);
            row["typ_rzd"] = GDbValue.Cell(typRzd);
            row["ixs_vlastnik"] = GDbValue.Cell(ixsVlastnik);
            NastavAktivituRozdelovnikuEsu(ixsRzd, aktivita);
        }

        public GInt16 AktivitaRozdelovnikuEsu(GString ixsRzd)
        {
            return GInt16.Parse(Rozdelovnik(ixsRzd)?["aktivita"]);
        }

        public void NastavAktivituRozdelovnikuEsu(GString ixsRzd, GInt16 aktivita)
        {
            DataRow row = Rozdelovnik(ixsRzd);
            row["aktivita"] = GDbValue.Cell(aktivita);
            row["dat_zmena"] = DateTime.Now;
            row["zmenu_prov"] = GDbValue.Cell(UserProcess.SessionInfo.IxsZmp);
        }

        public GString GenerujIxsRzd()
        {
            return Server.NewId();
        }

        private DataRow Rozdelovnik(GString ixsRzd)
        {
            return GStore.Find(Server.Table("GINSRZD"), "ixs_rzd", ixsRzd);
        }
    }

    /// <summary>
    /// Subjekty v rozdělovnících (GINDRZD); vložený je aktivní (100). Čtení seznamu s logováním GDPR zapíše
    /// do GDPRLOG každý vrácený subjekt; názvy organizací jsou v GINSORJ.
    /// </summary>
    [GStoreTable("GINDRZD", typeof(SeznamSubjektuVRozdelovnikuDataSet.SeznamSubjektuVRozdelovnikuDataTable))]
    public class GGinRozdelovnikyEsuLogic : GServerObject, IGGinRozdelovnikyEsu
    {
        public void VlozSubjektDoRozdelovnikuEsu(GString ixsRzd, GString ixsEsu, GInt16 porZast, GInt16 typVazby, GString ixsDva)
        {
            Data().AddRow(ixsRzd, ixsEsu, porZast, typVazby, ixsDva, 100);
        }

        public GInt16 AktivitaUlozeniSubjektuVRozdelovnikuEsu(GString ixsRzd, GString ixsEsu, GInt16 porZast)
        {
            return Vazba(ixsRzd, ixsEsu, porZast)?.aktivita ?? GInt16.Null;
        }

        public void NastavAktivituUlozeniSubjektuVRozdelovniku(GString ixsRzd, GString ixsEsu, GInt16 porZast, GInt16 aktivita)
        {
            Vazba(ixsRzd, ixsEsu, porZast).aktivita = aktivita;
        }

        public SeznamSubjektuVRozdelovnikuDataSet SeznamSubjektuVRozdelovniku(GString ixp, bool logovatGdpr, GString ixsRzd, params GInt16[] aktivita)
        {
            SeznamSubjektuVRozdelovnikuDataSet result = new SeznamSubjektuVRozdelovnikuDataSet();
            foreach (SeznamSubjektuVRozdelovnikuDataSet.SeznamSubjektuVRozdelovnikuRow row in GStore.Where(Data(), "ixs_rzd", ixsRzd))
            {
                if (aktivita.Length > 0 && !aktivita.Contains(row.aktivita))
                    continue;
                result.SeznamSubjektuVRozdelovniku.ImportRow(row);
                if (logovatGdpr)
                    Server.AddRow("GDPRLOG", new { ixp, ixs_esu = row.ixs_esu, ixs_zmp = UserProcess.SessionInfo.IxsZmp, datum = DateTime.Now });
            }
            return result;
        }

        public GString NazevOrganizace(GString ixsOrj)
        {
            return GString.Parse(GStore.Find(Server.Table("GINSORJ"), "ixs_orj", ixsOrj)?["nazev"]);
        }

        public void ZmenTypVazby(GString ixsRzd, GString ixsEsu, GInt16 porZast, GInt16 typVazby, GString ixsDva)
        {
            SeznamSubjektuVRozdelovnikuDataSet.SeznamSubjektuVRozdelovnikuRow row = Vazba(ixsRzd, ixsEsu, porZast);
            row.typ_vazby = typVazby;
            row.ixs_dva = ixsDva;
        }

        private SeznamSubjektuVRozdelovnikuDataSet.SeznamSubjektuVRozdelovnikuRow Vazba(GString ixsRzd, GString ixsEsu, GInt16 porZast)
        {
            return (SeznamSubjektuVRozdelovnikuDataSet.SeznamSubjektuVRozdelovnikuRow)GStore.Find(Data(), "ixs_rzd", ixsRzd, "ixs_esu", ixsEsu, "por_zast", porZast);
        }

        private SeznamSubjektuVRozdelovnikuDataSet.SeznamSubjektuVRozdelovnikuDataTable Data()
        {
            return Server.Table<SeznamSubjektuVRozdelovnikuDataSet.SeznamSubjektuVRozdelovnikuDataTable>("GINDRZD");
        }
    }
}
