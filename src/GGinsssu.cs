/*
 * Keeps one subject group as a single row in a DetailSkupinySubjektuDataSet and sends that row to
 * an IGGinsssu proxy to create, update or reload the group. The constructor fills the row with
 * defaults. NactiDetailSkupinySubjektu fills the dataset from the proxy, and
 * UlozDetailSkupinySubjektu creates or updates depending on m_bInitialized. When
 * AutomatickeNacteniDetailu is true, each save from the row is followed by a reload of the same
 * group. List calls and the explicit create and update overloads forward to the proxy without
 * touching the row.
 */
using System;
using System.Reflection;

using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationClient;

using Telvovio.Gin.Interface;
using System.Data;


namespace Telvovio.Gin.Client
{
	public class GGinsssu : GAppLogicClient
	{
		private IGGinsssu m_oAppLogic;

		private static Assembly ThisAssembly
		{
			get { return typeof(GGinsssu).Assembly; }
		}

		/// <summary>
		/// False means the detail row holds new defaults, so saving creates a group; true means it
		/// was loaded or saved, so saving updates it.
		/// </summary>
		protected bool m_bInitialized;

		/// <summary>
		/// Starts false, so saves do not reload unless a caller turns this on.
		/// </summary>
		private bool m_bAutomatickeNacteniDetailu;

		public bool AutomatickeNacteniDetailu
		{
			get { return m_bAutomatickeNacteniDetailu; }
			set { m_bAutomatickeNacteniDetailu = value; }
		}

		/// <summary>
		/// Vrací jedinou položku v DataSetu detailu.
		/// </summary>
		public DetailSkupinySubjektuDataSet.DetailSkupinySubjektuRow Detail
		{
			get
			{
				// The constructor's SetDefaults puts a row at index 0 before any read.
				return m_oDetailDataSet.DetailSkupinySubjektu[0];
			}
		}

		/// <summary>
		/// DataSet detailu.
		/// </summary>
		protected DetailSkupinySubjektuDataSet m_oDetailDataSet =
			new DetailSkupinySubjektuDataSet();

		public GGinsssu(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinsssu)UserProcess.CreateObject(typeof(IGGinsssu));
			// Runs after the proxy is set, so the object starts in the new-group state with one
			// default row.
			SetDefaults();
		}

		#region"SETDEFAULTS"
		public void SetDefaults()
		{
			// Clearing first keeps the table at exactly one row for Detail.
			if (m_oDetailDataSet.DetailSkupinySubjektu.Rows.Count != 0)
				m_oDetailDataSet.DetailSkupinySubjektu.Rows.Clear();

			// Left off after the row is added; SetDefaults never turns it back on.
			m_oDetailDataSet.EnforceConstraints = false;

			// Apart from the session's IxsFun and IxsZmp, the defaults are constants or Null
			// values.
			m_oDetailDataSet.DetailSkupinySubjektu.AddDetailSkupinySubjektuRow(
				GString.Null,
				new GInt16(100),
				new GInt16(10),
				new GInt16(0),
				UserProcess.SessionInfo.IxsFun,
				UserProcess.SessionInfo.IxsZmp,
				GString.Null,
				GString.Null,
				GString.Null,
				GDateTime.Null,
				GString.Null);

			// Resetting makes the next UlozDetailSkupinySubjektu create rather than update.
			if (m_bInitialized == true)
				m_bInitialized = false;

			// Marks the default row as unchanged, so it does not show as an added row.
			m_oDetailDataSet.DetailSkupinySubjektu[0].AcceptChanges();
		}
		#endregion

		#region (I) SKUPINY SUBJEKTŮ


		/// <summary>
		/// 
		/// </summary>
		/// <param name="filters"></param>
		/// <returns>Metoda vrací seznam skupin subjektů.</returns>
		public SeznamSkupinSubjektuDataSet SeznamSkupinSubjektu(params GFilter<FilGinsssuEnum>[] filters)
		{
			return m_oAppLogic.SeznamSkupinSubjektu(filters);
		}

