/*
 * Signals a concurrency conflict and is always typed CONCURRENCY. The constructor chosen picks one
 * of three message forms: generic, naming an entity type, or naming a type display name plus the
 * entity's text. innerEx is optional in each.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Commons.Exceptions
{
    public class ConcurrencyException : BusinessException
    {
        protected const string Concurrency = "concurrency";
        protected const string ConcurrencyGeneric = "concurrency_generic";
        protected const string ConcurrencyWithDetail = "concurrency_with_detail";

        public ConcurrencyException(System.Exception innerEx = null)
            : base(ResourceHelper.GetExceptionMsg(ConcurrencyGeneric), innerEx, ExceptionType.CONCURRENCY)
        {
        }

        /// <summary>
        /// entity must not be null, because its runtime type name and its ToString both feed the
        /// format before the base constructor runs.
        /// </summary>
        public ConcurrencyException(ISTEntity entity, System.Exception innerEx = null)
            : base(string.Format(ResourceHelper.GetExceptionMsg(ConcurrencyWithDetail), ResourceHelper.GetEntytyDisplayName(entity.GetType().Name), entity.ToString()), innerEx, ExceptionType.CONCURRENCY)
        {
        }

        public ConcurrencyException(string entityType, System.Exception innerEx = null)
            : base(string.Format(ResourceHelper.GetExceptionMsg(Concurrency), ResourceHelper.GetEntytyDisplayName(entityType)), innerEx, ExceptionType.CONCURRENCY)
        {
        }
    }
}
