/*
 * Declares reading the messages shown to a referent and confirming them as read.
 * SeznamZpravKZobrazeni filters by referent, faze and url, and its flag decides whether confirmed
 * messages are included. PotvrdPrecteniZprav then takes the id_msg values of the rows that were
 * shown.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Zprávy pro uživatele a potvrzení jejich přečtení.</summary>
    public interface IGGinsmsg
    {
        /// <summary>Zprávy fáze a adresy; potvrzené jen když potvrzene.</summary>
        SeznamZpravDataSet SeznamZpravKZobrazeni(GString ixsRef, GString faze, GString url, bool potvrzene);

        /// <summary>
        /// idMsgs is a params array, so ids can be passed one by one; with none the array is empty.
        /// </summary>
        void PotvrdPrecteniZprav(GString ixsRef, params GInt32[] idMsgs);
    }

    /// <summary>
    /// Declares no constructor; SeznamZprav returns the base Table.
    /// </summary>
    public class SeznamZpravDataSet : GDataSet<SeznamZpravDataSet.SeznamZpravDataTable>
    {
        public SeznamZpravDataTable SeznamZprav { get { return Table; } }

        public class SeznamZpravDataTable : GDataTable<SeznamZpravRow> { }

        /// <summary>Zpráva; prázdná fáze nebo adresa platí všude.</summary>
        public class SeznamZpravRow : GDataRow
        {
            protected internal SeznamZpravRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// id_msg is a GInt32, the same type PotvrdPrecteniZprav takes, so values pass straight
            /// from a row into the confirmation call.
            /// </summary>
            public GInt32 id_msg { get { return I32(); } set { Set(value); } }
            public GString faze { get { return Str(); } set { Set(value); } }
            public GString url { get { return Str(); } set { Set(value); } }
            public GString zprava { get { return Str(); } set { Set(value); } }
        }
    }
}
