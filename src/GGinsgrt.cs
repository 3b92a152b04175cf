/*
 * Wraps an IGGinsgrt object that the user process creates once per instance, and forwards each
 * query to it unchanged.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    public class GGinsgrt : GAppLogicClient, IGGinsgrt
    {
        private IGGinsgrt m_oAppLogic = null;
        
        public GGinsgrt(GUserProcess userProcess) :base(userProcess)
        {
            m_oAppLogic = (IGGinsgrt)UserProcess.CreateObject(typeof (IGGinsgrt));
        }

        /// <summary>
        /// Passes the filter array through as given, so any filtering is done by the object created
        /// in the constructor.
        /// </summary>
        public GGrafyDS.GinsgrtDataTable SeznamMeritek(params GFilter<GGrafyDS.ColGinsgrt>[] filtry)
        {
            return m_oAppLogic.SeznamMeritek(filtry);
        }
    }
}
