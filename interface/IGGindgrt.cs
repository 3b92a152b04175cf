using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Úseky měřítek grafů.</summary>
    public interface IGGindgrt
    {
        GGrafyDS.GindgrtDataTable SeznamUseku(GString ixsGrt, params GFilter<GGrafyDS.ColGindgrt>[] filtry);

        /// <summary>Rozdělí měřítko na úseky.</summary>
        void NaplnitUsekyMeritka(GString ixsGrt);
    }
}
