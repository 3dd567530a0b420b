/*
 * Base for exceptions that carry an ExceptionType. Constructors that omit the type use Business,
 * and each message constructor forwards the text, plus the inner exception where one is given, to
 * ApplicationException.
 */
using MileLio.Commons.Exceptions;

namespace MileLio.Commons.Exceptions
{
    public class BusinessException : System.ApplicationException
    {
        public ExceptionType ExceptionType { get; set; }

        /// <summary>
        /// Passes no message to ApplicationException, so Message stays the system default unless a
        /// subclass overrides it, as ValidationException does.
        /// </summary>
        protected BusinessException(ExceptionType type)
        {
            this.ExceptionType = type;
        }

        public BusinessException(string message)
            : this(message, ExceptionType.Business)
        {
        }

        public BusinessException(string message, System.Exception inner)
            : this(message, inner, ExceptionType.Business)
        {
        }

        public BusinessException(string message, ExceptionType type)
            : base(message)
        {
            this.ExceptionType = type;
        }

        public BusinessException(string message, System.Exception inner, ExceptionType type)
            : base(message, inner)
        {
            this.ExceptionType = type;
        }
    }
}
