/*
 * Looks up one employee by ixs_zmp and returns a typed row. The row carries the employee's own
 * keys (ixs_fun, ixs_ref, typ_zmp) next to the display names nazev_ref and nazev_fun.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Zaměstnanci.</summary>
    public interface IGGinszmp
    {
        /// <summary>Zaměstnanec se jménem svého referenta a názvem své funkce.</summary>
        DetailGinszmpDataSet.DetailGinszmpRow NactiDetailGinszmp(GString ixsZmp);
    }

    public class DetailGinszmpDataSet : GDataSet<DetailGinszmpDataSet.DetailGinszmpDataTable>
    {
        public DetailGinszmpDataTable DetailGinszmp
        {
            get { return Table; }
        }

        public class DetailGinszmpDataTable : GDataTable<DetailGinszmpRow>
        {
            /// <summary>
            /// Callers get new rows here because the row constructor is protected internal;
            /// NewTypedRow from the base table builds them.
            /// </summary>
            public DetailGinszmpRow NewDetailGinszmpRow()
            {
                return NewTypedRow();
            }
        }

        public class DetailGinszmpRow : GDataRow
        {
            protected internal DetailGinszmpRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Accessors pass no column name to Str(), I16() or Set(), so the base GDataRow
            /// resolves the column; check that mapping before renaming a property.
            /// </summary>
            public GString ixs_zmp { get { return Str(); } set { Set(value); } }
            public GString ixs_fun { get { return Str(); } set { Set(value); } }
            public GString ixs_ref { get { return Str(); } set { Set(value); } }
            /// <summary>20 je notář.</summary>
            public GInt16 typ_zmp { get { return I16(); } set { Set(value); } }
            public GString nazev_ref { get { return Str(); } set { Set(value); } }
            public GString nazev_fun { get { return Str(); } set { Set(value); } }
        }
    }
}
