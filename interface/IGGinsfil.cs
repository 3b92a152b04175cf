using System.IO;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Soubory uložené podle jména a fáze (roviny).</summary>
    public interface IGGinsfil
    {
        /// <summary>Data souboru; bez fáze platí fáze volajícího, bez typu kterýkoli typ.</summary>
        byte[] LoadBlobFromGinsfil(string fileName, GString faze, GInt16 typSouboru);

        GString[] SeznamFaziKSouboru(string fileName);

        /// <summary>Uloží soubor; uložený soubor přepíše jen s aktualizovat.</summary>
        void UlozSoubor(GString faze, string fileName, bool aktualizovat, Stream file);

        void UlozSoubor2(GString faze, string fileName, bool aktualizovat, Stream file, GString pth, GString poznamka, GInt16 typSouboru);

        GString PosledniPouzitaCesta(GString faze, string fileName);
    }
}
