/*
 * Contract that reports the activity value of a given phase.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Číselník fází (rovin).</summary>
    public interface IGGincfaz
    {
        GInt16 AktivitaFaze(GString faze);
    }
}
