/*
 * Tests the certificate register, the links of certificates to persons and the links to centres
 * against the Prostredi server, using real X.509 certificates made at run time by TestCert. Each
 * test instance creates two self-signed authorities and records both in WFLSCAU by thumbprint, one
 * with akreditovana 1 and one with 0. Certificates issued by them then check the decisions that
 * depend on the issuer. The link tests use plain identifiers such as C1 and R1 instead of
 * registered certificates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Telvovio.Gin.Interface.GWflvcerDataSet;
using Telvovio.Security.Service;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Self-signed authorities and the certificates they issue.</summary>
    internal static class TestCert
    {
        /// <summary>
        /// Self-signed certificate with a fresh ECDSA key and SHA-256. A critical basic-constraints
        /// extension marks it as an authority with no path-length limit, and it is valid from 30
        /// days ago to a year ahead. It keeps its private key, so Vydej can sign with it.
        /// </summary>
        public static X509Certificate2 Autorita(string cn)
        {
            CertificateRequest rq = new CertificateRequest("CN=" + cn, ECDsa.Create(), HashAlgorithmName.SHA256);
            rq.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            return rq.CreateSelfSigned(DateTimeOffset.Now.AddDays(-30), DateTimeOffset.Now.AddYears(1));
        }

        /// <summary>
        /// Signed by ca, valid from odDnu to doDnu days from now, with a 16-byte random serial from
        /// a new Guid. CertificateRequest.Create throws when this range leaves ca's validity, so
        /// with an authority from Autorita, odDnu below -30 or doDnu past a year fails.
        /// </summary>
        public static X509Certificate2 Vydej(X509Certificate2 ca, string cn, int odDnu = -1, int doDnu = 100)
        {
            return new CertificateRequest("CN=" + cn, ECDsa.Create(), HashAlgorithmName.SHA256)
                .Create(ca, DateTimeOffset.Now.AddDays(odDnu), DateTimeOffset.Now.AddDays(doDnu), Guid.NewGuid().ToByteArray());
        }
    }

    /// <summary>The certificate register, certificates bound to persons and to centres.</summary>
    public class CertifikatyTests
    {
        private readonly Prostredi p = new Prostredi();
        private readonly X509Certificate2 akreditovana = TestCert.Autorita("Akreditovana CA"), duveryhodna = TestCert.Autorita("Duveryhodna CA");

        public CertifikatyTests()
        {
            // Authorities are known only by thumbprint; the first gets akreditovana 1 and the
            // second 0.
            p.Server.AddRow("WFLSCAU", new { otisk = akreditovana.Thumbprint, akreditovana = 1 });
            p.Server.AddRow("WFLSCAU", new { otisk = duveryhodna.Thumbprint, akreditovana = 0 });
        }

        [Fact]
        public void ZaevidujCertifikat_NajdiADetail()
        {
            GWflscer registr = new GWflscer(p.Proces);
            X509Certificate2 cert = TestCert.Vydej(akreditovana, "Jan Novak"), jiny = TestCert.Vydej(duveryhodna, "Eva Mala");
            GString ixs = registr.ZaevidujCertifikat(new GCertificate(cert), new GCertificate(akreditovana), "podpis");
            // Registered by thumbprint alone, with no certificate or issuer.
            GString ixsOtisk = registr.ZaevidujCertifikat(jiny.Thumbprint, "jen otisk");

            Assert.Equal(ixs, registr.NajdiCertifikat(new GCertificate(cert)));
            // Registering the thumbprint of an already registered certificate is expected to
            // return its existing id, not add a record.
            Assert.Equal(ixs, registr.ZaevidujCertifikat(cert.Thumbprint, "znovu"));
            Assert.Equal(jiny.Thumbprint, (string)registr.NajdiOtisk(ixsOtisk));
            // A record made from a thumbprint alone is still found when looked up with the full
            // certificate.
            Assert.Equal(ixsOtisk, registr.NajdiCertifikat(new GCertificate(jiny)));
            var detail = registr.DetailWflscer(ixs);
            // The detail keeps the serial number, the issuer's thumbprint and the note given at
            // registration.
            Assert.Equal((cert.SerialNumber, akreditovana.Thumbprint, "podpis"), ((string)detail.seriove_cislo, (string)detail.otisk_vyd, (string)detail.poznamka));
        }

        [Fact]
        public void Duvera_PodleVydavateleASpravy()
        {
            GWflscer registr = new GWflscer(p.Proces);
            X509Certificate2 a = TestCert.Vydej(akreditovana, "A"), b = TestCert.Vydej(duveryhodna, "B"), spravovany = TestCert.Vydej(akreditovana, "S");
            GString ixsA = registr.ZaevidujCertifikat(new GCertificate(a), new GCertificate(akreditovana), null);
            GString ixsB = registr.ZaevidujCertifikat(new GCertificate(b), new GCertificate(duveryhodna), null);
            // The row has a thumbprint and administrovany 1 but no serial. The test still expects
            // a hit when the third argument is true, while a, registered without the flag, is then
            // not found.
            p.Server.AddRow("WFLSCER", new { ixs_cer = "CER000000099", otisk = spravovany.Thumbprint, administrovany = 1 });

            Assert.True(registr.ExistujeCertifikat(a.SerialNumber, a.Thumbprint, false));
            // A's thumbprint with another serial must fail, so serial and thumbprint must both
            // match.
            Assert.False(registr.ExistujeCertifikat("0BADBAD0", a.Thumbprint, false));
            // With the fourth argument true, only a certificate from the authority with
            // akreditovana 1 is expected to count.
            Assert.True(registr.ExistujeCertifikat(a.SerialNumber, a.Thumbprint, false, true));
            Assert.False(registr.ExistujeCertifikat(b.SerialNumber, b.Thumbprint, false, true));
            Assert.False(registr.ExistujeCertifikat(a.SerialNumber, a.Thumbprint, true));
            Assert.True(registr.ExistujeCertifikat(spravovany.SerialNumber, spravovany.Thumbprint, true));

            Assert.True(registr.JeCertifikatSAkreditovanouAutoritou(ixsA));
            Assert.False(registr.JeCertifikatSAkreditovanouAutoritou(ixsB));
            Assert.True(registr.JeMeziDuveryhodnymiCertAutoritami(duveryhodna.Thumbprint, false));
            // The authority with akreditovana 0 passes only when the second argument is false.
            Assert.False(registr.JeMeziDuveryhodnymiCertAutoritami(duveryhodna.Thumbprint, true));
        }

        [Fact]
        public void ExistujeCertifikatNavazanyNaReferenta_AzPoVazbe()
        {
            GWflscer registr = new GWflscer(p.Proces);
            X509Certificate2 cert = TestCert.Vydej(duveryhodna, "Jan Novak");
            GString ixs = registr.ZaevidujCertifikat(new GCertificate(cert), new GCertificate(duveryhodna), null);
            // Registration alone is not enough; the test expects a hit only after the link to
            // REF000000001, and even then not when the last argument is true.
            Assert.False(registr.ExistujeCertifikatNavazanyNaReferenta(cert.SerialNumber, cert.Thumbprint, false));

            new GWflvcer(p.Proces).PridatVazbuCertifikatuNaOsobu(ixs, "REF000000001", null, DateTime.Today, GDateTime.Null, 0);
            Assert.True(registr.ExistujeCertifikatNavazanyNaReferenta(cert.SerialNumber, cert.Thumbprint, false));
            Assert.False(registr.ExistujeCertifikatNavazanyNaReferenta(cert.SerialNumber, cert.Thumbprint, true));
        }

        [Fact]
        public void VazbyNaOsobu_SeznamFiltrAIxb()
        {
            GWflvcer vazby = new GWflvcer(p.Proces);
            vazby.PridatVazbuCertifikatuNaOsobu("C1", "R1", "služební", DateTime.Today, GDateTime.Null, 0);
            vazby.PridatVazbuCertifikatuNaOsobu("C2", "R1", null, DateTime.Today, GDateTime.Null, 1);
            vazby.PridatVazbuCertifikatuNaOsobu("C3", "R2", null, DateTime.Today, GDateTime.Null, 0);
            // Sets ixb B1 on the link found by the pair C1 and R1.
            vazby.VlozitIxbKVazbe("B1", "C1", "R1");

            SeznamNavazanychCertifikatuDataTable seznam;
            Assert.True(vazby.ExistujeNavazanyCertifikat("R1", out seznam));
            // Both R1 links are listed whatever their last argument, and R2's C3 is left out.
            Assert.Equal(new[] { "C1", "C2" }, seznam.Select(r => (string)r.ixs_cer));
            // Filtering Aktivita on 0 keeps only C1, the link added with 0 as its last argument.
            var aktivni = vazby.SeznamNavazanychCertifikatu("R1", new GFilter<FilterWflvcer>(FilterWflvcer.Aktivita, new GInt16(0))).Single();
            Assert.Equal(("C1", "B1", "služební"), ((string)aktivni.ixs_cer, (string)aktivni.ixb, (string)aktivni.poznamka));
        }

        [Fact]
        public void ExistujePlatnyNavazanyCertifikat_PodleDat()
        {
            GWflvcer vazby = new GWflvcer(p.Proces);
            // C1 ended yesterday, C2 starts tomorrow and C3 spans today. C4 of R2 has no start but
            // ended yesterday. Only C3 is expected to be valid, and a missing start does not make
            // C4 valid.
            vazby.PridatVazbuCertifikatuNaOsobu("C1", "R1", null, DateTime.Today.AddDays(-9), DateTime.Today.AddDays(-1), 0);
            vazby.PridatVazbuCertifikatuNaOsobu("C2", "R1", null, DateTime.Today.AddDays(1), GDateTime.Null, 0);
            vazby.PridatVazbuCertifikatuNaOsobu("C3", "R1", null, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), 0);
            vazby.PridatVazbuCertifikatuNaOsobu("C4", "R2", null, GDateTime.Null, DateTime.Today.AddDays(-1), 0);

            List<SeznamNavazanychCertifikatuRow> platne;
            Assert.True(vazby.ExistujePlatnyNavazanyCertifikat("R1", out platne));
            Assert.Equal("C3", (string)platne.Single().ixs_cer);
            Assert.False(vazby.ExistujePlatnyNavazanyCertifikat("R2", out platne));
        }

        [Fact]
        public void CertifikatyStrediska_PridatAOdebrat()
        {
            GGinvtrc strediska = new GGinvtrc(p.Proces);
            strediska.ZaevidujCertifikatProStredisko("T1", "C1");
            strediska.ZaevidujCertifikatProStredisko("T1", "C2");
            // A repeat of T1 with C2; the list for T1 is expected to hold C2 once.
            strediska.ZaevidujCertifikatProStredisko("T1", "C2");
            strediska.ZaevidujCertifikatProStredisko("T2", "C2");
            Assert.Equal(new[] { "C1", "C2" }, strediska.SeznamCertifikatuStrediska("T1").Select(r => (string)r.ixs_cer));

            // Removal is per centre: T2 keeps its link to C2.
            strediska.OdstranitCertifikatStrediska("T1", "C2");
            Assert.False(strediska.ExistujeCertifikatStrediska("T1", "C2"));
            Assert.True(strediska.ExistujeCertifikatStrediska("T2", "C2"));
            Assert.Single(strediska.SeznamCertifikatuStrediska("T1"));
        }
    }
}
