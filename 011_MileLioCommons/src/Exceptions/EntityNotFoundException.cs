/*
 * Not-found error typed ENTITY_NOT_FOUND that formats the type's display name and the id; the
 * object cast selects that GetEntytyDisplayName overload.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Commons.Exceptions
{
    public class EntityNotFoundException : BusinessException
    {
        public EntityNotFoundException(System.Type entityType, long id) 
            : base(string.Format(Properties.ExceptionsMsgs.entityNotExists, ResourceHelper.GetEntytyDisplayName((object)entityType), id), ExceptionType.ENTITY_NOT_FOUND)
        {
        }
    }
}
