using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using System;
using System.Collections.Generic;
using System.Data;

namespace Telvovio.Gin.Client
{
	public class GDefiniceNastaveniIAS : GAppLogicClient
	{
		/// <summary>
		/// Grid keys for sentence columns start here, so 5000 plus the sentence order keeps them
		/// apart from ordinary column keys.
		/// </summary>
		public static readonly short c_ZacatekCislovaniVety = 5000; 
		/// <summary>
		/// Kontejner pro definice trídění gridu
		/// </summary>
		private Dictionary<GInt16, GHodnotyDefinice> mSeznamDefiniceTrideni;		
		/// <summary>
		/// Kontejner pro definice sloupců gridu
		/// </summary>
		private Dictionary<GInt16, GHodnotyDefinice> mSeznamDefiniceSloupcuGriduIAS;
		/// <summary>
		/// Kontejner pro definice historie
		/// </summary>
		private Dictionary<GInt16, GHodnotyDefinice> mSeznamDefiniceHistorii;

		/// <summary>
		/// Uchovává název kurzoru
		/// </summary>
		private GString mNazevAsistenta;
		/// <summary>
		/// Uchovává poznámku kurzoru
		/// </summary>
		private GString mPoznamkaAsistenta;
		/// <summary>
		/// Uchovává informaci, zda je možné předplnění pro daný kurzor
		/// </summary>
		private Boolean mPriznakPredplneni;
		/// <summary>
		/// Uchovává informaci, jestli se má použít pro výběr dat grid
		/// </summary>
		private Boolean mPriznakGrid;
		/// <summary>
		/// Uchovává název pro aktuální křivku kritického zatížení
		/// </summary>
		private GString mKritickeZatizeniText;
		/// <summary>
		/// Uchovává pro aktuální křivku kritického zatížení
		/// </summary>
		private GInt16 mKritickeZatizeniKod;
		/// <summary>
		/// Slouží k uchování příslušnosti asistenta k definovaným agendám
		/// </summary>
		private GInt16 mKlicDefiniceNastaveniIAS = 0;
		/// <summary>
		/// Slouží ke čtení definováných objektů
		/// </summary>
		private IGDefiniceNastaveniIAS mDbObjekt;
		/// <summary>
		/// Slouží k uchování Integer pro oblast použití
		/// </summary>
		private GInt16 mOblastPouziti = 0;

		/// <summary>
		/// Drží definice pro třídění, které musí třídit server
		/// </summary>
		public Dictionary<GInt16, GHodnotyDefinice> SeznamDefiniceTrideni
		{
			get
			{				
				// Built lazily on first access; a duplicate pol_ias in the result makes Add throw.
				if (mSeznamDefiniceTrideni == null)
				{
					mSeznamDefiniceTrideni = new Dictionary<GInt16, GHodnotyDefinice>();
					DataTable seznamDefiniceTrideni = DbObjekt.GetMozneTrideniIAS(this.TypIas);
					for (int i = 0; i < seznamDefiniceTrideni.Rows.Count; i++)
					{
						// Older database versions have no usable default column, so every item is
						// then treated as not default.
						if (UserProcess.TestMinDbVersion("372XXX004x26", "372XXX005T08", "374XXX001x16", "374XXX002T06"))
						{//verze serveru 7
							mSeznamDefiniceTrideni.Add(GInt16.Parse(seznamDefiniceTrideni.Rows[i]["pol_ias"]), new GHodnotyDefinice(GInt16.Parse(seznamDefiniceTrideni.Rows[i]["pol_ias"]),
																					GInt16.Parse(seznamDefiniceTrideni.Rows[i]["vychozi"]), seznamDefiniceTrideni.Rows[i]["pol_ias_txt"].ToString(), -1));
						}
						else
						{
							mSeznamDefiniceTrideni.Add(GInt16.Parse(seznamDefiniceTrideni.Rows[i]["pol_ias"]), new GHodnotyDefinice(GInt16.Parse(seznamDefiniceTrideni.Rows[i]["pol_ias"]), 0, seznamDefiniceTrideni.Rows[i]["pol_ias_txt"].ToString(), -1));
						}
					}
				}
				return mSeznamDefiniceTrideni;
			}
		}

