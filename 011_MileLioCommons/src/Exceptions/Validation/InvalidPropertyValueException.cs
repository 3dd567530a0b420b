/*
 * Validation errors for a single property. Each constructor picks a resource message and fills it
 * with the property's display name plus the offending value, the lengths or the allowed values.
 * The entity goes to ValidationException, so Message prefixes the entity heading.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;

namespace MileLio.Commons.Exceptions.Validation
{
    public class InvalidPropertyValueException : ValidationException
    {
        /// <summary>
        /// With one string argument after the key, the call binds to GetResourceMessage(string,
        /// string) rather than the params form. entity must not be null, since GetType runs first.
        /// </summary>
        public InvalidPropertyValueException(ISTEntity entity, string property)
            : base(entity, string.Format(GetResourceMessage("propertyValueNotSet",
                 Utils.ResourceHelper.GetPropertyDisplayName(entity.GetType().Name, property))))
        {
        }

        public InvalidPropertyValueException(ISTEntity entity, string property, object value)
            : base(entity, GetResourceMessage("invalidPropertyValueSet",
                 Utils.ResourceHelper.GetPropertyDisplayName(entity.GetType().Name, property),
                 value))
        {
        }

        /// <summary>
        /// Example: a value of length 60 against 50 allowed passes the display name, 60 and 50, in
        /// that order.
        /// </summary>
        public InvalidPropertyValueException(ISTEntity entity, string property, int valueLength,
                                             int allowedLength)
            : base(entity, GetResourceMessage("invalidStringLength",
                 Utils.ResourceHelper.GetPropertyDisplayName(entity.GetType().Name, property),
                 valueLength,
                 allowedLength))
        {
        }

        public InvalidPropertyValueException(ISTEntity entity, string property, object value, string allowedValues)
            : base(entity, GetResourceMessage("invalidPropertyValueSetWithValidValues",
                 Utils.ResourceHelper.GetPropertyDisplayName(entity.GetType().Name, property),
                 value,
                 allowedValues))
        {
        }
    }
}
