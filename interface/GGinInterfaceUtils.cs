using System;

namespace Telvovio.Gin.Interface
{
    /// <summary>Převody hodnot smlouvy.</summary>
    public static class GGinInterfaceUtils
    {
        /// <summary>Typ masky z čísla ("30") nebo jména ("Ostatni").</summary>
        public static TypMaskyEnum GetTypMaskyEnum(string typMasky)
        {
            return (TypMaskyEnum)Enum.Parse(typeof(TypMaskyEnum), typMasky, true);
        }
    }
}
