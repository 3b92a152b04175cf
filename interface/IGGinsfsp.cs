/*
 * Declares a file format register keyed by PRONOM data. Formats can be listed by PRONOM id, PUID
 * or activity, inserted one record at a time, or inserted many at once from a filled table.
 * Records are described by GinsfspRow, whose columns match the arguments of the insert methods.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Registr formátů souborů (PRONOM).</summary>
    public interface IGGinsfsp
    {
        GGinsfspDataSet.GinsfspDataTable SeznamFormatu(params GFilter<ColGinsfsp>[] filters);

        /// <summary>
        /// Differs from the next overload only by lacking mimetypeArch, the value kept in
        /// mimetype_arch.
        /// </summary>
        void VlozitZaznam(GInt16 pronom_id, GString puid, GString nazev, GString verze, GString mimetype, GString koncovky, GInt16 aktivita);

        void VlozitZaznam(GInt16 pronom_id, GString puid, GString nazev, GString verze, GString mimetype, GString mimetypeArch, GString koncovky, GInt16 aktivita);

        /// <summary>
        /// Takes the same table type that SeznamFormatu returns, so one record is one GinsfspRow.
        /// </summary>
        void VlozitZaznamy(GGinsfspDataSet.GinsfspDataTable zaznamy);
    }

    public enum ColGinsfsp
    {
        pronom_id,
        puid,
        aktivita
    }

    public class GGinsfspDataSet : GDataSet<GGinsfspDataSet.GinsfspDataTable>
    {
        public class GinsfspDataTable : GDataTable<GinsfspRow>
        {
        }

        public class GinsfspRow : GDataRow
        {
            protected internal GinsfspRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// pronom_id is a GInt16 here and in both VlozitZaznam overloads, so identifiers above
            /// 32767 cannot be carried.
            /// </summary>
            public GInt16 pronom_id { get { return I16(); } set { Set(value); } }
            public GString puid { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GString verze { get { return Str(); } set { Set(value); } }
            public GString mimetype { get { return Str(); } set { Set(value); } }
            public GString mimetype_arch { get { return Str(); } set { Set(value); } }
            public GString koncovky { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }
}
