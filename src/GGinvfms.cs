/*
 * Forwards insert, change and list requests to an IGGinvfms application object created once from
 * the user process. The constructor must run first because every method calls that object; no
 * method adds checks or conversions, so arguments and results pass through unchanged.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    namespace Gin
    {
        /// <summary>
        /// Migration rules control class
        /// </summary>
        public class GGinvfms : GAppLogicClient
        {
            /// <summary>
            /// Application object
            /// </summary>
            private IGGinvfms m_oAppLogic;

            /// <summary>
            /// Constructor
            /// </summary>
            public GGinvfms(GUserProcess userProcess)
                : base(userProcess)
            {
                // The cast needs CreateObject to return an IGGinvfms implementation; any other
                // object throws InvalidCastException here, before the instance exists.
                this.m_oAppLogic = (IGGinvfms)UserProcess.CreateObject(typeof(IGGinvfms));
            }

            public void VlozitMigracniPredpis(GInt16 pronom_id_puv, GInt16 pronom_id_konc, GString url_migr_sluzby_1, GString url_migr_sluzby_2, GString url_migr_sluzby_3,
                    GString url_migr_sl_alt_1, GString url_migr_sl_alt_2, GString url_migr_sl_alt_3, GDecimal proc_ztrat, 
                    GDecimal proc_ztrat_alt, GInt16 priz_vidim, GInt16 priz_vidim_alt, GDateTime dat_do, GInt16 priorita, GInt16 aktivita)
            {
                // The arguments go across in their declared order, and any validation is left to
                // the application object.
                m_oAppLogic.VlozitMigracniPredpis(pronom_id_puv, pronom_id_konc, url_migr_sluzby_1, url_migr_sluzby_2, url_migr_sluzby_3,
                        url_migr_sl_alt_1, url_migr_sl_alt_2, url_migr_sl_alt_3, proc_ztrat,
                        proc_ztrat_alt, priz_vidim, priz_vidim_alt, dat_do, priorita, aktivita);
            }

            /// <summary>
            /// This takes the same parameter list, in the same order, as the insert method above,
            /// so callers can build both calls from the same values.
            /// </summary>
            public void ZmenitMigracniPredpis(GInt16 pronom_id_puv, GInt16 pronom_id_konc, GString url_migr_sluzby_1, GString url_migr_sluzby_2, GString url_migr_sluzby_3,
                    GString url_migr_sl_alt_1, GString url_migr_sl_alt_2, GString url_migr_sl_alt_3, GDecimal proc_ztrat,
                    GDecimal proc_ztrat_alt, GInt16 priz_vidim, GInt16 priz_vidim_alt, GDateTime dat_do, GInt16 priorita, GInt16 aktivita)
            {
                m_oAppLogic.ZmenitMigracniPredpis(pronom_id_puv, pronom_id_konc, url_migr_sluzby_1, url_migr_sluzby_2, url_migr_sluzby_3,
                        url_migr_sl_alt_1, url_migr_sl_alt_2, url_migr_sl_alt_3, proc_ztrat,
                        proc_ztrat_alt, priz_vidim, priz_vidim_alt, dat_do, priorita, aktivita);
            }

            /// <summary>
            /// Because the filters are a params array, a call with no filters passes an empty array
            /// rather than null.
            /// </summary>
            private GGinvfmsDataSet.GinvfmsDataTable SeznamPredpisuMigraci(params GFilter<GColGinvfms>[] filters)
            {
                return m_oAppLogic.SeznamPredpisuMigraci(filters);
            }
        }
    }
}
