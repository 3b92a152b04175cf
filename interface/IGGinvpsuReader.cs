/*
 * Reads the same supplements as IGGinvpsu through a request and response pair, returning
 * GGinvpsuDto objects whose five properties match SeznamDoplnkuSpisoveZnackyRow by name and type.
 */
using Telvovio.General;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.Gin.Interface
{
    /// <summary>Čtečka doplňků spisové značky (GINVPSU).</summary>
    public interface IGGinvpsuReader
    {
        GServiceListResponse<GGinvpsuDto> List(GServiceListRequest<ColSeznamDoplnkuSpisoveZnacky> request);
    }

    public class GGinvpsuDto : IGDto
    {
        public GString ixs_su { get; set; }
        public GString cj_ext { get; set; }
        public GInt16 k_v { get; set; }
        public GInt16 aktivita { get; set; }
        public GDateTime dat_zmena { get; set; }
    }
}
