/*
 * Declares the register of identifiers issued for files and versions. GenerujNoveIxs issues a new
 * identifier; VlozZaznam and OpravZaznam insert or correct the record for a given ixsSer;
 * NactiDetailIxsSer reads one record and SeznamVydanychIxsSer lists them. GenerujNoveIxs and
 * VlozZaznam take the same metadata: the first returns a fresh identifier, the second takes one
 * the caller supplies. The list dataset reuses DetailIxsSerDataTable, so list rows and the detail
 * row have the same typed columns.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Identifikátory vydané pro soubory a jejich verze.</summary>
    public interface IGGinsser
    {
        /// <summary>Vydá nový identifikátor a zaeviduje k němu soubor a verzi.</summary>
        GString GenerujNoveIxs(GString autor, GString popis, GString fileName, GInt16 verze, GInt16 subVerze);

        /// <summary>
        /// filters is a params array; a call with no filters passes an empty array.
        /// </summary>
        SeznamVydanychIxsSerDataSet SeznamVydanychIxsSer(params GFilter<FilGinsserEnum>[] filters);

        void VlozZaznam(GString ixsSer, GString autor, GString popis, GString fileName, GInt16 verze, GInt16 subVerze);

        /// <summary>
        /// Returns one typed row, not a dataset.
        /// </summary>
        DetailIxsSerDataSet.DetailIxsSerRow NactiDetailIxsSer(GString ixsSer);

        /// <summary>
        /// Has the same parameter list as VlozZaznam, with ixsSer naming the record to correct.
        /// </summary>
        void OpravZaznam(GString ixsSer, GString autor, GString popis, GString fileName, GInt16 verze, GInt16 subVerze);
    }

    public enum FilGinsserEnum
    {
        /// <summary>
        /// Each member has a DetailIxsSerRow property of the same name.
        /// </summary>
        ixs_ser,
        autor,
        file_name
    }

    /// <summary>Seznam vydaných identifikátorů; řádky mají sloupce detailu.</summary>
    public class SeznamVydanychIxsSerDataSet : GDataSet<DetailIxsSerDataSet.DetailIxsSerDataTable>
    {
        /// <summary>
        /// Wraps the DetailIxsSerDataTable passed in; SeznamVydanychIxsSer returns that base Table.
        /// </summary>
        public SeznamVydanychIxsSerDataSet(DetailIxsSerDataSet.DetailIxsSerDataTable table) : base(table) { }

        public DetailIxsSerDataSet.DetailIxsSerDataTable SeznamVydanychIxsSer
        {
            get { return Table; }
        }
    }

    /// <summary>
    /// Declares no constructor and no property over Table, unlike SeznamVydanychIxsSerDataSet.
    /// </summary>
    public class DetailIxsSerDataSet : GDataSet<DetailIxsSerDataSet.DetailIxsSerDataTable>
    {
        public class DetailIxsSerDataTable : GDataTable<DetailIxsSerRow>
        {
        }

        public class DetailIxsSerRow : GDataRow
        {
            protected internal DetailIxsSerRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_ser { get { return Str(); } set { Set(value); } }
            public GString autor { get { return Str(); } set { Set(value); } }
            public GString popis { get { return Str(); } set { Set(value); } }
            public GString file_name { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// verze and sub_verze are GInt16, the same type as the verze and subVerze parameters.
            /// </summary>
            public GInt16 verze { get { return I16(); } set { Set(value); } }
            public GInt16 sub_verze { get { return I16(); } set { Set(value); } }
        }
    }
}
