using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Nastavení grafů.</summary>
    public interface IGGinsgrf
    {
        GGrafyDS.GinsgrfDataTable SeznamGrafu(params GFilter<GGrafyDS.ColGinsgrf>[] filtry);

        /// <summary>Id nového grafu.</summary>
        GString VytvoritGraf(GGrafyDS.GinsgrfRow zaznam);

        void UpravitGraf(GGrafyDS.GinsgrfRow zaznam);

        /// <summary>Spočte data grafu po úsecích jeho měřítka.</summary>
        void NaplnitDataProGraf(GString ixsGrf);
    }
}
