using System;
using System.Reflection;
using BasicInterfaces;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client instance pro správu tabulky ginvzas - zaměstnanci v zástupu
    /// </summary>
    public class GGinvzas : GAppLogicClient
    {
        private IGGinvzas m_oAppLogic;
        private bool m_bInitialized;
        private DetailZastupuDataSet.DetailZastupuRow m_oDetail;

        private static Assembly ThisAssembly
        {
            get { return typeof(GGinvzas).Assembly; }
        }
        /// <summary>
        /// Detail zástupu
        /// </summary>
        public DetailZastupuDataSet.DetailZastupuRow Detail { get { return m_oDetail; } }

        /// <summary>
        /// Reads adm_maxdelzast first and falls back to gin_maxdelzast; it throws 23200001 when
        /// neither is set. The lookup runs on every read, because int.MinValue marks a missing
        /// parameter.
        /// </summary>
        private int MaxDelZast
        {
            get
            {
                int exMaxDelZast = Configuration.GetDatabaseParameter("adm_maxdelzast", int.MinValue);
                if (exMaxDelZast == int.MinValue)
                {
                    exMaxDelZast = Configuration.GetDatabaseParameter("gin_maxdelzast", int.MinValue);
                    if (exMaxDelZast == int.MinValue) { throw new GException(23200001, ThisAssembly); }// Dočasný zástup není v administraci definován.
                }
                return exMaxDelZast;
            }
        }

        #region Konstruktor

        /// <summary>
        /// Vytvoření instance a nastavení správného kontextu.
        /// </summary>
        /// <param name="userProcess">Kontext uživatelského procesu.</param>
        public GGinvzas(GUserProcess userProcess)
            : base(userProcess)
        {
            //Get the instance of the AppLogic class
            m_oAppLogic = (IGGinvzas)UserProcess.CreateObject(typeof(IGGinvzas));

            //Create instance for read and save data.
            SetDefaults();
        }
        #endregion //Konstruktor

        #region Metody pro práci s editací

        /// <summary>
        /// Nastavení základního stavu pro účely editace
        /// </summary>
        public void SetDefaults()
        {
            // Vytvorime defaultni nastaveni ginvzas
            DetailZastupuDataSet ds = new DetailZastupuDataSet();

            // The constructor calls this method, so building the object throws when neither
            // substitution parameter is set. The default end date is today plus MaxDelZast days,
            // for example 14 days on 1 March gives 15 March.
            m_oDetail = ds.DetailZastupu.AddDetailZastupuRow(
                        new GString(12),
                        new GString(12),
                        new GString(50),
                        new GString(12),
                        100,
                        new GDate(DateTime.Now),
                        new GDate(DateTime.Now + new TimeSpan(MaxDelZast, 0, 0, 0)),
                        new GDateTime(DateTime.Now),
                        UserProcess.SessionInfo.IxsZmp,
                        new GString(50),
                        new GInt32(),
                        UserProcess.ApplicationInfo.Faze
                        );

            // Defaults do not count as a loaded detail, so the parameterless OpravZastup refuses
            // to save them.
            m_bInitialized = false;
        }
        #endregion //Methody pro práci s editací

        #region Methody pro čtení

        public SeznamZastupuDataSet SeznamZastupu(params GFilter<FilGinvzas>[] filters)
        {
            return m_oAppLogic.SeznamZastupu(filters);
        }

        /// <summary>
        /// Získá detail zástupu.
        /// </summary>
        /// <param name="ixsFun">Id zastupovaného.</param>
        /// <param name="ixsRef">Id zástupce.</param>
        /// <param name="faze">Faze aplikace.</param>
        /// <returns>Datový řádek zástupu.</returns>
        public DetailZastupuDataSet.DetailZastupuRow NactiDetailZastupu(GString ixsFun, GString ixsRef, GString faze)
        {
            m_oDetail = m_oAppLogic.NactiDetailZastupu(ixsFun, ixsRef, faze);
            // Only a detail read from the server lets the parameterless OpravZastup save.
            m_bInitialized = true;
            return m_oDetail;
        }
        #endregion //Methody pro čtení

        #region Metody pro zápis

        /// <summary>
        /// Založí dočasný zástup.
        /// </summary>
        /// <param name="ixsFun">Id zastupovaného.</param>
        /// <param name="ixsRef">Id zástupce.</param>
        public GDateTime ZalozZastup(GString ixsFun, GString ixsRef, GInt16 aktivita, GDate datOd, GDate datDo, GString faze)
        {
            // Returns the timestamp the server gives for the new substitution.
            return m_oAppLogic.ZalozZastup(ixsFun, ixsRef, aktivita, datOd, datDo, faze);
        }

        public GDateTime OpravZastup(GString ixsFun, GString ixsRef, GInt16 aktivita, GDate datOd, GDate datDo, GString faze)
        {
            return m_oAppLogic.OpravZastup(ixsFun, ixsRef, aktivita, datOd, datDo, faze);
        }

        /// <summary>
        /// Uloží hodnoty načteného detailu zástupu.
        /// </summary>
        public GDateTime OpravZastup()
        {
            // Throws 23200002 until NactiDetailZastupu has loaded a detail.
            if (!m_bInitialized) { throw new GException(23200002, ThisAssembly); } // Neprovedena inicializace detailu.
            return m_oAppLogic.OpravZastup(Detail.ixs_fun, Detail.ixs_ref, Detail.aktivita, Detail.dat_od, Detail.dat_do, Detail.faze);
        }

        #endregion
    }
}
