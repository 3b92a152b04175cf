using Telvovio.General;
using Telvovio.Gin.Interface;
using System.Data;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationClient;
using Telvovio.Support.DataMessage;

namespace Telvovio.Gin.Client
{
	/// <summary>
	/// Trida, ktera zastresuje praci s rozdelovniky
	/// </summary>
	public class GGinsrzd:GAppLogicClient
	{
		//atributy
		private IGGinsrzd m_oAppLogic;
		/// <summary>
		/// The list name is 50 characters wide, half the width of a mask name.
		/// </summary>
		private GString m_oIxsRzd = new GString(12, true);
		private GString m_oNazev = new GString(50, true);
		private GString m_oPoznamka = new GString(254, true);
		private GInt16 m_oTypRzd = new GInt16();
		private GString m_oIxsVlastnik = new GString(12, true);
		private GInt16 m_oAktivita = new GInt16();
		private GDateTime m_oDatZmena = new GDateTime();
		private GString m_oZmenuProv = new GString(12, true);
		public bool m_bInitialized;


		/// <summary>
		/// Privatni assembly. Potrebne pri generovani vyjimky
		/// </summary>
		private static System.Reflection.Assembly ThisAssembly
		{
			get
			{
				return  typeof(GGinsrzd).Assembly;
			}
		}


		//public propery
		
		public GString IxsRzd
		{
			get
			{
				return Clone(m_oIxsRzd);
			}
		}

		public GString Nazev
		{
			get
			{
				return Clone(m_oNazev);
			}
			set
			{
				CopyGValue(m_oNazev,value);
			}
		}

		public GString Poznamka
		{
			get
			{
				return Clone(m_oPoznamka);
			}
			set
			{
				CopyGValue(m_oPoznamka, value);
			}
		}

		public GInt16 TypRzd
		{
			get
			{
				return Clone(m_oTypRzd);
			}
			set
			{
				CopyGValue(m_oTypRzd, value);
			}
		}

		public GString IxsVlastnik
		{
			get
			{
				return Clone(m_oIxsVlastnik);
			}
			set
			{
				CopyGValue(m_oIxsVlastnik, value);
			}
		}

		public GInt16 Aktivita
		{
			get
			{
				return Clone(m_oAktivita);
			}
			set
			{
				CopyGValue(m_oAktivita,value);
			}
		}

		public GDateTime DatZmena
		{
			get
			{
				return Clone(m_oDatZmena);
			}
		}

		public GString ZmenuProv
		{
			get
			{
				return Clone(m_oZmenuProv);
			}
		}

		//konstruktory, destruktory
		/// <summary>
		/// Konstruktor tridy GGinsrzd
		/// </summary>
		/// <param name="userProcess">IN - userProcess</param>
		public GGinsrzd(GUserProcess userProcess):base(userProcess)
		{
			// Each instance creates its own server logic object.
			m_oAppLogic = (IGGinsrzd)UserProcess.CreateObject( typeof(IGGinsrzd) );
			SetDefaults();
		}

		//public metody

		/// <summary>
		/// Tato metoda inicializuje hodnoty objektu GGinsrzd na defaultni
		/// </summary>
		public void SetDefaults()
		{
			m_oIxsRzd.IsNull = true;
			m_oNazev.IsNull = true;
			m_oIxsVlastnik.IsNull = true;
			m_oTypRzd.Value = 0;
			m_oPoznamka.IsNull = true;
			m_oDatZmena.IsNull = true;
			m_oZmenuProv.IsNull = true;
			// A new distribution list starts with activity 100 and type 0.
			m_oAktivita.Value = 100;
			// Cleared so that the parameterless activity lookup throws until a detail has been
			// loaded.
			m_bInitialized = false;
		}

		//! Seznam vsech polozek rozdelovniku
		/*!
		<param name="filters">Sada filtru</param>
		<returns>Seznam rozdelovniku.</returns>
		*/
		public DataTable SeznamRozdelovnikuEsu(params GFilter<ColGinsrzd>[] filters)
		{
			return m_oAppLogic.SeznamRozdelovnikuEsu(filters);			
		}
		/// <summary>
		/// Nacte vsechny atributy rozdelovniku jako ref parametry metody.
		/// </summary>
		/// <param name="ixsRzd">identifikace rozdelovniku</param>
		/// <param name="nazev">nazev rozdelovniku</param>
		/// <param name="poznamka">poznamka rozdelovniku</param>
		/// <param name="typRzd">typ rozdelovniku</param>
		/// <param name="ixsVlastnik">identifikace vlastnika rozdelovniku</param>
		/// <param name="datZmena">datum poslendi zmeny v rozdelovniku</param>
		/// <param name="zmenuProv">jmeno operatora, ktery ulozil posledni zmeny v rozdelovniku</param>
		/// <param name="aktivita">aktivita rozdelovniku</param>
		public void NactiDetailRozdelovnikuEsu( GString ixsRzd, ref GString nazev , ref GString poznamka , ref GInt16 typRzd , ref GString ixsVlastnik , ref GDateTime datZmena, ref GString zmenuProv, ref GInt16 aktivita)
		{
			m_oAppLogic.NactiDetailRozdelovnikuEsu( ixsRzd, ref nazev , ref poznamka , ref typRzd , ref ixsVlastnik , ref datZmena , ref zmenuProv , ref aktivita);
		}

