/*
 * A client-side wrapper that forwards calls to an IGGinspod application-logic object, created
 * through the user process, and caches the detail fields of one record. ReadGinspodDetail fills
 * the cached fields by ref in a single remote call and remembers the key it was given. The
 * properties then hand out Clone results of those fields. PocetUzluNaStredisku is loaded on its
 * first read after ReadGinspodDetail and kept until the next read or SetDefaults. The other
 * methods pass their arguments straight through and touch no cached state.
 */
namespace Telvovio.Gin.Client
{
    using System.Data;
    using Telvovio.Gin.Interface;
    using Telvovio.General;
    using Telvovio.General.ApplicationClient;
    
    public class GGinspod : GAppLogicClient
    {
        /// <summary>
        /// The remote app-logic object, created once in the constructor; every forwarding method
        /// and the lazy PocetUzluNaStredisku load go through it.
        /// </summary>
        private IGGinspod m_oAppLogic;

        /// <summary>
        /// Cached result of the remote PocetUzluNaStredisku call; IsNull marks it as not yet
        /// fetched for the current record.
        /// </summary>
        private GInt32 m_gnPocetUzluNaStredisku = new GInt32();

        /// <summary>
        /// True only between a completed ReadGinspodDetail and the next SetDefaults; it gates the
        /// lazy load in PocetUzluNaStredisku, so no remote count is requested while the stored key
        /// is still null.
        /// </summary>
        private bool m_bInitialized;

        /// <summary>
        /// Key of the loaded record; unlike the other detail fields it is not filled by the remote
        /// call but copied from the ReadGinspodDetail argument.
        /// </summary>
        private GString m_oIxsSu = new GString(12, true);

        private GString m_oLic = new GString(4, true);

        private GInt16 m_oAktivita = new GInt16();

        private GString m_oPoznamka = new GString(254, true);

        private GDateTime m_oDatOd = new GDateTime();

        private GDateTime m_oDatDo = new GDateTime();

        private GDateTime m_oDatZmena = new GDateTime();

        private GString m_oZmenuProv = new GString(12, true);

        private GString m_oZkratka = new GString(16, true);

        private GString m_oNazev = new GString(25, true);

        private GInt16 m_oPrizPod = new GInt16();

        private GInt16 m_oPrizVyp = new GInt16();

        private GString m_oIxsNad = new GString(12, true);

        private GString m_oLicAdr = new GString(4, true);

        private GString m_oOficNazev = new GString(100, true);

        private GString m_oCsNazev = new GString(25, true);

        private GInt16 m_oNumPod = new GInt16();

        private GString m_oTel = new GString(33, true);

        private GString m_oMail = new GString(254, true);

        private GString m_oUrl = new GString(254, true);

        private GInt16 m_oPrizKur = new GInt16();

        private GString m_oIxsFun = new GString(12, true);

        private GString m_oIxsTre = new GString(12, true);

        /// <summary>
        /// The app-logic object is created before SetDefaults runs, so every cached field starts
        /// null and the object starts uninitialized.
        /// </summary>
        public GGinspod(GUserProcess userProcess) : 
                base(userProcess)
        {
            this.m_oAppLogic = ((IGGinspod)(base.UserProcess.CreateObject(typeof(IGGinspod))));
            this.SetDefaults();
        }

        /// <summary>
        /// Each detail property returns Clone of its field rather than the field itself, and
        /// reports whatever SetDefaults or the last ReadGinspodDetail left there.
        /// </summary>
        public GString IxsSu
        {
            get
            {
                return Clone<GString>(this.m_oIxsSu);
            }
        }

        public GString Lic
        {
            get
            {
                return Clone<GString>(this.m_oLic);
            }
        }

        public GInt16 Aktivita
        {
            get
            {
                return Clone<GInt16>(this.m_oAktivita);
            }
        }

        public GString Poznamka
        {
            get
            {
                return Clone<GString>(this.m_oPoznamka);
            }
        }

        public GDateTime DatOd
        {
            get
            {
                return Clone<GDateTime>(this.m_oDatOd);
            }
        }

