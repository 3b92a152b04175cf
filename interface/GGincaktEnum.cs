/*
 * Wraps a short activity code in GDbType. The GInt16 conversion accepts a null reference or a null
 * value and in that case leaves Value unassigned.
 */
using Telvovio.General;

namespace Telvovio.Ginis.DbModel
{
    /// <summary>Hodnota číselníku aktivit GINCAKT (100 aktivní, ...).</summary>
    public class GGincaktEnum : GDbType<short>
    {
        public static explicit operator GGincaktEnum(short value)
        {
            return new GGincaktEnum { Value = value };
        }

        public static explicit operator GGincaktEnum(GInt16 value)
        {
            GGincaktEnum result = new GGincaktEnum();
            if (value != null && !value.IsNull)
                result.Value = value.Value;
            return result;
        }
    }
}
