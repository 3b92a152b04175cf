// Stand-in for the framework's user process: the logged-in session and its link to the application server.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Telvovio.General.ApplicationClient
{
    /// <summary>The application server that a user process talks to.</summary>
    public interface IGApplicationServer
    {
        /// <summary>Logic object of the interface, found by serialization name where one is given.</summary>
        object CreateObject(string serializationName, Type type, GUserProcess userProcess);

        /// <summary>Text of a database parameter, null when it is not set.</summary>
        string GetDatabaseParameter(string name, GUserProcess userProcess);

        int DbCulture { get; }

        string GetUserSetting(GUserProcess userProcess, string key, string name);

        void SetUserSetting(GUserProcess userProcess, string key, string name, string value);

        /// <summary>Verze databáze, např. 372XXX005T08.</summary>
        string DbVersion { get; }

        /// <summary>Zkratka agendy serveru.</summary>
        string ZkrAg { get; }

        /// <summary>Typ agendy serveru.</summary>
        short TypAg { get; }

        GEkoParams GetEkoParams(GUserProcess userProcess);

        bool StoredProcedureExists(string name, GUserProcess userProcess);

        /// <summary>Tajemství trezoru serveru, null když neexistuje.</summary>
        string GetPasswordSecret(string name, GUserProcess userProcess);
    }

    /// <summary>Údaje přihlášeného uživatele.</summary>
    public class GSessionInfo
    {
        public GString IxsZmp { get; set; }
        public GString IxsFun { get; set; }
        public GString IxsSu { get; set; }
        public GString IxsRef { get; set; }
        public GInt32 LogPorCislo { get; set; }
        public GInt32 LogPorCisloKon { get; set; }
    }

    public class GApplicationInfo
    {
        public GString Faze { get; set; }
    }

    /// <summary>Konfigurace čtená ze serveru.</summary>
    public class GConfiguration
    {
        private readonly GUserProcess m_oUserProcess;

        internal GConfiguration(GUserProcess userProcess)
        {
            m_oUserProcess = userProcess;
        }

        public int DbCulture
        {
            get { return m_oUserProcess.Server.DbCulture; }
        }

        /// <summary>Hodnota databázového parametru; výchozí hodnota, když parametr není nastaven.</summary>
        public T GetDatabaseParameter<T>(string name, T defaultValue)
        {
            string value = m_oUserProcess.Server.GetDatabaseParameter(name, m_oUserProcess);
            if (value == null)
                return defaultValue;
            return (T)Convert.ChangeType(typeof(T) == typeof(string) ? value : value.Trim(), typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>Zkratka agendy.</summary>
        public string ZkrAg
        {
            get { return m_oUserProcess.Server.ZkrAg; }
        }
    }

    /// <summary>Uživatelská nastavení uložená na serveru.</summary>
    public class GUserSettings
    {
        private readonly GUserProcess m_oUserProcess;

        internal GUserSettings(GUserProcess userProcess)
        {
            m_oUserProcess = userProcess;
        }

        public string GetUserSetting(string key)
        {
            return GetUserSetting(key, string.Empty);
        }

        public string GetUserSetting(string key, GString name)
        {
            return m_oUserProcess.Server.GetUserSetting(m_oUserProcess, key, name) ?? string.Empty;
        }

        public void SetUserSetting(string key, string value)
        {
            SetUserSetting(key, string.Empty, value);
        }

        public void SetUserSetting(string key, GString name, GString value)
        {
            m_oUserProcess.Server.SetUserSetting(m_oUserProcess, key, name, value);
        }

        /// <summary>Each setting is written when it is set, so nothing is left to save.</summary>
        public void Save()
        {
        }
    }

    /// <summary>Skupiny parametrů držené po dobu procesu.</summary>
    public class GContext
    {
        private readonly Dictionary<string, Dictionary<string, object>> m_oGroups = new Dictionary<string, Dictionary<string, object>>();

        public void AddGroup(string group)
        {
            if (!m_oGroups.ContainsKey(group))
                m_oGroups.Add(group, new Dictionary<string, object>());
        }

        public void SetAddParam(string group, string name, object value)
        {
            m_oGroups[group][name] = value;
        }

        public object GetParam(string group, string name)
        {
            Dictionary<string, object> values;
            object value;
            return m_oGroups.TryGetValue(group, out values) && values.TryGetValue(name, out value) ? value : null;
        }
    }

    /// <summary>Proces přihlášeného uživatele.</summary>
    public class GUserProcess
    {
        public GUserProcess(IGApplicationServer server, GSessionInfo sessionInfo)
        {
            Server = server;
            SessionInfo = sessionInfo;
            ApplicationInfo = new GApplicationInfo();
            Configuration = new GConfiguration(this);
            UserSettings = new GUserSettings(this);
            Context = new GContext();
            Current = this;
        }

        /// <summary>Naposledy vytvořený proces.</summary>
        public static GUserProcess Current { get; private set; }

        public IGApplicationServer Server { get; private set; }

        public GSessionInfo SessionInfo { get; private set; }

        public GApplicationInfo ApplicationInfo { get; private set; }

        public GConfiguration Configuration { get; private set; }

        public GUserSettings UserSettings { get; private set; }

        public GContext Context { get; private set; }

        public object CreateObject(Type type)
        {
            return Server.CreateObject(null, type, this);
        }

        public object CreateObject(string serializationName, Type type, bool singleton)
        {
            return Server.CreateObject(serializationName, type, this);
        }

        public T CreateObject<T>() where T : class
        {
            return (T)CreateObject(typeof(T));
        }

        /// <summary>Ekonomické parametry relace, čtené ze serveru.</summary>
        public GEkoParams EkoParams
        {
            get { return Server.GetEkoParams(this); }
        }

        public GServerContext ServerContext
        {
            get { return new GServerContext(this); }
        }

        public GSharedLogic SharedLogic
        {
            get { return new GSharedLogic(this); }
        }

        /// <summary>
        /// Zda verze databáze dosahuje minima své řady: minimum se stejnou řadou (první tři znaky)
        /// a druhem (znak 9, x nebo T); řada, kterou minima neuvádějí, vyhoví, je-li novější než všechny.
        /// </summary>
        public bool TestMinDbVersion(params string[] minVersions)
        {
            string verze = Server.DbVersion;
            string[] minima = Array.FindAll(minVersions, v => string.CompareOrdinal(v, 0, verze, 0, 3) == 0 && v[9] == verze[9]);
            if (minima.Length == 0)
                return Array.TrueForAll(minVersions, v => string.CompareOrdinal(verze, 0, v, 0, 3) > 0);
            return Array.Exists(minima, v => string.CompareOrdinal(verze, v) >= 0);
        }

        public GServerVault ServerVault
        {
            get { return new GServerVault(this); }
        }
    }
}
