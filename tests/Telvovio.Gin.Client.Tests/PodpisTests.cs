/*
 * Tests GWflsdpo, which loads signing reasons from WFLSDPO, chooses certificates for signing and
 * fills reason and visual-signature templates. It also tests the reason-template service and
 * GWfldkou rows. Duvod seeds a reason with fixed flags and varies only its category, the
 * qualified-certificate flag and the visual text. Autorita creates a test authority with TestCert
 * and registers its thumbprint in WFLSCAU together with an accredited flag. Which certificates are
 * chosen depends on those registrations, on the WFLSCER and WFLVCER rows, and on the switches
 * IgnoreAdvancedParameters, OnlyTrustedAuthorities and DisableRemoteSign of the GWflsdpo instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.Gin.Interface;
using Telvovio.Security.Service;
using Telvovio.Support.Sign;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Signing reasons and the choice of certificates, reason templates, workflow rows.</summary>
    public class PodpisTests
    {
        private readonly Prostredi p = new Prostredi();

        private void Duvod(string ixs, short kategorie, short kvalCert, string vizPodpis = null)
        {
            p.Server.AddRow("WFLSDPO", new { ixs_dpo = ixs, nazev = "Důvod " + ixs, duvod_txt = "Schváleno {Referent}", ktg_duv_podp = kategorie, priz_edit_text = 1,
                priz_znacka = 0, priz_podpis = 1, priz_ts = 1, typ_ltv = 2, priz_kvcrt = kvalCert, viz_podpis = vizPodpis, poz_viz_podp = 3 });
        }

        private X509Certificate2 Autorita(string cn, int akreditovana)
        {
            X509Certificate2 ca = TestCert.Autorita(cn);
            p.Server.AddRow("WFLSCAU", new { otisk = ca.Thumbprint, akreditovana });
            return ca;
        }

        [Fact]
        public void DuvodPodpisu_VychoziNactenyAKategorie()
        {
            // With these two parameters, a GWflsdpo without a reason reports PrizCasRaz 0 and
            // PrizKvalCert 1, as the first assertion expects.
            p.Server.AddRow("GINTCFG", new { parametr = "gin_ele_pcasraz", config = "0" });
            p.Server.AddRow("GINTCFG", new { parametr = "gin_filcerakr", config = "1" });
            Duvod("D1", 1, 0, "{Podepsal}");
            Duvod("D2", 2, 1);
            Duvod("D3", 1, 0);
            // Three instances are created: one without a reason, one with an identifier that has
            // no row, and one with D1. The one with the missing identifier ends with an empty
            // IxsDpo and no Detail, but it keeps PrizKvalCert 1 from the parameter.
            GWflsdpo novy = new GWflsdpo(p.Proces), chybi = new GWflsdpo(p.Proces, "D9"), duvod = new GWflsdpo(p.Proces, "D1");

            Assert.Equal("0 1 1 1", $"{novy.PrizCasRaz} {novy.PrizKvalCert} {novy.PrizPodpis} {novy.TypLtv}");
            Assert.True(novy.IxsCerElZn.IsNull && novy.PozVizPodpis.IsNull && novy.Detail == null);
            Assert.True(chybi.IxsDpo.IsNullOrEmpty && chybi.Detail == null && chybi.PrizKvalCert == 1);
            Assert.Equal(("Důvod D1", "Důvod D1", (short)3), ((string)duvod.Nazev, (string)duvod.Detail.nazev, (short)duvod.PozVizPodpis));
            // Filters on ktg_duv_podp, so category 1 yields D1 and D3 but not D2.
            Assert.Equal(new[] { "D1", "D3" }, novy.GetIxsDpo(1).Select(r => (string)r.ixs_dpo));
            Assert.Equal(1, (short)novy.GetDetailDpo("D2").priz_kvcrt);
            // The fields appear in a fixed layout. IxsCerElZn and OtiskElZn print empty because
            // Duvod gives them no value.
            Assert.Equal("IXSDPO: D1 | DUVOD: Schváleno {Referent} | EditText: 1 | PrizZnacka: 0 | PrizPodpis: 1 | PrizCasRaz: 1 | TypLtv:2 | PrizKvalCert:0 | IxsCerElZn:  | OtiskElZn:  | VizPodpis: {Podepsal}", duvod.ToString());
        }

        [Fact]
        public void GetCertificatesToSign_PodleVolebAVzdalenyPodpis()
        {
            // akr is registered as accredited and duv as not accredited. cizi is never added to
            // WFLSCAU.
            X509Certificate2 akr = Autorita("Akreditovana", 1), duv = Autorita("Duveryhodna", 0), cizi = TestCert.Autorita("Cizi");
            // Only A has a WFLSCER row, so A is the only certificate reported with an IxsCer.
            X509Certificate2 a = TestCert.Vydej(akr, "A");
            p.Server.AddRow("WFLSCER", new { ixs_cer = "C1", otisk = a.Thumbprint });
            // WFL602 maps the current reference to an account. That account closes every result
            // while remote signing stays enabled.
            p.Server.AddRow("WFL602", new { ixs_ref = "REF000000001", id_602 = "U602-17" });
            // Each chain is an end certificate followed by its authority. D is issued with the
            // arguments -10 and -1 and is refused as NotValid in every case below.
            List<GCertificate[]> retezce = new[] { new[] { a, akr }, new[] { TestCert.Vydej(duv, "B"), duv }, new[] { TestCert.Vydej(cizi, "C"), cizi }, new[] { TestCert.Vydej(akr, "D", -10, -1), akr } }
                .Select(r => r.Select(c => new GCertificate(c)).ToArray()).ToList();
            GWflsdpo dpo = new GWflsdpo(p.Proces);
            Func<GCertificate, string> cn = c => c.Certificate.GetNameInfo(X509NameType.SimpleName, false);
            // Formats one call as three parts separated by |: the chosen certificates with their
            // IxsCer, the refused ones with their reasons, and the remote-sign accounts.
            Func<string> vyber = () =>
            {
                List<GRemoteSignInfo> vzdalene;
                List<GDeniedCertificateInfo> odmitnute;
                List<GGinCertificateInfo> k = dpo.GetCertificatesToSign(retezce, new GWflsdpoDto { priz_kvcrt = 1 }, out vzdalene, out odmitnute);
                return string.Join(",", k.Select(c => cn(c.Certificate) + "=" + c.IxsCer)) + "|" + string.Join(",", odmitnute.Select(o => cn(o.Certificate) + ":" + o.Reason))
                    + "|" + string.Join(",", vzdalene.Select(v => v.AccountId));
            };

            // priz_kvcrt 1 requires a qualified certificate, so only A from the accredited
            // authority passes, and B and C are refused as NotQualified.
            Assert.Equal("A=C1|B:NotQualified,C:NotQualified,D:NotValid|U602-17", vyber());
            dpo.IgnoreAdvancedParameters = true;
            // Ignoring advanced parameters drops the qualified requirement. B and C now pass, with
            // an empty IxsCer because they have no WFLSCER row.
            Assert.Equal("A=C1,B=,C=|D:NotValid|U602-17", vyber());
            dpo.OnlyTrustedAuthorities = true;
            dpo.DisableRemoteSign = true;
            // OnlyTrustedAuthorities refuses C, whose authority is not in WFLSCAU, while B from
            // the unaccredited but registered authority still passes. DisableRemoteSign empties
            // the last part.
            Assert.Equal("A=C1,B=|C:UntrustedAuthority,D:NotValid|", vyber());
            Assert.Equal("U602-17", (string)dpo.Get602Id("REF000000001"));
            // A reference without a WFL602 row gets a null id.
            Assert.True(dpo.Get602Id("REF000000002").IsNull);
        }

        [Fact]
        public void GetAvailableCertificates_PlatneVazbyReferentaPodleDuvodu()
        {
            X509Certificate2 akr = Autorita("Akreditovana", 1), duv = Autorita("Duveryhodna", 0);
            // Adds a certificate row that records its issuer's thumbprint, plus a WFLVCER binding
            // to a reference that runs until doDnu days from today, with aktivita 0.
            Action<string, X509Certificate2, string, int> navaz = (otisk, ca, ixsRef, doDnu) =>
            {
                p.Server.AddRow("WFLSCER", new { ixs_cer = otisk, otisk, otisk_vyd = ca.Thumbprint });
                p.Server.AddRow("WFLVCER", new { ixs_cer = otisk, ixs = ixsRef, dat_do = DateTime.Today.AddDays(doDnu), aktivita = (short)0 });
            };
            navaz("A", akr, "REF000000001", 5);
            navaz("B", duv, "REF000000001", 5);
            navaz("C", akr, "R2", 5);
            navaz("E", akr, "REF000000001", -1);
            navaz("F", akr, "REF000000001", 5);
            // Row 4 is the binding of F, the fifth one added. Setting its aktivita to 1 keeps F
            // out of both results.
            p.Server.Table("WFLVCER").Rows[4]["aktivita"] = (short)1;
            Duvod("D1", 1, 1);
            GWflsdpo dpo = new GWflsdpo(p.Proces);

            // D1 asks for a qualified certificate. C is bound to another reference and E's binding
            // ended yesterday, so of the remaining bindings only A, from the accredited authority,
            // qualifies.
            Assert.Equal(new[] { "A" }, dpo.GetAvailableCertificates("D1"));
            dpo.IgnoreAdvancedParameters = true;
            // Lifting the qualified requirement adds B, while the reference, expiry and activity
            // checks still apply.
            Assert.Equal(new[] { "A", "B" }, dpo.GetAvailableCertificates("D1"));
        }

        [Fact]
        public void ZastupneTexty_ZRelaceReferentaACertifikatu()
        {
            // The name in this row is what {Referent} is replaced with.
            p.Server.AddRow("GINSREF", new { ixs_ref = "REF000000001", nazev = "Jan Novák" });
            Duvod("D1", 1, 0, "{Podepsal}, {Cas}: {Duvod}");
            GWflsdpo dpo = new GWflsdpo(p.Proces);
            var detail = dpo.GetDetailDpo("D1");
            DateTime cas = new DateTime(2026, 3, 2, 14, 5, 0);
            GGinCertificateInfo cert = new GGinCertificateInfo { Certificate = new GCertificate(TestCert.Vydej(TestCert.Autorita("CA"), "Eva Malá")) };

            // {IxsRef} and {IxsFun} take the reference and function identifiers of the process.
            Assert.Equal("Jan Novák (REF000000001), funkce FUN000000001", dpo.GetSignReasonReplaced("{Referent} ({IxsRef}), funkce {IxsFun}"));
            // With a certificate, {Podepsal} becomes the certificate's simple name and {Duvod}
            // becomes the given text. {Cas} is printed as day.month.year hours:minutes, with no
            // leading zero on day or month.
            Assert.Equal("Eva Malá, 2.3.2026 14:05: Souhlasím", dpo.GetVisualSignText(detail, cas, "Souhlasím", cert).Text);
            // With no certificate and no text, the remote-sign account fills {Podepsal}. {Duvod}
            // falls back to the reason's duvod_txt, with its own {Referent} replaced.
            Assert.Equal("U602-17, 2.3.2026 14:05: Schváleno Jan Novák", dpo.GetVisualSignText(detail, cas, remoteSignInfo: new GRemoteSignInfo { AccountId = "U602-17" }).Text);
        }

        [Fact]
        public void SablonyDuvodu_ReadAList()
        {
            p.Server.AddRow("WFLSDPT", new { ixs_sab = "S1", nazev = "Schválení", duvod_txt = "Schvaluji" });
            p.Server.AddRow("WFLSDPT", new { ixs_sab = "S2", nazev = "Převzetí", duvod_txt = "Převzal" });
            GSignatureReasonTemplatesService sablony = new GSignatureReasonTemplatesService(p.Proces);
            // Reads one template by ixs_sab and returns the response's Data, which is null when no
            // row matches.
            Func<string, GSignatureReasonTemplateDto> cti = ixs => sablony.Read(new GServiceReadRequest<GSignatureReasonTemplateDto> { Data = new GSignatureReasonTemplateDto { ixs_sab = ixs } }).Data;

            Assert.Equal("Převzal", (string)cti("S2").duvod_txt);
            Assert.Null(cti("S9"));
            Assert.Equal(2, sablony.List(new GServiceListRequest<GSignatureReasonTemplateFilter>()).Data.Count);
            // The tests expect Contains to ignore case: schv finds S1, whose name starts with a
            // capital letter, and does not find S2.
            var filtr = new[] { new GFilter<GSignatureReasonTemplateFilter>(GSignatureReasonTemplateFilter.Nazev, OperatorEnum.Contains, new GString("schv")) };
            Assert.Equal("S1", (string)sablony.List((GServiceListRequest<GSignatureReasonTemplateFilter>)filtr).Data.Single().ixs_sab);
        }

        [Fact]
        public void Wfldkou_UlozASeznam()
        {
            GWfldkou wfl = new GWfldkou(p.Proces);
            // novy has no ixs_dkou. Storing it adds a row each time, while storing the row that
            // was read back updates that row, so the table ends with two rows.
            GWfldkouDataSet.SeznamRow novy = new GWfldkouDataSet.SeznamDataTable().NewTypedRow();
            novy.nazev = "Kontrola";
            wfl.Uloz(novy);
            GWfldkouDataSet.SeznamRow ulozeny = wfl.Seznam().Single();
            ulozeny.nazev = "Kontrola podpisu";
            wfl.Uloz(ulozeny);
            wfl.Uloz(novy);

            Assert.Equal(2, wfl.Seznam().Rows.Count);
            // Filtering by the key of the read-back row shows that the update replaced its name.
            Assert.Equal("Kontrola podpisu", (string)wfl.Seznam(new GFilter<FilterWfldkou>(FilterWfldkou.Ixs_Dkou, ulozeny.ixs_dkou)).Single().nazev);
        }
    }
}
