// Part of the application-server stand-in: workflow rows, certificates and their trust, signing reasons and templates, security caches.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Gin.Interface;
using Telvovio.Gin.Interface.DataSety;
using Telvovio.Gin.Interface.GWflvcerDataSet;
using Telvovio.Security.Service;
using Telvovio.Support.Sign;
using CertifikatyDataTable = Telvovio.Gin.Interface.GWflscerDataSet.SeznamDataTable;
using CertifikatRow = Telvovio.Gin.Interface.GWflscerDataSet.SeznamRow;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Řádky WFLDKOU; uložení přepíše řádek téhož ixs_dkou, nový řádek bez id dostane nové.</summary>
    [GStoreTable("WFLDKOU", typeof(GWfldkouDataSet.SeznamDataTable))]
    public class GWfldkouLogic : GServerObject, IGWfldkou
    {
        public GWfldkouDataSet.SeznamDataTable Seznam(params GFilter<FilterWfldkou>[] filters)
        {
            return GStore.Select(Data(), filters);
        }

        public void Uloz(GWfldkouDataSet.SeznamRow row)
        {
            if (row.ixs_dkou.IsNull)
                Data().AddRow(row.ItemArray)["ixs_dkou"] = Server.NewId();
            else
                GStore.Uloz(Data(), row, "ixs_dkou");
        }

        private GWfldkouDataSet.SeznamDataTable Data()
        {
            return Server.Table<GWfldkouDataSet.SeznamDataTable>("WFLDKOU");
        }
    }

    /// <summary>
    /// Evidence certifikátů WFLSCER. Důvěryhodné autority drží tabulka WFLSCAU (otisk,
    /// akreditovana 1/0), kterou plní volající; certifikát je důvěryhodný podle otisku vydavatele.
    /// </summary>
    [GStoreTable("WFLSCER", typeof(CertifikatyDataTable))]
    public class GWflscerLogic : GServerObject, IGWflscer
    {
        public bool ExistujeCertifikat(string serialNumber, string thumbprint, bool pouzeAdministrovane, bool pouzeAkrAut)
        {
            return Hledej(serialNumber, thumbprint, pouzeAkrAut).Any(r => !pouzeAdministrovane || r.administrovany.Equals((short)1));
        }

        /// <summary>Certifikát, který má vazbu na osobu (WFLVCER).</summary>
        public bool ExistujeCertifikatNavazanyNaReferenta(string serialNumber, string thumbprint, bool pouzeAkrAut)
        {
            return Hledej(serialNumber, thumbprint, pouzeAkrAut).Any(r => GStore.Find(Server.Table("WFLVCER"), "ixs_cer", r.ixs_cer) != null);
        }

        public GString NajdiOtisk(GString ixsCer)
        {
            return DetailWflscer(ixsCer)?.otisk ?? GString.Null;
        }

        public GString NajdiCertifikat(GCertificate certificate)
        {
            return GString.Parse(GStore.Find(Data(), "otisk", certificate.Certificate.Thumbprint)?["ixs_cer"]);
        }

        public GString ZaevidujCertifikat(string otiskCertifikatu, GString poznamka)
        {
            return Zaeviduj(otiskCertifikatu, null, null, poznamka);
        }

        public GString ZaevidujCertifikat(GCertificate certificate, GCertificate issuerCert, GString poznamka)
        {
            return Zaeviduj(certificate.Certificate.Thumbprint, certificate.Certificate.SerialNumber, issuerCert?.Certificate.Thumbprint, poznamka);
        }

        public bool JeCertifikatSAkreditovanouAutoritou(GString ixsCer)
        {
            CertifikatRow row = DetailWflscer(ixsCer);
            return row != null && JeAutorita(Server, row.otisk_vyd, true);
        }

        public bool JeMeziDuveryhodnymiCertAutoritami(string thumbprint, bool pouzeAkreditovana)
        {
            return JeAutorita(Server, thumbprint, pouzeAkreditovana);
        }

        public CertifikatRow DetailWflscer(GString ixsCer)
        {
            return GStore.Copy(Data(), GStore.Where(Data(), "ixs_cer", ixsCer)).FirstOrDefault();
        }

        /// <summary>Certifikát s otiskem z WFLSCAU; jen akreditovaná autorita, když se žádá.</summary>
        internal static bool JeAutorita(GAppServer server, string otisk, bool akreditovana)
        {
            DataRow row = string.IsNullOrEmpty(otisk) ? null : GStore.Find(server.Table("WFLSCAU"), "otisk", otisk);
            return row != null && (!akreditovana || GStore.Compare(row["akreditovana"], 1, false) == 0);
        }

        /// <summary>Certifikáty s otiskem; sériové číslo se porovná, kde je zná volající i evidence.</summary>
        private IEnumerable<CertifikatRow> Hledej(string serialNumber, string thumbprint, bool pouzeAkrAut)
        {
            return GStore.Where(Data(), "otisk", thumbprint).Cast<CertifikatRow>().Where(r => (string.IsNullOrEmpty(serialNumber) || r.seriove_cislo.IsNull
                || GStore.Compare(r["seriove_cislo"], serialNumber, false) == 0) && (!pouzeAkrAut || JeAutorita(Server, r.otisk_vyd, true)));
        }

        /// <summary>Již evidovaný certifikát vrátí své id, jinak vznikne nový záznam.</summary>
        private GString Zaeviduj(string otisk, string serioveCislo, string otiskVydavatele, GString poznamka)
        {
            DataRow row = GStore.Find(Data(), "otisk", otisk) ?? Data().AddRow(Server.NewId(), otisk, serioveCislo, otiskVydavatele, poznamka, null);
            return GString.Parse(row["ixs_cer"]);
        }

        private CertifikatyDataTable Data()
        {
            return Server.Table<CertifikatyDataTable>("WFLSCER");
        }
    }

    /// <summary>Vazby certifikátů na osoby WFLVCER; platná je vazba, v jejímž rozmezí dat leží dnešek.</summary>
    [GStoreTable("WFLVCER", typeof(SeznamNavazanychCertifikatuDataTable))]
    public class GWflvcerLogic : GServerObject, IGWflvcer
    {
        public bool ExistujeNavazanyCertifikat(GString ixs, out SeznamNavazanychCertifikatuDataTable navazaneCertifikaty, params GFilter<FilterWflvcer>[] filters)
        {
            navazaneCertifikaty = SeznamNavazanychCertifikatu(ixs, filters);
            return navazaneCertifikaty.Rows.Count > 0;
        }

        public void PridatVazbuCertifikatuNaOsobu(GString ixsCer, GString ixs, GString poznamka, GDateTime datOd, GDateTime datDo, GInt16 aktivita)
        {
            Data().AddRow(ixsCer, ixs, poznamka, datOd, datDo, aktivita, null);
        }

        public bool ExistujePlatnyNavazanyCertifikat(GString ixs, out List<SeznamNavazanychCertifikatuRow> platneCertifikaty, params GFilter<FilterWflvcer>[] filters)
        {
            platneCertifikaty = SeznamNavazanychCertifikatu(ixs, filters).Where(r => Platna(r, DateTime.Now)).ToList();
            return platneCertifikaty.Count > 0;
        }

        public void VlozitIxbKVazbe(GString ixb, GString ixsCer, GString ixs)
        {
            foreach (DataRow row in GStore.Where(Data(), "ixs_cer", ixsCer, "ixs", ixs))
                row["ixb"] = GDbValue.Cell(ixb);
        }

        public SeznamNavazanychCertifikatuDataTable SeznamNavazanychCertifikatu(GString ixs, params GFilter<FilterWflvcer>[] filters)
        {
            return GStore.Select(Data(), filters, r => GStore.Compare(r["ixs"], GDbValue.Cell(ixs), false) == 0);
        }

        /// <summary>Vazba platí, je-li aktivní (aktivita 0) a čas je v jejím rozsahu dat.</summary>
        internal static bool Platna(SeznamNavazanychCertifikatuRow row, DateTime cas)
        {
            return row.aktivita == new GInt16(0) && (row.dat_od.IsNull || row.dat_od.Value <= cas) && (row.dat_do.IsNull || row.dat_do.Value >= cas);
        }

        private SeznamNavazanychCertifikatuDataTable Data()
        {
            return Server.Table<SeznamNavazanychCertifikatuDataTable>("WFLVCER");
        }
    }

    /// <summary>
    /// Důvody podpisu WFLSDPO a volba certifikátů podle voleb objektu; účty vzdáleného podpisu
    /// (602) referentů drží tabulka WFL602 (ixs_ref, id_602), kterou plní volající.
    /// </summary>
    [GStoreTable("WFLSDPO", typeof(GWflvcerDataSet.DuvodPodpisuDataTable))]
    public class GWflsdpoLogic : GServerObject, IGWflsdpo
    {
        public bool IgnoreAdvancedParameters { get; set; }

        public bool OnlyTrustedAuthorities { get; set; }

        public bool DisableRemoteSign { get; set; }

        public GString Get602Id(GString ixsRef)
        {
            return GString.Parse(GStore.Find(Server.Table("WFL602"), "ixs_ref", ixsRef)?["id_602"]);
        }

        /// <summary>Otisky platně navázaných certifikátů přihlášeného referenta, které volby a důvod dovolí.</summary>
        public string[] GetAvailableCertificates(GString ixsDpo)
        {
            GWflvcerDataSet.DuvodPodpisuRow dpo = GetDetailDpo(ixsDpo);
            DataTable evidence = Server.Table("WFLSCER");
            return GStore.Where(Server.Table("WFLVCER"), "ixs", UserProcess.SessionInfo.IxsRef).Cast<SeznamNavazanychCertifikatuRow>()
                .Where(v => GWflvcerLogic.Platna(v, DateTime.Now)).Select(v => (CertifikatRow)GStore.Find(evidence, "ixs_cer", v.ixs_cer))
                .Where(c => c != null && Odmitnuti(new string[] { c.otisk_vyd }, dpo?.priz_kvcrt) == null).Select(c => (string)c.otisk).ToArray();
        }

        /// <summary>Zástupné texty {Vlastnost relace} a {Referent} (jméno referenta relace z GINSREF).</summary>
        public string GetSignReasonReplaced(string duvPod)
        {
            string text = duvPod ?? string.Empty;
            foreach (PropertyInfo property in typeof(GSessionInfo).GetProperties())
                text = text.Replace("{" + property.Name + "}", Convert.ToString(property.GetValue(UserProcess.SessionInfo)));
            return text.Replace("{Referent}", Convert.ToString(GStore.Find(Server.Table("GINSREF"), "ixs_ref", UserProcess.SessionInfo.IxsRef)?["nazev"]));
        }

        public GWflvcerDataSet.DuvodPodpisuRow GetDetailDpo(GString ixsDpo)
        {
            return GStore.Copy(Data(), GStore.Where(Data(), "ixs_dpo", ixsDpo)).FirstOrDefault();
        }

        public GWflsdpoDataSet.SeznamDataTable GetIxsDpo(GInt16 typKategorie)
        {
            GWflsdpoDataSet.SeznamDataTable result = new GWflsdpoDataSet.SeznamDataTable();
            foreach (GWflvcerDataSet.DuvodPodpisuRow row in GStore.Where(Data(), "ktg_duv_podp", typKategorie))
                result.AddRow(row.ixs_dpo, row.nazev);
            return result;
        }

        /// <summary>Šablona viz_podpis důvodu: {Duvod} (zadaný důvod, jinak text důvodu), {Podepsal}, {Cas} a zástupné texty relace.</summary>
        public GVisualSgnText GetVisualSignText(GWflvcerDataSet.DuvodPodpisuRow dpoDetail, DateTime signTime, string signingReason, GGinCertificateInfo certInfo, GRemoteSignInfo remoteSignInfo)
        {
            string podepsal = certInfo != null ? certInfo.Certificate.Certificate.GetNameInfo(X509NameType.SimpleName, false) : remoteSignInfo?.AccountId;
            string text = ((string)dpoDetail.viz_podpis ?? string.Empty).Replace("{Duvod}", string.IsNullOrEmpty(signingReason) ? (string)dpoDetail.duvod_txt : signingReason)
                .Replace("{Podepsal}", podepsal).Replace("{Cas}", signTime.ToString("d.M.yyyy H:mm", CultureInfo.InvariantCulture));
            return new GVisualSgnText { Text = GetSignReasonReplaced(text) };
        }

        /// <summary>Řetězec je certifikát a jeho vydavatelé; vzdálený podpis nabídne účet 602 přihlášeného referenta.</summary>
        public List<GGinCertificateInfo> GetCertificatesToSign(List<GCertificate[]> certificateChains, GWflsdpoDto signingReason, out List<GRemoteSignInfo> remoteSigns, out List<GDeniedCertificateInfo> deniedCertificates)
        {
            List<GGinCertificateInfo> result = new List<GGinCertificateInfo>();
            deniedCertificates = new List<GDeniedCertificateInfo>();
            foreach (GCertificate[] chain in certificateChains)
            {
                X509Certificate2 certificate = chain[0].Certificate;
                GDeniedReason? reason = certificate.NotBefore > DateTime.Now || certificate.NotAfter < DateTime.Now ? GDeniedReason.NotValid
                    : Odmitnuti(chain.Skip(1).Select(c => c.Certificate.Thumbprint), signingReason?.priz_kvcrt);
                if (reason == null)
                    result.Add(new GGinCertificateInfo { Certificate = chain[0], IxsCer = GString.Parse(GStore.Find(Server.Table("WFLSCER"), "otisk", certificate.Thumbprint)?["ixs_cer"]) });
                else
                    deniedCertificates.Add(new GDeniedCertificateInfo { Certificate = chain[0], Reason = reason.Value });
            }
            GString id602 = Get602Id(UserProcess.SessionInfo.IxsRef);
            remoteSigns = new List<GRemoteSignInfo>();
            if (!DisableRemoteSign && !id602.IsNull)
                remoteSigns.Add(new GRemoteSignInfo { AccountId = id602 });
            return result;
        }

        /// <summary>
        /// Proč certifikát s vydavateli daných otisků nelze použít: jen důvěryhodné autority, když
        /// je volba zapnuta; kvalifikovaný certifikát, když jej důvod žádá a pokročilé parametry se nepřeskakují.
        /// </summary>
        private GDeniedReason? Odmitnuti(IEnumerable<string> vydavatele, GInt16 prizKvalCert)
        {
            if (OnlyTrustedAuthorities && !vydavatele.Any(o => GWflscerLogic.JeAutorita(Server, o, false)))
                return GDeniedReason.UntrustedAuthority;
            if (!IgnoreAdvancedParameters && prizKvalCert != null && prizKvalCert.Equals((short)1) && !vydavatele.Any(o => GWflscerLogic.JeAutorita(Server, o, true)))
                return GDeniedReason.NotQualified;
            return null;
        }

        private GWflvcerDataSet.DuvodPodpisuDataTable Data()
        {
            return Server.Table<GWflvcerDataSet.DuvodPodpisuDataTable>("WFLSDPO");
        }
    }

    /// <summary>Certifikáty středisek GINVTRC.</summary>
    [GStoreTable("GINVTRC", typeof(SeznamCertifikatuStrediska.CertifikatyStrediskaDataTable))]
    public class GGinvtrcLogic : GServerObject, IGGinvtrc
    {
        public SeznamCertifikatuStrediska.CertifikatyStrediskaDataTable SeznamCertifikatuStrediska(GString ixsTre)
        {
            return GStore.Copy(Data(), GStore.Where(Data(), "ixs_tre", ixsTre));
        }

        public void ZaevidujCertifikatProStredisko(GString ixsTre, GString ixsCer)
        {
            if (!ExistujeCertifikatStrediska(ixsTre, ixsCer))
                Data().AddRow(ixsTre, ixsCer);
        }

        public void OdstranitCertifikatStrediska(GString ixsTre, GString ixsCer)
        {
            foreach (DataRow row in GStore.Where(Data(), "ixs_tre", ixsTre, "ixs_cer", ixsCer))
                Data().Rows.Remove(row);
        }

        public bool ExistujeCertifikatStrediska(GString ixsTre, GString ixsCer)
        {
            return GStore.Find(Data(), "ixs_tre", ixsTre, "ixs_cer", ixsCer) != null;
        }

        private SeznamCertifikatuStrediska.CertifikatyStrediskaDataTable Data()
        {
            return Server.Table<SeznamCertifikatuStrediska.CertifikatyStrediskaDataTable>("GINVTRC");
        }
    }

    /// <summary>Cache uživatele relace: PINy certifikátů (CACHE_PIN: ixs_zmp, otisk, plní volající) a účet 602 (CACHE_602).</summary>
    public class GGinSecurityLogic : GServerObject, IGGinSecurity
    {
        public bool IsPinCached(string thumbprint)
        {
            return GStore.Find(Server.Table("CACHE_PIN"), "ixs_zmp", UserProcess.SessionInfo.IxsZmp, "otisk", thumbprint) != null;
        }

        public void Store602AccountToCache(string id602, string password)
        {
            foreach (DataRow row in GStore.Where(Server.Table("CACHE_602"), "ixs_zmp", UserProcess.SessionInfo.IxsZmp))
                Server.Table("CACHE_602").Rows.Remove(row);
            Server.AddRow("CACHE_602", new { ixs_zmp = UserProcess.SessionInfo.IxsZmp, id_602 = id602, heslo = password });
        }

        public bool Is602AccountCached()
        {
            return GStore.Find(Server.Table("CACHE_602"), "ixs_zmp", UserProcess.SessionInfo.IxsZmp) != null;
        }
    }

    /// <summary>Šablony důvodů podpisu v tabulce WFLSDPT (ixs_sab, nazev, duvod_txt), kterou plní volající.</summary>
    public class GSignatureReasonTemplateServiceLogic : GServerObject, IGSignatureReasonTemplateService
    {
        public GServiceReadResponse<GSignatureReasonTemplateDto> Read(GServiceReadRequest<GSignatureReasonTemplateDto> rq)
        {
            DataRow row = GStore.Find(Server.Table("WFLSDPT"), "ixs_sab", rq.Data.ixs_sab);
            return new GServiceReadResponse<GSignatureReasonTemplateDto> { Data = row == null ? null : Dto(row) };
        }

        public GServiceListResponse<GSignatureReasonTemplateDto> List(GServiceListRequest<GSignatureReasonTemplateFilter> rq)
        {
            return new GServiceListResponse<GSignatureReasonTemplateDto> { Data = GStore.Select(Server.Table("WFLSDPT"), rq.Filters).Rows.Cast<DataRow>().Select(Dto).ToList() };
        }

        private static GSignatureReasonTemplateDto Dto(DataRow row)
        {
            return new GSignatureReasonTemplateDto { ixs_sab = GString.Parse(row["ixs_sab"]), nazev = GString.Parse(row["nazev"]), duvod_txt = GString.Parse(row["duvod_txt"]) };
        }
    }
}
