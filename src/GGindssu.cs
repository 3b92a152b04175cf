/*
 * Forwards subject-in-group calls to an IGGindssu proxy created from the user process.
 */
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationClient;

using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	public class GGindssu : GAppLogicClient
	{
		private readonly IGGindssu m_oAppLogic;

		public GGindssu(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGindssu)UserProcess.CreateObject(typeof(IGGindssu));
		}

		#region (II) SUBJEKTY VE SKUPINACH


		public SeznamSubjektuVSkupineDataSet SeznamSubjektuVSkupine(params GFilter<FilGindssuEnum>[] filters)
		{
			// The caller's filters go to the proxy unchanged.
			return m_oAppLogic.SeznamSubjektuVSkupine(filters);
		}


		public SeznamSubjektuVSkupineDataSet SeznamSubjektuVSkupine(GString ixsSsu, params GFilter<FilGindssuEnum>[] filters)
		{
			// Joins an Ixs_Ssu equality filter for ixsSsu to the caller's filters through
			// JoinFilters, so the list is limited to that group.
			return m_oAppLogic.SeznamSubjektuVSkupine(
				JoinFilters(filters, 
					new GFilter<FilGindssuEnum>(FilGindssuEnum.Ixs_Ssu, OperatorEnum.IsEqual, ixsSsu)));
		}

		/// <summary>
		/// Přidá subjekt do skupiny.
		/// </summary>
		/// <param name="ixsSsu"></param>
		/// <param name="ixs"></param>
		/// <param name="typ"></param>
		/// <param name="poznamka"></param>
		public void PridejSubjektDoSkupiny(GString ixsSsu, GString ixs, TypSubjektuEnum typ, GString poznamka)
		{
			// This add call and the activity calls below all identify a member by the ixsSsu and
			// ixs pair.
			m_oAppLogic.PridejSubjektDoSkupiny(ixsSsu, ixs, typ, poznamka);
		}

		/// <summary>
		/// Nastavi aktivitu subjektu ve skupine.
		/// </summary>
		/// <param name="ixsSsu"></param>
		/// <param name="ixs"></param>
		/// <param name="aktivita"></param>
		public void NastavAktivituSubjektuVeSkupine(GString ixsSsu, GString ixs, GInt16 aktivita)
		{
			m_oAppLogic.NastavAktivituSubjektuVeSkupine(ixsSsu, ixs, aktivita);
		}

		/// <summary>
		/// Reads, as GInt16, the value that NastavAktivituSubjektuVeSkupine sets.
		/// </summary>
		public GInt16 AktivitaSubjektuVeSkupine(GString ixsSsu, GString ixs)
		{
			return m_oAppLogic.AktivitaSubjektuVeSkupine(ixsSsu, ixs);
		}


		#endregion
	}
}
