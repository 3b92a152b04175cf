/*
 * Holds the settings of one signing reason on the client and gives access to signature-related
 * service calls. The constructor creates the service, resets every field to defaults and, when a
 * key is given, loads that reason's row and copies its values into the fields and into a Detail
 * DTO; if no row comes back, the defaults remain. Three flag properties read and write straight
 * through to the service object, so they share its state. The remaining public methods forward
 * their arguments to the service unchanged.
 */
using System;
using System.Collections.Generic;
using Telvovio.Gin.Interface;
using Telvovio.Gin.Interface.DataSety;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Security.Service;
using Telvovio.Support.Sign;

namespace Telvovio.Gin.Client
{
    public class GWflsdpo : GAppLogicClient
    {
        private IGWflsdpo m_Wflsdpo;

        /// <summary>
        /// These properties keep no local value: each get and set goes to m_Wflsdpo, so they only
        /// work once the constructor has created it.
        /// </summary>
        public bool IgnoreAdvancedParameters { get { return m_Wflsdpo.IgnoreAdvancedParameters; } set { m_Wflsdpo.IgnoreAdvancedParameters = value; } }

        public bool OnlyTrustedAuthorities { get { return m_Wflsdpo.OnlyTrustedAuthorities; } set { m_Wflsdpo.OnlyTrustedAuthorities = value; } }

        public bool DisableRemoteSign { get { return m_Wflsdpo.DisableRemoteSign; } set { m_Wflsdpo.DisableRemoteSign = value; } }

        /// <summary>
        /// SetDefaultValues runs first, so the fields are in a known state even when no key is
        /// passed. A null ixsDpo skips the lookup, and Detail then stays null.
        /// </summary>
        public GWflsdpo(GUserProcess userProcess, GString ixsDpo = null) : base(userProcess)
        {
            m_Wflsdpo = (IGWflsdpo)UserProcess.CreateObject(typeof(IGWflsdpo));
            SetDefaultValues();
            if (ixsDpo != null)
                LoadData(ixsDpo);
        }

        #region private membres

        #region data
        /// <summary>
        /// These initializers are overwritten by SetDefaultValues in the constructor, which sets
        /// PrizPodpis and TypLtv to 1 and the certificate, seal imprint and visual signature fields
        /// to null.
        /// </summary>
        private GString m_IxsDpo = string.Empty;
        private GString m_Nazev = string.Empty;
        private GString m_DuvodPodpisu = string.Empty;
        private GInt16 m_KategorieDuvoduId = (GInt16)0;
        private GInt16 m_PrizEditText = (GInt16)0;
        private GInt16 m_PrizZnacka = (GInt16)0;
        private GInt16 m_PrizPodpis = (GInt16)0;
        private GInt16 m_PrizCasRaz = (GInt16)0;
        private GInt16 m_TypLtv = (GInt16)0;
        private GString m_Poznamka = string.Empty;
        private GInt16 m_nPrizKvalCert = (GInt16)0;
        private GString m_IxsCerElZn = string.Empty;
        private GString m_OtiskElZn = string.Empty;
        private GString m_VizPodpis = string.Empty;
        private GInt16 m_PozVizPodpis = GInt16.Null;
        #endregion

        #endregion

        #region Public properties
        /// <summary>
        /// All these properties are read-only; their values change only through SetDefaultValues
        /// and LoadData.
        /// </summary>
        public GString IxsDpo
        {
            get
            {
                return m_IxsDpo;
            }
        }
        public GString Nazev
        {
            get
            {
                return m_Nazev;
            }
        }
        public GString DuvodPodpisu
        {
            get
            {
                return m_DuvodPodpisu;
            }
        }
        public GInt16 KategorieDuvoduId
        {
            get
            {
                return m_KategorieDuvoduId;
            }
        }
        public GInt16 PrizEditText
        {
            get
            {
                return m_PrizEditText;
            }
        }
        public GInt16 PrizZnacka
        {
            get
            {
                return m_PrizZnacka;
            }
        }
        public GInt16 PrizPodpis
        {
            get
            {
                return m_PrizPodpis;
            }
        }
        public GInt16 PrizCasRaz
        {
            get
            {
                return m_PrizCasRaz;
            }
        }
        public GInt16 TypLtv
        {
            get
            {
                return m_TypLtv;
            }
        }
        public GString Poznamka
        {
            get
            {
                return m_Poznamka;
            }
        }
        public GInt16 PrizKvalCert
        {
            get
            {
                return m_nPrizKvalCert;
            }
        }
        public GString IxsCerElZn
        {
            get
            {
                return m_IxsCerElZn;
            }
        }
        public GString OtiskElZn
        {
            get
            {
                return m_OtiskElZn;
            }
        }
        public GString VizPodpis
        {
            get
            {
                return m_VizPodpis;
            }
        }
        public GInt16 PozVizPodpis
        {
            get
            {
                return m_PozVizPodpis;
            }
        }

        /// <summary>
        /// Only LoadData assigns this, and only when a row was found.
        /// </summary>
        public GWflsdpoDto Detail { get; protected set; }
        #endregion

