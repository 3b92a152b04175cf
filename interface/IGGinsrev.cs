/*
 * Declares one filtered listing of revisions, the FilGinsrev columns a filter can target, and the
 * dataset and row that carry ixs_rev, nazev, datum and aktivita.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Revize.</summary>
    public interface IGGinsrev
    {
        /// <summary>
        /// filters is a params array; a call with none passes an empty array.
        /// </summary>
        SeznamReviziDataSet SeznamRevizi(params GFilter<FilGinsrev>[] filters);
    }

    public enum FilGinsrev
    {
        /// <summary>
        /// Only ixs_rev and aktivita can be filtered. nazev and datum exist on the row but have no
        /// FilGinsrev member.
        /// </summary>
        ixs_rev,
        aktivita
    }

    public class SeznamReviziDataSet : GDataSet<SeznamReviziDataSet.SeznamReviziDataTable>
    {
        /// <summary>
        /// Wraps the table passed in; SeznamRevizi returns that base Table.
        /// </summary>
        public SeznamReviziDataSet(SeznamReviziDataTable table) : base(table) { }

        public SeznamReviziDataTable SeznamRevizi
        {
            get { return Table; }
        }

        public class SeznamReviziDataTable : GDataTable<SeznamReviziRow>
        {
        }

        public class SeznamReviziRow : GDataRow
        {
            protected internal SeznamReviziRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_rev { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// datum is a GDateTime, so it carries a time part as well as the date.
            /// </summary>
            public GDateTime datum { get { return DT(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }
}
