using System.Collections;
using System.Reflection;
using BasicInterfaces;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Práce s formulářema.
    /// </summary>
    public class GGinsfor : GAppLogicClient
    {
        private static Assembly ThisAssembly
        {
            get { return typeof(GGinsfor).Assembly; }
        }

        private IGGinsfor m_oAppLogic;

        #region Konstruktor

        /// <summary>
        /// Vytvoření instance a nastavení správného kontextu.
        /// </summary>
        /// <param name="userProcess">Kontext uživatelského procesu.</param>
        public GGinsfor(GUserProcess userProcess) : base(userProcess)
        {
            // vytvoření přístupu do AppLogic rozhraní
            m_oAppLogic = (IGGinsfor)UserProcess.CreateObject(typeof(IGGinsfor));
        }
        #endregion //Konstruktor

        #region Metody pro čtení

        /// <summary>
        /// Obsah tabulek ginsfor + ginsfft.
        /// </summary>
        /// <remarks>Jen formuláře s 'ginsfor.aktivita = 100'.</remarks>
        /// <param name="filters">Filter: ixs_fun (idf orgánu), id_form (id formuláře), typ (typ orgánu)</param>
        /// <returns>SeznamExternichFormularuDataSet.SeznamExternichFormularuDataTable.</returns>
        public SeznamExternichFormularuDataSet SeznamFormularu(params GFilter<FilGinsfor>[] filters)
        {
            return m_oAppLogic.SeznamFormularu(filters);
        }

        /// <summary>
        /// Returns the ixs_for of the first form that matches both idForm and typ, or GString.Null
        /// when none matches; ixsTyp is set the same way.
        /// </summary>
        public GString GetIxsFor(GString idForm, GInt16 typ, out GString ixsTyp)
        {
            GString ixsFor = GString.Null;
            ixsTyp = GString.Null;
            ArrayList filtry = new ArrayList();
            filtry.Add(new GFilter<FilGinsfor>(FilGinsfor.id_form, idForm));
            filtry.Add(new GFilter<FilGinsfor>(FilGinsfor.typ, typ));
            // The filter list is turned into a typed array so it fits the params signature.
            SeznamExternichFormularuDataSet ds = SeznamFormularu((GFilter<FilGinsfor>[])filtry.ToArray(typeof(GFilter<FilGinsfor>)));
            // When several forms match, only the first row is used, so the result depends on the
            // order the server returns.
            if (ds != null && ds.SeznamExternichFormularu.Count > 0)
            {
                ixsFor = new GString((string)ds.SeznamExternichFormularu[0].ixs_for);
                ixsTyp = new GString((string)ds.SeznamExternichFormularu[0].ixs_typ);
            }
            return ixsFor;
        }
        #endregion //Metody pro čtení

        #region Metody pro zápis
        #endregion //Metody pro zápis
    }
}
