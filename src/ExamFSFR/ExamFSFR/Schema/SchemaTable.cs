/*
 * Derived tables declare their columns with AddColumn in their constructors and pass a row factory
 * here. DataTable calls NewRowFromBuilder for each row it creates, including rows read from XML,
 * and the factory builds each of them as TRow.
 */
using System;
using System.Data;

namespace ExamFSFR.Schema
{
    // Основа типизированных таблиц: строки таблицы создаются своего типа,
    // поэтому (XRow[])table.Select(...) работает
    public class SchemaTable<TRow> : DataTable where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> _new_row;

        public SchemaTable(string table_name, Func<DataRowBuilder, TRow> new_row)
            : base(table_name)
        {
            _new_row = new_row;
        }

        public TRow this[int index]
        {
            // An index outside Rows throws.
            get { return (TRow)Rows[index]; }
        }

        protected void AddColumn(string column_name, Type type)
        {
            Columns.Add(column_name, type);
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return _new_row(builder);
        }
    }
}
