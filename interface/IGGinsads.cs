/*
 * Declares saving and reading a data box's status and listing its history as GGindadsDataSet rows.
 */
using Telvovio.General;
using Telvovio.Gin.Interface.GGindadsDataSet;

namespace Telvovio.Gin.Interface
{
    /// <summary>Stav datové schránky a jeho historie.</summary>
    public interface IGGinsads
    {
        void UlozStatus(GString idDs, string dbStatus);

        /// <summary>
        /// Overload that also passes typDs.
        /// </summary>
        void UlozStatus(GString idDs, string dbStatus, int typDs);

        GString NactiStatus(GString idDs, out GDateTime datAktualizace);

        SeznamDataTable SeznamHist(GString idDs);
    }
}
