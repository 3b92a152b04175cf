// Stand-in for the framework's operator helpers: the shortcut and the display name of each filter operator.
using System;

namespace Telvovio.General
{
    /// <summary>Zkratky a názvy operátorů filtru (pořadí podle hodnot OperatorEnum).</summary>
    public static class GALUtils
    {
        private static readonly string[] s_aZkratky = { "", "=", "<>", ">", ">=", "<", "<=", "like", "in" };
        private static readonly string[] s_aNazvy = { "", "rovno", "nerovno", "větší", "větší nebo rovno", "menší", "menší nebo rovno", "obsahuje", "je v seznamu" };

        /// <summary>Zkratka operátoru, jakou nese filtr JSON ({o: '&gt;', v: 5}).</summary>
        public static string OperatorEnum2Shortcut(OperatorEnum op)
        {
            return s_aZkratky[(int)op];
        }

        /// <summary>Název operátoru pro editor filtrů; prázdný pro operátor None.</summary>
        public static string OperatorEnum2String(OperatorEnum op)
        {
            return s_aNazvy[(int)op];
        }

        public static OperatorEnum OperatorShortcut2Enum(string shortcut)
        {
            int index = Array.IndexOf(s_aZkratky, shortcut.Trim().ToLowerInvariant());
            if (index < 0)
                throw new ArgumentException("Unknown operator " + shortcut, "shortcut");
            return (OperatorEnum)index;
        }
    }
}
