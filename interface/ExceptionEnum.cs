/*
 * Message numbers for the module's exceptions. Each member is bound to a fixed number, so
 * reordering the members changes no value.
 */
namespace Telvovio.Gin.Interface
{
    /// <summary>Čísla zpráv výjimek modulu.</summary>
    public enum ExceptionEnum
    {
        GMaskaIsNotInitialized = 23200003,
        GRozdelovnikIsNotInitialized = 23200020,
        GWebServiceError = 23200034,
        GWebServiceCommunicationError = 23200035
    }
}
