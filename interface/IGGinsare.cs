/*
 * Declares listing GINSARE rows with filters and saving a single row, using the typed row set
 * defined alongside.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Řádky tabulky GINSARE.</summary>
    public interface IGGinsare
    {
        GGinsareDataSet.SeznamDataTable Seznam(params GFilter<FilterGinsare>[] filters);

        /// <summary>Založí řádek, nebo přepíše řádek se stejným ixs_are.</summary>
        void Uloz(GGinsareDataSet.SeznamRow row);
    }

    /// <summary>
    /// Filter keys for Seznam; with params, any number of filters may be passed.
    /// </summary>
    public enum FilterGinsare
    {
        IxsAre,
        Nazev
    }

    public class GGinsareDataSet : GDataSet<GGinsareDataSet.SeznamDataTable>
    {
        public class SeznamDataTable : GDataTable<SeznamRow>
        {
        }

        public class SeznamRow : GDataRow
        {
            protected internal SeznamRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// ixs_are is the value Uloz matches on when it decides between inserting a row and
            /// overwriting one.
            /// </summary>
            public GString ixs_are { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
        }
    }
}
