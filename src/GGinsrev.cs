/*
 * A thin client wrapper over an IGGinsrev app-logic object, created through the user process.
 */
namespace Telvovio.Gin.Client
{
    using Telvovio.Gin.Interface;
    using Telvovio.General;
    using Telvovio.General.ApplicationClient;
    
    public class GGinsrev : GAppLogicClient
    {
        private IGGinsrev m_oAppLogic;

        public GGinsrev(GUserProcess userProcess) : 
                base(userProcess)
        {
            this.m_oAppLogic = ((IGGinsrev)(base.UserProcess.CreateObject(typeof(IGGinsrev))));
        }

        /// <summary>
        /// Unwraps the returned dataset and gives callers only its SeznamRevizi table; with no
        /// filters, an empty array is passed.
        /// </summary>
        public SeznamReviziDataSet.SeznamReviziDataTable SeznamRevizi(params GFilter<FilGinsrev>[] filters)
        {
            return this.m_oAppLogic.SeznamRevizi(filters).SeznamRevizi;
        }
    }
}
