using System;
using BasicInterfaces;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client instance třídy pro práci se zaměstnanci.
    /// </summary>
    public class GGinszmp : GAppLogicClient
    {
        private IGGinszmp m_oAppLogic;
        private bool m_bInitialized;

        private DetailGinszmpDataSet.DetailGinszmpRow m_oDetail;

        /// <summary>
        /// Detail zaměstnance
        /// </summary>
        public DetailGinszmpDataSet.DetailGinszmpRow Detail { get { return m_oDetail; } }


        #region Konstruktor

        /// <summary>
        /// Vytvoření instance a nastavení správného kontextu.
        /// </summary>
        /// <param name="userProcess">Kontext uživatelského procesu.</param>
        public GGinszmp(GUserProcess userProcess)
            : base(userProcess)
        {
            //Get the instance of the AppLogic class
            m_oAppLogic = (IGGinszmp)UserProcess.CreateObject(typeof(IGGinszmp));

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
            // Clearing the flag means a detail read earlier no longer counts as current once the
            // defaults are reset.
            if (m_bInitialized)
            {
                m_bInitialized = false;
            }

            // Vytvorime defaultni nastaveni ginszmp
            DetailGinszmpDataSet ds = new DetailGinszmpDataSet();

            // The row is created but never added to its table, so it stays detached until someone
            // adds it.
            m_oDetail = ds.DetailGinszmp.NewDetailGinszmpRow();

        }
        #endregion //Methody pro práci s editací

        #region Metody pro Read

        /// <summary>
        /// Nacte detail pracovnika.
        /// </summary>
        /// <param name="ixsZmp">Id pracovnika.</param>
        /// <returns>Datovy radek zamest.</returns>
        public DetailGinszmpDataSet.DetailGinszmpRow NactiDetailGinszmp(GString ixsZmp)
        {
            m_oDetail = m_oAppLogic.NactiDetailGinszmp(ixsZmp);
            return m_oDetail;
        }
        #endregion //Methody pro read

        #region Metody pro Write
        #endregion //Methody pro Write

        /// <summary>
        /// Vrátí string pro zobrazení v hlavičce aplikace.
        /// </summary>
        public string GetUzivatelNazevRfFull()
        {
            // Works from the current process and session employee, not from this instance's own
            // detail, and makes a second server call.
            GUserProcess userProcess = GUserProcess.Current;
            GGinszmp zmp = new GGinszmp(userProcess);
            DetailGinszmpDataSet.DetailGinszmpRow row = zmp.NactiDetailGinszmp(userProcess.SessionInfo.IxsZmp);

            // Pokud je Pracovník - notar
            string display;
            // Type 20 marks a notary, whose header also names the firm read from the session's
            // ixsFun.
            if (row.typ_zmp == (GInt16)20)
            {
                display = (string)(row.nazev_ref.Trim() + " " + GResources.GetResourceText(21900021/*notáře*/)
                                                         + " - " + row.nazev_fun.Trim());
                // doplní info o firmě
                GGinsfun ffn = new GGinsfun(userProcess);
                // This is one more server round-trip, made only for notaries.
                ffn.ReadGinsfunDetail(userProcess.SessionInfo.IxsFun);
                display = (string)(display + (" (" + ffn.NazevRef + ")"));
            }
            else
            {
                // Other employees are shown as "nazev_ref, nazev_fun", both trimmed.
                display = (string)(row.nazev_ref.Trim() + ", " + row.nazev_fun.Trim()); 
            }

            return display;
        }
    }
}
