/*
 * Pairs an identifier with its name. The setters are private, so only the constructor assigns the
 * values, and null arguments are stored as given.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Identifikátor se jménem.</summary>
    public class GIxsAndName
    {
        public GIxsAndName(GString ixs, GString name)
        {
            Ixs = ixs;
            Name = name;
        }

        public GString Ixs { get; private set; }

        public GString Name { get; private set; }
    }
}
