/*
 * Client wrapper that obtains an IGGeneratorIxs service once in its constructor and forwards each
 * call to it unchanged. Callers can list requests by filter, read one request by its id, list
 * items by filter and generate from a log row. Results come back exactly as the service returns
 * them.
 */
using Telvovio.Gin.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;


namespace Telvovio.Gin.Client
{
    public class GGeneratorIxs : GAppLogicClient
    {
        private readonly IGGeneratorIxs m_oAppLogic;

        public GGeneratorIxs(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGeneratorIxs)UserProcess.CreateObject(typeof(IGGeneratorIxs));
        }

        public GeneratorIxsDataSet.LogDataTable SeznamPozadavku (params GFilter<FilterGinlixg>[] filters)
        {
            return m_oAppLogic.SeznamPozadavku(filters);
        }

        public GString[] DetailPozadavku (GInt32 idIxg)
        {
            return m_oAppLogic.DetailPozadavku(idIxg);
        }

        public GeneratorIxsDataSet.IxListDataTable SeznamIx (params GFilter<FilterGincixs>[] filters)
        {
            return m_oAppLogic.SeznamIx(filters);
        }

        public GString[] GenerujIxs(GeneratorIxsDataSet.LogRow data)
        {
            return m_oAppLogic.GenerujIxs(data);
        }
    }
}
