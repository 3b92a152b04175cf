/*
 * Exposes one configuration record read from the server as read-only properties, and loads it
 * lazily through an IGGinscfd implementation created in the constructor. The first property read
 * calls ReadGinscfd, which fills every backing field in one by-reference call and then sets
 * m_bInitialized. Later reads skip the call and serve the cached values, and each getter returns
 * Clone of its field rather than the field itself. For example, reading CsDb and then TypIns costs
 * a single remote call, and both values come from the same load.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
public class GGinscfd : GAppLogicClient
	{
		/// <summary>
		/// Assigned only in the constructor, and ReadGinscfd relies on it being set.
		/// </summary>
		private IGGinscfd m_oAppLogic;
		/// <summary>
		/// Guards the one-time load; it is per instance, so each GGinscfd object loads its own
		/// values.
		/// </summary>
		private bool m_bInitialized;

		/// <summary>
		/// Every property below follows the same pattern: load on first access, then return Clone
		/// of the cached field instead of the field itself.
		/// </summary>
		public GInt16 CsDb
		{
			get
			{
				// This check runs on every read; once the flag is true, it costs only a bool test
				// and no remote call.
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oCsDb);
			}
		}

		public GInt16 TypIns
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oTypIns);
			}
		}

		public GInt16 PrizArchiv
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oPrizArchiv);
			}
		}

		public GInt16 PrizBlob
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oPrizBlob);
			}
		}

		public GInt16 StavDb
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oStavDb);
			}
		}

		/// <summary>
		/// String properties are backed by GString fields built with the sizes in the initializers
		/// below, and those fields are passed by reference to the read.
		/// </summary>
		public GString Vzkaz
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oVzkaz);
			}
		}

		/// <summary>
		/// Date properties work the same way; the getter always loads before returning, so a
		/// field's initial value is never handed out.
		/// </summary>
		public GDateTime DatZmena
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oDatZmena);
			}
		}

		public GString ZmenuProv
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oZmenuProv);
			}
		}

		public GInt16 PrizAdm
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oPrizAdm);
			}
		}

		public GDateTime DatAvi
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oDatAvi);
			}
		}

		public GDateTime DatDo
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oDatDo);
			}
		}

		public GString Tavi
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oTavi);
			}
		}

		public GString Tstop
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oTstop);
			}
		}

		public GInt16 SEko
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oSEko);
			}
		}

		public GInt16 SSsl
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oSSsl);
			}
		}

		public GInt16 SReg
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oSReg);
			}
		}

		/// <summary>
		/// VerzeDb and SubVerzeDb are filled by the same call, so two reads give a matching pair
		/// unless ReadGinscfd runs again between them.
		/// </summary>
		public GInt16 VerzeDb
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oVerzeDb);
			}
		}

		public GInt16 SubVerzeDb
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oSubVerzeDb);
			}
		}

		public GString Pwstat
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oPwstat);
			}
		}

		public GString Tyi
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oTyi);
			}
		}

		public GString Lic
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oLic);
			}
		}

		public GInt16 Jeden
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oJeden);
			}
		}

		public GString Xxdb
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oXxdb);
			}
		}

		public GString Poznamka
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oPoznamka);
			}
		}

		public GString Blobsp
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oBlobsp);
			}
		}

		public GString Vzkaz16
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oVzkaz16);
			}
		}

		public GString Vzkaz32
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oVzkaz32);
			}
		}

		public GString Vzkazww
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oVzkazww);
			}
		}

		public GInt16 PrizFtx
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oPrizFtx);
			}
		}

		public GInt16 PrizEle
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oPrizEle);
			}
		}

		public GInt16 PrizEps
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oPrizEps);
			}
		}

		public GInt16 TypSrv
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oTypSrv);
			}
		}

		public GString Projekt
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oProjekt);
			}
		}

		public GInt16 PrizD
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oPrizD);
			}
		}

		public GInt16 PrizF
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oPrizF);
			}
		}

		public GString Zmenaa
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oZmenaa);
			}
		}

		public GString TypDb
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oTypDb);
			}
		}

		public GString DbName
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oDbName);
			}
		}

		public GString ServerName
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oServerName);
			}
		}

		public GString ErrMail
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oErrMail);
			}
		}

		public GInt16 Kultura
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oKultura);
			}
		}

		/// <summary>
		/// A new property needs a matching backing field and a matching ref argument in
		/// ReadGinscfd, or it never receives a value.
		/// </summary>
		public GString StatSISAAA
		{
			get
			{
				if (!m_bInitialized) ReadGinscfd();
				return Clone(m_oStatSISAAA);
			}
		}

		/// <summary>
		/// Backing fields start as freshly constructed objects so each one can be passed by ref,
		/// and they hold server values only after ReadGinscfd has run.
		/// </summary>
		private GInt16 m_oCsDb = new GInt16();
		private GInt16 m_oTypIns = new GInt16();
		private GInt16 m_oPrizArchiv = new GInt16();
		private GInt16 m_oPrizBlob = new GInt16();
		private GInt16 m_oStavDb = new GInt16();
		private GString m_oVzkaz = new GString(254, true);
		private GDateTime m_oDatZmena = new GDateTime();
		private GString m_oZmenuProv = new GString(12, true);
		private GInt16 m_oPrizAdm = new GInt16();
		private GDateTime m_oDatAvi = new GDateTime();
		private GDateTime m_oDatDo = new GDateTime();
		private GString m_oTavi = new GString(254, true);
		private GString m_oTstop = new GString(254, true);
		private GInt16 m_oSEko = new GInt16();
		private GInt16 m_oSSsl = new GInt16();
		private GInt16 m_oSReg = new GInt16();
		private GInt16 m_oVerzeDb = new GInt16();
		private GInt16 m_oSubVerzeDb = new GInt16();
		private GString m_oPwstat = new GString(50, true);
		private GString m_oTyi = new GString(10, true);
		private GString m_oLic = new GString(4, true);
		private GInt16 m_oJeden = new GInt16();
		private GString m_oXxdb = new GString(18, true);
		private GString m_oPoznamka = new GString(50, true);
		private GString m_oBlobsp = new GString(20, true);
		private GString m_oVzkaz16 = new GString(254, true);
		private GString m_oVzkaz32 = new GString(254, true);
		private GString m_oVzkazww = new GString(254, true);
		private GInt16 m_oPrizFtx = new GInt16();
		private GInt16 m_oPrizEle = new GInt16();
		private GInt16 m_oPrizEps = new GInt16();
		private GInt16 m_oTypSrv = new GInt16();
		private GString m_oProjekt = new GString(16, true);
		private GInt16 m_oPrizD = new GInt16();
		private GInt16 m_oPrizF = new GInt16();
		private GString m_oZmenaa = new GString(50, true);
		private GString m_oTypDb = new GString(3, true);
		private GString m_oDbName = new GString(100, true);
		private GString m_oServerName = new GString(100, true);
		private GString m_oErrMail = new GString(254, true);
		private GInt16 m_oKultura = new GInt16();
		private GString m_oStatSISAAA = new GString(3, true);


        /// <summary>
        /// Only creates the implementation; ReadGinscfd is not called until some property is first
        /// read.
        /// </summary>
        public GGinscfd(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinscfd)UserProcess.CreateObject(typeof(IGGinscfd));
		}

        /// <summary>
        /// Protected, so a derived class can call it again to reload; each call overwrites every
        /// cached field and leaves the flag true.
        /// </summary>
        protected void ReadGinscfd()
        {
            // Arguments match by position, so field order here must follow the IGGinscfd signature
            // exactly; swapping two fields of the same type would still compile and quietly
            // exchange their values.
            m_oAppLogic.ReadGinscfd(ref m_oCsDb,
			                        ref m_oTypIns,
			                        ref m_oPrizArchiv,
			                        ref m_oPrizBlob,
			                        ref m_oStavDb,
			                        ref m_oVzkaz,
			                        ref m_oDatZmena,
			                        ref m_oZmenuProv,
			                        ref m_oPrizAdm,
			                        ref m_oDatAvi,
			                        ref m_oDatDo,
			                        ref m_oTavi,
			                        ref m_oTstop,
			                        ref m_oSEko,
			                        ref m_oSSsl,
			                        ref m_oSReg,
			                        ref m_oVerzeDb,
			                        ref m_oSubVerzeDb,
			                        ref m_oPwstat,
			                        ref m_oTyi,
			                        ref m_oLic,
			                        ref m_oJeden,
			                        ref m_oXxdb,
			                        ref m_oPoznamka,
			                        ref m_oBlobsp,
			                        ref m_oVzkaz16,
			                        ref m_oVzkaz32,
			                        ref m_oVzkazww,
			                        ref m_oPrizFtx,
			                        ref m_oPrizEle,
			                        ref m_oPrizEps,
			                        ref m_oTypSrv,
			                        ref m_oProjekt,
			                        ref m_oPrizD,
			                        ref m_oPrizF,
			                        ref m_oZmenaa,
			                        ref m_oTypDb,
			                        ref m_oDbName,
			                        ref m_oServerName,
			                        ref m_oErrMail,
			                        ref m_oKultura,
			                        ref m_oStatSISAAA);
            // Set only after the call returns, so if the remote read throws, the cache stays
            // unmarked and the next property read retries the whole load.
            m_bInitialized = true;
        }
	}
}
