/*
 * Business logic for branches (Sucursal) and their related data: warehouse locations, branch
 * search with optional thumbnails, a check on the sales warehouse, sales targets compared with
 * sales totals, employee exceptions, a branch's warehouses, and copying price-list assignments
 * between branches. Every method works through the Context, company and branch handed to the base
 * class. Both public target getters load ObjetivoSucursal rows and pass them to one private
 * builder, which asks FacturacionCommonMgr for sales summaries and turns each target into a report
 * row. Price-list replication only stages deletions and changes on the Context, and no method here
 * saves them.
 */
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Server.BL.Model.ReportsDTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Common.BL
{
    public class SucursalCommonMgr : BLManager
    {
        /// <summary>
        /// Passes the context, caller user, company and branch to BLManager, and all later queries
        /// and child managers use them.
        /// </summary>
        public SucursalCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        { }

        /// <summary>
        /// Returns the locations of the given warehouse whose aisle is active, plus the locations
        /// of the given SKUs in that warehouse.
        /// </summary>
        public List<DepositoUbicacion> GetAllDepositoUbicacionesActivas(long idDeposito, List<long> idsSkusToInclude)
        {
            List<DepositoUbicacion> list;

            if (idsSkusToInclude != null
                && idsSkusToInclude.Any())
            {
                // Takes the locations holding any of the requested SKUs in this warehouse, whether
                // or not their aisle is active.
                var ubiIdsToInclude = (from d in Context.SKUEmpresaUbicacionSet
                                       where idsSkusToInclude.Contains(d.IDSKUEmpresa)
                                             && d.Ubicacion.IDDeposito == idDeposito
                                       select d.Ubicacion).ToList();

                list = (from d in Context.DepositoUbicacionSet
                        where d.Pasillo.Activo
                              && d.IDDeposito == idDeposito
                        select d).ToList();
                // Union compares items with the type's equality, so a location found by both
                // queries is kept once.
                list = list.Union(ubiIdsToInclude).ToList();
            }
            else list = (from d in Context.DepositoUbicacionSet
                         where d.Pasillo.Activo
                               && d.IDDeposito == idDeposito
                         select d).ToList();

            return list;
        }

        /// <summary>
        /// A non-null id overrides every other filter. Otherwise the filters combine with AND:
        /// deleted flag, group, code prefix, name substring and type.
        /// </summary>
        public List<SucursalSelectionData> SearchSucursales(EntityID<Sucursal> id, string codigo, string nombre, TipoSucursal? tipo, GrupoSucursales grupo, bool incluirImagen, bool incluirBorrados)
        {
            // A null group turns into -1, which the check below reads as no group filter.
            long idGrupo = grupo.IdOrMenos1IfNull();

            // The company filter is Entity SQL, which a LINQ query (even a bare select) refuses: it goes on the set.
            IQueryable<Sucursal> query = this.Context._EmptySucursalSet.FilterEmpresa(this.Empresa);
            // When an id is given, the deleted filter is skipped as well, so a deleted branch is
            // still returned by its ID.
            if (id != null)
            {
                query = (from x in query
                         where x.IDSucursal == id.ID
                         select x);
            }
            else
            {
                if (!incluirBorrados)
                    query = (from x in query where x.Borrado == false select x);

                if (idGrupo != -1)
                    query = (from s in query where ((from x in s.GruposSucursales select x.IDGrupoSucursales).Contains(idGrupo)) select s);

                // Both sides are upper-cased, so the prefix match ignores case: "ab" matches code
                // "ABC1" but not "XAB".
                if (!codigo.IsNullOrWhiteSpace())
                {
                    codigo = codigo.ToUpper();
                    query = (from x in query
                             where x.Codigo.ToUpper().StartsWith(codigo)
                             select x);
                }
                // The name is matched as a case-insensitive substring anywhere in Nombre, not only
                // as a prefix.
                if (!nombre.IsNullOrWhiteSpace())
                {
                    nombre = nombre.ToUpper();
                    query = (from x in query
                             where x.Nombre.ToUpper().Contains(nombre)
                             select x);
                }
                // The enum is stored as a long column, so the nullable value is cast before the
                // comparison.
                if (tipo.HasValue)
                    query = (from x in query
                             where x.tTipoSucursal == (long)tipo
                             select x);
            }

            // The projection runs inside the query. Company name, registry number and both
            // addresses are read through navigation properties, so no extra round trips are
            // needed.
            var result = (from s in query
                          select new SucursalSelectionData()
                          {
                              ID = s.IDSucursal,
                              Nombre = s.Nombre,
                              Codigo = s.Codigo,
                              TipoSucursal = (TipoSucursal)s.tTipoSucursal,
                              GruposSucursales = s.GruposSucursales,
                              Empresa = s.Empresa.Nombre,
                              EmpresaRazonSocial = s.Empresa.RazonSocial,
                              EmpresaNroRegistroImpositivo = s.Empresa.NroRegImpositivo,
                              Telefono1 = s.Telefono1,
                              Telefono2 = s.Telefono2,
                              IDImagen = s.IDImagen,
                              IDImagenReportes = s.IDImagenReportes,
                              DescripcionAbreviada = s.DescripcionAbreviada,
                              Borrado = s.Borrado,
                              EsConsignacion = s.EsConsignacion,
                              SucursalDireccion = new DireccionSelectionData { Apartamento = s.Direccion.Apartamento, Calle = s.Direccion.Calle, Ciudad = s.Direccion.Ciudad, CodigoPostal = s.Direccion.CodigoPostal, ID = s.Direccion.IDDireccion, Localidad = s.Direccion.Localidad, Numero = s.Direccion.Numero, Pais = s.Direccion.Pais, Estado = s.Direccion.Estado },
                              EmpresaDireccion = new DireccionSelectionData { Apartamento = s.Empresa.Direccion.Apartamento, Calle = s.Empresa.Direccion.Calle, Ciudad = s.Empresa.Direccion.Ciudad, CodigoPostal = s.Empresa.Direccion.CodigoPostal, ID = s.Empresa.Direccion.IDDireccion, Localidad = s.Empresa.Direccion.Localidad, Numero = s.Empresa.Direccion.Numero, Pais = s.Empresa.Direccion.Pais, Estado = s.Empresa.Direccion.Estado }
                          }).ToList();

            if (incluirImagen)
            {
                // Gathers both the branch image and the report image IDs. Union removes repeats,
                // so an image shared by several branches or both slots is fetched once.
                var idsImagenes = result.Select(x => x.IDImagen).Union(result.Select(x => x.IDImagenReportes)).Where(x => x.HasValue).ToList();
                // Distinct comes before ToDictionary, because ToDictionary throws on a repeated
                // key.
                var thumImagenes = (from x in Context.EmptyImagenSet
                                    where idsImagenes.Contains(x.IDImagen)
                                    select new { x.IDImagen, x.Thumbnail }).Distinct().ToDictionary(x => x.IDImagen);

                // Looks up by the dictionary indexer, so an image ID with no matching Imagen row
                // throws KeyNotFoundException and no thumbnail is set.
                result.Where(x => x.IDImagen.HasValue).ToList().ForEach(x => x.Thumbnail = thumImagenes[x.IDImagen.Value].Thumbnail);
                result.Where(x => x.IDImagenReportes.HasValue).ToList().ForEach(x => x.ThumbnailReportes = thumImagenes[x.IDImagenReportes.Value].Thumbnail);
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the branch has a sales warehouse that has a default location.
        /// Single throws when no branch has the ID.
        /// </summary>
        public Boolean IsDepositoVentasConfigurado(EntityID<Sucursal> sucursalID)
        {
            if (sucursalID == null) throw new ArgumentNullException("sucursalID");

            var suc = (from x in Context.EmptySucursalSet.Include(x => x.DepositoVentas)
                       where x.IDSucursal == sucursalID.ID
                       select x).Single();

            if (suc.DepositoVentas == null)
                return false;

            if (!suc.DepositoVentas.IDUbicacionDefault.HasValue)
                return false;
            return true;
        }

        /// <summary>
        /// Loads targets in force at this moment. A target runs from VigenciaDesde onward, and a
        /// null VigenciaHasta leaves it open-ended.
        /// </summary>
        public List<RptObjetivoSucursal> GetObjetivosActualesSucursal(EntityID<Sucursal> sucursal, bool includeObjetivoDiario)
        {
            if (sucursal == null) throw new ArgumentNullException("sucursal");

            // Uses local time, so the date check follows the server's clock and time zone.
            DateTime now = DateTime.Now;

            var objetivos = (from x in Context.EmptyObjetivoSucursalSet
                             .Include(x => x.Sucursal)
                             where x.IDSucursal == sucursal.ID
                                    && x.VigenciaDesde <= now && (x.VigenciaHasta == null || x.VigenciaHasta >= now)
                             select x).ToList();

            return GetObjetivosSucursalesPrivate(objetivos, includeObjetivoDiario);
        }

        /// <summary>
        /// Unlike the current-targets method, this one has no date filter. It picks targets by
        /// exact code and, when a description is given, by exact description.
        /// </summary>
        public List<RptObjetivoSucursal> GetObjetivosSucursales(String codigoObjetivo, string descripcionObjetivo, EntityID<Sucursal>[] sucursales, Boolean includeObjetivoDiario)
        {
            // A null or empty branch list returns an empty list without querying.
            if (sucursales == null || !sucursales.Any())
                return new List<RptObjetivoSucursal>();

            List<Int64> idsSucursales = sucursales.Select(x => x.ID).ToList();

            DateTime now = DateTime.Now;

            // A blank description is folded into a flag so the query can skip that condition
            // instead of comparing with it.
            Boolean emptyDescripcion = descripcionObjetivo.IsNullOrWhiteSpace();

            var objetivos = (from x in Context.EmptyObjetivoSucursalSet
                             .Include(x => x.Sucursal)
                             where idsSucursales.Contains(x.IDSucursal)
                                    && (emptyDescripcion || descripcionObjetivo == x.Descripcion)
                                    && x.Codigo == codigoObjetivo
                             select x).ToList();

            return GetObjetivosSucursalesPrivate(objetivos, includeObjetivoDiario);
        }

        /// <summary>
        /// Builds one report row per target, pairing the target amount and units with actual sales
        /// for the target's period and, optionally, today's sales.
        /// </summary>
        private List<RptObjetivoSucursal> GetObjetivosSucursalesPrivate(List<ObjetivoSucursal> objetivos, Boolean includeObjetivoDiario)
        {
            var result = new List<RptObjetivoSucursal>();

            if (objetivos == null || !objetivos.Any())
                return result;

            // Sales summaries are requested by company, so the distinct companies of the targets'
            // branches are collected first.
            List<Int64> idEmpresas = (from x in objetivos
                                      select x.Sucursal.IDEmpresa).Distinct().ToList();

            var empresas = (from x in Context.EmptyEmpresaSet.Include(x => x.Moneda)
                            where idEmpresas.Contains(x.IDEmpresa)
                            select x).ToList();

            List<RptResumenVentas> ventaDiaria = null;

            // Today's sales are fetched only once, for all companies, and only when the daily
            // comparison is requested. Otherwise the daily values fall to zero.
            if (includeObjetivoDiario)
                ventaDiaria = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetResumenVentas(idEmpresas, DateTime.Today, DateTime.Today, true);

            // Targets sharing the same period and Dato1 share one sales summary call. For example,
            // three targets, two with equal period and Dato1, lead to two calls.
            var objetivoPorObj = (from x in objetivos
                                  group x by new { x.VigenciaDesde, x.VigenciaHasta, x.Dato1 } into xg
                                  select xg).ToList();

            foreach (var subGroupObj in objetivoPorObj)
            {
                var ventaSubGroup = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetResumenVentas(idEmpresas, subGroupObj.Key.VigenciaDesde, subGroupObj.Key.VigenciaHasta, true);

                // Dato1 of 1 or null compares against the amount with tax (Importe). Any other
                // value uses ImporteSinIva.
                var withIva = subGroupObj.Key.Dato1 == 1 || subGroupObj.Key.Dato1 == null; //Con Iva

                foreach (var obj in subGroupObj)
                {
                    // The summary row is matched by branch. A branch with no sales in the period
                    // gets zero actual values.
                    var v = (from x in ventaSubGroup where x.SucursalID == obj.IDSucursal select x).FirstOrDefault();

                    RptResumenVentas vDia = null;
                    if (ventaDiaria != null)
                        vDia = (from x in ventaDiaria where x.SucursalID == obj.Sucursal.ID select x).FirstOrDefault();

                    // The daily target is the period target divided by CantidadDiasVenta, and
                    // every figure is rounded to whole units. For example, 30000 over 25 selling
                    // days gives 1200 a day.
                    result.Add(new RptObjetivoSucursal()
                    {
                        Id = obj.ID,
                        Codigo = obj.Codigo,
                        Sucursal = obj.Sucursal.Nombre,
                        Dato1 = obj.Dato1,
                        ObjetivoPeriodoMonto = (obj.ObjetivoMonto ?? 0).Round(0),
                        ObjetivoDiaMonto = ((obj.ObjetivoMonto ?? 0) / obj.CantidadDiasVenta).Round(0),

                        ValorPeriodoMonto = (v != null ? (withIva ? v.Importe : v.ImporteSinIva) : 0).Round(0),
                        ValorDiaMonto = (vDia != null ? (withIva ? vDia.Importe : vDia.ImporteSinIva) : 0).Round(0),

                        ObjetivoPeriodoUnidades = (obj.ObjetivoUnidades ?? 0).Round(0),
                        ObjetivoDiaUnidades = ((obj.ObjetivoUnidades ?? 0) / obj.CantidadDiasVenta).Round(0),

                        ValorPeriodoUnidades = ((decimal)(v != null ? v.Unidades : 0)).Round(0),
                        ValorDiaUnidades = ((decimal)(vDia != null ? vDia.Unidades : 0)).Round(0)
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Returns each distinct target code over every ObjetivoSucursal row, with no company or
        /// branch filter.
        /// </summary>
        internal List<string> GetNombresObjetivos()
        {
            List<string> res = (from x in Context.EmptyObjetivoSucursalSet
                                select x.Codigo).Distinct().ToList();

            return res;
        }

        /// <summary>
        /// A null employee or employee type becomes -1, which the query reads as no filter on that
        /// field. Missing dates become open bounds.
        /// </summary>
        public List<SucursalEmpleadosVar> GetExcepcionesEmpleado(EntityID<Empleado> empleado, EntityID<TipoEmpleado> tipoEmpleado, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            long idEmpleadp = empleado.GetIDOrMenos1IfNull();
            long idTipoEmpleado = tipoEmpleado.GetIDOrMenos1IfNull();

            DateTime desde = fechaDesde.GetDateFloorOrMinDate();
            DateTime hasta = fechaHasta.GetDateCeilingOrMaxDate();

            // An exception matches when its validity period overlaps the requested range; a
            // missing end date leaves it open. With a range of 1 to 10, a record running from 5 to 20 matches.
            return (from x in Context.SucursalEmpleadosVarSet
                    where (idEmpleadp == -1 || x.IDEmpleado == idEmpleadp)
                          && (idTipoEmpleado == -1 || x.IDTipoEmpleado == idTipoEmpleado)
                          && (x.VigenciaDesde <= hasta &&
                              (x.VigenciaHasta == null || x.VigenciaHasta >= desde))
                    select x).ToList();
        }

        /// <summary>
        /// Returns ID, code, name, branch name and the logical flag for the branch's warehouses.
        /// FilterEmpresaAndBorrados is applied to the set, and the query then filters by branch.
        /// </summary>
        public List<DepositoSelectionData> GetAllDepositos(EntityID<Sucursal> entityID)
        {
            long idSucu = entityID.ID;

            // The query is still deferred here. It runs once, with the projection below, at
            // ToList.
            var depositos = (from d in this.Context.EmptyDepositoSet.FilterEmpresaAndBorrados(Empresa) where d.IDSucursal == idSucu select d);

            return (from d in depositos
                    select new DepositoSelectionData()
                    {
                        ID = d.IDDeposito,
                        Codigo = d.Codigo,
                        Nombre = d.Nombre,
                        Sucursal = d.Sucursal.Nombre,
                        EsLogico = d.EsLogico
                    }).ToList();
        }

        /// <summary>
        /// Makes every destination branch's price-list assignments match the origin's. Lists the
        /// origin lacks are deleted, shared lists get the origin's order and validity, and missing
        /// ones are added.
        /// </summary>
        public void ReplicarListaDePreciosSucursal(EntityID<Sucursal> sucursalOrigen, List<EntityID<Sucursal>> sucursalesDestino)
        {
            if (sucursalOrigen == null) throw new ArgumentNullException("sucursalOrigen");
            // An empty destination list is rejected with the same exception as a null one.
            if (sucursalesDestino == null || sucursalesDestino.Count == 0) throw new ArgumentNullException("sucursalesDestino");

            long[] idsSucursalesDestino = sucursalesDestino.Select(x => x.ID).ToArray();

            // One query loads the origin and all destinations, together with their price-list
            // links, so the loop below needs no further reads.
            var sucursales = (from x in Context.EmptySucursalSet.Include(X => X.ListasPrecios)
                              where idsSucursalesDestino.Contains(x.IDSucursal) || x.IDSucursal == sucursalOrigen.ID
                              select x).ToList();

            // Single throws unless the loaded set holds exactly one branch with the origin ID.
            Sucursal origen = sucursales.Single(x => x.IDSucursal == sucursalOrigen.ID);

            if (origen == null)
                throw new EntityNotFoundException(typeof(Sucursal), sucursalOrigen.ID);

            List<Int64> idsListasPreciosActual = origen.ListasPrecios.Select(x => x.IDListaPrecio).ToList();

            // The origin is part of the loaded list, so the loop skips it rather than comparing it
            // with itself.
            foreach (Sucursal destino in sucursales)
            {
                if (origen.Equals(destino))
                    continue;

                // The items to delete are copied into a list first, because the loop below removes
                // them from destino.ListasPrecios, and changing a collection while enumerating it
                // throws.
                var listasPreciosEliminar = (from x in destino.ListasPrecios
                                             where !idsListasPreciosActual.Contains(x.IDListaPrecio)
                                             select x).ToList();

                foreach (ListaPrecioSucursal l in listasPreciosEliminar)
                {
                    // Both navigation references are cleared before the link is marked for
                    // deletion and taken out of the branch's collection.
                    l.ListaPrecio = null;
                    l.Sucursal = null;

                    Context.DeleteObject(l);

                    destino.ListasPrecios.Remove(l);
                }

                foreach (ListaPrecioSucursal listaPrecioAgregar in origen.ListasPrecios)
                {
                    // Links are matched by price-list ID, so each list appears at most once per
                    // destination when the origin has no repeats.
                    ListaPrecioSucursal existente = (from x in destino.ListasPrecios
                                                     where x.IDListaPrecio == listaPrecioAgregar.IDListaPrecio
                                                     select x).FirstOrDefault();

                    if (existente != null)
                    {
                        existente.Ordenbusqueda = listaPrecioAgregar.Ordenbusqueda;
                        existente.VigenciaDesde = listaPrecioAgregar.VigenciaDesde;
                        existente.VigenciaHasta = listaPrecioAgregar.VigenciaHasta;
                    }
                    else
                    {
                        // The new link takes only the price-list ID and copied settings. It joins
                        // the destination branch by being added to its collection.
                        ListaPrecioSucursal l = new ListaPrecioSucursal()
                        {
                            IDListaPrecio = listaPrecioAgregar.IDListaPrecio,
                            Ordenbusqueda = listaPrecioAgregar.Ordenbusqueda,
                            VigenciaDesde = listaPrecioAgregar.VigenciaDesde,
                            VigenciaHasta = listaPrecioAgregar.VigenciaHasta
                        };

                        destino.ListasPrecios.Add(l);

                        Context.ApplyChanges(l);
                    }
                }

                // Applies the destination's changes to the Context. The changes stay pending until
                // the caller saves.
                Context.ApplyChanges(destino);
            }
        }
    }
}
