/*
 * Passes the listing and filling of a chart's scale segments to an IGGindgrt logic object created
 * once in the constructor; no logic runs on this side.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
	/// <summary>
	/// Grafy - Používané úseky meřítka
	/// </summary>
	public class GGindgrt : GAppLogicClient, IGGindgrt, IGAppLogic, IGObject
	{
		private IGGindgrt m_oAppLogic;
		public GGindgrt(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGindgrt)UserProcess.CreateObject(typeof(IGGindgrt));
		}

		public GGrafyDS.GindgrtDataTable SeznamUseku(GString ixsGrt, params GFilter<GGrafyDS.ColGindgrt>[] filtry)
		{
			return m_oAppLogic.SeznamUseku(ixsGrt, filtry);
		}

		/// <summary>
		/// Takes only the key and returns nothing, so callers read the filled segments back through
		/// SeznamUseku.
		/// </summary>
		public void NaplnitUsekyMeritka(GString ixsGrt)
		{
			m_oAppLogic.NaplnitUsekyMeritka(ixsGrt);
		}

	}
}
