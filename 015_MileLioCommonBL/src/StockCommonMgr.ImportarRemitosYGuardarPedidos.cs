/*
 * Validates imported delivery-note selection data and turns it into unsaved Remito entities, and
 * fills in defaults on Pedido entities before handing them to the context. ImportRemitos first
 * loads the referenced branches, warehouses and barcodes in bulk, rejecting the whole batch with a
 * BusinessException on the first inconsistency, and only then builds the remitos from those
 * lookups. SavePedido and SavePedidos both route each pedido through PreparePedidoForSave, which
 * defaults missing references and dates, rejects a duplicate manual series and number, and finally
 * calls Context.ApplyChanges.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MileLio.Commons.Interfaces;
using MileLio.Commons;

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        /// <summary>
        /// Returns new Remito objects whose state, document type and dates come from the arguments;
        /// it does not add them to the context. No remito is built until every remito has passed
        /// every check, so one bad row throws and none are returned.
        /// </summary>
        internal List<Remito> ImportRemitos(List<RemitoSelectionData> remitosToImport, EstadoRemito estadoADejarRemitos,
                EntityID<TipoDocumento> tipoDocumento)
        {
            // A null or empty selection returns an empty list before any database query.
            if (remitosToImport == null || !remitosToImport.Any())
                return new List<Remito>();

            LogHelper.LogMessage("Importación de Remitos - Inicio Carga Datos Para procesar");

            //Valido que todas las sucursales de los remitos existan.
            var codSucursalesAll = remitosToImport.Select(x => x.SucursalOrigen)
            .Distinct().ToList();
            // Destination branches are optional, so blank ones are dropped before being merged
            // with origin codes for the single branch query below.
            var codSucursalTrans = remitosToImport.Where(x => !x.SucursalDestino.IsNullOrWhiteSpace()).Select(x => x.SucursalDestino)
                .Distinct().ToList();
            codSucursalesAll.AddRange(codSucursalTrans);
            codSucursalesAll = codSucursalesAll.Distinct().ToList();

            // Warehouses are eagerly included because the building loop later picks origin and
            // destination warehouses from these branch objects without further queries.
            var sucursales = Context.EmptySucursalSet.Include(x => x.Depositos)
                .Where(x => codSucursalesAll.Contains(x.Codigo)).ToList();

            var codigoSucursalesValidos = sucursales.Select(x => x.Codigo);
            var codigoSucursalesInvalidos = codSucursalesAll.Where(y => !codigoSucursalesValidos.Contains(y)).ToArray();
            var idEmpresas = sucursales.Select(x => x.IDEmpresa).Distinct();
            // All branches must share one company, because barcodes are matched against a single
            // company below.
            if (idEmpresas.Count() > 1)
                throw new BusinessException(Messages.ImportRemitos_MoreThanOneEmpresa);

            // The company check runs before the missing-code check, so mixed companies are
            // reported even when some codes are also unknown.
            if (codigoSucursalesInvalidos.Any())
                throw new BusinessException(StringUtils.FormatString(Messages.ImportRemitos_SucursalCodesNotFound, StringUtils.ParamsToString(codigoSucursalesInvalidos)));

            //Valido que todos los depósitos existan
            var codDepositos = remitosToImport.Select(x => x.DepositoOrigen)
                .Distinct().ToList();
            codDepositos.AddRange(remitosToImport.Where(x => !x.DepositoDestino.IsNullOrWhiteSpace()).Select(x => x.DepositoDestino)
                .Distinct().ToList());

            // This warehouse list is used only for validation; the loop below takes warehouses
            // from the branch objects instead.
            var depositos = Context.EmptyDepositoSet.Where(x => codDepositos.Contains(x.Codigo)).ToList();
            var codigosDepositosValidos = depositos.Select(x => x.Codigo);
            var codigosDepositosInvalidos = codDepositos.Where(y => !codigosDepositosValidos.Contains(y)).ToArray();
            if (codigosDepositosInvalidos.Any())
                throw new BusinessException(StringUtils.FormatString(Messages.ImportRemitos_DepositosCodesNotFound, StringUtils.ParamsToString(codigosDepositosInvalidos)));

            //Valido que todos los codBarras existan
            var codBarrasAll = remitosToImport
                .SelectMany(a => a.Lineas, (a, b) => b.CodigoSKU)
                .Distinct().ToList();

            // Cannot fail on an empty sequence here: the selection is non-empty and any unmatched
            // branch code has already thrown.
            var idEmpresaSucursales = idEmpresas.First();
            // Keyed by barcode, so the line loop can look up its SKU directly; barcodes that
            // belong to another company count as missing.
            var skuEmpresas = Context.EmptyCodigoBarraSet.Include(x => x.SKUEmpresa)
                .Where(x => codBarrasAll.Contains(x.CodigoBarras) && x.SKUEmpresa.IDEmpresa == idEmpresaSucursales)
                .ToDictionary(x => x.CodigoBarras, x => x.SKUEmpresa);

            LogHelper.LogMessage("Importación de Remitos - Fin Carga Datos Para procesar");

            var codigosBarraValidos = skuEmpresas.Keys;
            // At most 100 missing barcodes are listed, which keeps the error message bounded on
            // large files.
            var codigosBarraInvalidos = codBarrasAll.Where(x => !codigosBarraValidos.Contains(x)).Take(100).ToArray();

            if (codigosBarraInvalidos.Any())
                throw new BusinessException(
                    StringUtils.FormatString(Messages.ImportRemitos_BarCodesNotFound, StringUtils.ParamsToString(codigosBarraInvalidos)));

            // Per-remito checks; the first failure throws and stops the whole import.
            foreach (var remito in remitosToImport)
            {
                // A declared control total of zero means no total was sent and skips the check;
                // otherwise it must equal TotalArticulos exactly, e.g. declared 120 against 118
                // items throws.
                if (remito.CantidadTotalEnviadaParaValidacionImport != 0d && remito.CantidadTotalEnviadaParaValidacionImport != remito.TotalArticulos)
                    throw new BusinessException(StringUtils.FormatString(Messages.ImportRemitos_InvalidQty, remito.SerieYNroInterno));

                if (!remito.FechaEnviar.HasValue)
                    throw new BusinessException(StringUtils.FormatString(Messages.ImportRemitos_DocumentDateNotDefined, remito.SerieYNroInterno));

                // Checks that the warehouse code belongs to the named branch, not just that both
                // codes exist on their own.
                var depositoOK = depositos.Where(x => x.Codigo.Equals(remito.DepositoOrigen) && x.Sucursal.Codigo.Equals(remito.SucursalOrigen)).Any();
                if (!depositoOK)
                    throw new BusinessException(StringUtils.FormatString(Messages.ImportRemitos_DepositoNotInSucursal, remito.DepositoOrigen, remito.SucursalOrigen));

                // The destination pair is checked only when both branch and warehouse are given; a
                // branch with no warehouse is resolved to a default warehouse later.
                if (!remito.SucursalDestino.IsNullOrWhiteSpace() && !remito.DepositoDestino.IsNullOrWhiteSpace())
                {
                    depositoOK = depositos.Where(x => x.Codigo.Equals(remito.DepositoDestino) && x.Sucursal.Codigo.Equals(remito.SucursalDestino)).Any();
                    if (!depositoOK)
                        throw new BusinessException(StringUtils.FormatString(Messages.ImportRemitos_DepositoNotInSucursal, remito.DepositoDestino, remito.SucursalDestino));
                }
            }

            LogHelper.LogMessage(StringUtils.FormatString("Importación de Remitos - Fin Validaciones. Remitos a Importar {0}", remitosToImport.Count));

            // Capacity matches the input count, but lines with non-positive quantities are left
            // out of each remito.
            var remitosInBankInterface = new List<Remito>(remitosToImport.Count);

            foreach (var remitoEntity in remitosToImport)
            {
                // FechaConfirmado stays null only for the Pendiente state; FechaEntregado is set
                // to the send date only when the state is Entregado or later in the enum order.
                var remito = new Remito
                {
                    NumeroInterno = remitoEntity.NumeroInterno,
                    SerieInterna = remitoEntity.SerieInterna,
                    FechaDocumento = remitoEntity.FechaDocumento,
                    FechaEnviar = remitoEntity.FechaEnviar,
                    FechaEstimadaArribo = remitoEntity.FechaEstimadaArribo,
                    FechaImpresion = remitoEntity.FechaDocumento,
                    FechaConfirmado = estadoADejarRemitos == EstadoRemito.Pendiente ? null : remitoEntity.FechaEnviar
                    ,
                    FechaEntregado = estadoADejarRemitos < EstadoRemito.Entregado ? null : remitoEntity.FechaEnviar,
                    Descripcion = "Interfaz Remitos " + DateTime.Now.ToShortDateString(),
                    EstadoRemito = estadoADejarRemitos,
                    IDTipoDocumento = tipoDocumento.ID,
                    Dato4 = "FACTURA_MANUAL",
                    Sucursal = sucursales.Single(x => x.Codigo.Equals(remitoEntity.SucursalOrigen)),
                };


                // The company is taken from the origin branch, which matches the single company
                // validated above.
                remito.IDEmpresa = remito.Sucursal.IDEmpresa;

                // Single throws if the branch holds no warehouse, or more than one, with that
                // code.
                remito.DepositoOrigen = remito.Sucursal.Depositos.Single(x => x.Codigo.Equals(remitoEntity.DepositoOrigen));

                if (!remitoEntity.SucursalDestino.IsNullOrWhiteSpace())
                {
                    // The destination branch was loaded with its warehouses in the same query as
                    // the origin branches.
                    var depositostrans = sucursales.Single(x => x.Codigo.Equals(remitoEntity.SucursalDestino)).Depositos;

                    // With no destination warehouse code, the branch's transfer warehouse is used,
                    // or else its first warehouse.
                    if (!remitoEntity.DepositoDestino.IsNullOrWhiteSpace())
                        remito.DepositoDestino = depositostrans.Where(x => x.Codigo.Equals(remitoEntity.DepositoDestino)).First();
                    else
                        remito.DepositoDestino = sucursales.Single(x => x.Codigo.Equals(remitoEntity.SucursalDestino)).DepositoTransferencias ?? depositostrans.First();

                    // The destination address is the warehouse's own address when set, otherwise
                    // the address of that warehouse's branch.
                    if (remito.DepositoDestino != null)
                        remito.IDDireccionDestino = remito.DepositoDestino.IDDireccion ?? remito.DepositoDestino.Sucursal.IDDireccion;
                }

                foreach (var linea in remitoEntity.Lineas)
                {
                    // Zero and negative quantities are skipped silently rather than rejected.
                    if (linea.Cantidad <= 0)
                        continue;
                    // Cannot miss, because every barcode in the selection was found in the
                    // dictionary or the import has already thrown.
                    var skuEmpresa = skuEmpresas[linea.CodigoSKU];

                    var remitoLinea = new RemitoLinea
                    {
                        IDSKUEmpresa = skuEmpresa.ID,
                        CantidadEnviar = linea.Cantidad,
                        EsSaldo = skuEmpresa.EsSaldo
                    };

                    remito.Lineas.Add(remitoLinea);
                }

                remitosInBankInterface.Add(remito);
            }
            return remitosInBankInterface;
        }

        /// <summary>
        /// Fills the fields a new pedido may lack, rejects a duplicate manual document, then
        /// attaches the pedido to the context through ApplyChanges. Defaults are set before the
        /// duplicate check, so the check and its error message see the final document type.
        /// </summary>
        public void PreparePedidoForSave(Pedido pedido)
        {
            var docMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
            if (pedido.ReferenceID(x => x.TipoDocumento) == 0)
                pedido.IDTipoDocumento = docMgr.GetTipoDocumentoPedido(pedido).ID;
            // The company comes from the loaded origin branch when present; otherwise the branch
            // is read by ID, and Single throws if that ID is not found.
            if (pedido.ReferenceID(x => x.Empresa) == 0)
                pedido.IDEmpresa = pedido.SucursalOrigen != null ? pedido.SucursalOrigen.IDEmpresa : Context.SucursalSet.Single(x => x.IDSucursal == pedido.IDSucursalOrigen).IDEmpresa;
            if (pedido.ReferenceID(x => x.Sucursal) == 0)
                pedido.IDSucursal = pedido.IDSucursalOrigen;
            // FechaDocumento falls back to FechaPedido, so a pedido with neither date gets the
            // current date in both.
            if (!pedido.FechaPedido.HasValue) pedido.FechaPedido = CommonFacade.FechaActual();
            if (pedido.FechaDocumento == DateTime.MinValue)
                pedido.FechaDocumento = pedido.FechaPedido.Value;
            // Only new pedidos with no value yet get one: true when this manager's branch is the
            // pedido's destination branch, null when the manager has no branch.
            if (pedido.IsNewEntity() && pedido.CreadoEnDestino == null)
            {
                if (Sucursal != null)
                {
                    pedido.CreadoEnDestino = Sucursal.ID == pedido.ReferenceNulleableID(x => x.SucursalDestino);
                }
                else
                {
                    pedido.CreadoEnDestino = null;
                }
            }
            var docMgr2 = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
            long? idSucursal = docMgr2.CheckDocumentoManualExistente(pedido);
            // A non-null result is the branch that already holds this series and number; the
            // exception is raised as Info and carries that branch ID.
            if (idSucursal != null)
            {
                // The type name comes from the loaded entity when present, otherwise from a query
                // on IDTipoDocumento.
                var tipoDocumento = pedido.TipoDocumento != null ? pedido.TipoDocumento.Nombre : Context.EmptyTipoDocumentoSet
                    .Where(x => x.IDTipoDocumento == pedido.IDTipoDocumento).Select(x => x.Nombre).First();
                throw new BusinessException(StringUtils.FormatString(Messages.DocumentoManual_ExisteSerieNumero, tipoDocumento,
                    pedido.SerieInterna, pedido.NumeroInterno, idSucursal), ExceptionType.Info);
            }
            Context.ApplyChanges(pedido);
        }

        /// <summary>
        /// Has no logic of its own beyond PreparePedidoForSave.
        /// </summary>
        public void SavePedido(Pedido pedido)
        {
            PreparePedidoForSave(pedido);
        }

        /// <summary>
        /// Builds one Pedido per selection row and prepares each in turn; a duplicate or missing
        /// branch throws partway, leaving the earlier pedidos already applied to the context.
        /// </summary>
        public void SavePedidos(List<PedidoSelectionData> pedidos)
        {
            var docMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
            // Every pedido in the batch gets the temporada with the highest ID, or 0 if the table
            // is empty.
            long idLastTemporada = Context.TemporadaSet.OrderByDescending(x => x.IDTemporada).Select(x => x.IDTemporada).FirstOrDefault();
            foreach (var p in pedidos)
            {
                var pedidoEntity = new Pedido
                {
                    IDSucursalOrigen = p.IDSucursalOrigen,
                    IDSucursalDestino = p.IDSucursalDestino,
                    IDTipoDocumento = p.IDTipoDocumento,
                    FechaPedido = p.FechaPedido,
                    Fechalimite = p.FechaLimite,
                    IDDireccion = p.IDDireccion,
                    IDCliente = p.IDCliente,
                    IDProveedor = p.IDProveedor,
                    EstadoPedido = p.EstadoPedido,
                    IDTemporada = idLastTemporada,
                    IDDepositoDestino = p.IDDepositoDestino
                };
                // One PedidoSKU per selection line; quantities are copied as given, with no filter
                // on non-positive values.
                foreach (var pedidoLinea in p.Lineas)
                {
                    var pedidoLineaEntity = new PedidoSKU
                    {
                        IDSKUEmpresa = pedidoLinea.SKUEmpresa.ID,
                        CantidadPedida = pedidoLinea.Cantidad,
                    };
                    pedidoLineaEntity.IDSKUEmpresa = pedidoLinea.IDSKUEmpresa;
                    pedidoEntity.SKUs.Add(pedidoLineaEntity);
                }

                // A fresh manager sharing the same context, user, company and branch does the
                // preparation for each pedido.
                var docMgr2 = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal);
                docMgr2.PreparePedidoForSave(pedidoEntity);
            }
        }
    }
}
