/*
 * Forwards DB profile queries to an IGDbProfily implementation created once from the user process.
 * One call lists the profiles for a phase as a whole dataset, and the other loads a named profile
 * as a Hashtable.
 */
using Telvovio.Gin.Interface;


using Telvovio.General;
using Telvovio.General.ApplicationClient;
using System.Collections;


namespace Telvovio.Gin.Client
{
    public class GDbProfily : GAppLogicClient
    {
        private readonly IGDbProfily m_oAppLogic;

        public GDbProfily(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGDbProfily)UserProcess.CreateObject(typeof(IGDbProfily));
        }

        /// <summary>
        /// Vrací seznam DB profilů pro zadanou fázi
        /// </summary>
        public SeznamDbProfiluFazeDataset SeznamDbProfiluFaze(GString faze)
        {
            return m_oAppLogic.SeznamDbProfiluFaze(faze);
        }

        /// <summary>
        /// Načte zadaný profil
        /// </summary>
        public Hashtable NactiProfil(GString profil)
        {
            // The Hashtable is returned as received, and its keys and values are set by the
            // implementation, not here.
            return m_oAppLogic.NactiProfil(profil);
        }
        
    }
}
