// Stand-in for the framework's server vault: named secrets that the application server keeps.
using Telvovio.Security.Service;

namespace Telvovio.Security.Service
{
    /// <summary>Tajemství (heslo) z trezoru serveru.</summary>
    public interface IPasswordSecret
    {
        bool Exists { get; }

        string Secret { get; }
    }
}

namespace Telvovio.General.ApplicationClient
{
    /// <summary>Trezor serveru: tajemství čte ze serveru procesu.</summary>
    public class GServerVault
    {
        private readonly GUserProcess m_oUserProcess;

        internal GServerVault(GUserProcess userProcess)
        {
            m_oUserProcess = userProcess;
        }

        public IPasswordSecret GetPasswordSecret(string name)
        {
            return new GPasswordSecret(m_oUserProcess.Server.GetPasswordSecret(name, m_oUserProcess));
        }

        private class GPasswordSecret : IPasswordSecret
        {
            public GPasswordSecret(string secret)
            {
                Secret = secret;
            }

            public bool Exists
            {
                get { return Secret != null; }
            }

            public string Secret { get; private set; }
        }
    }
}
