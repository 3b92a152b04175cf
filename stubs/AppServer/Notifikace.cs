// Part of the application-server stand-in: user notifications (permissions, contacts, orders, rules, placeholders, event notifications, blacklist).
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Telvovio.Gin.Interface.GUserNotificationsDataSet;
using static Telvovio.Gin.Interface.GUserNotificationsCommon;

namespace Telvovio.Gin.AppServer
{
    /// <summary>
    /// Povolení z databázových parametrů gin_notifikace, gin_notifikace_mail, gin_notifikace_sms a
    /// gin_notifikace_blacklist (1 = zapnuto); kontakt v uživatelském nastavení GIN_NOT/kontakt;
    /// mail a mobil referenta a mail funkce z netypových tabulek GINSREF a GINSFUN.
    /// </summary>
    [GSerializationName(UserNotificationsSerializationName)]
    [GStoreTable("GIN_NOT_BLACKLIST", typeof(UserBlackListDataTable))]
    public class GUserNotificationsLogic : GServerObject, IGUserNotifications
    {
        private static readonly Regex s_oMail = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        private static readonly Regex s_oTelefon = new Regex(@"^\+?\d{9,15}$");

        private string m_sDefaultContact;

        public bool UserNotificationEnabled { get { return Zapnuto("gin_notifikace"); } }

        /// <summary>Mail i SMS vypne uživateli jeho řádek blacklistu, je-li blacklist zapnut.</summary>
        public bool MailNotificationEnabled { get { return UserNotificationEnabled && Zapnuto("gin_notifikace_mail") && !Blokovano("mail"); } }

        public bool SmsNotificationEnabled { get { return UserNotificationEnabled && Zapnuto("gin_notifikace_sms") && !Blokovano("sms"); } }

        public bool UserBlackListEnabled { get { return Zapnuto("gin_notifikace_blacklist"); } }

        /// <summary>Nastavená hodnota, jinak uložený kontakt.</summary>
        public string DefaultContact
        {
            get { return m_sDefaultContact ?? Server.GetUserSetting(UserProcess, "GIN_NOT", "kontakt"); }
            set { m_sDefaultContact = value; }
        }

        /// <summary>Výchozí kontakt, je-li mailem; jinak mail referenta.</summary>
        public string DefaultMailAddress { get { return Kontakt(s_oMail, "mail"); } }

        /// <summary>Výchozí kontakt, je-li telefonem; jinak mobil referenta.</summary>
        public string DefaultPhoneNumber { get { return Kontakt(s_oTelefon, "tel_mobil"); } }

        public bool IsValidContact(string input)
        {
            return input != null && (s_oMail.IsMatch(input) || s_oTelefon.IsMatch(input));
        }

        public void StoreContact(string contact)
        {
            Server.SetUserSetting(UserProcess, "GIN_NOT", "kontakt", contact);
            m_sDefaultContact = contact;
        }

        public void GetCurrentUserMailAddresses(out string mailRef, out string mailFun)
        {
            mailRef = Udaj("GINSREF", "ixs_ref", UserProcess.SessionInfo.IxsRef, "mail");
            mailFun = Udaj("GINSFUN", "ixs_fun", UserProcess.SessionInfo.IxsFun, "mail");
        }

        public UserBlackListDataTable GetUserBlackList(params GFilter<GUserBlackListFilter>[] filters)
        {
            UserBlackListDataTable table = GStore.Select(BlackList(), filters);
            table.AcceptChanges();
            return table;
        }

        /// <summary>Zapíše změněné řádky: nový a změněný přepíše řádek uživatele, smazaný jej odstraní.</summary>
        public void StoreUserBlackList(UserBlackListDataTable dataTable)
        {
            foreach (DataRow row in dataTable.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Unchanged))
            {
                if (row.RowState != DataRowState.Deleted)
                    GStore.Uloz(BlackList(), row, "ixs_ref");
                else
                    BlackList().Rows.Remove(GStore.Find(BlackList(), "ixs_ref", row["ixs_ref", DataRowVersion.Original]));
            }
        }

