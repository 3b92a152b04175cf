/*
 * Supports signing around signature reasons: it looks up reasons by category and in detail, fills
 * in the reason text and the visible signature text, and chooses which certificate chains may
 * sign. The three boolean options are properties on the same object, so they are set before the
 * calls they should affect. GetCertificatesToSign returns usable certificates as
 * GGinCertificateInfo and reports remote signing and refused certificates through two out lists.
 * GWflsdpoDto carries the three reason values that certificate choice uses, copied from a
 * DuvodPodpisuRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Telvovio.General;
using Telvovio.Security.Service;
using Telvovio.Support.Sign;

namespace Telvovio.Gin.Interface
{
    /// <summary>Důvody podpisu a volba certifikátů k podpisu; volby drží serverový objekt.</summary>
    public interface IGWflsdpo
    {
        bool IgnoreAdvancedParameters { get; set; }

        bool OnlyTrustedAuthorities { get; set; }

        bool DisableRemoteSign { get; set; }

        GString Get602Id(GString ixsRef);

        string[] GetAvailableCertificates(GString ixsDpo);

        string GetSignReasonReplaced(string duvPod);

        DataSety.GWflvcerDataSet.DuvodPodpisuRow GetDetailDpo(GString ixsDpo);

        /// <summary>
        /// Returns only ixs_dpo and nazev per reason; GetDetailDpo gives the full row, whose
        /// ktg_duv_podp is a GInt16 like typKategorie.
        /// </summary>
        DataSety.GWflsdpoDataSet.SeznamDataTable GetIxsDpo(GInt16 typKategorie);

        /// <summary>
        /// Takes the full reason row, whose viz_podpis and poz_viz_podp belong to the visible
        /// signature, together with the sign time and the certificate and remote signing details.
        /// </summary>
        GVisualSgnText GetVisualSignText(DataSety.GWflvcerDataSet.DuvodPodpisuRow dpoDetail, DateTime signTime, string signingReason, GGinCertificateInfo certInfo, GRemoteSignInfo remoteSignInfo);

        /// <summary>
        /// Each entry of certificateChains is a whole chain as an array. The reason is passed as a
        /// GWflsdpoDto, so a caller holding a DuvodPodpisuRow converts it with FromDuvodPodpisuRow
        /// first.
        /// </summary>
        List<GGinCertificateInfo> GetCertificatesToSign(List<GCertificate[]> certificateChains, GWflsdpoDto signingReason, out List<GRemoteSignInfo> remoteSigns, out List<GDeniedCertificateInfo> deniedCertificates);
    }

    /// <summary>Důvod podpisu pro volbu certifikátů.</summary>
    public class GWflsdpoDto
    {
        public GString ixs_dpo { get; set; }
        public GString nazev { get; set; }
        /// <summary>1 = jen kvalifikovaný certifikát (od akreditované autority).</summary>
        public GInt16 priz_kvcrt { get; set; }

        /// <summary>
        /// Copies ixs_dpo, nazev and priz_kvcrt only; duvod_txt and the other row columns are not
        /// carried over. The row must not be null, since each property is read without a check.
        /// </summary>
        public void FromDuvodPodpisuRow(DataSety.GWflvcerDataSet.DuvodPodpisuRow r)
        {
            ixs_dpo = r.ixs_dpo;
            nazev = r.nazev;
            priz_kvcrt = r.priz_kvcrt;
        }
    }

    /// <summary>Certifikát použitelný k podpisu a jeho záznam v evidenci.</summary>
    public class GGinCertificateInfo
    {
        public GCertificate Certificate { get; set; }

        /// <summary>Id v evidenci certifikátů, null pro neevidovaný.</summary>
        public GString IxsCer { get; set; }
    }
}

namespace Telvovio.Gin.Interface.DataSety
{
    /// <summary>
    /// Holds the full reason rows that GetDetailDpo returns and that GetVisualSignText and
    /// FromDuvodPodpisuRow take.
    /// </summary>
    public class GWflvcerDataSet : GDataSet<GWflvcerDataSet.DuvodPodpisuDataTable>
    {
        public DuvodPodpisuDataTable DuvodPodpisu
        {
            get { return Table; }
        }

        /// <summary>Důvody podpisu (WFLSDPO).</summary>
        public class DuvodPodpisuDataTable : GDataTable<DuvodPodpisuRow>
        {
        }

        public class DuvodPodpisuRow : GDataRow
        {
            protected internal DuvodPodpisuRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_dpo { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GString duvod_txt { get { return Str(); } set { Set(value); } }
            public GInt16 ktg_duv_podp { get { return I16(); } set { Set(value); } }
            public GInt16 priz_edit_text { get { return I16(); } set { Set(value); } }
            public GInt16 priz_znacka { get { return I16(); } set { Set(value); } }
            public GInt16 priz_podpis { get { return I16(); } set { Set(value); } }
            public GInt16 priz_ts { get { return I16(); } set { Set(value); } }
            public GInt16 typ_ltv { get { return I16(); } set { Set(value); } }
            public GString poznamka { get { return Str(); } set { Set(value); } }
            public GInt16 priz_kvcrt { get { return I16(); } set { Set(value); } }
            public GString ixs_cer_znacky { get { return Str(); } set { Set(value); } }
            public GString elzn_otisk { get { return Str(); } set { Set(value); } }
            /// <summary>Šablona textu viditelného podpisu.</summary>
            public GString viz_podpis { get { return Str(); } set { Set(value); } }
            public GInt16 poz_viz_podp { get { return I16(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// Holds the short reason list, ixs_dpo and nazev only, that GetIxsDpo returns.
    /// </summary>
    public class GWflsdpoDataSet : GDataSet<GWflsdpoDataSet.SeznamDataTable>
    {
        public SeznamDataTable Seznam
        {
            get { return Table; }
        }

        /// <summary>Důvody podpisu jedné kategorie.</summary>
        public class SeznamDataTable : GDataTable<SeznamRow>
        {
        }

        public class SeznamRow : GDataRow
        {
            protected internal SeznamRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_dpo { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
        }
    }
}
