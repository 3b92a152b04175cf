/*
 * Declares typed tables for graphs, their measures, measure segments and computed graph data;
 * through GDataTable their default names are Ginsgrf, Ginsgrt, Gindgrt and Gindgrf. The row
 * classes link by shared columns: a graph row refers to a measure through ixs_grt, and segment
 * rows carry that same ixs_grt with a usek number. A data row repeats the graph, measure and
 * segment fields next to its hodnota count. The Col enums name columns with the same spelling as
 * the row properties.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>
    /// Grafy: nastavení grafu (ginsgrf), měřítka (ginsgrt), úseky měřítek (gindgrt) a data grafů
    /// (gindgrf). Graf počítá řádky zdrojové tabulky, jejichž datový sloupec padne do úseku.
    /// </summary>
    public class GGrafyDS : DataSet
    {
        /// <summary>
        /// Lists three of the six GinsgrfRow columns. Each member name equals the matching property
        /// name and therefore the column name.
        /// </summary>
        public enum ColGinsgrf
        {
            ixs_grf,
            typ_grf,
            ixs_grt
        }

        public enum ColGinsgrt
        {
            ixs_grt,
            nazev
        }

        public enum ColGindgrt
        {
            ixs_grt,
            usek,
            dat_od,
            dat_do,
            nazev
        }

        public enum ColGindgrf
        {
            usek,
            hodnota
        }

        /// <summary>
        /// This empty subclass only fixes TRow, and GDataTable derives the table name Ginsgrf from
        /// this type name.
        /// </summary>
        public class GinsgrfDataTable : GDataTable<GinsgrfRow>
        {
        }

        /// <summary>Graf: zdroj je tabulka dat, sloupec její datový sloupec.</summary>
        public class GinsgrfRow : GDataRow
        {
            protected internal GinsgrfRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_grf { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// typ_grf is stored as a short and is parsed back into a GInt16 on every access.
            /// </summary>
            public GInt16 typ_grf { get { return I16(); } set { Set(value); } }
            public GString ixs_grt { get { return Str(); } set { Set(value); } }
            public GString zdroj { get { return Str(); } set { Set(value); } }
            public GString sloupec { get { return Str(); } set { Set(value); } }
        }

        public class GinsgrtDataTable : GDataTable<GinsgrtRow>
        {
        }

        /// <summary>Měřítko: od dat_od do dat_do po krok dnech.</summary>
        public class GinsgrtRow : GDataRow
        {
            protected internal GinsgrtRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_grt { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GDateTime dat_od { get { return DT(); } set { Set(value); } }
            public GDateTime dat_do { get { return DT(); } set { Set(value); } }
            public GInt32 krok { get { return I32(); } set { Set(value); } }
        }

        public class GindgrtDataTable : GDataTable<GindgrtRow>
        {
        }

        /// <summary>Úsek měřítka: od dat_od včetně do dat_do mimo.</summary>
        public class GindgrtRow : GDataRow
        {
            protected internal GindgrtRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_grt { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// usek is held as a short, so segment numbers are limited to the Int16 range.
            /// </summary>
            public GInt16 usek { get { return I16(); } set { Set(value); } }
            public GDateTime dat_od { get { return DT(); } set { Set(value); } }
            public GDateTime dat_do { get { return DT(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
        }

        public class GindgrfDataTable : GDataTable<GindgrfRow>
        {
        }

        public class GindgrfRow : GDataRow
        {
            protected internal GindgrfRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Repeats the graph keys and the segment fields beside hodnota, so a result can be
            /// read without joining back to the Ginsgrf or Gindgrt rows.
            /// </summary>
            public GString ixs_grf { get { return Str(); } set { Set(value); } }
            public GInt16 typ_grf { get { return I16(); } set { Set(value); } }
            public GString ixs_grt { get { return Str(); } set { Set(value); } }
            public GInt16 usek { get { return I16(); } set { Set(value); } }
            public GDateTime dat_od { get { return DT(); } set { Set(value); } }
            public GDateTime dat_do { get { return DT(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GInt32 hodnota { get { return I32(); } set { Set(value); } }
        }
    }
}
