/*
 * Declares management of subject groups: a filtered list, a detail read into a dataset the caller
 * passes by ref, creation, update with aktivita, and identifier generation.
 * ZalozeniSkupinySubjektu takes ixsSsu and returns nothing, so the caller supplies the identifier,
 * and GenerujIxsSsu is the declared way to get a new one. Detail rows are added through
 * AddDetailSkupinySubjektuRow, whose eleven arguments follow the order of the row's properties.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Skupiny subjektů.</summary>
    public interface IGGinsssu
    {
        /// <summary>
        /// filters is a params array; a call with no filters passes an empty array.
        /// </summary>
        SeznamSkupinSubjektuDataSet SeznamSkupinSubjektu(params GFilter<FilGinsssuEnum>[] filters);

        /// <summary>
        /// Because detail is passed by ref, the implementation may assign a different dataset to
        /// the caller's variable. Read the variable after the call; a reference saved earlier may
        /// point to the old instance.
        /// </summary>
        void NactiDetailSkupinySubjektu(GString ixsSsu, ref DetailSkupinySubjektuDataSet detail);

        /// <summary>
        /// Returns nothing, so the identifier used is the ixsSsu passed in. Unlike
        /// OpravaSkupinySubjektu, it takes no aktivita.
        /// </summary>
        void ZalozeniSkupinySubjektu(GString ixsSsu, GInt16 prizSsu, GInt16 typSsu, GString zkratka, GString nazev, GString poznamka);

        void OpravaSkupinySubjektu(GString ixsSsu, GInt16 prizSsu, GInt16 typSsu, GString zkratka, GString nazev, GString poznamka, GInt16 aktivita);

        GString GenerujIxsSsu();
    }

    /// <summary>Filtry seznamu skupin; pro_subjekt vybere oblíbené skupiny subjektu.</summary>
    public enum FilGinsssuEnum
    {
        /// <summary>
        /// pro_subjekt is the only declared filter, and it has no property of the same name on
        /// SeznamSkupinSubjektuRow.
        /// </summary>
        pro_subjekt
    }

    /// <summary>
    /// Declares no constructor; SeznamSkupinSubjektu returns the base Table.
    /// </summary>
    public class SeznamSkupinSubjektuDataSet : GDataSet<SeznamSkupinSubjektuDataSet.SeznamSkupinSubjektuDataTable>
    {
        public SeznamSkupinSubjektuDataTable SeznamSkupinSubjektu
        {
            get { return Table; }
        }

        public class SeznamSkupinSubjektuDataTable : GDataTable<SeznamSkupinSubjektuRow>
        {
        }

        public class SeznamSkupinSubjektuRow : GDataRow
        {
            protected internal SeznamSkupinSubjektuRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_ssu { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
        }
    }

    public class DetailSkupinySubjektuDataSet : GDataSet<DetailSkupinySubjektuDataSet.DetailSkupinySubjektuDataTable>
    {
        public DetailSkupinySubjektuDataTable DetailSkupinySubjektu
        {
            get { return Table; }
        }

        public class DetailSkupinySubjektuDataTable : GDataTable<DetailSkupinySubjektuRow>
        {
            /// <summary>
            /// The eleven arguments (ixs_ssu, aktivita, priz_ssu, typ_ssu, ixs_fun, ixs_zmp,
            /// zkratka, nazev, poznamka, dat_zmena, zmenu_prov) are in the same order as the
            /// DetailSkupinySubjektuRow properties. The argument list and the property list are in
            /// step, so a change to one should be made in the other too.
            /// </summary>
            public DetailSkupinySubjektuRow AddDetailSkupinySubjektuRow(GString ixs_ssu, GInt16 aktivita, GInt16 priz_ssu, GInt16 typ_ssu, GString ixs_fun,
                GString ixs_zmp, GString zkratka, GString nazev, GString poznamka, GDateTime dat_zmena, GString zmenu_prov)
            {
                // Returns the row that AddRow gives back, typed as DetailSkupinySubjektuRow, so
                // callers can read the new row's properties straight away.
                return AddRow(ixs_ssu, aktivita, priz_ssu, typ_ssu, ixs_fun, ixs_zmp, zkratka, nazev, poznamka, dat_zmena, zmenu_prov);
            }
        }

        public class DetailSkupinySubjektuRow : GDataRow
        {
            protected internal DetailSkupinySubjektuRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_ssu { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
            public GInt16 priz_ssu { get { return I16(); } set { Set(value); } }
            public GInt16 typ_ssu { get { return I16(); } set { Set(value); } }
            /// <summary>
            /// ixs_fun and ixs_zmp are detail-only columns, with no matching parameters on
            /// ZalozeniSkupinySubjektu or OpravaSkupinySubjektu.
            /// </summary>
            public GString ixs_fun { get { return Str(); } set { Set(value); } }
            public GString ixs_zmp { get { return Str(); } set { Set(value); } }
            public GString zkratka { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GString poznamka { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// dat_zmena and zmenu_prov are likewise not parameters of create or update.
            /// </summary>
            public GDateTime dat_zmena { get { return DT(); } set { Set(value); } }
            public GString zmenu_prov { get { return Str(); } set { Set(value); } }
        }
    }
}
