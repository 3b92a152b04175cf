using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Definice asistentů (IAS) a jejich přiřazení k fázím.</summary>
    public interface IGDefiniceNastaveniIAS
    {
        /// <summary>Hlavička typu asistenta.</summary>
        DataTable GetNastaveniIAS(GInt16 typIas);

        /// <summary>Možné třídění: pol_ias, vychozi, pol_ias_txt.</summary>
        DataTable GetMozneTrideniIAS(GInt16 typIas);

        /// <summary>Možné sloupce gridu: sl_ias, vychozi, sl_ias_txt, k_s.</summary>
        DataTable GetMozneSloupceProGridIAS(GInt16 typIas);

        /// <summary>Možný výběr historie: typ_duh, vychozi, typ_duh_txt.</summary>
        DataTable GetMoznyVyberHistorieIAS(GInt16 typIas);

        /// <summary>Typy asistentů přiřazené fázi relace (sloupec 0).</summary>
        DataTable PrirazeneIAS();
    }
}
