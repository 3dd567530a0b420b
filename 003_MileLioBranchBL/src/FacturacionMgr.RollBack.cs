/*
 * Reverses an invoice and removes it from the shared Context, and separately looks up the
 * counter-document type of a document type. RollBackFactura loads the invoice with its related
 * data and checks that it may be rolled back. It then undoes its side effects on employee limits,
 * loyalty movements and points, cash and stock movements, vouchers, annulment links and remitos.
 * Recorded movements are not deleted: each original is tagged with the invoice's internal
 * series/number and offset by a new negated "(Extorno)" entry. Every change is only registered on
 * the Context through ApplyChanges, DeleteObject and the create helpers; this method never saves.
 */
using MileLio.Common.BL;
using MileLio.Entities;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using System.Linq;
using System;
using TMedioPago = MileLio.Commons.Utils.TipoMPago;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr : BranchBLManager
    {
         #region Funciones relacionadas con Eliminación, Anulación y RollBack de Facturas


        /// <summary>
        /// Rolls back the invoice with the given ID. Set borrarFacturaOtraCaja to allow an invoice
        /// from a cash opening other than the current one.
        /// </summary>
        internal void RollBackFactura(EntityID<Factura> factura, bool borrarFacturaOtraCaja = false)
        {
            // One query brings the customer, both vouchers and the forms. SingleOrDefault throws
            // if more than one invoice matches the ID.
            var facturaRemove = Context.EmptyFacturaSet
                .Include(x => x.Cliente)
                .Include(x => x.ValeAutoGenerado)
                .Include(x => x.ValeVendido)
                .Include(x => x.Formularios)                
                .SingleOrDefault(x => x.IDDocumento == factura.ID);

            if (facturaRemove == null) throw new EntityNotFoundException(typeof(Factura), factura.ID);

            // Loads navigation data the Include chain did not fetch. The later steps read the
            // lines and their products, FacturasContraDocumento and Remitos.
            Context.LoadPropertiesIfNull(facturaRemove, x => x.Lineas.ElementAt(0).PromocionesAplicadas);
            Context.LoadPropertiesIfNull(facturaRemove, x => x.FacturasContraDocumento);
            Context.LoadPropertiesIfNull(facturaRemove, x => x.Remitos);
            Context.LoadPropertiesIfNull(facturaRemove, x => x.MediosPagoDevuelveIVA);


            // Only invoices entered manually, or ones with no preprinted series/number, can be
            // rolled back. A non-manual invoice with a preprinted number gets a warning.
            if (!facturaRemove.IngresoManual && !String.IsNullOrWhiteSpace(facturaRemove.SerieYNroPreimpreso))
                throw new BusinessException(Messages.RollBackFactura_SoloManualesONoImpresas, ExceptionType.Warning);

            // Item1 of the tuple is the current cash opening. With no open cash register the
            // method throws even when borrarFacturaOtraCaja is true.
            var aperturaCajaActual = GetAperturaCajaActual();
            if (aperturaCajaActual == null || (aperturaCajaActual.Item1.ID != facturaRemove.IDArqueoApertura && !borrarFacturaOtraCaja))
                throw new BusinessException(Messages.RollbackFactura_BorrarFacturaDeOtraCaja, ExceptionType.Warning);

            //Restauro Unidades y Monto del Empleado
           
            if (facturaRemove.Cliente is Empleado)
            {
                // An employee purchase consumed the employee's monthly allowance, so both units
                // and amount are given back.
                var empleado = new GenericCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).GetEmpleadoByID(facturaRemove.Cliente.IDCliente);
                empleado.UnidadesRestantesMes += facturaRemove.TotalArticulos;
                // The invoice total is in the invoice currency. It is converted to the company
                // currency before being added to the monthly amount.
                empleado.MontoRestanteMes += new ProductoCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal)
                    .ConvertPrecio(facturaRemove.TotalFinalIVAIncl, facturaRemove.GetReferenceEntityID(x => x.Moneda), Empresa.Moneda.GetEntityID(), false, null, null);

                foreach (FacturaLinea linea in facturaRemove.Lineas)
                {
                    // Makes sure each line's product is loaded, because the per-unit sum below
                    // reads Producto.IDUnidadGestion.
                    Context.LoadPropertiesIfNull(linea, x => x.SKUEmpresa.ProductoEmpresa.Producto);
                }

                foreach (EmpleadoLimitesUG lim in empleado.EMPLEADO_LIMITES_UG)
                {
                    // Each management-unit limit gets back only the quantities of lines whose
                    // product belongs to that unit. Lines of 2 and 3 in unit X and 1 in unit Y add
                    // 5 to X's limit and 1 to Y's.
                    lim.UnidadesRestantesMes += facturaRemove.Lineas
                        .Where(x => x.SKUEmpresa.ProductoEmpresa.Producto.IDUnidadGestion == lim.IDUnidadGestion)
                        .Sum(x => x.Cantidad);
                    Context.ApplyChanges(lim);
                }

                Context.ApplyChanges(empleado);
            }

            // Se trae la lista previamente para evitar problemas con el DataReader
            var movimientosFidelizacion = Context.EmptyMovimientoFidelizacionSet.Where(x => x.IDDocumento == factura.ID).ToList();
            // The original loyalty movement is tagged and detached from the invoice. A new
            // movement in the current branch, dated now, cancels its points: 150 becomes -150.
            movimientosFidelizacion.ForEach(movFidelizacion =>
            {
                movFidelizacion.Observaciones += StringUtils.FormatString(@"(*{0})", facturaRemove.SerieYNroInterno);
                movFidelizacion.IDDocumento = null;

                var movFidelizacionExtorno = new MovimientoFidelizacion
                {
                    IDCliente = movFidelizacion.IDCliente,
                    IDFidelizacionCliente = movFidelizacion.IDFidelizacionCliente,
                    Fecha = System.DateTime.Now,
                    Puntos = -1 * movFidelizacion.Puntos,
                    IDEmpresa = Sucursal.IDEmpresa,
                    IDSucursal = Sucursal.IDSucursal,
                    IDDocumento = null
                };
                Context.ApplyChanges(movFidelizacionExtorno);
            });

            // Se trae la lista previamente para evitar problemas con el DataReader
            var movimientosCaja = Context.EmptyMovimientoCajaSet.Where(x => x.IDDocumento == factura.ID).ToList();
            // The original cash movement keeps IDDocumento but loses its link to the invoice
            // payment line. The tag is appended before the reversal is built, so the reversal's
            // description carries "(Extorno) " plus the tagged text.
            movimientosCaja.ForEach(movCaja =>
            {
                movCaja.Descripcion += StringUtils.FormatString(@"(*{0})", facturaRemove.SerieYNroInterno);
                movCaja.IDFacturaMedioPago = null;

                var movimientoCajaExtorno = new MovimientoCaja
                {
                    IDTipoMovimientoCaja = movCaja.IDTipoMovimientoCaja,
                    IDCaja = movCaja.IDCaja,
                    IDMoneda = movCaja.IDMoneda,
                    IDTipoMedioPago = movCaja.IDTipoMedioPago,
                    IDDocumento = movCaja.IDDocumento,
                    IDFacturaMedioPago = null,
                    IDPlanPagos = movCaja.IDPlanPagos,
                    Monto = -1 * movCaja.Monto,
                    Descripcion = @"(Extorno) " + movCaja.Descripcion,
                    FechaHora = System.DateTime.Now,
                    IDTipoDocVale = movCaja.IDTipoDocVale,
                    NroComprobante = movCaja.NroComprobante
                };
                // The reversal is registered through CreateMovimientoCaja rather than a direct
                // ApplyChanges.
                CreateMovimientoCaja(movimientoCajaExtorno);
            });

            
            // Se trae la lista previamente para evitar problemas con el DataReader
            var movimientosStock = Context.EmptyMovimientoStockSet.Where(x => x.IDDocumento == factura.ID).ToList();
            // Stock movements get the same tag, with a leading space, before their reversals copy
            // the description.
            movimientosStock.ForEach(x => x.Observaciones += StringUtils.FormatString(@" (*{0})", facturaRemove.SerieYNroInterno));

            var capObj = new StockCommonMgr(this.Context, this.CallerUser, Sucursal.Empresa, Sucursal);
            // All stock reversals go to StockCommonMgr in one batch on the same Context. Each
            // copies the original and negates the quantity, so 4 becomes -4.
            capObj.CreateMovimientosStock(movimientosStock.Select(movStock =>
                new MovimientoStock
                {
                  
                    Cantidad = -1 * movStock.Cantidad,
                    IDTipoMovimiento = movStock.IDTipoMovimiento,
                    IDSKUEmpresa = movStock.IDSKUEmpresa,
                    IDDocumento = movStock.IDDocumento,
                    IDUsrResponsable = movStock.IDUsrResponsable,
                    IDUbicacion = movStock.IDUbicacion,
                    Fecha = System.DateTime.Now,
                    Observaciones = @"(Extorno) " + movStock.Observaciones,
                    IDSucursal = movStock.IDSucursal
                }).ToList());

            // A voucher sold on this invoice has its own cash movement, keyed by the voucher's ID
            // as IDDocumento. That movement is reversed the same way. SingleOrDefault throws if
            // several movements share that ID.
            if (facturaRemove.ValeVendido != null)
            {
                var movimientoCaja = Context.EmptyMovimientoCajaSet.SingleOrDefault(x => x.IDDocumento == facturaRemove.ValeVendido.ID);
                if (movimientoCaja != null)
                {
                    movimientoCaja.Descripcion += StringUtils.FormatString(@"(*{0})", facturaRemove.SerieYNroInterno);
                    var movimientoCajaExtorno = new MovimientoCaja
                    {
                        IDTipoMovimientoCaja = movimientoCaja.IDTipoMovimientoCaja,
                        IDCaja = movimientoCaja.IDCaja,
                        IDMoneda = movimientoCaja.IDMoneda,
                        IDTipoMedioPago = movimientoCaja.IDTipoMedioPago,
                        IDDocumento = movimientoCaja.IDDocumento,
                        IDFacturaMedioPago = null,
                        Monto = -1 * movimientoCaja.Monto,
                        Descripcion = @"(Extorno) " + movimientoCaja.Descripcion,
                        FechaHora = System.DateTime.Now,
                        IDTipoDocVale = movimientoCaja.IDTipoDocVale,
                        NroComprobante = movimientoCaja.NroComprobante
                    };
                    CreateMovimientoCaja(movimientoCajaExtorno);
                }
            }

            // The voucher generated automatically by the invoice gets the same cash reversal as
            // the sold voucher.
            if (facturaRemove.ValeAutoGenerado != null)
            {
                var movimientoCaja = Context.EmptyMovimientoCajaSet.SingleOrDefault(x => x.IDDocumento == facturaRemove.ValeAutoGenerado.ID);
                if (movimientoCaja != null)
                {
                    movimientoCaja.Descripcion += StringUtils.FormatString(@"(*{0})", facturaRemove.SerieYNroInterno);
                    var movimientoCajaExtorno = new MovimientoCaja
                    {
                        IDTipoMovimientoCaja = movimientoCaja.IDTipoMovimientoCaja,
                        IDCaja = movimientoCaja.IDCaja,
                        IDMoneda = movimientoCaja.IDMoneda,
                        IDTipoMedioPago = movimientoCaja.IDTipoMedioPago,
                        IDDocumento = movimientoCaja.IDDocumento,
                        IDFacturaMedioPago = null,
                        Monto = -1 * movimientoCaja.Monto,
                        Descripcion = @"(Extorno) " + movimientoCaja.Descripcion,
                        FechaHora = System.DateTime.Now,
                        IDTipoDocVale = movimientoCaja.IDTipoDocVale
                    };
                    CreateMovimientoCaja(movimientoCajaExtorno);
                }
            }
            
            // Vouchers used as payment on this invoice are released so they can be used again.
            // Their use date and the link to the payment line are cleared.
            var vales = Context.EmptyFacturaMedioPagoSet
                .Where(x => x.IDFactura == factura.ID && x.TipoMedioPago.tMedioPago==(long)TMedioPago.Vale)
                .Select(x => x.Vale)
                .ToList();
            
            foreach (var vale in vales)
            {
                // StartTracking comes before the edits so the self-tracking entity records them
                // for ApplyChanges.
                vale.StartTracking();
                vale.FechaUso = null;
                vale.IDFacturaMedioPagoUso = null;
                Context.ApplyChanges(vale);
            }

            // Takes the card's loyalty account and reverses the points effect of the invoice.
            var tarjFide = Context.EmptyFidelizacionClienteSet.Include(x => x.TarjetaFidelizacion).Where(x => x.IDFidelizacionCliente == facturaRemove.IDFidelizacionCliente).FirstOrDefault();
            if (tarjFide != null)
            {
                tarjFide.StartTracking();
                var monedaFactura = Context.EmptyMonedaSet.Where(x => x.IDMoneda == facturaRemove.IDMoneda).FirstOrDefault();
                // Subtracts the points for discount plus final total, converted with flag true,
                // then adds back the points for the discount alone, converted with flag false.
                // With a discount of 100 and a total of 900, it subtracts the conversion of 1000
                // and adds the conversion of 100. A null DescuentoTotalPuntosIVAInc makes .Value
                // throw.
                tarjFide.Puntos = tarjFide.Puntos - new FacturacionCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).ConvertMonedaToPuntos(facturaRemove.DescuentoTotalPuntosIVAInc.Value + facturaRemove.TotalFinalIVAIncl, monedaFactura.GetEntityID(), tarjFide.TarjetaFidelizacion, true);
                tarjFide.Puntos = tarjFide.Puntos + new FacturacionCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).ConvertMonedaToPuntos(facturaRemove.DescuentoTotalPuntosIVAInc.Value, monedaFactura.GetEntityID(), tarjFide.TarjetaFidelizacion, false);
                Context.ApplyChanges(tarjFide);
            }

            // Invoices that named this one as their annulment are unlinked. ToList snapshots the
            // collection, so edits during the loop do not disturb it.
            foreach (var facturaContraDoc in facturaRemove.FacturasContraDocumento.ToList())
            {
                facturaContraDoc.StartTracking();
                facturaContraDoc.IDFacturaAnulacion = null;
                Context.ApplyChanges(facturaContraDoc);
            }


            // A sold voucher can be deleted only if it was never used. A used one stops the
            // rollback with a warning.
            if (facturaRemove.ValeVendido != null)
            {
                if (facturaRemove.ValeVendido.Utilizado)
                    throw new BusinessException(Messages.RollbackFactura_ValeVendidoUtilizado, ExceptionType.Warning);
                Context.DeleteObject(facturaRemove.ValeVendido);
            }

            if (facturaRemove.ValeAutoGenerado != null)
            {
                if (facturaRemove.ValeAutoGenerado.Utilizado)
                    throw new BusinessException(Messages.RollbackFactura_ValeAutogeneradoUtilizado, ExceptionType.Warning);
                Context.DeleteObject(facturaRemove.ValeAutoGenerado);
            }

            // Drops the invoice's association with its remitos.
            facturaRemove.Remitos.Clear();

            // If this invoice annulled another, that invoice is only cleared when it is currently
            // marked Extornada, which makes it active again.
            if (facturaRemove.IDFacturaAnulacion != null)
            {
                var facturaAnulada = Context.EmptyFacturaSet.Where(x => x.IDDocumento == facturaRemove.IDFacturaAnulacion.Value && x.Extornada == true).FirstOrDefault();
                if (facturaAnulada != null)
                {
                    facturaAnulada.Extornada = false;
                    Context.ApplyChanges(facturaAnulada);
                }
            }

            // The invoice is deleted last, after every dependent record has been unlinked,
            // reversed or deleted.
            Context.DeleteObject(facturaRemove);
        }

        #endregion

        #region Funciones relacionadas con datos generales de facturacion

        /// <summary>
        /// Returns the counter-document type configured for a document type, with its authorized
        /// roles loaded. A null argument throws ArgumentNullException. An ID that matches no
        /// document type raises a warning BusinessException.
        /// </summary>
        internal TipoDocumento GetTipoDocumentoContraDocumento(EntityID<TipoDocumento> tipoDoc)
        {
            if (tipoDoc == null) throw new ArgumentNullException("tipoDoc");

            var tipoDocumento = Context.EmptyTipoDocumentoSet
                .Include(x => x.TipoDocContraDoc)
                .Include(x => x.TipoDocContraDoc.RolesAutorizados)
                .SingleOrDefault(x => x.IDTipoDocumento == tipoDoc.ID);

            if (tipoDocumento==null)
            {
                throw new BusinessException("!!!El tipo de documento no tiene un contradocumento asociado", ExceptionType.Warning);
            }
            return tipoDocumento.TipoDocContraDoc;

        }

        #endregion
    }
}
