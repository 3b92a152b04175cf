using BasicInterfaces;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client instance třídy pro wfl
    /// </summary>
    public class GWfldkou : GAppLogicClient
    {
        /// <summary>
        /// Created in the constructor; every call goes straight to the server.
        /// </summary>
        private IGWfldkou m_oAppLogic;

        #region Ctor
        public GWfldkou(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGWfldkou)UserProcess.CreateObject(typeof(IGWfldkou));
        }
        #endregion //Ctor

        /// <summary>
        /// Vrátí informace o řádcích v WFLDKOU.
        /// </summary>
        /// <param name="filters">Možnost bližšího filtrování prvků.</param>
        public GWfldkouDataSet.SeznamDataTable Seznam(params GFilter<FilterWfldkou>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }

        /// <summary>
        /// Sends a single row to the server to save; the server decides what happens to it.
        /// </summary>
        public void Uloz(GWfldkouDataSet.SeznamRow row)
        {
            m_oAppLogic.Uloz(row);
        }
    }
}
