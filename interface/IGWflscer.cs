/*
 * Checks, looks up and registers certificates kept in WFLSCER, tests their trust, and reads one
 * row by ixs_cer. The checks address certificates by serialNumber and thumbprint, NajdiCertifikat
 * by GCertificate, and the other methods by the GString ixs_cer. The using for GWflscerDataSet
 * makes SeznamRow here the top-level row of that namespace.
 */
using System.Data;
using Telvovio.General;
using Telvovio.Gin.Interface.GWflscerDataSet;
using Telvovio.Security.Service;

namespace Telvovio.Gin.Interface
{
    /// <summary>Evidence certifikátů a jejich důvěryhodnost.</summary>
    public interface IGWflscer
    {
        /// <summary>
        /// pouzeAdministrovane and pouzeAkrAut narrow the check; the referent variant has only the
        /// second flag.
        /// </summary>
        bool ExistujeCertifikat(string serialNumber, string thumbprint, bool pouzeAdministrovane, bool pouzeAkrAut);

        bool ExistujeCertifikatNavazanyNaReferenta(string serialNumber, string thumbprint, bool pouzeAkrAut);

        GString NajdiOtisk(GString ixsCer);

        GString NajdiCertifikat(GCertificate certificate);

        GString ZaevidujCertifikat(string otiskCertifikatu, GString poznamka);

        /// <summary>
        /// The second overload also takes issuerCert; the row keeps an issuer thumbprint in
        /// otisk_vyd.
        /// </summary>
        GString ZaevidujCertifikat(GCertificate certificate, GCertificate issuerCert, GString poznamka);

        bool JeCertifikatSAkreditovanouAutoritou(GString ixsCer);

        bool JeMeziDuveryhodnymiCertAutoritami(string thumbprint, bool pouzeAkreditovana);

        SeznamRow DetailWflscer(GString ixsCer);
    }
}

namespace Telvovio.Gin.Interface.GWflscerDataSet
{
    /// <summary>Evidované certifikáty (WFLSCER).</summary>
    public class SeznamDataTable : GDataTable<SeznamRow>
    {
    }

    public class SeznamRow : GDataRow
    {
        protected internal SeznamRow(DataRowBuilder builder) : base(builder) { }

        public GString ixs_cer { get { return Str(); } set { Set(value); } }
        public GString otisk { get { return Str(); } set { Set(value); } }
        public GString seriove_cislo { get { return Str(); } set { Set(value); } }
        /// <summary>Otisk certifikátu vydavatele.</summary>
        public GString otisk_vyd { get { return Str(); } set { Set(value); } }
        public GString poznamka { get { return Str(); } set { Set(value); } }
        /// <summary>1 = certifikát spravuje administrátor.</summary>
        public GInt16 administrovany { get { return I16(); } set { Set(value); } }
    }
}
