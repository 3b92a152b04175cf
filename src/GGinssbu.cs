/*
 * A thin client wrapper over an IGGinssbu app-logic object that holds no state of its own.
 */
namespace Telvovio.Gin.Client
{
    using Telvovio.Gin.Interface;
    using Telvovio.General;
    using Telvovio.General.ApplicationClient;
    
    public class GGinssbu : GAppLogicClient
    {
        private IGGinssbu m_oAppLogic;

        public GGinssbu(GUserProcess userProcess) : 
                base(userProcess)
        {
            this.m_oAppLogic = ((IGGinssbu)(base.UserProcess.CreateObject(typeof(IGGinssbu))));
        }

        /// <summary>
        /// Forwards both codes unchanged and returns the GString result from the app logic.
        /// </summary>
        public GString NazevSegmentuBudovy(GString budovaKod, GString segmentKod)
        {
            return this.m_oAppLogic.NazevSegmentuBudovy(budovaKod, segmentKod);
        }
    }
}
