using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.Ids2.Interface.Common;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client for data-box connection settings: version, authorisation type, certificate hash and
    /// service addresses.
    /// </summary>
    public class GDsCommon : GAppLogicClient
    {
        public GDsCommon(GUserProcess userProcess) : base(userProcess)
        {
            m_oDs = (IGDsCommon)this.UserProcess.CreateObject(typeof(IGDsCommon));
        }
        #region - Pro lepsi praci s DataSetem -

        private IGDsCommon m_oDs;
        #endregion

        /// <summary>
        /// Navcet verzi Isds
        /// </summary>
        /// <returns>Verze Isds</returns>
        public IsdsAuthenticatonType GetIsdsVersion()
        {
            return m_oDs.GetIsdsVersion();
        }

        /// <summary>
        /// Navcet typ autorizace
        /// </summary>
        /// <returns>Typ autorizace</returns>
        public int GetIsdsTypAut()
        {
            return m_oDs.GetIsdsTypAut();
        }

        /// <summary>
        /// Vrati hash pro certifikat Isds
        /// </summary>
        /// <returns>Hash for certificate</returns>
        public string GetCertificateHash()
        {
            return m_oDs.GetCertificateHash();
        }

        /// <summary>
        /// Vrati url pro WS pro ISDS
        /// </summary>
        /// <param name="typWs">Typ WS</param>
        /// <param name="jeGex">Je gex</param>
        /// <param name="typAutorizace">Typ Autentizace</param>
        /// <returns>Url</returns>
        public string GetUrlWsIsds(TypWsIsds typWs, bool jeGex, int typAutorizace)
        {
            // The fourth argument is always passed as false here, so callers of this method cannot
            // choose it.
            return m_oDs.GetUrlWsIsds(typWs, jeGex, typAutorizace, false);
        }
    }
}
