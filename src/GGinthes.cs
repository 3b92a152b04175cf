using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using System.Data;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client for the ESU link queries. Every call is forwarded unchanged to server logic.
    /// </summary>
    public class GGinthes : GAppLogicClient
    {
        private IGGinthes m_oAppLogic;

        public GGinthes(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGinthes)UserProcess.CreateObject(typeof(IGGinthes));
        }

        /// <summary>
        /// Metoda pro zjisteni navazanosti Esu v GIN aplikaci.
        /// </summary>
        /// <param name="ixsEsu">Identifikator ESU</param>
        /// <param name="rezim">Rezim zjisteni vazeb = 1 - jen TELVOVIO interni ESU, 2 - jen ESU vazane na problemy, 3 = i TELVOVIO interni ESU i ESU vazane na problemy</param>
        /// <returns>Pocet navazani</returns>
        public GInt32 ZjistiVazby(GString ixsEsu, GInt16 rezim)
        {
            return m_oAppLogic.ZjistiVazby(ixsEsu, rezim);
        }

        /// <summary>
        /// Metoda pro vraceni seznamu Esu vazanych pres ginthes na zvoleny Esu.
        /// </summary>
        /// <param name="ixsEsu">Identifikator ESU</param>
        /// <returns></returns>
        public GGinthesDataSet.SeznamDataTable Seznam(GString ixsEsu)
        {
            return m_oAppLogic.Seznam(ixsEsu);
        }

        /// <summary>
        /// Returns an untyped DataTable, unlike the typed tables the other methods return.
        /// </summary>
        public DataTable SeznamVsechNepouzitychEsu()
        {
            return m_oAppLogic.SeznamVsechNepouzitychEsu();
        }

    } // class GGinthes
} // namespace Telvovio.Gin.Client
