/*
 * Declares queries and updates over database parameters. Most queries take a debugMode flag and a
 * parameter name and return a single-table dataset built on GDataSet, whose rows are read through
 * the table property that each dataset exposes. The configured list, the level lookup and
 * UpdateParametr share parametr and log_por_cislo. Because of this, a row taken from the list
 * supplies the arguments for reading its level or writing a new value.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Databázové parametry: hodnoty v GINTCFG a jejich katalog.</summary>
    public interface IGDbParams
    {
        /// <summary>
        /// This overload narrows the list by debugMode and a phase name faze. The parameterless
        /// overload below returns the same dataset type.
        /// </summary>
        SeznamNastavenychDbParametruDataset SeznamNastavenychDbParametru(bool debugMode, string faze);

        /// <summary>
        /// Takes no arguments, so no debugMode or phase narrowing is passed.
        /// </summary>
        SeznamNastavenychDbParametruDataset SeznamNastavenychDbParametru();

        DetailDbParametruHlavickaDataset DetailDbParametruHlavicka(bool debugMode, string parametr);

        /// <summary>
        /// Both this method and the Dynamic variant return DetailDbParametruHodnotyDataset, so the
        /// same parametr, hodnota and popis columns bind to either result.
        /// </summary>
        DetailDbParametruHodnotyDataset DetailDbParametruHodnoty(bool debugMode, string parametr);

        DetailDbParametruHodnotyDataset DetailDbParametruHodnotyDynamic(bool debugMode, string parametr);

        DetailDbParametruFazeDataset DetailDbParametruFaze(bool debugMode, string parametr);

        /// <summary>
        /// Returns the levels at which the parameter has a value, as rows of uroven and config.
        /// </summary>
        DetailDbParametruUrovneDataset DetailDbParametruUrovne(bool debugMode, string parametr);

        DetailDbParametruPopisyDataset DetailDbParametruPopisy(bool debugMode, string parametr);

        /// <summary>
        /// Unlike the other detail queries, this takes no debugMode and narrows by a value hodnota
        /// as well as by parametr.
        /// </summary>
        DetailDbParametruPopisyHodnotDataset DetailDbParametruPopisyHodnot(string parametr, string hodnota);

        /// <summary>
        /// Takes the same pair, parametr and log_por_cislo, that a SeznamNastavenychDbParametruRow
        /// holds.
        /// </summary>
        GString UrovenParametruGintcfg(GString parametr, GInt32 log_por_cislo);

        /// <summary>
        /// config and config_txt match the list row's columns, so the four values of one
        /// SeznamNastavenychDbParametruRow fill every argument. The result is a GString.
        /// </summary>
        GString UpdateParametr(GString parametr, GInt32 log_por_cislo, GString config, GString config_txt);

        /// <summary>
        /// Returns an untyped DataTable, so its columns are not fixed by any row class here.
        /// </summary>
        DataTable PrehledVsechDBParametru();
    }

    public class SeznamNastavenychDbParametruDataset : GDataSet<SeznamNastavenychDbParametruDataset.SeznamNastavenychDbParametruDataTable>
    {
        /// <summary>
        /// Exposes Tables[0], which GDataTable named SeznamNastavenychDbParametru from its type
        /// name.
        /// </summary>
        public SeznamNastavenychDbParametruDataTable SeznamNastavenychDbParametru { get { return Table; } }

        /// <summary>
        /// This empty subclass binds the row type, and the columns come from the four properties of
        /// the row class below.
        /// </summary>
        public class SeznamNastavenychDbParametruDataTable : GDataTable<SeznamNastavenychDbParametruRow> { }

        public class SeznamNastavenychDbParametruRow : GDataRow
        {
            protected internal SeznamNastavenychDbParametruRow(DataRowBuilder builder) : base(builder) { }

            public GString parametr { get { return Str(); } set { Set(value); } }
            public GString config { get { return Str(); } set { Set(value); } }
            public GString config_txt { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// log_por_cislo is an Int32 column that is parsed into a GInt32 on every access.
            /// </summary>
            public GInt32 log_por_cislo { get { return I32(); } set { Set(value); } }
        }
    }

    public class DetailDbParametruHlavickaDataset : GDataSet<DetailDbParametruHlavickaDataset.DetailDbParametruHlavickaDataTable>
    {
        public DetailDbParametruHlavickaDataTable DetailDbParametruHlavicka { get { return Table; } }

        public class DetailDbParametruHlavickaDataTable : GDataTable<DetailDbParametruHlavickaRow> { }

        /// <summary>Parametr v katalogu: výchozí hodnota, jen pro ladění, zdroj dynamických hodnot.</summary>
        public class DetailDbParametruHlavickaRow : GDataRow
        {
            protected internal DetailDbParametruHlavickaRow(DataRowBuilder builder) : base(builder) { }

            public GString parametr { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GString vychozi { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// ladici is a short column rather than a Boolean, and it is read as a GInt16.
            /// </summary>
            public GInt16 ladici { get { return I16(); } set { Set(value); } }
            /// <summary>
            /// dyn_tabulka and dyn_sloupec are the two columns here that can name a source table
            /// and column for dynamic values.
            /// </summary>
            public GString dyn_tabulka { get { return Str(); } set { Set(value); } }
            public GString dyn_sloupec { get { return Str(); } set { Set(value); } }
        }
    }

    public class DetailDbParametruHodnotyDataset : GDataSet<DetailDbParametruHodnotyDataset.DetailDbParametruHodnotyDataTable>
    {
        public DetailDbParametruHodnotyDataTable DetailDbParametruHodnoty { get { return Table; } }

        public class DetailDbParametruHodnotyDataTable : GDataTable<DetailDbParametruHodnotyRow> { }

        public class DetailDbParametruHodnotyRow : GDataRow
        {
            protected internal DetailDbParametruHodnotyRow(DataRowBuilder builder) : base(builder) { }

            public GString parametr { get { return Str(); } set { Set(value); } }
            public GString hodnota { get { return Str(); } set { Set(value); } }
            public GString popis { get { return Str(); } set { Set(value); } }
        }
    }

    public class DetailDbParametruFazeDataset : GDataSet<DetailDbParametruFazeDataset.DetailDbParametruFazeDataTable>
    {
        /// <summary>
        /// Like every dataset here, this property returns the one table that GDataSet added, named
        /// DetailDbParametruFaze.
        /// </summary>
        public DetailDbParametruFazeDataTable DetailDbParametruFaze { get { return Table; } }

        public class DetailDbParametruFazeDataTable : GDataTable<DetailDbParametruFazeRow> { }

        public class DetailDbParametruFazeRow : GDataRow
        {
            protected internal DetailDbParametruFazeRow(DataRowBuilder builder) : base(builder) { }

            public GString parametr { get { return Str(); } set { Set(value); } }
            public GString faze { get { return Str(); } set { Set(value); } }
        }
    }

    public class DetailDbParametruUrovneDataset : GDataSet<DetailDbParametruUrovneDataset.DetailDbParametruUrovneDataTable>
    {
        public DetailDbParametruUrovneDataTable DetailDbParametruUrovne { get { return Table; } }

        public class DetailDbParametruUrovneDataTable : GDataTable<DetailDbParametruUrovneRow> { }

        /// <summary>Úroveň, na níž má parametr hodnotu (vychozi, gintcfg); platí poslední.</summary>
        public class DetailDbParametruUrovneRow : GDataRow
        {
            protected internal DetailDbParametruUrovneRow(DataRowBuilder builder) : base(builder) { }

            public GString uroven { get { return Str(); } set { Set(value); } }
            public GString config { get { return Str(); } set { Set(value); } }
        }
    }

    public class DetailDbParametruPopisyDataset : GDataSet<DetailDbParametruPopisyDataset.DetailDbParametruPopisyDataTable>
    {
        public DetailDbParametruPopisyDataTable DetailDbParametruPopisy { get { return Table; } }

        public class DetailDbParametruPopisyDataTable : GDataTable<DetailDbParametruPopisyRow> { }

        public class DetailDbParametruPopisyRow : GDataRow
        {
            protected internal DetailDbParametruPopisyRow(DataRowBuilder builder) : base(builder) { }

            public GString parametr { get { return Str(); } set { Set(value); } }
            public GString popis { get { return Str(); } set { Set(value); } }
        }
    }

    public class DetailDbParametruPopisyHodnotDataset : GDataSet<DetailDbParametruPopisyHodnotDataset.DetailDbParametruPopisyHodnotDataTable>
    {
        public DetailDbParametruPopisyHodnotDataTable DetailDbParametruPopisyHodnot { get { return Table; } }

        public class DetailDbParametruPopisyHodnotDataTable : GDataTable<DetailDbParametruPopisyHodnotRow> { }

        public class DetailDbParametruPopisyHodnotRow : GDataRow
        {
            protected internal DetailDbParametruPopisyHodnotRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The parameter is a query argument rather than a column, so these rows hold only
            /// hodnota and popis.
            /// </summary>
            public GString hodnota { get { return Str(); } set { Set(value); } }
            public GString popis { get { return Str(); } set { Set(value); } }
        }
    }
}
