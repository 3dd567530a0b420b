using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data.Objects.DataClasses;
using System.Reflection;
using System.Data;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils
{
    /// <summary>
    /// Class: SelfReferencesTracking       
    /// </summary>    
    public class SelfReferencesTracking
    {
        /// <summary>
        /// Cloned entities are matched to their originals by set name plus key values.
        /// </summary>
        public string EntitySetName;
        public EntityObject NewEntityObject;
        public EntityKey OriginalKeys;
    }


    public static class EntityObjectExtension
    {
        /// <summary>
        /// This list is kept per thread and is started afresh by each outermost Clone call.
        /// </summary>
        [ThreadStatic]
        private static System.Collections.Generic.List<SelfReferencesTracking> _tracking;

        [ThreadStatic]
        private static int _cloneDepth;

        /// <summary>
        /// Shallow copy through reflection: key properties are left at their defaults, scalars are
        /// copied, and loaded child collections are cloned recursively.
        /// </summary>
        public static EntityObject Clone(this EntityObject entityObject)
        {
            // Create a new object using reflection
            var newObject = entityObject.GetType().GetConstructor(new Type[] { }).Invoke(new object[] { });

            // The new object is registered before its properties are copied, so a nested clone
            // that points back to this entity can find the copy.
            if (_cloneDepth == 0) _tracking = new System.Collections.Generic.List<SelfReferencesTracking>();
            _tracking.Add(new SelfReferencesTracking()
            {
                EntitySetName = entityObject.EntityKey.EntitySetName,
                OriginalKeys = entityObject.EntityKey,
                NewEntityObject = (EntityObject)newObject
            });
            _cloneDepth++;

            // Get all the properties of the objects that we are trying to clone
            PropertyInfo[] properties = entityObject.GetType().GetProperties();
            foreach (var propertyInfo in properties)
            {
                try
                {
                    // Get the value of the property in it's original object or entity
                    var value = propertyInfo.GetValue(entityObject, null);
                    PropertyInfo myProperty = propertyInfo;

                    // Properties that belong to the EntityKey are skipped, so the clone keeps
                    // default key values and is seen as a new row.
                    if (entityObject.EntityKey.EntityKeyValues.Where(x => x.Key == myProperty.Name).Count() == 0)
                    {
                        if (propertyInfo.PropertyType != typeof(EntityKey) && propertyInfo.PropertyType != typeof(EntityState)
                            && propertyInfo.PropertyType != typeof(EntityReference<>))
                        {
                            // Check if the current property has a EdmRelationshipNavigationProperty attribute. 
                            // If yes, we dont want to clone that as we only want the original object and entity
                            if (propertyInfo.GetCustomAttributes(typeof(EdmRelationshipNavigationPropertyAttribute), false).Count() == 1)
                            {
                                // A navigation property of the same type as the entity is pointed
                                // at the matching clone that is already tracked, not cloned again.
                                if (value.GetType() == entityObject.GetType())
                                {
                                    EntityObject selfRefrencedEntityObject = (EntityObject)propertyInfo.GetValue(entityObject, null);
                                    EntityObject newSelfRefrencedEntityObject = null;
                                    foreach (var item in _tracking.Where(x => x.EntitySetName == selfRefrencedEntityObject.EntityKey.EntitySetName))
                                    {
                                        foreach (var key in selfRefrencedEntityObject.EntityKey.EntityKeyValues)
                                        {
                                            foreach (var origKey in item.OriginalKeys.EntityKeyValues)
                                            {
                                                if (newSelfRefrencedEntityObject == null)
                                                {
                                                    // Key values are compared as boxed objects, so
                                                    // Equals is used to compare the values they hold.
                                                    if (origKey.Key == key.Key && Equals(origKey.Value, key.Value))
                                                    {
                                                        newSelfRefrencedEntityObject = item.NewEntityObject;
                                                    }
                                                }
                                                else { break; }
                                            }
                                        }
                                        // This runs once for every tracked item in the set, so the
                                        // last iteration decides the final value, which may be
                                        // null.
                                        propertyInfo.SetValue(newObject, newSelfRefrencedEntityObject, null);
                                    }
                                }
                                else
                                {
                                    // check if the property is a collection 
                                    // for example: then property is child of type Child that has a navigation property of Parent of type Parent.

                                    //The child will be cloned but will also clone the Parent object that is referenced using the Parent object
                                    // so, lets say we have the following properties:
                                    // Child.Parent of type Parent that probably contains many Children - and will cause an infinite loop situation
                                    // Child.Books of type ICollection<Book> that contains Books of a child

                                    //if this happens, the collection of Books should not be cloned so as to avoid an infinite loop
                                    if (!value.GetType().IsGenericType)
                                        continue;

                                    // A collection of the entity's own type is skipped to prevent
                                    // endless recursion.
                                    if (value.GetType().GetGenericArguments().First().FullName.Equals(entityObject.GetType().FullName))
                                    {
                                        // We need to skip this property as the base class that contains a collection of sub classes also contains within 
                                        // each subclass a property for parent that will reference the base class causing an endless loop
                                        continue;

                                    }

                                    // Lets say we have an object called Child. 
                                    // This child has a property called Parent of type Parent which has a navigation property called Children of type Child
                                    // When the Parent is cloned, the Children will be cloned but when each of the child needs to be cloned, the Parent will 
                                    // need to be cloned which results in an infinite loop
                                    // So, if the value is a generic type, that is, a collection, we do not create new instances for the collection
                                    RelatedEnd relatedEnd = (RelatedEnd)propertyInfo.GetValue(entityObject, null);
                                    // Load queries the database when the collection is not loaded
                                    // yet, so the entity must still be attached to a context.
                                    if (!relatedEnd.IsLoaded) relatedEnd.Load();

                                    Type genericList = typeof(EntityCollection<>).MakeGenericType(
                                        new[] { propertyInfo.PropertyType.GetGenericArguments()[0] });
                                    object list = Activator.CreateInstance(genericList);

                                    // We need to create a new instance for this kind
                                    var addMethod = list.GetType().GetMethod("Add");
                                    // Each child is cloned by a recursive call, which also adds it
                                    // to _tracking.
                                    foreach (var o in relatedEnd)
                                    {
                                        var cloned = Clone((EntityObject)o);
                                        addMethod.Invoke(list, new object[] { cloned });
                                    }
                                    // Set the new value or reference which a cloned version of the original
                                    // Object that was in the original Entity
                                    propertyInfo.SetValue(newObject, list, null);
                                }
                            }
                            else
                            {
                                // Set the new value or reference which a cloned version of the original
                                // Object that was in the original Entity
                                propertyInfo.SetValue(newObject, propertyInfo.GetValue(entityObject, null), null);
                            }
                        }
                    }
                }
                catch (InvalidCastException iCex)
                {
                    // Failures are only logged; the property is left at its default and cloning
                    // goes on with the next one.
                    LogHelper.LogUnhandledException(iCex);                   
                }
                catch (Exception ex)
                {
                    LogHelper.LogUnhandledException(ex);
                }
            }

            _cloneDepth--;
            var res = (EntityObject)(object)newObject;
            return res;
        }
    }
}