        public GDateTime DatDo
        {
            get
            {
                return Clone<GDateTime>(this.m_oDatDo);
            }
        }

        public GDateTime DatZmena
        {
            get
            {
                return Clone<GDateTime>(this.m_oDatZmena);
            }
        }

        public GString ZmenuProv
        {
            get
            {
                return Clone<GString>(this.m_oZmenuProv);
            }
        }

        public GString Zkratka
        {
            get
            {
                return Clone<GString>(this.m_oZkratka);
            }
        }

        public GString Nazev
        {
            get
            {
                return Clone<GString>(this.m_oNazev);
            }
        }

        public GInt16 PrizPod
        {
            get
            {
                return Clone<GInt16>(this.m_oPrizPod);
            }
        }

        public GInt16 PrizVyp
        {
            get
            {
                return Clone<GInt16>(this.m_oPrizVyp);
            }
        }

        public GString IxsNad
        {
            get
            {
                return Clone<GString>(this.m_oIxsNad);
            }
        }

        public GString LicAdr
        {
            get
            {
                return Clone<GString>(this.m_oLicAdr);
            }
        }

        public GString OficNazev
        {
            get
            {
                return Clone<GString>(this.m_oOficNazev);
            }
        }

        public GString CsNazev
        {
            get
            {
                return Clone<GString>(this.m_oCsNazev);
            }
        }

        public GInt16 NumPod
        {
            get
            {
                return Clone<GInt16>(this.m_oNumPod);
            }
        }

        public GString Tel
        {
            get
            {
                return Clone<GString>(this.m_oTel);
            }
        }

        public GString Mail
        {
            get
            {
                return Clone<GString>(this.m_oMail);
            }
        }

        public GString Url
        {
            get
            {
                return Clone<GString>(this.m_oUrl);
            }
        }

        public GInt16 PrizKur
        {
            get
            {
                return Clone<GInt16>(this.m_oPrizKur);
            }
        }

        public GString IxsFun
        {
            get
            {
                return Clone<GString>(this.m_oIxsFun);
            }
        }

        public GString IxsTre
        {
            get
            {
                return Clone<GString>(this.m_oIxsTre);
            }
        }

        /// <summary>
        /// The count is fetched only when the cached value is null and a record has been read;
        /// before any ReadGinspodDetail, or after SetDefaults, the getter returns the null cached
        /// value without a remote call.
        /// </summary>
        public GInt32 PocetUzluNaStredisku
        {
            get
            {
                if ((this.m_gnPocetUzluNaStredisku.IsNull && this.m_bInitialized))
                {
                    // Uses the IxsSu property, that is the key stored by ReadGinspodDetail, and
                    // copies only the Value into the cached field, so the remote call is repeated
                    // only while that field still reports IsNull.
                    this.m_gnPocetUzluNaStredisku.Value = this.m_oAppLogic.PocetUzluNaStredisku(this.IxsSu).Value;
                }
                return Clone<GInt32>(this.m_gnPocetUzluNaStredisku);
            }
        }

        /// <summary>
        /// Resets every cached field to null, including the lazily loaded count, and clears the
        /// initialized flag; the constructor calls it, and callers can use it to drop a loaded
        /// record.
        /// </summary>
        public void SetDefaults()
        {
            this.m_oLic.IsNull = true;
            this.m_oAktivita.IsNull = true;
            this.m_oPoznamka.IsNull = true;
            this.m_oDatOd.IsNull = true;
            this.m_oDatDo.IsNull = true;
            this.m_oDatZmena.IsNull = true;
            this.m_oZmenuProv.IsNull = true;
            this.m_oZkratka.IsNull = true;
            this.m_oNazev.IsNull = true;
            this.m_oPrizPod.IsNull = true;
            this.m_oPrizVyp.IsNull = true;
            this.m_oIxsNad.IsNull = true;
            this.m_oLicAdr.IsNull = true;
            this.m_oOficNazev.IsNull = true;
            this.m_oCsNazev.IsNull = true;
            this.m_oNumPod.IsNull = true;
            this.m_oMail.IsNull = true;
            this.m_oTel.IsNull = true;
            this.m_oUrl.IsNull = true;
            this.m_oPrizKur.IsNull = true;
            this.m_oIxsFun.IsNull = true;
            this.m_oIxsTre.IsNull = true;
            this.m_oIxsSu.IsNull = true;
            this.m_gnPocetUzluNaStredisku.IsNull = true;
            if (this.m_bInitialized)
            {
                this.m_bInitialized = false;
            }
        }

