/*
 * Declares a service for control results: filtered lists, a count that uses the same filters, a
 * single result by number, the history, and acceptance. All results come back as rows of one typed
 * table, which GControlsSystemDataSet wraps. GControlsResultsFilter names the fields a filter can
 * target.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Výsledky kontrol a jejich historie.</summary>
    public interface IGControlsSystem
    {
        GControlsSystemDataSet.ControlsResultsDataTable GetControlsResults(params GFilter<GControlsSystemCommon.GControlsResultsFilter>[] filters);

        int GetControlsResultsCount(params GFilter<GControlsSystemCommon.GControlsResultsFilter>[] filters);

        /// <summary>
        /// Looks up one result by por_cis_dkon, which is the same number the PorCisDkon filter
        /// targets.
        /// </summary>
        GControlsSystemDataSet.ControlsResultsRow GetControlsResult(GInt32 porCisDkon);

        /// <summary>
        /// The history comes back in the same table type as the current results.
        /// </summary>
        GControlsSystemDataSet.ControlsResultsDataTable GetControlsHistory(params GFilter<GControlsSystemCommon.GControlsResultsFilter>[] filters);

        /// <summary>Přijme výsledek (s poznámkou z řádku) a zapíše jej do historie.</summary>
        void AcceptControlsResults(GControlsSystemDataSet.ControlsResultsRow row);
    }

    public static class GControlsSystemCommon
    {
        public const string ControlsSystemSerializationName = "ControlsSystem";

        public enum GControlsResultsFilter
        {
            PorCisDkon,
            Kontrola,
            Prijato
        }
    }

    public class GControlsSystemDataSet : GDataSet<GControlsSystemDataSet.ControlsResultsDataTable>
    {
        /// <summary>
        /// Returns the single table that GDataSet added at construction.
        /// </summary>
        public ControlsResultsDataTable ControlsResults { get { return Table; } }

        public class ControlsResultsDataTable : GDataTable<ControlsResultsRow> { }

        public class ControlsResultsRow : GDataRow
        {
            protected internal ControlsResultsRow(DataRowBuilder builder) : base(builder) { }

            public GInt32 por_cis_dkon { get { return I32(); } set { Set(value); } }
            public GString kontrola { get { return Str(); } set { Set(value); } }
            public GString vysledek { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// prijato is a Boolean column read through GBoolean.Parse, and it is the field the
            /// Prijato filter targets.
            /// </summary>
            public GBoolean prijato { get { return Bool(); } set { Set(value); } }
            public GString poznamka { get { return Str(); } set { Set(value); } }
            public GString prijal { get { return Str(); } set { Set(value); } }
            public GDateTime dat_prijeti { get { return DT(); } set { Set(value); } }
        }
    }
}
