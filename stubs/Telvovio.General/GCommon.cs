// Stand-in for the framework's common helpers.
using System.Globalization;

namespace Telvovio.General
{
    public static class GCommon
    {
        /// <summary>Celé číslo z textu; výchozí hodnota, když text chybí nebo číslem není.</summary>
        public static int Parse(string text, int defaultValue)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
