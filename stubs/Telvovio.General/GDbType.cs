// Stand-in for the framework's database value types: mutable holders of one nullable value.
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Telvovio.General
{
    /// <summary>Společný základ databázových hodnot.</summary>
    public interface IGDbType
    {
        bool IsNull { get; set; }

        /// <summary>Hodnota jako obyčejný objekt, null pro prázdnou hodnotu.</summary>
        object DbValue { get; }
    }

    /// <summary>Nullable value of type T, compared by value.</summary>
    [JsonConverter(typeof(GDbTypeJsonConverter))]
    public abstract class GDbType<T> : IGDbType, IComparable, ICloneable
    {
        protected T m_Value;
        protected bool m_bIsNull = true;

        public T Value
        {
            get { return m_Value; }
            set { m_Value = value; m_bIsNull = value == null; }
        }

        public bool IsNull
        {
            get { return m_bIsNull; }
            set { m_bIsNull = value; if (value) m_Value = default(T); }
        }

        public object DbValue
        {
            get { return m_bIsNull ? null : m_Value; }
        }

        /// <summary>Převezme hodnotu jiné hodnoty téhož typu.</summary>
        internal void CopyFrom(GDbType<T> source)
        {
            if (source == null || source.IsNull) IsNull = true; else Value = source.m_Value;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public int CompareTo(object obj)
        {
            GDbType<T> other = obj as GDbType<T>;
            if (other == null || other.IsNull) return IsNull ? 0 : 1;
            if (IsNull) return -1;
            return System.Collections.Generic.Comparer<T>.Default.Compare(m_Value, other.m_Value);
        }

        public override bool Equals(object obj)
        {
            if (obj is T) return !IsNull && Equals(m_Value, (T)obj);
            GDbType<T> other = obj as GDbType<T>;
            return other != null && other.GetType() == GetType() && IsNull == other.IsNull && Equals(m_Value, other.m_Value);
        }

        public override int GetHashCode()
        {
            return IsNull ? 0 : m_Value.GetHashCode();
        }

        public override string ToString()
        {
            return IsNull ? string.Empty : Convert.ToString(m_Value, CultureInfo.CurrentCulture);
        }

        protected static bool AreEqual(GDbType<T> a, GDbType<T> b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.Equals(b);
        }

        /// <summary>Common parsing: null, DBNull and empty text give a null value.</summary>
        protected static TG ParseValue<TG>(object value, Func<object, T> convert) where TG : GDbType<T>, new()
        {
            TG result = new TG();
            if (value is GDbType<T> g) result.CopyFrom(g);
            else if (value is IGDbType d) { if (!d.IsNull) result.Value = convert(d.DbValue); }
            else if (value != null && value != DBNull.Value && !(value is string s && s.Trim().Length == 0))
                result.Value = convert(value);
            return result;
        }
    }

    /// <summary>G-values as the plain values that table cells hold.</summary>
    public static class GDbValue
    {
        /// <summary>CLR type of a column that holds values of the given type: for a G-value, the type of its value.</summary>
        public static Type PlainType(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(GDbType<>))
                    return t.GetGenericArguments()[0];
            return Nullable.GetUnderlyingType(type) ?? type;
        }

        /// <summary>Plain value for a cell; a null value gives DBNull.</summary>
        public static object Cell(object value)
        {
            IGDbType g = value as IGDbType;
            if (g != null) value = g.DbValue;
            return value ?? DBNull.Value;
        }
    }

    /// <summary>Writes a value as its plain JSON scalar and reads it back.</summary>
    public class GDbTypeJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(IGDbType).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(((IGDbType)value).DbValue);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return objectType.GetMethod("Parse", new[] { typeof(object) }).Invoke(null, new[] { reader.Value });
        }
    }

    public class GString : GDbType<string>
    {
        public GString() { }

        public GString(string value) { Value = value; }

        public GString(int maxLength, bool nullable = true) { MaxLength = maxLength; }

        /// <summary>Deklarovaná délka sloupce.</summary>
        public int MaxLength { get; private set; }

        public static GString Null { get { return new GString(); } }

        public bool IsNullOrEmpty { get { return string.IsNullOrEmpty(m_Value); } }

        public bool IsNullOrWhiteSpace { get { return string.IsNullOrWhiteSpace(m_Value); } }

        public GString Trimmed { get { return new GString(m_Value?.Trim()); } }

        public GString Trim() { return Trimmed; }

        public GString[] Split(params char[] separator)
        {
            return IsNull ? new GString[0] : Array.ConvertAll(m_Value.Split(separator), s => new GString(s));
        }

        public static GString Parse(object value)
        {
            if (value is string s) return new GString(s);
            return value is GString g ? (GString)g.Clone() : ParseValue<GString>(value, v => Convert.ToString(v, CultureInfo.InvariantCulture));
        }

        public static GString Parse(object value, int maxLength, bool trim)
        {
            GString result = Parse(value);
            if (trim && !result.IsNull) result.Value = result.Value.Trim();
            result.MaxLength = maxLength;
            return result;
        }

        public static implicit operator GString(string value) { return new GString(value); }
        public static implicit operator string(GString value) { return value?.m_Value; }
        public static bool operator ==(GString a, GString b) { return AreEqual(a, b); }
        public static bool operator !=(GString a, GString b) { return !AreEqual(a, b); }
        public static GString operator +(GString a, GString b) { return new GString((string)a + (string)b); }
        public override bool Equals(object obj) { return base.Equals(obj); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GInt16 : GDbType<short>
    {
        public GInt16() { }
        public GInt16(short value) { Value = value; }
        public static GInt16 Null { get { return new GInt16(); } }
        public static GInt16 Parse(object value) { return ParseValue<GInt16>(value, v => Convert.ToInt16(v, CultureInfo.InvariantCulture)); }
        public static GInt16 Parse(object value, bool nullable) { return Parse(value); }
        public static implicit operator GInt16(short value) { return new GInt16(value); }
        public static implicit operator short(GInt16 value) { return value.m_Value; }
        public static bool operator ==(GInt16 a, GInt16 b) { return AreEqual(a, b); }
        public static bool operator !=(GInt16 a, GInt16 b) { return !AreEqual(a, b); }
        public static bool operator >(GInt16 a, GInt16 b) { return a.CompareTo(b) > 0; }
        public static bool operator <(GInt16 a, GInt16 b) { return a.CompareTo(b) < 0; }
        public static bool operator >=(GInt16 a, GInt16 b) { return a.CompareTo(b) >= 0; }
        public static bool operator <=(GInt16 a, GInt16 b) { return a.CompareTo(b) <= 0; }
        public override bool Equals(object obj) { return base.Equals(obj); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GInt32 : GDbType<int>
    {
        public GInt32() { }
        public GInt32(int value) { Value = value; }
        public static GInt32 Null { get { return new GInt32(); } }
        public static GInt32 Parse(object value) { return ParseValue<GInt32>(value, v => Convert.ToInt32(v, CultureInfo.InvariantCulture)); }
        public static implicit operator GInt32(int value) { return new GInt32(value); }
        public static implicit operator int(GInt32 value) { return value.m_Value; }
        public static bool operator ==(GInt32 a, GInt32 b) { return AreEqual(a, b); }
        public static bool operator !=(GInt32 a, GInt32 b) { return !AreEqual(a, b); }
        public override bool Equals(object obj) { return base.Equals(obj); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GInt64 : GDbType<long>
    {
        public GInt64() { }
        public GInt64(long value) { Value = value; }
        public static GInt64 Parse(object value) { return ParseValue<GInt64>(value, v => Convert.ToInt64(v, CultureInfo.InvariantCulture)); }
        public static implicit operator GInt64(long value) { return new GInt64(value); }
    }

    public class GDecimal : GDbType<decimal>
    {
        public GDecimal() { }
        public GDecimal(decimal value) { Value = value; }
        public static GDecimal Parse(object value) { return ParseValue<GDecimal>(value, v => Convert.ToDecimal(v, CultureInfo.InvariantCulture)); }
        public static implicit operator GDecimal(decimal value) { return new GDecimal(value); }
    }

    public class GBoolean : GDbType<bool>
    {
        public GBoolean() { }
        public GBoolean(bool value) { Value = value; }
        public static GBoolean Parse(object value) { return ParseValue<GBoolean>(value, v => v is string s && s.Trim() == "1" || Convert.ToBoolean(v is string t && t.Trim() == "0" ? false : v, CultureInfo.InvariantCulture)); }
        public static implicit operator GBoolean(bool value) { return new GBoolean(value); }
    }

    public class GDate : GDbType<DateTime>
    {
        public GDate() { }
        public GDate(DateTime value) { Value = value.Date; }
        public static GDate Parse(object value) { return ParseValue<GDate>(value, v => Convert.ToDateTime(v, CultureInfo.InvariantCulture).Date); }
        public static implicit operator GDate(DateTime value) { return new GDate(value); }
        public static explicit operator GDate(GDateTime value) { return Parse(value); }
    }

    public class GDateTime : GDbType<DateTime>
    {
        public GDateTime() { }
        public GDateTime(DateTime value) { Value = value; }
        public static GDateTime Null { get { return new GDateTime(); } }
        public static GDateTime MinValue { get { return new GDateTime(DateTime.MinValue); } }
        public static GDateTime Parse(object value) { return ParseValue<GDateTime>(value, v => Convert.ToDateTime(v, CultureInfo.InvariantCulture)); }
        public static GDateTime Parse(object value, bool nullable) { return Parse(value); }
        public static implicit operator GDateTime(DateTime value) { return new GDateTime(value); }
    }
}
