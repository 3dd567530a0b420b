/*
 * Base for validation errors, typed VALIDATION, that keeps an optional entity and a message text.
 * Message is computed on each read: with an entity it prepends a resource heading with the
 * entity's display name, and otherwise it returns the stored text.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using System;

namespace MileLio.Commons.Exceptions.Validation
{
    public class ValidationException : BusinessException
    {

        /// <summary>
        /// Protected so that subclass constructors can replace the text after base construction, as
        /// UniqueConstraintException does.
        /// </summary>
        protected string _message;

        #region Constructors
        public ValidationException(ISTEntity entity)
            : base(ExceptionType.VALIDATION)
        {
            Entity = entity;
            // Starts with the generic resource text until a subclass overwrites _message.
            _message = GetResourceMessage("validationException");
        }
        
        public ValidationException(ISTEntity entity, string message)
            : base(ExceptionType.VALIDATION)
        {
            Entity = entity;
            _message = message;
        }
        #endregion

        private object Entity { get; set; }

        #region Auxilary Methods
        protected static string GetResourceMessage(string messageKey)
        {
            return Utils.ResourceHelper.GetExceptionMsg(messageKey);
        }

        /// <summary>
        /// A call with more than one argument after the key binds here; a single string argument
        /// binds to the (string, string) overload below.
        /// </summary>
        protected static string GetResourceMessage(string messageKey, params object[] args)
        {
            return String.Format(Utils.ResourceHelper.GetExceptionMsg(messageKey), args);            
        }

        protected static string GetResourceMessage(string messageKey, string param)
        {
            return String.Format(Utils.ResourceHelper.GetExceptionMsg(messageKey), param);            
        }

        #endregion

        #region Overrides
        public override string Message
        {
            get
            {
                if (Entity != null)
                {
                    // Yields the formatted heading, a period, a line break and then _message; a
                    // null Entity gives _message alone.
                    return GetResourceMessage("errorValidatingEntity", Utils.ResourceHelper.GetEntytyDisplayName(Entity)) + "." + Environment.NewLine + _message;
                }
                else
                {
                    return _message;
                }
            }
        }

        public override string ToString()
        {
            // Returns only Message, leaving out the type name, stack trace and inner exception.
            return Message;
        }
        #endregion


    }

}
