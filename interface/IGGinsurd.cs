using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Odkaz na úřední desku.</summary>
    public interface IGGinsurd
    {
        bool NactiUrl(out GString url, out GString nazev);
    }
}
