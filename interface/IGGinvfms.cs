/*
 * Inserts, updates and lists format migration rules. Insert and update take the same fifteen
 * values in the same order as the properties of GinvfmsRow, so a new column belongs in both
 * signatures and in the row. The filtered list returns GinvfmsDataTable itself rather than the
 * dataset wrapper.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Migrační předpisy formátů: z formátu pronom_id_puv do pronom_id_konc.</summary>
    public interface IGGinvfms
    {
        /// <summary>
        /// Takes three primary service URLs and three alternates, each group paired with its own
        /// proc_ztrat and priz_vidim value (plain and _alt).
        /// </summary>
        void VlozitMigracniPredpis(GInt16 pronom_id_puv, GInt16 pronom_id_konc, GString url_migr_sluzby_1, GString url_migr_sluzby_2, GString url_migr_sluzby_3,
            GString url_migr_sl_alt_1, GString url_migr_sl_alt_2, GString url_migr_sl_alt_3, GDecimal proc_ztrat,
            GDecimal proc_ztrat_alt, GInt16 priz_vidim, GInt16 priz_vidim_alt, GDateTime dat_do, GInt16 priorita, GInt16 aktivita);

        /// <summary>
        /// Mirrors the insert parameter for parameter, so a change to one signature belongs in
        /// both.
        /// </summary>
        void ZmenitMigracniPredpis(GInt16 pronom_id_puv, GInt16 pronom_id_konc, GString url_migr_sluzby_1, GString url_migr_sluzby_2, GString url_migr_sluzby_3,
            GString url_migr_sl_alt_1, GString url_migr_sl_alt_2, GString url_migr_sl_alt_3, GDecimal proc_ztrat,
            GDecimal proc_ztrat_alt, GInt16 priz_vidim, GInt16 priz_vidim_alt, GDateTime dat_do, GInt16 priorita, GInt16 aktivita);

        /// <summary>
        /// Filters can name only pronom_id_puv, pronom_id_konc or aktivita; params also allows a
        /// call with no filter at all.
        /// </summary>
        GGinvfmsDataSet.GinvfmsDataTable SeznamPredpisuMigraci(params GFilter<GColGinvfms>[] filters);
    }

    /// <summary>
    /// Columns usable in SeznamPredpisuMigraci filters; URLs, percentages, priorita and dat_do
    /// cannot be filtered on.
    /// </summary>
    public enum GColGinvfms
    {
        pronom_id_puv,
        pronom_id_konc,
        aktivita
    }

    /// <summary>
    /// Unlike most datasets here it adds no named property for its table, so only the members of
    /// GDataSet expose it.
    /// </summary>
    public class GGinvfmsDataSet : GDataSet<GGinvfmsDataSet.GinvfmsDataTable>
    {
        public class GinvfmsDataTable : GDataTable<GinvfmsRow>
        {
        }

        public class GinvfmsRow : GDataRow
        {
            protected internal GinvfmsRow(DataRowBuilder builder) : base(builder) { }

            public GInt16 pronom_id_puv { get { return I16(); } set { Set(value); } }
            public GInt16 pronom_id_konc { get { return I16(); } set { Set(value); } }
            public GString url_migr_sluzby_1 { get { return Str(); } set { Set(value); } }
            public GString url_migr_sluzby_2 { get { return Str(); } set { Set(value); } }
            public GString url_migr_sluzby_3 { get { return Str(); } set { Set(value); } }
            public GString url_migr_sl_alt_1 { get { return Str(); } set { Set(value); } }
            public GString url_migr_sl_alt_2 { get { return Str(); } set { Set(value); } }
            public GString url_migr_sl_alt_3 { get { return Str(); } set { Set(value); } }
            public GDecimal proc_ztrat { get { return Dec(); } set { Set(value); } }
            public GDecimal proc_ztrat_alt { get { return Dec(); } set { Set(value); } }
            public GInt16 priz_vidim { get { return I16(); } set { Set(value); } }
            public GInt16 priz_vidim_alt { get { return I16(); } set { Set(value); } }
            public GDateTime dat_do { get { return DT(); } set { Set(value); } }
            public GInt16 priorita { get { return I16(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }
}
