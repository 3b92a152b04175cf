/*
 * Declares how identifiers for user extensions are issued and listed. GenerujNoveIxsUna takes
 * faze, popis, aplObjekt and user and returns the new ixs_una. SeznamVydanychIxsUna returns rows
 * that carry those values, plus aktivita, filtered by FilGinsunaEnum columns.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Identifikátory uživatelských nadstaveb.</summary>
    public interface IGGinsuna
    {
        /// <summary>Vydá a zaeviduje nový identifikátor nadstavby.</summary>
        GString GenerujNoveIxsUna(GString faze, GString popis, GString aplObjekt, GString user);

        /// <summary>
        /// filters is a params array; a call with no filters passes an empty array.
        /// </summary>
        SeznamVydanychIxsUnaDataSet SeznamVydanychIxsUna(params GFilter<FilGinsunaEnum>[] filters);
    }

    public enum FilGinsunaEnum
    {
        /// <summary>
        /// aktivita is the only declared filter, so no other row column can be filtered.
        /// </summary>
        aktivita
    }

    public class SeznamVydanychIxsUnaDataSet : GDataSet<SeznamVydanychIxsUnaDataSet.SeznamVydanychIxsUnaDataTable>
    {
        /// <summary>
        /// Wraps the table passed in; SeznamVydanychIxsUna returns that base Table.
        /// </summary>
        public SeznamVydanychIxsUnaDataSet(SeznamVydanychIxsUnaDataTable table) : base(table) { }

        public SeznamVydanychIxsUnaDataTable SeznamVydanychIxsUna
        {
            get { return Table; }
        }

        public class SeznamVydanychIxsUnaDataTable : GDataTable<SeznamVydanychIxsUnaRow>
        {
        }

        public class SeznamVydanychIxsUnaRow : GDataRow
        {
            protected internal SeznamVydanychIxsUnaRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_una { get { return Str(); } set { Set(value); } }
            public GString faze { get { return Str(); } set { Set(value); } }
            public GString popis { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// apl_objekt and uzivatel correspond to the aplObjekt and user parameters of
            /// GenerujNoveIxsUna, under different names.
            /// </summary>
            public GString apl_objekt { get { return Str(); } set { Set(value); } }
            public GString uzivatel { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// aktivita is not a parameter of GenerujNoveIxsUna.
            /// </summary>
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }
}
