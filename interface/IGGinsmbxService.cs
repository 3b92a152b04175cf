/*
 * Declares a service read of certificate login data, carried in the generic GServiceReadRequest
 * and GServiceReadResponse types. GGinsmbxDto has mailbox, jmeno, otisk and typ_aut, but no
 * password, unlike GGinsmbxDataSet.SeznamRow.
 */
using Telvovio.General;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.Gin.Interface
{
    /// <summary>Služba mailboxů: údaje pro přihlášení certifikátem.</summary>
    public interface IGGinsmbxService
    {
        GServiceReadResponse<GGinsmbxDto> GetInfoLoginCertifikatu(GServiceReadRequest<GGinsmbxDto> request);
    }

    /// <summary>Mailbox a jeho přihlašovací údaje.</summary>
    public class GGinsmbxDto : IGDto
    {
        public GString mailbox { get; set; }
        public GString jmeno { get; set; }
        public GString otisk { get; set; }
        public GInt16 typ_aut { get; set; }
    }
}
