using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.Support.DataMessage;
using Telvovio.Support.Sign;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Thin client for the delivery-period service. The proxy is created once, in the constructor.
    /// </summary>
    public class GGindads : GAppLogicClient
    {
        public GGindads(GUserProcess userProcess) : base(userProcess)
        {
            // A direct cast, so a mismatched object throws InvalidCastException here, while the
            // object is being built.
            m_oAppLogic = (IGGindads)UserProcess.CreateObject(typeof(IGGindads));
        }

        /// <summary>
        /// uloží Open stav dodací doby a neběžných dodacích dob DS
        /// </summary>
        /// <param name="idDs">ID datové zprávy</param>
        /// <param name="periodsArray">Pole period dodací doby</param>
        public void UlozActivityStatus(GString idDs, tdbPeriodsArray periodsArray)
        {
            // Forwards the status and the periods array unchanged. Nothing is validated on the
            // client.
            m_oAppLogic.UlozActivityStatus(idDs, periodsArray);
        }

        #region - Pro lepsi praci s DataSetem -

        private IGGindads m_oAppLogic;

        /// <summary>
        /// Inicializace aplikační logiky
        /// </summary>
        protected bool l_bInitialized;

        #endregion
    }
}
