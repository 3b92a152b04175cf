using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Společné údaje klienta a serveru.</summary>
    public interface IGGinCommon
    {
        /// <summary>Vývojový režim.</summary>
        static bool IsVyvoj { get; set; }
    }

    /// <summary>Způsob lokalizace; čísla odpovídají kultuře databáze.</summary>
    public enum TypLokalizace
    {
        Neurcena = 0
    }

    /// <summary>Údaje relace pro serializaci.</summary>
    public class GSessionInfoDto
    {
        public bool IsVyvoj { get; set; }
        public TypLokalizace TypLokalizace { get; set; }
        public GInt32 LogPorCislo { get; set; }
        public GInt32 LogPorCisloKon { get; set; }
    }
}
