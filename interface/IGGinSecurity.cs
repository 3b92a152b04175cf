namespace Telvovio.Gin.Interface
{
    /// <summary>Serverové cache PINů certifikátů a účtu datové schránky.</summary>
    public interface IGGinSecurity
    {
        bool IsPinCached(string thumbprint);

        void Store602AccountToCache(string id602, string password);

        bool Is602AccountCached();
    }
}
