/*
 * Reads and stores a cookie string, keyed by type and mailbox, by forwarding to an IGGintcoo
 * object that the user process creates in the constructor.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using System;

namespace Telvovio.Gin.Client
{
    public class GGintcoo : GAppLogicClient
    {
        public GGintcoo(GUserProcess userProcess) : base (userProcess)
        {
            m_oGintcoo = (IGGintcoo)this.UserProcess.CreateObject(typeof(IGGintcoo));
        }
        #region - Pro lepsi praci s DataSetem -
        private IGGintcoo m_oGintcoo;
        #endregion

        public string NactiCookieIsds(Int32 typ, GString mailbox)
        {
            return m_oGintcoo.NactiCookieIsds(typ, mailbox);
        }

        /// <summary>
        /// Returns the success flag that the application logic reports for the save.
        /// </summary>
        public bool UlozCookieIsds(Int32 typ, GString mailbox, String cookie)
        {
            return m_oGintcoo.UlozCookieIsds(typ, mailbox, cookie);
        }
    }
}