		/// <summary>
		/// Drží definice pro Sloupce gridu, na základě definice načítá možné veličiny a eko sloupce do kontejneru 
		/// </summary>
		public Dictionary<GInt16, GHodnotyDefinice> SeznamDefiniceSloupcuGriduIAS
		{
			get
			{
				// Below the minimum database version there is no grid column definition, and
				// callers get null instead of a dictionary.
				if(!UserProcess.TestMinDbVersion("372XXX005x33", "372XXX006T04", "374XXX003x26", "374XXX004T04"))
				{
					return null;
				}
				//Vyhodnocení, jestli se definice načetla z databáze
				if (mSeznamDefiniceSloupcuGriduIAS == null)
				{
                    mSeznamDefiniceSloupcuGriduIAS = new Dictionary<GInt16, GHodnotyDefinice>();
					DataTable seznamDefiniceSloupcu = DbObjekt.GetMozneSloupceProGridIAS(this.TypIas);
					for (int i = 0; i < seznamDefiniceSloupcu.Rows.Count; i++)
					{
						//kontrola jestli jde o vety
						if (seznamDefiniceSloupcu.Rows[i]["k_s"].ToString().ToUpper().Trim() == "VETA")
						{
							//provedení cyklu pro každou dostupnou větu, nazevsloupce nese info jak je ta věta pojmenovaná
							foreach (GEkoCfuItem cfuItem in UserProcess.EkoParams.SortedEkoCfuSet)

							{
								// For example, a sentence with order 3 gets key 5003; its code is
								// the sentence's database name.
								mSeznamDefiniceSloupcuGriduIAS.Add(GInt16.Parse(c_ZacatekCislovaniVety + cfuItem.Poradi), new GHodnotyDefinice(GInt16.Parse(seznamDefiniceSloupcu.Rows[i]["sl_ias"]), GInt16.Parse(seznamDefiniceSloupcu.Rows[i]["vychozi"]), cfuItem.Nazev, (short)GInt16.Parse(seznamDefiniceSloupcu.Rows[i]["sl_ias"]), (string)cfuItem.DbNazev));
							}
						}
						else
						{
							// For ordinary columns the row's own key is used and the k_s value
							// becomes the code.
							mSeznamDefiniceSloupcuGriduIAS.Add(GInt16.Parse(seznamDefiniceSloupcu.Rows[i]["sl_ias"]), new GHodnotyDefinice(GInt16.Parse(seznamDefiniceSloupcu.Rows[i]["sl_ias"]), GInt16.Parse(seznamDefiniceSloupcu.Rows[i]["vychozi"]), seznamDefiniceSloupcu.Rows[i]["sl_ias_txt"].ToString().Trim(), -1, seznamDefiniceSloupcu.Rows[i]["k_s"].ToString()));
						}
					}
				}
				return mSeznamDefiniceSloupcuGriduIAS;
			}
		}
		/// <summary>
		/// Drží seznam definic pro grid
		/// </summary>
		public Dictionary<GInt16, GHodnotyDefinice> SeznamDefiniceHistorie
		{
			get
			{				
				if (mSeznamDefiniceHistorii == null)
				{
					mSeznamDefiniceHistorii = new Dictionary<GInt16, GHodnotyDefinice>();
					DataTable seznamDefiniceHistorie = DbObjekt.GetMoznyVyberHistorieIAS(this.TypIas);
					for (int i = 0; i < seznamDefiniceHistorie.Rows.Count; i++)
					{
						// As with sorting, older database versions force the default flag to zero.
						if (UserProcess.TestMinDbVersion("372XXX004x26", "372XXX005T08", "374XXX001x16", "374XXX002T06"))
						{ //verze serveru 7
							mSeznamDefiniceHistorii.Add(
							GInt16.Parse(seznamDefiniceHistorie.Rows[i]["typ_duh"]), 
							new GHodnotyDefinice(
							GInt16.Parse(seznamDefiniceHistorie.Rows[i]["typ_duh"]),
							GInt16.Parse(seznamDefiniceHistorie.Rows[i]["vychozi"]), 
							seznamDefiniceHistorie.Rows[i]["typ_duh_txt"].ToString(),
							-1));
						}
						else
						{
							// A duplicate typ_duh in the result makes Add throw.
							mSeznamDefiniceHistorii.Add(GInt16.Parse(seznamDefiniceHistorie.Rows[i]["typ_duh"]), new GHodnotyDefinice(GInt16.Parse(seznamDefiniceHistorie.Rows[i]["typ_duh"]), (GInt16)0, seznamDefiniceHistorie.Rows[i]["typ_duh_txt"].ToString(), -1));
						}
					}
				}
				return mSeznamDefiniceHistorii;
			}
		}

		public GInt16 TypIas 
		{
			get { return mKlicDefiniceNastaveniIAS; }
			set { mKlicDefiniceNastaveniIAS = value; } 
		}

		public GString NazevAsistenta 
		{
			get { return mNazevAsistenta; }
		}

		public GString PoznamkaAsistenta 
		{
			get { return mPoznamkaAsistenta; }
		}

		public Boolean PriznakPredplneni 
		{
			get { return mPriznakPredplneni; }
		}

		public Boolean AsistentProGrid 
		{
			get 
			{
				return mPriznakGrid;
			} 
		}

		public GString KritickeZatizeniText 
		{
			get { return mKritickeZatizeniText; }
		}

