/*
 * Holds one queued item's data as a DataTable with string value and field columns, plus a status
 * text that starts empty; callers fill both.
 */
using System.Data;

namespace SimpleEOD.Logic
{
    public class QueueContents
    {
        private DataTable table;
        private string status;

        public QueueContents()
        {
            //table[0] - value
            //table[1] - field
            table = new DataTable();
            table.Columns.Add("value", typeof(string));
            table.Columns.Add("field", typeof(string));

            status = "";
        }

        public DataTable Table
        {
            get { return table; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
