/*
 * Contract returning the default document type for a given journal.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Deníky.</summary>
    public interface IGGinsden
    {
        GString DefaultTypDokumentuProDenik(GString ixsDen);
    }
}
