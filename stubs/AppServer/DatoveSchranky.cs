// Part of the application-server stand-in: mailboxes of filing units, data-box status and periods, ISDS cookies and connection settings.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.Gin.Interface;
using Telvovio.Ids2.Interface.Common;
using Telvovio.Support.DataMessage;
using MailboxRow = Telvovio.Gin.Interface.GGinsmbxDataSet.SeznamRow;
using MailboxyDataTable = Telvovio.Gin.Interface.GGinsmbxDataSet.SeznamDataTable;
using HistorieDataTable = Telvovio.Gin.Interface.GGindadsDataSet.SeznamDataTable;

namespace Telvovio.Gin.AppServer
{
    /// <summary>
    /// Mailboxy v GINSMBX; typ 0 (InitInstance) platí pro každý typ. Názvy uzlů čte z netypové
    /// tabulky GINSPOD (ixs_su, nazev).
    /// </summary>
    [GStoreTable("GINSMBX", typeof(MailboxyDataTable))]
    public class GGinsmbxLogic : GServerObject, IGGinsmbx
    {
        public GString NajdiMailboxPrizFindDbx(GInt16 typMbx)
        {
            return Mailbox(Data().FirstOrDefault(m => Typu(m, typMbx) && m.priz_find_dbx.Equals((short)1)));
        }

        public GString NajdiMailboxUzlu(GString ixsSu, TypMailboxu typMbx, TypAutentifikaceMailboxu typAutent)
        {
            return NajdiMailboxUzlu(ixsSu, typMbx, typAutent, out _);
        }

        public GString NajdiMailboxUzlu(GString ixsSu, TypMailboxu typMbx, TypAutentifikaceMailboxu typAutent, out GDateTime datumExpirace)
        {
            MailboxRow m = GStore.Where(Data(), "ixs_su", ixsSu).Cast<MailboxRow>().FirstOrDefault(r => Typu(r, (short)typMbx) && r.typ_aut.Equals((short)typAutent));
            datumExpirace = m == null ? GDateTime.Null : m.dat_exp;
            return Mailbox(m);
        }

        public bool NastavMailboxuJmenoAHeslo(GString mailbox, GString jmeno, GString heslo)
        {
            MailboxRow m = Najdi(mailbox);
            if (m == null)
                return false;
            m.jmeno = jmeno;
            m.heslo = heslo;
            return true;
        }

        public bool NactiAutorizacniUdaje(GString mailbox, GInt16 typMbx, out GString jmeno, out GString heslo, out GString otisk, out GInt16 typAut)
        {
            MailboxRow m = GStore.Where(Data(), "mailbox", mailbox).Cast<MailboxRow>().FirstOrDefault(r => Typu(r, typMbx));
            jmeno = m?.jmeno ?? GString.Null;
            heslo = m?.heslo ?? GString.Null;
            otisk = m?.otisk ?? GString.Null;
            typAut = m?.typ_aut ?? GInt16.Null;
            return m != null;
        }

        public bool GetDatumExpiraceHesla(GString mailbox, out GDateTime datumExpirace)
        {
            datumExpirace = Najdi(mailbox)?.dat_exp ?? GDateTime.Null;
            return !datumExpirace.IsNull;
        }

        /// <summary>První nalezený mailbox má prvni = 1.</summary>
        public DataTable NadrizeneGinsmbx(string[] ixsSuArray, GString ixsTre, TypMailboxu typSchranky)
        {
            DataTable result = new DataTable();
            foreach (string column in new[] { "ixs_su", "nazev", "mailbox", "nazev_su", "prvni" })
                result.Columns.Add(column);
            IEnumerable<MailboxRow> mailboxy = ixsSuArray.Length > 0 ? ixsSuArray.SelectMany(su => Data().Where(r => r.ixs_su.Value == su)) : GStore.Where(Data(), "ixs_tre", ixsTre).Cast<MailboxRow>();
            foreach (MailboxRow m in mailboxy.Where(r => Typu(r, (short)typSchranky)))
                result.Rows.Add(m.ixs_su.Value, m.nazev.Value, m.mailbox.Value, GString.Parse(GStore.Find(Server.Table("GINSPOD"), "ixs_su", m.ixs_su)?["nazev"]).Value, result.Rows.Count == 0 ? "1" : "0");
            return result;
        }

        public MailboxRow NactiDetailGinsmbx(GString mailbox)
        {
            MailboxyDataTable table = GStore.Copy(Data(), GStore.Where(Data(), "mailbox", mailbox));
            return table.Rows.Count > 0 ? table[0] : null;
        }

        private static bool Typu(MailboxRow m, short typ)
        {
            return typ == (short)TypMailboxu.InitInstance || m.typ_mbx.Equals(typ);
        }

        private static GString Mailbox(MailboxRow m)
        {
            return m == null ? GString.Null : m.mailbox;
        }

        private MailboxRow Najdi(GString mailbox)
        {
            return (MailboxRow)GStore.Find(Data(), "mailbox", mailbox);
        }

        private MailboxyDataTable Data()
        {
            return Server.Table<MailboxyDataTable>("GINSMBX");
        }
    }

    /// <summary>Údaje pro přihlášení certifikátem z mailboxu v GINSMBX.</summary>
    public class GGinsmbxServiceLogic : GServerObject, IGGinsmbxService
    {
        public GServiceReadResponse<GGinsmbxDto> GetInfoLoginCertifikatu(GServiceReadRequest<GGinsmbxDto> request)
        {
            MailboxRow m = (MailboxRow)GStore.Find(Server.Table("GINSMBX"), "mailbox", request.Data.mailbox);
            return new GServiceReadResponse<GGinsmbxDto>
            {
                Data = m == null ? null : new GGinsmbxDto { mailbox = m.mailbox, jmeno = m.jmeno, otisk = m.otisk, typ_aut = m.typ_aut }
            };
        }
    }

