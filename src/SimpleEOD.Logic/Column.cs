/*
 * Immutable description of one column: a name paired with its TableType and DataType, all set once
 * by the constructor and exposed only through read-only properties. The constructor takes a null
 * name without complaint.
 */
namespace SimpleEOD.Logic
{
    public class Column
    {
        private string column_name;
        private TableType table_type;
        private DataType data_type;

        public Column(string _column_name, TableType _table_type, DataType _data_type)
        {
            column_name = _column_name;
            table_type = _table_type;
            data_type = _data_type;
        }

        public string Column_Name
        {
            get { return column_name; }
        }

        public TableType Table_Type
        {
            get { return table_type; }
        }

        public DataType Data_Type
        {
            get { return data_type; }
        }
    }
}