        #region methods
        #region private helper methods
        /// <summary>
        /// Also called from LoadData when no row exists. PrizCasRaz and PrizKvalCert come from the
        /// database parameters gin_ele_pcasraz and gin_filcerakr, called with second arguments 1
        /// and 0, and are cast to GInt16.
        /// </summary>
        private void SetDefaultValues()
        {
            m_IxsDpo = string.Empty;
            m_Nazev = string.Empty;
            m_DuvodPodpisu = string.Empty;
            m_KategorieDuvoduId = (GInt16)0;
            m_PrizEditText = (GInt16)0;
            m_PrizZnacka = (GInt16)0;
            m_PrizPodpis = (GInt16)1;
            m_PrizCasRaz = (GInt16)Configuration.GetDatabaseParameter("gin_ele_pcasraz", 1);
            m_TypLtv = (GInt16)1;
            m_Poznamka = string.Empty;
            m_nPrizKvalCert = (GInt16)Configuration.GetDatabaseParameter("gin_filcerakr", 0);
            m_IxsCerElZn = GString.Null;
            m_OtiskElZn = GString.Null;
            m_VizPodpis = GString.Null;
            m_PozVizPodpis = GInt16.Null;
        }

        /// <summary>
        /// When no row is found, the fields are reset and Detail is left as it was. Otherwise
        /// IxsDpo is taken from the argument rather than the row, and the columns map to fields,
        /// e.g. priz_ts to PrizCasRaz and priz_kvcrt to PrizKvalCert.
        /// </summary>
        private void LoadData(GString ixsDpo)
        {
            GWflvcerDataSet.DuvodPodpisuRow r = GetDetailDpo(ixsDpo);
            if (r == null)
            {
                SetDefaultValues();
                return;
            }
            // Detail is filled from the whole row before the individual fields are copied.
            Detail = new GWflsdpoDto();
            Detail.FromDuvodPodpisuRow(r);
            m_IxsDpo = Clone<GString>(ixsDpo);
            m_Nazev = Clone<GString>(r.nazev);
            m_DuvodPodpisu = Clone<GString>(r.duvod_txt);
            m_KategorieDuvoduId = Clone<GInt16>(r.ktg_duv_podp);
            m_PrizEditText = Clone<GInt16>(r.priz_edit_text);
            m_PrizZnacka = Clone<GInt16>(r.priz_znacka);
            m_PrizPodpis = Clone<GInt16>(r.priz_podpis);
            m_PrizCasRaz = Clone<GInt16>(r.priz_ts);
            m_TypLtv = Clone<GInt16>(r.typ_ltv);
            m_Poznamka = Clone<GString>(r.poznamka);
            m_nPrizKvalCert = Clone<GInt16>(r.priz_kvcrt);
            m_IxsCerElZn = Clone<GString>(r.ixs_cer_znacky);
            m_OtiskElZn = Clone<GString>(r.elzn_otisk);
            m_VizPodpis = Clone<GString>(r.viz_podpis);
            m_PozVizPodpis = Clone<GInt16>(r.poz_viz_podp);
        }
        #endregion

        #region public methods
        public GString Get602Id(GString ixsRef)
        {
            return m_Wflsdpo.Get602Id(ixsRef);
        }

        public string[] GetAvailableCertificates(GString ixsDpo)
        {
            return m_Wflsdpo.GetAvailableCertificates(ixsDpo);
        }

        public string GetSignReasonReplaced(string duvPod)
        {
            return m_Wflsdpo.GetSignReasonReplaced(duvPod);
        }

        public GWflvcerDataSet.DuvodPodpisuRow GetDetailDpo(GString ixsDpo)
        {
            return m_Wflsdpo.GetDetailDpo(ixsDpo);
        }

        public GWflsdpoDataSet.SeznamDataTable GetIxsDpo(GInt16 typKategorie)
        {
            return m_Wflsdpo.GetIxsDpo(typKategorie);
        }

        /// <summary>
        /// Passes an empty string as the signing reason and otherwise matches the next overload.
        /// </summary>
        [Obsolete("pouzijte pretizeni se signingReason")]
        public GVisualSgnText GetVisualSignText(GWflvcerDataSet.DuvodPodpisuRow dpoDetail, DateTime signTime, GGinCertificateInfo certInfo = null, GRemoteSignInfo remoteSignInfo = null)
        {
            return m_Wflsdpo.GetVisualSignText(dpoDetail, signTime, "", certInfo, remoteSignInfo);
        }

        public GVisualSgnText GetVisualSignText(GWflvcerDataSet.DuvodPodpisuRow dpoDetail, DateTime signTime, string signingReason, GGinCertificateInfo certInfo = null, GRemoteSignInfo remoteSignInfo = null)
        {
            return m_Wflsdpo.GetVisualSignText(dpoDetail, signTime, signingReason, certInfo, remoteSignInfo);
        }

        /// <summary>
        /// The returned list and both out lists are whatever the service fills in for the given
        /// chains and signing reason.
        /// </summary>
        public List<GGinCertificateInfo> GetCertificatesToSign(List<GCertificate[]> certificateChains, GWflsdpoDto signingReason, out List<GRemoteSignInfo> remoteSigns, out List<GDeniedCertificateInfo> deniedCertificates)
        {
            return m_Wflsdpo.GetCertificatesToSign(certificateChains, signingReason, out remoteSigns, out deniedCertificates);
        }
        #endregion

        /// <summary>
        /// Reports most fields but leaves out Nazev, KategorieDuvoduId, Poznamka and PozVizPodpis;
        /// VizPodpis is read through its property.
        /// </summary>
        public override string ToString()
        {
            return $"IXSDPO: {m_IxsDpo} | DUVOD: {m_DuvodPodpisu} | EditText: {m_PrizEditText} | PrizZnacka: {m_PrizZnacka} | PrizPodpis: {m_PrizPodpis} | PrizCasRaz: {m_PrizCasRaz} | TypLtv:{m_TypLtv} | PrizKvalCert:{m_nPrizKvalCert} | IxsCerElZn: {m_IxsCerElZn} | OtiskElZn: {m_OtiskElZn} | VizPodpis: {VizPodpis}";
        }
        #endregion methods
    }
}
