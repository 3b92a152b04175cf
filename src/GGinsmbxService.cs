/*
 * Connector to a web service for work with data boxes. Two service interfaces are each created
 * through a new GServiceClient on first property access and then cached in their fields.
 * GetInfoLoginCertifikatu wraps a mailbox identifier in a read request and unwraps the Data of the
 * response.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client

{
	/// <summary>
	/// Konektor WS pro práci z digitálními schránkami
	/// </summary>
	public class GGinsmbxService : GAppLogicClient
    {
        private IGGinsmbxService m_GinsmbxServiceAppLogic;

        private IGGindmbxService m_GindmbxServiceAppLogic;    

        /// <summary>
        /// Created on first access rather than in the constructor, so building this object creates
        /// no service client.
        /// </summary>
        public IGGinsmbxService GinsmbxServiceAppLogic
        {
            get 
            {
                if (m_GinsmbxServiceAppLogic == null)
                {
                    m_GinsmbxServiceAppLogic = new GServiceClient(UserProcess).CreateObject<IGGinsmbxService>();
                }
                return m_GinsmbxServiceAppLogic; 
            }
        }

        public IGGindmbxService GindmbxServiceAppLogic
        {
            get
            {
                if (m_GindmbxServiceAppLogic == null)
                {
                    m_GindmbxServiceAppLogic = new GServiceClient(UserProcess).CreateObject<IGGindmbxService>();
                }
                return m_GindmbxServiceAppLogic;
            }
        }

		public GGinsmbxService(GUserProcess userProcess) : base(userProcess)
		{
		}

        /// <summary>
        /// Only the mailbox field of the request DTO is filled in. The caller gets the response's
        /// Data object rather than the whole response.
        /// </summary>
        public GGinsmbxDto GetInfoLoginCertifikatu(GString _mailbox)
        {
            return GinsmbxServiceAppLogic.GetInfoLoginCertifikatu(new GServiceReadRequest<GGinsmbxDto>()
            {
                Data = new GGinsmbxDto(){mailbox = _mailbox}
            }).Data;
        }
    }
}
