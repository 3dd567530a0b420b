/*
 * Exception whose Message returns the exact text passed to its constructor.
 */
using System;

public class ParserException : Exception
{
    private string messa;
    
    public ParserException (string msg)
    {
        this.messa = msg;
    }
    public override string Message
    {
        get
        {
            return messa;
        }
    }

}
