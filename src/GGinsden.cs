/*
 * Finds the default document type for a journal by forwarding DefaultTypDokumentuProDenik to an
 * IGGinsden implementation created once from the user process, and passes the GString result back
 * unchanged.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
public class GGinsden : GAppLogicClient
	{
		private IGGinsden m_oAppLogic;


		public GGinsden(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinsden)UserProcess.CreateObject(typeof(IGGinsden));
		}

       /// <summary>
        /// Zjišťuje výchozí hodnotu typu dokumentu pro deník
        /// </summary>
        public GString DefaultTypDokumentuProDenik(GString ixsDen)
        {
            return m_oAppLogic.DefaultTypDokumentuProDenik(ixsDen);
        }

	}
}
