namespace MileLio.Common.BL
{
    /// <summary>
    /// Object the promotion rules reach under the name "DateFunctions" in the rule container;
    /// the rules read its members through reflection.
    /// </summary>
    public class DateFunctions
    {
    }
}
