/*
 * Declares středisko reads: a filtered list, one detail row by ixsTre, and the ixsTre that belongs
 * to a given node. The list dataset is built on DetailStrediskaDataTable, so list and detail
 * expose the same typed row, and rows can be added through AddDetailStrediskaRow.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Střediska.</summary>
    public interface IGGinstre
    {
        /// <summary>
        /// filters is a params array; a call with no filters passes an empty array.
        /// </summary>
        SeznamStredisekDataSet SeznamStredisek(params GFilter<FilGinstre>[] filters);

        /// <summary>
        /// Returns one typed row, not a dataset.
        /// </summary>
        DetailStrediskaDataSet.DetailStrediskaRow NactiDetailStrediska(GString ixsTre);

        /// <summary>Středisko spisového uzlu ixsIsu.</summary>
        GString GetIxsTreDleISU(GString ixsIsu);
    }

    public enum FilGinstre
    {
        /// <summary>
        /// Each member has a DetailStrediskaRow property of the same name.
        /// </summary>
        ixs_tre,
        nazev,
        aktivita
    }

    /// <summary>Seznam středisek; řádky mají sloupce detailu.</summary>
    public class SeznamStredisekDataSet : GDataSet<DetailStrediskaDataSet.DetailStrediskaDataTable>
    {
        /// <summary>
        /// Wraps the DetailStrediskaDataTable passed in; SeznamStredisek returns that base Table.
        /// </summary>
        public SeznamStredisekDataSet(DetailStrediskaDataSet.DetailStrediskaDataTable table) : base(table) { }

        public DetailStrediskaDataSet.DetailStrediskaDataTable SeznamStredisek
        {
            get { return Table; }
        }
    }

    /// <summary>
    /// Declares no constructor; DetailStrediska returns the base Table.
    /// </summary>
    public class DetailStrediskaDataSet : GDataSet<DetailStrediskaDataSet.DetailStrediskaDataTable>
    {
        public DetailStrediskaDataTable DetailStrediska
        {
            get { return Table; }
        }

        public class DetailStrediskaDataTable : GDataTable<DetailStrediskaRow>
        {
            /// <summary>
            /// The nine arguments are passed to AddRow in the same order as the DetailStrediskaRow
            /// properties, from ixs_tre through zmenu_prov. dat_od and dat_do are GDate, while
            /// dat_zmena is a GDateTime.
            /// </summary>
            public DetailStrediskaRow AddDetailStrediskaRow(GString ixs_tre, GString zkratka, GString nazev, GString poznamka, GDate dat_od, GDate dat_do, GInt16 aktivita, GDateTime dat_zmena, GString zmenu_prov)
            {
                // Returns the new row typed as DetailStrediskaRow.
                return AddRow(ixs_tre, zkratka, nazev, poznamka, dat_od, dat_do, aktivita, dat_zmena, zmenu_prov);
            }
        }

        public class DetailStrediskaRow : GDataRow
        {
            protected internal DetailStrediskaRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_tre { get { return Str(); } set { Set(value); } }
            public GString zkratka { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GString poznamka { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// dat_od and dat_do are read as dates with no time part, unlike dat_zmena.
            /// </summary>
            public GDate dat_od { get { return Date(); } set { Set(value); } }
            public GDate dat_do { get { return Date(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
            public GDateTime dat_zmena { get { return DT(); } set { Set(value); } }
            public GString zmenu_prov { get { return Str(); } set { Set(value); } }
        }
    }
}
