/*
 * Contract deriving a maximum secrecy level from an original level identifier.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Číselník stupňů utajení.</summary>
    public interface IGGincstu
    {
        GInt16 GetMaxStupenUtajeniDleOrig(GInt16 stUtajIdOrig);
    }
}
