// Stand-in for the framework's reader messages: data requests, their answers and list answers as tables.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Telvovio.General.ApplicationInterface
{
    public interface IGAppLogicDataRequest
    {
    }

    public interface IGAppLogicData
    {
    }

    /// <summary>Žádost čtečky o data: filtry seznamu.</summary>
    public class GAppLogicDataRequest<TFilter> : IGAppLogicDataRequest
    {
        public TFilter[] Filters { get; set; }
    }

    /// <summary>Data čtečky pro žádost.</summary>
    public class GAppLogicData<T> : IGAppLogicData
    {
        public GAppLogicData(IGAppLogicDataRequest request, GServiceListResponse<T> response)
        {
            Data = response.Data;
        }

        public List<T> Data { get; private set; }
    }

    public static class GServiceListResponseExtensions
    {
        /// <summary>Tabulka se sloupcem za každou veřejnou vlastnost T (G-hodnoty jako obyčejné hodnoty) a řádkem za položku.</summary>
        public static DataTable ToDataTable<T>(this GServiceListResponse<T> response)
        {
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            DataTable table = new DataTable(typeof(T).Name);
            foreach (PropertyInfo property in properties)
                table.Columns.Add(property.Name, GDbValue.PlainType(property.PropertyType));
            foreach (T item in response.Data ?? new List<T>())
                table.Rows.Add(properties.Select(p => GDbValue.Cell(p.GetValue(item))).ToArray());
            return table;
        }
    }
}
