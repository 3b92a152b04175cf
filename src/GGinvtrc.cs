using BasicInterfaces;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client instance třídy pro certifikáty uživatelských stanic.
    /// </summary>
    public class GGinvtrc : GAppLogicClient
    {
        /// <summary>
        /// Created in the constructor; all certificate calls are passed straight to it.
        /// </summary>
        IGGinvtrc m_AppLogic;
      
        public GGinvtrc(GUserProcess userProcess) : base(userProcess)
        {
            // vytvoření přístupu do AppLogic rozhraní
            m_AppLogic = (IGGinvtrc)UserProcess.CreateObject(typeof(IGGinvtrc));
        }

        /// <summary>
        /// Vrací seznam certifikátů uživatelské stanice.
        /// </summary>
        /// <param name="ixstre">Id uživatelské stanice.</param>
        /// <returns>seznam certifikátů.</returns>
        public SeznamCertifikatuStrediska.CertifikatyStrediskaDataTable SeznamCertifikatuStrediska(GString ixstre)
        {
            return m_AppLogic.SeznamCertifikatuStrediska(ixstre);
        }

        /// <summary>
        /// Přidělí uživatelské stanici certifikát.
        /// </summary>
        /// <param name="ixsTre">Id uživatelské stanice.</param>
        /// <param name="ixsCer">Id certifikátu.</param>
        public void ZaevidujCertifikatProStredisko(GString ixsTre, GString ixsCer)
        {
            // Assigns the certificate on the server right away; this class keeps no local state.
            m_AppLogic.ZaevidujCertifikatProStredisko(ixsTre, ixsCer);
        }

        /// <summary>
        /// Odebere certifikát uživatelské stanici.
        /// </summary>
        /// <param name="ixsTre">Id station</param>
        /// <param name="ixsCer">Id cert</param>
        public void OdstranitCertifikatStrediska(GString ixsTre, GString ixsCer)
        {
            m_AppLogic.OdstranitCertifikatStrediska(ixsTre, ixsCer);
        }

        /// <summary>
        /// Returns whether the server already has this certificate assigned to this station, so a
        /// caller can check before assigning it again.
        /// </summary>
        public bool ExistujeCertifikatStrediska(GString ixsTre, GString ixsCer)
        {
           return m_AppLogic.ExistujeCertifikatStrediska(ixsTre, ixsCer);           
        }
    }
}
