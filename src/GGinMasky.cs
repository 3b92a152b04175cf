/*
 * Wraps an application-logic object for masks, created through the user process for IGGinMasky,
 * and offers mask filter, owner-link and mask-creation operations typed by the filter class
 * TFilter. Most methods pass their arguments straight to that object. Filter arrays it returns are
 * wrapped in GMaskFilters<TFilter>, and DataTable rows are turned into filters and back. Overloads
 * without a mask identifier use the current IxsMas and throw GException while m_bInitialized is
 * false, so the mask must be set up before they are called. SeznamSloupcu lists the names of the
 * enum that is TFilter's first generic argument.
 */
using System;
using System.Reflection;
using System.Data;

using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Ginis.DbModel;
using Telvovio.Ids2.Interface;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    public class GGinMasky<TFilter> : GGinMaskyA where TFilter : class, IGFilter, new()
    {
        /// <summary>
        /// Logic object behind every forwarding call; it is assigned once, in the constructor.
        /// </summary>
        private IGGinMasky m_oAppLogic;

        private static Assembly ThisAssembly
        {
            get { return typeof(GGinMasky<TFilter>).Assembly; }
        }

        public GGinMasky(GUserProcess userProcess)
            : base(userProcess)
        {
            // The logic object is assigned before SetDefaults runs, so it already exists while
            // defaults are applied.
            m_oAppLogic = (IGGinMasky)UserProcess.CreateObject(typeof(IGGinMasky));
            SetDefaults();
        }

        public override void SmazFiltryMasky(GString ixsMas)
        {
            m_oAppLogic.SmazFiltryMasky(ixsMas);
        }

        public void SmazFiltryMasky()
        {
            // The parameterless overload works on IxsMas, so it throws GException instead of
            // calling the logic object until m_bInitialized is set.
            if (!m_bInitialized) { throw new GException(23200003, ThisAssembly); }
            SmazFiltryMasky(this.IxsMas);
        }

        public GMaskFilters<TFilter> NactiFiltryMasky(GString ixsMas)
        {
            // The raw filter array from the logic object is wrapped in a new typed collection
            // through PridejFiltry.
            GMaskFilter[] fil = m_oAppLogic.NactiFiltryMasky(ixsMas);
            GMaskFilters<TFilter> res = new GMaskFilters<TFilter>();
            res.PridejFiltry(fil);
            return res;
        }

        public GMaskFilters<TFilter> NactiFiltryPevnychMasek(GString tema, GString ixs)
        {
            // Reads the filters of fixed masks for the given theme and identifier, wrapped the
            // same way as NactiFiltryMasky.
            GMaskFilter[] fil = m_oAppLogic.NactiFiltryPevnychMasek(tema, ixs);
            GMaskFilters<TFilter> res = new GMaskFilters<TFilter>();
            res.PridejFiltry(fil);
            return res;
        }

        public GMaskFilters<TFilter> NactiFiltryMasky()
        {
            if (!m_bInitialized) { throw new GException(23200026, 23200003, ThisAssembly); }
            return NactiFiltryMasky(IxsMas);
        }

        /// <summary>
        /// Načte filtry masky
        /// </summary>
        /// <returns></returns>
        public override GMaskFilter[] NactiFiltry()
        {
            if (!m_bInitialized) { throw new GException(23200025, 23200003, ThisAssembly); }
            // Returns the plain array of the typed collection, as the base class signature
            // requires.
            return NactiFiltryMasky(IxsMas).Filtry;
        }

        public override DataTable NactiFiltryMaskyTable()
        {
            if (!m_bInitialized) { throw new GException(23200004, 23200003, ThisAssembly); }
            // Each filter becomes one row: filter id, the operator as its integer value, and the
            // value as text. A mask without filters gives an empty table.
            MaskyDataset.SeznamDataTable res = new MaskyDataset.SeznamDataTable();
            GMaskFilter[] fil = NactiFiltryMasky(IxsMas).Filtry;
            for (int i = 0; i < fil.Length; ++i)
            {
                res.Rows.Add(new object[] { fil[i].FilterId, (int)fil[i].Operator, fil[i].Value.ToString() });
            }
            return res;
        }

        public override void NastavVlastnikaMasky(GString ixs_mas, GString vlastnik)
        {
            // The owner-setting override is mapped onto the logic object's bind call.
            m_oAppLogic.NavazMaskuNaVlastnika(ixs_mas, vlastnik);
        }

        public override GMaskFilter[] VytvorPoleFiltruMasekZTable(DataTable table)
        {
            GMaskFilters<TFilter> filters = new GMaskFilters<TFilter>();
            foreach (DataRow dr in table.Rows)
            {
                // Each row must provide Sloupec, oper and hodnota columns. oper is cast from
                // object to OperatorEnum, so the cell must hold a boxed value that this cast
                // accepts, or an InvalidCastException is thrown.
                filters.PridejFiltr(dr["Sloupec"].ToString(), (OperatorEnum)dr["oper"], (GString)dr["hodnota"].ToString());
            }
            return filters.Filtry;
        }

        public override GInt16 VratAktivitaVazbyMaskyNaVlastnika(GString ixs_mas, GString vlastnik)
        {
            return m_oAppLogic.AktivitaVazbyMaskyNaVlastnika(ixs_mas, vlastnik);
        }

        public override DataTable SeznamSloupcu()
        {
            // TFilter must be a generic type whose first type argument is an enum. A non-generic
            // TFilter makes the indexer throw, and a non-enum argument makes Enum.GetNames throw.
            // Each enum name becomes one row of the single column sloupec.
            Type t = typeof(TFilter).GetGenericArguments()[0];
            DataTable res = new DataTable();
            res.Columns.Add("sloupec");
            string[] names = Enum.GetNames(t);
            foreach (string s in names)
            {
                res.Rows.Add(new object[] { s });
            }
            return res;
        }

        public override void UlozFiltryMaskyTable(GString ixsMas, DataTable filtryTable)
        {
            GMaskFilters<TFilter> filters = new GMaskFilters<TFilter>();
            foreach (DataRow dr in filtryTable.Rows)
            {
                // Rows follow the same column rules as VytvorPoleFiltruMasekZTable; the whole set
                // is then saved under the given mask.
                filters.PridejFiltr(dr["Sloupec"].ToString(), (OperatorEnum)dr["oper"], (GString)dr["hodnota"].ToString());
            }
            UlozFiltryMasky(ixsMas, filters);
        }

        public override void UlozFiltry(GString ixsMas, GMaskFilter[] filtry)
        {
            GMaskFilters<TFilter> filters = new GMaskFilters<TFilter>();
            for (int i = 0; i < filtry.Length; ++i)
            {
                // Elements are added one at a time and then saved together as one set.
                filters.PridejFiltry(filtry[i]);
            }
            UlozFiltryMasky(ixsMas, filters);
        }

        public void UlozFiltryMasky(GString ixsMas, GMaskFilters<TFilter> filtry)
        {
            // Passes false here, while UlozDocasneFiltryMasky passes true with no mask identifier.
            m_oAppLogic.UlozFiltryMasky(ixsMas, false, filtry.Filtry);
        }

        public void UlozFiltryMasky(GMaskFilters<TFilter> filtry)
        {
            if (!m_bInitialized) { throw new GException(23200005, 23200003, ThisAssembly); }
            UlozFiltryMasky(IxsMas, filtry);
        }

        public void UlozDocasneFiltryMasky(GMaskFilters<TFilter> filtry)
        {
            // Temporary filters go out with GString.Null as the mask identifier and the flag set
            // to true, so this method needs neither IxsMas nor initialization.
            m_oAppLogic.UlozFiltryMasky(GString.Null, true, filtry.Filtry);
        }

        /// <summary>
        /// Vrací aktivitu vazby
        /// </summary>
        /// <param name="ixsMas">IXS masky</param>
        /// <param name="ixs">IXS vlastníka</param>
        /// <returns></returns>
        public GInt16 AktivitaVazbyMaskyNaVlastnika(GString ixsMas, GString ixs) // TeX 91679
        {
            return m_oAppLogic.AktivitaVazbyMaskyNaVlastnika(ixsMas, ixs);
        }
        
        /// <summary>
        /// Vrací aktivitu vazby
        /// </summary>
        /// <param name="ixs">IXS vlastníka</param>
        /// <returns></returns>
        public GInt16 AktivitaVazbyMaskyNaVlastnika(GString ixs) // TeX 91679
        {
            if (!m_bInitialized) { throw new GException(23200006, 23200003, ThisAssembly); }
            return AktivitaVazbyMaskyNaVlastnika(IxsMas, ixs);
        }

         public void NavazMaskuNaVlastnika(GString ixsMas, GString ixs)
        {
            m_oAppLogic.NavazMaskuNaVlastnika(ixsMas, ixs);
        }
        
        public void NavazMaskuNaVlastnika(GString ixs)
        {
            if (!m_bInitialized) { throw new GException(23200007, 23200003, ThisAssembly); }
            NavazMaskuNaVlastnika(IxsMas, ixs);
        }

        public void ZrusVazbuMaskyNaVlastnika(GString ixsMas, GString ixs)
        {
            m_oAppLogic.ZrusVazbuMaskyNaVlastnika(ixsMas, ixs);
        }

        public void ZrusVazbuMaskyNaVlastnika(GString ixs)
        {
            if (!m_bInitialized) { throw new GException(23200008, 23200003, ThisAssembly); }
            ZrusVazbuMaskyNaVlastnika(IxsMas, ixs);
        }

        public GString ZalozNovouMasku(GString ixsMas, GString ixsVlastnika, GString nazev, GString tema, TypMaskyEnum typMasky, GString poznamka)
        {
            // The mask type enum is cast to short and wrapped in GInt16 for the logic call; the
            // returned identifier comes from the logic object.
            return m_oAppLogic.ZalozNovouMasku(ixsMas, ixsVlastnika, nazev, tema, new GInt16((short)typMasky), poznamka);
        }

        public GString ZalozNovouMasku(GString ixsMas, GString ixsVlastnika, GString nazev, GString tema, TypMaskyEnum typMasky, GString poznamka, GMaskFilters<TFilter> filters)
        {
            // Same as the overload above, but the new mask gets the given filters in the same
            // call.
            return m_oAppLogic.ZalozNovouMasku(ixsMas, ixsVlastnika, nazev, tema, new GInt16((short)typMasky), poznamka, filters.Filtry);
        }

        /// <summary>
        /// Вернёт массив идентификаторов масок, v ktorých se nachází dany subjekt
        /// </summary>
        /// <param name="tema"></param>
        /// <param name="ixs"></param>
        /// <returns></returns>
        public GString[] NactiIdentifikatoryPevnychMasek(GString tema, GString ixs)
        {
            return m_oAppLogic.NactiIdentifikatoryPevnychMasek(tema, ixs);
        }

        // TeX 78081
        /// <summary>
        /// Vrací seznam vazeb subjektů k maskám.
        /// </summary>
        public SeznamVazebSubjektuKMaskamDataSet SeznamVazebSubjektuKMaskam(params GFilter<FilGinvmas>[] filters)
        {
            return m_oAppLogic.SeznamVazebSubjektuKMaskam(filters);
        }

        // TeX 78081
        /// <summary>
        /// Vrací seznam subjektů, které jsou na danou masku navázány. 
        /// </summary>
        /// <param name="ixsMas">IXS masky</param>
        /// <param name="filters">filtry</param>
        public SeznamVazebSubjektuKMaskamDataSet SeznamSubjektuNavazanychKMasce(GString ixsMas, params GFilter<FilGinvmas>[] filters)
        {
            // Limits the link list to one mask: an IXS equals ixsMas filter is added to the
            // caller's filters through JoinFilters, and the same query as
            // SeznamVazebSubjektuKMaskam runs.
            return m_oAppLogic.SeznamVazebSubjektuKMaskam(JoinFilters(filters, new GFilter<FilGinvmas>(FilGinvmas.IXS, OperatorEnum.Rovno, ixsMas)));
        }
    }
}
