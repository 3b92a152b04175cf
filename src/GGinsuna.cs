using BasicInterfaces;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Práce s uživatelskou nadstavbou.
    /// </summary>
    public class GGinsuna : GAppLogicClient
    {
        /// <summary>
        /// Readonly, so the server object cannot be swapped after construction.
        /// </summary>
        private readonly IGGinsuna m_oAppLogic;

        #region Konstruktor

        /// <summary>
        /// Vytvoření instance a nastavení správného kontextu.
        /// </summary>
        /// <param name="userProcess">Kontext uživatelského procesu.</param>
        public GGinsuna(GUserProcess userProcess) : base(userProcess)
        {
            // Vytvoření přístupu do AppLogic rozhraní
            m_oAppLogic = (IGGinsuna)UserProcess.CreateObject(typeof(IGGinsuna));
        }
        #endregion //Konstruktor

        #region Metody pro READ


        /// <summary>
        /// Nový unikátní identifikátor zadané nadstavby.
        /// </summary>
        /// <param name="faze">Fáze aplikace. Definuje ji aplikace UA.</param>
        /// <param name="popis">Popis nadstavby.</param>
        /// <param name="aplObjekt">Kod objektu tvorici jadro nadstavby.</param>
        /// <param name="user">Jmeno pracovniho uctu.</param>
        /// <returns>Nové ixsUna (ginsuna.ixsUna).</returns>
        public GString GenerujNoveIxsUna(GString faze, GString popis, GString aplObjekt, GString user)
        {
            // The identifier is generated on the server, so each call may return a new value even
            // for the same arguments.
            return m_oAppLogic.GenerujNoveIxsUna(faze, popis, aplObjekt, user);
        }


        /// <summary>
        /// Obsah tabulek ginsuna + ginsuti + paarsoa.
        /// </summary>
        /// <param name="filters">Filtrovani dat (OPTIONAL - ginsuna.aktivita).</param>
        /// <returns>SeznamVydanychIxsUnaDataSet.SeznamVydanychIxsUnaDataTable.</returns>
        public SeznamVydanychIxsUnaDataSet.SeznamVydanychIxsUnaDataTable SeznamVydanychIxsUna(params GFilter<FilGinsunaEnum>[] filters)
        {
            // Only the SeznamVydanychIxsUna table of the returned DataSet is passed back; any
            // other tables in it are dropped.
            return m_oAppLogic.SeznamVydanychIxsUna(filters).SeznamVydanychIxsUna;
        }
        #endregion //Metody pro READ

        #region Metody pro WRITE
        #endregion //Metody pro WRITE

    }
}
