/*
 * Declares the contract for function places keyed by an ixsFun string, and the dataset types its
 * lookups return. Most members take one ixsFun and return a single GString, an array of GString
 * identifiers or a typed row. ReadGinsfunDetail instead returns forty values through out
 * parameters, so a caller needs a variable for each. SeznamFunkci and GetDetailFunkce both yield
 * DetailFunkceTableRow rows, so the list and the detail share one column set, and FilGinsfun names
 * the columns a SeznamFunkci filter can target.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Funkční místa: detail, referent ve funkci, zástupy a hierarchie.</summary>
    public interface IGGinsfun
    {
        /// <summary>
        /// C# requires an implementation to assign all forty out parameters or throw, so after a
        /// normal return every variable has been written. The arguments are positional and many
        /// share a type (GString, GInt16, GDateTime), so a call that lists them in the wrong order
        /// still compiles.
        /// </summary>
        void ReadGinsfunDetail(GString ixsFun, out GString lic, out GInt16 aktivita, out GInt16 arw, out GString poznamka, out GDateTime datOd, out GDateTime datDo, out GDateTime datZmena, out GString zmenuProv, out GString ixsSu, out GString nazevSu, out GString zkratka, out GString nazev, out GInt16 urovenFun, out GInt16 prioritaMax, out GString fc, out GString ixsNad, out GString ixsRef, out GString nazevRef, out GString ixsOrj, out GString nazevOrj, out GString ixsUsr, out GString mistnostKod, out GString urHod, out GString tel, out GString mail, out GString fax, out GString oficNazev, out GInt16 statusFun, out GInt16 priFun, out GString ixsZmp, out GString csNazev, out GInt16 numPod, out GDateTime datMpd, out GString nazevRf, out GString zkratkaSu, out GString url, out GInt16 zInt, out GInt16 aktuz, out GInt32 poradiLog, out GString ixsOse);

        GString LoginReferentaVeFunkci(GString ixsFun);

        /// <summary>
        /// Returns its answer through the out bool, not as a return value, unlike
        /// TestPlatnyLoginZastupuProFunkci, which returns a GString.
        /// </summary>
        void TestPlatnyZastupFunkce(GString ixsFun, GString ixsRef, out bool zastupFunkce);

        /// <summary>Id referenta, jehož login a heslo platí a který funkci platně zastupuje; jinak null.</summary>
        GString TestPlatnyLoginZastupuProFunkci(GString ixsFun, GString loginName, GString passwd);

        /// <summary>
        /// Takes idk first and ixsFun second, while TestFunDleIdo takes them the other way round.
        /// Both are GString, so swapped arguments compile without warning.
        /// </summary>
        GString VratFunDleIdo(GString idk, GString ixsFun, bool zastup);

        GString TestFunDleIdo(GString ixsFun, GString idk, bool zastup);

        GString JmenoReferentaVeFunkciANazevFunkce(GString ixsFun);

        GString IxsRefReferentaNaFunkci(GString ixsFun);

        GString NazevFunkce(GString ixsFun);

        void NazvyReferentaFunkceUzluOrj(GString ixsFun, out GString nazevRef, out GString nazevFun, out GString nazevSu, out GString nazevOrj);

        GString IxsNadrizeneFunkce(GString ixsFun);

        /// <summary>
        /// Returns an array of identifiers, not a dataset, so callers get no names and must look
        /// each one up separately, for example with NazevFunkce.
        /// </summary>
        GString[] IxpNadrizenychFunkci(GString ixsFun);

        GString[] IxpPodrizenychFunkci(GString ixsFun);

        /// <summary>
        /// filters is a params array; a call with no filters passes an empty array.
        /// </summary>
        SeznamFunkciDataSet SeznamFunkci(params GFilter<FilGinsfun>[] filters);

        bool ExistujeFunkce(GString ixsFun);

        /// <summary>Funkce licence lic s právem na fázi faze (tabulka GINVFAZ).</summary>
        DataTable GetUserList(GString faze, GString lic);

        /// <summary>
        /// Returns one row of the same type that SeznamFunkci lists, not a whole dataset.
        /// </summary>
        DetailFunkceDataSet.DetailFunkceTableRow GetDetailFunkce(GString ixsFun);
    }

    /// <summary>
    /// ixs_fun and nazev match DetailFunkceTableRow properties, but ixs_su and aktivita have no
    /// property on that row.
    /// </summary>
    public enum FilGinsfun
    {
        ixs_fun,
        ixs_su,
        ixs_ref,
        nazev,
        aktivita
    }

    /// <summary>
    /// Wraps the table passed to the constructor; the SeznamFunkci property hands back that same
    /// base Table.
    /// </summary>
    public class SeznamFunkciDataSet : GDataSet<SeznamFunkciDataSet.SeznamFunkciDataTable>
    {
        public SeznamFunkciDataSet(SeznamFunkciDataTable table) : base(table) { }

        public SeznamFunkciDataTable SeznamFunkci
        {
            get { return Table; }
        }

        /// <summary>Řádky mají sloupce detailu funkce.</summary>
        public class SeznamFunkciDataTable : GDataTable<DetailFunkceDataSet.DetailFunkceTableRow>
        {
        }
    }

    /// <summary>
    /// Declares no constructor that takes a table, unlike SeznamFunkciDataSet.
    /// </summary>
    public class DetailFunkceDataSet : GDataSet<DetailFunkceDataSet.DetailFunkceTableDataTable>
    {
        public class DetailFunkceTableDataTable : GDataTable<DetailFunkceTableRow>
        {
        }

        public class DetailFunkceTableRow : GDataRow
        {
            /// <summary>
            /// The protected internal DataRowBuilder constructor follows the System.Data.DataRow
            /// pattern: rows come from their table, not from new in caller code.
            /// </summary>
            protected internal DetailFunkceTableRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each property reads and writes its value through the GDataRow base helpers and
            /// exposes it as a GString.
            /// </summary>
            public GString ixs_fun { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GString ixs_nad { get { return Str(); } set { Set(value); } }
            public GString ixs_ref { get { return Str(); } set { Set(value); } }
        }
    }
}
