/*
 * Looks up a building's name from its code by forwarding NazevBudovy to an IGGinsbud
 * implementation created once from the user process in the constructor.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
public class GGinsbud : GAppLogicClient
	{
		private readonly IGGinsbud m_oAppLogic;


        public GGinsbud(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinsbud)UserProcess.CreateObject(typeof(IGGinsbud));
		}

       /// <summary>Vrací název budovy</summary>
        public GString NazevBudovy(GString budovaKod)
        {
            return m_oAppLogic.NazevBudovy(budovaKod);
        }

	}
}
