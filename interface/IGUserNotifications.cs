/*
 * Covers notification settings: read-only switches for notifications, mail, SMS and the blacklist,
 * and a default contact with separate mail and phone defaults. It also validates and stores a
 * contact, reads the current user's mail addresses, and reads and stores blacklist rows.
 */
using System.Data;
using Telvovio.General;
using Telvovio.Gin.Interface.GUserNotificationsDataSet;

namespace Telvovio.Gin.Interface
{
    /// <summary>Povolení notifikací uživatele, jeho kontakt a blacklist.</summary>
    public interface IGUserNotifications
    {
        bool UserNotificationEnabled { get; }

        bool MailNotificationEnabled { get; }

        bool SmsNotificationEnabled { get; }

        bool UserBlackListEnabled { get; }

        /// <summary>
        /// The only settable property here; the mail and phone defaults are read-only.
        /// </summary>
        string DefaultContact { get; set; }

        string DefaultMailAddress { get; }

        string DefaultPhoneNumber { get; }

        bool IsValidContact(string input);

        void StoreContact(string contact);

        /// <summary>
        /// Returns both addresses, mailRef and mailFun, through out parameters in one call.
        /// </summary>
        void GetCurrentUserMailAddresses(out string mailRef, out string mailFun);

        UserBlackListDataTable GetUserBlackList(params GFilter<GUserBlackListFilter>[] filters);

        /// <summary>
        /// Takes the whole table, unlike the order and rule stores, which take one row.
        /// </summary>
        void StoreUserBlackList(UserBlackListDataTable dataTable);
    }

    public enum GUserBlackListFilter
    {
        IxsRef
    }
}

namespace Telvovio.Gin.Interface.GUserNotificationsDataSet
{
    /// <summary>Blacklist (GIN_NOT_BLACKLIST): uživatel ixs_ref nedostává notifikace mailem (mail), SMS (sms).</summary>
    public class UserBlackListDataTable : GDataTable<UserBlackListRow>
    {
    }

    public class UserBlackListRow : GDataRow
    {
        protected internal UserBlackListRow(DataRowBuilder builder) : base(builder) { }

        public GString ixs_ref { get { return Str(); } set { Set(value); } }
        public GBoolean mail { get { return Bool(); } set { Set(value); } }
        public GBoolean sms { get { return Bool(); } set { Set(value); } }
    }
}
