using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client for the list of organisational units. Filters go to server logic unchanged.
    /// </summary>
    public class GGinsorj : GAppLogicClient
    {
        private readonly IGGinsorj m_oAppLogic;

        public GGinsorj (GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGinsorj)UserProcess.CreateObject(typeof(IGGinsorj));
        }

        /// <summary>
        /// Metoda pro zobrazeni seznamu jednotlivych radku agendy.
        /// </summary>
        /// <param name="filtry">Vybrane radky z agendy</param>
        /// <returns>Dataset ziskanych hodnot.</returns>
        public SeznamOrjDataSet SeznamOrj(params GFilter<FilGinsorj>[] filtry)
        {
            // With no filters, an empty array is passed.
            return m_oAppLogic.SeznamOrj(filtry);
        }
    } // class GGinsorj
} // namespace Telvovio.Gin.Client
