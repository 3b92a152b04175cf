/*
 * Forwards status saving, status lookup and status history for a data-box ID to an IGGinsads
 * object, which the user process creates in the constructor.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.Gin.Interface.GGindadsDataSet;

namespace Telvovio.Gin.Client
{
    public class GGinsads : GAppLogicClient
    {
        public GGinsads(GUserProcess userProcess)
            : base(userProcess)
        {
            this.m_oAppLogic = (IGGinsads)this.UserProcess.CreateObject(typeof(IGGinsads));
        }
        #region - Pro lepsi praci s DataSetem -

        private IGGinsads m_oAppLogic;

        /// <summary>
        /// Inicializace aplikační logiky
        /// </summary>
        protected bool l_bInitialized;

        #endregion
        public void UlozStatus(GString idDs, string dbStatus)
        {
            m_oAppLogic.UlozStatus(idDs, dbStatus);
        }

        /// <summary>
        /// Works like the two-argument overload but also passes typDs through to the application
        /// logic.
        /// </summary>
        public void UlozStatus(GString idDs, string dbStatus, int typDs)
        {
            m_oAppLogic.UlozStatus(idDs, dbStatus, typDs);
        }

        /// <summary>
        /// Returns the stored status, and through datAktualizace the update time supplied by the
        /// application logic.
        /// </summary>
        public GString NactiStatus(GString idDs, out GDateTime datAktualizace)
        {
            return m_oAppLogic.NactiStatus(idDs, out datAktualizace);
        }

        public SeznamDataTable SeznamHist(GString idDs)
        {
            return m_oAppLogic.SeznamHist(idDs);
        }
    }
}