		/// <summary>
		/// Nacte vsechny atributy rozdelovniku a ulozi je do tridnich atributu objektu GGinsrzd.
		/// </summary>
		/// <param name="ixsRzd">identifikace rozdelovniku</param>
		public void NactiDetailRozdelovnikuEsu(GString ixsRzd)
		{
			// The caller's value is copied into the held instance; the ref call then replaces the
			// attribute fields with the values read from the server.
			CopyGValue(m_oIxsRzd, ixsRzd);
			m_oAppLogic.NactiDetailRozdelovnikuEsu( ixsRzd, ref m_oNazev, ref m_oPoznamka, ref m_oTypRzd, ref m_oIxsVlastnik, ref m_oDatZmena, ref m_oZmenuProv, ref m_oAktivita);
			m_bInitialized = true;
		}

		/// <summary>
		/// Zapise detail rozdelovniku do reps. Zalozi novy z aktualnich hodnot atributu objektu GGinsrzd, nebo opravi existujici, podle IxsRzd. IxsRzd musi byt volano drive nez atributy rozdelovniku.
		/// </summary>
		public void ZapisDetailRozdelovnikuEsu()
		{
			bool existuje=false;
			// Existence test: the identifier is set and the server reports a non-null activity;
			// then the list is updated, otherwise created.
			if(!IxsRzd.IsNull && !AktivitaRozdelovnikuEsu(IxsRzd).IsNull)
			{
				existuje=true;
			}
			if(existuje)
			{
				m_oAppLogic.OpravRozdelovnikEsu(IxsRzd, Nazev, Poznamka, TypRzd, IxsVlastnik, Aktivita);
			}
			else
			{
				// The identifier the server actually uses may differ from IxsRzd, so the returned
				// value is kept.
				CopyGValue(m_oIxsRzd, m_oAppLogic.ZalozNovyRozdelovnikEsu(IxsRzd, Nazev, Poznamka, TypRzd, IxsVlastnik));
			}
		}

		//! Vraci aktivitu rozdelovniku
		/*!
		<param name="ixsRzd">Identifikace rozdelovniku</param>
		<returns>Pokud rozdelovnik neexistuje, pak je nahrezdena sekvenci (aktivita = NULL). V momente inicializace je hodnota neplatna</returns>
		*/
		public GInt16 AktivitaRozdelovnikuEsu(GString ixsRzd)
		{
			return m_oAppLogic.AktivitaRozdelovnikuEsu(ixsRzd);
		}

		/// <summary>
		/// Vraci aktivitu rozdelovniku pokud je nejaky nacteny v objektu GGinsrzd. IxsRzd musi byt volano drive nez atributy rozdelovniku, jinak je vyhozena vyjimka
		/// </summary>
		/// <returns>Pokud rozdelovnik neexistuje, pak je nahrezdena sekvenci (aktivita = NULL). V momente inicializace je hodnota neplatna</returns>
		public GInt16 AktivitaRozdelovnikuEsu()
		{
			// Requires that NactiDetailRozdelovnikuEsu ran first; SetDefaults clears the flag
			// again.
			if(!m_bInitialized)
			{
				throw new GException(ExceptionEnum.GRozdelovnikIsNotInitialized,ThisAssembly);
			}
			return m_oAppLogic.AktivitaRozdelovnikuEsu(IxsRzd);
		}

		//! Pri zakladani noveho rozdelovniku je potreba predat klici, kterymi bude rozdelovnik nasledne identifikovan
		/*! 
		\param ixsRzd - klic rozdelovniku
		\param nazev - jmeno rozdelovniku
		\param poznamka - nepovinny atribut
		\param typRzd - typ rozdelovniku

		<returns>Realne pouzita hodnota sekvence ixsRzd. Pokud se zadanym ixsRzd byl jiz nekdy v historii zalozen zaznam rozdelovniku, pak je tato sekvence prepsana novym cislem a navracena jako vysledek metody.</returns>
		*/
		public GString ZalozNovyRozdelovnikEsu(GString ixsRzd, GString nazev, GString poznamka, GInt16 typRzd, GString ixsVlastnik)
		{
			// Returns the identifier actually used, which the server may have replaced; callers
			// must keep this value.
			return m_oAppLogic.ZalozNovyRozdelovnikEsu(ixsRzd, nazev, poznamka, typRzd, ixsVlastnik);
		}		

		//! Slouzi k nastaveni nove aktivity rozdelovniku.
		/*!
		<param name="ixsRzd">Identifikace rozdelovniku. </param>
		<param name="aktivita">Nastavovana aktivita. </param>
		*/
		public void NastavAktivituRozdelovnikuEsu(GString ixsRzd, GInt16 aktivita)
		{
			m_oAppLogic.NastavAktivituRozdelovnikuEsu(ixsRzd, aktivita);
		}

		/// <summary>
		/// Vyvola metodu OpravRozdelovnikEsu v GINu, ktera edituje rozdelovnik
		/// </summary>
		/// <param name="ixsRzd">identifikace rozdelovniku</param>
		/// <param name="nazev">nazev rozdelovniku</param>
		/// <param name="poznamka">poznamka rozdelovniku</param>
		/// <param name="typRzd">typ rozdelovniku</param>
		/// <param name="ixsVlastnik">vlastnik rozdelovniku</param>
		/// <param name="aktivita">aktivita rozdelovniku</param>
		public void OpravRozdelovnikEsu(GString ixsRzd, GString nazev, GString poznamka, GInt16 typRzd, GString ixsVlastnik, GInt16 aktivita)
		{
			m_oAppLogic.OpravRozdelovnikEsu(ixsRzd, nazev, poznamka, typRzd, ixsVlastnik, aktivita);
		}

		/// <summary>
		/// Metoda pro generovani noveho identifikatoru rozdelovniku.
		/// </summary>
		/// <returns>Vygenerovany jednoznacny identifikator rozdelovniku.</returns>
		public GString GenerujIxsRzd()
		{
			return m_oAppLogic.GenerujIxsRzd();
		}

	} // class
} // namespaces