        /// <summary>
        /// Loads one record in a single remote call; the detail fields are passed by ref, so the
        /// app logic fills or replaces them, and because the arguments are positional their order
        /// must match the interface signature, with Mail before Tel here.
        /// </summary>
        public void ReadGinspodDetail(GString ixsSu)
        {
            this.m_oAppLogic.ReadGinspodDetail(ixsSu, ref this.m_oLic, ref this.m_oAktivita, ref this.m_oPoznamka, ref this.m_oDatOd, ref this.m_oDatDo, ref this.m_oDatZmena, ref this.m_oZmenuProv, ref this.m_oZkratka, ref this.m_oNazev, ref this.m_oPrizPod, ref this.m_oPrizVyp, ref this.m_oIxsNad, ref this.m_oLicAdr, ref this.m_oOficNazev, ref this.m_oCsNazev, ref this.m_oNumPod, ref this.m_oMail, ref this.m_oTel, ref this.m_oUrl, ref this.m_oPrizKur, ref this.m_oIxsFun, ref this.m_oIxsTre);
            // Runs only after the remote call returns; if that call throws, the stored key, the
            // count and the flag keep their previous values.
            CopyGValue(this.m_oIxsSu, ixsSu);
            // Drops the count cached for the previous record, so the next PocetUzluNaStredisku
            // read fetches it for the new ixsSu.
            this.m_gnPocetUzluNaStredisku.IsNull = true;
            this.m_bInitialized = true;
        }

        /// <summary>
        /// The methods from here on forward straight to the app logic with the given key; they
        /// neither read nor change the cached record, so they do not depend on ReadGinspodDetail
        /// having run.
        /// </summary>
        public GString NazevUzlu(GString ixsSu)
        {
            return this.m_oAppLogic.NazevUzlu(ixsSu);
        }

        public GIxsAndName[] PodrizeneUzlyUzluSeJmeny(GString ixsSu)
        {
            return this.m_oAppLogic.PodrizeneUzlyUzluSeJmeny(ixsSu);
        }

        public GString[] PodrizeneUzlyUzlu(GString ixsSu)
        {
            return this.m_oAppLogic.PodrizeneUzlyUzlu(ixsSu);
        }

        public GIxsAndName[] OsobyUzlu(GString ixsSu)
        {
            return this.m_oAppLogic.OsobyUzlu(ixsSu);
        }

        public DataTable OsobyVsechUzlu()
        {
            return this.m_oAppLogic.OsobyVsechUzlu();
        }

        /// <summary>
        /// This overload also passes a DataTable through to the app logic, which decides how its
        /// rows are used.
        /// </summary>
        public GIxsAndName[] OsobyUzlu(GString ixsSu, DataTable dt)
        {
            return this.m_oAppLogic.OsobyUzlu(ixsSu, dt);
        }

        public bool ExistujiOsobyUzlu(GString ixsSu)
        {
            return this.m_oAppLogic.ExistujiOsobyUzlu(ixsSu);
        }

        public GInt32 PocetOsobUzlu(GString ixsSu)
        {
            return this.m_oAppLogic.PocetOsobUzlu(ixsSu);
        }

        public bool ExistujeSpisovyUzel(GString ixsSu)
        {
            return this.m_oAppLogic.ExistujeSpisovyUzel(ixsSu);
        }

        /// <summary>
        /// With no filters, params passes an empty array to the app logic.
        /// </summary>
        public SeznamSpisovychUzluDataSet SeznamSpisovychUzlu(params GFilter<FilGinspod>[] filtry)
        {
            return this.m_oAppLogic.SeznamSpisovychUzlu(filtry);
        }
    }
}
