// Part of the application-server stand-in: the one helper that filters and copies store rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Filtrování a kopírování řádků úložiště.</summary>
    public static class GStore
    {
        /// <summary>Kopie tabulky s řádky, které splňují všechny filtry (sloupce dle výčtu TCol) a podmínku.</summary>
        public static T Select<T, TCol>(T table, IEnumerable<GFilter<TCol>> filters, Func<DataRow, bool> condition = null) where T : DataTable
        {
            IGFilter[] list = (filters ?? Enumerable.Empty<GFilter<TCol>>()).Where(f => f != null).ToArray();
            return Copy(table, table.Rows.Cast<DataRow>().Where(r => list.All(f => Matches(r, f, typeof(TCol))) && (condition == null || condition(r))));
        }

        /// <summary>Nová tabulka téhož typu a schématu s kopiemi řádků.</summary>
        public static T Copy<T>(T table, IEnumerable<DataRow> rows) where T : DataTable
        {
            T copy = (T)table.Clone();
            foreach (DataRow row in rows.ToList())
                copy.ImportRow(row);
            return copy;
        }

        /// <summary>Řádky, jejichž sloupce mají dané hodnoty (dvojice jméno, hodnota); prázdné hodnotě jako v databázi neodpovídá žádný řádek.</summary>
        public static IEnumerable<DataRow> Where(DataTable table, params object[] columnValues)
        {
            return Matching(table, columnValues, false).ToList();
        }

        /// <summary>Jako Where, ale prázdné hodnotě odpovídají prázdné buňky (IS NULL).</summary>
        public static IEnumerable<DataRow> WhereNull(DataTable table, params object[] columnValues)
        {
            return Matching(table, columnValues, true).ToList();
        }

        /// <summary>První řádek s danými hodnotami; podle primárního klíče tabulky, hledá-li se jen podle něj.</summary>
        public static DataRow Find(DataTable table, params object[] columnValues)
        {
            if (columnValues.Length == 2 && table.PrimaryKey.Length == 1 && table.PrimaryKey[0].ColumnName == (string)columnValues[0])
                return GDbValue.Cell(columnValues[1]) == DBNull.Value ? null : table.Rows.Find(GDbValue.Cell(columnValues[1]));
            return Matching(table, columnValues, false).FirstOrDefault();
        }

        private static IEnumerable<DataRow> Matching(DataTable table, object[] columnValues, bool nullMatchesNull)
        {
            int count = columnValues.Length / 2;
            DataColumn[] columns = new DataColumn[count];
            object[] values = new object[count];
            for (int i = 0; i < count; i++)
            {
                columns[i] = table.Columns[(string)columnValues[2 * i]];
                values[i] = GDbValue.Cell(columnValues[2 * i + 1]);
                if (columns[i] == null || values[i] == DBNull.Value && !nullMatchesNull)
                    return Enumerable.Empty<DataRow>();
            }
            return table.Rows.Cast<DataRow>().Where(r =>
            {
                for (int i = 0; i < count; i++)
                    if (Compare(r[columns[i]], values[i], false) != 0)
                        return false;
                return true;
            });
        }

        /// <summary>Přepíše řádek se stejnými hodnotami klíčových sloupců, jinak přidá kopii.</summary>
        public static void Uloz(DataTable table, DataRow row, params string[] keys)
        {
            DataRow stored = Find(table, keys.SelectMany(k => new[] { k, row[k] }).ToArray());
            if (stored == null)
                table.Rows.Add(row.ItemArray);
            else
                stored.ItemArray = row.ItemArray;
        }

        /// <summary>Hodnota je zadána: není null ani prázdná G-hodnota.</summary>
        public static bool Zadano(IGDbType value)
        {
            return value != null && !value.IsNull;
        }

        /// <summary>Sloupec tabulky pro člena výčtu sloupců: jméno bez ohledu na velikost písmen a podtržítka.</summary>
        public static string ColumnName(DataTable table, Type columns, int filterId)
        {
            string name = Normalize(Enum.GetName(columns, filterId) ?? filterId.ToString());
            DataColumn column = table.Columns.Cast<DataColumn>().Where(c => name.EndsWith(Normalize(c.ColumnName)))
                .OrderByDescending(c => Normalize(c.ColumnName) == name).ThenByDescending(c => c.ColumnName.Length).FirstOrDefault();
            if (column == null)
                throw new ArgumentException("No column of " + table.TableName + " for filter " + Enum.GetName(columns, filterId));
            return column.ColumnName;
        }

        /// <summary>Filtr platí, když platí kterákoli z jeho dvojic operátor a hodnota; prázdná hodnota se nepoužije.</summary>
        public static bool Matches(DataRow row, IGFilter filter, Type columns)
        {
            object cell = row[ColumnName(row.Table, columns, filter.FilterId)];
            return filter.OperatorValueList.Any(ov => Matches(cell, ov.Operator, GDbValue.Cell(ov.Value), filter.CaseSensitive));
        }

        private static bool Matches(object cell, OperatorEnum @operator, object value, bool caseSensitive)
        {
            if (value == DBNull.Value)
                return true;
            switch (@operator)
            {
                case OperatorEnum.Nerovné: return Compare(cell, value, caseSensitive) != 0;
                case OperatorEnum.Větší: return cell != DBNull.Value && Compare(cell, value, caseSensitive) > 0;
                case OperatorEnum.VětšíRovno: return cell != DBNull.Value && Compare(cell, value, caseSensitive) >= 0;
                case OperatorEnum.Menší: return cell != DBNull.Value && Compare(cell, value, caseSensitive) < 0;
                case OperatorEnum.MenšíRovno: return cell != DBNull.Value && Compare(cell, value, caseSensitive) <= 0;
                case OperatorEnum.Contains: return cell.ToString().IndexOf(value.ToString(), caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0;
                case OperatorEnum.In: return value.ToString().Split(',').Any(v => Compare(cell, v.Trim(), caseSensitive) == 0);
                default: return Compare(cell, value, caseSensitive) == 0;
            }
        }

        /// <summary>Porovná hodnotu buňky s hodnotou: čísla jako čísla, data jako data, jinak text.</summary>
        public static int Compare(object cell, object value, bool caseSensitive)
        {
            if (cell is string && value is string)
                return string.Compare((string)cell, (string)value, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            if (cell == DBNull.Value || cell == null || value == DBNull.Value || value == null)
                return (cell == DBNull.Value || cell == null ? 0 : 1) - (value == DBNull.Value || value == null ? 0 : 1);
            if (cell is Enum) cell = Convert.ToInt64(cell);
            if (value is Enum) value = Convert.ToInt64(value);
            decimal a, b;
            if (IsNumber(cell, out a) && IsNumber(value, out b))
                return a.CompareTo(b);
            if (cell is DateTime || value is DateTime)
                return Convert.ToDateTime(cell).CompareTo(Convert.ToDateTime(value));
            return string.Compare(cell.ToString(), value.ToString(), caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsNumber(object value, out decimal number)
        {
            bool result = !(value is string || value is DateTime || value is bool) && value is IConvertible;
            number = result ? Convert.ToDecimal(value) : 0;
            return result;
        }

        private static string Normalize(string name)
        {
            return name.Replace("_", string.Empty).ToLowerInvariant();
        }

        /// <summary>Nová typová datová sada s kopiemi řádků v její tabulce.</summary>
        public static TSet CopySet<TSet>(IEnumerable<DataRow> rows) where TSet : DataSet, new()
        {
            TSet set = new TSet();
            foreach (DataRow row in rows.ToList())
                set.Tables[0].ImportRow(row);
            return set;
        }
    }
}
