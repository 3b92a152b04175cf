/*
 * Client wrapper that obtains an IGGinvtvl service in its constructor. Its Seznam method returns
 * that service's results for the given filters unchanged.
 */
using System.Reflection;

using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    public class GGinvtvl : GAppLogicClient
    {
        private IGGinvtvl m_oAppLogic;

        private static Assembly ThisAssembly
        {
            get
            {
                return typeof(GGinvtvl).Assembly;
            }
        }
        public GGinvtvl(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGinvtvl)UserProcess.CreateObject(typeof(IGGinvtvl));
        }

        public SeznamVazebVlaNaTypDokDataSet Seznam(params GFilter<FilGinvtvl>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }

    } // class GGinvtvl
} // namespace Telvovio.Gin.Client
