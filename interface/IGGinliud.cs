/*
 * Declares a query that returns one row per calendar day with a count for a date range, carried in
 * a data set holding a single table.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Rozpad datových zpráv do kalendářních dnů.</summary>
    public interface IGGinliud
    {
        SeznamGinliudDataSet.SeznamGinliudDataTable SeznamGinliud(GDateTime odDatumu, GDateTime doDatumu);
    }

    public class SeznamGinliudDataSet : GDataSet<SeznamGinliudDataSet.SeznamGinliudDataTable>
    {
        public SeznamGinliudDataTable SeznamGinliud
        {
            get { return Table; }
        }

        public class SeznamGinliudDataTable : GDataTable<SeznamGinliudRow>
        {
        }

        public class SeznamGinliudRow : GDataRow
        {
            protected internal SeznamGinliudRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// datum is a date without a time part, matching the per-day split.
            /// </summary>
            public GDate datum { get { return Date(); } set { Set(value); } }
            public GInt32 pocet { get { return I32(); } set { Set(value); } }
        }
    }
}
