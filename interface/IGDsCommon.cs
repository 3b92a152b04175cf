using Telvovio.Ids2.Interface.Common;

namespace Telvovio.Gin.Interface
{
    /// <summary>Nastavení spojení s ISDS.</summary>
    public interface IGDsCommon
    {
        IsdsAuthenticatonType GetIsdsVersion();

        int GetIsdsTypAut();

        string GetCertificateHash();

        /// <summary>Adresa služby typWs; jeGex volí adresu GEX, typAutorizace cestu přihlášení.</summary>
        string GetUrlWsIsds(TypWsIsds typWs, bool jeGex, int typAutorizace, bool priznak);
    }
}
