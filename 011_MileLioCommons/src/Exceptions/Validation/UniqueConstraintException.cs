/*
 * Reports a duplicate on unique properties and is typed VALIDATION through ValidationException.
 * Both constructors replace the generic text the base sets with one naming the entity's display
 * name, the entity itself and the display names of the unique properties.
 */
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Commons.Exceptions.Validation
{
    public class UniqueConstraintException : ValidationException
    {
        public UniqueConstraintException(ISTEntity entity, string[] uniqueProperties)
            : base(entity)
        {
            // The entity is formatted through its ToString as the second argument.
            _message = string.Format(Utils.ResourceHelper.GetExceptionMsg("uniquePropertyDuplicated"),
                                     Utils.ResourceHelper.GetEntytyDisplayName(entity),
                                     entity,
                                     Utils.ResourceHelper.GetPropertiesDisplayName(entity.GetType().Name, uniqueProperties));
        }

        public UniqueConstraintException(ISTEntity entity, Utils.UniqueConstraint unique)
            : base(entity)
        {
            // A non-blank custom message on the constraint wins; a null, empty or whitespace
            // message falls back to the formatted resource text.
            if (StringUtils.IsNullOrWhiteSpace(unique.Message))
                _message = string.Format(Utils.ResourceHelper.GetExceptionMsg("uniquePropertyDuplicated"),
                                         Utils.ResourceHelper.GetEntytyDisplayName(entity),
                                         entity,
                                         Utils.ResourceHelper.GetPropertiesDisplayName(entity.GetType().Name, unique.Unique.ToArray()));
            else
                _message = unique.Message;
        }
    }
}
