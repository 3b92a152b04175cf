/*
 * Declares listing of external forms, filterable by function, form id or type, and defines the
 * data set that returns them. The data set wraps a single table whose rows describe one form each,
 * and the table also exposes a row count.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Externí formuláře.</summary>
    public interface IGGinsfor
    {
        /// <summary>Jen formuláře s aktivitou 100.</summary>
        SeznamExternichFormularuDataSet SeznamFormularu(params GFilter<FilGinsfor>[] filters);
    }

    /// <summary>
    /// Filterable columns; each member name matches the row property of the same name.
    /// </summary>
    public enum FilGinsfor
    {
        ixs_fun,
        id_form,
        typ
    }

    public class SeznamExternichFormularuDataSet : GDataSet<SeznamExternichFormularuDataSet.SeznamExternichFormularuDataTable>
    {
        /// <summary>
        /// Builds the data set around a table the caller has already filled.
        /// </summary>
        public SeznamExternichFormularuDataSet(SeznamExternichFormularuDataTable table) : base(table) { }

        public SeznamExternichFormularuDataTable SeznamExternichFormularu
        {
            get { return Table; }
        }

        public class SeznamExternichFormularuDataTable : GDataTable<SeznamExternichFormularuRow>
        {
            /// <summary>
            /// Shortcut for Rows.Count, so callers can test for an empty result without going
            /// through Rows; a table with no rows gives 0.
            /// </summary>
            public int Count
            {
                get { return Rows.Count; }
            }
        }

        public class SeznamExternichFormularuRow : GDataRow
        {
            protected internal SeznamExternichFormularuRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_for { get { return Str(); } set { Set(value); } }
            public GString id_form { get { return Str(); } set { Set(value); } }
            public GInt16 typ { get { return I16(); } set { Set(value); } }
            public GString ixs_fun { get { return Str(); } set { Set(value); } }
            public GString ixs_typ { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }
}
