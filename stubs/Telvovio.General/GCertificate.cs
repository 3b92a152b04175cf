// Stand-in for the framework's certificate types: an X.509 certificate, a certificate refused for signing and a visible signature's text.
using System.Security.Cryptography.X509Certificates;

namespace Telvovio.Security.Service
{
    /// <summary>Certifikát X.509.</summary>
    public class GCertificate
    {
        public GCertificate(X509Certificate2 certificate)
        {
            Certificate = certificate;
        }

        public X509Certificate2 Certificate { get; private set; }
    }

    /// <summary>Proč certifikát nelze k podpisu použít.</summary>
    public enum GDeniedReason
    {
        NotValid,
        UntrustedAuthority,
        NotQualified
    }

    /// <summary>Certifikát odmítnutý pro podpis a důvod odmítnutí.</summary>
    public class GDeniedCertificateInfo
    {
        public GCertificate Certificate { get; set; }

        public GDeniedReason Reason { get; set; }
    }

    /// <summary>Text viditelného podpisu.</summary>
    public class GVisualSgnText
    {
        public string Text { get; set; }
    }
}
