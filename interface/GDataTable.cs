/*
 * Builds typed ADO.NET tables whose columns come from the properties of a row class. GDataTable
 * reflects over TRow to create one column per declared, non-indexed property, and it overrides row
 * creation so that the rows it makes are TRow instances. Row properties call the protected
 * helpers, which take the calling property's name as the column name. GDataSet adds one such table
 * when it is constructed and reaches it at index zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>
    /// Základ typových řádků: vlastnost řádku čte a píše sloupec svého jména, hodnoty se drží
    /// jako obyčejné hodnoty a každé čtení vrací novou G-hodnotu.
    /// </summary>
    public class GDataRow : DataRow
    {
        protected internal GDataRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        /// <summary>
        /// CallerMemberName fills column with the calling property's name, so a getter named
        /// ixs_grf reads column ixs_grf; renaming a property also renames its column.
        /// </summary>
        protected GString Str([CallerMemberName] string column = null) { return GString.Parse(this[column]); }
        protected GInt16 I16([CallerMemberName] string column = null) { return GInt16.Parse(this[column]); }
        protected GInt32 I32([CallerMemberName] string column = null) { return GInt32.Parse(this[column]); }
        protected GInt64 I64([CallerMemberName] string column = null) { return GInt64.Parse(this[column]); }
        protected GDecimal Dec([CallerMemberName] string column = null) { return GDecimal.Parse(this[column]); }
        protected GBoolean Bool([CallerMemberName] string column = null) { return GBoolean.Parse(this[column]); }
        protected GDate Date([CallerMemberName] string column = null) { return GDate.Parse(this[column]); }
        protected GDateTime DT([CallerMemberName] string column = null) { return GDateTime.Parse(this[column]); }

        /// <summary>
        /// A DBNull cell yields default(T), which is null for reference types and zero for value
        /// types. Any other value is cast directly, so reading a stored short as int throws
        /// InvalidCastException.
        /// </summary>
        protected T Get<T>([CallerMemberName] string column = null)
        {
            object value = this[column];
            return value == DBNull.Value ? default(T) : (T)value;
        }

        /// <summary>
        /// The value goes through GDbValue.Cell before it is stored, which is the same conversion
        /// AddRow applies.
        /// </summary>
        protected void Set(object value, [CallerMemberName] string column = null)
        {
            this[column] = GDbValue.Cell(value);
        }
    }

    /// <summary>
    /// Základ typových tabulek: sloupce se berou z vlastností řádku TRow v pořadí deklarace.
    /// </summary>
    public class GDataTable<TRow> : DataTable, IEnumerable<TRow> where TRow : GDataRow
    {
        public GDataTable()
            : this(null)
        {
        }

        public GDataTable(string tableName)
        {
            // When no name is given, the type name with every "DataTable" removed is used; for
            // example, GinsgrfDataTable becomes Ginsgrf.
            TableName = tableName ?? GetType().Name.Replace("DataTable", string.Empty);
            // DeclaredOnly keeps DataRow's own public properties, such as Table and RowState, out
            // of the column list. It also leaves out properties inherited from any intermediate
            // row class.
            foreach (PropertyInfo property in typeof(TRow).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (property.GetIndexParameters().Length == 0)
                    Columns.Add(property.Name, GDbValue.PlainType(property.PropertyType));
            }
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        /// <summary>
        /// DataTable calls this for NewRow and Rows.Add. NonPublic is needed because the row
        /// constructors are protected internal, and a TRow without a DataRowBuilder constructor
        /// makes Activator throw.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return (TRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { builder }, null);
        }

        /// <summary>New row, not yet in the table.</summary>
        public TRow NewTypedRow()
        {
            return (TRow)NewRow();
        }

        /// <summary>Adds a row from values given in column order; G-values are stored as plain values.</summary>
        public TRow AddRow(params object[] values)
        {
            // Rows.Add creates the row through NewRowFromBuilder, so the cast to TRow holds.
            // Passing more values than there are columns makes Rows.Add throw.
            return (TRow)Rows.Add(values.Select(GDbValue.Cell).ToArray());
        }

        public IEnumerator<TRow> GetEnumerator()
        {
            return Rows.Cast<TRow>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Základ typových datových sad s jednou tabulkou.</summary>
    public class GDataSet<TTable> : DataSet where TTable : DataTable, new()
    {
        public GDataSet()
            : this(new TTable())
        {
        }

        public GDataSet(TTable table)
        {
            Tables.Add(table);
        }

        protected TTable Table
        {
            get { return (TTable)Tables[0]; }
        }
    }
}
