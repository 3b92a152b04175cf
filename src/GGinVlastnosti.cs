/*
 * Client-side facade whose members forward to an IGGinVlastnosti proxy created from the user
 * process. It lists, adds, edits, copies and deletes values, profiles and structures on a
 * document. The proxy's add and edit calls take a value as a hovla and hovlaTxt string pair.
 * Overloads that accept an IGDbType or an ESU reference therefore first convert it with
 * PretypujGTypeNaHovla or PretypujEsuNaHovla and then make the string call. Reading works the
 * other way: HodnotaVlastnosti overloads fetch the string pair and convert hovla to the requested
 * type with a PretypujHovlaNa method. Overloads that omit porCislo or poradiVSeznamu pass a new
 * GInt16 or GInt32 in that position.
 */
using System;
using System.Reflection;

using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	public class GGinVlastnosti : GAppLogicClient
	{
		/// <summary>
		/// Set once in the constructor; every member below depends on it.
		/// </summary>
		private readonly IGGinVlastnosti m_oAppLogic;

		private static Assembly ThisAssembly
		{
			get { return typeof(GGinVlastnosti).Assembly; }
		}


		public GGinVlastnosti(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinVlastnosti)UserProcess.CreateObject(typeof(IGGinVlastnosti));
		}

		public bool ExistujiVlastnostiPro(GString ixx, bool hledejVArchivniDb)
		{
			return m_oAppLogic.ExistujiVlastnostiPro(ixx, hledejVArchivniDb);
		}

		/// <summary>
		/// Po prevedu Make vsech projektu doporucuji pouzit prepsanou metodu s true na konci, aby se v Ginisu omezil vyber 
		/// podtypu dokumentu (filtrovani podle pou.dotyk se sim_urv v gin.pvla)
		/// </summary>
		/// <param name="ixx"></param>
		/// <param name="hledejVArchivniDb"></param>
		/// <param name="ixsVla"></param>
		/// <returns></returns>
		[Obsolete("Použijte přetížení s filtrUrovenDleParametru, pro zobrazení uživateli by tento parametr měl být true")]
		public SeznamVlastnostiDataset.SeznamVlastnostiDataTable SeznamVlastnosti(GString ixx, bool hledejVArchivniDb, GString ixsVla = null)
		{
			// Passes false for filtrUrovenDleParametru and returns only the SeznamVlastnosti table
			// of the returned dataset. If ixsVla is left out, it goes to the proxy as null.
			return m_oAppLogic.SeznamVlastnosti(ixx, hledejVArchivniDb, ixsVla, false).SeznamVlastnosti;
		}

		public SeznamVlastnostiDataset.SeznamVlastnostiDataTable SeznamVlastnosti(GString ixx, bool hledejVArchivniDb, GString ixsVla, bool filtrUrovenDleParametru)
		{
			// Makes the same call as the obsolete overload, but the caller sets the filter flag.
			return m_oAppLogic.SeznamVlastnosti(ixx, hledejVArchivniDb, ixsVla, filtrUrovenDleParametru).SeznamVlastnosti;
		}

		public GInt16 PridejProfilKDokumentu(GString ixp, GString ixsPro, GInt32 poradiVSeznamu)
		{
			return m_oAppLogic.PridejProfilKDokumentu(ixp, ixsPro, poradiVSeznamu);
		}

		public void PridejVlastnostiKDokumentu(GString ixp, VlastnostiDataSet vlastnostiDataSet)
		{
			m_oAppLogic.PridejVlastnostiKDokumentu(ixp, vlastnostiDataSet);
		}

		public GInt16 PridejProfilKDokumentu(GString ixp, GString ixsPro)
		{
			// Passes a new GInt32 as poradiVSeznamu.
			return m_oAppLogic.PridejProfilKDokumentu(ixp, ixsPro, new GInt32());
		}

		public GInt16 PridejStrukturuKDokumentu(GString ixp, GString ixsStv, GInt32 poradiVSeznamu)
		{
			return m_oAppLogic.PridejStrukturuKDokumentu(ixp, ixsStv, poradiVSeznamu);
		}

		public GInt16 PridejStrukturuKDokumentu(GString ixp, GString ixsStv)
		{
			// Passes a new GInt32 as poradiVSeznamu, as the profile overload does.
			return m_oAppLogic.PridejStrukturuKDokumentu(ixp, ixsStv, new GInt32());
		}

		public void KopirujVlastnostiDokumentu(GString ixpOd, GString ixpDo)
		{
			m_oAppLogic.KopirujVlastnostiDokumentu(ixpOd, ixpDo);
		}

		public void SmazaniProfiluUDokumentu(GString ixp, GString ixsPro, GInt16 porCislo)
		{
			// The three deletions take a growing key: profile alone, then profile with structure,
			// then profile, structure and value id, each together with porCislo.
			m_oAppLogic.SmazaniProfiluUDokumentu(ixp, ixsPro, porCislo);
		}

		public void SmazaniStrukturyUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GInt16 porCislo)
		{
			m_oAppLogic.SmazaniStrukturyUDokumentu(ixp, ixsPro, ixsStv, porCislo);
		}

		public void SmazaniVlastnostiUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo)
		{
			m_oAppLogic.SmazaniVlastnostiUDokumentu(ixp, ixsPro, ixsStv, ixsVla, porCislo);
		}

		public void OpravVlastnostUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, GString hovla, GString hovltxt)
		{
			// Writes the pair exactly as given, with no conversion.
			m_oAppLogic.OpravVlastnostUDokumentu(ixp, ixsPro, ixsStv, ixsVla, porCislo, hovla, hovltxt);
		}

		public void PretypujGTypeNaHovla(IGDbType hovlaGType, out GString hovla, out GString hovlaTxt)
		{
			m_oAppLogic.PretypujGTypeNaHovla(hovlaGType, out hovla, out hovlaTxt);
		}

		public void OpravVlastnostUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, IGDbType hovlaGType)
		{
			GString hovla, hovlaTxt;

			// The conversion must run first, because the edit call accepts only the string pair it
			// produces.
			m_oAppLogic.PretypujGTypeNaHovla(hovlaGType, out hovla, out hovlaTxt);

			m_oAppLogic.OpravVlastnostUDokumentu(ixp, ixsPro, ixsStv, ixsVla, porCislo, hovla, hovlaTxt);
		}

		public void OpravVlastnostUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, GString ixsEsu, GInt16 porZast, GString licZast, GString esuTxt)
		{
			GString hovla, hovlaTxt;

			// The four ESU parts are folded into the same pair before the edit.
			m_oAppLogic.PretypujEsuNaHovla(ixsEsu, porZast, licZast, esuTxt, out hovla, out hovlaTxt);

			m_oAppLogic.OpravVlastnostUDokumentu(ixp, ixsPro, ixsStv, ixsVla, porCislo, hovla, hovlaTxt);
		}

		public GInt16 PridejVlastnostKDokumentu(GString ixp, GString ixsVla, GString hovla, GString hovltxt, GInt16 porCislo, GInt32 poradiVSeznamu)
		{
			return m_oAppLogic.PridejVlastnostKDokumentu(ixp, ixsVla, hovla, hovltxt, porCislo, poradiVSeznamu);
		}

		public GInt16 PridejVlastnostKDokumentu(GString ixp, GString ixsVla, GString hovla, GString hovltxt, GInt32 poradiVSeznamu)
		{
			// Passes a new GInt16 as porCislo and keeps the caller's poradiVSeznamu.
			return m_oAppLogic.PridejVlastnostKDokumentu(ixp, ixsVla, hovla, hovltxt, new GInt16(), poradiVSeznamu);
		}

		public GInt16 PridejVlastnostKDokumentu(GString ixp, GString ixsVla, GString hovla, GString hovltxt)
		{
			// Both porCislo and poradiVSeznamu are new values here.
			return m_oAppLogic.PridejVlastnostKDokumentu(ixp, ixsVla, hovla, hovltxt, new GInt16(), new GInt32());
		}

		public GInt16 PridejVlastnostKDokumentu(GString ixp, GString ixsVla, IGDbType hovlaGType, GInt16 porCislo, GInt32 poradiVSeznamu)
		{
			GString hovla, hovlaTxt;

			// Converts first, then adds; the returned GInt16 comes from the proxy's add call.
			m_oAppLogic.PretypujGTypeNaHovla(hovlaGType, out hovla, out hovlaTxt);

			return m_oAppLogic.PridejVlastnostKDokumentu(ixp, ixsVla, hovla, hovlaTxt, porCislo, poradiVSeznamu);
		}

		public GInt16 PridejVlastnostKDokumentu(GString ixp, GString ixsVla, IGDbType hovlaGType, GInt16 porCislo)
		{
			GString hovla, hovlaTxt;

			// Same as the overload above, with a new GInt32 as poradiVSeznamu.
			m_oAppLogic.PretypujGTypeNaHovla(hovlaGType, out hovla, out hovlaTxt);

			return m_oAppLogic.PridejVlastnostKDokumentu(ixp, ixsVla, hovla, hovlaTxt, porCislo, new GInt32());
		}

		public GInt16 PridejVlastnostKDokumentu(GString ixp, GString ixsVla, GString ixsEsu, GInt16 porZast, GString licZast, GString esuTxt, GInt16 porCislo, GInt32 poradiVSeznamu)
		{
			GString hovla, hovlaTxt;

			// The ESU parts become the pair before the add, as in the ESU edit overload.
			m_oAppLogic.PretypujEsuNaHovla(ixsEsu, porZast, licZast, esuTxt, out hovla, out hovlaTxt);

			return m_oAppLogic.PridejVlastnostKDokumentu(ixp, ixsVla, hovla, hovlaTxt, porCislo, poradiVSeznamu);
		}

		public GInt16 PridejVlastnostKDokumentu(GString ixp, GString ixsVla, GString ixsEsu, GInt16 porZast, GString licZast, GString esuTxt, GInt16 porCislo)
		{
			GString hovla, hovlaTxt;

			m_oAppLogic.PretypujEsuNaHovla(ixsEsu, porZast, licZast, esuTxt, out hovla, out hovlaTxt);

			return m_oAppLogic.PridejVlastnostKDokumentu(ixp, ixsVla, hovla, hovlaTxt, porCislo, new GInt32());
		}

		public void PretypujEsuNaHovla(GString ixsEsu, GInt16 porZast, GString licZast, GString esuTxt, out GString hovla, out GString hovlaTxt)
		{
			// Exposes the ESU conversion, so a caller can build the pair once and then use the
			// string overloads.
			m_oAppLogic.PretypujEsuNaHovla(ixsEsu, porZast, licZast, esuTxt, out hovla, out hovlaTxt);
		}

		public void HodnotaVlastnosti(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, out GString hovla, out GString hovlaTxt)
		{
			// Returns the stored pair without conversion; the typed overloads below build on this
			// same call.
			m_oAppLogic.HodnotaVlastnosti(ixx, ixsPro, ixsStv, ixsVla, porCislo, out hovla, out hovlaTxt);
		}

		public void HodnotaVlastnosti(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, out GInt16 hovla, out GString hovlaTxt)
		{
			GString hovlaString;

			m_oAppLogic.HodnotaVlastnosti(ixx, ixsPro, ixsStv, ixsVla, porCislo, out hovlaString, out hovlaTxt);

			// Only hovla is converted; hovlaTxt is handed back as fetched.
			hovla = m_oAppLogic.PretypujHovlaNaInt16(hovlaString);
		}

		public void HodnotaVlastnosti(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, out GInt32 hovla, out GString hovlaTxt)
		{
			GString hovlaString;

			m_oAppLogic.HodnotaVlastnosti(ixx, ixsPro, ixsStv, ixsVla, porCislo, out hovlaString, out hovlaTxt);

			// Same fetch, converted to GInt32.
			hovla = m_oAppLogic.PretypujHovlaNaInt32(hovlaString);
		}

		public void HodnotaVlastnosti(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, out GDecimal hovla, out GString hovlaTxt)
		{
			GString hovlaString;

			m_oAppLogic.HodnotaVlastnosti(ixx, ixsPro, ixsStv, ixsVla, porCislo, out hovlaString, out hovlaTxt);

			// Same fetch, converted to GDecimal.
			hovla = m_oAppLogic.PretypujHovlaNaDecimal(hovlaString);
		}

		public void HodnotaVlastnosti(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, out GDate hovla, out GString hovlaTxt)
		{
			GString hovlaString;

			m_oAppLogic.HodnotaVlastnosti(ixx, ixsPro, ixsStv, ixsVla, porCislo, out hovlaString, out hovlaTxt);

			// Same fetch, converted to GDate.
			hovla = m_oAppLogic.PretypujHovlaNaDate(hovlaString);
		}

		public void HodnotaVlastnosti(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, out GDateTime hovla, out GString hovlaTxt)
		{
			GString hovlaString;

			m_oAppLogic.HodnotaVlastnosti(ixx, ixsPro, ixsStv, ixsVla, porCislo, out hovlaString, out hovlaTxt);

			// Same fetch, converted to GDateTime.
			hovla = m_oAppLogic.PretypujHovlaNaDateTime(hovlaString);
		}

		public GDateTime PretypujHovlaNaDateTime(GString inHovla)
		{
			// Converts a hovla string the caller already has, without fetching anything.
			return m_oAppLogic.PretypujHovlaNaDateTime(inHovla);
		}

		public GDate PretypujHovlaNaDate(GString inHovla)
		{
			return m_oAppLogic.PretypujHovlaNaDate(inHovla);
		}

		public void HodnotaVlastnosti(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, out GString ixsEsu, out GInt32 porZast, out GString licZast, out GString hovlaTxt)
		{
			GString hovlaString;

			m_oAppLogic.HodnotaVlastnosti(ixx, ixsPro, ixsStv, ixsVla, porCislo, out hovlaString, out hovlaTxt);

			// The fetched hovla is split into the ESU parts, and hovlaTxt comes from the fetch.
			// porZast comes back as GInt32, although the ESU add and edit overloads take it as
			// GInt16.
			m_oAppLogic.PretypujHovlaNaIxsEsu(hovlaString, out ixsEsu, out porZast, out licZast);
		}

		public GString GetNazevProfilStruktura(GString ixsProStv, bool prizPro)
		{
			// One id parameter serves both profiles and structures; prizPro is passed along with
			// it.
			return m_oAppLogic.GetNazevProfilStruktura(ixsProStv, prizPro);
		}

		public GString GetIxsStvDleKodu(GString kod_stv)
		{
			return m_oAppLogic.GetIxsStvDleKodu(kod_stv);
		}

		public bool ExistujeVlastnostUDokumentu(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 poradoveCislo)
		{
			// Checks one value instance identified by all five keys, poradoveCislo included.
			return m_oAppLogic.ExistujeVlastnostUDokumentu(ixx, ixsPro, ixsStv, ixsVla, poradoveCislo);
		}

		public GInt32 PocetVlastnostiUDokumentu(GString ixx, GString ixsVla)
		{
			// Counts using only the document and the value id.
			return m_oAppLogic.PocetVlastnostiUDokumentu(ixx, ixsVla);
		}

		public bool ZalozVlastnostiDleTypuDokumentu(GString ixp, GString ixsTyp)
		{
			return m_oAppLogic.ZalozVlastnostiDleTypuDokumentu(ixp, ixsTyp);
		}

	}
}
