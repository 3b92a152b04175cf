/*
 * Declares reading and storing event notifications. It uses a typed table whose rows hold the
 * event code, its value, the order number and the event time.
 */
using System.Data;
using Telvovio.General;
using Telvovio.Gin.Interface.GUserNotificationsDataSet;

namespace Telvovio.Gin.Interface
{
    /// <summary>Notifikace událostí.</summary>
    public interface IGEventNotifications
    {
        /// <summary>
        /// idAok and hodnota correspond to the row's id_aok and hodnota columns.
        /// </summary>
        EventNotificationsDataTable GetEventNotifications(GInt16 idAok, GString hodnota);

        /// <summary>Vloží nebo přepíše notifikaci téže události a objednávky.</summary>
        void StoreEventNotification(EventNotificationsRow row);
    }
}

namespace Telvovio.Gin.Interface.GUserNotificationsDataSet
{
    /// <summary>Notifikace (GIN_NOT_UDALOSTI) události id_aok s hodnotou pro objednávku por_cis_avi.</summary>
    public class EventNotificationsDataTable : GDataTable<EventNotificationsRow>
    {
    }

    public class EventNotificationsRow : GDataRow
    {
        protected internal EventNotificationsRow(DataRowBuilder builder) : base(builder) { }

        public GInt16 id_aok { get { return I16(); } set { Set(value); } }
        public GString hodnota { get { return Str(); } set { Set(value); } }
        public GInt32 por_cis_avi { get { return I32(); } set { Set(value); } }
        /// <summary>
        /// dat_udalosti is a DateTime column that is parsed into a GDateTime on each access.
        /// </summary>
        public GDateTime dat_udalosti { get { return DT(); } set { Set(value); } }
    }
}
