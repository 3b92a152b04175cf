/*
 * Contract that reports the activity value of a given submodel.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Číselník submodelů.</summary>
    public interface IGGincsmo
    {
        GInt16 GetSubmodelActivity(GString submodel);
    }
}
