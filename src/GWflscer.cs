/*
 * Manages certificate records. It checks whether a certificate exists by serial number and
 * thumbprint, looks up stored values by key or certificate, registers certificates and checks
 * whether their authority is trusted or accredited. Every method forwards to an IGWflscer object
 * that the user process creates in the constructor, and none adds logic of its own.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.Gin.Interface.GWflscerDataSet;
using Telvovio.Security.Service;

namespace Telvovio.Gin.Client
{
    public class GWflscer : GAppLogicClient
    {
        public GWflscer(GUserProcess userProcess) : base(userProcess) {
            m_oWflscer = (IGWflscer)this.UserProcess.CreateObject(typeof(IGWflscer));
        }

        #region - Pro lepsi praci s DataSetem -
        private IGWflscer m_oWflscer;
        #endregion

        /// <summary>
        /// Calls the four-argument overload with pouzeAkrAut set to false.
        /// </summary>
        public bool ExistujeCertifikat(string serialNumber, string thumbprint, bool pouzeAdministrovane)
        {
            return m_oWflscer.ExistujeCertifikat(serialNumber, thumbprint, pouzeAdministrovane, false);
        }

        public bool ExistujeCertifikat(string serialNumber, string thumbprint, bool pouzeAdministrovane, bool pouzeAkrAut)
        {
            return m_oWflscer.ExistujeCertifikat(serialNumber, thumbprint, pouzeAdministrovane, pouzeAkrAut);
        }

        /// <summary>
        /// Same lookup inputs as ExistujeCertifikat, but it asks the application logic only about
        /// certificates bound to a referent.
        /// </summary>
        public bool ExistujeCertifikatNavazanyNaReferenta(string serialNumber, string thumbprint, bool pouzeAkrAut)
        {
            return m_oWflscer.ExistujeCertifikatNavazanyNaReferenta(serialNumber, thumbprint, pouzeAkrAut);
        }

        public GString NajdiOtisk(GString ixsCer)
        {
            return m_oWflscer.NajdiOtisk(ixsCer);
        }

        public GString NajdiCertifikat(GCertificate certificate)
        {
            return m_oWflscer.NajdiCertifikat(certificate);
        }

        /// <summary>
        /// Registers a certificate from a thumbprint string alone; the overload below passes the
        /// certificate and its issuer instead. Both return the GString produced by the application
        /// logic.
        /// </summary>
        public GString ZaevidujCertifikat(string otiskCertifikatu, GString poznamka)
        {
            return m_oWflscer.ZaevidujCertifikat(otiskCertifikatu, poznamka);
        }

        public GString ZaevidujCertifikat(GCertificate certificate, GCertificate issuerCert, GString poznamka)
        {
            return m_oWflscer.ZaevidujCertifikat(certificate, issuerCert, poznamka);
        }

        public bool JeCertifikatSAkreditovanouAutoritou(GString ixsCer)
        {
            return m_oWflscer.JeCertifikatSAkreditovanouAutoritou(ixsCer);
        }
        
        public bool JeMeziDuveryhodnymiCertAutoritami(string thumbprint, bool pouzeAkreditovana)
        {
            return m_oWflscer.JeMeziDuveryhodnymiCertAutoritami(thumbprint, pouzeAkreditovana);
        }

        /// <summary>
        /// Returns the data-set row that the application logic reads for the given key.
        /// </summary>
        public SeznamRow DetailWflscer(GString _ixsCer)
        {
            return m_oWflscer.DetailWflscer(_ixsCer);
        }
    }
}
