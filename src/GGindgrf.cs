/*
 * Client-side chart definition object that passes both chart-data queries unchanged to an
 * IGGindgrf logic object, which is created through the user process in the constructor.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using System.Data;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	/// <summary>
	/// Definice grafu
	/// </summary>
	public class GGindgrf : GAppLogicClient, IGGindgrf, IGAppLogic, IGObject
	{
		private IGGindgrf m_oAppLogic;
		public GGindgrf(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGindgrf)UserProcess.CreateObject(typeof(IGGindgrf));
		}

		public GGrafyDS.GindgrfDataTable SeznamDatGrafu(GString ixsGrf, params GFilter<GGrafyDS.ColGindgrf>[] filtry)
		{
			return m_oAppLogic.SeznamDatGrafu(ixsGrf, filtry);
		}

		/// <summary>
		/// Unlike the other overload, this returns an untyped DataTable that can be grouped by a
		/// ColGindgrt column; a null groupByCol is passed on as it is.
		/// </summary>
		public DataTable SeznamDatGrafu(GString ixsGrf, GInt16 typGrf, GGrafyDS.ColGindgrt? groupByCol, params GFilter<GGrafyDS.ColGindgrt>[] filtry)
		{
			return m_oAppLogic.SeznamDatGrafu(ixsGrf, typGrf, groupByCol, filtry);
		}

	}
}
