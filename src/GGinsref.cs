/*
 * Holds one clerk's record on the client, fetched from the remote IGGinsref service obtained at
 * construction. ReadGinsrefDetail first stores the requested identifier in m_oIxsRef, then fills
 * the other 34 fields through one ref call, and only then sets the flag; SetDefaults nulls every
 * field and clears the flag again. The read-only properties hand out clones of these fields, so
 * callers see the cache but cannot alter it. The remaining methods pass their arguments straight
 * to the service and return its answer without touching the cache. The exception is the
 * parameterless FunkceReferenta, which sends the cached IxsRef and so depends on an earlier read.
 */
namespace Telvovio.Gin.Client
{
    using Telvovio.Gin.Interface;
    using Telvovio.General;
    using Telvovio.General.ApplicationClient;
    
    /// <summary>
    /// Client-side cache of one clerk's detail, filled by ReadGinsrefDetail. Getters return clones
    /// of the cached values.
    /// </summary>
    public class GGinsref : GAppLogicClient
    {
        /// <summary>
        /// Assigned once in the constructor and never reassigned, so every remote call in this
        /// class goes through the same service object.
        /// </summary>
        private IGGinsref m_oAppLogic;

        /// <summary>
        /// Public and writable from outside. Only ReadGinsrefDetail sets it and only SetDefaults
        /// clears it.
        /// </summary>
        public bool m_bInitialized;

        /// <summary>
        /// This is the only data field not passed by ref to the remote read. It is set by
        /// CopyGValue from the caller's argument and cleared by SetDefaults, so the service never
        /// writes it.
        /// </summary>
        private GString m_oIxsRef = new GString(12, true);

        /// <summary>
        /// From here on the fields are declared in the same order as the ref arguments of the
        /// remote read and the assignments in SetDefaults. Keeping the three lists aligned makes a
        /// missing or swapped field easy to spot when one is added.
        /// </summary>
        private GString m_oLic = new GString(4, true);

        private GInt16 m_oAktivita = new GInt16();

        private GInt16 m_oArw = new GInt16();

        private GString m_oPoznamka = new GString(254, true);

        private GDateTime m_oDatOd = new GDateTime();

        private GDateTime m_oDatDo = new GDateTime();

        private GDateTime m_oDatZmena = new GDateTime();

        private GString m_oZmenuProv = new GString(12, true);

        /// <summary>
        /// Filled by the service as part of the clerk's detail, unlike IxsRef, which comes from the
        /// caller.
        /// </summary>
        private GString m_oIxsSu = new GString(12, true);

        private GString m_oZkratka = new GString(16, true);

        private GString m_oNazev = new GString(50, true);

        private GString m_oJmeno = new GString(100, true);

        private GString m_oPrijmeni = new GString(100, true);

        private GString m_oTitPred = new GString(35, true);

        private GString m_oTitZa = new GString(35, true);

        private GString m_oOc = new GString(30, true);

        private GString m_oRc = new GString(10, true);

        private GInt16 m_oPritomnost = new GInt16();

        private GString m_oLoginName = new GString(30, true);

        private GString m_oCsNazev = new GString(25, true);

        private GDateTime m_oDatMpd = new GDateTime();

        private GString m_oMail = new GString(254, true);

        private GString m_oTel = new GString(33, true);

        private GString m_oTelPrivat = new GString(33, true);

        private GString m_oTelMobil = new GString(33, true);

        private GString m_oIxsEsu = new GString(12, true);

        private GInt16 m_oZInt = new GInt16();

        private GInt16 m_oTypAut = new GInt16();

        private GInt16 m_oPocDniExp = new GInt16();

        private GDateTime m_oDatExp = new GDateTime();

        private GInt16 m_oPrizExt = new GInt16();

        private GInt16 m_oPrizInt = new GInt16();

        private GInt16 m_oPrizF = new GInt16();

        /// <summary>
        /// This is the last ref argument of the remote read. A new field belongs after it in the
        /// declarations, the call and SetDefaults, and needs its own cloning getter.
        /// </summary>
        private GString m_oLoginNameExt = new GString(30, true);

        /// <summary>
        /// Unlike GGinspod, the constructor does not call SetDefaults. Fields start as the objects
        /// built in their initializers until a read or a SetDefaults call.
        /// </summary>
        public GGinsref(GUserProcess userProcess) : 
                base(userProcess)
        {
            // The explicit cast throws InvalidCastException if CreateObject returns an object that
            // does not implement IGGinsref, so construction fails instead of keeping a service of
            // the wrong type.
            this.m_oAppLogic = ((IGGinsref)(base.UserProcess.CreateObject(typeof(IGGinsref))));
        }

