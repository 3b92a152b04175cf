/*
 * Declares filtered listing of a scale's segments and filling in a scale's segments.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Úseky měřítek grafů.</summary>
    public interface IGGindgrt
    {
        GGrafyDS.GindgrtDataTable SeznamUseku(GString ixsGrt, params GFilter<GGrafyDS.ColGindgrt>[] filtry);

        void NaplnitUsekyMeritka(GString ixsGrt);
    }
}
