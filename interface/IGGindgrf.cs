using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Data grafů.</summary>
    public interface IGGindgrf
    {
        GGrafyDS.GindgrfDataTable SeznamDatGrafu(GString ixsGrf, params GFilter<GGrafyDS.ColGindgrf>[] filtry);

        /// <summary>Data grafu typu typGrf sečtená po hodnotách sloupce úseku groupByCol (bez něj jeden součet).</summary>
        DataTable SeznamDatGrafu(GString ixsGrf, GInt16 typGrf, GGrafyDS.ColGindgrt? groupByCol, params GFilter<GGrafyDS.ColGindgrt>[] filtry);
    }
}
