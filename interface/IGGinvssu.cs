/*
 * Adds a link between a group ixsSsu and a subject ixs of a given TypSubjektuEnum, then sets and
 * reads that link's aktivita by the same pair.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Vazby skupin subjektů na subjekty.</summary>
    public interface IGGinvssu
    {
        void PridejVazbuSkupinyNaSubjekt(GString ixsSsu, GString ixs, TypSubjektuEnum typ, GInt16 vztahSsu, GString poznamka);

        void NastavAktivituVazbySkupinyNaSubjekt(GString ixsSsu, GString ixs, GInt16 aktivita);

        GInt16 AktivitaVazbySkupinyNaSubjekt(GString ixsSsu, GString ixs);
    }
}
