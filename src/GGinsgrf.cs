/*
 * Client wrapper for chart settings that passes listing, creation, update and data filling
 * straight through to an IGGinsgrf logic object created in the constructor.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	/// <summary>
	/// Grafy - Nastavení grafu
	/// </summary>
	public class GGinsgrf : GAppLogicClient, IGGinsgrf, IGAppLogic, IGObject
	{
		private IGGinsgrf m_oAppLogic;
		public GGinsgrf(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinsgrf)UserProcess.CreateObject(typeof(IGGinsgrf));
		}

		public GGrafyDS.GinsgrfDataTable SeznamGrafu(params GFilter<GGrafyDS.ColGinsgrf>[] filtry)
		{
			return m_oAppLogic.SeznamGrafu(filtry);
		}

		/// <summary>
		/// Returns the key produced for the new chart, which is the kind of value
		/// NaplnitDataProGraf takes.
		/// </summary>
		public GString VytvoritGraf(GGrafyDS.GinsgrfRow zaznam)
		{
			return m_oAppLogic.VytvoritGraf(zaznam);
		}

		public void UpravitGraf(GGrafyDS.GinsgrfRow zaznam)
		{
			m_oAppLogic.UpravitGraf(zaznam);
		}

		public void NaplnitDataProGraf(GString ixsGrf)
		{
			m_oAppLogic.NaplnitDataProGraf(ixsGrf);
		}

	}
}
