using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using System.Collections.Generic;


namespace Telvovio.Gin.Client
{
/// <summary>
/// Client-side wrapper for function groups and the functions allowed in them.
/// </summary>
public class GGinssfu : GAppLogicClient
	{
		private IGGinssfu m_oAppLogic;


        public GGinssfu(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinssfu)UserProcess.CreateObject(typeof(IGGinssfu));
		}

       /// <summary>
        /// Vrací jméno skupiny funkcí
        /// </summary>
        public GString NazevSkupinyFunkci(GString ixsSfu)
        {
            return m_oAppLogic.NazevSkupinyFunkci(ixsSfu);
        }

       /// <summary>
        /// Vrací funkce v oprávněných skupinách dané funkce
        /// </summary>
        public GIxsAndName[] FunkceVPovolenychSkupinachProFunkci(GString ixsFun)
        {
            return m_oAppLogic.FunkceVPovolenychSkupinachProFunkci(ixsFun);
        }

       /// <summary>
        /// Vrací funkce v oprávněných skupinách dané funkce
        /// </summary>
        public List<GIxsAndNameDto> FunkceVPovolenychSkupinachProFunkci2(GString ixsFun)
        {
            return m_oAppLogic.FunkceVPovolenychSkupinachProFunkci2(ixsFun);
        }
        
       /// <summary>
        /// Zjistí, jestli existuje skupina funkcí s ixsSfu
        /// </summary>
        public bool ExistujeSkupinaFunkci(GString ixsSfu)
        {
            return m_oAppLogic.ExistujeSkupinaFunkci(ixsSfu);
        }


	}
}