		/// <summary>
		/// Metoda vrací seznam seznam skupin subjektů pouze oblíbených skupin.
		/// </summary>
		/// <param name="proSubjekt">Subjekt pro nějž se má vyhledávat</param>
		/// <param name="filters"></param>
		/// <returns></returns>
		public SeznamSkupinSubjektuDataSet SeznamOblibenychSkupinSubjektu(GString proSubjekt, params GFilter<FilGinsssuEnum>[] filters)
		{
			// Joins a pro_subjekt equality filter for proSubjekt to the caller's filters.
			return m_oAppLogic.SeznamSkupinSubjektu(JoinFilters(filters, 
				new GFilter<FilGinsssuEnum>(FilGinsssuEnum.pro_subjekt, OperatorEnum.IsEqual, proSubjekt)));
		}


		public void NactiDetailSkupinySubjektu(GString ixsSsu)
		{
			// The dataset goes by ref, so the proxy may hand back another instance, and Detail
			// then reads from that instance.
			m_oAppLogic.NactiDetailSkupinySubjektu(ixsSsu, ref m_oDetailDataSet);
			m_bInitialized = true;
		}

		public void UlozDetailSkupinySubjektu()
		{
			if (m_bInitialized == false)
			{
				// The create call sends no aktivita. Afterwards the flag turns true, so a second
				// save updates the same group.
				m_oAppLogic.ZalozeniSkupinySubjektu(
					Detail.ixs_ssu,
					Detail.priz_ssu,
					Detail.typ_ssu,
					Detail.zkratka,
					Detail.nazev,
					Detail.poznamka);
				m_bInitialized = true;
			}
			else
			{
				m_oAppLogic.OpravaSkupinySubjektu(
					Detail.ixs_ssu,
					Detail.priz_ssu,
					Detail.typ_ssu,
					Detail.zkratka,
					Detail.nazev,
					Detail.poznamka,
					Detail.aktivita);
			}

			if (AutomatickeNacteniDetailu)
			{
				// Reloads by the ixs_ssu held in the row, so that value must identify the group
				// just saved.
				NactiDetailSkupinySubjektu(Detail.ixs_ssu);
			}
		}

		public void ZalozeniSkupinySubjektu(
			GString ixsSsu,
			GInt16 prizSsu,
			GInt16 typSsu,
			GString zkratka,
			GString nazev,
			GString poznamka)
		{
			m_oAppLogic.ZalozeniSkupinySubjektu(
				ixsSsu, 
				prizSsu, 
				typSsu, 
				zkratka, 
				nazev, 
				poznamka);
		}

		public void OpravaSkupinySubjektu(
			GString ixsSsu,
			GInt16 prizSsu,
			GInt16 typSsu,
			GString zkratka,
			GString nazev,
			GString poznamka,
			GInt16 aktivita)
		{
			  m_oAppLogic.OpravaSkupinySubjektu(
				ixsSsu,
				prizSsu,
				typSsu,
				zkratka,
				nazev,
				poznamka,
				aktivita);
		}

		/// <summary>
		/// Oprava detailu skupiny subjektu
		/// </summary>
		public void OpravaSkupinySubjektu()
		{
			if (m_bInitialized == false)
			{
				// Unlike UlozDetailSkupinySubjektu, this overload refuses to run before a load or
				// save.
				throw new GException(23200022, ThisAssembly);
			}

			m_oAppLogic.OpravaSkupinySubjektu(
				Detail.ixs_ssu,
				Detail.priz_ssu,
				Detail.typ_ssu,
				Detail.zkratka,
				Detail.nazev,
				Detail.poznamka,
				Detail.aktivita);

			if (AutomatickeNacteniDetailu)
			{
				NactiDetailSkupinySubjektu(Detail.ixs_ssu);
			}
		}

		public GString GenerujIxsSsu()
		{
			return m_oAppLogic.GenerujIxsSsu();
		}



		#endregion


	}
}
