using System.Collections.Generic;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Spouštění uložených procedur.</summary>
    public interface IGVolaniSPIAS
    {
        /// <summary>Spustí proceduru se vstupy v pořadí jejích parametrů; výstupy přidá do seznamu.</summary>
        void ExecuteStoredProcedure(GString name, List<IGDbType> vstupniParametry, List<IGDbType> vystupniParametry);
    }
}
