using System;

namespace Telvovio.Gin.Interface
{
    /// <summary>Notifikace uživatelů: jména serverových objektů, skupiny zástupných symbolů a vlastnosti událostí.</summary>
    public static class GUserNotificationsCommon
    {
        public const string NotificationOrdersSerializationName = "NotificationOrders";
        public const string NotificationRulesSerializationName = "NotificationRules";
        public const string NotificationPlaceholdersSerializationName = "NotificationPlaceholders";
        public const string EventNotificationsSerializationName = "EventNotifications";
        public const string UserNotificationsSerializationName = "UserNotifications";

        /// <summary>Skupiny zástupných symbolů; Document jsou symboly dokumentu (parametr ixp).</summary>
        [Flags]
        public enum NotificationGroup
        {
            None = 0,
            Common = 1,
            Document = 2
        }

        /// <summary>Vlastnost události, za kterou stojí zástupný symbol.</summary>
        public enum EventProperty
        {
            Subject,
            DocumentNumber
        }
    }
}
