/*
 * Declares lookups over spisové uzly keyed by ixsSu: a detail read through ref parameters, names,
 * child nodes, the functions assigned to a node, counts and existence checks, and a filtered list.
 * OsobyVsechUzlu and the two-argument OsobyUzlu work as a pair: the table for all nodes is loaded
 * once and then passed to OsobyUzlu for each node. Child nodes come either as bare identifiers or
 * as GIxsAndName pairs.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Spisové uzly: detail se sloupcem nadřízeného uzlu ixs_nad, strom a osoby uzlů.</summary>
    public interface IGGinspod
    {
        /// <summary>
        /// All 22 values after ixsSu are ref, so each variable must be assigned before the call,
        /// and any value the implementation does not write keeps the caller's value.
        /// </summary>
        void ReadGinspodDetail(GString ixsSu, ref GString lic, ref GInt16 aktivita, ref GString poznamka, ref GDateTime datOd, ref GDateTime datDo, ref GDateTime datZmena, ref GString zmenuProv, ref GString zkratka, ref GString nazev, ref GInt16 prizPod, ref GInt16 prizVyp, ref GString ixsNad, ref GString licAdr, ref GString oficNazev, ref GString csNazev, ref GInt16 numPod, ref GString mail, ref GString tel, ref GString url, ref GInt16 prizKur, ref GString ixsFun, ref GString ixsTre);

        /// <summary>Počet uzlů na středisku uzlu ixsSu.</summary>
        GInt32 PocetUzluNaStredisku(GString ixsSu);

        GString NazevUzlu(GString ixsSu);

        /// <summary>
        /// Returns identifiers together with names; PodrizeneUzlyUzlu returns only the identifiers.
        /// </summary>
        GIxsAndName[] PodrizeneUzlyUzluSeJmeny(GString ixsSu);

        GString[] PodrizeneUzlyUzlu(GString ixsSu);

        /// <summary>Funkce zařazené do uzlu.</summary>
        GIxsAndName[] OsobyUzlu(GString ixsSu);

        /// <summary>Osoby uzlu z tabulky, kterou dal OsobyVsechUzlu.</summary>
        GIxsAndName[] OsobyUzlu(GString ixsSu, DataTable dt);

        /// <summary>Funkce všech uzlů (sloupce ixs_su, ixs_fun, nazev).</summary>
        DataTable OsobyVsechUzlu();

        /// <summary>
        /// Returns only whether the node has persons; PocetOsobUzlu returns the count as a GInt32.
        /// </summary>
        bool ExistujiOsobyUzlu(GString ixsSu);

        GInt32 PocetOsobUzlu(GString ixsSu);

        bool ExistujeSpisovyUzel(GString ixsSu);

        /// <summary>
        /// filtry is a params array; a call with no filters passes an empty array.
        /// </summary>
        SeznamSpisovychUzluDataSet SeznamSpisovychUzlu(params GFilter<FilGinspod>[] filtry);
    }

    public enum FilGinspod
    {
        /// <summary>
        /// Each FilGinspod member has a SeznamSpisovychUzluRow property of the same name, so every
        /// listed column can be filtered.
        /// </summary>
        ixs_su,
        ixs_nad,
        ixs_tre,
        nazev,
        aktivita
    }

    public class SeznamSpisovychUzluDataSet : GDataSet<SeznamSpisovychUzluDataSet.SeznamSpisovychUzluDataTable>
    {
        /// <summary>
        /// Wraps the table passed in; SeznamSpisovychUzlu returns that base Table.
        /// </summary>
        public SeznamSpisovychUzluDataSet(SeznamSpisovychUzluDataTable table) : base(table) { }

        public SeznamSpisovychUzluDataTable SeznamSpisovychUzlu
        {
            get { return Table; }
        }

        public class SeznamSpisovychUzluDataTable : GDataTable<SeznamSpisovychUzluRow>
        {
        }

        public class SeznamSpisovychUzluRow : GDataRow
        {
            protected internal SeznamSpisovychUzluRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_su { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// ixs_nad holds another node's ixs_su, and ixs_tre holds the node's středisko.
            /// </summary>
            public GString ixs_nad { get { return Str(); } set { Set(value); } }
            public GString ixs_tre { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }
}
