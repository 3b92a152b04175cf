// Part of the application-server stand-in: external login accounts, their logins and their ESU links.
using System;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>
    /// Účty (GINSEXU), jejich loginy (GINDEXU) a vazby na ESU (GINVEXU); text ESU pro seznam je název
    /// z registru ESU (ESU: ixs_esu, nazev), který plní volající. Stornovaný účet má aktivitu 0, platný 100.
    /// </summary>
    [GStoreTable("GINSEXU", typeof(GinsexuDataSet.GinsexuDataTable))]
    [GStoreTable("GINDEXU", typeof(GindexuDataSet.GindexuDataTable))]
    [GStoreTable("GINVEXU", typeof(GinvexuDataSet.GinvexuDataTable))]
    public class GExtPrihlUcetLogic : GServerObject, IGExtPrihlUcet
    {
        public SeznamExtUctuDataSet.SeznamExtUctuDataTable NactiSeznamUctu(params GFilter<FiltrExtPrihlUcty>[] filters)
        {
            SeznamExtUctuDataSet.SeznamExtUctuDataTable result = new SeznamExtUctuDataSet.SeznamExtUctuDataTable();
            foreach (GinsexuDataSet.GinsexuRow row in GStore.Select(Ucty(), filters))
                result.AddRow(row.ixs_exu, row.ixs_esu, GStore.Find(Server.Table("ESU"), "ixs_esu", row.ixs_esu)?["nazev"]);
            return result;
        }

        public GinsexuDataSet.GinsexuRow NactiDetailGinsexu(GString ixsExu)
        {
            GinsexuDataSet.GinsexuDataTable table = GStore.Copy(Ucty(), GStore.Where(Ucty(), "ixs_exu", ixsExu));
            return table.Rows.Count > 0 ? table[0] : null;
        }

        public GindexuDataSet.GindexuDataTable NactiSeznamGindexu(GString ixsExu, bool pouzeAktualni)
        {
            return GStore.Copy(Loginy(), GStore.Where(Loginy(), "ixs_exu", ixsExu).Cast<GindexuDataSet.GindexuRow>()
                .Where(r => !pouzeAktualni || r.dat_do.IsNull || r.dat_do.Value > DateTime.Now));
        }

        public GinvexuDataSet.GinvexuDataTable NactiSeznamEsu(GString ixsExu)
        {
            return GStore.Copy(Vazby(), GStore.Where(Vazby(), "ixs_exu", ixsExu));
        }

        /// <summary>Zapíše účet, jeho loginy a nahradí jeho vazby na ESU danými; řádkům doplní ixsExu.</summary>
        public void EvidenceUctu(bool novyZaznam, GString ixsExu, GString ixsEsu, GString kontolni_otazka, GString kontolni_odpoved, GString mail, GString tel, GDateTime dat_vznik, GString poznamka, GInt16 aktivita, GInt16 verifExu, GindexuDataSet.GindexuDataTable gindexuTable, GinvexuDataSet.GinvexuDataTable ginvexuTable)
        {
            GinsexuEvidence(novyZaznam, ixsExu, ixsEsu, kontolni_otazka, kontolni_odpoved, mail, tel, dat_vznik, poznamka, aktivita, verifExu);
            GindexuDataSet.GindexuDataTable loginy = GStore.Copy(gindexuTable, gindexuTable.Rows.Cast<DataRow>());
            foreach (GindexuDataSet.GindexuRow row in loginy)
                row.ixs_exu = ixsExu;
            GindexuEvidence(loginy);
            foreach (DataRow row in GStore.Where(Vazby(), "ixs_exu", ixsExu))
                Vazby().Rows.Remove(row);
            foreach (GinvexuDataSet.GinvexuRow row in ginvexuTable)
                Vazby().AddRow(ixsExu, row.ixs_esu);
        }

        public void StornoUctu(GString ixsExu)
        {
            Ucet(ixsExu).aktivita = 0;
        }

        public void ObnovitUcet(GString ixsExu)
        {
            Ucet(ixsExu).aktivita = 100;
        }

        public void VerifikaceUctu(GString ixsExu)
        {
            Ucet(ixsExu).verif_exu = 1;
        }

        public bool LoginJeUnikatni(GString login, GString ixsExu, GInt16 porCislo)
        {
            return GStore.Where(Loginy(), "login", login).Cast<GindexuDataSet.GindexuRow>().All(r => r.ixs_exu == ixsExu && r.por_cislo == porCislo);
        }

        public bool LoginJeUnikatni(GString login)
        {
            return GStore.Find(Loginy(), "login", login) == null;
        }

        /// <summary>Účet, jehož vlastním ESU je ixsEsu; ixp náhrada nepoužívá.</summary>
        public GString GetIdEuDleEsu(GString ixp, GString ixsEsu)
        {
            return GString.Parse(GStore.Find(Ucty(), "ixs_esu", ixsEsu)?["ixs_exu"]);
        }

        /// <summary>ESU má vztah k účtu, je-li jeho vlastním ESU nebo je-li na něj účet vázán.</summary>
        public bool EsuMaVztahKUctu(GString ixsExu, GString ixsEsu)
        {
            return GStore.Find(Ucty(), "ixs_exu", ixsExu, "ixs_esu", ixsEsu) != null || GStore.Find(Vazby(), "ixs_exu", ixsExu, "ixs_esu", ixsEsu) != null;
        }

        public void GinsexuEvidence(bool novyZaznam, GString ixsExu, GString ixsEsu, GString kontrolniOtazka, GString kontrolniOdpoved, GString mail, GString tel, GDateTime datVznik, GString poznamka, GInt16 aktivita, GInt16 verifExu)
        {
            DataRow row = novyZaznam ? Ucty().NewRow() : Ucet(ixsExu);
            row.ItemArray = new object[] { ixsExu, ixsEsu, kontrolniOtazka, kontrolniOdpoved, mail, tel, datVznik, poznamka, aktivita, verifExu }.Select(GDbValue.Cell).ToArray();
            if (novyZaznam)
                Ucty().Rows.Add(row);
        }

        /// <summary>Login se zapíše místo loginu téhož účtu a pořadového čísla, jinak se přidá.</summary>
        public void GindexuEvidence(GindexuDataSet.GindexuDataTable gindexuTable)
        {
            foreach (GindexuDataSet.GindexuRow row in gindexuTable)
            {
                DataRow stary = GStore.Find(Loginy(), "ixs_exu", row.ixs_exu, "por_cislo", row.por_cislo);
                if (stary != null)
                    Loginy().Rows.Remove(stary);
                Loginy().ImportRow(row);
            }
        }

        public void GinsexuAktEsu(GString ixsExu, GString ixsEsuStare, GString ixsEsuNove)
        {
            foreach (GinsexuDataSet.GinsexuRow row in GStore.Where(Ucty(), "ixs_exu", ixsExu, "ixs_esu", ixsEsuStare))
                row.ixs_esu = ixsEsuNove;
        }

        public void GinvexuAktEsu(GString ixsExu, GString ixsEsuStare, GString ixsEsuNove)
        {
            foreach (GinvexuDataSet.GinvexuRow row in GStore.Where(Vazby(), "ixs_exu", ixsExu, "ixs_esu", ixsEsuStare))
                row.ixs_esu = ixsEsuNove;
        }

        private GinsexuDataSet.GinsexuRow Ucet(GString ixsExu)
        {
            return (GinsexuDataSet.GinsexuRow)GStore.Find(Ucty(), "ixs_exu", ixsExu);
        }

        private GinsexuDataSet.GinsexuDataTable Ucty()
        {
            return Server.Table<GinsexuDataSet.GinsexuDataTable>("GINSEXU");
        }

        private GindexuDataSet.GindexuDataTable Loginy()
        {
            return Server.Table<GindexuDataSet.GindexuDataTable>("GINDEXU");
        }

        private GinvexuDataSet.GinvexuDataTable Vazby()
        {
            return Server.Table<GinvexuDataSet.GinvexuDataTable>("GINVEXU");
        }
    }
}
