/*
 * Looks up placeholder symbols for a message id_uda: the full table, the NotificationGroup for
 * that message, whether some text holds a group's placeholder, and the symbol for one
 * EventProperty. The using static line brings NotificationGroup and EventProperty in from
 * GUserNotificationsCommon without qualification.
 */
using System.Data;
using Telvovio.General;
using Telvovio.Gin.Interface.GUserNotificationsDataSet;
using static Telvovio.Gin.Interface.GUserNotificationsCommon;

namespace Telvovio.Gin.Interface
{
    /// <summary>Zástupné symboly pro předmět a text notifikace.</summary>
    public interface IGNotificationPlaceholders
    {
        NotificationPlaceholdersDataTable GetNotificationPlaceholders(GString idUda);

        NotificationGroup GetPlaceholdersGroups(GString idUda);

        NotificationGroup GetPlaceholdersGroups(GString idUda, bool hasParameterIxp);

        bool ContainsPlaceholder(string text, NotificationGroup group);

        /// <summary>
        /// Takes an EventProperty, the same type as a row's vlastnost, and returns the symbol as a
        /// plain string.
        /// </summary>
        string GetPlaceholder(EventProperty key);
    }
}

namespace Telvovio.Gin.Interface.GUserNotificationsDataSet
{
    /// <summary>Zástupné symboly (GIN_NOT_SYMBOLY) zprávy id_uda: symbol vlastnosti ve skupině.</summary>
    public class NotificationPlaceholdersDataTable : GDataTable<NotificationPlaceholdersRow>
    {
    }

    public class NotificationPlaceholdersRow : GDataRow
    {
        protected internal NotificationPlaceholdersRow(DataRowBuilder builder) : base(builder) { }

        public GString id_uda { get { return Str(); } set { Set(value); } }
        public GString placeholder { get { return Str(); } set { Set(value); } }
        /// <summary>
        /// These two columns are read with Get&lt;T&gt;() as enum types rather than through Str()
        /// or I16().
        /// </summary>
        public EventProperty vlastnost { get { return Get<EventProperty>(); } set { Set(value); } }
        public NotificationGroup skupina { get { return Get<NotificationGroup>(); } set { Set(value); } }
    }
}
