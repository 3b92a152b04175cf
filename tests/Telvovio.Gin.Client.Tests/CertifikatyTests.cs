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
        public static X509Certificate2 Autorita(string cn)
        {
            CertificateRequest rq = new CertificateRequest("CN=" + cn, ECDsa.Create(), HashAlgorithmName.SHA256);
            rq.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            return rq.CreateSelfSigned(DateTimeOffset.Now.AddDays(-30), DateTimeOffset.Now.AddYears(1));
        }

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
            p.Server.AddRow("WFLSCAU", new { otisk = akreditovana.Thumbprint, akreditovana = 1 });
            p.Server.AddRow("WFLSCAU", new { otisk = duveryhodna.Thumbprint, akreditovana = 0 });
        }

        [Fact]
        public void ZaevidujCertifikat_NajdiADetail()
        {
            GWflscer registr = new GWflscer(p.Proces);
            X509Certificate2 cert = TestCert.Vydej(akreditovana, "Jan Novak"), jiny = TestCert.Vydej(duveryhodna, "Eva Mala");
            GString ixs = registr.ZaevidujCertifikat(new GCertificate(cert), new GCertificate(akreditovana), "podpis");
            GString ixsOtisk = registr.ZaevidujCertifikat(jiny.Thumbprint, "jen otisk");

            Assert.Equal(ixs, registr.NajdiCertifikat(new GCertificate(cert)));
            Assert.Equal(ixs, registr.ZaevidujCertifikat(cert.Thumbprint, "znovu"));
            Assert.NotEqual(ixs, ixsOtisk);
            Assert.Equal(jiny.Thumbprint, (string)registr.NajdiOtisk(ixsOtisk));
            Assert.Equal(ixsOtisk, registr.NajdiCertifikat(new GCertificate(jiny)));
            var detail = registr.DetailWflscer(ixs);
            Assert.Equal((cert.SerialNumber, akreditovana.Thumbprint, "podpis"), ((string)detail.seriove_cislo, (string)detail.otisk_vyd, (string)detail.poznamka));
            Assert.Null(registr.DetailWflscer("NEEXISTUJE01"));
        }

        [Fact]
        public void Duvera_PodleVydavateleASpravy()
        {
            GWflscer registr = new GWflscer(p.Proces);
            X509Certificate2 a = TestCert.Vydej(akreditovana, "A"), b = TestCert.Vydej(duveryhodna, "B"), spravovany = TestCert.Vydej(akreditovana, "S");
            GString ixsA = registr.ZaevidujCertifikat(new GCertificate(a), new GCertificate(akreditovana), null);
            GString ixsB = registr.ZaevidujCertifikat(new GCertificate(b), new GCertificate(duveryhodna), null);
            p.Server.AddRow("WFLSCER", new { ixs_cer = "CER000000099", otisk = spravovany.Thumbprint, administrovany = 1 });

            Assert.True(registr.ExistujeCertifikat(a.SerialNumber, a.Thumbprint, false));
            Assert.False(registr.ExistujeCertifikat("0BADBAD0", a.Thumbprint, false));
            Assert.True(registr.ExistujeCertifikat(a.SerialNumber, a.Thumbprint, false, true));
            Assert.False(registr.ExistujeCertifikat(b.SerialNumber, b.Thumbprint, false, true));
            Assert.False(registr.ExistujeCertifikat(a.SerialNumber, a.Thumbprint, true));
            Assert.True(registr.ExistujeCertifikat(spravovany.SerialNumber, spravovany.Thumbprint, true));

            Assert.True(registr.JeCertifikatSAkreditovanouAutoritou(ixsA));
            Assert.False(registr.JeCertifikatSAkreditovanouAutoritou(ixsB));
            Assert.True(registr.JeMeziDuveryhodnymiCertAutoritami(duveryhodna.Thumbprint, false));
            Assert.False(registr.JeMeziDuveryhodnymiCertAutoritami(duveryhodna.Thumbprint, true));
            Assert.False(registr.JeMeziDuveryhodnymiCertAutoritami(a.Thumbprint, false));
        }

        [Fact]
        public void ExistujeCertifikatNavazanyNaReferenta_AzPoVazbe()
        {
            GWflscer registr = new GWflscer(p.Proces);
            X509Certificate2 cert = TestCert.Vydej(duveryhodna, "Jan Novak");
            GString ixs = registr.ZaevidujCertifikat(new GCertificate(cert), new GCertificate(duveryhodna), null);
            Assert.False(registr.ExistujeCertifikatNavazanyNaReferenta(cert.SerialNumber, cert.Thumbprint, false));

            new GWflvcer(p.Proces).PridatVazbuCertifikatuNaOsobu(ixs, "REF000000001", null, DateTime.Today, GDateTime.Null, (short)0);
            Assert.True(registr.ExistujeCertifikatNavazanyNaReferenta(cert.SerialNumber, cert.Thumbprint, false));
            Assert.False(registr.ExistujeCertifikatNavazanyNaReferenta(cert.SerialNumber, cert.Thumbprint, true));
        }

        [Fact]
        public void VazbyNaOsobu_SeznamFiltrAIxb()
        {
            GWflvcer vazby = new GWflvcer(p.Proces);
            vazby.PridatVazbuCertifikatuNaOsobu("CER000000001", "REF000000001", "služební", DateTime.Today, GDateTime.Null, (short)0);
            vazby.PridatVazbuCertifikatuNaOsobu("CER000000002", "REF000000001", null, DateTime.Today, GDateTime.Null, (short)1);
            vazby.PridatVazbuCertifikatuNaOsobu("CER000000003", "REF000000002", null, DateTime.Today, GDateTime.Null, (short)0);
            vazby.VlozitIxbKVazbe("IXB000000001", "CER000000001", "REF000000001");

            SeznamNavazanychCertifikatuDataTable seznam;
            Assert.True(vazby.ExistujeNavazanyCertifikat("REF000000001", out seznam));
            Assert.Equal(new[] { "CER000000001", "CER000000002" }, seznam.Select(r => (string)r.ixs_cer));
            var aktivni = vazby.SeznamNavazanychCertifikatu("REF000000001", new GFilter<FilterWflvcer>(FilterWflvcer.Aktivita, new GInt16(0))).Single();
            Assert.Equal(("CER000000001", "IXB000000001", "služební"), ((string)aktivni.ixs_cer, (string)aktivni.ixb, (string)aktivni.poznamka));
            Assert.True(vazby.SeznamNavazanychCertifikatu("REF000000002").Single().ixb.IsNull);
            Assert.False(vazby.ExistujeNavazanyCertifikat("REF000000009", out seznam));
        }

        [Fact]
        public void ExistujePlatnyNavazanyCertifikat_PodleDat()
        {
            GWflvcer vazby = new GWflvcer(p.Proces);
            vazby.PridatVazbuCertifikatuNaOsobu("CER000000001", "REF000000001", null, DateTime.Today.AddDays(-9), DateTime.Today.AddDays(-1), (short)0);
            vazby.PridatVazbuCertifikatuNaOsobu("CER000000002", "REF000000001", null, DateTime.Today.AddDays(1), GDateTime.Null, (short)0);
            vazby.PridatVazbuCertifikatuNaOsobu("CER000000003", "REF000000001", null, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), (short)0);
            vazby.PridatVazbuCertifikatuNaOsobu("CER000000004", "REF000000002", null, GDateTime.Null, DateTime.Today.AddDays(-1), (short)0);

            List<SeznamNavazanychCertifikatuRow> platne;
            Assert.True(vazby.ExistujePlatnyNavazanyCertifikat("REF000000001", out platne));
            Assert.Equal("CER000000003", (string)platne.Single().ixs_cer);
            Assert.False(vazby.ExistujePlatnyNavazanyCertifikat("REF000000002", out platne));
        }

        [Fact]
        public void CertifikatyStrediska_PridatAOdebrat()
        {
            GGinvtrc strediska = new GGinvtrc(p.Proces);
            strediska.ZaevidujCertifikatProStredisko("TRE000000001", "CER000000001");
            strediska.ZaevidujCertifikatProStredisko("TRE000000001", "CER000000002");
            strediska.ZaevidujCertifikatProStredisko("TRE000000001", "CER000000002");
            strediska.ZaevidujCertifikatProStredisko("TRE000000002", "CER000000002");
            Assert.Equal(new[] { "CER000000001", "CER000000002" }, strediska.SeznamCertifikatuStrediska("TRE000000001").Select(r => (string)r.ixs_cer));

            strediska.OdstranitCertifikatStrediska("TRE000000001", "CER000000002");
            Assert.False(strediska.ExistujeCertifikatStrediska("TRE000000001", "CER000000002"));
            Assert.True(strediska.ExistujeCertifikatStrediska("TRE000000002", "CER000000002"));
            Assert.Single(strediska.SeznamCertifikatuStrediska("TRE000000001"));
        }
    }
}
