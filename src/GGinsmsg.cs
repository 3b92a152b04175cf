using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
/// <summary>
/// Client-side wrapper for messages shown to the logged-in user.
/// </summary>
public class GGinsmsg : GAppLogicClient
	{
		private IGGinsmsg m_oAppLogic;


        public GGinsmsg(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinsmsg)UserProcess.CreateObject(typeof(IGGinsmsg));
		}

       /// <summary>Vrátí zprávy k zobrazení pro aktuálně přihlášeného uživatele, s využitím zadaného URL</summary>
        public SeznamZpravDataSet SeznamZpravKZobrazeni(GString ixs_ref, GString faze, GString url, bool potvrzene)
        {
            return m_oAppLogic.SeznamZpravKZobrazeni(ixs_ref, faze, url, potvrzene);
        }

       /// <summary>Vrátí zprávy k zobrazení pro aktuálně přihlášeného uživatele</summary>
        public SeznamZpravDataSet SeznamZpravKZobrazeni(GString ixs_ref, GString faze, bool potvrzene)
        {
            // Without a URL this overload sends an empty string, not null, to the server.
            return m_oAppLogic.SeznamZpravKZobrazeni(ixs_ref, faze, new GString(""), potvrzene);
        }

       /// <summary>Potvrdí přečtení zpráv</summary>
        public void PotvrdPrecteniZprav(GString ixs_ref, params GInt32[] id_msgs)
        {
            m_oAppLogic.PotvrdPrecteniZprav(ixs_ref, id_msgs);
        }


	}
}
