/*
 * Contract returning a building's name for its building code.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Číselník budov.</summary>
    public interface IGGinsbud
    {
        GString NazevBudovy(GString budovaKod);
    }
}
