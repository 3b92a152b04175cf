/*
 * Reads agenda type details, either one row by type code or the whole table, by forwarding to an
 * IGGinctag implementation created once from the user process.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
/// <summary>
/// Marked obsolete with a message that points callers to a class in ControlsLogic, and it still
/// forwards calls as before.
/// </summary>
[System.Obsolete("Použít třídu z ControlsLogic")]
public class GGinctag : GAppLogicClient
	{
		private readonly IGGinctag m_oAppLogic;


        public GGinctag(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinctag)UserProcess.CreateObject(typeof(IGGinctag));
		}

       /// <summary>Detailní informace o typu agendy</summary>
        public DetailTypuAgendyDataSet.DetailTypuAgendyRow DetailTypuAgendy(GInt16 typAg)
        {
            return m_oAppLogic.DetailTypuAgendy(typAg);
        }

       /// <summary>Načte všechny typy agend v systému</summary>
        public DetailTypuAgendyDataSet.DetailTypuAgendyDataTable GetData()
        {
            return m_oAppLogic.GetData();
        }
	}
}
