/*
 * Forwards the lookup of the maximum secrecy level for a given original's level to an IGGincstu
 * implementation created once in the constructor, and returns its GInt16 unchanged.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
public class GGincstu : GAppLogicClient
	{
		private readonly IGGincstu m_oAppLogic;


        public GGincstu(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGincstu)UserProcess.CreateObject(typeof(IGGincstu));
		}

       /// <summary>Max. stupeň utajení dle utajovaného originálu</summary>
        public GInt16 GetMaxStupenUtajeniDleOrig(GInt16 stUtajIdOrig)
        {
            return m_oAppLogic.GetMaxStupenUtajeniDleOrig(stUtajIdOrig);
        }

	}
}
