using Telvovio.General.ApplicationClient;
using Telvovio.Gin.AppServer;
using Xunit;

// GUserProcess.Current is one per program, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>A server stand-in with an empty store, and a user logged in to it.</summary>
    internal class Prostredi
    {
        public readonly GAppServer Server = new GAppServer();
        public readonly GUserProcess Proces;

        public Prostredi()
        {
            Proces = new GUserProcess(Server, new GSessionInfo
            {
                IxsZmp = "ZMP000000001", IxsFun = "FUN000000001", IxsSu = "SU0000000001", IxsRef = "REF000000001",
                LogPorCislo = 7, LogPorCisloKon = 8
            });
        }
    }
}
