/*
 * Lists, reads, creates and updates substitutions addressed by the triple ixsFun, ixsRef and faze.
 * Create and update both take aktivita and a GDate range from datOd to datDo, and both return a
 * GDateTime. The list and the detail share DetailZastupuDataTable, so a row from SeznamZastupu has
 * the same columns as one from NactiDetailZastupu. That includes the display names nazev_ref and
 * nazev_ref_fun, which the write methods do not take.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Dočasné zástupy: referent ixs_ref zastupuje funkci ixs_fun ve fázi faze.</summary>
    public interface IGGinvzas
    {
        SeznamZastupuDataSet SeznamZastupu(params GFilter<FilGinvzas>[] filters);

        /// <summary>
        /// Takes the same three keys as the write methods, so a detail read after ZalozZastup
        /// passes ixsFun, ixsRef and faze exactly as given there.
        /// </summary>
        DetailZastupuDataSet.DetailZastupuRow NactiDetailZastupu(GString ixsFun, GString ixsRef, GString faze);

        /// <summary>Založí zástup a vrátí čas změny.</summary>
        GDateTime ZalozZastup(GString ixsFun, GString ixsRef, GInt16 aktivita, GDate datOd, GDate datDo, GString faze);

        /// <summary>Opraví zástup daný funkcí, referentem a fází a vrátí čas změny.</summary>
        GDateTime OpravZastup(GString ixsFun, GString ixsRef, GInt16 aktivita, GDate datOd, GDate datDo, GString faze);
    }

    /// <summary>
    /// Filters may combine ixs_fun, ixs_ref, faze and aktivita; the dates and names are not
    /// filterable.
    /// </summary>
    public enum FilGinvzas
    {
        ixs_fun,
        ixs_ref,
        faze,
        aktivita
    }

    /// <summary>Seznam zástupů; řádky mají sloupce detailu.</summary>
    public class SeznamZastupuDataSet : GDataSet<DetailZastupuDataSet.DetailZastupuDataTable>
    {
        /// <summary>
        /// Uses the table type of DetailZastupuDataSet rather than its own, so both datasets hold
        /// rows of type DetailZastupuRow.
        /// </summary>
        public SeznamZastupuDataSet(DetailZastupuDataSet.DetailZastupuDataTable table) : base(table) { }

        public DetailZastupuDataSet.DetailZastupuDataTable SeznamZastupu
        {
            get { return Table; }
        }
    }

    public class DetailZastupuDataSet : GDataSet<DetailZastupuDataSet.DetailZastupuDataTable>
    {
        public DetailZastupuDataTable DetailZastupu
        {
            get { return Table; }
        }

        public class DetailZastupuDataTable : GDataTable<DetailZastupuRow>
        {
            /// <summary>
            /// Forwards all twelve values to AddRow in the same order as the parameters and as the
            /// properties of DetailZastupuRow; keep all three orders in step when a column is
            /// added.
            /// </summary>
            public DetailZastupuRow AddDetailZastupuRow(GString ixs_fun, GString ixs_ref, GString nazev_ref, GString ixs_ref_fun, GInt16 aktivita, GDate dat_od, GDate dat_do, GDateTime dat_zmena, GString zmenu_prov, GString nazev_ref_fun, GInt32 por_cislo, GString faze)
            {
                return AddRow(ixs_fun, ixs_ref, nazev_ref, ixs_ref_fun, aktivita, dat_od, dat_do, dat_zmena, zmenu_prov, nazev_ref_fun, por_cislo, faze);
            }
        }

        public class DetailZastupuRow : GDataRow
        {
            protected internal DetailZastupuRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_fun { get { return Str(); } set { Set(value); } }
            public GString ixs_ref { get { return Str(); } set { Set(value); } }
            public GString nazev_ref { get { return Str(); } set { Set(value); } }
            public GString ixs_ref_fun { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
            public GDate dat_od { get { return Date(); } set { Set(value); } }
            public GDate dat_do { get { return Date(); } set { Set(value); } }
            public GDateTime dat_zmena { get { return DT(); } set { Set(value); } }
            public GString zmenu_prov { get { return Str(); } set { Set(value); } }
            public GString nazev_ref_fun { get { return Str(); } set { Set(value); } }
            public GInt32 por_cislo { get { return I32(); } set { Set(value); } }
            public GString faze { get { return Str(); } set { Set(value); } }
        }
    }
}
