/*
 * Declares one read of graph scale rows from GGrafyDS, filtered by ColGinsgrt columns.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Měřítka grafů.</summary>
    public interface IGGinsgrt
    {
        GGrafyDS.GinsgrtDataTable SeznamMeritek(params GFilter<GGrafyDS.ColGinsgrt>[] filtry);
    }
}
