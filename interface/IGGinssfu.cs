/*
 * Declares lookups over function groups: a name and an existence check by ixsSfu, and the
 * functions in the groups allowed for a given function. That last lookup comes in two forms, a
 * GIxsAndName array or a List of GIxsAndNameDto.
 */
using System.Collections.Generic;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Skupiny funkcí.</summary>
    public interface IGGinssfu
    {
        GString NazevSkupinyFunkci(GString ixsSfu);

        GIxsAndName[] FunkceVPovolenychSkupinachProFunkci(GString ixsFun);

        /// <summary>
        /// Same lookup as FunkceVPovolenychSkupinachProFunkci, but returns a List of
        /// GIxsAndNameDto.
        /// </summary>
        List<GIxsAndNameDto> FunkceVPovolenychSkupinachProFunkci2(GString ixsFun);

        bool ExistujeSkupinaFunkci(GString ixsSfu);
    }

    /// <summary>Identifikátor se jménem pro přenos.</summary>
    public class GIxsAndNameDto
    {
        /// <summary>
        /// Ixs and Name are plain settable auto-properties with no checks.
        /// </summary>
        public GString Ixs { get; set; }

        public GString Name { get; set; }
    }
}
