/*
 * Gets the date and time by forwarding to an IGGinscas implementation created once from the user
 * process, so the value comes from the server and not from the local clock.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
public class GGinscas : GAppLogicClient
	{
		private IGGinscas m_oAppLogic;


        public GGinscas(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinscas)UserProcess.CreateObject(typeof(IGGinscas));
		}

       /// <summary>Vrací datum a čas serveru</summary>
        public GDateTime GetServerDateTime()
        {
            return m_oAppLogic.GetServerDateTime();
        }

	}
}
