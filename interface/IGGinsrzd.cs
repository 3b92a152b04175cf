/*
 * Declares the lifecycle of ESU rozdělovníky: a list, a detail read through ref parameters,
 * creation, update, separate aktivita read and set, and identifier generation.
 * SeznamRozdelovnikuEsu returns a plain DataTable, so callers read its columns by name, not
 * through typed properties.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Rozdělovníky ESU.</summary>
    public interface IGGinsrzd
    {
        DataTable SeznamRozdelovnikuEsu(params GFilter<ColGinsrzd>[] filters);

        /// <summary>
        /// All values after ixsRzd are ref and must be assigned before the call.
        /// </summary>
        void NactiDetailRozdelovnikuEsu(GString ixsRzd, ref GString nazev, ref GString poznamka, ref GInt16 typRzd, ref GString ixsVlastnik, ref GDateTime datZmena, ref GString zmenuProv, ref GInt16 aktivita);

        /// <summary>Založí rozdělovník; vrací skutečně použitý identifikátor.</summary>
        GString ZalozNovyRozdelovnikEsu(GString ixsRzd, GString nazev, GString poznamka, GInt16 typRzd, GString ixsVlastnik);

        /// <summary>
        /// Takes aktivita, which creation does not, and takes the same ixsVlastnik owner field.
        /// </summary>
        void OpravRozdelovnikEsu(GString ixsRzd, GString nazev, GString poznamka, GInt16 typRzd, GString ixsVlastnik, GInt16 aktivita);

        /// <summary>Aktivita rozdělovníku, prázdná hodnota pro neexistující.</summary>
        GInt16 AktivitaRozdelovnikuEsu(GString ixsRzd);

        void NastavAktivituRozdelovnikuEsu(GString ixsRzd, GInt16 aktivita);

        /// <summary>
        /// Gives callers an identifier to pass to ZalozNovyRozdelovnikEsu.
        /// </summary>
        GString GenerujIxsRzd();
    }

    /// <summary>Sloupce seznamu rozdělovníků.</summary>
    public enum ColGinsrzd
    {
    }
}
