/*
 * Obtains an IGGinsurd app-logic object from the user process and forwards NactiUrl to it; the
 * bool result and both out values come straight from that object.
 */
using BasicInterfaces;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    public class GGinsurd : GAppLogicClient
    {
        private IGGinsurd m_oAppLogic;

        public GGinsurd(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGinsurd)UserProcess.CreateObject(typeof(IGGinsurd));
        }

        public bool NactiUrl(out GString url, out GString nazev)
        {
            return m_oAppLogic.NactiUrl(out url, out nazev);
        }
    }
}
