/*
 * Declares storing the status periods of a data box and defines the row type for that history.
 * Each row gives one status with the time span it held. The row types live in their own namespace,
 * where IGGinsads also uses them.
 */
using System.Data;
using Telvovio.General;
using Telvovio.Support.DataMessage;

namespace Telvovio.Gin.Interface
{
    /// <summary>Období stavu datové schránky.</summary>
    public interface IGGindads
    {
        /// <summary>
        /// Takes the periods as a tdbPeriodsArray from the data message support namespace, for the
        /// box named by idDs.
        /// </summary>
        void UlozActivityStatus(GString idDs, tdbPeriodsArray periodsArray);
    }
}

namespace Telvovio.Gin.Interface.GGindadsDataSet
{
    /// <summary>Historie stavu schránky (GINDADS): stav db_status od dat_od do dat_do.</summary>
    public class SeznamDataTable : GDataTable<SeznamRow>
    {
    }

    public class SeznamRow : GDataRow
    {
        protected internal SeznamRow(DataRowBuilder builder) : base(builder) { }

        public GString id_ds { get { return Str(); } set { Set(value); } }
        public GString db_status { get { return Str(); } set { Set(value); } }
        public GDateTime dat_od { get { return DT(); } set { Set(value); } }
        public GDateTime dat_do { get { return DT(); } set { Set(value); } }
    }
}