		public GInt16 KritickeZatizeniKod 
		{
			get { return mKritickeZatizeniKod; }
		}

		public GInt16 OblastPouziti 
		{
			get {return mOblastPouziti;}
		}

		/// <summary>
		/// Slouží pro získání definice asistenta z DB a slouží jako proměnná pro ostatní třídy
		/// </summary>
		private IGDefiniceNastaveniIAS DbObjekt 
		{
			get 
			{
				if (mDbObjekt == null)
				{
					// The created object is never stored in mDbObjekt, so each access creates a
					// new instance.
					return (IGDefiniceNastaveniIAS)UserProcess.CreateObject(typeof(IGDefiniceNastaveniIAS));
				}
				return mDbObjekt;
			} 
		}
		
		/// <summary>
		/// Konstruktor pro definice asistenta
		/// </summary>
		/// <param name="up">UserProcess</param>
		/// <param name="typ_ias">Definice pro nastavení TypuIAS</param>
		public GDefiniceNastaveniIAS(GUserProcess up, GInt16 typ_ias):base(up)
		{
			// TypIas must be set before loading, because the definition query uses it.
			this.TypIas = typ_ias;
			NacteniObjektu();
		}

		/// <summary>
		/// Slouží k načtení Definice
		/// </summary>
		public void NacteniObjektu()
		{
			DataTable rDefinice = DbObjekt.GetNastaveniIAS(TypIas); 
			// Exactly one row is required; zero rows or several rows throw with the assistant type
			// as a parameter.
			if (rDefinice.Rows.Count == 1) //kontrola jestli dataset obsahuje jediný požadovaný záznam 
			{ 
				this.FillObjekt(rDefinice.Rows[0]);
			}
			else
			{
				throw new GException(30200002, 30250001, TypIas);
			}			
		}

		private void FillObjekt(DataRow radek)
		{ 	
			mKritickeZatizeniKod = GInt16.Parse(radek["priz_krit_zat"]);
			mKritickeZatizeniText = radek["priz_krit_zat_txt"].ToString();
			// Any positive value counts as set.
			mPriznakPredplneni = GInt16.Parse(radek["priz_pov_predpl"]) > 0;
			mPoznamkaAsistenta = radek["poznamka"].ToString();
			mNazevAsistenta = radek["typ_ias_txt"].ToString();
					
			// Grid flag and usage area exist only from this database version on; otherwise they
			// keep false and 0, and 0 makes the agenda come from the configuration.
			if (UserProcess.TestMinDbVersion("372XXX005x33", "372XXX006T04", "374XXX003x26", "374XXX004T04"))
			{//verze serveru 7
				mPriznakGrid = GInt16.Parse(radek["priz_grid"]) > 0;
				mOblastPouziti = GInt16.Parse(radek["priz_oblast"]);
			}
		}

        #region class GHodnotyDefinice
		
		/// <summary>
		/// Slouží k uložení dat jednoho řádku grid defince z databáze
		/// </summary>
		public class GHodnotyDefinice
		{

            private GString mText;
			private GString mKod;
			private GInt16 mKlic;
			private Boolean mVychozi;
			private Boolean mVyzadovano;
			
			public GString Text 
			{
				get 
				{ 
					return mText; 
				}
			}

			public GString Kod 
			{
				get 
				{ 
					return mKod; 
				}
			}

			public GInt16 Klic 
			{
				get 
				{ 
					return mKlic; 
				}
			}

			public Boolean Vychozi 
			{
				get 
				{ 
					return mVychozi; 
				}
			}

			public Boolean Vyzadovano 
			{
				get 
				{ 
					return mVyzadovano; 
				}
			}

            public GInt16 HlavniIndex
            {
                get
                {
                    return mHlavniIndex;
                }
            }
            private GInt16 mHlavniIndex = -1;
			/// <summary>
			/// Slouží k uložení jednoho řádku definice
			/// </summary>
			/// <param name="klic">Klíč položky</param>
			/// <param name="vychozi">Výchozí hodnota, 2 znamená povinnou položku</param>
			/// <param name="text">Text pro vypsání do gridu</param>
			/// <param name="hlavniIndex">Hlavní index položky</param>
			/// <param name="kod">Kód položky</param>
			public GHodnotyDefinice(GInt16 klic, GInt16 vychozi, GString text, short hlavniIndex = -1, string kod = "")
            {
				this.mKlic = klic;
				// Any nonzero value means default; the value 2 also marks the item as required.
				this.mVychozi = (vychozi != 0);
				this.mVyzadovano = (vychozi == 2);				
				this.mText = text;
                    
                this.mHlavniIndex = hlavniIndex;
				this.mKod = kod;
			}
		}
		#endregion //GHodnotyDefinice
	}
}
