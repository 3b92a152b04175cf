/*
 * Client wrapper that holds an IGGincsmo service created in its constructor. GetSubmodelActivity
 * passes the submodel name to that service and returns its value unchanged.
 */
using Telvovio.General.ApplicationClient;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    public sealed class GGincsmo : GAppLogicClient
    {
        private IGGincsmo m_oAppLogic;

        public GGincsmo(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGincsmo)UserProcess.CreateObject(typeof(IGGincsmo));
        }

        public GInt16 GetSubmodelActivity (GString submodel)
        {
            return m_oAppLogic.GetSubmodelActivity (submodel);
        }

    } // class GGincsmo
} // namespace Telvovio.Gin.Client