    public class GGindmbxServiceLogic : GServerObject, IGGindmbxService
    {
    }

    /// <summary>
    /// Stav schránky v GINSADS (id_ds, db_status, typ_ds, dat_aktualizace); změna stavu uzavře
    /// otevřené období historie GINDADS a otevře nové.
    /// </summary>
    [GStoreTable("GINDADS", typeof(HistorieDataTable))]
    public class GGinsadsLogic : GServerObject, IGGinsads
    {
        public void UlozStatus(GString idDs, string dbStatus)
        {
            Uloz(idDs, dbStatus, null);
        }

        public void UlozStatus(GString idDs, string dbStatus, int typDs)
        {
            Uloz(idDs, dbStatus, typDs);
        }

        public GString NactiStatus(GString idDs, out GDateTime datAktualizace)
        {
            DataRow s = GStore.Find(Server.Table("GINSADS"), "id_ds", idDs);
            datAktualizace = GDateTime.Parse(s?["dat_aktualizace"]);
            return GString.Parse(s?["db_status"]);
        }

        public HistorieDataTable SeznamHist(GString idDs)
        {
            HistorieDataTable hist = Server.Table<HistorieDataTable>("GINDADS");
            return GStore.Copy(hist, hist.Where(h => h.id_ds == idDs).OrderBy(h => h.dat_od.Value));
        }

        /// <summary>Typ schránky zůstane, není-li zadán.</summary>
        private void Uloz(GString idDs, string dbStatus, int? typDs)
        {
            DateTime ted = DateTime.Now;
            DataRow s = GStore.Find(Server.Table("GINSADS"), "id_ds", idDs) ?? Server.AddRow("GINSADS", new { id_ds = idDs, db_status = (string)null, typ_ds = typDs, dat_aktualizace = ted });
            if (!Equals(s["db_status"], dbStatus))
            {
                HistorieDataTable hist = Server.Table<HistorieDataTable>("GINDADS");
                foreach (var h in hist.Where(h => h.id_ds == idDs && h.dat_do.IsNull))
                    h.dat_do = ted;
                hist.AddRow(idDs, dbStatus, ted, null);
            }
            s["db_status"] = dbStatus;
            s["typ_ds"] = typDs ?? s["typ_ds"];
            s["dat_aktualizace"] = ted;
        }
    }

    /// <summary>Období stavu schránky v historii GINDADS; období se stejným začátkem se přepíše.</summary>
    public class GGindadsLogic : GServerObject, IGGindads
    {
        public void UlozActivityStatus(GString idDs, tdbPeriodsArray periodsArray)
        {
            HistorieDataTable hist = Server.Table<HistorieDataTable>("GINDADS");
            foreach (tdbPeriod p in periodsArray.Period ?? new tdbPeriod[0])
            {
                DataRow stary = GStore.Find(hist, "id_ds", idDs, "dat_od", p.PeriodFrom);
                if (stary != null)
                    hist.Rows.Remove(stary);
                hist.AddRow(idDs, p.DbState.ToString(), p.PeriodFrom, p.PeriodTo);
            }
        }
    }

    /// <summary>Cookies v GINTCOO (typ, mailbox, cookie).</summary>
    public class GGintcooLogic : GServerObject, IGGintcoo
    {
        public string NactiCookieIsds(int typ, GString mailbox)
        {
            return GString.Parse(GStore.Find(Server.Table("GINTCOO"), "typ", typ, "mailbox", mailbox)?["cookie"]);
        }

        public bool UlozCookieIsds(int typ, GString mailbox, string cookie)
        {
            DataRow row = GStore.Find(Server.Table("GINTCOO"), "typ", typ, "mailbox", mailbox);
            if (row == null)
                Server.AddRow("GINTCOO", new { typ, mailbox, cookie });
            else
                row["cookie"] = (object)cookie ?? DBNull.Value;
            return true;
        }
    }

    /// <summary>
    /// Nastavení ISDS z databázových parametrů gin_isds_verze, gin_isds_typaut, gin_isds_otisk a
    /// gin_isds_url (gin_isds_url_gex pro GEX): adresa služby je základ, /cert při přihlášení
    /// certifikátem (typ autorizace jiný než 0), /DS/ a jméno služby.
    /// </summary>
    public class GDsCommonLogic : GServerObject, IGDsCommon
    {
        public IsdsAuthenticatonType GetIsdsVersion()
        {
            return (IsdsAuthenticatonType)Cislo("gin_isds_verze");
        }

        public int GetIsdsTypAut()
        {
            return Cislo("gin_isds_typaut");
        }

        public string GetCertificateHash()
        {
            return Parametr("gin_isds_otisk");
        }

        public string GetUrlWsIsds(TypWsIsds typWs, bool jeGex, int typAutorizace, bool priznak)
        {
            return Parametr(jeGex ? "gin_isds_url_gex" : "gin_isds_url") + (typAutorizace == 0 ? string.Empty : "/cert") + "/DS/" + typWs;
        }

        private string Parametr(string name)
        {
            return Server.GetDatabaseParameter(name, UserProcess);
        }

        /// <summary>Nenastavený parametr je 0.</summary>
        private int Cislo(string name)
        {
            int value;
            return int.TryParse(Parametr(name), out value) ? value : 0;
        }
    }
}
