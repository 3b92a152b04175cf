/*
 * Reads one signature reason template or lists them through filters, as
 * GSignatureReasonTemplateDto objects with ixs_sab, nazev and duvod_txt.
 */
using Telvovio.General;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.Gin.Interface
{
    /// <summary>Šablony důvodů podpisu.</summary>
    public interface IGSignatureReasonTemplateService
    {
        GServiceReadResponse<GSignatureReasonTemplateDto> Read(GServiceReadRequest<GSignatureReasonTemplateDto> rq);

        /// <summary>
        /// Filter members are spelled Ixs_Sab and Nazev, differing in case from the DTO properties,
        /// and duvod_txt has no filter member.
        /// </summary>
        GServiceListResponse<GSignatureReasonTemplateDto> List(GServiceListRequest<GSignatureReasonTemplateFilter> rq);
    }

    /// <summary>Sloupce filtru šablon důvodů podpisu.</summary>
    public enum GSignatureReasonTemplateFilter
    {
        Ixs_Sab,
        Nazev
    }

    /// <summary>Šablona důvodu podpisu.</summary>
    public class GSignatureReasonTemplateDto : IGDto
    {
        public GString ixs_sab { get; set; }
        public GString nazev { get; set; }
        public GString duvod_txt { get; set; }
    }
}
