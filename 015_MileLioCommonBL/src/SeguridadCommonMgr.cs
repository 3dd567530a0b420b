/*
 * Implements security and attendance logic on top of the Context, CallerUser, Empresa and Sucursal
 * that the base BLManager holds. Permission checks accept a permission list, the caller, or a user
 * id. Each turns a function name into an IDFuncion and funnels into the private
 * UsuarioTiemePermiso, which walks from an entity up through its parent structures and, at each
 * level, up through management units. Other methods search users and employees, change the
 * caller's password, name and photo, keep entry/exit records, audit authorizations, and store and
 * match fingerprint minutiae. Writes are only staged through Context.ApplyChanges or DeleteObject;
 * none of these methods saves the context itself.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Commons.Properties;
using MileLio.Common.BL.Model;
using FingerReader;

namespace MileLio.Common.BL
{
    public partial class SeguridadCommonMgr : BLManager
    {
        /// <summary>
        /// Passes the context, caller and optional company and branch to BLManager, so every query
        /// here runs against that context and may be scoped by Empresa or Sucursal.
        /// </summary>
        public SeguridadCommonMgr(MileLioEntities context, Usuario callerUser, MileLio.Entities.Empresa empresa, MileLio.Entities.Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        /// <summary>
        /// Convenience form for the current caller; it needs a logged-in CallerUser and delegates
        /// to the id overload.
        /// </summary>
        public List<PermisoFuncionUsuario> GetAllPermisosUsuario()
        {
            if (CallerUser == null)
                throw new ArgumentNullException("CallerUser");

            return GetAllPermisosUsuario(CallerUser.ID);
        }

        
        /// <summary>
        /// Obtiene si el CallerUser tiene permiso niSobre la entidad fisica
        /// </summary>
        /// <param name="nombrePermiso">Nombre de la función</param>
        /// <param name="entidad">Entidad sobre la cual el CallerUser quiere ejecutar la función {@nombrePermiso}</param>
        /// <param name="recursivoEnEstructuraEmpresa">Consultar recursivamente en la estructura de la empresa?</param>
        /// <param name="recursivoEnUnidadDeGestion">Consultar recursivamente en la unidad de gestión?</param>        
        public bool UsuarioTienePermiso(string nombrePermiso, ISTEntity entidad, bool recursivoEnEstructuraEmpresa = true, bool recursivoEnUnidadDeGestion = true, UnidadGestion unidadGestion = null)
        {
            // Unlike the overload that takes a permission list, this one reads CallerUser.ID with
            // no null check, so a missing caller raises NullReferenceException rather than
            // ArgumentNullException.
            return UsuarioTienePermiso(nombrePermiso, entidad, recursivoEnEstructuraEmpresa, recursivoEnUnidadDeGestion, CallerUser.ID, unidadGestion);
        }

        /// <summary>
        /// Obtiene si el CallerUser tiene permiso niSobre la entidad fisica
        /// </summary>
        /// <param name="nombrePermiso">Nombre de la función</param>
        /// <param name="entidadFisica">Entidad sobre la cual el CallerUser quiere ejecutar la función {@nombrePermiso}</param>
        /// <param name="recursivoEnEstructuraEmpresa">Consultar recursivamente en la estructura de la empresa?</param>
        /// <param name="recursivoEnUnidadDeGestion">Consultar recursivamente en la unidad de gestión?</param>        
        public bool UsuarioTienePermiso(string nombrePermiso, ISTEntity entidadFisica, bool recursivoEnEstructuraEmpresa, 
            bool recursivoEnUnidadDeGestion, List<PermisoFuncionUsuario> permisosUsuario, UnidadGestion unidadGestion = null)
        {
            if (permisosUsuario == null)
                throw new ArgumentNullException("permisosUsuario");

            // Resolves the function by name; FirstOrDefault gives 0 when no row matches, so 0
            // serves as the "not found" marker checked next.
            long idFunc = (from x in Context.FuncionSet where x.Nombre == nombrePermiso select x.IDFuncion).FirstOrDefault();

            if (idFunc == 0)
                throw new Commons.Exceptions.ErrorDeProgramacionException(string.Format("No se encontró la función con nombre {0}", nombrePermiso));
            if (entidadFisica == null)
                throw new ArgumentNullException("entidadFisica");

            var empresas = Context.EmpresaSet.ToList();

            // The exact GetType comparison only matches a plain Sucursal or Deposito; the entity
            // is then reloaded by ID from the context, so the hierarchy walk works on an instance
            // the context loaded itself, and Single throws if the ID no longer exists.
            if (entidadFisica.GetType() == typeof(Sucursal))
            {
                //Las sucursales se pueden cargar con carga perezosa entonces acá me fijo si es SucursalProxy y obtengo un objeto que SI sea 
                //Sucursal (en lugar de SucursalProxy
                entidadFisica = (from x in Context._EmptySucursalSet where x.IDSucursal == entidadFisica.ID select x).Single();
            }
            else if (entidadFisica.GetType() == typeof(Deposito))
                //Los depositos se pueden cargar en forma perezosa y el objeto tiene que ser Deposito, no DepositoProxy por lo que realizo este paso
                entidadFisica = (from x in Context._DepositoSet where x.IDDeposito == entidadFisica.ID select x).Single();

            // The actual walk is shared with the bulk check below, so both give the same answer
            // for the same function id.
            return UsuarioTiemePermiso(idFunc, entidadFisica, recursivoEnEstructuraEmpresa, recursivoEnUnidadDeGestion, permisosUsuario, unidadGestion);

        }

        /// ///PARA OBTENER PERMISOS EN CONSULTAS MASIVAS (CASO REMITOS MASIVO)
        public List<KeyValuePair<string, bool>> UsuarioTienePermisos(List<string> nombresPermisos, ISTEntity entidad, 
            bool recursivoEnEstructuraEmpresa, bool recursivoEnUnidadDeGestion, List<PermisoFuncionUsuario> permisosUsuario, UnidadGestion unidadGestion = null)
        {
            // Bulk variant that validates and normalizes the entity once and then evaluates
            // several function names against the same permission list, without a database lookup
            // per name.
            if (permisosUsuario == null)
                throw new ArgumentNullException("permisosUsuario");

            if (entidad == null)
                throw new ArgumentNullException("entidad");
            
            var empresas = Context.EmpresaSet.ToList();

            // Same reload of Sucursal and Deposito as the single check, done once before the loop
            // so every name is evaluated on the same instance.
            if (entidad.GetType() == typeof(Sucursal))
            {
                //Las sucursales se pueden cargar con carga perezosa entonces acá me fijo si es SucursalProxy y obtengo un objeto que SI sea 
                //Sucursal (en lugar de SucursalProxy
                entidad = (from x in Context.EmptySucursalSet where x.IDSucursal == entidad.ID select x).Single();
            }
            else if (entidad.GetType() == typeof(Deposito))
                //Los depositos se pueden cargar en forma perezosa y el objeto tiene que ser Deposito, no DepositoProxy por lo que realizo este paso
                entidad = (from x in Context.DepositoSet where x.IDDeposito == entidad.ID select x).Single();

            // The result keeps the input order and one pair per requested name, duplicates
            // included, so callers can read it positionally or by key.
            List<KeyValuePair<string, bool>> dp = new List<KeyValuePair<string, bool>>(); //KEY = NOMBRE DEL PERMISO, VALUE = SI TIENE O NO
            foreach (string nombrePermiso in nombresPermisos)
            {
                // The function id is taken from the user's own permissions; if the user holds no
                // permission with that name at all, the answer is false without walking the
                // hierarchy.
                PermisoFuncionUsuario pfu = (permisosUsuario.Where(x => x.NombreFuncion == nombrePermiso)).FirstOrDefault();
                if (pfu != null)
                    dp.Add(new KeyValuePair<string, bool>(nombrePermiso, UsuarioTiemePermiso(pfu.IDFuncion, entidad, recursivoEnEstructuraEmpresa, recursivoEnUnidadDeGestion, permisosUsuario, unidadGestion)));
                else
                    dp.Add(new KeyValuePair<string, bool>(nombrePermiso, false));
            }

            return dp;
        }
               //PROCEDIMIENTO QUE REALIZA LA CONSULTA PARA VERIFICAR SI EL USUARIO TIENE EL PERMISO EN LA ESTRUCTURA O NO
        private bool UsuarioTiemePermiso(long idFuncion, ISTEntity entidad, bool recursivoEnEstructuraEmpresa, bool recursivoEnUnidadDeGestion, List<PermisoFuncionUsuario> permisosUsuario, UnidadGestion unidadGestion = null)
        {
            // Outer loop climbs the company structure, one entity per pass, and ends when
            // GetParentEstructura returns null or when structural recursion is off.
            while (entidad != null)
            {
                //Ir subiendo, primero por la estructura de la empresa y despues por la unidad de gestión
                //Recordar que cuando se llega a Empresa, no hay ninguna estructura superior para subir
                Entidad enumEntidad = ConfiguracionCommonMgr.EstructuraToEntidad(entidad);

                // Restarts from the requested management unit for every structural level, so each
                // level is checked against the full unit chain again.
                UnidadGestion ug = unidadGestion;
                // Inner loop climbs the unit chain. For a unit C with parent P and no grandparent,
                // it checks C, then P, then a last pass with no unit, where any unit-bound
                // permission on the entity matches. A null starting unit gives just that one
                // unrestricted pass.
                while (true)
                {
                    // -1 marks "no unit to filter by"; the filter below treats it as a match for
                    // any IDUnidadGestion.
                    long idUgconsultar = (ug == null) ? -1 : ug.IDUnidadGestion;

                    // A permission matches when it names this entity kind, this entity id and this
                    // function. A permission with no IDUnidadGestion applies in every unit.
                    long id = permisosUsuario.Where(
                        f => f.Entidad == enumEntidad &&
                             f.IDEntidad == entidad.ID &&
                             f.IDFuncion == idFuncion &&
                             (f.IDUnidadGestion == null || idUgconsultar == -1 || (f.IDUnidadGestion.HasValue && f.IDUnidadGestion == idUgconsultar)))
                      .Select(f => f.IDEntidad).FirstOrDefault();

                    // IDEntidad is projected only as a found/not-found flag; FirstOrDefault
                    // returns 0 when nothing matches, so a permission stored with IDEntidad 0
                    // would not count.
                    if (id != 0)
                        //Se cumple el permiso!
                        return true;

                    // Without unit recursion only the requested unit is checked at each level,
                    // along with permissions that have no unit.
                    if (!recursivoEnUnidadDeGestion) break;
                    //Como no se cumple el permiso acá, vamos a la unidad de gestión de arriba
                    if (ug == null) break;
                    // Moves to the parent unit; the next pass checks it, and once this becomes
                    // null one last unrestricted pass runs before the break.
                    ug = ug.UnidadGestionPadre;
                }
                // With structural recursion off, a single entity is checked and the loop ends
                // after one pass.
                if (recursivoEnEstructuraEmpresa)
                    entidad = ConfiguracionCommonMgr.GetParentEstructura((ISTEntity)entidad);
                else
                    entidad = null;
            }
            // Reached only when no level of either hierarchy held a matching permission.
            return false;
        }

        /// <summary>
        /// Loads the user's security assignments with their roles and functions eagerly, keeps only
        /// those for the requested function, and reuses the list-based check. Single throws if
        /// idUsuario does not exist.
        /// </summary>
        public bool UsuarioTienePermiso(string nombrePermiso, ISTEntity entidadFisica, bool recursivoEnEstructuraEmpresa, 
            bool recursivoEnUnidadDeGestion, long idUsuario, UnidadGestion unidadGestion = null)
        {
            var query1 = Context.EmptyUsuarioSet;
            Usuario usuario = query1.Include(x => x.PermisosSeguridad.First().Rol.Funciones).Where(x => x.IDUsuario == idUsuario).Single();

            // This lookup only guards against unknown names with the localized message; the list
            // overload called at the end resolves the same name again.
            long idFunc = (from x in Context.FuncionSet where x.Nombre == nombrePermiso select x.IDFuncion).FirstOrDefault();

            if (idFunc == 0)
                throw new Commons.Exceptions.ErrorDeProgramacionException(string.Format(Messages.Seguridad_FuncionNombreNotFound, nombrePermiso));


            // Flattens each role assignment times its functions into one PermisoFuncionUsuario per
            // pair, restricted to idFunc; the unit id is read from the navigation property, giving
            // null when the assignment has no unit.
            var permisosUsuario = (from p in usuario.PermisosSeguridad
                                  from f in p.Rol.Funciones
                                       where f.IDFuncion == idFunc
                                  select new { p = p, func = f }).Select(a => new PermisoFuncionUsuario()
                                  {
                                      IDUsuario = usuario.IDUsuario,
                                      NombreFuncion = a.func.Nombre,
                                      IDFuncion = a.func.IDFuncion,
                                      Entidad = a.p.Entidad,
                                      IDEntidad = a.p.IDEntidad,
                                      IDUnidadGestion = (a.p.UnidadGestion == null) ? (long?)null : a.p.UnidadGestion.IDUnidadGestion
                                  }).ToList();

            // The list passed on holds only entries for this function, which is all the hierarchy
            // walk needs.
            return UsuarioTienePermiso(nombrePermiso, entidadFisica, recursivoEnEstructuraEmpresa, recursivoEnUnidadDeGestion, permisosUsuario, unidadGestion);
        }

        /// <summary>
        /// Returns every function of every role assigned to the user, one row per assignment and
        /// function pair, suitable for repeated calls to the list-based checks.
        /// </summary>
        public List<PermisoFuncionUsuario> GetAllPermisosUsuario(long idUsuario)
        {
            var query1 = Context.EmptyUsuarioSet;
            Usuario usuario = query1.Include(x => x.PermisosSeguridad.First().Rol.Funciones).Where(x => x.IDUsuario == idUsuario).Single();

            // Two assignments of the same role on different entities yield separate rows with the
            // same function, because each row carries its own Entidad and IDEntidad.
            var permisosUsuario = (from p in usuario.PermisosSeguridad
                                   from f in p.Rol.Funciones
                                   select new PermisoFuncionUsuario()
                                   {
                                       IDUsuario = usuario.IDUsuario,
                                       NombreFuncion = f.Nombre,
                                       IDFuncion = f.IDFuncion,
                                       Entidad = p.Entidad,
                                       IDEntidad = p.IDEntidad,
                                       IDUnidadGestion = p.IDUnidadGestion
                                   }).ToList();

            return permisosUsuario;
        }
        /// <summary>
        /// Single-role shortcut; wrapping the role in a one-item list keeps the walk in one place.
        /// </summary>
        internal bool UsuarioTieneRol(EntityID<Rol> rol, ISTEntity entidad, List<PermisoSeguridad> permisosSeguridadUsuario)
        {
            return UsuarioTieneAlgunoDeLosRoles(new List<EntityID<Rol>>() { rol }, entidad, permisosSeguridadUsuario);
        }

        /// <summary>
        /// Role counterpart of the permission walk: it climbs only the company structure, always
        /// recursively, and ignores management units entirely.
        /// </summary>
        internal bool UsuarioTieneAlgunoDeLosRoles(List<EntityID<Rol>> roles, ISTEntity entidad, List<PermisoSeguridad> permisosSeguridadUsuario)
        {
            // An empty role list is rejected with the same exception as null, since no role could
            // ever match.
            if (roles == null || !roles.Any())
                throw new ArgumentNullException("roles");
            if (entidad == null)
                throw new ArgumentNullException("entidad");


            while (entidad != null)
            {
                //Ir subiendo, primero por la estructura de la empresa y despues por la unidad de gestión
                //Recordar que cuando se llega a Empresa, no hay ninguna estructura superior para subir
                Entidad enumEntidad = ConfiguracionCommonMgr.EstructuraToEntidad(entidad);

                // At each structural level every role is tried, so a match on any role at the
                // lowest level wins before the walk moves up.
                foreach (var rol in roles)
                {
                    // The lookup runs in memory over the supplied list; the caller must provide
                    // the user's PermisoSeguridad rows already loaded.
                    PermisoSeguridad permisoSeguridad = (from f in permisosSeguridadUsuario
                                                         where f.Entidad == enumEntidad &&
                                                               f.IDEntidad == entidad.ID &&
                                                               f.IDRol == rol.ID
                                                         select f).FirstOrDefault();

                    if (permisoSeguridad != null)
                        return true;
                }

                //Paso a la entidad superior (según la estructura)
                entidad = ConfiguracionCommonMgr.GetParentEstructura((ISTEntity)entidad);
            }

            // No role matched on the entity or any of its ancestors.
            return false;
        }

        /// <summary>
        /// Both inputs are trimmed first; a null username or password makes Trim throw
        /// NullReferenceException.
        /// </summary>
        public Usuario GetUsuario(string username, string password)
        {
            username = username.Trim();
            password = password.Trim();

            // Primero busco si es codigoB
            Usuario user = Context.UsuarioSet.FilterEmpresaAndBorrados(Empresa).Where(u => u.CodigoBarras == username).FirstOrDefault();

            // The barcode lookup is tried first; only when no user in this company has that
            // barcode is the pair matched as user name and password, both compared exactly as
            // given after trimming.
            if (user == null)
            {
                user = Context.UsuarioSet.FilterEmpresaAndBorrados(Empresa).Where(u => u.NombreUsuario.Equals(username) &&
                                                                                        u.Password.Equals(password)).FirstOrDefault();
            }

            // Returns null when neither lookup matches; FilterEmpresaAndBorrados scopes both
            // lookups by Empresa.
            return user;
        }

        /// <summary>
        /// Builds one IQueryable from the optional filters, projects rows for a selection grid
        /// ordered by employee number, then fills the document type name and, on request, the photo
        /// thumbnails in memory.
        /// </summary>
        public List<EmpleadoSelectionData> GetEmpleadosByFilter(string nombreUsuarioOrCodigoBarrasOrNumeroEmpleado,
            string nombre, string apellido, string documentoIdentidad, string user, long? idTipoEmpleado, 
            bool? esVendedorMayorista, Zona zona, bool incluirFoto, bool soloHabilitados, bool filtrarPorEmpresa = false)
        {
            //Consulta para traer los datos
            IQueryable<Empleado> query1;

            // Nombre and Apellido get a leading "%" while the user name filter does not, so in a
            // LIKE pattern only the user name stays anchored to the start of the value.
            query1 = Context.EmptyEmpleadoSet.PropertyStartsWithUsingLikeIgnoreCase("Nombre", "%" + nombre)
                .PropertyStartsWithUsingLikeIgnoreCase("Apellido", "%" + apellido)
                .PropertyStartsWithUsingLikeIgnoreCase("User.NombreUsuario", user)
                .Where(e => e.Borrado == false);

            if (soloHabilitados)
                query1 = query1.Where(x => x.EmpleadoHabilitado);

            // The company filter applies only when asked for and when the manager has an Empresa;
            // otherwise employees of every company are returned.
            if (Empresa != null && filtrarPorEmpresa)
                query1 = query1.Where(x => x.IDEmpresa == Empresa.ID);

            if (!documentoIdentidad.IsNullOrWhiteSpace())
            {
                // Dashes are stripped and then one is put back before the last character, so
                // "1234567-8" and "12345678" both become the pair "12345678" and "1234567-8", and
                // a row stored in either form matches.
                documentoIdentidad = documentoIdentidad.Replace("-", "");
                string docIdConGuion = documentoIdentidad.Substring(0, documentoIdentidad.Length - 1) + "-" +
                                       documentoIdentidad.Substring(documentoIdentidad.Length - 1);
                query1 = query1.Where(x => x.DocumentoIdentidad == documentoIdentidad || x.DocumentoIdentidad == docIdConGuion);
            }
               
            if (!nombreUsuarioOrCodigoBarrasOrNumeroEmpleado.IsNullOrWhiteSpace())
            {
                long nroEmpleado = 0;
                // A numeric input may be a barcode or an employee number, a non-numeric one a
                // barcode or a user name; for example "1050" matches barcode "1050" or
                // NumeroEmpleado 1050.
                if(long.TryParse(nombreUsuarioOrCodigoBarrasOrNumeroEmpleado, out nroEmpleado))
                    query1 = query1.Where(x => x.User.CodigoBarras == nombreUsuarioOrCodigoBarrasOrNumeroEmpleado || x.NumeroEmpleado == nroEmpleado);
                else
                    query1 = query1.Where(x => x.User.CodigoBarras == nombreUsuarioOrCodigoBarrasOrNumeroEmpleado || x.User.NombreUsuario == nombreUsuarioOrCodigoBarrasOrNumeroEmpleado);
            }

            if (zona != null)
                query1 = query1.Where(x => x.Vendedor != null && x.Vendedor.IDZona == zona.ID);

            // IsNullOrMenos1 treats null and -1 alike, so either means "any employee type".
            if (!idTipoEmpleado.IsNullOrMenos1())
                query1 = query1.Where(x => x.IDTipoEmpleado == idTipoEmpleado);

            // True keeps only employees with a Vendedor row, false only those without, and null
            // skips the filter.
            if (esVendedorMayorista != null)
                query1 = query1.Where(x => (x.Vendedor != null) == esVendedorMayorista);

            // The projection and OrderBy run in the database; from here on items is an in-memory
            // list.
            var items = query1.Select(
                e => new EmpleadoSelectionData
                {
                    ID = e.IDCliente,
                    Nombre = e.Nombre,
                    Apellido = e.Apellido,
                    NumeroEmpleado = e.NumeroEmpleado,
                    DocumentoIdentidad = e.DocumentoIdentidad,
                    IDTipoDocumentoIdentidad = e.IDTipoDocIdentidad,
                    User = e.User,
                    TipoEmpleado = e.TipoEmpleado.Nombre,
                    ClasificacionClienteRetail = e.CategoriaCliente != null && e.CategoriaCliente.Habilitado ? e.CategoriaCliente.Nombre : null,
                    Vendedor = e.Vendedor,
                    NombreZona = (e.Vendedor != null ? e.Vendedor.Zona.Nombre : ""),
                    Email = e.Email,
                    Borrado = e.Borrado,
                    EmpleadoHabilitado = e.EmpleadoHabilitado,
                    IDFoto = e.User.IDFoto,
                    FechaCreacion = e.FechaCreacion
                }).OrderBy(x => x.NumeroEmpleado).ToList();


            // All document types are loaded once into a dictionary so each row's name is set
            // without a query per row.
            var tiposDocIdntidad = Context.EmptyTipoDocumentoIdentidadSet.ToDictionary(x => x.IDTipoDocumentoIdentidad);

            items.ForEach(x =>
            {
                TipoDocumentoIdentidad td = null;
                // TryGetValue leaves td null for an unknown type id, and then
                // TipoDocumentoIdentidad keeps its default.
                tiposDocIdntidad.TryGetValue(x.IDTipoDocumentoIdentidad, out td);
                if (td != null)
                    x.TipoDocumentoIdentidad = td.Nombre;
            });
            // Thumbnails are fetched in one query for the distinct photo ids instead of loading
            // the full images.
            if (incluirFoto)
            {
                var idsImagenes = items.Where(x => x.IDFoto.HasValue).Select(x => x.IDFoto).Distinct();
                //Obtiene la thumbnail de todas las fotos
                var consultaImagenes = Context.EmptyImagenSet.Where(x => idsImagenes.Contains(x.IDImagen)).Select(x => new { IDImagen = x.IDImagen, Thumbnail = x.Thumbnail });
                
                var imagenes = consultaImagenes.ToDictionary(x => x.IDImagen);
                // The dictionary indexer throws KeyNotFoundException if an IDFoto points to an
                // image that the query did not return.
                items.Where(x => x.IDFoto.HasValue).ToList().ForEach(x => x.Thumbnail = imagenes[x.IDFoto.Value].Thumbnail);
            }
            
            return items;
        }

        /// <summary>
        /// Lists users of the current company that have an employee record, matching nombreApellido
        /// against either first or last name and nombreUsuario as a prefix.
        /// </summary>
        public List<VendedorSelectionData> GetVendedoresSucursalByFilter(string nombreUsuario, string nombreApellido, long? idTipoEmpleado, 
            bool soloHabilitados)
        {
            //Consulta para traer los datos
            IQueryable<MileLio.Entities.Usuario> query1;

            // Reads Empresa.ID, so this method needs a manager created with a company.
            query1 = Context.UsuarioSet.FilterEmpresaAndBorrados(Empresa).PropertiesWithORStartsWithUsingLikeIgnoreCase(nombreApellido, new[] {"Empleado.Nombre", "Empleado.Apellido"}).PropertyStartsWithUsingLikeIgnoreCase("NombreUsuario", nombreUsuario).
                Where(u => u.Empleado.IDEmpresa == Empresa.ID);

            //Aplico los filtros que no sean null
            if (!IDsHelper.IsNullOrMenos1(idTipoEmpleado))
                query1 = query1.Where(x => x.Empleado.IDTipoEmpleado == idTipoEmpleado);

            // Applied after the other filters but before the projection, so the count of rows
            // returned already excludes disabled employees.
            if (soloHabilitados)
                query1 = query1.Where(x => x.Empleado.EmpleadoHabilitado == true);

            //items son las filas mostradas en la tabla
            var items = query1.Select(
                u => new VendedorSelectionData()
                {
                    ID = u.IDUsuario,
                    NombreUsuario = u.NombreUsuario,
                    Nombre = u.Empleado.Nombre,
                    Apellido = u.Empleado.Apellido,
                    TipoEmpleado = u.Empleado.TipoEmpleado.Nombre,
                    NumeroEmpleado = u.Empleado.NumeroEmpleado
                }).ToList();

            // No ordering is applied, so the row order is whatever the database returns.
            return items;
        }
        //Trae los usuarios PARA USUARIOS. ES DECIR NO CAMBIAR CONSULTAS PORQUE LEVANTÓ DE SUCURSAL!!!!
        public List<UsuarioSelectionData> GetUsuariosByFilters(EntityID<Usuario> id, 
            string nombreUsuarioOrNroEmpleadoOrCodigoBarras, string nombre, string apellido, bool soloHabilitados)
        {
            //Consulta para traer los datos
            IQueryable<Usuario> query1;

            // Starts from the company-scoped, non-deleted users; the identity Select only turns
            // the set into an IQueryable that can be reassigned below.
            query1 = Context.UsuarioSet.FilterEmpresaAndBorrados(Empresa).Select(u => u);
            
            // An explicit id overrides every other filter, including soloHabilitados, so a
            // disabled user is still returned when asked for by id.
            if (id != null)
            {
                //Solo busco ese
                query1 = query1.Where(x => x.IDUsuario == id.ID);
            }
            else
            {
                if(!nombreUsuarioOrNroEmpleadoOrCodigoBarras.IsNullOrWhiteSpace())
                {
                    long nroEmpleado = 0;
                    // Numeric input is also compared with the user name here, so a user named
                    // "1050" is found along with barcode or employee number 1050.
                    if (long.TryParse(nombreUsuarioOrNroEmpleadoOrCodigoBarras, out nroEmpleado))
                        query1 = query1.Where(x => x.CodigoBarras == nombreUsuarioOrNroEmpleadoOrCodigoBarras || x.Empleado.NumeroEmpleado == nroEmpleado 
                            || x.NombreUsuario == nombreUsuarioOrNroEmpleadoOrCodigoBarras);
                    else
                        query1 = query1.Where(x => x.CodigoBarras == nombreUsuarioOrNroEmpleadoOrCodigoBarras || x.NombreUsuario == nombreUsuarioOrNroEmpleadoOrCodigoBarras);
                }
                    
                // Name and surname are compared for equality here, not as prefixes as in the other
                // searches.
                if(!nombre.IsNullOrWhiteSpace())
                    query1 = query1.Where(x => x.Empleado.Nombre == nombre);
                if (!apellido.IsNullOrWhiteSpace())
                    query1 = query1.Where(x => x.Empleado.Apellido == apellido);

                if (soloHabilitados)
                    query1 = query1.Where(x => x.Empleado.EmpleadoHabilitado == true);
            }
                

            //items son las filas mostradas en la tabla
            var items = query1.Select(
                u => new UsuarioSelectionData()
                {
                    ID = u.IDUsuario,
                    NombreUsuario = u.NombreUsuario,
                    Nombre = u.Empleado.Nombre,
                    Apellido = u.Empleado.Apellido,
                    NumeroEmpleado = u.Empleado.NumeroEmpleado
                }).ToList();

            // No ordering is applied to the rows returned.
            return items;
        }

        /// <summary>
        /// Changes the caller's own password after checking the old one; the change is staged on
        /// the context and saved by whoever saves it.
        /// </summary>
        public void CambiarClaveUsr(string oldPassword, string newPassword)
        {
            if (oldPassword.IsNullOrWhiteSpace())
                throw new BusinessException(Messages.CambioClaveUsr_ClaveViejaVacia, ExceptionType.User);

            if (newPassword.IsNullOrWhiteSpace())
                throw new BusinessException(Messages.CambioClaveUsr_ClaveNuevaVacia, ExceptionType.User);
            
            // Single throws if the caller's user row is missing.
            Usuario usrDestino = Context.EmptyUsuarioSet.Single(x => x.IDUsuario == CallerUser.ID);

            // The old password is accepted if the stored value matches either of the two MD5 forms
            // of its upper-cased text, the text as typed, or the text compared case-insensitively;
            // only when all four fail is it rejected.
            if (oldPassword.ToUpper().EncryptMD5() != usrDestino.Password && oldPassword.ToUpper().EncryptMD5(true) != usrDestino.Password
                && oldPassword != usrDestino.Password && oldPassword.ToUpper() != usrDestino.Password.ToUpper())
                throw new BusinessException(Messages.CambioClaveUsr_ClaveViejaIncorrecta, ExceptionType.User);

            // The new password is always stored upper-cased and hashed with EncryptMD5(true),
            // whichever form the old one had.
            newPassword = newPassword.ToUpper().EncryptMD5(true);

            // When the stored value already equals the new hash, nothing is tracked and no audit
            // data is added.
            if (usrDestino.Password != newPassword)
            {
                // StartTracking must come before the assignment so that the change is recorded for
                // ApplyChanges.
                usrDestino.StartTracking();
                usrDestino.Password = newPassword;
                Context.AddAuditData(usrDestino);
                Context.ApplyChanges(usrDestino);
            }
        }

        /// <summary>
        /// Renames the caller and adds, replaces or removes their photo in one staged change,
        /// returning the removed image so the caller can delete it.
        /// </summary>
        public Imagen CambiarUsuarioYFoto(string username, Imagen imagen)
        {
            // The name uniqueness check is case-insensitive and skips the caller, so changing only
            // the letter case of one's own name is allowed.
            Usuario usuarioMismoNombre = Context.EmptyUsuarioSet.Where(x => x.NombreUsuario.ToUpper() == username.ToUpper() && x.IDUsuario != CallerUser.ID).FirstOrDefault();
            if (usuarioMismoNombre != null)
                throw new BusinessException(StringUtils.FormatString(Messages.Cambio_NombreUsuario, username));

            // The current photo is loaded with the user because every branch below reads or
            // replaces it.
            Usuario usuarioActualizar = Context.EmptyUsuarioSet.Include(x => x.Foto).Single(x => x.IDUsuario == CallerUser.ID);

            Imagen fotoAnterior = null;                
            // Tracking starts before any property is touched, so the rename and photo changes are
            // all recorded.
            usuarioActualizar.StartTracking();
            if (usuarioActualizar.NombreUsuario != username)
                usuarioActualizar.NombreUsuario = username;
            // A null image means the photo was removed; the old one is returned, and in every
            // other branch the result stays null.
            if (imagen == null)
            {
                //SIGNIFICA QUE BORRO LA FOTO! Me guardo la anterior para devolver para borrar!
                fotoAnterior = usuarioActualizar.Foto;
                // This only detaches the photo from the user; the image row itself is not deleted
                // here.
                usuarioActualizar.Foto = null;
            }
            else if (imagen.IsNewEntity())
            {
                //Es nueva, agrego la imagen
                usuarioActualizar.Foto = imagen;
                //Como guardo a través del usuario tengo que aplicar changes en el contexto de Imagen para que al hacer SaveChanges se guarde también la nueva imagen!
                Context.ApplyChanges(imagen);
            }
            else if (!imagen.Equals(usuarioActualizar.Foto))
            {
                //Modificacion de la imagen anterior
                usuarioActualizar.Foto.StartTracking();
                // An existing image that differs from the current one is copied field by field
                // into the current photo, so the user keeps the same image row and its id.
                usuarioActualizar.Foto.Nombre = imagen.Nombre;
                usuarioActualizar.Foto.Descripcion = imagen.Descripcion;
                usuarioActualizar.Foto.Formato = imagen.Formato;
                usuarioActualizar.Foto.Img = imagen.Img;
                usuarioActualizar.Foto.Thumbnail = imagen.Thumbnail;
            }

            // Applied after all edits so the rename, the new or edited photo and the removal are
            // staged together.
            Context.ApplyChanges(usuarioActualizar);

            return fotoAnterior;
        }

       
                
        
        /// <summary>
        /// Takes the newest record by Entrada for this user at this branch, or null when there is
        /// none.
        /// </summary>
        public EntradaSalida GetUltimoRegistroEntradaSalida(EntityID<Usuario> usuario, EntityID<Sucursal> IDSucursal)
        {
            return GetUltimosRegistrosEntradaSalida(usuario, IDSucursal, 1).FirstOrDefault();
        }

        /// <summary>
        /// Both ids are required; records are ordered newest Entrada first and limited to
        /// cantidadRegistros, with the employee type loaded.
        /// </summary>
        public List<EntradaSalida> GetUltimosRegistrosEntradaSalida(EntityID<Usuario> usuario, EntityID<Sucursal> IDSucursal, int cantidadRegistros)
        {
            if(usuario == null)
                throw new ArgumentNullException("usuario");
            
            if(IDSucursal == null)
                throw new ArgumentNullException("IDSucursal");

            // Take with 1 is what GetUltimoRegistroEntradaSalida relies on to get only the latest
            // record.
            return Context.EntradaSalidaSet.Include(x => x.TipoEmpleado).Where(x => x.IDUsuario == usuario.ID && x.IDSucursal == IDSucursal.ID)
                .OrderByDescending(x => x.Entrada).Take(cantidadRegistros).ToList();
        }

        /// <summary>
        /// Lists entry/exit records with optional branch, user and date filters, newest first, with
        /// each user's employee record, type and photo loaded.
        /// </summary>
        public List<EntradaSalida> GetEntradasSalidas(EntityID<Sucursal> sucursal, EntityID<Usuario> usuario, DateTime? fechaDesde, DateTime? fechaHasta,
            bool soloActivas)
        {
            // A null branch or user becomes -1, which the query below reads as "no filter on this
            // column".
            long idSucursal = sucursal.GetIDOrMenos1IfNull();
            long idUsuario = usuario.GetIDOrMenos1IfNull();

            var query = Context.EntradaSalidaSet.Include(x => x.Usuario.Empleado).Include(x => x.TipoEmpleado).Where(x => (idSucursal == -1 || x.IDSucursal == idSucursal) &&
                                                (idUsuario == -1 || x.IDUsuario == idUsuario));

            // Both date bounds are inclusive and compare only Entrada; a record that started
            // before fechaDesde is excluded even if it ended later.
            if (fechaDesde != null)
                query = query.Where(x => x.Entrada >= fechaDesde);
            if (fechaHasta != null)
                query = query.Where(x => x.Entrada <= fechaHasta);
            // Active means still open, that is with no Salida yet.
            if (soloActivas)
                query = query.Where(x => x.Salida == null);
            List<EntradaSalida> entradasSalidas = query.OrderByDescending(x => x.Entrada).ToList();
            //Busco las imagenes... 1)saco id de fotos 2) traigo todas las imagenes
            var idsFotos = entradasSalidas.Where(x => x.Usuario.IDFoto.HasValue).Select(x => x.Usuario.IDFoto).Distinct().ToList();
            // Loads all needed photos in one query keyed by IDImagen instead of one query per
            // record.
            var fotos = Context.EmptyImagenSet.Where(x => idsFotos.Contains(x.IDImagen)).ToDictionary(x=> x.IDImagen);

            entradasSalidas.Where(x => x.Usuario.IDFoto.HasValue).ToList().ForEach(x =>
            {
                // Only photos not already loaded are assigned; the indexer throws if an IDFoto has
                // no matching image.
                if (x.Usuario.Foto == null)
                    x.Usuario.Foto = fotos[x.Usuario.IDFoto.Value];
            });
            return entradasSalidas;
        }

        /// <summary>
        /// Open records of a branch for every user, with no date limits.
        /// </summary>
        public List<EntradaSalida> GetEntradasSalidasActivas(EntityID<Sucursal> sucursal)
        {
            return GetEntradasSalidas(sucursal, null, null, null, true);
        }


        

        /// <summary>
        /// Obtiene el Puesto del empleado al momento de la fecha especificada.
        /// </summary>
        public TipoEmpleado GetPuestoEmpleado(EntityID<Usuario> idUsuario, EntityID<Sucursal> IDSucursal, DateTime fecha)
        {
            // Finds the record whose interval contains fecha; an open record covers every time
            // after its Entrada.
            if (idUsuario == null)
                throw new ArgumentNullException("idEmpleado");
            if (IDSucursal == null)
                throw new ArgumentNullException("IDSucursal");

            // With Entrada 08:00 and Salida 17:00, a fecha of 12:00 matches and both endpoints are
            // included; if several records overlap, whichever the database returns first wins,
            // since there is no ordering.
            TipoEmpleado tipoEmpleado = (from x in Context.EntradaSalidaSet.Include(x => x.TipoEmpleado) where x.IDUsuario == idUsuario.ID && x.IDSucursal == IDSucursal.ID
                                        && x.Entrada <= fecha && (x.Salida == null || fecha <= x.Salida) 
                                        select x.TipoEmpleado).FirstOrDefault();

            // Null when the user had no record covering that moment at that branch, or when the
            // matching record has no type.
            return tipoEmpleado;
        }
        

        /// <summary>
        /// Stages a new entry/exit record after checking it against the user's last record at this
        /// branch and against existing absence records.
        /// </summary>
        public void SaveEntradaSalida(EntityID<Usuario> usuario, EntityID<Sucursal> sucursal,
                    DateTime entrada, DateTime? salida, EntityID<TipoEmpleado> IDTipoEmpleado, string ComentariosRegistro, bool controlarRegistroAbierto = true)
        {
            // Callers can skip the open-record and order checks, but the absence check below
            // always runs.
            if (controlarRegistroAbierto)
            {
                // The previous record must be closed, and unless it is an absence its Salida may
                // not be later than the new Entrada.
                if (GetUltimoRegistroEntradaSalida(usuario, sucursal) is EntradaSalida registroSalidaAnterior)
                {
                    //Me fijo si la última orden tiene salida, sino aviso
                    if (registroSalidaAnterior.Salida == null)
                        throw new BusinessException(ExceptionsMsgs.EntradaSalida_RegistroPendiente);
                    //Me fijo que la última entrada no sea hasta después de esta entrada
                    if (!registroSalidaAnterior.EsRegistroFalta && registroSalidaAnterior.Salida > entrada)
                        throw new BusinessException(ExceptionsMsgs.EntradaSalida_HoraInvalida);
                }
            }

            //Busco si no hay ninbgún registro de falta que incluya en su rango a la entrada que se intenta ingresar.
            bool existeFalta = Context.EmptyEntradaSalidaSet.Where(x =>
                x.IDTipoEmpleado == null && x.IDUsuario == usuario.ID && x.Entrada < entrada && entrada < x.Salida.Value).Any();
            // Absence records are those with no employee type; an entry strictly inside one, at
            // any branch, is rejected, but an entry exactly at its start or end is allowed.
            if (existeFalta)
                throw new BusinessException(ExceptionsMsgs.EntradaSalida_RegistroDeFaltaExistente);

            // A null IDTipoEmpleado gives a null type id, which is how an absence is stored.
            EntradaSalida entSal = new EntradaSalida()
            {
                Entrada = entrada,
                Salida = salida,
                IDSucursal = sucursal.ID,
                IDUsuario = usuario.ID,
                ComentariosRegistro = ComentariosRegistro.TrimOrEmpty(),
                IDTipoEmpleado = IDTipoEmpleado.GetIDOrNull()
            };

            //Me fijo si es falta, para ajustar la hora de Inicio y Finalización...
            if (entSal.EsRegistroFalta)
            {
                //Guardo Salida al final del día de la Entrada
                entSal.Salida = entSal.Entrada.GetDateCeiling();
                //Guardo Entrada al inicio del día de la Entrada
                entSal.Entrada = entSal.Entrada.GetDateFloor();
            }

            //Guardo el registro
            Context.ApplyChanges(entSal);
        }

        /// <summary>
        /// Closes an open record with the given exit time and appends the comment.
        /// </summary>
        public void SaveSalida(EntityID<EntradaSalida> registroEntrada, DateTime horaSalida, string ComentariosRegistro)
        {
            if (registroEntrada == null)
                throw new ArgumentNullException("registroEntrada");
            
            // FirstOrDefault plus the explicit check turns a missing record into
            // EntityNotFoundException instead of a generic sequence error.
            EntradaSalida ent = Context.EmptyEntradaSalidaSet.Where(x => x.IDEntradaSalida == registroEntrada.ID).FirstOrDefault();
            if (ent == null)
                throw new EntityNotFoundException(typeof(EntradaSalida), registroEntrada.ID);

            //Verifico que el registro no esté cerrado
            if (ent.Salida != null)
                throw new BusinessException(string.Format(MileLio.Commons.Properties.ExceptionsMsgs.EntradaSalida_RegistroCerrado,ent.Salida));

            // The exit may equal the entry but not precede it.
            if (ent.Entrada > horaSalida)
                throw new BusinessException(ExceptionsMsgs.EntradaSalida_HoraInvalida);

            ent.Salida = horaSalida;
            // The separator is added only when both the old and the new comment have text, so "A"
            // and "B" become "A || B" while an empty old comment becomes just "B".
            if (StringUtils.IsNullOrWhiteSpace(ent.ComentariosRegistro) == false && StringUtils.IsNullOrWhiteSpace(ComentariosRegistro) == false)
            {
                ent.ComentariosRegistro += " || ";
            }
            if (StringUtils.IsNullOrWhiteSpace(ComentariosRegistro) == false)
                ent.ComentariosRegistro += ComentariosRegistro.Trim();

            // Stages the change to Salida and ComentariosRegistro; saving is left to the caller of
            // this manager.
            Context.ApplyChanges(ent);
        }

        /// <summary>
        /// Removes a whole entry/exit record by id, and throws if it does not exist.
        /// </summary>
        public void EliminarEntradaSalida(EntityID<EntradaSalida> registroEntrada)
        {
            if (registroEntrada == null)
                throw new ArgumentNullException("registroEntrada");

            EntradaSalida ent = Context.EmptyEntradaSalidaSet.Where(x => x.IDEntradaSalida == registroEntrada.ID).FirstOrDefault();
            if (ent == null)
                throw new EntityNotFoundException(typeof(EntradaSalida), registroEntrada.ID);
           
            // DeleteObject only marks the record for deletion in the context.
            Context.DeleteObject(ent);
        }

        /// <summary>
        /// Reopens a record by clearing its Salida, allowed only on the user's latest record at
        /// that branch.
        /// </summary>
        public void EliminarSalida(EntityID<EntradaSalida> registroSalida)
        {
            if (registroSalida == null)
                throw new ArgumentNullException("registroSalida");

            EntradaSalida ent = Context.EmptyEntradaSalidaSet.Where(x => x.IDEntradaSalida == registroSalida.ID).FirstOrDefault();
            if (ent == null)
                throw new EntityNotFoundException(typeof(EntradaSalida), registroSalida.ID);
            
            // The latest record is looked up by the user and branch of the target record, not by
            // the manager's own Sucursal.
            EntradaSalida ultimoEntSal = GetUltimoRegistroEntradaSalida(new EntityID<Usuario>(ent.IDUsuario), new EntityID<Sucursal>(ent.IDSucursal));
            // Reopening an older record would leave two open records or out-of-order intervals, so
            // any record other than the latest is refused.
            if (ultimoEntSal != null && !ultimoEntSal.Equals(ent))
            {
                throw new BusinessException(ExceptionsMsgs.EntradaSalida_EliminarUltimaSalida);
            }
            
            // Only the in-memory entity is changed; no ApplyChanges is called here.
            ent.Salida = null;
        }

        /// <summary>
        /// Returns the employee's role at a branch: a temporary assignment valid now takes
        /// precedence; otherwise the fixed assignment is looked up.
        /// </summary>
        internal Tuple<SucursalEmpleadosVar, SucursalEmpleadosFijos> GetPuestoEmpleadoPorDefectoOExcepcionEnSucursal(EntityID<Empleado> empleadoID, Sucursal sucursalOverride = null)
        {
            // Captured once so both bounds of the validity window compare against the same
            // instant.
            var atstring = System.DateTime.Now;

            // The branch comes from the override or from the manager; at least one must be set.
            if (Sucursal == null && sucursalOverride == null)
                throw new ArgumentNullException("Sucursal");
            if (empleadoID == null)
                throw new ArgumentNullException("empleadoID");

            if (sucursalOverride == null)
                sucursalOverride = Sucursal;
            // Validity is exclusive on both ends: VigenciaDesde must be before now and
            // VigenciaHasta, if set, after now.
            SucursalEmpleadosVar sev = Context.SucursalEmpleadosVarSet.Include(x => x.TipoEmpleado).Where(x => x.IDEmpleado == empleadoID.ID && x.IDSucursal == sucursalOverride.ID
                                                                               && (x.VigenciaDesde < atstring && (x.VigenciaHasta == null || x.VigenciaHasta > atstring))).FirstOrDefault();

            // When a temporary assignment is valid, the fixed one is not queried and the second
            // item is null.
            if (sev != null)
                return new Tuple<SucursalEmpleadosVar, SucursalEmpleadosFijos>(sev, null);
            else
            {
                var sef = Context.SucursalEmpleadosFijosSet.Include(x => x.TipoEmpleado).Where(x => x.IDEmpleado == empleadoID.ID && x.IDSucursal == sucursalOverride.ID).FirstOrDefault();
                // Here the first item is always null, since sev was null, and the second is null
                // when no fixed assignment exists either.
                return new Tuple<SucursalEmpleadosVar, SucursalEmpleadosFijos>(sev, sef);

            }
        }

        /// <summary>
        /// Records the caller as auditor of an authorization along with the new state and comments,
        /// staged for saving.
        /// </summary>
        public void AuditarAutorizacion(EntityID<Autorizacion> autorizacionID, EstadoAuditoriaAutorizacion nuevoEstado, string comentarios)
        {
            var autorizacion = Context.EmptyAutorizacion.Where(x => x.IDAutorizacion == autorizacionID.ID).FirstOrDefault();

            if (autorizacion == null)
                throw new EntityNotFoundException(typeof(Autorizacion), autorizacionID.ID);

            EstadoAuditoriaAutorizacion estadoActual = (EstadoAuditoriaAutorizacion)autorizacion.EstadoAuditoria;

            // Tracking starts before the three assignments so all of them are picked up by
            // ApplyChanges.
            autorizacion.StartTracking();
            autorizacion.IDUsuarioAuditoria = CallerUser.ID;
            autorizacion.ComentariosAuditoria = comentarios;
            // The state is stored as its int value of the enum.
            autorizacion.EstadoAuditoria = (int)nuevoEstado;

            Context.ApplyChanges(autorizacion);
        }

        /// <summary>
        /// Stores a finger's minutiae for a user, first refusing any print that already matches a
        /// stored one.
        /// </summary>
        public void SaveFingerPrint(EntityID<Usuario> usuario, byte[] registro, int finger)
        {
            // The match search covers every stored print, including the same user's other fingers
            // and the one being replaced, so re-enrolling a matching print for the same finger is
            // refused too.
            var usuarioEncontrado = GetUsuarioByMinuteae(Context, registro);
            if (usuarioEncontrado != null)
                throw new BusinessException(string.Format(Messages.FingerPrint_YaRegistrada, usuarioEncontrado.NombreUsuario), ExceptionType.User);


            // There is at most one row per user and finger number; an existing row is overwritten,
            // otherwise a new one is created.
            var minuteaUsuario = Context.UsuarioMinutiaeSet.Where(x => x.IDUsuario == usuario.ID && x.NroDedo == finger).FirstOrDefault();
            if (minuteaUsuario != null)
            {
                //Actualizo
                minuteaUsuario.Valor = Convert.ToBase64String(registro);
            }
            else
            {
                minuteaUsuario = new UsuarioMinutiae()
                {
                    IDUsuario = usuario.ID,
                    Valor = Convert.ToBase64String(registro),
                    NroDedo = finger
                };
            }
            // Stages either the update or the insert; the raw bytes are kept as Base64 text.
            Context.ApplyChanges(minuteaUsuario);
        }

        /// <summary>
        /// Removing a finger that has no stored print is a silent no-op.
        /// </summary>
        public void DeleteFingerPrint(EntityID<Usuario> usuario, int finger)
        {
            var minuteaUsuario = Context.UsuarioMinutiaeSet.Where(x => x.IDUsuario == usuario.ID && x.NroDedo == finger).FirstOrDefault();
            if (minuteaUsuario == null)
                return;
            //Borro
            Context.DeleteObject(minuteaUsuario);

        }

        /// <summary>
        /// Finds the first user whose stored minutiae score above the threshold against the given
        /// print, scanning all rows page by page; it is static so it can be called with any
        /// context.
        /// </summary>
        public static Usuario GetUsuarioByMinuteae(MileLioEntities ctx, byte[] minuteae)
        {
            
            int skip = 0;
            // Rows are read 25 at a time to keep only one page of prints in memory per query.
            int take = 25;

            // A stored print must score strictly above 80 to count as the same finger.
            int percentDefault = 80;
            while (true)
            {
                var query2 = ctx.EmptyUsuarioMinutiaeSet;
                // A stable order by IDUsuario is needed for Skip and Take to page through rows
                // without skipping or repeating.
                var usuariosMinutiae = query2.Select(x => new { IDUsuario = x.IDUsuario, Valor = x.Valor }).OrderBy(x => x.IDUsuario).Skip(skip).Take(take).ToList();
                skip += take;
                foreach (var minuteaeAComparar in usuariosMinutiae)
                {
                    byte[] minuteaeComparar = Convert.FromBase64String(minuteaeAComparar.Valor);
                    // Each stored print is decoded from Base64 and compared against the input; the
                    // first one above the threshold ends the scan, so the lowest IDUsuario among
                    // the matches wins.
                    var result = FingerPrintReader.CompareFingerPrints(minuteae, minuteaeComparar);
                    if (result > percentDefault)
                    {
                        var query3 = ctx.UsuarioSet;
                        // Reads from UsuarioSet, so the result is null if that set holds no user
                        // with this id.
                        var usuarioEcontrado = query3.Where(u => u.IDUsuario == minuteaeAComparar.IDUsuario).FirstOrDefault();
                        return usuarioEcontrado;
                    }
                }
                // A short page means the end was reached: with 60 rows the pages hold 25, 25 and
                // 10 and the loop stops after the third; with 50 rows a third, empty page is read
                // before stopping.
                if (usuariosMinutiae.Count() < take)
                    break;
            }
            // No stored print matched closely enough.
            return null;
        }
    }

    
}
