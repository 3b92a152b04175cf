/*
 * Declares the contract for masks: a filtered list, a detail read through ref parameters,
 * creation, update, and reading or setting aktivita. ZalozNovouMasku returns the identifier it
 * actually used, and GenerujIxsMas exposes identifier generation on its own, so a caller can
 * either reserve an id first or use the one creation returns. SeznamMasekRow carries the list
 * columns, and ColGinsmas names the columns a filter can target.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Masky (uložené filtry), tabulka GINSMAS.</summary>
    public interface IGGinsmas
    {
        SeznamMasekDataSet SeznamMasek(params GFilter<ColGinsmas>[] filters);

        /// <summary>
        /// Every value is passed by ref, not out, so callers must assign each variable before the
        /// call. Any value the implementation does not write keeps the caller's initial value.
        /// </summary>
        void NactiDetailMasky(GString ixsMas, ref GString nazev, ref GString tema, ref GInt16 typMasky, ref GString poznamka, ref GDateTime datZmena, ref GString zmenuProv, ref GInt16 aktivita);

        /// <summary>Založí masku; identifikátor prázdný nebo už použitý nahradí novým a vrátí použitý.</summary>
        GString ZalozNovouMasku(GString ixsMas, GString nazev, GString tema, GInt16 typMasky, GString poznamka);

        /// <summary>
        /// Takes aktivita, which ZalozNovouMasku does not, and returns nothing.
        /// </summary>
        void OpravMasku(GString ixsMas, GString nazev, GString tema, GInt16 typMasky, GString poznamka, GInt16 aktivita);

        /// <summary>Aktivita masky, null když maska není.</summary>
        GInt16 AktivitaMasky(GString ixsMas);

        void NastavAktivituMasky(GString ixsMas, GInt16 aktivita);

        GString GenerujIxsMas();
    }

    /// <summary>Sloupce seznamu masek.</summary>
    public enum ColGinsmas
    {
        /// <summary>
        /// These names are spelled differently from the SeznamMasekRow properties (IXS_MAS versus
        /// ixs_mas, IxsTema versus tema, Typ_masky versus typ_masky).
        /// </summary>
        IXS_MAS,
        Nazev,
        IxsTema,
        Typ_masky,
        Aktivita,
        IxsSu,
        IxsFun
    }

    /// <summary>Typ masky: 0 pevná systémová, 5 skupiny, 10 funkce, 20 pevná.</summary>
    public enum TypMaskyEnum : short
    {
        /// <summary>
        /// The enum is backed by short, which matches the GInt16 typMasky parameters. Ostatni, with
        /// the value 30, is its only named member.
        /// </summary>
        Ostatni = 30
    }

    /// <summary>
    /// Wraps the table passed to the constructor; SeznamMasek returns that base Table.
    /// </summary>
    public class SeznamMasekDataSet : GDataSet<SeznamMasekDataSet.SeznamMasekDataTable>
    {
        public SeznamMasekDataSet(SeznamMasekDataTable table) : base(table) { }

        public SeznamMasekDataTable SeznamMasek
        {
            get { return Table; }
        }

        public class SeznamMasekDataTable : GDataTable<SeznamMasekRow>
        {
        }

        public class SeznamMasekRow : GDataRow
        {
            protected internal SeznamMasekRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_mas { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GString tema { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// typ_masky and aktivita are GInt16 and are set by the typMasky and aktivita arguments
            /// of ZalozNovouMasku and OpravMasku.
            /// </summary>
            public GInt16 typ_masky { get { return I16(); } set { Set(value); } }
            public GString poznamka { get { return Str(); } set { Set(value); } }
            public GDateTime dat_zmena { get { return DT(); } set { Set(value); } }
            public GString zmenu_prov { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
            public GString ixs_su { get { return Str(); } set { Set(value); } }
            public GString ixs_fun { get { return Str(); } set { Set(value); } }
        }
    }
}
