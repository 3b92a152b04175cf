// Stand-in for the framework's web-service client: the service object comes from the user process's application server.
namespace Telvovio.General.ApplicationClient
{
    /// <summary>Klient webových služeb aplikace.</summary>
    public class GServiceClient
    {
        private readonly GUserProcess m_oUserProcess;

        public GServiceClient(GUserProcess userProcess)
        {
            m_oUserProcess = userProcess;
        }

        /// <summary>Objekt služby rozhraní T.</summary>
        public T CreateObject<T>() where T : class
        {
            return m_oUserProcess.CreateObject<T>();
        }
    }
}
