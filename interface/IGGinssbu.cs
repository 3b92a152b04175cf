/*
 * Declares one name lookup for a building segment identified by building and segment codes.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Číselník segmentů budov.</summary>
    public interface IGGinssbu
    {
        GString NazevSegmentuBudovy(GString budovaKod, GString segmentKod);
    }
}
