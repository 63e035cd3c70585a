/*
 * A named decimal value: the name is fixed at construction, while the value stays settable and is
 * zero until assigned.
 */
namespace SimpleEOD.Logic
{
    public class Field
    {
        private string field_name;
        private decimal field_value;

        public Field(string _field_name)
        {
            field_name = _field_name;
        }

        public string Field_Name
        {
            get { return field_name; }
        }

        public decimal Field_Value
        {
            get { return field_value; }
            set { field_value = value; }
        }
    }
}
