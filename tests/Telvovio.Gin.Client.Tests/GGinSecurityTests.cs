/*
 * Tests GGinSecurity. Two caches are kept for the process: PIN fingerprints and the 602 account.
 * GetTemplatestWsElZnk reads the signing service's URL, user and proxy from GINTCFG and the
 * password from SERVERVAULT, then asks a GSigningWebService for its templates. Service failures
 * come back as GException carrying the WebException, and a missing URL yields an empty table plus
 * a log row.
 */
using System.Data;
using System.Linq;
using System.Net;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Telvovio.Security.Service;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>PIN and data-box account caches, the signing web service's templates.</summary>
    public class GGinSecurityTests
    {
        private readonly Prostredi p = new Prostredi();

        /// <summary>
        /// Adds one GINTCFG row; the parameter name selects which setting it is.
        /// </summary>
        private void Parametr(string parametr, string config)
        {
            p.Server.AddRow("GINTCFG", new { parametr, config });
        }

        [Fact]
        public void CachePinAUctu602_ProUzivateleRelace()
        {
            p.Server.AddRow("CACHE_PIN", new { ixs_zmp = "ZMP000000001", otisk = "AB12" });
            p.Server.AddRow("CACHE_PIN", new { ixs_zmp = "ZMP000000002", otisk = "CD34" });
            GGinSecurity security = new GGinSecurity(p.Proces);
            // Only the fingerprint stored for ZMP000000001 counts, and it matches in any letter
            // case ("ab12" finds "AB12"). "CD34" is stored under another ZMP, so it is not treated
            // as cached.
            Assert.True(security.IsPinCached("ab12"));
            Assert.False(security.IsPinCached("CD34"));
            Assert.False(security.Is602AccountCached());
            security.Store602AccountToCache("U602-17", "heslo");
            Assert.True(security.Is602AccountCached());
        }

        [Fact]
        public void GetTemplatestWsElZnk_SablonySluzbySPrihlasenimZTrezoru()
        {
            // The service is created with the same URL and credentials that the configuration
            // below points to; the templates added to it are what the client should receive.
            GSigningWebService sluzba = new GSigningWebService("https://podpis.test/ws/sablony", new NetworkCredential("ws", "tajne"));
            sluzba.Templates.Rows.Add("ZN1", "Razítko úřadu");
            sluzba.Templates.Rows.Add("ZN2", "Razítko podatelny");
            Parametr("gin_wssgn_url", "https://podpis.test/ws/sablony");
            Parametr("gin_wssgn_user", "ws");
            Parametr("gin_wssgn_pxurl", "proxy.test");
            // The password is not a GINTCFG parameter. It is taken from the vault row named
            // gin_wssgn_psw.
            p.Server.AddRow("SERVERVAULT", new { nazev = "gin_wssgn_psw", heslo = "tajne" });

            DataTable sablony = new GGinSecurity(p.Proces).GetTemplatestWsElZnk();
            Assert.Equal(new[] { "Razítko úřadu", "Razítko podatelny" }, sablony.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
        }

        [Fact]
        public void GetTemplatestWsElZnk_SelhaniSluzbyJakoGException()
        {
            new GSigningWebService("https://podpis.test/ws/heslo", new NetworkCredential("ws", "tajne"));
            Parametr("gin_wssgn_user", "ws");
            Parametr("gin_wssgn_url", "https://podpis.test/ws/heslo");
            // The vault holds no password, so the service rejects the call with a ProtocolError.
            // The resulting GException has LogId GWebServiceError and MsgId
            // GWebServiceCommunicationError.
            GException bezHesla = Assert.Throws<GException>(() => new GGinSecurity(p.Proces).GetTemplatestWsElZnk());
            // Rows[1] is the gin_wssgn_url row added second. Pointing it at an address no service
            // listens on gives ConnectFailure instead.
            p.Server.Table("GINTCFG").Rows[1]["config"] = "https://podpis.test/ws/nikde";
            GException neznamaUrl = Assert.Throws<GException>(() => new GGinSecurity(p.Proces).GetTemplatestWsElZnk());

            Assert.Equal(((int)ExceptionEnum.GWebServiceError, (int)ExceptionEnum.GWebServiceCommunicationError), (bezHesla.LogId, bezHesla.MsgId));
            Assert.Equal(WebExceptionStatus.ProtocolError, Assert.IsType<WebException>(bezHesla.InnerException).Status);
            Assert.Equal(WebExceptionStatus.ConnectFailure, Assert.IsType<WebException>(neznamaUrl.InnerException).Status);
        }

        [Fact]
        public void BezUrlPrazdnaTabulka_LogNaServerProcesuZKonstruktoru()
        {
            // The second Prostredi is created before the call. It gets no log row, which shows the
            // message goes to the server of the process given to the GGinSecurity constructor.
            Prostredi novejsi = new Prostredi();
            DataTable sablony = new GGinSecurity(p.Proces).GetTemplatestWsElZnk();
            // Without a URL the result has neither columns nor rows, and "WsUrl: " with an empty
            // value is logged.
            Assert.Equal(0, sablony.Columns.Count + sablony.Rows.Count);
            Assert.Contains(p.Server.Table("WFLLOG").Rows.Cast<DataRow>(), r => (string)r["zprava"] == "WsUrl: ");
            Assert.Equal(0, novejsi.Server.Table("WFLLOG").Rows.Count);
        }
    }
}
