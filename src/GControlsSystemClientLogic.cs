/*
 * Gives client code access to controls results through a server-side controls system object that
 * is created lazily on first use and then reused for the lifetime of this instance. Each public
 * method passes its filters, row or key unchanged to that object and returns its result, so
 * filtering, counting, accepting single rows and reading history all happen behind the
 * IGControlsSystem interface.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using System.Reflection;
using static Telvovio.Gin.Interface.GControlsSystemCommon;

namespace Telvovio.Gin.Client
{
    public class GControlsSystemClientLogic : GAppLogicClient, IGObject
    {
        private IGControlsSystem m_oControlsSystem;

        private static Assembly ThisAssembly
        {
            get
            {
                return typeof(GControlsSystemClientLogic).Assembly;
            }
        }

        /// <summary>
        /// On first access the object is requested from the user process by its serialization name.
        /// If the request yields null, or an object that does not implement IGControlsSystem, the
        /// as cast gives null and a GException is thrown, so the forwarding methods never call
        /// through a null reference.
        /// </summary>
        private IGControlsSystem ControlsSystem
        {
            get
            {
                if (m_oControlsSystem == null)
                {
                    m_oControlsSystem = UserProcess.CreateObject(GControlsSystemCommon.ControlsSystemSerializationName, typeof(IGControlsSystem), true) as IGControlsSystem;
                    if (m_oControlsSystem == null)
                    {
                        throw new GException(23200033, ThisAssembly);
                    }
                }
                return m_oControlsSystem;
            }
        }

        public GControlsSystemClientLogic(GUserProcess userProcess)
            : base(userProcess)
        {
        }

        public GControlsSystemDataSet.ControlsResultsDataTable GetControlsResults (params GFilter<GControlsResultsFilter>[] filters)
        {
            return ControlsSystem.GetControlsResults(filters);
        }

        public int GetControlsResultsCount(params GFilter<GControlsResultsFilter>[] filters)
        {
            return ControlsSystem.GetControlsResultsCount(filters);
        }

        public void AcceptControlsResults(GControlsSystemDataSet.ControlsResultsRow row)
        {
            ControlsSystem.AcceptControlsResults(row);
        }

        public GControlsSystemDataSet.ControlsResultsRow GetControlsResult(GInt32 porCisDkon)
        {
            return ControlsSystem.GetControlsResult(porCisDkon);
        }

        public GControlsSystemDataSet.ControlsResultsDataTable GetControlsHistory(params GFilter<GControlsResultsFilter>[] filters)
        {
            return ControlsSystem.GetControlsHistory(filters);
        }
    }
}
