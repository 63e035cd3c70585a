/*
 * Declares two enums, one for value kinds and one for three table categories.
 */
namespace SimpleEOD.Logic
{
    public enum DataType
    {
        Decimal,
        Int,
        Text
    }

    public enum TableType
    {
        Sales,
        Prod,
        EOD
    }
}
