/*
 * Reads the session's database culture as a localisation type and packs it into a GSessionInfoDto
 * for serialisation, together with the development flag and two sequence numbers from the user
 * process session. GetSessionInfoDto creates a new DTO and fills it through SetSessionInfo, which
 * can also fill an existing one.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    public class GGinClientCommon
    {
        public static TypLokalizace TypLokalizace
        {
            get
            {
                // Neurcena stays the result when reading the configuration throws and the
                // development flag is off.
                TypLokalizace _result = TypLokalizace.Neurcena;

                try
                {
                    _result = (TypLokalizace)GUserProcess.Current.Configuration.DbCulture;
                }
                catch (System.Exception ex)
                {
                    // The failure is rethrown only in development mode; otherwise it is swallowed
                    // and the default is returned.
                    if (IGGinCommon.IsVyvoj)
                        throw ex;
                }

                return _result;
            }
        }

        /// <summary>
        /// Naplni informace o session pro serializaci 
        /// </summary>
        /// <param name="UserProcess">Uživatelský proces</param>
        public static GSessionInfoDto GetSessionInfoDto(GUserProcess UserProcess)
        {
            GSessionInfoDto _result = new GSessionInfoDto();

            SetSessionInfo(ref _result, UserProcess);

            return _result;
        }
        /// <summary>
        /// Overwrites four fields of the given DTO; UserProcess.SessionInfo is read directly, so
        /// the process must already carry session data.
        /// </summary>
        public static void SetSessionInfo(ref GSessionInfoDto _info, GUserProcess UserProcess)
        {
            _info.IsVyvoj = IGGinCommon.IsVyvoj;
            _info.TypLokalizace = GGinClientCommon.TypLokalizace;
            _info.LogPorCislo = UserProcess.SessionInfo.LogPorCislo;
            _info.LogPorCisloKon = UserProcess.SessionInfo.LogPorCisloKon;
        }
    }
}
