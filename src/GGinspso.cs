/*
 * Queries postal codes for municipalities by forwarding each call to an IGGinspso implementation
 * created once from the user process.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;


namespace Telvovio.Gin.Client
{
public class GGinspso : GAppLogicClient
	{
		private IGGinspso m_oAppLogic;


        public GGinspso(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinspso)UserProcess.CreateObject(typeof(IGGinspso));
		}

       /// <summary>
       /// The filters come in as a params array, so a call with only obec sends an empty array
       /// rather than null.
       /// </summary>
       public SeznamPscProObecDataSet.SeznamPscProObecDataTable SeznamPscProObec(GString obec, params GFilter<FilGinspso>[] filters)
        {
            return m_oAppLogic.SeznamPscProObec(obec, filters);
        }
        
       /// <summary>Zjistí jestli existuje obec s daným pscm</summary>
        public bool ExistPscProObec(GString psc, GString obec)
        {
            return m_oAppLogic.ExistPscProObec(psc, obec);
        }


	}
}
