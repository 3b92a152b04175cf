// Stand-in for the framework's server side of a session: its context and the shared logic.
namespace Telvovio.General.ApplicationClient
{
    /// <summary>Kontext relace na serveru.</summary>
    public class GServerContext
    {
        internal GServerContext(GUserProcess userProcess)
        {
            SessionInfo = new GServerSessionInfo { TypAg = userProcess.Server.TypAg };
        }

        public GServerSessionInfo SessionInfo { get; private set; }
    }

    public class GServerSessionInfo
    {
        public GInt16 TypAg { get; set; }
    }

    /// <summary>Společná logika serveru.</summary>
    public class GSharedLogic
    {
        private readonly GUserProcess m_oUserProcess;

        internal GSharedLogic(GUserProcess userProcess)
        {
            m_oUserProcess = userProcess;
        }

        /// <summary>Zda databáze má uloženou proceduru daného jména.</summary>
        public bool StoredProcedureExists(string name)
        {
            return m_oUserProcess.Server.StoredProcedureExists(name, m_oUserProcess);
        }
    }
}
