// Stand-in for the framework's reader filters: filter values of a reader, typed column filters and dropping empty filters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvovio.General
{
    /// <summary>Hodnoty filtru čtečky; prázdný filtr neomezuje.</summary>
    public class GBaseFilter<T> where T : IGDbType
    {
        private readonly List<GOperatorValue<IGDbType>> m_oValues = new List<GOperatorValue<IGDbType>>();

        public GBaseFilter()
        {
        }

        public GBaseFilter(T value)
        {
            m_oValues.Add(new GOperatorValue<IGDbType>(OperatorEnum.Rovno, value));
        }

        public GOperatorValue<IGDbType>[] OperatorValueList
        {
            get { return m_oValues.ToArray(); }
        }
    }

    /// <summary>Filtr na sloupec TColumn s hodnotami filtru čtečky.</summary>
    public class GFilter<TColumn, TValue> : GFilter<TColumn> where TValue : IGDbType
    {
        public GFilter(TColumn column, GBaseFilter<TValue> filter)
        {
            FilterId = Convert.ToInt32(column);
            foreach (GOperatorValue<IGDbType> value in filter.OperatorValueList)
                AddFilterValue(value);
        }
    }

    public static class GFilterExtensions
    {
        /// <summary>Filtry bez prázdných: vynechá null a filtry bez hodnoty.</summary>
        public static GFilter<T>[] Shrink<T>(this GFilter<T>[] filters)
        {
            return (filters ?? new GFilter<T>[0]).Where(f => f != null && f.OperatorValueList.Length > 0).ToArray();
        }
    }
}
