/*
 * Declares lookup of agenda types. A caller gets either one row by its typ_ag number or the whole
 * table, both shaped by DetailTypuAgendyDataSet, whose rows pair the numeric type with its name.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Typy agend.</summary>
    public interface IGGinctag
    {
        /// <summary>
        /// Returns a single row rather than a table, so callers read typ_ag and nazev from it
        /// directly.
        /// </summary>
        DetailTypuAgendyDataSet.DetailTypuAgendyRow DetailTypuAgendy(GInt16 typAg);

        DetailTypuAgendyDataSet.DetailTypuAgendyDataTable GetData();
    }

    public class DetailTypuAgendyDataSet : GDataSet<DetailTypuAgendyDataSet.DetailTypuAgendyDataTable>
    {
        public DetailTypuAgendyDataTable DetailTypuAgendy
        {
            get { return Table; }
        }

        public class DetailTypuAgendyDataTable : GDataTable<DetailTypuAgendyRow>
        {
        }

        public class DetailTypuAgendyRow : GDataRow
        {
            protected internal DetailTypuAgendyRow(DataRowBuilder builder) : base(builder) { }

            public GInt16 typ_ag { get { return I16(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
        }
    }
}
