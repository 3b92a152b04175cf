using Telvovio.General;
using Telvovio.Gin.Interface;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationClient;
using Telvovio.Support.DataMessage;
using static Telvovio.Gin.Interface.SeznamSubjektuVRozdelovnikuDataSet;

namespace Telvovio.Gin.Client
{
	/// <summary>
	/// Trida, ktera zastresuje praci s rozdelovniky
	/// </summary>
	public class GGinRozdelovnikyEsu:GGinsrzd
	{
		//atributy
		private IGGinRozdelovnikyEsu m_oAppLogic;

		//konstruktory, destruktory
		/// <summary>
		/// Konstruktor tridy GGinRozdelovnikyEsu
		/// </summary>
		/// <param name="userProcess">IN - userProcess</param>
		public GGinRozdelovnikyEsu(GUserProcess userProcess):base(userProcess)
		{
			// Holds its own logic object alongside the one created by the base GGinsrzd
			// constructor.
			m_oAppLogic = (IGGinRozdelovnikyEsu)UserProcess.CreateObject( typeof(IGGinRozdelovnikyEsu) );
			// Calls SetDefaults again after the base constructor has already run it; the second
			// call is harmless because it only resets the same fields.
			SetDefaults();
		}

		//public metody

		
		/// <summary>
		/// Vlozi uvedeny subjekt do konkretniho rozdelovniku
		/// </summary>
		/// <param name="ixsRzd">identifikatot rozdelovniku</param>
		/// <param name="ixsEsu">identifikator subjektu</param>
		/// <param name="porZast">poradove cislo zastupce vrcholku stromu</param>
		public void VlozSubjektDoRozdelovnikuEsu(GString ixsRzd, GString ixsEsu, GInt16 porZast)
		{
			// The short overload always sends link type 0 and a fixed ixsDva value; use the longer
			// overload to pass different ones.
			m_oAppLogic.VlozSubjektDoRozdelovnikuEsu(ixsRzd, ixsEsu, porZast, new GInt16(0), new GString("0000AWA0000C"));
		}

			/// <summary>
		/// Vlozi uvedeny subjekt do konkretniho rozdelovniku
		/// </summary>
		/// <param name="ixsRzd">identifikatot rozdelovniku</param>
		/// <param name="ixsEsu">identifikator subjektu</param>
		/// <param name="porZast">poradove cislo zastupce vrcholku stromu</param>
		public void VlozSubjektDoRozdelovnikuEsu(GString ixsRzd, GString ixsEsu, GInt16 porZast, GInt16 typVazby, GString ixsDva)
		{
			m_oAppLogic.VlozSubjektDoRozdelovnikuEsu(ixsRzd, ixsEsu, porZast, typVazby, ixsDva);
		}

		//! Vraci aktivitu subjektu v rozdelovniku
		/*!
		<param name="ixsRzd">Identifikace rozdelovniku</param>
		<param name="ixsEsu">Identifikace subjektu</param>
		<param name="porZast">Poradove cislo zastupce</param>
		<returns>Pokud vazba subjektu v rozdelovniku neexistuje, pak je nahrezdena sekvenci (aktivita = NULL). V momente inicializace je hodnota neplatna</returns>
		*/
		public GInt16 AktivitaUlozeniSubjektuVRozdelovnikuEsu( GString ixsRzd, GString ixsEsu, GInt16 porZast)
		{
			// Returns a null activity when the subject is not linked to the distribution list.
			return m_oAppLogic.AktivitaUlozeniSubjektuVRozdelovnikuEsu( ixsRzd, ixsEsu, porZast);
		}

		//! Slouzi k nastaveni nove aktivity vazby subjektu v rozdelovniku
		/*!
		<param name="ixsRzd">Identifikace rozdelovniku</param>
		<param name="ixsEsu">Identifikace subjektu</param>
		<param name="porZast">Poradove cislo zastupce</param>
		<param name="aktivita">Nastavovana aktivita</param>
		*/
		public void NastavAktivituUlozeniSubjektuVRozdelovniku( GString ixsRzd, GString ixsEsu, GInt16 porZast, GInt16 aktivita)
		{
			m_oAppLogic.NastavAktivituUlozeniSubjektuVRozdelovniku( ixsRzd, ixsEsu, porZast, aktivita);
		}

		//! Funkce pro volani prislusne funkce v GIN.EsuGin		
		/*!
		<param name="ixp">Rozdelovniky patri jmenem</param>
		<param name="logovatGdpr">logovat gdpr</param>
		<param name="ixsRzd">Identifikace rozdelovnik</param>
		<param name="aktivita">aktivita me vazby</param>
		<returns>Pro zadany rozdelovnik (ixsRzd) seznam subjektu jeho vazby a jejich aktivity</returns>
		*/
		public SeznamSubjektuVRozdelovnikuDataTable SeznamSubjektuVRozdelovniku( GString ixp, bool logovatGdpr, GString ixsRzd, params GInt16[] aktivita)
		{
			// The aktivita list limits which link activities are returned; logovatGdpr is passed
			// straight to the server.
			return this.m_oAppLogic.SeznamSubjektuVRozdelovniku(ixp, logovatGdpr, ixsRzd, aktivita).SeznamSubjektuVRozdelovniku;
		}

		//! Vraci nazev organizace
		/*!
		<param name="ixsOrj">Identifikace organizace, jejiz nazev je pozadovan</param>
		<returns>Nazev organizace.</returns>
		*/
		public GString NazevOrganizace( GString ixsOrj )
		{
			return this.m_oAppLogic.NazevOrganizace(ixsOrj);
		}

        //! Zmeni typ vazby subjektu v rozdelovniku
		/*!
		<param name="ixsRzd">Identifikace rozdelovniku</param>
		<param name="ixsEsu">Identifikace ESU, ktere slouzi jako puvodni predek u ktereho budu menit typ vazby</param>
		<param name="porZast">Poradove cislo zastupce</param>
		<param name="typVazby">Typ vazby na kterou se bude menit</param>
		<param name="ixsDva">Identifikace vazby mezi dvema subjekty</param>
		*/
        public void ZmenTypVazby(GString ixsRzd, GString ixsEsu, GInt16 porZast, GInt16 typVazby, GString ixsDva)
        {
			// Changes only the link type of an existing link, identified by list, subject and
			// representative number.
			m_oAppLogic.ZmenTypVazby(ixsRzd, ixsEsu, porZast, typVazby, ixsDva);
        }
    } // class
} // namespaces
