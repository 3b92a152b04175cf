using Telvovio.General.ApplicationClient;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	public class GPolConvert : GAppLogicClient
	{
		private IGPolConvert m_appLogic=null;

		public GPolConvert(GUserProcess userProcess):base(userProcess)
		{
			// The registry conversion itself runs on the server; this class only forwards calls.
			m_appLogic = (IGPolConvert)UserProcess.CreateObject( typeof(IGPolConvert) );
		}

		/// <summary>
		/// Prevede polozku inVal podle registru regIn na hodnotu polozky v registru regOut
		/// </summary>
		/// <param name="regIn">Z jakeho registru konvertovat polozku</param>
		/// <param name="regOut">Na jakou polozku registrup[revest</param>
		/// <param name="polToConvert">Textova hodnota vstupni polozky</param>
		/// <returns>Textova hodnota polozky v registru regOut. Pokud zadna polozka nenasla vraci prazdny retezec.</returns
		public string GetPolozkaString(EsuRegistry regIn, EsuRegistry regOut, string polToConvert)
		{
			// Returns an empty string when the register has no matching item.
			return this.m_appLogic.GetPolozkaString(regIn, regOut, polToConvert);
		}
	}
}
