/*
 * Declares graph settings operations on GGrafyDS rows: a filtered list, creation that returns a
 * GString identifier, update, and filling the data of one graph by ixsGrf.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Nastavení grafů.</summary>
    public interface IGGinsgrf
    {
        GGrafyDS.GinsgrfDataTable SeznamGrafu(params GFilter<GGrafyDS.ColGinsgrf>[] filtry);

        GString VytvoritGraf(GGrafyDS.GinsgrfRow zaznam);

        void UpravitGraf(GGrafyDS.GinsgrfRow zaznam);

        void NaplnitDataProGraf(GString ixsGrf);
    }
}
