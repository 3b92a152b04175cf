using BasicInterfaces;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client instance třídy pro práci s 'evidencí posuzování'.
    /// </summary>
    public class GGinvpsu : GAppLogicClient
    {
        /// <summary>
        /// Created in the constructor; the only read method goes through this field.
        /// </summary>
        private IGGinvpsu m_oAppLogic;


        #region Konstruktor
        public GGinvpsu(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGinvpsu)UserProcess.CreateObject(typeof(IGGinvpsu));
        }
        #endregion //Konstruktor


        #region Metody pro read
        /// <summary>
        /// Vrací seznam doplňků spisové značky.
        /// </summary>
        /// <param name="filters">Filtry seznamu.</param>
        public SeznamDoplnkuSpisoveZnackyDataSet SeznamDoplnkuSpZn(params GFilter<ColSeznamDoplnkuSpisoveZnacky>[] filters)
        {
            // Filters are passed on unchanged; with none, the server decides which rows come back.
            return m_oAppLogic.SeznamDoplnkuSpZn(filters);
        }

        #endregion //Metody pro read

        #region Metody pro write
        #endregion //Metody pro write
    }
}
