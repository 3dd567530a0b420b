namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Outcome of checking a tax or identity number; Message tells what is wrong when it is not
    /// valid.
    /// </summary>
    public class NumRegImpositivoResult
    {
        public bool IsValid { get; set; }
        public string Message { get; set; }
    }
}
