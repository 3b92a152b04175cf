/*
 * Client wrapper around IGSignatureReasonTemplateService, which is created once in the
 * constructor. Read takes a request built on a template DTO and List takes a request built on a
 * template filter; both forward the request and return the service's typed response unchanged.
 */
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.Gin.Client
{
    public class GSignatureReasonTemplatesService : GAppLogicClient
    {
        private IGSignatureReasonTemplateService m_AppLogic;

        public GSignatureReasonTemplatesService(GUserProcess userProcess)
            : base(userProcess)
        {
            m_AppLogic = (IGSignatureReasonTemplateService)UserProcess.CreateObject(typeof(IGSignatureReasonTemplateService));
        }

        public GServiceReadResponse<GSignatureReasonTemplateDto> Read(GServiceReadRequest<GSignatureReasonTemplateDto> rq)
        {
            return m_AppLogic.Read(rq);
        }

        public GServiceListResponse<GSignatureReasonTemplateDto> List(GServiceListRequest<GSignatureReasonTemplateFilter> rq)
        {
            return m_AppLogic.List(rq);
        }
    }
}
