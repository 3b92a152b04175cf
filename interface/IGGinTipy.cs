using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Tipy pro uživatele.</summary>
    public interface IGGinTipy
    {
        /// <summary>Tipy zadaných kategorií.</summary>
        GString[] NactiTipy(params GString[] udatip);

        /// <summary>Tipy při startu modulu fáze relace.</summary>
        GString[] NactiTipyStartuModulu();
    }
}
