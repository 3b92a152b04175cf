/*
 * Declares a service that records identifier requests and hands out identifiers for them, along
 * with the typed data set that carries both the request log and the issued identifiers. A caller
 * fills a LogRow and passes it to GenerujIxs, which returns the new identifiers as strings. The
 * other calls read back what was stored: requests filtered by FilterGinlixg columns, the
 * identifiers of one request by its id_ixg, or identifiers filtered by FilterGincixs columns. The
 * id_ixg value ties a LogRow to its IxListRow entries.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Generátor identifikátorů: požadavky (GINLIXG) a vydané identifikátory (GINCIXS).</summary>
    public interface IGGeneratorIxs
    {
        GeneratorIxsDataSet.LogDataTable SeznamPozadavku(params GFilter<FilterGinlixg>[] filters);

        /// <summary>Identifikátory vydané k požadavku.</summary>
        GString[] DetailPozadavku(GInt32 idIxg);

        GeneratorIxsDataSet.IxListDataTable SeznamIx(params GFilter<FilterGincixs>[] filters);

        /// <summary>Zaeviduje požadavek z řádku a vydá pocet nových identifikátorů.</summary>
        GString[] GenerujIxs(GeneratorIxsDataSet.LogRow data);
    }

    public enum FilterGinlixg
    {
        id_ixg,
        zmenu_prov
    }

    public enum FilterGincixs
    {
        id_ixg,
        ixs
    }

    public class GeneratorIxsDataSet : DataSet
    {
        public class LogDataTable : GDataTable<LogRow>
        {
        }

        public class LogRow : GDataRow
        {
            protected internal LogRow(DataRowBuilder builder) : base(builder) { }

            public GInt32 id_ixg { get { return I32(); } set { Set(value); } }
            /// <summary>
            /// Number of identifiers that GenerujIxs is asked to issue for this request.
            /// </summary>
            public GInt32 pocet { get { return I32(); } set { Set(value); } }
            public GString popis { get { return Str(); } set { Set(value); } }
            public GDateTime dat_mpd { get { return DT(); } set { Set(value); } }
            public GString zmenu_prov { get { return Str(); } set { Set(value); } }
        }

        public class IxListDataTable : GDataTable<IxListRow>
        {
        }

        public class IxListRow : GDataRow
        {
            protected internal IxListRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// Links the issued identifier back to the LogRow with the same id_ixg.
            /// </summary>
            public GInt32 id_ixg { get { return I32(); } set { Set(value); } }
        }
    }
}
