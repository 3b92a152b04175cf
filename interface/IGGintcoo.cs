using System;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Cookies relací ISDS podle mailboxu a typu.</summary>
    public interface IGGintcoo
    {
        string NactiCookieIsds(Int32 typ, GString mailbox);

        bool UlozCookieIsds(Int32 typ, GString mailbox, String cookie);
    }
}
