/*
 * Reports a phase's activity by forwarding AktivitaFaze to an IGGincfaz implementation created
 * once from the user process, and returns its GInt16 result without interpreting it.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
public class GGincfaz : GAppLogicClient
	{
		private readonly IGGincfaz m_oAppLogic;


        public GGincfaz(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGincfaz)UserProcess.CreateObject(typeof(IGGincfaz));
		}

        /// <summary>
        /// Zjistí aktivitu roviny
        /// </summary>
        public GInt16 AktivitaFaze(GString faze)
        {
            return m_oAppLogic.AktivitaFaze(faze);
        }

	}
}