        /// <summary>
        /// Each property read runs Clone and yields a new object, so code that reads a value
        /// repeatedly should keep one local copy. Changes made to that copy never reach the cache.
        /// </summary>
        public GString IxsRef
        {
            get
            {
                return Clone<GString>(this.m_oIxsRef);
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

        public GInt16 Arw
        {
            get
            {
                return Clone<GInt16>(this.m_oArw);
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

        /// <summary>
        /// Returns the value the service supplied in the last read, not the identifier passed to
        /// ReadGinsrefDetail; that one is IxsRef.
        /// </summary>
        public GString IxsSu
        {
            get
            {
                return Clone<GString>(this.m_oIxsSu);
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

        public GString Jmeno
        {
            get
            {
                return Clone<GString>(this.m_oJmeno);
            }
        }

        public GString Prijmeni
        {
            get
            {
                return Clone<GString>(this.m_oPrijmeni);
            }
        }

        public GString TitPred
        {
            get
            {
                return Clone<GString>(this.m_oTitPred);
            }
        }

        public GString TitZa
        {
            get
            {
                return Clone<GString>(this.m_oTitZa);
            }
        }

        public GString Oc
        {
            get
            {
                return Clone<GString>(this.m_oOc);
            }
        }

        public GString Rc
        {
            get
            {
                return Clone<GString>(this.m_oRc);
            }
        }

        public GInt16 Pritomnost
        {
            get
            {
                return Clone<GInt16>(this.m_oPritomnost);
            }
        }

        public GString LoginName
        {
            get
            {
                return Clone<GString>(this.m_oLoginName);
            }
        }

        public GString CsNazev
        {
            get
            {
                return Clone<GString>(this.m_oCsNazev);
            }
        }

        public GDateTime DatMpd
        {
            get
            {
                return Clone<GDateTime>(this.m_oDatMpd);
            }
        }

        public GString Mail
        {
            get
            {
                return Clone<GString>(this.m_oMail);
            }
        }

        public GString Tel
        {
            get
            {
                return Clone<GString>(this.m_oTel);
            }
        }

        public GString TelPrivat
        {
            get
            {
                return Clone<GString>(this.m_oTelPrivat);
            }
        }

        public GString TelMobil
        {
            get
            {
                return Clone<GString>(this.m_oTelMobil);
            }
        }

        public GString IxsEsu
        {
            get
            {
                return Clone<GString>(this.m_oIxsEsu);
            }
        }

        public GInt16 ZInt
        {
            get
            {
                return Clone<GInt16>(this.m_oZInt);
            }
        }

        public GInt16 TypAut
        {
            get
            {
                return Clone<GInt16>(this.m_oTypAut);
            }
        }

        public GInt16 PocDniExp
        {
            get
            {
                return Clone<GInt16>(this.m_oPocDniExp);
            }
        }

        public GDateTime DatExp
        {
            get
            {
                return Clone<GDateTime>(this.m_oDatExp);
            }
        }

        public GInt16 PrizExt
        {
            get
            {
                return Clone<GInt16>(this.m_oPrizExt);
            }
        }

        public GInt16 PrizInt
        {
            get
            {
                return Clone<GInt16>(this.m_oPrizInt);
            }
        }

        public GInt16 PrizF
        {
            get
            {
                return Clone<GInt16>(this.m_oPrizF);
            }
        }

        public GString LoginNameExt
        {
            get
            {
                // Like every other getter, this one never fetches. Before any read it returns a
                // clone of the field as its initializer built it.
                return Clone<GString>(this.m_oLoginNameExt);
            }
        }

        /// <summary>
        /// IxsRef is stored before the remote call. If that call throws, IxsRef already names the
        /// new clerk while the other fields may still hold the previous clerk's data.
        /// </summary>
        public void ReadGinsrefDetail(GString ixsRef)
        {
            // The field is passed without ref, so m_oIxsRef keeps referring to the same object
            // whatever CopyGValue does, and the caller's ixsRef object is never stored as the
            // field.
            CopyGValue(this.m_oIxsRef, ixsRef);
            // One remote call fills about thirty fields by ref. The argument order has to match
            // the service interface exactly, because many neighbouring parameters share the same
            // type and a swap would not be caught at compile time.
            this.m_oAppLogic.ReadGinsrefDetail(ixsRef, ref this.m_oLic, ref this.m_oAktivita, ref this.m_oArw, ref this.m_oPoznamka, ref this.m_oDatOd, ref this.m_oDatDo, ref this.m_oDatZmena, ref this.m_oZmenuProv, ref this.m_oIxsSu, ref this.m_oZkratka, ref this.m_oNazev, ref this.m_oJmeno, ref this.m_oPrijmeni, ref this.m_oTitPred, ref this.m_oTitZa, ref this.m_oOc, ref this.m_oRc, ref this.m_oPritomnost, ref this.m_oLoginName, ref this.m_oCsNazev, ref this.m_oDatMpd, ref this.m_oMail, ref this.m_oTel, ref this.m_oTelPrivat, ref this.m_oTelMobil, ref this.m_oIxsEsu, ref this.m_oZInt, ref this.m_oTypAut, ref this.m_oPocDniExp, ref this.m_oDatExp, ref this.m_oPrizExt, ref this.m_oPrizInt, ref this.m_oPrizF, ref this.m_oLoginNameExt);
            // Set only after the remote call returns, so a failed read does not set the flag to
            // true.
            this.m_bInitialized = true;
        }

        /// <summary>
        /// Clears the flag first and then makes every field null, including IxsRef. After this the
        /// parameterless FunkceReferenta sends a null identifier.
        /// </summary>
        public void SetDefaults()
        {
            this.m_bInitialized = false;
            // Setting IsNull acts on whatever object each field refers to at this moment,
            // including objects the remote read placed there through ref. Nothing is reallocated
            // here.
            this.m_oIxsRef.IsNull = true;
            this.m_oLic.IsNull = true;
            this.m_oAktivita.IsNull = true;
            this.m_oArw.IsNull = true;
            this.m_oPoznamka.IsNull = true;
            this.m_oDatOd.IsNull = true;
            this.m_oDatDo.IsNull = true;
            this.m_oDatZmena.IsNull = true;
            this.m_oZmenuProv.IsNull = true;
            this.m_oIxsSu.IsNull = true;
            this.m_oZkratka.IsNull = true;
            this.m_oNazev.IsNull = true;
            this.m_oJmeno.IsNull = true;
            this.m_oPrijmeni.IsNull = true;
            this.m_oTitPred.IsNull = true;
            this.m_oTitZa.IsNull = true;
            this.m_oOc.IsNull = true;
            this.m_oRc.IsNull = true;
            this.m_oPritomnost.IsNull = true;
            this.m_oLoginName.IsNull = true;
            this.m_oCsNazev.IsNull = true;
            this.m_oDatMpd.IsNull = true;
            this.m_oMail.IsNull = true;
            this.m_oTel.IsNull = true;
            this.m_oTelPrivat.IsNull = true;
            this.m_oTelMobil.IsNull = true;
            this.m_oIxsEsu.IsNull = true;
            this.m_oZInt.IsNull = true;
            this.m_oTypAut.IsNull = true;
            this.m_oPocDniExp.IsNull = true;
            this.m_oDatExp.IsNull = true;
            this.m_oPrizExt.IsNull = true;
            this.m_oPrizInt.IsNull = true;
            this.m_oPrizF.IsNull = true;
            this.m_oLoginNameExt.IsNull = true;
        }

        /// <summary>
        /// Returns the service's yes/no answer to the login check. The password is passed through
        /// unchanged.
        /// </summary>
        public bool TestLoginPassword(GString login, GString password)
        {
            // No result is cached and no field changes, so a successful check does not load the
            // clerk's detail into this instance.
            return this.m_oAppLogic.TestLoginPassword(login, password);
        }

        /// <summary>
        /// This lookup and the others that take an identifier neither read nor change the cached
        /// fields. They work on a fresh instance and leave a loaded clerk as it is; each call goes
        /// to the service.
        /// </summary>
        public GString IxsReferentaSLoginem(GString login)
        {
            return this.m_oAppLogic.IxsReferentaSLoginem(login);
        }

        public GString NazevReferenta(GString ixsRef)
        {
            return this.m_oAppLogic.NazevReferenta(ixsRef);
        }

        public GString LoginReferenta(GString ixsRef)
        {
            return this.m_oAppLogic.LoginReferenta(ixsRef);
        }

        /// <summary>
        /// Uses the clerk held by this instance, so it is meaningful only after ReadGinsrefDetail.
        /// The value sent is a clone of IxsRef.
        /// </summary>
        public GString[] FunkceReferenta()
        {
            // m_bInitialized is not checked, so the call reaches the service even when no clerk
            // has been loaded.
            return this.m_oAppLogic.FunkceReferenta(this.IxsRef);
        }

        /// <summary>
        /// Takes the identifier from the caller instead of the cache. It can query any clerk
        /// without a prior ReadGinsrefDetail and leaves m_oIxsRef unchanged.
        /// </summary>
        public GString[] FunkceReferenta(GString ixsRef)
        {
            return this.m_oAppLogic.FunkceReferenta(ixsRef);
        }
    }
}
