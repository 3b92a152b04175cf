/*
 * Declares one name lookup for a room identified by room, building and segment codes.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Číselník místností.</summary>
    public interface IGGinsmis
    {
        GString NazevMistnosti(GString mistnostKod, GString budovaKod, GString segmentKod);
    }
}
