using System.Data;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.General;
using Telvovio.Security.Service;
using System.Net;
using System;

namespace Telvovio.Gin.Client
{
	/// <summary>
	/// Summary description for GGinSecurity.
	/// </summary>
	public class GGinSecurity: GAppLogicClient
	{
		private IGGinSecurity		m_GinSecurity = null;
		/// <summary>
		/// The log goes through the process given to the constructor.
		/// </summary>
		private GWflLog			m_Log;

		public GGinSecurity(GUserProcess userProcess)
			: base(userProcess)
		{
			m_GinSecurity = (IGGinSecurity)UserProcess.CreateObject(typeof(IGGinSecurity));
			m_Log = new GWflLog(UserProcess);
		}

		//! Test existence klice PIN v cache PFS
		/*!
		\param thumbprint - thumbprint, ktery se ma overit v PFS cache
		\return bool - true pokud existuje, false pokud nemuze existovat
		*/
		public bool IsPinCached(string thumbprint)
		{
			// The PIN cache check is done on the server side.
			return m_GinSecurity.IsPinCached(thumbprint);
		}

		//! Metoda ktera slouzi k ulozeni informaci o pristupu k uctu DatoveSchranky.
		//! Tyto jsou pote pouzity k overeni DS v dokumentech (bacKonvertZFS->GinsdoxSoap->GGinSecurity)
		/*!
		\param id602 - ID uctu v tabulce DatoveSchranky
		\param password - plaintext heslo uctu v DS
		\return void
		*/
		public void Store602AccountToCache(string id602, string password)
		{
			// Hands the plaintext password to the server cache; nothing is kept on the client.
			this.m_GinSecurity.Store602AccountToCache(id602, password);
		}

		//! Overi, zda jsou informace o pristupu k uctu DatoveSchranky ulozeny v cache.
		/*!
		\return bool - true pokud jsou ulozeny
		*/
		public bool Is602AccountCached()
		{
			return this.m_GinSecurity.Is602AccountCached();
		}

		//! Vrati temapltaty elektronickych znamek z WS
		[Obsolete("TEST POUZITI")]
		public DataTable GetTemplatestWsElZnk()
		{
            DataTable res = new DataTable();
			// With no URL configured, the method returns an empty table before any proxy or
			// credential setup.
			string wsUrl=Configuration.GetDatabaseParameter("gin_wssgn_url", "");
			m_Log.Log(null, "WsUrl: " + wsUrl);

			// Parameter value 1 selects the Windows default credentials; any other value uses the
			// configured user and the vault password.
			bool typOvereni = (Configuration.GetDatabaseParameter("gin_wssgn_typau", 0) == 1);
			if (wsUrl.Trim().Length == 0 )
				return res;

			GHTTPProxy proxyHTTP = GetGorProxyWsElZn();

			NetworkCredential ic;

			if (typOvereni == false)
			{
				//opravneni v IIS
				string wsUser = Configuration.GetDatabaseParameter("gin_wssgn_user", "");
				m_Log.Log(null, "WsUser: " + wsUser);
				// A missing or non-existent vault secret becomes an empty password; only the
				// existence flag is logged, never the secret.
				IPasswordSecret wsPsw = UserProcess.ServerVault.GetPasswordSecret("gin_wssgn_psw");
				m_Log.Log(null, "WsPsw: " + (wsPsw != null? wsPsw.Exists.ToString():""));
				ic = new NetworkCredential(wsUser, wsPsw != null && wsPsw.Exists ? wsPsw.Secret : "");
			} 
			else
			{
				ic = CredentialCache.DefaultNetworkCredentials;
			}
			// The proxy is null when no proxy URL is configured.
			GSignerWSClient client = new GSignerWSClient(new GSigningWebServiceConfig() {
					Url         = wsUrl,
					Credentials = ic, 
					Proxy       = proxyHTTP
				} );

			try
			{
                m_Log.Log(null, "Volam WsPing s Expect100Continue: " + ServicePointManager.Expect100Continue.ToString());
                // The ping runs first, so a connection failure is raised before the templates are
                // requested.
                string s = client.WSPing();
                m_Log.Log(null, "Volam WsPing HOTOVO: " + s);

                string errMsg;
                m_Log.Log(null, "Volam WSTemplatesFull");
				// errMsg is only logged; a non-empty error message does not cause an exception.
				res = client.WSTemplatesFull(out errMsg);
                m_Log.Log(null, "Volam WSTemplatesFull HOTOVO");

                m_Log.Log(null, "WSTemplatesFull errMsg: " + errMsg);
                
                // A null response becomes an empty table, so callers always receive a table.
                if (res == null)
                    res = new DataTable();
			}
			catch(Exception e)
			{
                m_Log.Log(null, "Chyba: " + e.Message);
                // Any failure, including in the ping, is wrapped as a web-service communication
                // error with the original exception kept as the inner exception.
                throw new GException(ExceptionEnum.GWebServiceError, ExceptionEnum.GWebServiceCommunicationError, e);
			}

			return res;
		}

		//! nacteni parametru pro HTTP proxy
		/*!
		\return GHTTPProxy
		*/
		private GHTTPProxy GetGorProxyWsElZn()
		{
			//proxy
			string proxyUrl = Configuration.GetDatabaseParameter("gin_wssgn_pxurl", "").Trim();
			string proxyUser = Configuration.GetDatabaseParameter("gin_wssgn_pxusr", "").Trim();
			IPasswordSecret proxyPsw = UserProcess.ServerVault.GetPasswordSecret("gin_wssgn_pxpsw");
			int proxyPort = Configuration.GetDatabaseParameter("gin_wssgn_pxpor", 0);

			// An empty proxy URL means no proxy is used, even when a user, password or port is
			// configured.
			if (proxyUrl.Equals(string.Empty))
				return null;

			m_Log.Log(null, "--- Pouziva se WEBPROXY ---");
			m_Log.Log(null, "WebProxy Url: " + proxyUrl);
			m_Log.Log(null, "WebProxy User: " + proxyUser);
			// Only whether the password exists is logged, not its value.
			m_Log.Log(null, "WebProxy Psw: " + (proxyPsw != null ? proxyPsw.Exists.ToString():""));
			m_Log.Log(null, "WebProxy Port: "+ proxyPort.ToString());

			return new GHTTPProxy(proxyUrl, proxyUser, proxyPsw, proxyPort);
		}
	}
}
