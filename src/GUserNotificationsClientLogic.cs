using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.Gin.Interface.GUserNotificationsDataSet;
using System.Reflection;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client-side facade for user notifications. Each of the five service proxies is created
    /// lazily on first use and reused for the life of this object, so a caller that never touches
    /// one never pays for creating it.
    /// </summary>
    public class GUserNotificationsClientLogic : GAppLogicClient, IGObject
    {
        public GUserNotificationsClientLogic(GUserProcess userProcess)
            : base(userProcess)
        {
        }

        #region - Instanc applogic i datových služeb -

        /// <summary>
        /// Stay null until the matching property first runs. Read them only through the properties,
        /// because a direct read can see null.
        /// </summary>
        private IGNotificationOrders m_oNotificationOrders;
        private IGNotificationRules m_oNotificationRules;
        private IGNotificationPlaceholders m_oNotificationPlaceholders;
        private IGEventNotifications m_oEventNotifications;
        private IGUserNotifications m_oUserNotifications;

        private IGNotificationOrders NotificationOrders
        {
            get
            {
                // The check and assignment are not locked, so two threads on the first call may
                // each create a proxy. The last assignment wins.
                if (m_oNotificationOrders == null)
                {
                    // The 'as' cast yields null both when creation returns nothing and when it
                    // returns an object of another type. Both cases end in the exception below.
                    m_oNotificationOrders =
                        UserProcess.CreateObject(GUserNotificationsCommon.NotificationOrdersSerializationName,
                                                 typeof(IGNotificationOrders), true) as IGNotificationOrders;

                    if (m_oNotificationOrders == null)
                    {
                        // The error code 23200028 identifies the orders service. Each proxy
                        // property throws its own code, so the failing service can be told apart.
                        throw new GException(23200028, ThisAssembly);
                    }
                }
                // A failed creation leaves the field null, so the next access tries again instead
                // of caching the failure.
                return m_oNotificationOrders;
            }
        }
        private IGNotificationRules NotificationRules
        {
            get
            {
                if (m_oNotificationRules == null)
                {
                    // Same lazy pattern as NotificationOrders. A failure here throws 23200029.
                    m_oNotificationRules =
                        UserProcess.CreateObject(GUserNotificationsCommon.NotificationRulesSerializationName,
                                                 typeof(IGNotificationRules), true) as IGNotificationRules;

                    if (m_oNotificationRules == null)
                    {
                        throw new GException(23200029, ThisAssembly);
                    }
                }
                return m_oNotificationRules;
            }
        }
        private IGNotificationPlaceholders NotificationPlaceholders
        {
            get
            {
                if (m_oNotificationPlaceholders == null)
                {
                    // Same lazy pattern. A failure here throws 23200030.
                    m_oNotificationPlaceholders =
                        UserProcess.CreateObject(GUserNotificationsCommon.NotificationPlaceholdersSerializationName,
                                                 typeof(IGNotificationPlaceholders), true) as IGNotificationPlaceholders;

                    if (m_oNotificationPlaceholders == null)
                    {
                        throw new GException(23200030, ThisAssembly);
                    }
                }
                return m_oNotificationPlaceholders;
            }
        }
        private IGEventNotifications EventNotifications
        {
            get
            {
                if (m_oEventNotifications == null)
                {
                    // Same lazy pattern. A failure here throws 23200031.
                    m_oEventNotifications =
                        UserProcess.CreateObject(GUserNotificationsCommon.EventNotificationsSerializationName,
                                                 typeof(IGEventNotifications), true) as IGEventNotifications;

                    if (m_oEventNotifications == null)
                    {
                        throw new GException(23200031, ThisAssembly);
                    }
                }
                return m_oEventNotifications;
            }
        }
        private IGUserNotifications UserNotifications
        {
            get
            {
                if (m_oUserNotifications == null)
                {
                    // Same lazy pattern. A failure here throws 23200032. All the flag and contact
                    // properties below go through this proxy.
                    m_oUserNotifications =
                        UserProcess.CreateObject(GUserNotificationsCommon.UserNotificationsSerializationName,
                                                 typeof(IGUserNotifications), true) as IGUserNotifications;

                    if (m_oUserNotifications == null)
                    {
                        throw new GException(23200032, ThisAssembly);
                    }
                }
                return m_oUserNotifications;
            }
        }
        /// <summary>
        /// Passed to GException with each code, presumably so the message can be looked up in this
        /// assembly's resources.
        /// </summary>
        private static Assembly ThisAssembly
        {
            get
            {
                return typeof(GUserNotificationsClientLogic).Assembly;
            }
        }

        #endregion

        /// <summary>
        /// Příznak, zda má uživatel povoleno prijimat notifikace
        /// </summary>
        public bool UserNotificationEnabled
        {
            get
            {
                // Each read goes to the service proxy. Nothing is cached on this side, so repeated
                // reads may each cost a call.
                return UserNotifications.UserNotificationEnabled;
            }
        }

        /// <summary>
        /// Příznak, zda má uživatel povoleno prijimat notifikace mailem
        /// </summary>
        public bool MailNotificationEnabled
        {
            get
            {
                return UserNotifications.MailNotificationEnabled;
            }
        }

        /// <summary>
        /// Přiznak zda je zapnuty blacklist e-mailovych a SMS notifikaci
        /// </summary>
        public bool UserBlackListEnabled
        {
            get
            {
                return UserNotifications.UserBlackListEnabled;
            }
        }

        /// <summary>
        /// Příznak, zda má uživatel povoleno prijimat notifikace SMS
        /// </summary>
        public bool SmsNotificationEnabled
        {
            get
            {
                return UserNotifications.SmsNotificationEnabled;
            }
        }

        /// <summary>
        /// Uložený výchozí kontakt (e-mail nebo telefonni cislo)
        /// </summary>
        public string DefaultContact
        {
            get
            {
                return UserNotifications.DefaultContact;
            }
            set
            {
                // The setter only forwards the value. Use StoreContact to store the contact in the
                // profile.
                UserNotifications.DefaultContact = value;
            }
        }

        /// <summary>
        /// Uložený defaultní e-mail uživatele (i referenta)
        /// </summary>
        public string DefaultMailAddress
        {
            get
            {
                return UserNotifications.DefaultMailAddress;
            }
        }

        /// <summary>
        /// Výchozí telefonni cislo
        /// </summary>
        public string DefaultPhoneNumber
        {
            get
            {
                return UserNotifications.DefaultPhoneNumber;
            }
        }

        /// <summary>
        /// kontroluje zda je validni adresa nebo telefonní číslo
        /// </summary>
        /// <param name="input">Vstupní kontakt (e-mail nebo telefonni cislo)</param>
        /// <returns>true validni</returns>
        public bool IsValidContact(string input)
        {
            // The validation rules live behind the proxy. This method adds no checks of its own
            // and passes null through unchanged.
            return UserNotifications.IsValidContact(input);
        }

        /// <summary>
        /// ukládá kontakt (e-mail nebo telefonni cislo) do profilu
        /// </summary>
        /// <param name="contact">Uložený výchozí kontakt (e-mail nebo telefonni cislo)</param>
        public void StoreContact(string contact)
        {
            UserNotifications.StoreContact(contact);
        }

        /// <summary>
        /// Seznam odběrů k dané datové zprávě pro přihlášeného uživatele
        /// </summary>
        /// <param name="filters">Omezovací parametry</param>
        public NotificationOrdersDataTable GetNotificationOrders(params GFilter<GNotificationOrdersFilter>[] filters)
        {
            // With no filters, an empty array is forwarded, not null, because of params.
            return NotificationOrders.GetNotificationOrders(filters);
        }

        /// <summary>
        /// Uložení dat do tabulky GIN_NOT_POREADAVKY
        /// </summary>
        /// <param name="row">Popisovač záznamu datové tabulky</param>
        public void StoreNotificationOrder(NotificationOrdersRow row)
        {
            NotificationOrders.StoreNotificationOrder(row);
        }

        /// <summary>
        /// Odstranění objednávky notifikace a vázaných pravidel
        /// </summary>
        /// <param name="porCisAvi">Pořadové číslo</param>
        public void RemoveNotificationOrder(GInt32 porCisAvi)
        {
            // Per its summary, this also removes the bound rules. Any cascade happens behind the
            // proxy, not here.
            NotificationOrders.RemoveNotificationOrder(porCisAvi);
        }

        /// <summary>
        /// Existence objednávky pro konkrétní uživatele (login)
        /// </summary>
        /// <param name="porCisAvi">Pořadové číslo</param>
        public bool NotificationOrderExists(GInt32 porCisAvi)
        {
            return NotificationOrders.NotificationOrderExists(porCisAvi);
        }

        /// <summary>
        /// Seznam pravidel notifikací k dané datové zprávě
        /// </summary>
        /// <param name="idUda">ID datové zprávy</param>
        /// <param name="porCisAvi">Pořadové číslo</param>
        public NotificationRulesDataTable GetNotificationRules(GString idUda, GInt32 porCisAvi)
        {
            return NotificationRules.GetNotificationRules(idUda, porCisAvi);
        }

        /// <summary>
        /// Uložení dat do tabulky GIN_NOT_POLOZKY
        /// </summary>
        /// <param name="row">Popisovač záznamu datové tabulky</param>
        public void StoreNotificationRule(NotificationRulesRow row)
        {
            NotificationRules.StoreNotificationRule(row);
        }

        /// <summary>
        /// Odstranění vsech pravidel podle nadřazené objednávky, ktera definuje zdroj
        /// </summary>
        public void RemoveNotificationRules(GInt32 porCisAvi)
        {
            // Removes every rule under the given order number, not a single rule.
            NotificationRules.RemoveNotificationRules(porCisAvi);
        }

        /// <summary>
        /// Nacte seznam polozek pro pouziti v predmetu, nebo tele mailu
        /// </summary>
        /// <param name="idUda">ID ZEM datové zprávy</param>
        public NotificationPlaceholdersDataTable GetNotificationPlaceholders(GString idUda)
        {
            return NotificationPlaceholders.GetNotificationPlaceholders(idUda);
        }
        /// <summary>
        /// Získá skupiny
        /// </summary>
        /// <param name="idUda">ID ZEM datové zprávy</param>
        public GUserNotificationsCommon.NotificationGroup GetPlaceholdersGroups(GString idUda)
        {
            return NotificationPlaceholders.GetPlaceholdersGroups(idUda);
        }
        /// <summary>
        /// An overload that passes hasParameterIxp through. The single-argument version leaves that
        /// choice to the service.
        /// </summary>
        public GUserNotificationsCommon.NotificationGroup GetPlaceholdersGroups(GString idUda,bool hasParameterIxp)
        {
            return NotificationPlaceholders.GetPlaceholdersGroups(idUda,hasParameterIxp);
        }

        /// <summary>
        /// zkontroluje, zda text obsahuje placeholder podle dané skupiny
        /// </summary>
        public bool ContainsPlaceholder(string text, GUserNotificationsCommon.NotificationGroup group)
        {
            return NotificationPlaceholders.ContainsPlaceholder(text, group);
        }

        /// <summary>
        /// Vrati placeholder pro danou vlastnost
        /// </summary>
        /// <param name="key">Vlastnost</param>
        public string GetPlaceholder(GUserNotificationsCommon.EventProperty key)
        {
            return NotificationPlaceholders.GetPlaceholder(key);
        }

        /// <summary>
        /// Seznam eventů a rulů
        /// </summary>
        /// <param name="idAok">ID událostí</param>
        /// <param name="hodnota">Hodnota</param>
        public EventNotificationsDataTable GetEventNotifications(GInt16 idAok, GString hodnota)
        {
            return EventNotifications.GetEventNotifications(idAok, hodnota);
        }

        /// <summary>
        /// upsertne event
        /// </summary>
        public void StoreEventNotification(EventNotificationsRow row)
        {
            EventNotifications.StoreEventNotification(row);
        }

        /// <summary>
        /// Získá výchozí emailové adresy uživatele
        /// </summary>
        public void GetCurrentUserMailAddresses(out string mailRef, out string mailFun)
        {
            // Both out values come straight from the service. They may be null or empty if the
            // user has no address set.
            UserNotifications.GetCurrentUserMailAddresses(out mailRef, out mailFun);
        }

        /// <summary>
        /// Seznam blacklistovaných uživatelů pro admina
        /// </summary>
        /// <param name="filters">Omezovací parametry</param>
        public UserBlackListDataTable GetUserBlackList(params GFilter<GUserBlackListFilter>[] filters)
        {
            // With no filters, an empty array is forwarded.
            return UserNotifications.GetUserBlackList(filters);
        }

        /// <summary>
        /// Uložení nastavení pro blacklisted uživatele
        /// </summary>
        /// <param name="dataTable">Datová tabulka s nastavením</param>
        public void StoreUserBlackList(UserBlackListDataTable dataTable)
        {
            // The whole table is sent in one call. Which rows get written depends on the service.
            UserNotifications.StoreUserBlackList(dataTable);
        }
    }
}
