/*
 * Runs server-side security and employee operations against the shared Entity Framework object
 * context. It searches entities through a filter-built Entity SQL where clause, saves employees
 * along with their default window and branch assignment, lists and deletes employee-type change
 * rules, loads function-group trees, and resolves or stores security permissions. The instance
 * methods only stage changes through ApplyChanges or DeleteObject, so the caller must save the
 * context. The static permission helpers work on an in-memory permission list and climb an
 * entity's parent chain through ConfiguracionCommonMgr.
 */
using System.Data;
using System.Linq.Expressions;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Text.RegularExpressions;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;
using MileLio.Commons.Interfaces;
using System.Data.Common;
using MileLio.Common.BL;
using Entidad = MileLio.Commons.Utils.Entidad;

namespace MileLio.Server.BL
{
    /// <summary>
    /// Manager de Seguridad : Manejo de Seguridad
    /// </summary>
    internal class SeguridadMgr : ServerBLManager
    {

        internal SeguridadMgr(MileLioEntities context, Usuario callerUser, Empresa empresa,Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        { }

        /// <summary>
        /// Returns the T entities that match every non-empty filter, combined with AND. If T has a
        /// Borrado property, deleted rows are left out. Each path in propertiesToInclude is
        /// eager-loaded.
        /// </summary>
        internal List<T> SearchEmpleadoByFields<T>(List<KeyValuePair<string, string>> filters, string[] propertiesToInclude)
            where T : ISTEntity
        {
            // The entity set name comes from T's type name, and the query cannot be built without
            // it.
            string entitySetName = typeof(T).Name.GetEntitySetName(Context);
            if (string.IsNullOrEmpty(entitySetName))
                throw new ErrorDeProgramacionException(" NO SE ENCONTRO EL ENTITY SET NAME (" + typeof(T).Name + ")");

            string whereCondition = "";
            var listParams = new List<ObjectParameter>();
            // The loop index names each parameter as PARAM_i, so names stay unique even when
            // skipped filters leave gaps.
            for (int i = 0; i < filters.Count; i++)
            {
                var item = filters[i];

                //Se agregan las condiciones si el valor del filtro no es vacío.
                if (!string.IsNullOrEmpty(item.Value))
                {
                    // The key is pasted into the query text, so it must be a dotted identifier
                    // path. "Persona.Nombre" passes, but "Nombre = 1" is rejected. Values never
                    // enter the text because they are passed as parameters.
                    if (!Regex.IsMatch(item.Key ?? "", @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)*$"))
                        throw new ErrorDeProgramacionException(" CAMPO DE FILTRO INVALIDO (" + item.Key + ")");

                    object value = null;

                    try
                    {//Si se puede convertir a un número, esto quiere decir que puedo usarlo como condición de búsqueda.
                        // A value that converts to decimal under the current culture becomes an
                        // equality test, so "42" gives it.Key = 42. Other text raises
                        // FormatException and becomes a case-insensitive prefix match, so "ana"
                        // gives LIKE "ANA%". OverflowException is not caught.
                        decimal valueConverted = Convert.ToDecimal(item.Value);

                        whereCondition += " AND it." + item.Key + " = @PARAM_" + i;
                        value = valueConverted;
                    }
                    catch (FormatException)
                    {
                        whereCondition += " AND ToUpper(it." + item.Key + ") LIKE @PARAM_" + i;
                        value = item.Value.ToUpper() + "%";
                    }
                    listParams.Add(new ObjectParameter("PARAM_" + i, value));
                }
            }

            // The property is looked up by reflection, so the soft-delete filter applies only to
            // types that declare Borrado.
            if (typeof(T).GetProperty("Borrado") != null)
            {
                whereCondition += " AND it.Borrado = @borrado";
                listParams.Add(new ObjectParameter("borrado", false));
            }

            //Se corrige la 1º condición porque siempre estaba quedando un AND de más que invalidaba la query.
            if (whereCondition.Trim() != "")
            {
                // Every condition starts with " AND", and Substring(4) drops the first one. For
                // example, " AND it.Nombre LIKE @PARAM_0" becomes " it.Nombre LIKE @PARAM_0".
                whereCondition = whereCondition.Substring(4);
            }

            ObjectQuery<T> queryBase = null;
            // An empty condition means no usable filters and no Borrado property, so the
            // unfiltered set is queried.
            if(whereCondition.Trim().Equals(""))
                queryBase = Context.CreateQuery<T>(entitySetName).OfType<T>();
            else
                queryBase = Context.CreateQuery<T>(entitySetName).OfType<T>().Where(whereCondition, listParams.ToArray());
            if (propertiesToInclude != null)
            {
                for (int i = 0; i < propertiesToInclude.Length; i++)
                {
                    queryBase = queryBase.Include(propertiesToInclude[i]);
                }
            }
            // OverwriteChanges replaces the values of entities the context already tracks with
            // database values, which drops their unsaved local edits.
            ObjectResult<T> queryResult = queryBase.Execute(MergeOption.OverwriteChanges);

            return queryResult.ToList();
        }

        /// <summary>
        /// Stages an employee for saving. When the employee is new, it also stages the side records
        /// a new user and employee need.
        /// </summary>
        internal void SaveEmpleado(Empleado e,EntityID<Sucursal> idSucursal = null)
        {
            // Only for a new user: it adds the home gadget window and, if a branch is given, a
            // fixed-employee link starting on the employee's start date.
            if(e.User != null && e.User.IsNewEntity())
            {
                //Inicializa los gadgets de la ventana principal.
                e.User.GadgetWindows.Add(new GadgetWindowUsuario()
                {
                    Nombre = Messages.HomeGadgetWindowName,
                    Numero = (int)IDGadgetWindows.HOME,
                    Layout = "",
                });

                if(idSucursal != null) {
                    // This reads e.TipoEmpleado.ID, so the employee type must be set whenever
                    // idSucursal is passed.
                    SucursalEmpleadosFijos sucursalEmpleado = new SucursalEmpleadosFijos
                    {
                        IDSucursal = idSucursal.ID,
                        Empleado = e,
                        FechaComienzoCargo = e.FechaInicioTrabajo,
                        IDTipoEmpleado = e.TipoEmpleado.ID,
                    };
                    Context.ApplyChanges(sucursalEmpleado); //Agregar el empleado a la sucursal elegida al principio

                }
            }

            // A new employee whose identity document matches an existing retail final client
            // causes that client to be retagged with the employee document type. The client is
            // only updated when it is not already tagged.
            if(e.IsNewEntity()) {
                //buscar si el cliente final está cargado como cliente retail, si sí, tiene
                //q pasar a ser cliente
                ClienteFinalRetail clienteFinal =
                    Context._EmptyClienteFinalRetail.Where(
                        x => x.DocumentoIdentidad.Equals(e.DocumentoIdentidad)).FirstOrDefault();
                if(clienteFinal != null && clienteFinal.IDTipoDocIdentidad != (long)IDTipoDocIdentidad.QUAVIBEX_EMPLEADO) {
                    clienteFinal.IDTipoDocIdentidad = (long)IDTipoDocIdentidad.QUAVIBEX_EMPLEADO;
                    Context.ApplyChanges(clienteFinal);
                }
            }

            // The employee is applied last, after the related records have been staged.
            Context.ApplyChanges(e);
        }

        /// <summary>
        /// Lists the employee-type change rules with the names of the from and to types, the day
        /// count and a branch name. TodasLasSucursales is true when TipoSucursal is false.
        /// </summary>
        internal List<CambioTipoEmpleadoSelectionData> GetCambiosTipoEmpleado()
        {
            var cambiosTipoEmpleado = Context.CambioTipoEmpleadoSet.Select(cte => cte);

            var listToReturn = cambiosTipoEmpleado.Select(cte => new CambioTipoEmpleadoSelectionData()
            {
                ID = cte.IDCambioTipoEmpleado,
                NombreTipoEmpleadoDesde = cte.TipoEmpleadoDesde.Nombre,
                NombreTipoEmpleadoHasta = cte.TipoEmpleadoHasta.Nombre,
                DiasCambio = cte.DiasCambio,
                IdSucursal = cte.IDSucursal,
                TodasLasSucursales = cte.TipoSucursal == false
            }).ToList();

            //Se actualiza el campo de nombre sucursal con los valores traídos de la BD * no se puede traer en la misma query por error de DynamicProperty.
            var idsSucursal = listToReturn.Where(x=>x.IdSucursal.HasValue).Select(x=> x.IdSucursal).Distinct();
            // A second query loads the names of the distinct branch ids, and the results are keyed
            // by IDSucursal.
            var sucursales = Context.EmptySucursalSet.Where(x=> idsSucursal.Contains(x.IDSucursal));
            var nombreSucursal = sucursales.Select(x => new {x.IDSucursal, x.Nombre}).ToDictionary(x=>x.IDSucursal);

            // The dictionary indexer throws KeyNotFoundException if a rule's branch id is not
            // returned. Rules without a branch get "TODAS" instead.
            listToReturn.Where(x => x.IdSucursal.HasValue).ToList().ForEach(x => x.NombreSucursal = nombreSucursal[x.IdSucursal.Value].Nombre);
            listToReturn.Where(x => !x.IdSucursal.HasValue).ToList().ForEach(x => x.NombreSucursal = "TODAS");
            return listToReturn;
        }

        internal void DeleteCambioTipoEmpleado(long idCambioTipoEmpleado)
        {
            //Una vez cargado el cambio de tipo empleado en cuestión (este código se ejecuta una vez cargado), se elimina.
            var cambioTipoEmpleado = Context.EmptyCambioTipoEmpleadoSet.Where(x => x.IDCambioTipoEmpleado == idCambioTipoEmpleado).FirstOrDefault();

            // An unknown id raises EntityNotFoundException rather than silently deleting nothing.
            if (cambioTipoEmpleado == null)
                throw new EntityNotFoundException(typeof(CambioTipoEmpleado), idCambioTipoEmpleado);

            Context.DeleteObject(cambioTipoEmpleado);
        }

        /// <summary>
        /// Roots are the groups with no parent. Each root's whole subtree is then loaded into
        /// memory.
        /// </summary>
        internal List<FuncionAgrupador> GetAllFuncionAgrupadorRoot()
        {
            var toReturn = Context.FuncionAgrupadorSet.Where(f => f.FuncionAgrupadorPadre == null).ToList();
            toReturn.ForEach(x => LoadFuncionAgrupadorPrivate(x));
            return toReturn;
        }

        /// <summary>
        /// Loads depth-first: the functions and child groups of each node are loaded only if they
        /// are still null, then the method recurses into each child.
        /// </summary>
        private void LoadFuncionAgrupadorPrivate(FuncionAgrupador func)
        {
            Context.LoadPropertiesIfNull(func, x => x.Funciones);
            Context.LoadPropertiesIfNull(func, x => x.FuncionesAgrupadoresHijos);
            foreach (FuncionAgrupador f in func.FuncionesAgrupadoresHijos)
                LoadFuncionAgrupadorPrivate(f);
        }


        /// <summary>
        /// Climbs from e to its root. At each level it collects the functions of the roles of the
        /// permissions granted on that exact entity type and ID. The HashSet keeps a function
        /// reached through several roles or levels only once.
        /// </summary>
        internal static List<Funcion> GetFunciones(List<PermisoSeguridad> permisos, ISTEntity e)
        {
            HashSet<Funcion> funcionesResult = new HashSet<Funcion>();
            while(e != null)
            {
                var entidad = ConfiguracionCommonMgr.EstructuraToEntidad(e);
                List<PermisoSeguridad> tmp = permisos.Where(v => v.Entidad == entidad && v.IDEntidad == e.ID).ToList();
                tmp.ForEach(p => p.Rol.Funciones.ToList().ForEach(f => funcionesResult.Add(f)));
                e = ConfiguracionCommonMgr.GetParentEstructura(e);
            }
            return funcionesResult.ToList();
        }

        /// <summary>
        /// Returns only the permissions granted directly on e, with nothing inherited from its
        /// parents.
        /// </summary>
        public static List<PermisoSeguridad> GetPermisosEntidad(ISTEntity e,List<PermisoSeguridad> permisos)
        {
            var entidad = ConfiguracionCommonMgr.EstructuraToEntidad(e);
            return permisos.Where(v => v.Entidad == entidad && v.IDEntidad == e.ID).ToList();
        }

        public static List<PermisoSeguridad> GetPermisosHeredadosEntidad(ISTEntity e,List<PermisoSeguridad> permisos)
        {
            HashSet<PermisoSeguridad> permisosResult = new HashSet<PermisoSeguridad>();
            // The walk starts at the parent, so e's own permissions are excluded. The result is
            // what e inherits.
            e = ConfiguracionCommonMgr.GetParentEstructura(e);
            while(e != null)
            {
                var entidad = ConfiguracionCommonMgr.EstructuraToEntidad(e);
                List<PermisoSeguridad> tmp = permisos.Where(v => v.Entidad == entidad && v.IDEntidad == e.ID).ToList();
                tmp.ForEach(p => permisosResult.Add(p));
                e = ConfiguracionCommonMgr.GetParentEstructura(e);
            }
            return permisosResult.ToList();
        }


        /// <summary>
        /// Deletes the permissions with the given ids, then adds each item in toAdd as a new
        /// permission. Null or empty inputs are skipped.
        /// </summary>
        internal void SavePermisosSeguridad(List<long> idsPermisosSeguridadtoDelete, List<PermisoSeguridad> toAdd)
        {
            if (idsPermisosSeguridadtoDelete != null && idsPermisosSeguridadtoDelete.Any())
            {
                var permisosToDelete = Context.EmptyPermisoSeguridadSet.Where(x => idsPermisosSeguridadtoDelete.Contains(x.IDPermisoSeguridad)).ToList();
                foreach (PermisoSeguridad ps in permisosToDelete)
                    Context.DeleteObject(ps);
            }

            if (toAdd != null)
                foreach (PermisoSeguridad p in toAdd)
                {
                    // A fresh entity is built that holds only the entity type, the entity ID and
                    // the foreign-key ids taken from p's references. This way p and the objects it
                    // references are not passed to ApplyChanges.
                    PermisoSeguridad ps = new PermisoSeguridad
                    {
                        Entidad = p.Entidad,
                        IDUnidadGestion = IDsHelper.ReferenceNulleableID(p, x => x.UnidadGestion),
                        IDUsuario = IDsHelper.ReferenceID(p, x => x.Usuario),
                        IDRol = IDsHelper.ReferenceID(p, x => x.Rol),
                        IDEntidad = p.IDEntidad,
                    };

                    Context.ApplyChanges(ps);
                }
        }

    }
}
