/*
 * Queries ESU links in three shapes: a GInt32 from ZjistiVazby for one ixsEsu and rezim, a typed
 * list from Seznam, and a plain DataTable from SeznamVsechNepouzitychEsu.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Vazby ESU v aplikaci.</summary>
    public interface IGGinthes
    {
        GInt32 ZjistiVazby(GString ixsEsu, GInt16 rezim);

        GGinthesDataSet.SeznamDataTable Seznam(GString ixsEsu);

        /// <summary>
        /// Returns an untyped DataTable, so callers read its columns by name, without the typed
        /// accessors of SeznamRow.
        /// </summary>
        DataTable SeznamVsechNepouzitychEsu();
    }

    /// <summary>
    /// Wraps one SeznamDataTable; the Seznam property only renames the base Table.
    /// </summary>
    public class GGinthesDataSet : GDataSet<GGinthesDataSet.SeznamDataTable>
    {
        public SeznamDataTable Seznam
        {
            get { return Table; }
        }

        public class SeznamDataTable : GDataTable<SeznamRow>
        {
        }

        /// <summary>Vazba ESU na ESU; typ_vazby 1 je interní ESU, 2 ESU vázané na problém.</summary>
        public class SeznamRow : GDataRow
        {
            protected internal SeznamRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_esu { get { return Str(); } set { Set(value); } }
            public GString ixs_esu_vaz { get { return Str(); } set { Set(value); } }
            public GInt16 typ_vazby { get { return I16(); } set { Set(value); } }
        }
    }
}
