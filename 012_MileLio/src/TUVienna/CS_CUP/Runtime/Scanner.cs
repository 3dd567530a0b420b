namespace TUVienna.CS_CUP.Runtime
{
    /// <summary>
    /// Source of tokens for lr_parser; after the end of the text it keeps returning the EOF symbol.
    /// </summary>
    public interface Scanner
    {
        Symbol next_token();
    }
}
