/*
 * Extension methods for entities that implement ISTEntity: they switch change tracking on or off,
 * compare entities, tell whether one is new and find a static key property name. Turning tracking
 * on or off goes through IObjectWithChangeTracker, so each entity that reaches it must also
 * implement that interface. StartTrackings and StopTrackings first switch the root entity, then
 * find each selected navigation property by reflection and switch the entity or collection it
 * holds. The comparisons use reflection as well, on the primitive properties of the edited
 * entity's runtime type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MileLio.Entities
{
    public static class STEntityExtensions
    {
        /// <summary>
        /// A null entity is skipped. A non-null one that does not implement
        /// IObjectWithChangeTracker makes the cast return null, and the call then throws.
        /// </summary>
        public static void StartNulleableTracking(this MileLio.Commons.Interfaces.ISTEntity entity)
        {
            if (entity != null)
                (entity as IObjectWithChangeTracker).StartTracking();
        }

        public static void StopNulleableTracking(this MileLio.Commons.Interfaces.ISTEntity entity)
        {
            if (entity != null)
                (entity as IObjectWithChangeTracker).StopTracking();
        }

        /// <summary>
        /// ToList takes a snapshot of the sequence, so List.ForEach can run over it once. Null
        /// elements are passed on and skipped by StartNulleableTracking.
        /// </summary>
        public static void StartCollectionTrackings<T>(this IEnumerable<T> collection) where T : MileLio.Commons.Interfaces.ISTEntity
        {
            if (collection != null)
                collection.ToList().ForEach(x => (x as MileLio.Commons.Interfaces.ISTEntity).StartNulleableTracking());
        }

        public static void StopCollectionTrackings<T>(this IEnumerable<T> collection) where T : MileLio.Commons.Interfaces.ISTEntity
        {
            if (collection != null)
                collection.ToList().ForEach(x => (x as MileLio.Commons.Interfaces.ISTEntity).StopNulleableTracking());
        }

        /// <summary>
        /// The property name comes from the expression text. For x =&gt; x.Lines the body reads
        /// "x.Lines", and Substring(2) removes "x." to leave "Lines". This assumes the lambda
        /// parameter has a one-character name.
        /// </summary>
        public static void StartTrackings<TEntity>(this TEntity entity, params System.Linq.Expressions.Expression<Func<TEntity, object>>[] selectors) where TEntity : MileLio.Commons.Interfaces.ISTEntity
        {
            if (selectors != null && entity != null)
            {
                entity.StartNulleableTracking();
                foreach (var selector in selectors)
                {
                    string propName = selector.Body.ToString().Substring(2);
                    // A dot left after the prefix means a nested path such as x.Order.Lines, which
                    // cannot be resolved as one property, so it throws.
                    if (propName.IndexOf(".") != -1)
                        throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("No se puede llamar a StartTrackings con expresiones indirectas");
                    object obj = entity.GetType().GetProperty(propName).GetValue(entity, null);
                    // A single entity is switched by itself. Any other IEnumerable has each of its
                    // items switched, but not the collection object.
                    if (obj is MileLio.Commons.Interfaces.ISTEntity)
                        (obj as IObjectWithChangeTracker).StartTracking();
                    else if (obj is IEnumerable)
                        foreach (var item in (obj as IEnumerable))
                            (item as IObjectWithChangeTracker).StartTracking();
                }
            }
        }

        /// <summary>
        /// Mirrors StartTrackings: the root entity is switched off first, then each selected
        /// property.
        /// </summary>
        public static void StopTrackings<TEntity>(this TEntity entity, params System.Linq.Expressions.Expression<Func<TEntity, object>>[] selectors) where TEntity : MileLio.Commons.Interfaces.ISTEntity
        {
            if (selectors != null && entity != null)
            {
                entity.StopNulleableTracking();
                foreach (var selector in selectors)
                {
                    string propName = selector.Body.ToString().Substring(2);
                    if (propName.IndexOf(".") != -1)
                        throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("No se puede llamar a StopTrackings con expresiones indirectas");
                    object obj = entity.GetType().GetProperty(propName).GetValue(entity, null);
                    if (obj is MileLio.Commons.Interfaces.ISTEntity)
                        (obj as IObjectWithChangeTracker).StopTracking();
                    else if (obj is IEnumerable)
                        foreach (var item in (obj as IEnumerable))
                            (item as IObjectWithChangeTracker).StopTracking();
                }
            }
        }
        /// <summary>
        /// An ID above zero is compared by value. Otherwise the entities count as equal only when
        /// they are the same reference, so two distinct entities with ID 0 are not equal.
        /// </summary>
        public static bool IsEntityEqual(this MileLio.Commons.Interfaces.ISTEntity o1, object o2)
        {
            if (!(o2 is MileLio.Commons.Interfaces.ISTEntity))
                return false;
            else if (o2 == null || o1.GetType() != o2.GetType())
                return false;

            long id1 = o1.ID;
            long id2 = (o2 as MileLio.Commons.Interfaces.ISTEntity).ID;

            if (id1 > (long)0)
                return id1 == id2;
            else
                return o1 == o2;
        }

        /// <summary>
        /// Type.IsPrimitive excludes string, decimal and DateTime, so only properties such as int,
        /// long, bool and double are compared. RowVersion is always skipped. If either entity is
        /// null, the result is false.
        /// </summary>
        private static bool CompareTwoEntitiesByGivenPrimitiveFields(Commons.Interfaces.ISTEntity originalEntity, Commons.Interfaces.ISTEntity editedEntity, string[] properties, bool modificable)
        {
            if (originalEntity != null && editedEntity != null)
            {
                foreach (PropertyInfo prop in editedEntity.GetType().GetProperties().Where(x => x.Name != "RowVersion"))
                {
                    // With modificable true, the listed properties are left out and every other
                    // primitive one must match. For example, with {"Cantidad"}, a change to
                    // Cantidad still returns true, while a change to another int property returns
                    // false. With modificable false, only the listed properties are compared.
                    if (prop.PropertyType.IsPrimitive && ((modificable && !properties.Contains(prop.Name)) || (!modificable && properties.Contains(prop.Name))))
                    {
                        object valueEditedEntity = prop.GetValue(editedEntity, null);
                        object valueOriginalEntity = prop.GetValue(originalEntity, null);
                        if (valueEditedEntity != null && valueOriginalEntity != null)
                        {
                            if (!valueEditedEntity.Equals(valueOriginalEntity))
                                return false;
                        }
                        else if (valueEditedEntity != null || valueOriginalEntity != null)
                            return false;
                    }
                }
                return true;
            }
            else
                return false;
        }

        public static bool CompareTwoEntitiesByGivenEditablePrimitiveFields(this MileLio.Commons.Interfaces.ISTEntity original, MileLio.Commons.Interfaces.ISTEntity edited, params string[] modificableProperties)
        {
            return CompareTwoEntitiesByGivenPrimitiveFields(original, edited, modificableProperties, true);
        }

        public static bool CompareTwoEntitiesByGivenReadonlyPrimitiveFields(this MileLio.Commons.Interfaces.ISTEntity original, MileLio.Commons.Interfaces.ISTEntity edited, string[] readonlyProperties)
        {
            return CompareTwoEntitiesByGivenPrimitiveFields(original, edited, readonlyProperties, false);
        }

        /// <summary>
        /// An ID of zero or below means the entity has no stored key yet.
        /// </summary>
        public static bool IsNewEntity(this MileLio.Commons.Interfaces.ISTEntity entity)
        {
            return entity.ID <= 0;
        }

        public static string GetStaticEntityIDPropertyName(this Type entityType)
        {
            // Walks up to the class just below object in the hierarchy, because the static
            // property is looked up on that root type.
            Type type = entityType;
            while (type.BaseType != typeof(object))
                type = type.BaseType;
            PropertyInfo prop = type.GetProperty("StaticIDPropertyName");
            if (prop == null)
                throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("La entidad " + entityType.Name + " no tiene la propiedad \'StaticIDPropertyName\' porque no tiene una única clave.");
            // Passing null as the target reads the property as static.
            return (string)prop.GetValue(null, null);
        }
    }
}
