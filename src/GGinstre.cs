/*
 * Client-side holder for one centre detail row, backed by an IGGinstre app-logic object created
 * from the user process. The constructor creates that object and then calls SetDefaults, so Detail
 * already holds a row right after construction; NactiDetailStrediska later replaces it with a
 * loaded one. The list and ISU lookup calls forward straight to the app logic without touching the
 * held row.
 */
using System;
using Telvovio.Support.DataMessage;
using Telvovio.Ginis.DbModel;

using BasicInterfaces;
using Telvovio.Gin.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client instance třídy pro práci se střediskama.
    /// </summary>
    public class GGinstre : GAppLogicClient
    {
        private IGGinstre m_oAppLogic;

        /// <summary>
        /// False while Detail holds the default row from SetDefaults, true once
        /// NactiDetailStrediska has stored a loaded row.
        /// </summary>
        protected bool l_bInitialized;

        private DetailStrediskaDataSet.DetailStrediskaRow m_oDetail;

        /// <summary>
        /// Detail střediska
        /// </summary>
        public DetailStrediskaDataSet.DetailStrediskaRow Detail { get { return m_oDetail; } }

        #region Konstruktor

        /// <summary>
        /// Vytvoření instance a nastavení správného kontextu.
        /// </summary>
        /// <param name="userProcess">Kontext uživatelského procesu.</param>
        public GGinstre(GUserProcess userProcess)
            : base(userProcess)
        {
            //Get the instance of the AppLogic class
            m_oAppLogic = (IGGinstre)UserProcess.CreateObject(typeof(IGGinstre));

            //Create instance for read and save data.
            SetDefaults();
        }
        #endregion


        #region Public methods
        #region Convert methods
        /// <summary>
        /// Nastavení základního stavu pro účely editace
        /// </summary>
        public void SetDefaults()
        {
            // Vytvorime defaultni nastaveni ginstre
            DetailStrediskaDataSet ds = new DetailStrediskaDataSet();
            // Validity runs from now to now plus the gin_maxdelzast database parameter in days,
            // with 30 passed as the fallback, so on the 1st it would end on the 31st; activity 100
            // and the session's IxsZmp are filled in.
            m_oDetail = ds.DetailStrediska.AddDetailStrediskaRow(
                        new GString(12),
                        new GString(16),
                        new GString(50),
                        new GString(254),
                        new GDate(DateTime.Now),
                        new GDate(DateTime.Now + new TimeSpan(UserProcess.Configuration.GetDatabaseParameter("gin_maxdelzast", 30), 0, 0, 0)),
                        100,
                        new GDateTime(DateTime.Now),
                        UserProcess.SessionInfo.IxsZmp);

            l_bInitialized = false;
        }

        #endregion //Methody pro práci s editací

        #region Read methods

        public SeznamStredisekDataSet SeznamStredisek(params GFilter<FilGinstre>[] filters)
        {
            return m_oAppLogic.SeznamStredisek(filters);
        }

        public DetailStrediskaDataSet.DetailStrediskaRow NactiDetailStrediska(GString ixsTre)
        {
            // Replaces whatever row Detail held, whether the default or an earlier load, with the
            // one returned by the app logic.
            m_oDetail = m_oAppLogic.NactiDetailStrediska(ixsTre);

            l_bInitialized = true;
            return m_oDetail;
        }
        
        public GString GetIxsTreDleISU(GString ixsIsu)
        {
            return this.m_oAppLogic.GetIxsTreDleISU(ixsIsu);
        }

        #endregion //Read methods
        
        
        #region Write methods
        #endregion //Methody pro změnu

        #endregion //Verejne metody
    }
}
