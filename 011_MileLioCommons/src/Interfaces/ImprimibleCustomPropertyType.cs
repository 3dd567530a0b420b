namespace MileLio.Commons.Interfaces
{
    /// <summary>
    /// Value types allowed for custom printable properties.
    /// </summary>
    public enum ImprimibleCustomPropertyType
    {
        INT,
        STRING,
        BOOLEAN,
        // Names the callers use; an alias takes the value of the member it means.
        Int = INT,
    }
}
