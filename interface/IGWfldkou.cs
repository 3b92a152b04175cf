/*
 * Lists WFLDKOU rows (ixs_dkou, nazev, aktivita) through filters and stores one row at a time.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Řádky workflow tabulky WFLDKOU.</summary>
    public interface IGWfldkou
    {
        GWfldkouDataSet.SeznamDataTable Seznam(params GFilter<FilterWfldkou>[] filters);

        /// <summary>
        /// The row constructor is protected internal, so callers outside this assembly get a row
        /// from a table, for example one returned by Seznam.
        /// </summary>
        void Uloz(GWfldkouDataSet.SeznamRow row);
    }

    /// <summary>Sloupce filtru WFLDKOU.</summary>
    public enum FilterWfldkou
    {
        Ixs_Dkou,
        Nazev,
        Aktivita
    }

    /// <summary>
    /// The nested SeznamRow is a different type from GGinthesDataSet.SeznamRow and
    /// GWflscerDataSet.SeznamRow despite the shared name.
    /// </summary>
    public class GWfldkouDataSet : GDataSet<GWfldkouDataSet.SeznamDataTable>
    {
        public SeznamDataTable Seznam
        {
            get { return Table; }
        }

        public class SeznamDataTable : GDataTable<SeznamRow>
        {
        }

        public class SeznamRow : GDataRow
        {
            protected internal SeznamRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_dkou { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }
}
