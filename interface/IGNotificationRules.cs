/*
 * Reads, stores and removes rules of a notification order. A rule row ties por_cis_avi and id_uda
 * to an event id_aok with a text hodnota.
 */
using System.Data;
using Telvovio.General;
using Telvovio.Gin.Interface.GUserNotificationsDataSet;

namespace Telvovio.Gin.Interface
{
    /// <summary>Pravidla objednávek notifikací.</summary>
    public interface IGNotificationRules
    {
        /// <summary>
        /// Reading takes idUda and porCisAvi together, whereas RemoveNotificationRules takes only
        /// porCisAvi.
        /// </summary>
        NotificationRulesDataTable GetNotificationRules(GString idUda, GInt32 porCisAvi);

        /// <summary>
        /// Stores one rule row per call, like StoreNotificationOrder.
        /// </summary>
        void StoreNotificationRule(NotificationRulesRow row);

        void RemoveNotificationRules(GInt32 porCisAvi);
    }
}

namespace Telvovio.Gin.Interface.GUserNotificationsDataSet
{
    /// <summary>Pravidla (GIN_NOT_POLOZKY): událost id_aok s hodnotou pro objednávku por_cis_avi.</summary>
    public class NotificationRulesDataTable : GDataTable<NotificationRulesRow>
    {
    }

    public class NotificationRulesRow : GDataRow
    {
        protected internal NotificationRulesRow(DataRowBuilder builder) : base(builder) { }

        public GInt32 por_cis_avi { get { return I32(); } set { Set(value); } }
        public GString id_uda { get { return Str(); } set { Set(value); } }
        public GInt16 id_aok { get { return I16(); } set { Set(value); } }
        public GString hodnota { get { return Str(); } set { Set(value); } }
    }
}
