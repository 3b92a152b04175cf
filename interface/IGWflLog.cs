namespace Telvovio.Gin.Interface
{
    /// <summary>Log workflow na serveru.</summary>
    public interface IGWflLog
    {
        void Log(string calling, string msg);
    }
}
