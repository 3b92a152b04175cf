namespace Telvovio.Gin.Interface
{
    /// <summary>Registr evidence subjektů.</summary>
    public enum EsuRegistry
    {
    }

    /// <summary>Převod položek mezi registry.</summary>
    public interface IGPolConvert
    {
        string GetPolozkaString(EsuRegistry regIn, EsuRegistry regOut, string polToConvert);
    }
}
