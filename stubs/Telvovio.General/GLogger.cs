// Stand-in for the framework's logging: debug lines go to System.Diagnostics.Trace.
using System.Diagnostics;

namespace Telvovio.General
{
    /// <summary>Zapisovač logu.</summary>
    public interface IGLogger
    {
        void Debug(string message);
    }

    public static class GLogManager
    {
        /// <summary>Zapisovač pro volající třídu.</summary>
        public static IGLogger CurrentClassLogger()
        {
            return new GTraceLogger();
        }

        private class GTraceLogger : IGLogger
        {
            public void Debug(string message)
            {
                Trace.WriteLine(message, "Debug");
            }
        }
    }

    public static class GLoggerExtensions
    {
        /// <summary>Zapíše řádek složený z formátu a argumentů.</summary>
        public static void Debug(this IGLogger log, string format, params object[] args)
        {
            log.Debug(string.Format(format, args));
        }
    }
}
