/*
 * Declares postal-code lookups by obec: the list of psc rows for one obec, and a bool check for a
 * given psc and obec pair.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Poštovní směrovací čísla obcí.</summary>
    public interface IGGinspso
    {
        /// <summary>
        /// Returns the DataTable type directly, not the dataset that wraps it. The filters are a
        /// params array and may be empty, so obec alone is enough.
        /// </summary>
        SeznamPscProObecDataSet.SeznamPscProObecDataTable SeznamPscProObec(GString obec, params GFilter<FilGinspso>[] filters);

        bool ExistPscProObec(GString psc, GString obec);
    }

    public enum FilGinspso
    {
    }

    /// <summary>
    /// Declares no constructor; SeznamPscProObec returns the base Table.
    /// </summary>
    public class SeznamPscProObecDataSet : GDataSet<SeznamPscProObecDataSet.SeznamPscProObecDataTable>
    {
        public SeznamPscProObecDataTable SeznamPscProObec
        {
            get { return Table; }
        }

        public class SeznamPscProObecDataTable : GDataTable<SeznamPscProObecRow>
        {
        }

        public class SeznamPscProObecRow : GDataRow
        {
            protected internal SeznamPscProObecRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each row holds one psc and obec pair, the same pair that ExistPscProObec takes.
            /// </summary>
            public GString psc { get { return Str(); } set { Set(value); } }
            public GString obec { get { return Str(); } set { Set(value); } }
        }
    }
}
