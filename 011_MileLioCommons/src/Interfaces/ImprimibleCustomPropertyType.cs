/*
 * INT is 0, STRING 1 and BOOLEAN 2; Int is an alias equal to INT.
 */
namespace MileLio.Commons.Interfaces
{
    public enum ImprimibleCustomPropertyType
    {
        INT,
        STRING,
        BOOLEAN,
        Int = INT,
    }
}
