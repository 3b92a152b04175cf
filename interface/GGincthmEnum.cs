/*
 * Wraps a value-type code in GDbType, typed by the nested Enum. The GInt16 conversion leaves Value
 * unassigned for null input.
 */
using Telvovio.General;

namespace Telvovio.Ginis.DbModel
{
    /// <summary>Hodnota číselníku typů hodnot masek GINCTHM.</summary>
    public class GGincthmEnum : GDbType<GGincthmEnum.Enum>
    {
        public enum Enum : short
        {
            Short = 1,
            Int = 2,
            BigInt = 3,
            Date = 4,
            DateTime = 5,
            Text = 6
        }

        public static explicit operator GGincthmEnum(GInt16 value)
        {
            GGincthmEnum result = new GGincthmEnum();
            if (value != null && !value.IsNull)
                result.Value = (Enum)value.Value;
            return result;
        }
    }
}
