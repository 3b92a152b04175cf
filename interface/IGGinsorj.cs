/*
 * Declares one filtered listing of organisational units, the FilGinsorj columns a filter can
 * target, and the dataset that carries the result.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Organizační jednotky.</summary>
    public interface IGGinsorj
    {
        /// <summary>
        /// filtry is a params array; with no filters it is empty.
        /// </summary>
        SeznamOrjDataSet SeznamOrj(params GFilter<FilGinsorj>[] filtry);
    }

    public enum FilGinsorj
    {
        /// <summary>
        /// Each FilGinsorj member has a SeznamOrjRow property of the same name.
        /// </summary>
        ixs_orj,
        nazev,
        aktivita
    }

    public class SeznamOrjDataSet : GDataSet<SeznamOrjDataSet.SeznamOrjDataTable>
    {
        /// <summary>
        /// Wraps the table passed in; SeznamOrj returns that base Table.
        /// </summary>
        public SeznamOrjDataSet(SeznamOrjDataTable table) : base(table) { }

        public SeznamOrjDataTable SeznamOrj
        {
            get { return Table; }
        }

        public class SeznamOrjDataTable : GDataTable<SeznamOrjRow>
        {
        }

        public class SeznamOrjRow : GDataRow
        {
            protected internal SeznamOrjRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_orj { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }
}
