/*
 * Exercises GUserNotificationsClientLogic against the in-memory server of Prostredi: rows are
 * seeded with AddRow and read back through the logic object. The constructor seeds one GINSREF row
 * and one GINSFUN row before the logic object is created, and these supply the default contacts.
 * The tests expect the logic to read configuration and rows from p.Server on each call, so AddRow
 * calls and direct edits of Rows made later in a test still take effect. Each fact covers one
 * area: switches and the blacklist, contacts, orders with their rules, rules alone, placeholders,
 * event notifications and blacklist edits.
 */
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Telvovio.Gin.Interface.GUserNotificationsDataSet;
using Xunit;
using static Telvovio.Gin.Interface.GUserNotificationsCommon;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>GUserNotificationsClientLogic: permissions, contacts, orders, rules, placeholders, event notifications and the blacklist.</summary>
    public class NotifikaceTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each fact, so every test gets its own
        /// server and no rows carry over between tests.
        /// </summary>
        private readonly Prostredi p = new Prostredi();
        /// <summary>
        /// Created in the constructor after the seed rows exist. Kontakt_VychoziUlozenyAPlatny
        /// builds a second instance on the same process, which shows that a stored contact is read
        /// back through the process and not kept in this object.
        /// </summary>
        private readonly GUserNotificationsClientLogic notifikace;

        public NotifikaceTests()
        {
            // The mail and mobile here are what DefaultMailAddress and DefaultPhoneNumber return
            // while no contact has been stored. The keys match the reference and function
            // identifiers that the signing tests see as the current IxsRef and IxsFun.
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF000000001", mail = "ref@urad.cz", tel_mobil = "+420777111222" });
            // This mail is what GetCurrentUserMailAddresses returns as its second address.
            p.Server.AddRow("GINSFUN", new { ixs_fun = "FUN000000001", mail = "podatelna@urad.cz" });
            notifikace = new GUserNotificationsClientLogic(p.Proces);
        }

        /// <summary>
        /// Stores a one-row UserBlackListDataTable for a reference. The mail and sms flags are the
        /// channels that the row switches off once gin_notifikace_blacklist is on.
        /// </summary>
        private void BlackList(string ixsRef, bool mail, bool sms)
        {
            UserBlackListDataTable t = new UserBlackListDataTable();
            t.AddRow(ixsRef, mail, sms);
            notifikace.StoreUserBlackList(t);
        }

        [Fact]
        public void Povoleni_ZParametruABlacklistu()
        {
            // All three switches are on, but gin_notifikace_blacklist is still absent, so the
            // blacklist row stored next has no effect yet and all three channels report enabled.
            foreach (string parametr in new[] { "gin_notifikace", "gin_notifikace_mail", "gin_notifikace_sms" })
                p.Server.AddRow("GINTCFG", new { parametr, config = "1" });
            BlackList("REF000000001", true, false);
            Assert.Equal(new[] { true, true, true, false }, new[] { notifikace.UserNotificationEnabled, notifikace.MailNotificationEnabled, notifikace.SmsNotificationEnabled, notifikace.UserBlackListEnabled });
            // Once gin_notifikace_blacklist is on, the row whose mail flag is true turns mail off
            // for REF000000001. Its sms flag is false, so sms stays on.
            p.Server.AddRow("GINTCFG", new { parametr = "gin_notifikace_blacklist", config = "1" });
            Assert.Equal(new[] { true, false, true }, new[] { notifikace.UserBlackListEnabled, notifikace.MailNotificationEnabled, notifikace.SmsNotificationEnabled });
            // Row 0 is gin_notifikace, the first row added. Setting it to 0 turns off user
            // notification as a whole, and sms with it, even though gin_notifikace_sms is still 1.
            p.Server.Table("GINTCFG").Rows[0]["config"] = "0";
            Assert.Equal(new[] { false, false }, new[] { notifikace.UserNotificationEnabled, notifikace.SmsNotificationEnabled });
        }

        [Fact]
        public void Kontakt_VychoziUlozenyAPlatny()
        {
            // Only the complete mail address and the number with a country prefix pass. A mail
            // without a domain suffix, a five-digit number and null are all rejected.
            Assert.Equal(new[] { true, true, false, false, false }, new[] { "a@b.cz", "+420777123456", "a@b", "12345", null }.Select(notifikace.IsValidContact));
            Assert.Equal(("ref@urad.cz", "+420777111222"), (notifikace.DefaultMailAddress, notifikace.DefaultPhoneNumber));
            // The stored contact is a mail address, so the new instance reports it both as
            // DefaultContact and as DefaultMailAddress, while the phone keeps the GINSREF value.
            notifikace.StoreContact("ja@doma.cz");
            GUserNotificationsClientLogic jina = new GUserNotificationsClientLogic(p.Proces);
            Assert.Equal(("ja@doma.cz", "ja@doma.cz", "+420777111222"), (jina.DefaultContact, jina.DefaultMailAddress, jina.DefaultPhoneNumber));
            // Setting a bare number moves the override to the phone side. Mail falls back to
            // GINSREF, and the phone is returned exactly as given, with no prefix added.
            jina.DefaultContact = "777000111";
            Assert.Equal(("ref@urad.cz", "777000111"), (jina.DefaultMailAddress, jina.DefaultPhoneNumber));
            string mailRef, mailFun;
            // The two out values come separately: the first from GINSREF and the second from
            // GINSFUN.
            notifikace.GetCurrentUserMailAddresses(out mailRef, out mailFun);
            Assert.Equal(("ref@urad.cz", "podatelna@urad.cz"), (mailRef, mailFun));
        }

        [Fact]
        public void Objednavka_UlozenaAOdstranenaSPravidly()
        {
            // por_cis_avi is left unset. Storing the same row object twice creates two orders,
            // numbered 1 and 2.
            NotificationOrdersRow objednavka = new NotificationOrdersDataTable().NewTypedRow();
            objednavka.id_uda = "UDA1";
            objednavka.kontakt = "ja@doma.cz";
            notifikace.StoreNotificationOrder(objednavka);
            notifikace.StoreNotificationOrder(objednavka);
            // This order belongs to another reference but has the same id_uda. The UDA1 filter
            // leaves it out and NotificationOrderExists(3) is false, so both only see the current
            // reference's orders.
            p.Server.AddRow("GIN_NOT_POZADAVKY", new { por_cis_avi = 3, ixs_ref = "REF000000002", id_uda = "UDA1" });
            Assert.Equal(new[] { 1, 2 }, notifikace.GetNotificationOrders(new GFilter<GNotificationOrdersFilter>(GNotificationOrdersFilter.IdUda, new GString("UDA1"))).Select(o => (int)o.por_cis_avi));
            // Storing an order that was read back updates it in place. The list still holds two
            // rows, and only order 2 gains the subject; order 1 has none, so its text ends after
            // the space.
            NotificationOrdersRow ulozena = notifikace.GetNotificationOrders(new GFilter<GNotificationOrdersFilter>(GNotificationOrdersFilter.PorCisAvi, new GInt32(2)))[0];
            ulozena.predmet = "Nová zpráva";
            notifikace.StoreNotificationOrder(ulozena);
            Assert.Equal(new[] { "1 ", "2 Nová zpráva" }, notifikace.GetNotificationOrders().Select(o => o.por_cis_avi + " " + (string)o.predmet));
            Assert.Equal(new[] { true, false }, new[] { notifikace.NotificationOrderExists(2), notifikace.NotificationOrderExists(3) });
            // Order 2 gets a rule row. RemoveNotificationOrder removes the rule together with the
            // order, as the empty GetNotificationRules result shows.
            p.Server.AddRow("GIN_NOT_POLOZKY", new { por_cis_avi = 2, id_uda = "UDA1", id_aok = 5 });
            notifikace.RemoveNotificationOrder(2);
            Assert.False(notifikace.NotificationOrderExists(2));
            Assert.Empty(notifikace.GetNotificationRules("UDA1", 2).Rows);
        }

        [Fact]
        public void Pravidla_PrepsanaAOdstranena()
        {
            NotificationRulesDataTable t = new NotificationRulesDataTable();
            // Rules are keyed by order number and id_aok. The third tuple repeats (1, 5) and
            // replaces the value a with c, so order 1 ends with 5 c and 6 b, while (2, 5) stays a
            // separate rule.
            foreach (var (por, aok, hodnota) in new[] { (1, 5, "a"), (1, 6, "b"), (1, 5, "c"), (2, 5, "d") })
                notifikace.StoreNotificationRule(t.AddRow(por, "UDA1", aok, hodnota));
            Assert.Equal(new[] { "5 c", "6 b" }, notifikace.GetNotificationRules("UDA1", 1).Select(r => r.id_aok + " " + (string)r.hodnota));
            // Takes only the order number. It clears the rules of order 1 and leaves the single
            // rule of order 2.
            notifikace.RemoveNotificationRules(1);
            Assert.Empty(notifikace.GetNotificationRules("UDA1", 1).Rows);
            Assert.Single(notifikace.GetNotificationRules("UDA1", 2).Rows);
        }

        [Fact]
        public void ZastupneSymboly_SkupinyAHledani()
        {
            // Each placeholder row ties an id_uda to the event property the placeholder stands for
            // and to the group it belongs to.
            p.Server.AddRow("GIN_NOT_SYMBOLY", new { id_uda = "UDA1", placeholder = "#PREDMET#", vlastnost = EventProperty.Subject, skupina = NotificationGroup.Common });
            p.Server.AddRow("GIN_NOT_SYMBOLY", new { id_uda = "UDA1", placeholder = "#CJ#", vlastnost = EventProperty.DocumentNumber, skupina = NotificationGroup.Document });
            Assert.Equal(new[] { "#PREDMET#", "#CJ#" }, notifikace.GetNotificationPlaceholders("UDA1").Select(s => (string)s.placeholder));
            // With no second argument the groups of all the id_uda's placeholders are ORed
            // together. With false only Common remains, and an id_uda with no placeholders gives
            // None.
            Assert.Equal(new[] { NotificationGroup.Common | NotificationGroup.Document, NotificationGroup.Common, NotificationGroup.None },
                new[] { notifikace.GetPlaceholdersGroups("UDA1"), notifikace.GetPlaceholdersGroups("UDA1", false), notifikace.GetPlaceholdersGroups("UDA2") });
            // The text is matched only against placeholders of the requested group. #CJ# belongs
            // to Document, so the same text does not match when Common is requested.
            Assert.Equal(new[] { true, false }, new[] { notifikace.ContainsPlaceholder("Věc: #CJ#", NotificationGroup.Document), notifikace.ContainsPlaceholder("Věc: #CJ#", NotificationGroup.Common) });
            // The reverse lookup returns the placeholder text for an event property.
            Assert.Equal("#CJ#", notifikace.GetPlaceholder(EventProperty.DocumentNumber));
        }

        [Fact]
        public void NotifikaceUdalosti_Upsert()
        {
            // The first two columns act as the key. The third call repeats 5 and DOK1, so it
            // replaces that row's date instead of adding a row, and Single finds exactly one DOK1
            // row carrying the new year.
            EventNotificationsDataTable t = new EventNotificationsDataTable();
            notifikace.StoreEventNotification(t.AddRow(5, "DOK1", 1, null));
            notifikace.StoreEventNotification(t.AddRow(5, "DOK2", 1, null));
            notifikace.StoreEventNotification(t.AddRow(5, "DOK1", 1, new GDateTime(new System.DateTime(2025, 1, 2))));
            EventNotificationsRow udalost = notifikace.GetEventNotifications(5, "DOK1").Single();
            Assert.Equal(2025, udalost.dat_udalosti.Value.Year);
        }

        [Fact]
        public void BlackList_ZmenyASmazani()
        {
            // Rows come back in the order they were stored, so index 0 is REF1 and index 1 is
            // REF2.
            BlackList("REF1", true, false);
            BlackList("REF2", false, true);
            UserBlackListDataTable seznam = notifikace.GetUserBlackList();
            seznam[0].sms = true;
            seznam[1].Delete();
            // A single call saves the edited table: the changed row is updated and the deleted row
            // is removed.
            notifikace.StoreUserBlackList(seznam);
            Assert.Equal(new[] { "REF1 True True" }, notifikace.GetUserBlackList().Select(r => r.ixs_ref + " " + r.mail + " " + r.sms));
            // The filter by the deleted reference returns nothing, which shows that the delete
            // reached the server and not only the returned table.
            Assert.Empty(notifikace.GetUserBlackList(new GFilter<GUserBlackListFilter>(GUserBlackListFilter.IxsRef, new GString("REF2"))).Rows);
        }
    }
}
