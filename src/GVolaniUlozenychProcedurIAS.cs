using Telvovio.General;
using Telvovio.General.ApplicationClient;
using System;
using System.Collections.Generic;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	/// <summary>
	/// Slouží k volání uložené procedury pro nastavenou IAS 
	/// V procedurách nemá být řešeno zdali se přepočítávat, protože se pro danou IAS provádí zároveň s uložením nejednou
	/// </summary>
	public class GVolaniUlozenychProcedurIAS:GAppLogicClient
	{
		/// <summary>
		/// Slouží ke správě ukládání dat asistenta
		/// </summary>
		private IGVolaniSPIAS mDbObjekt;
		public enum TypProcedury
		{
			Prepocet = 0,
			Nulovani = 1,
			Obnovit = 2
		}
		
		/// <summary>
		/// Slouží k volání uložené procedury pro nastavenou IAS 
		/// V procedurách nemá být řešeno zdali se přepočítávat, protože se pro danou IAS provádí zároveň s uložením nejednou
		/// </summary>		
		private IGVolaniSPIAS DbObjekt 
		{
			// The created object is never stored in mDbObjekt, so each access creates a new
			// instance.
			get 
			{
				if (mDbObjekt == null)
				{
					return (IGVolaniSPIAS)UserProcess.CreateObject(typeof(IGVolaniSPIAS));
				}
				return mDbObjekt;
			} 
		}

		public GVolaniUlozenychProcedurIAS(GUserProcess up) : base(up)
		{ }

		/// <summary>
		/// Uloží výběr gridu pro nastavenou IAS
		/// </summary>
		public Boolean UlozVyberGridu(GUzivatelskeNastaveniIAS aktualniNastaveniIAS, GString xuete)
		{
			// The order of these values must match the parameter order of spg_ekoxuevyb; the
			// second one is always zero.
			List<IGDbType> VstupniParametry = new List<IGDbType>
			{
				UserProcess.SessionInfo.LogPorCislo,
				new GInt16(0),
				UserProcess.ServerContext.SessionInfo.TypAg,
				aktualniNastaveniIAS.DefiniceNastaveniIAS.TypIas,
				xuete,
				EkoParams.IxpDen,
				UserProcess.SessionInfo.IxsRef,
				UserProcess.SessionInfo.IxsFun,
				UserProcess.SessionInfo.IxsZmp
			};
			// Returns false without running anything when the procedure does not exist in the
			// database.
			return ExecuteCommonSP("spg_ekoxuevyb", VstupniParametry);
		}

		/// <summary>
		/// Vytvoří uloženou proceduru určenou pro nastavenou IAS a spustí ho
		/// </summary>
		/// <param name="typProcedury">Základ uložené procedury podle typu asistenta</param>
		/// <returns>true pokud procedura existuje a byla spuštěna</returns>
		public Boolean ExecuteIASSP(GUzivatelskeNastaveniIAS aktualniNastaveniIAS, TypProcedury typProcedury)
		{
			GString  agenda=(GString)"gin";
			// Area 0 uses the configured agenda abbreviation, area 2 uses "eko", and any other
			// area keeps "gin".
			if (aktualniNastaveniIAS.DefiniceNastaveniIAS.OblastPouziti == (GInt16)0)
			{
				agenda = Configuration.ZkrAg.ToLower().Trim();
			}
			else if (aktualniNastaveniIAS.DefiniceNastaveniIAS.OblastPouziti == (GInt16)2)
			{
				agenda = "eko";
			}
			// For example, type 5150 with agenda "gin" and Obnovit gives "spg_gin5150ob".
			GString ProcedureName = createNameStoredProcedure(aktualniNastaveniIAS.DefiniceNastaveniIAS.TypIas, agenda, typProcedury);

			List<IGDbType> VstupniParametry = null;
			// Types 5150, 5170 and 5190 also take the agenda type, but only for Obnovit and
			// Nulovani; for Prepocet they get no parameter list.
			if (new List<GInt16> { (GInt16)5150, (GInt16)5170, (GInt16)5190 }.Contains(aktualniNastaveniIAS.DefiniceNastaveniIAS.TypIas))
			{
				if (typProcedury == TypProcedury.Obnovit || typProcedury == TypProcedury.Nulovani)
				{
					VstupniParametry = new List<IGDbType>
					{
						UserProcess.SessionInfo.LogPorCislo,
						new GInt16(0) ,
						UserProcess.ServerContext.SessionInfo.TypAg,
						aktualniNastaveniIAS.AktivniCasoveRozliseni,
						UserProcess.SessionInfo.IxsFun,
						UserProcess.SessionInfo.IxsZmp
					};
				}
			}
			else
			{
				// Every other type gets the same list without the agenda type, so the count and
				// order differ from the branch above.
				VstupniParametry = new List<IGDbType>
				{
					UserProcess.SessionInfo.LogPorCislo,
					new GInt16(0) ,
					aktualniNastaveniIAS.AktivniCasoveRozliseni,
					UserProcess.SessionInfo.IxsFun,
					UserProcess.SessionInfo.IxsZmp
				};
			}
			return ExecuteCommonSP(ProcedureName, VstupniParametry);
		}

		private GString createNameStoredProcedure(GInt16 typIas, GString agenda, TypProcedury typProcedury)
		{
			// The name is agenda prefix, type number and a suffix for the procedure kind, with no
			// separators.
			GString jmenoSP = "spg_" + agenda + typIas.ToString();
			switch (typProcedury)
			{
				case TypProcedury.Prepocet:
					jmenoSP += "prep";
                    break;
				case TypProcedury.Nulovani:
					jmenoSP += "nul";
					break;
				case TypProcedury.Obnovit:
					jmenoSP += "ob";
					break;
				// Any value outside the enum falls back to the recalculation suffix.
				default:
					jmenoSP += "prep";
					break;
			}
			
			return jmenoSP;
		}

		/// <summary>
		/// Nevyužívá se interní klicování IAS. Spouští uložené procedury na základě svých parametrů
		/// Vrací true pokud byla proceduru vykonána, false pokud SP neexistuje	
		/// </summary>
		public Boolean ExecuteCommonSP(GString procedureName, List<IGDbType> vstupniParametry, List<IGDbType> vystupniParametry=null)
		{
			// A missing procedure is reported as false rather than as an exception, so callers can
			// treat a nonexistent procedure as a skipped step.
			if (!UserProcess.SharedLogic.StoredProcedureExists(procedureName))
			{
				return false;
			}
			// Output parameters default to an empty list so the server call never gets null.
			if (vystupniParametry == null) 
			{
				vystupniParametry = new List<IGDbType>();	
			}
			DbObjekt.ExecuteStoredProcedure(procedureName, vstupniParametry, vystupniParametry);
			return true;

		}
	}
}
