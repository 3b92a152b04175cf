/*
 * Column identifiers for the supplement list. With no explicit values, the members are numbered
 * from zero to four in the order shown.
 */
namespace Telvovio.Gin.Interface
{
    /// <summary>Sloupce seznamu doplňků spisové značky.</summary>
    public enum ColSeznamDoplnkuSpisoveZnacky
    {
        SeznamDStextIxsSu,
        SeznamDStextCjExt,
        SeznamDStextKV,
        SeznamDStextAktivita,
        SeznamDStextDatZmena
    }
}
