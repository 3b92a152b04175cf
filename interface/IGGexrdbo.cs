/*
 * Contract for obtaining a fresh identifier string for a new object.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Identifikátory nových objektů.</summary>
    public interface IGGexrdbo
    {
        GString GetNewId();
    }
}
