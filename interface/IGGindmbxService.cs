namespace Telvovio.Gin.Interface
{
    /// <summary>Služba datových schránek.</summary>
    public interface IGGindmbxService
    {
    }
}
