/*
 * Obtains new object IDs by forwarding GetNewId to an IGGexrdbo implementation, which is created
 * once from the user process when the client is constructed.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
public class GGexrdbo : GAppLogicClient
	{
		private readonly IGGexrdbo m_oAppLogic;


        public GGexrdbo(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGexrdbo)UserProcess.CreateObject(typeof(IGGexrdbo));
		}

       /// <summary>Vrací ID nového objektu</summary>
        public GString GetNewId()
        {
            return m_oAppLogic.GetNewId();
        }

	}
}
