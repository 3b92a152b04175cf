/*
 * Lists links between a document type ixs_typ and a property ixs_vla, each with a GInt32 poradi.
 * FilGinvtvl limits filtering to those two keys.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Vazby vlastností na typy dokumentů.</summary>
    public interface IGGinvtvl
    {
        /// <summary>
        /// With no filters the params array is empty; poradi cannot be used as a filter.
        /// </summary>
        SeznamVazebVlaNaTypDokDataSet Seznam(params GFilter<FilGinvtvl>[] filters);
    }

    public enum FilGinvtvl
    {
        ixs_typ,
        ixs_vla
    }

    public class SeznamVazebVlaNaTypDokDataSet : GDataSet<SeznamVazebVlaNaTypDokDataSet.SeznamVazebVlaNaTypDokDataTable>
    {
        /// <summary>
        /// Wraps a table that is already filled; SeznamVazebVlaNaTypDok only renames the base
        /// Table.
        /// </summary>
        public SeznamVazebVlaNaTypDokDataSet(SeznamVazebVlaNaTypDokDataTable table) : base(table) { }

        public SeznamVazebVlaNaTypDokDataTable SeznamVazebVlaNaTypDok
        {
            get { return Table; }
        }

        public class SeznamVazebVlaNaTypDokDataTable : GDataTable<SeznamVazebVlaNaTypDokRow>
        {
        }

        public class SeznamVazebVlaNaTypDokRow : GDataRow
        {
            protected internal SeznamVazebVlaNaTypDokRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_typ { get { return Str(); } set { Set(value); } }
            public GString ixs_vla { get { return Str(); } set { Set(value); } }
            public GInt32 poradi { get { return I32(); } set { Set(value); } }
        }
    }
}
