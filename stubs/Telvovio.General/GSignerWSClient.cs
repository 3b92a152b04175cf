// Stand-in for the signing web service and its client: services held in memory by their URL, reached without a network.
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;

namespace Telvovio.Security.Service
{
    /// <summary>HTTP proxy, přes kterou klient ke službě přistupuje.</summary>
    public class GHTTPProxy
    {
        public GHTTPProxy(string url, string user, IPasswordSecret password, int port)
        {
            Url = url;
            User = user;
            Password = password;
            Port = port;
        }

        public string Url { get; private set; }

        public string User { get; private set; }

        public IPasswordSecret Password { get; private set; }

        public int Port { get; private set; }
    }

    /// <summary>Nastavení klienta služby podepisování.</summary>
    public class GSigningWebServiceConfig
    {
        public string Url { get; set; }

        public NetworkCredential Credentials { get; set; }

        public GHTTPProxy Proxy { get; set; }
    }

    /// <summary>
    /// Služba podepisování na jedné adrese: šablony elektronických značek, které drží, a
    /// přihlašovací údaje, které žádá (null = bez přihlášení).
    /// </summary>
    public class GSigningWebService
    {
        private static readonly Dictionary<string, GSigningWebService> s_oServices = new Dictionary<string, GSigningWebService>(StringComparer.OrdinalIgnoreCase);

        public GSigningWebService(string url, NetworkCredential credentials)
        {
            Credentials = credentials;
            Templates = new DataTable("Templates");
            Templates.Columns.Add("Id");
            Templates.Columns.Add("Name");
            lock (s_oServices)
                s_oServices[url] = this;
        }

        public NetworkCredential Credentials { get; private set; }

        public DataTable Templates { get; private set; }

        /// <summary>Služba na adrese z nastavení; neznámá adresa nebo jiné přihlašovací údaje selžou jako u skutečné služby.</summary>
        internal static GSigningWebService Connect(GSigningWebServiceConfig config)
        {
            GSigningWebService service;
            lock (s_oServices)
                if (!s_oServices.TryGetValue(config.Url ?? string.Empty, out service))
                    throw new WebException("Unable to connect to " + config.Url, WebExceptionStatus.ConnectFailure);
            if (service.Credentials != null && (config.Credentials == null || config.Credentials.UserName != service.Credentials.UserName || config.Credentials.Password != service.Credentials.Password))
                throw new WebException("The remote server returned an error: (401) Unauthorized.", WebExceptionStatus.ProtocolError);
            return service;
        }
    }

    /// <summary>Klient služby podepisování.</summary>
    public class GSignerWSClient
    {
        private readonly GSigningWebServiceConfig m_oConfig;

        public GSignerWSClient(GSigningWebServiceConfig config)
        {
            m_oConfig = config;
        }

        /// <summary>Ověří spojení se službou; vrací adresu, která odpověděla.</summary>
        public string WSPing()
        {
            GSigningWebService.Connect(m_oConfig);
            return m_oConfig.Url;
        }

        /// <summary>Šablony elektronických značek služby.</summary>
        public DataTable WSTemplatesFull(out string errMsg)
        {
            DataTable templates = GSigningWebService.Connect(m_oConfig).Templates.Copy();
            errMsg = string.Empty;
            return templates;
        }
    }
}
