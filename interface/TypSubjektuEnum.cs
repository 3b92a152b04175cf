namespace Telvovio.Gin.Interface
{
    /// <summary>Typ subjektu ve skupině nebo ve vazbě na skupinu.</summary>
    public enum TypSubjektuEnum
    {
        Objekt_Modulu = 1
    }
}
