/*
 * Saves branches and deposits through the shared entity context. It also builds deposit layouts
 * and branch-to-branch stock limits in memory. SaveSucursal and SaveDeposito need a transaction
 * already open on the context. Each first saves with part of the graph detached, then puts it back
 * and saves again so the reattached parts can use the generated IDs. The static layout helpers
 * number aisles, shelvings, shelves and locations into dotted codes.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Diagnostics;
using System.Linq;
using System.Transactions;
using MileLio.Common.BL;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Server.BL.Model;
using System.Data.Objects;

namespace MileLio.Server.BL
{
    internal class SucursalMgr : ServerBLManager
    {
        [DebuggerStepThrough]
        internal SucursalMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        /// <summary>
        /// Validates price-list order and POS cash boxes, then saves in two passes. A bad order or
        /// cash-box setup throws BusinessException, and a missing transaction throws
        /// ErrorDeProgramacionException; both are raised before anything is written.
        /// </summary>
        internal void SaveSucursal(Sucursal e)
        {
            if (e.ListasPrecios.Any())
            {
                // With the next check, the highest Ordenbusqueda must equal the count and no value
                // may repeat. With three lists, orders 1,2,3 pass, 1,2,4 fail here, and 1,2,2 fail
                // the duplicate check.
                if (e.ListasPrecios.Count != e.ListasPrecios.Max(x => x.Ordenbusqueda))
                    throw new BusinessException(ExceptionsMsgs.SaveSucursal_ErrorOrdenListasPrecios, ExceptionType.Exclamation);

                if (e.ListasPrecios.GroupBy(x => x.Ordenbusqueda).Any(x => x.Count() > 1))
                    throw new BusinessException(ExceptionsMsgs.SaveSucursal_ErrorOrdenListasPrecios, ExceptionType.Exclamation);
            }

            //obligamos a que todos los pos asociados a esta en cuestión tenga su caja acumula diferente de su caja remesa
            if (e.POSs.Where(x => x.CajaAcumula.CajaADondeRemesa != null && x.IDCajaAcumula == x.CajaAcumula.IDCajaRemesa).Any())
                throw new BusinessException(ExceptionsMsgs.SaveSucursal_ErrorCajaAcumulaIgualCajaRemesa, ExceptionType.Exclamation);

            if (!Context.IsTransactionStarted())
                throw new ErrorDeProgramacionException("Se debió iniciar una transacción antes de llamar a SaveSucursal");

            // Kept so the company reference can be put back if the first save fails. On success
            // the branch is left with only IDEmpresa set.
            var empresa = e.Empresa;

            // Saco Empresa para evitar que se cree una nueva por el grafo
            if (e.Empresa != null)
            {
                var idEmpresa = e.Empresa.ID;
                e.Empresa = null;
                e.IDEmpresa = idEmpresa;
            }

            // Both deposits and their default locations are held in locals. They are cleared from
            // the graph for the first save and restored in the finally block whether it succeeds
            // or not.
            var dep = e.DepositoVentas;
            var depTransf = e.DepositoTransferencias;
            DepositoUbicacion ubic = null;
            DepositoUbicacion ubicTransf = null;
            // Saco depositos para evitar que se creen si no existen y para evitar problemas con circular reference
            if (dep != null)
            {
                e.DepositoVentas = null;
                ubic = dep.UbicacionDefault;
                dep.UbicacionDefault = null;
            }

            if (depTransf != null)
            {
                e.DepositoTransferencias = null;
                ubicTransf = depTransf.UbicacionDefault;
                depTransf.UbicacionDefault = null;
            }

            // Set only after the first save succeeds. A failure rethrows, so the second pass below
            // runs only when this is true.
            bool savedIds = false;
            try
            {
                try
                {
                    Context.ApplyChanges(e);
                    Context.SaveChanges();
                    savedIds = true;
                }
                catch
                {
                    // Only the company is restored here, because the finally block already
                    // restores the deposits on both paths.
                    e.Empresa = empresa;
                    throw;
                }
            }
            finally
            {
                if (dep != null) e.DepositoVentas = dep;
                if (ubic != null) e.DepositoVentas.UbicacionDefault = ubic;
                if (depTransf != null) e.DepositoTransferencias = depTransf;
                if (ubicTransf != null) e.DepositoTransferencias.UbicacionDefault = ubicTransf;
            }

            if (savedIds)
            {
                // Se vuelve a tomar el árbol, porque ahora tiene los IDs generados
                Context.ApplyChanges(e);
                Context.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes a branch inside the caller's transaction. It first checks that the branch exists
        /// and that no Documento, no Pedido destination and no Remito whose destination deposit
        /// belongs to it refers to it.
        /// </summary>
        public void DeleteSucursal(EntityID<Sucursal> sucursalEntityID)
        {
            if (sucursalEntityID == null)
                throw new ArgumentNullException("sucursalEntityID");

            // LimitesStockDestino, AutorizaVales1 and AutorizaVales2 are loaded with the branch,
            // so they are in the context when DeleteObject runs.
            var suc = Context.EmptySucursalSet
                .Include(x => x.LimitesStockDestino)
                .Include(x => x.AutorizaVales1)
                .Include(x => x.AutorizaVales2)
                .Where(x => x.IDSucursal == sucursalEntityID.ID).FirstOrDefault();

            // Branch properties are removed before the existence check and before the document and
            // order checks; inside the caller's transaction (ServerFacade.DeleteSucursal opens one)
            // a thrown exception rolls this back.
            Context.DeleteAllPropiedadesSucursal(sucursalEntityID.ID);

            if (suc == null)
                throw new EntityNotFoundException(typeof(Sucursal), sucursalEntityID.ID);

            // Tracking starts before DeleteObject so the deletion is recorded by the entity's
            // change tracker.
            suc.StartTracking();

            if (Context.EmptyDocumentoSet.Any(x => x.IDSucursal == sucursalEntityID.ID))
                throw new BusinessException(ResourceHelper.GetExceptionMsg("CannotDeleteSucursalWithDocumentos"), ExceptionType.Exclamation);

            // Pedido and Remito references share one message, so the caller cannot tell which of
            // the two blocked the delete.
            if (Context.EmptyPedidoSet.Any(x => x.IDSucursalDestino == sucursalEntityID.ID))
                throw new BusinessException(ResourceHelper.GetExceptionMsg("CannotDeleteSucursalWithPedidoRemito"), ExceptionType.Exclamation);

            if (Context.EmptyRemitoSet.Any(x => x.DepositoDestino.IDSucursal == sucursalEntityID.ID))
                throw new BusinessException(ResourceHelper.GetExceptionMsg("CannotDeleteSucursalWithPedidoRemito"), ExceptionType.Exclamation);

            Context.DeleteObject(suc);

            Context.SaveChanges();
        }

        /// <summary>
        /// Sets Borrado back to false and saves. The lookup uses CreateObjectSet&lt;Sucursal&gt;()
        /// rather than EmptySucursalSet and throws EntityNotFoundException when no row has the ID.
        /// </summary>
        public void RecoverSucursal(EntityID<Sucursal> sucursalEntityID)
        {
            if (sucursalEntityID == null)
                throw new ArgumentNullException("sucursalEntityID");

            var suc = Context.CreateObjectSet<Sucursal>().Where(x => x.IDSucursal == sucursalEntityID.ID).FirstOrDefault();

            if (suc == null)
                throw new EntityNotFoundException(typeof(Sucursal), sucursalEntityID.ID);

            suc.StartTracking();

            suc.Borrado = false;

            Context.SaveChanges();
        }

        /// <summary>
        /// Saves a deposit first without its default location, then, if one was set, again with it
        /// reattached. AcceptChanges is called after each save. e.Sucursal is read directly, so it
        /// must be non-null.
        /// </summary>
        internal void SaveDeposito(Deposito e)
        {
            // An address whose IsEmpty is true is dropped instead of saved.
            if (e.Direccion != null && e.Direccion.IsEmpty)
                e.Direccion = null;

            //Si se quiere agregar un nuevo deposito y no existe uno por defecto seteado aodjunto el nuevo deposito generado
            if (e.Sucursal.DepositoVentas == null && e.Sucursal.IDDepositoVentas == 0)
                e.Sucursal.DepositoVentas = e;

            // A branch with neither a transfer deposit object nor IDDepositoTransferencias also
            // gets this deposit. A branch's first deposit can thereby become both its sales and
            // its transfer deposit.
            if (e.Sucursal.DepositoTransferencias == null && e.Sucursal.IDDepositoTransferencias == 0)
                e.Sucursal.DepositoTransferencias = e;

            DepositoUbicacion ubic = null;

            // The default location is held aside and cleared, and is attached only after the
            // deposit itself has been saved.
            ubic = e.UbicacionDefault;
            e.UbicacionDefault = null;

            if (!Context.IsTransactionStarted())
                throw new ErrorDeProgramacionException("Se debió iniciar una transacción antes de llamar a SaveDeposito");

            Context.ApplyChanges(e);
            Context.SaveChanges();
            // Resets the entity's tracked state, so the second ApplyChanges does not resubmit the
            // changes already saved.
            e.AcceptChanges();

            if (ubic != null)
            {
                e.UbicacionDefault = ubic;
                Context.ApplyChanges(e);
                Context.SaveChanges();
                e.AcceptChanges();
            }
        }

        #region Depositos

        /// <summary>
        /// Lists deposits filtered by FilterEmpresaAndBorrados and by case-insensitive name and
        /// code prefixes, projected to DepositoSelectionData. A null Empresa or idSucursal maps to
        /// -1, which switches off the matching where-clause term. Whitespace-only search text is
        /// passed on as null.
        /// </summary>
        internal List<DepositoSelectionData> SearchDepositosByFields(string nombre, string codigo, EntityID<Sucursal> idSucursal)
        {
            var idEmpresa = Empresa.IdOrMenos1IfNull();
            var isSuc = idSucursal.GetIDOrMenos1IfNull();
            nombre = nombre.IsNullOrWhiteSpace() ? null : nombre;
            codigo = codigo.IsNullOrWhiteSpace() ? null : codigo;
            return (from d in Context.EmptyDepositoSet.FilterEmpresaAndBorrados(Empresa)
                        .PropertyStartsWithUsingLikeIgnoreCase("Nombre", nombre)
                        .PropertyStartsWithUsingLikeIgnoreCase("Codigo", codigo)
                    where (idEmpresa == -1 || d.Sucursal.IDEmpresa == idEmpresa)
                          && (isSuc == -1 || d.IDSucursal == isSuc)
                    select new DepositoSelectionData
                    {
                        ID = d.IDDeposito,
                        Codigo = d.Codigo,
                        Nombre = d.Nombre,
                        Sucursal = d.Sucursal.Nombre,
                        EsLogico = d.EsLogico,
                        EnvioWeb = d.EnvioWeb
                    }).ToList();
        }

        /// <summary>
        /// Returns the first deposit not marked Borrado that matches the given code and name, or
        /// null if none does. A null or empty argument drops that condition, so ("D1", null)
        /// matches on code alone and two empty arguments return any such deposit. Whitespace counts
        /// as a real value here.
        /// </summary>
        internal Deposito GetDeposito(string codigo, string nombre)
        {
            var emptyCodigo = string.IsNullOrEmpty(codigo);
            var emptyNombre = string.IsNullOrEmpty(nombre);
            return Context.DepositoSet.Where(d => !d.Borrado && (emptyCodigo || d.Codigo == codigo)
                                               && (emptyNombre || d.Nombre == nombre)).FirstOrDefault();
        }

        internal static DepositoEstante AddEstante(Deposito deposito, DepositoPasillo pasillo, DepositoEstanteria estanteria, int orden)
        {
            var estante = new DepositoEstante { Orden = orden };
            estante.Nombre = GenerateCodigoBarras(deposito, pasillo, estanteria, estante);
            estanteria.Estantes.Add(estante);

            return estante;
        }

        internal static DepositoEstanteria AddEstanteria(Deposito deposito, DepositoPasillo pasillo, Lado lado, int orden)
        {
            var estanteria = new DepositoEstanteria { Lado = lado };
            estanteria.Orden = orden;
            // The name is the aisle order, a dot, then the shelving order: aisle 2, shelving 5
            // gives "2.5".
            estanteria.Nombre = string.Format("{0}.{1}", pasillo.Orden, estanteria.Orden);
            pasillo.Estanterias.Add(estanteria);

            return estanteria;
        }

        /// <summary>
        /// Adds estanteriaCount shelvings on one side, each with estantesCount shelves and one
        /// location per shelf. estanteriaIdx is shared by reference, so numbering continues from
        /// one side to the other.
        /// </summary>
        private static void AddEstanteriasToPasillo(Deposito deposito, DepositoPasillo pasillo, Lado lado, ref int estanteriaIdx, int estanteriaCount, int estantesCount)
        {
            for (int j = 0; j < estanteriaCount; j++)
            {
                var estanteria = AddEstanteria(deposito, pasillo, lado, estanteriaIdx++);
                for (int k = 0; k < estantesCount; k++)
                {
                    // Shelves are numbered from 1 within their shelving.
                    var estante = AddEstante(deposito, pasillo, estanteria, k + 1);
                    // Each location takes its shelf's code as barcode and is linked into the
                    // shelf, shelving, aisle and deposit collections.
                    var ubicacion = new DepositoUbicacion();
                    ubicacion.CodigoBarras = estante.Nombre;

                    estante.Ubicaciones.Add(ubicacion);
                    estanteria.Ubicaciones.Add(ubicacion);
                    pasillo.Ubicaciones.Add(ubicacion);
                    deposito.Ubicaciones.Add(ubicacion);
                }
            }
        }

        private static string GenerateCodigoBarras(Deposito deposito, DepositoPasillo pasillo, DepositoEstanteria estanteria, DepositoEstante estante)
        {
            // Only the first three characters of the deposit code are used: code "CENTRAL", aisle
            // 2, shelving 3, shelf 4 gives "CEN.2.3.4".
            var depositoCode = deposito.Codigo.Length > 3 ? deposito.Codigo.Substring(0, 3) : deposito.Codigo;
            return string.Format("{0}.{1}.{2}.{3}", depositoCode, pasillo.Orden, estanteria.Orden, estante.Orden);
        }

        /// <summary>
        /// Builds one aisle in memory and adds it to the deposit; nothing is saved. With 2 right
        /// and 3 left shelvings, right ones get orders 1-2 and left ones 3-5. With 4 shelves each,
        /// the deposit gains 20 locations.
        /// </summary>
        internal static void NewPasillo(Deposito deposito, string nombre, int orden, int cantEstanteriasDer, int cantEstanteriasIzq, int cantEstantes)
        {
            var pasillo = new DepositoPasillo { Nombre = nombre, Orden = orden };
            var estanteriaIdx = 1;
            AddEstanteriasToPasillo(deposito, pasillo, Lado.Derecho, ref estanteriaIdx, cantEstanteriasDer,
                                    cantEstantes);
            AddEstanteriasToPasillo(deposito, pasillo, Lado.Izquierdo, ref estanteriaIdx, cantEstanteriasIzq,
                                    cantEstantes);

            deposito.Pasillos.Add(pasillo);
        }
        #endregion

        #region StockSucursalLimite

        /// <summary>
        /// Returns every stored limit where the branch is origin or destination. It then adds
        /// unsaved rows at LimitePtaje 100 for each other branch that lacks a pair in either
        /// direction.
        /// </summary>
        public List<StockSucursalLimite> GetAllLimitesStockSucursal(EntityID<Sucursal> sucursal)
        {
            if (sucursal == null)
                throw new ArgumentNullException("sucursalEntityID");

            var listaLimites = new List<StockSucursalLimite>();

            var sucursalesOrigen = Context.StockSucursalLimiteSet.Where(x => x.IDSucursalOrigen == sucursal.ID).ToList();
            var sucursalesDestino = Context.StockSucursalLimiteSet.Where(x => x.IDSucursalDestino == sucursal.ID).ToList();

            listaLimites.AddRange(sucursalesOrigen);
            listaLimites.AddRange(sucursalesDestino);

            var sucursales = Context.EmptySucursalSet.ToList();

            //si es la lista vacia (recien creación) creo tantas como sucursales haya.
            if (sucursales != null )
            {
                //Saco la sucursal en curso del listado
                var sucursalActual = sucursales.Where(x => x.ID == sucursal.ID).First();
                // The sucursalActual lookup uses First(), which throws InvalidOperationException
                // if the given ID is not among the loaded branches. Here, branches not yet a
                // destination of this one get an outgoing row, skipping the branch itself.
                var sucursalesFinal = sucursales.Where(s => !sucursalesOrigen.Select(so => so.IDSucursalDestino).Contains(s.IDSucursal));

                if (sucursalesFinal != null)
                {
                    foreach (var suc in sucursalesFinal)
                    {
                        if (suc.ID != sucursalActual.ID)
                        {
                        var ssl = new StockSucursalLimite();
                        ssl.IDSucursalOrigen = sucursal.ID;
                        ssl.SucursalOrigen = sucursalActual;

                        ssl.IDSucursalDestino = suc.ID;
                        ssl.SucursalDestino = suc;

                        ssl.LimitePtaje = 100;

                        listaLimites.Add(ssl);
                        }
                    }
                }

                // Same pass in reverse: branches not yet an origin toward this one get an incoming
                // row. Example: branches A (given), B and C with only A→B stored yield A→B plus
                // new A→C, B→A and C→A.
                var sucursalesFinalOrigen = sucursales.Where(s => !sucursalesDestino.Select(so => so.IDSucursalOrigen).Contains(s.IDSucursal));

                if (sucursalesFinalOrigen != null)
                {
                    foreach (var suc in sucursalesFinalOrigen)
                    {
                        if (suc.ID != sucursalActual.ID)
                        {
                        
                        var ssl = new StockSucursalLimite();
                        ssl.IDSucursalOrigen = suc.ID;
                        ssl.SucursalOrigen = suc;

                        ssl.IDSucursalDestino = sucursal.ID;
                        ssl.SucursalDestino = sucursalActual;

                        ssl.LimitePtaje = 100;

                        listaLimites.Add(ssl);
                        }
                    }
                }

            }

            // Stored rows come first, followed by the new ones, which this method does not save.
            return listaLimites;
           
        }

        #endregion
    }
}
