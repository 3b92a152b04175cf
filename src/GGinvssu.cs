/*
 * Forwards group-to-subject link calls to an IGGinvssu proxy created from the user process.
 */
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationClient;

using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	public class GGinvssu : GAppLogicClient
	{
		private readonly IGGinvssu m_oAppLogic;

		public GGinvssu(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinvssu)UserProcess.CreateObject(typeof(IGGinvssu));
		}



		#region METODY U SKUPIN SUBJEKTU


		public void PridejVazbuSkupinyNaSubjekt(GString ixsSsu, GString ixs, TypSubjektuEnum typ, GInt16 vztahSsu, GString poznamka)
		{
			m_oAppLogic.PridejVazbuSkupinyNaSubjekt(ixsSsu, ixs, typ, vztahSsu, poznamka);
		}


		/// <summary>
		/// Přidá skupinu do oblíbených skupin dané funkce.
		/// </summary>
		/// <param name="ixsSsu"></param>
		/// <param name="ixsFun"></param>
		public void PridejSkupinuKOblibenymSkupinamFunkce(GString ixsSsu, GString ixsFun)
		{
			// Uses the same proxy call as PridejVazbuSkupinyNaSubjekt. It passes ixsFun as the
			// subject, TypSubjektuEnum.Objekt_Modulu as its type, 10 as vztahSsu and new
			// GString(254) as poznamka.
			m_oAppLogic.PridejVazbuSkupinyNaSubjekt(ixsSsu, ixsFun, TypSubjektuEnum.Objekt_Modulu, new GInt16(10), new GString(254));
		}


		public void NastavAktivituVazbySkupinyNaSubjekt(GString ixsSsu, GString ixs, GInt16 aktivita)
		{
			// The link is keyed by ixsSsu and ixs, as in AktivitaVazbySkupinyNaSubjekt, which
			// reads the value set here.
			m_oAppLogic.NastavAktivituVazbySkupinyNaSubjekt(ixsSsu, ixs, aktivita);
		}


		public GInt16 AktivitaVazbySkupinyNaSubjekt(GString ixsSsu, GString ixs)
		{
			return m_oAppLogic.AktivitaVazbySkupinyNaSubjekt(ixsSsu, ixs);
		}



		#endregion
	}
}
