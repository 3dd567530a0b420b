/*
 * Generic data access for entities of the manager's company. Each lookup finds the context's
 * entity set by reflection from the type name: Name + "Set", or the same name with an "Empty" or
 * "_" prefix. It then narrows that set by company and, in most lookups, by the logical-deletion
 * flag, and can eager-load navigation paths. Queries run with OverwriteChanges. Public instance
 * methods pass the inherited Context and Empresa into private workers, while the static internal
 * overloads take a caller-supplied context and company. Delete and recover change state on
 * self-tracking entities and push it into the context with ApplyChanges; no save is issued here.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Data;

namespace MileLio.Common.BL
{
    public class GenericCommonMgr : BLManager
    {
        public GenericCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal) : base(context, callerUser, empresa, sucursal)
        {
        }

        /// <summary>
        /// ParamsAsString turns the lambdas into property path strings. When propertiesAsIncludes
        /// is false, those paths are loaded after the query instead of being joined into it.
        /// </summary>
        public List<T> GetAllObject<T>(bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties) where T : class,ISTEntity
        {
            return GetAllObjectPrivate<T>(false, propertiesAsIncludes, properties.ParamsAsString());
        }

        /// <summary>
        /// Same as GetAllObject, but it reads the Empty-prefixed set, for Empleado the context
        /// property EmptyEmpleadoSet.
        /// </summary>
        public List<T> GetAllEmptyObject<T>(bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties) where T : class, ISTEntity
        {
            return GetAllObjectPrivate<T>(true, propertiesAsIncludes, properties.ParamsAsString());
        }

        private List<T> GetAllObjectPrivate<T>(bool useEmptySets, bool propertiesAsIncludes = true, params string[] properties) where T : class, ISTEntity
        {
            ObjectQuery<T> oquery = null;
            
            // The context must expose a property with exactly this name. If it does not,
            // GetProperty returns null and the GetValue call throws NullReferenceException.
            if(!useEmptySets)
                oquery = (ObjectQuery<T>)Context.GetType().GetProperty(typeof(T).Name + "Set").GetValue(Context, null);
            else 
                oquery = (ObjectQuery<T>)Context.GetType().GetProperty("Empty" + typeof(T).Name + "Set").GetValue(Context, null);


        oquery = oquery.FilterEmpresaAndBorrados(Empresa);

            // Include returns a new query, so oquery has to be reassigned for every path or the
            // include is lost.
            if (properties != null & propertiesAsIncludes)
                properties.ToList().ForEach(x => oquery = oquery.Include(x));
            // OverwriteChanges replaces the values of entities the context already tracks with
            // database values, so unsaved edits to them are discarded.
            var entities = oquery.Execute(MergeOption.OverwriteChanges).ToList();
      

            // This is the alternative to Include: collection properties that are still null are
            // loaded entity by entity after the query.
            if (entities != null && properties != null && !propertiesAsIncludes)
                Context.LoadCollectionPropertiesIfNull(entities, properties);
            return entities;

        }

        /// <summary>
        /// Reads the underscore-prefixed set, for example _EmpleadoSet, and applies only the
        /// company filter, with no deletion filter.
        /// </summary>
        public List<T> GetAllLogicDeletedObjects<T>() where T : class, ISTEntity
        {
            // Types without a Borrado property are rejected before any query runs.
            if (typeof(T).GetProperty("Borrado")==null)
                throw new ErrorDeProgramacionException("La Entidad " + typeof(T).Name + " no utiliza borrado lógico");
            ObjectQuery<T> oquery = null;

            ObjectQuery<T> newSet = (ObjectQuery<T>)Context.GetType().GetProperty("_" + typeof(T).Name + "Set").GetValue(Context,null);
            oquery = newSet.FilterEmpresa(Empresa);
              
            var ret = oquery.Execute(MergeOption.OverwriteChanges);
                
            return ret.ToList();
        }

        public T GetObjectByID<T>(long id, bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties)
            where T : class, ISTEntity
        {
            return GetObjectByIDPrivate<T>(id, Context, Empresa, false, propertiesAsIncludes, properties.ParamsAsString());
        }

        public T GetEmptyObjectByID<T>(long id, bool propertiesAsIncludes = true,
            params Expression<Func<T, object>>[] properties)
            where T : class, ISTEntity
        {
            return GetObjectByIDPrivate<T>(id, Context, Empresa, true,  propertiesAsIncludes, properties.ParamsAsString());
        }

        /// <summary>
        /// Static overload for callers that hold their own ObjectContext and company instead of a
        /// manager instance.
        /// </summary>
        internal static T GetObjectByID<T>(long id, ObjectContext context, Empresa empresa, bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties) where T : class
        {
            return GetObjectByIDPrivate<T>(id, context, empresa, false, propertiesAsIncludes, properties.ParamsAsString());
        }


        internal static T GetEmptyObjectByID<T>(long id, ObjectContext context, Empresa empresa, bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties) where T : class
        {
            return GetObjectByIDPrivate<T>(id, context, empresa, true, propertiesAsIncludes, properties.ParamsAsString());
        }


        private static T GetObjectByIDPrivate<T>(long id, ObjectContext context, Empresa empresa, bool useEmptySets, bool propertiesAsIncludes = true, params string[] properties) where T : class
        {
          

            // Here T is constrained only to class, so the ISTEntity requirement is checked at run
            // time.
            if (!typeof (ISTEntity).IsAssignableFrom(typeof (T)))
                throw new ErrorDeProgramacionException("Se llamo al metodo GetObjectByID con un tipo T que no es ISTEntity");

            var pkName = typeof (T).GetStaticEntityIDPropertyName();
  

         

            ObjectQuery<T> oquery = null;
            
            if(!useEmptySets)
                oquery = (ObjectQuery<T>)context.GetType().GetProperty(typeof(T).Name + "Set").GetValue(context, null);
            else 
                oquery = (ObjectQuery<T>)context.GetType().GetProperty("Empty" + typeof(T).Name + "Set").GetValue(context, null);


         
            // Entity SQL predicate with a bound parameter. If the key property were IDCliente and
            // id were 5, the text becomes "it.IDCliente = @id" with @id set to 5, and the value is
            // never concatenated into the text.
            oquery = oquery.FilterEmpresaAndBorrados(empresa).
                    Where("it." + pkName + " = @id", new ObjectParameter("id", id));

            if (properties != null && propertiesAsIncludes)
                properties.ToList().ForEach(x => oquery = oquery.Include(x));

            // Returns null when no row passes both the key filter and the company and deletion
            // filter.
            var ret = oquery.Execute(MergeOption.OverwriteChanges).FirstOrDefault();

            // With propertiesAsIncludes false, the requested paths are loaded afterwards on this
            // one result only.
            if (ret != null && properties != null && !propertiesAsIncludes) context.LoadPropertiesIfNull(ret, properties);

            return ret;
        }


        public T GetObjectByCode<T>(string code, bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties)
            where T : class, ISTEntity
        {
            return GetObjectByCodePrivate<T>(code, false, propertiesAsIncludes, properties.ParamsAsString());
        }

        public T GetEmptyObjectByCode<T>(string code, bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties)
            where T : class, ISTEntity
        {
            return GetObjectByCodePrivate<T>(code, true, propertiesAsIncludes, properties.ParamsAsString());
        }

        private T GetObjectByCodePrivate<T>(string code, bool useEmptySets, bool propertiesAsIncludes = true, params string[] properties)
            where T : class, ISTEntity
        {
            // The Entity SQL below refers to it.Codigo directly, so the property must exist on T.
            if (typeof (T).GetProperty("Codigo") == null)
                throw new ErrorDeProgramacionException(" SE PASO UN NOMBDE DE TIPO QUE NO TIENE EL ATRIBUTO CODIGO (" +
                                                       typeof (T).Name + ")");

            ObjectQuery<T> oquery = null;

            if(!useEmptySets)
                oquery = (ObjectQuery<T>)Context.GetType().GetProperty(typeof(T).Name + "Set").GetValue(Context, null);
            else 
                oquery = (ObjectQuery<T>)Context.GetType().GetProperty("Empty" + typeof(T).Name + "Set").GetValue(Context, null);


            // Both sides are upper-cased, so the match ignores case: code "ab1" finds a stored
            // "AB1". The code argument must not be null, because ToUpper is called on it.
            oquery = oquery.FilterEmpresaAndBorrados(Empresa).
                Where("ToUpper(it.Codigo) = @codigo", new ObjectParameter("codigo", code.ToUpper()));

            if (properties != null && propertiesAsIncludes )
                properties.ToList().ForEach(x => oquery = oquery.Include(x));

            
            var ret = oquery.Execute(MergeOption.OverwriteChanges).FirstOrDefault();

            if (ret != null && properties != null && !propertiesAsIncludes) Context.LoadPropertiesIfNull(ret, properties);

            return ret;
        }


        /// <summary>
        /// Soft-deletes when the entity has a Borrado property and physically deletes otherwise. A
        /// null entity, or one that does not implement IObjectWithChangeTracker, ends in
        /// ErrorDeProgramacionException.
        /// </summary>
        public void DeleteObject(ISTEntity obj)
        {
            var iObjetoWithChangeTraker = obj as IObjectWithChangeTracker;

            if (iObjetoWithChangeTraker != null)
            {
                // An entity still in the Added state has no stored row, so the call returns
                // without marking anything.
                if (iObjetoWithChangeTraker.ChangeTracker.State == ObjectState.Added) return;

                var propertyInfoEmpresa = iObjetoWithChangeTraker.GetType().GetProperty("Empresa");

                // The cross-company check is skipped when the manager has no Empresa, the entity
                // has no Empresa property, or that property is null.
                if (Empresa != null && propertyInfoEmpresa != null)
                {
                    var empresaObj = propertyInfoEmpresa.GetValue(iObjetoWithChangeTraker,null) as Empresa;

                    if (empresaObj != null && !empresaObj.Equals(Empresa))
                        throw new InvalidOperationException("ERROR DE PROPGRAMACION: se trató el eliminar (generic) una entity con empresa diferente a la empresa del manager");
                }

                // Setting Borrado to true keeps the row; MarkAsDeleted is used only for types
                // without that flag.
                var borradoPropertyInfo = iObjetoWithChangeTraker.GetType().GetProperty("Borrado");

                if (borradoPropertyInfo != null)
                    borradoPropertyInfo.SetValue(iObjetoWithChangeTraker, true, null);
                else
                    iObjetoWithChangeTraker.MarkAsDeleted();


                //Esto lo necesitamos por el caso de que haya sido agregado en un contexto nuevo, y por ende el context.DeleteObject no funcionaria
                Context.ApplyChanges(iObjetoWithChangeTraker); 
            }
            else
            {
                throw new ErrorDeProgramacionException("Llamado a DeleteObject con NULL");
            }
        }

        /// <summary>
        /// Loads one Empleado by IDCliente together with its company, document type, client
        /// category and addresses, plus UnidadGestion and Empleado through EMPLEADO_LIMITES_UG. No
        /// company or deletion filter is applied.
        /// </summary>
        public Empleado GetEmpleadoByID(long id)
        {
            return Context.EmpleadoSet.Include(x => x.Empresa)
                .Include(x => x.TipoDocIdentidad)
                .Include(x => x.CategoriaCliente)
                .Include(x => x.Direcciones)
                .Include(x => x.EMPLEADO_LIMITES_UG.FirstOrDefault().UnidadGestion)
                .Include(x => x.EMPLEADO_LIMITES_UG.FirstOrDefault().Empleado).Where(x => x.IDCliente == id).FirstOrDefault();
        }

        /// <summary>
        /// Physical delete that ignores any Borrado flag. Any failure while marking or applying is
        /// rethrown as a BusinessException of type Data, with the original exception as its inner
        /// exception.
        /// </summary>
        public void RealDeleteEntity(ISTEntity obj)
        {
            if (obj == null)
            {
                var msg = ResourceHelper.FormatMessage(EntityNotExist, obj, obj?.ID);
                throw new BusinessException(msg, ExceptionType.NoData);
            }
            try
            {
                (obj as IObjectWithChangeTracker).MarkAsDeleted();
                Context.ApplyChanges((obj as IObjectWithChangeTracker));
            }
            catch (Exception e)
            {
                var msg = ResourceHelper.FormatMessage("couldNotDelete", obj, obj);
                throw new BusinessException(msg, e, ExceptionType.Data);
            }
        }

        /// <summary>
        /// Reverses a soft delete by setting Borrado back to false. Types without Borrado raise a
        /// programming error, and the change is only applied to the context here.
        /// </summary>
        public void RecoverDeletedEntity(ISTEntity obj)
        {
            if (obj == null)
                throw new ErrorDeProgramacionException(" LLAMADO A RecoverDeletedEntity con NULL");

            PropertyInfo pInfoBorrado = obj.GetType().GetProperty("Borrado");
            if (pInfoBorrado != null)
                pInfoBorrado.SetValue(obj, false, null);
            else
                throw new ErrorDeProgramacionException(" " + obj.GetType().Name + " NO TIENE LA PROPERTY BORRADO");

            Context.ApplyChanges(obj as IObjectWithChangeTracker);

        }

        public void DeleteObjectByID<T>(long id) where T : class, ISTEntity
        {
            // Goes through GetObjectByID, so an id that is not found or is removed by the company
            // and deletion filter is ignored silently. A found entity takes DeleteObject's soft or
            // physical path.
            var obj = GetObjectByID<T>(id);
            if (obj != null)
                DeleteObject(obj);
        }




    }
}