        private bool Zapnuto(string parametr)
        {
            return Server.GetDatabaseParameter(parametr, UserProcess)?.Trim() == "1";
        }

        private bool Blokovano(string column)
        {
            DataRow row = GStore.Find(BlackList(), "ixs_ref", UserProcess.SessionInfo.IxsRef);
            return UserBlackListEnabled && row != null && true.Equals(row[column]);
        }

        private string Kontakt(Regex platny, string column)
        {
            string kontakt = DefaultContact;
            return kontakt != null && platny.IsMatch(kontakt) ? kontakt : Udaj("GINSREF", "ixs_ref", UserProcess.SessionInfo.IxsRef, column);
        }

        private string Udaj(string table, string key, GString value, string column)
        {
            DataRow row = GStore.Find(Server.Table(table), key, value);
            return row != null && row.Table.Columns.Contains(column) ? GString.Parse(row[column]) : null;
        }

        private UserBlackListDataTable BlackList()
        {
            return Server.Table<UserBlackListDataTable>("GIN_NOT_BLACKLIST");
        }
    }

    /// <summary>Objednávky v GIN_NOT_POZADAVKY; uživatel relace (ixs_ref) vidí a mění své.</summary>
    [GSerializationName(NotificationOrdersSerializationName)]
    [GStoreTable("GIN_NOT_POZADAVKY", typeof(NotificationOrdersDataTable))]
    public class GNotificationOrdersLogic : GServerObject, IGNotificationOrders
    {
        public NotificationOrdersDataTable GetNotificationOrders(params GFilter<GNotificationOrdersFilter>[] filters)
        {
            return GStore.Select(Data(), filters, r => Vlastni((NotificationOrdersRow)r));
        }

        /// <summary>Přepíše vlastní objednávku téhož čísla; jinak přidá novou, bez čísla s dalším číslem.</summary>
        public void StoreNotificationOrder(NotificationOrdersRow row)
        {
            int dalsi = Data().Select(r => (int)r.por_cis_avi).DefaultIfEmpty().Max() + 1;
            NotificationOrdersRow stored = Najdi(row.por_cis_avi);
            if (stored == null)
                stored = Data().AddRow(row.ItemArray);
            else
                stored.ItemArray = row.ItemArray;
            stored.por_cis_avi = row.por_cis_avi.IsNull ? dalsi : row.por_cis_avi;
            stored.ixs_ref = UserProcess.SessionInfo.IxsRef;
        }

        /// <summary>Odstraní vlastní objednávku a pravidla s jejím číslem.</summary>
        public void RemoveNotificationOrder(GInt32 porCisAvi)
        {
            NotificationOrdersRow stored = Najdi(porCisAvi);
            if (stored == null)
                return;
            Data().Rows.Remove(stored);
            DataTable pravidla = Server.Table("GIN_NOT_POLOZKY");
            foreach (DataRow r in GStore.Where(pravidla, "por_cis_avi", porCisAvi))
                pravidla.Rows.Remove(r);
        }

        public bool NotificationOrderExists(GInt32 porCisAvi)
        {
            return Najdi(porCisAvi) != null;
        }

        private NotificationOrdersRow Najdi(GInt32 porCisAvi)
        {
            return porCisAvi.IsNull ? null : Data().FirstOrDefault(r => r.por_cis_avi == porCisAvi && Vlastni(r));
        }

        private bool Vlastni(NotificationOrdersRow row)
        {
            return row.ixs_ref == UserProcess.SessionInfo.IxsRef;
        }

        private NotificationOrdersDataTable Data()
        {
            return Server.Table<NotificationOrdersDataTable>("GIN_NOT_POZADAVKY");
        }
    }

    /// <summary>Pravidla v GIN_NOT_POLOZKY; pravidlo určuje objednávka, zpráva a událost.</summary>
    [GSerializationName(NotificationRulesSerializationName)]
    [GStoreTable("GIN_NOT_POLOZKY", typeof(NotificationRulesDataTable))]
    public class GNotificationRulesLogic : GServerObject, IGNotificationRules
    {
        public NotificationRulesDataTable GetNotificationRules(GString idUda, GInt32 porCisAvi)
        {
            return GStore.Copy(Data(), GStore.Where(Data(), "id_uda", idUda, "por_cis_avi", porCisAvi));
        }

        public void StoreNotificationRule(NotificationRulesRow row)
        {
            GStore.Uloz(Data(), row, "por_cis_avi", "id_uda", "id_aok");
        }

        public void RemoveNotificationRules(GInt32 porCisAvi)
        {
            foreach (DataRow r in GStore.Where(Data(), "por_cis_avi", porCisAvi))
                Data().Rows.Remove(r);
        }

        private NotificationRulesDataTable Data()
        {
            return Server.Table<NotificationRulesDataTable>("GIN_NOT_POLOZKY");
        }
    }

    /// <summary>Zástupné symboly v GIN_NOT_SYMBOLY, které plní volající.</summary>
    [GSerializationName(NotificationPlaceholdersSerializationName)]
    [GStoreTable("GIN_NOT_SYMBOLY", typeof(NotificationPlaceholdersDataTable))]
    public class GNotificationPlaceholdersLogic : GServerObject, IGNotificationPlaceholders
    {
        public NotificationPlaceholdersDataTable GetNotificationPlaceholders(GString idUda)
        {
            return GStore.Copy(Data(), GStore.Where(Data(), "id_uda", idUda));
        }

        public NotificationGroup GetPlaceholdersGroups(GString idUda)
        {
            return GetPlaceholdersGroups(idUda, true);
        }

        /// <summary>Skupiny symbolů zprávy; bez parametru ixp bez skupiny Document.</summary>
        public NotificationGroup GetPlaceholdersGroups(GString idUda, bool hasParameterIxp)
        {
            NotificationGroup groups = GetNotificationPlaceholders(idUda).Aggregate(NotificationGroup.None, (g, r) => g | r.skupina);
            return hasParameterIxp ? groups : groups & ~NotificationGroup.Document;
        }

        public bool ContainsPlaceholder(string text, NotificationGroup group)
        {
            return Data().Any(r => (r.skupina & group) != 0 && text.Contains(r.placeholder));
        }

        public string GetPlaceholder(EventProperty key)
        {
            return Data().Where(r => r.vlastnost == key).Select(r => (string)r.placeholder).FirstOrDefault();
        }

        private NotificationPlaceholdersDataTable Data()
        {
            return Server.Table<NotificationPlaceholdersDataTable>("GIN_NOT_SYMBOLY");
        }
    }

    /// <summary>Notifikace událostí v GIN_NOT_UDALOSTI; notifikaci určuje událost, hodnota a objednávka.</summary>
    [GSerializationName(EventNotificationsSerializationName)]
    [GStoreTable("GIN_NOT_UDALOSTI", typeof(EventNotificationsDataTable))]
    public class GEventNotificationsLogic : GServerObject, IGEventNotifications
    {
        public EventNotificationsDataTable GetEventNotifications(GInt16 idAok, GString hodnota)
        {
            return GStore.Copy(Data(), GStore.Where(Data(), "id_aok", idAok, "hodnota", hodnota));
        }

        public void StoreEventNotification(EventNotificationsRow row)
        {
            GStore.Uloz(Data(), row, "id_aok", "hodnota", "por_cis_avi");
        }

        private EventNotificationsDataTable Data()
        {
            return Server.Table<EventNotificationsDataTable>("GIN_NOT_UDALOSTI");
        }
    }
}
