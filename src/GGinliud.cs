using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client for data-message statistics broken down per calendar day.
    /// </summary>
    public class GGinliud : GAppLogicClient
    {
        private readonly IGGinliud m_oAppLogic;

        public GGinliud(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGinliud)UserProcess.CreateObject(typeof(IGGinliud));
        }

        /// <summary>
        /// Metoda pro vraceni rozpadu datovych zprav do jednotlivych kalendarnich dnu (do datumu 31.12.9999 - toto nesmi prijit jako parametr odDatumu).
        /// </summary>
        /// <param name="odDatumu">Datum, od ktereho se dostavaji data. (pokud se preda GDateTime.Null, preda se GDateTime.MinValue)</param>
        /// <param name="doDatumu">Datum, do ktereho se dostavaji data. (pokud se preda GDateTime.Null, preda se GDateTime.MinValue)</param>
        /// <returns>Dataset ziskanych hodnot.</returns>
        public SeznamGinliudDataSet.SeznamGinliudDataTable SeznamGinliud(GDateTime odDatumu, GDateTime doDatumu)
        {
            return m_oAppLogic.SeznamGinliud(odDatumu, doDatumu);
        }

    } // class GGinliud
} // namespace Telvovio.Gin.Client
