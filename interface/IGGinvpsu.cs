/*
 * Lists spisová značka supplements through filters and returns a dataset that wraps a single
 * SeznamDoplnkuSpisoveZnackyDataTable with ixs_su, cj_ext, k_v, aktivita and dat_zmena per row.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Doplňky spisové značky (GINVPSU).</summary>
    public interface IGGinvpsu
    {
        /// <summary>
        /// IGGinvpsuReader.List filters on the same ColSeznamDoplnkuSpisoveZnacky columns, so both
        /// read paths share one set of filter columns.
        /// </summary>
        SeznamDoplnkuSpisoveZnackyDataSet SeznamDoplnkuSpZn(params GFilter<ColSeznamDoplnkuSpisoveZnacky>[] filters);
    }

    public class SeznamDoplnkuSpisoveZnackyDataSet : GDataSet<SeznamDoplnkuSpisoveZnackyDataSet.SeznamDoplnkuSpisoveZnackyDataTable>
    {
        /// <summary>
        /// The dataset is built from an existing table, so an implementation fills the table first
        /// and then wraps it.
        /// </summary>
        public SeznamDoplnkuSpisoveZnackyDataSet(SeznamDoplnkuSpisoveZnackyDataTable table) : base(table) { }

        public SeznamDoplnkuSpisoveZnackyDataTable SeznamDoplnkuSpisoveZnacky
        {
            get { return Table; }
        }

        public class SeznamDoplnkuSpisoveZnackyDataTable : GDataTable<SeznamDoplnkuSpisoveZnackyRow>
        {
        }

        public class SeznamDoplnkuSpisoveZnackyRow : GDataRow
        {
            protected internal SeznamDoplnkuSpisoveZnackyRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_su { get { return Str(); } set { Set(value); } }
            public GString cj_ext { get { return Str(); } set { Set(value); } }
            public GInt16 k_v { get { return I16(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
            public GDateTime dat_zmena { get { return DT(); } set { Set(value); } }
        }
    }
}
