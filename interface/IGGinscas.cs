/*
 * Contract returning the current date and time of the server.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Hodiny serveru.</summary>
    public interface IGGinscas
    {
        GDateTime GetServerDateTime();
    }
}
