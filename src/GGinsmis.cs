/*
 * Client-side wrapper that gets an IGGinsmis object from the user process in its constructor and
 * forwards NazevMistnosti lookups to it.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;

using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
  public class GGinsmis:GAppLogicClient
  {
    // Aplikační logika
    private IGGinsmis m_oAppLogic;

    #region Konstruktor
public GGinsmis(GUserProcess userProcess) : base(userProcess)
    {
      m_oAppLogic = (IGGinsmis)UserProcess.CreateObject(typeof(IGGinsmis));
    }
    #endregion
    #region Public Methods

    /// <summary>
    /// The three codes are passed on unchanged and in the same order.
    /// </summary>
    public GString NazevMistnosti(GString mistnostKod,GString budovaKod,GString segmentKod)
    {
      return m_oAppLogic.NazevMistnosti(mistnostKod,budovaKod,segmentKod);
    }
    #endregion
  }
}
