namespace Telvovio.Gin.Interface
{
    /// <summary>Serverový krok spouštěný pro fázi.</summary>
    public interface IGGingzip
    {
        bool Run(string faze, ref string vysledek);
    }
}
