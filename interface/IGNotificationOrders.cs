/*
 * Reads, stores, removes and checks notification orders keyed by the GInt32 porCisAvi; each row
 * holds ixs_ref, id_uda, a contact and a subject. The row and table types live in the
 * GUserNotificationsDataSet namespace rather than inside a dataset class. NotificationRulesRow
 * links to an order through the same por_cis_avi.
 */
using System.Data;
using Telvovio.General;
using Telvovio.Gin.Interface.GUserNotificationsDataSet;

namespace Telvovio.Gin.Interface
{
    /// <summary>Objednávky notifikací přihlášeného uživatele.</summary>
    public interface IGNotificationOrders
    {
        NotificationOrdersDataTable GetNotificationOrders(params GFilter<GNotificationOrdersFilter>[] filters);

        /// <summary>
        /// Takes a single row rather than a table, so each order is stored by its own call.
        /// </summary>
        void StoreNotificationOrder(NotificationOrdersRow row);

        /// <summary>Odstraní objednávku i její pravidla.</summary>
        void RemoveNotificationOrder(GInt32 porCisAvi);

        bool NotificationOrderExists(GInt32 porCisAvi);
    }

    /// <summary>
    /// Orders can be filtered only by por_cis_avi or id_uda.
    /// </summary>
    public enum GNotificationOrdersFilter
    {
        PorCisAvi,
        IdUda
    }
}

namespace Telvovio.Gin.Interface.GUserNotificationsDataSet
{
    /// <summary>Objednávky (GIN_NOT_POZADAVKY); nová objednávka bez por_cis_avi dostane další číslo.</summary>
    public class NotificationOrdersDataTable : GDataTable<NotificationOrdersRow>
    {
    }

    public class NotificationOrdersRow : GDataRow
    {
        protected internal NotificationOrdersRow(DataRowBuilder builder) : base(builder) { }

        public GInt32 por_cis_avi { get { return I32(); } set { Set(value); } }
        public GString ixs_ref { get { return Str(); } set { Set(value); } }
        public GString id_uda { get { return Str(); } set { Set(value); } }
        public GString kontakt { get { return Str(); } set { Set(value); } }
        public GString predmet { get { return Str(); } set { Set(value); } }
    }
}
