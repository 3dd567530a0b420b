/*
 * Extension helpers for Entity Framework ObjectContext and ObjectQuery work on the MileLio
 * entities. One group maps an entity or a type name to its entity set by climbing to the root type
 * and searching the conceptual-model containers. Another group narrows ObjectQuery instances with
 * Entity SQL text: company and deleted-flag filters that apply only when the element type has the
 * matching property, prefix searches that fold case and accents, and lookup by key through the
 * entity's IDPropertyName. The LoadProperties overloads all funnel into LoadPropertiesInternal and
 * LoadCollectionPropertiesInternal, which call each other recursively to walk dotted navigation
 * paths.
 */
using System.Data.Objects.DataClasses;
using MileLio.Commons.Exceptions;
using System;
using System.Data;
using System.Data.Metadata.Edm;
using System.Linq.Expressions;
using System.Data.Objects;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    public static class ContextExtensions
    {
        /// <summary>
        /// Prefix and assembly name that GetEntitySetName joins with a bare type name to form an
        /// assembly-qualified name for Type.GetType.
        /// </summary>
        private const string ENTITIES_ASSEMBLY_NAMESPACE = "MileLio.Entities.";
        private const string ENTITIES_ASSEMBLY_NAME = "Entities";

        /// <summary>
        /// Uses the runtime type's name, not TEntity, so a derived entity passed through a
        /// base-typed variable still resolves from its own type.
        /// </summary>
        public static string GetEntitySetName<TEntity>(this TEntity entity, ObjectContext context)
            where TEntity : ISTEntity
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            if (context == null)
                throw new ArgumentNullException("context");

            return GetEntitySetName(entity.GetType().Name, context);
        }

        /// <summary>
        /// Argument order is swapped so the lookup can be written as
        /// context.GetEntitySetName(entity); it forwards to the generic overload with the same null
        /// checks.
        /// </summary>
        public static string GetEntitySetName(this ObjectContext context, ISTEntity entity)
        {
            return GetEntitySetName(entity, context);
        }

        public static string GetEntitySetName(this string typeName, ObjectContext context)
        {
            var type = Type.GetType(ENTITIES_ASSEMBLY_NAMESPACE + typeName + "," + ENTITIES_ASSEMBLY_NAME);
            // Under table-per-hierarchy a derived type has no entity set of its own; e.g. for
            // Derived : Base : object the loop stops at Base, and Base's set name is returned.
            while (type.BaseType != typeof(object)) //Puede ser que una entidad herede de otra por TPH
            {
                type = type.BaseType;
            }
            typeName = type.Name;

            // Searches every conceptual-model (CSpace) container and returns the first base entity
            // set whose element type name matches; null when no container has one.
            var container = context.MetadataWorkspace.GetItems<EntityContainer>(DataSpace.CSpace);
            foreach (var item in container)
            {
                foreach (var entity in item.BaseEntitySets)
                {
                    if (entity.ElementType.Name == typeName)
                        return entity.Name;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Same climb as in GetEntitySetName, without the name lookup: returns the type directly
        /// below object in the chain, or the type itself if it already derives straight from
        /// object.
        /// </summary>
        public static Type GetEntityBaseType(Type type)
        {
            while (type.BaseType != typeof(object)) 
            {
                type = type.BaseType;
            }
            return type;
        }

        public static void RemoveFromCollectionAndContext<TEntity>(this EntityCollection<TEntity> collection, TEntity entity, ObjectContext context)
            where TEntity : EntityObject, IEntityWithRelationships, IEntityWithKey, new()
        {
            if (entity == null)
                throw new ErrorDeProgramacionException("entity es NULL en RemoveFromCollectionAndContext");
            if (context == null)
                throw new ErrorDeProgramacionException("context es NULL en RemoveFromCollectionAndContext");

            // Removing from the collection only drops the relationship; the following DeleteObject
            // is what makes SaveChanges delete the row.
            collection.Remove(entity);

            // A detached entity is not tracked by the context, so there is nothing to delete; only
            // attached entities are passed to DeleteObject.
            if (entity.EntityState != EntityState.Detached)
                context.DeleteObject(entity);
        }

        public static ObjectQuery<T> Include<T>(this ObjectQuery<T> mainQuery, Expression<Func<T, object>> subSelector)
        {
            // Turns the selector into the string path that the built-in Include(string) takes.
            string propertyName = StringUtils.ParamAsString(subSelector);
            return mainQuery.Include(propertyName);
        }

        public static IQueryable<T> Include<T>(this IQueryable<T> mainQuery, Expression<Func<T, object>> subSelector)
        {
            // Only ObjectQuery supports Include; any other queryable is returned unchanged, so no
            // related data is loaded for it.
            if (mainQuery is ObjectQuery)
            {
                var objQuery = mainQuery as ObjectQuery<T>;
                return objQuery.Include(subSelector);
            }
            return mainQuery;
        }

        public static ObjectQuery<T> FilterEmpresaAndBorrados<T>(this ObjectQuery<T> set, Empresa empresa)
            where T : class
        {
            // Filters are built as Entity SQL where "it" is the current row; a filter is added
            // only when T has the property, so the same call works on every entity type.
            var empresaProp = typeof(T).GetProperty("IDEmpresa");

            ObjectQuery<T> objSet = set;

            // Keeps rows of the given company plus rows with no company (IDEmpresa null); with a
            // null empresa no company filter is added.
            if (empresaProp != null && empresa != null)
                objSet = objSet.Where("it.IDEmpresa == @empresa OR it.IDEmpresa is null", new ObjectParameter("empresa", empresa.ID));

            var borradoProp = typeof(T).GetProperty("Borrado");
            // Adds Borrado == false only for types with a Borrado property, hiding rows flagged as
            // deleted.
            if (borradoProp != null)
                objSet = objSet.Where("it.Borrado == @borrado", new ObjectParameter("borrado", false));

            return objSet;
        }

        public static IQueryable<T> FilterEmpresaAndBorrados<T>(this IQueryable<T> set, Empresa empresa)
            where T : class
        {
            // Filtering is only applied to ObjectQuery; other queryables pass through unfiltered.
            if (set is ObjectQuery<T>)
            {
                var objectQuery = set as ObjectQuery<T>;
                return objectQuery.FilterEmpresaAndBorrados(empresa);
            }
            return set;
        }


        public static IQueryable<T> FilterEmpresa<T>(this IQueryable<T> set, Empresa empresa)
            where T : class
        {
            if (set is ObjectQuery<T>)
            {
                var objectQuery = set as ObjectQuery<T>;
                return objectQuery.FilterEmpresa(empresa);
            }
            return set;
        }

        public static ObjectQuery<T> FilterEmpresa<T>(this ObjectQuery<T> set, Empresa empresa)
            where T : class
        {
            var empresaProp = typeof(T).GetProperty("IDEmpresa");

            ObjectQuery<T> objSet = set;

            // Same company rule as FilterEmpresaAndBorrados, without the Borrado condition.
            if (empresaProp != null && empresa != null)
                objSet = objSet.Where("it.IDEmpresa == @empresa or it.IDEmpresa is null",
                                      new ObjectParameter("empresa", empresa.ID));

            return objSet;
        }

        /// <summary>
        /// The empresa argument is not read; only the Borrado property decides whether a filter is
        /// added.
        /// </summary>
        public static ObjectQuery<T> FilterBorrados<T>(this ObjectQuery<T> set, Empresa empresa)
            where T : class
        {
            ObjectQuery<T> objSet = set;
            var borradoProp = typeof(T).GetProperty("Borrado");
            if (borradoProp != null)
                objSet = objSet.Where("it.Borrado == @borrado", new ObjectParameter("borrado", false));

            return objSet;
        }

        public static ObjectQuery<T> PropertyStartsWithUsingLikeIgnoreCase<T>(this ObjectQuery<T> set, string property, string compare)
            where T : class
        {
            // The property text is spliced straight into the Entity SQL, so it must be a non-blank
            // property path of T.
            if (property.IsNullOrWhiteSpace())
                throw new ArgumentNullException("property");

            ObjectQuery<T> objSet = set;
            // The parameter name is derived from the property via ToUniversalCharacters and
            // QuitSpaces_Dots_Dash, giving a name the Entity SQL parameter can use.
            string paramName = "Compare" + property.ToUniversalCharacters().QuitSpaces_Dots_Dash();

            // A blank compare value or a lone "%" would match everything, so no filter is added in
            // those cases.
            if (!compare.IsNullOrWhiteSpace() && !compare.Equals("%"))
            {
                // The column is upper-cased and passed through a chain of replace calls on
                // accented vowels before the LIKE, and the value is processed with SacarTildes and
                // ToUpper and given a trailing %, making it a starts-with match.
                string where = " replace(replace(replace(replace(replace(toupper(it." + property + "),'á','a'),'é','e'),'í','i'),'ó','o'),'ú','u') LIKE @" + paramName;
                objSet = objSet.Where(where, new ObjectParameter(paramName, compare.SacarTildes().ToUpper() + "%"));
            }

            return objSet;
        }

        public static ObjectQuery<T> PropertiesWithORStartsWithUsingLikeIgnoreCase<T>(this ObjectQuery<T> set, string compareValue, params string[] properties)
            where T : class
        {
            if (properties == null || properties.Length == 0)
                throw new ArgumentNullException("properties");

            var objSet = set;
            // Collects one parameter per property so each OR branch binds its own value.
            List<ObjectParameter> objectParameters = new List<ObjectParameter>(properties.Length);

            // Starts as a blank so that, when compareValue adds no conditions, the
            // IsNullOrWhiteSpace check below skips the filter entirely.
            var where = " ";
            for (int i = 0; i < properties.Length; i++)
            {
                var property = properties[i];
                if (property.IsNullOrWhiteSpace())
                    throw new ArgumentNullException("Property");

                // Each property gets its own parameter name, all carrying the same compareValue.
                string paramName = "Compare" + property.ToUniversalCharacters().QuitSpaces_Dots_Dash();

                if (!compareValue.IsNullOrWhiteSpace() && !compareValue.Equals("%"))
                {
                    where += " OR replace(replace(replace(replace(replace(toupper(it." + property + "),'á','a'),'é','e'),'í','i'),'ó','o'),'ú','u') LIKE @" + paramName;
                    objectParameters.Add(new ObjectParameter(paramName, compareValue.SacarTildes().ToUpper() + "%"));
                }
            }
            // The 1<>1 seed is always false, so the result is true exactly when one of the OR
            // branches matches; e.g. two properties give "( 1<>1  OR A... LIKE @CompareA OR B...
            // LIKE @CompareB ) ".
            if (!where.IsNullOrWhiteSpace())
            {
                where = "( 1<>1 " + where + " ) ";
                objSet = objSet.Where(where, objectParameters.ToArray());
            }
            return objSet;
        }

        public static ObjectQuery<T> PropertiesWithORStartsWithUsingLikeIgnoreCase<T>(this ObjectQuery<T> set, string compareValue, params Expression<Func<T, object>>[] properties)
            where T : class
        {
            // Converts the selectors with ParamsAsString into the string paths taken by the
            // overload above.
            return set.PropertiesWithORStartsWithUsingLikeIgnoreCase(compareValue, properties.ParamsAsString());
        }

        /// <summary>
        /// The entity whose key is id; EntityNotFoundException when there is none.
        /// </summary>
        public static T GetById<T>(this ObjectQuery<T> query, long id)
            where T : class, ISTEntity, new()
        {
            // A throwaway new T() supplies the key property name, which is why T needs a
            // parameterless constructor; a missing row raises EntityNotFoundException instead of
            // returning null.
            return query.Where("it." + new T().IDPropertyName + " = @id", new ObjectParameter("id", id)).FirstOrDefault()
                ?? throw new EntityNotFoundException(typeof(T), id);
        }

        public static bool IsTransactionStarted(this MileLioEntities context)
        {
            System.Data.Common.DbConnection myConnection = context.Connection;

            // CurrentTransaction is a non-public instance property of EntityConnection, read by
            // reflection; a non-null value means a transaction is open on the connection.
            PropertyInfo piTransaction = typeof(System.Data.EntityClient.EntityConnection).GetProperty("CurrentTransaction", BindingFlags.Instance | BindingFlags.NonPublic);
            object internalTran = piTransaction.GetValue(myConnection, null);
            return internalTran != null;
        }

        #region LoadProperties

        /// <summary>
        /// Carga las propiedades solo si estas son null o son colecciones de count == 0
        /// Si necesita asegurarse que la propiedad haga fetch, use LoadPropertiesForced
        /// </summary>
        public static void LoadPropertiesIfNull<T>(this ObjectContext context, T entity, params Expression<Func<T, object>>[] properties)
            where T : class
        {
            // Every IfNull overload passes forceLoad false and every Forced overload passes true;
            // expression overloads first turn selectors into string paths with ParamsAsString.
            LoadPropertiesInternal(context, entity, false, properties.ParamsAsString());
        }
        public static void LoadCollectionPropertiesIfNull<T>(this ObjectContext context, IEnumerable entities, params Expression<Func<T, object>>[] properties)
            where T : class
        {
            LoadCollectionPropertiesInternal(context, entities, false, properties.ParamsAsString());
        }

        public static void LoadPropertiesIfNull<T>(this T entity, ObjectContext context, params Expression<Func<T, object>>[] properties)
            where T : class, ISTEntity
        {
            LoadPropertiesInternal(context, entity, false, properties.ParamsAsString());
        }
        public static void LoadCollectionPropertiesIfNull<T>(this ObjectContext context, IEnumerable<T> entities, params Expression<Func<T, object>>[] properties)
            where T : class
        {
            LoadCollectionPropertiesInternal(context, entities, false, properties.ParamsAsString());
        }

        public static void LoadPropertiesIfNull<T>(this ObjectContext context, T entity, params string[] properties)
            where T : class
        {
            LoadPropertiesInternal(context, entity, false, properties);
        }
        public static void LoadCollectionPropertiesIfNull(this ObjectContext context, IEnumerable entities, params string[] properties)
        {
            LoadCollectionPropertiesInternal(context, entities, false, properties);
        }

        public static void LoadPropertiesForced<T>(this ObjectContext context, T entity, params Expression<Func<T, object>>[] properties)
            where T : class
        {
            LoadPropertiesInternal(context, entity, true, properties.ParamsAsString());
        }
        public static void LoadCollectionPropertiesForced<T>(this ObjectContext context, IEnumerable entities, params Expression<Func<T, object>>[] properties)
            where T : class
        {
            LoadCollectionPropertiesInternal(context, entities, true, properties.ParamsAsString());
        }

        public static void LoadPropertiesForced<T>(this ObjectContext context, T entity, params  string[] properties)
            where T : class
        {
            LoadPropertiesInternal(context, entity, true, properties);
        }
        public static void LoadCollectionPropertiesForced(this ObjectContext context, IEnumerable entities, params string[] properties)
        {
            LoadCollectionPropertiesInternal(context, entities, true, properties);
        }

        private static void LoadPropertiesInternalInternal<T>(this ObjectContext context, T entity, bool forceLoad, params Expression<Func<T, object>>[] properties)
            where T : class
        {
            if (entity == null)
                return;

            if (properties != null)
                LoadPropertiesInternal(context, entity, forceLoad, properties.ParamsAsString());
        }

        private static void LoadCollectionPropertiesInternal<T>(this ObjectContext context, IEnumerable entities, bool forceLoad, params Expression<Func<T, object>>[] properties)
            where T : class
        {
            if (properties != null)
                LoadCollectionPropertiesInternal(context, entities, forceLoad, properties.ParamsAsString());
        }

        private static void LoadPropertiesInternal<T>(this ObjectContext context, T entity, bool forceLoad, params string[] properties)
            where T : class
        {
            // A null entity or property list is a no-op, but a null context with work to do is an
            // error.
            if (entity != null && properties != null)
            {
                if (context == null)
                    throw new ErrorDeProgramacionException("No se puede pasar un context null a LoadProperties");

                foreach (var property in properties)
                {
                    // A dot marks a path such as "Usuario.Minutiaes": the first segment is loaded
                    // here and the rest is handed to a recursive call.
                    var i = property.IndexOf(".");

                    //indice -1 => no tiene puntos
                    if (i == -1 && entity is ISTEntity)
                    {
                        var currentValue = entity.GetType().GetProperty(property).GetValue(entity, null);
                        if (forceLoad || currentValue == null || (currentValue is IList && (currentValue as IList).Count == 0))
                        {
                            context.LoadProperty(entity, property);
                        }
                    }
                    else
                    {
                        // Reaching this branch with an ISTEntity means the path contains a dot, so
                        // i is at least 0 here.
                        if (entity is ISTEntity)
                        {
                            var subProperty = property.Substring(0, i); //agarro la sub-propiedad
                            // ++i skips the dot; for "A.B.C" subProperty is "A" and newProperty is
                            // "B.C", which the recursion splits again.
                            var newProperty = property.Substring(++i); //agarro lo que queda

                            var currentValue = entity.GetType().GetProperty(subProperty).GetValue(entity, null);
                            if (forceLoad || currentValue == null || (currentValue is IList && (currentValue as IList).Count == 0))
                            {
                                context.LoadProperty(entity, subProperty);
                                // Re-read after loading, since the value captured before
                                // LoadProperty may still be null or empty.
                                currentValue = entity.GetType().GetProperty(subProperty).GetValue(entity, null);
                            }

                            // If the segment is still null after loading, the rest of the path is
                            // skipped without error.
                            if (currentValue != null)
                            {
                                // A single related entity recurses with the rest of the path, a
                                // collection applies it to every element, and any other value type
                                // is rejected.
                                if (currentValue is ISTEntity)
                                    LoadPropertiesInternal(context, currentValue, forceLoad, newProperty);
                                else if (typeof(IEnumerable).IsAssignableFrom(currentValue.GetType()))
                                    LoadCollectionPropertiesInternal(context, currentValue as IEnumerable, forceLoad, newProperty);
                                else
                                    throw new ErrorDeProgramacionException("No se puede cargar la propiedad " + newProperty + " de la entidad " + entity.GetType().Name +
                                                                           ". Propiedad invalida.");
                            }
                        }
                        else if (typeof(IEnumerable).IsAssignableFrom(entity.GetType()))
                        {
                            context.LoadCollectionPropertiesInternal(entity as IEnumerable, forceLoad, property);
                        }
                    }
                }
            }
        }

        private static void LoadCollectionPropertiesInternal(this ObjectContext context, IEnumerable entities, bool forceLoad, params string[] properties)
        {
            if (entities != null && properties != null)
            {
                if (context == null)
                    throw new ErrorDeProgramacionException("No se puede pasar un context null a LoadProperties");

                // Each element goes through LoadPropertiesInternal with the same paths and force
                // flag; elements that are neither entities nor enumerables are skipped there.
                foreach (var entity in entities)
                    LoadPropertiesInternal(context, entity, forceLoad, properties);
            }
        }

        #endregion


        
    }
}
