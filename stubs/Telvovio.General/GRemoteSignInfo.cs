// Stand-in for the signing library's remote-signing option: the signer's account in the remote signing system.
namespace Telvovio.Support.Sign
{
    /// <summary>Možnost vzdáleného podpisu účtem ve vzdáleném systému.</summary>
    public class GRemoteSignInfo
    {
        public string AccountId { get; set; }
    }
}
