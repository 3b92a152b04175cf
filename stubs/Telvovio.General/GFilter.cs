// Stand-in for the framework's list filters: a column, and one or more operator and value pairs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvovio.General
{
    /// <summary>Operátor filtru; Rovno, Rovné a IsEqual jsou tentýž operátor.</summary>
    public enum OperatorEnum
    {
        None = 0,
        IsEqual = 1,
        Rovno = 1,
        Rovné = 1,
        Nerovné = 2,
        Větší = 3,
        VětšíRovno = 4,
        Menší = 5,
        MenšíRovno = 6,
        Contains = 7,
        In = 8
    }

    /// <summary>Objekt frameworku.</summary>
    public interface IGObject
    {
    }

    public class GOperatorValue<T>
    {
        public GOperatorValue(OperatorEnum @operator, T value)
        {
            Operator = @operator;
            Value = value;
        }

        public OperatorEnum Operator { get; private set; }

        public T Value { get; private set; }
    }

    public interface IGFilter
    {
        /// <summary>Sloupec filtru jako číslo člena výčtu sloupců.</summary>
        int FilterId { get; set; }

        bool CaseSensitive { get; set; }

        GOperatorValue<IGDbType>[] OperatorValueList { get; }

        void AddFilterValue(GOperatorValue<IGDbType> value);
    }

    /// <summary>Podmínka na sloupec T; více hodnot platí jako nebo.</summary>
    public class GFilter<T> : IGFilter
    {
        private readonly List<GOperatorValue<IGDbType>> m_oValues = new List<GOperatorValue<IGDbType>>();

        public GFilter()
        {
        }

        public GFilter(T column, IGDbType value)
            : this(column, OperatorEnum.Rovno, value)
        {
        }

        public GFilter(T column, OperatorEnum @operator, IGDbType value)
        {
            FilterId = Convert.ToInt32(column);
            AddFilterValue(new GOperatorValue<IGDbType>(@operator, value));
        }

        public int FilterId { get; set; }

        public bool CaseSensitive { get; set; }

        public GOperatorValue<IGDbType>[] OperatorValueList
        {
            get { return m_oValues.ToArray(); }
        }

        public void AddFilterValue(GOperatorValue<IGDbType> value)
        {
            m_oValues.Add(value);
        }

        public static GFilter<T>[] JoinFilters(GFilter<T>[] filters, GFilter<T>[] additional)
        {
            return (filters ?? new GFilter<T>[0]).Concat(additional ?? new GFilter<T>[0]).ToArray();
        }
    }
}
