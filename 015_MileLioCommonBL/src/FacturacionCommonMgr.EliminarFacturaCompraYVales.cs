/*
 * Reverses a purchase invoice and manages vouchers (Vale) for the billing manager.
 * EliminarFacturaCompra rejects invoices that are partly paid or whose payments sit in another
 * register opening. Otherwise it posts negated cash and stock movements, unlinks order partials
 * and cheques, and deletes the invoice with its lines, payment means and due dates. CrearVale
 * builds one voucher, taking its expiry and pre-tax amount from the document type, and
 * CrearValesPorCSV resolves each row's client before calling it. SetFechaImpresionVales stamps
 * print dates and AsociarGiftCardVale moves a gift card code onto one voucher; all changes go
 * through the shared Context and none of these methods calls a save itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;

using MileLio.Commons.Utils;


using MileLio.Commons.Exceptions;


namespace MileLio.Common.BL
{
  public partial class FacturacionCommonMgr
    : BLManager
  {
      /// <summary>
      /// When borrarFacturaOtraCaja is true, an invoice with payment means may be removed even if
      /// it was paid in an earlier register opening, as long as the register has a current opening.
      /// </summary>
      internal void EliminarFacturaCompra(EntityID<FacturaCompra> factura, bool borrarFacturaOtraCaja = true)
      {
          // The includes eager-load every collection the later steps read or delete, so they are
          // not null or empty merely because they were not loaded.
          var facturaRemove = Context.EmptyFacturaCompraSet.Include(x => x.Formularios).Include(x => x.Lineas).Include(x => x.MediosPago)
              .Include(x => x.Termino_Pago).Include(x => x.Vencimientos).Include(x => x.Orden).Include(x => x.POS)
              .Include(x => x.Sucursal.Empresa)
              .SingleOrDefault(x => x.IDDocumento == factura.ID);

          if (facturaRemove == null)
              throw new EntityNotFoundException(typeof(FacturaCompra), factura.ID);

          // A pending amount that differs from the total including VAT means something was paid:
          // with a total of 100 and a pending amount of 40 this throws, but only if the invoice
          // has due dates.
          if (facturaRemove.ImportePendiente != facturaRemove.TotalFinalIvaIncl && facturaRemove.Vencimientos.Any())
          {
              Context.LoadCollectionPropertiesIfNull(facturaRemove.Vencimientos, x => x.RECIBO_VENCIMIENTO_PAGO);
              // The receipt cited in the message comes from the first due date that has any
              // receipt payment; if no receipt row is found the message shows "**".
              var idPrimerReciboAsociado = facturaRemove.Vencimientos.Where(x => x.RECIBO_VENCIMIENTO_PAGO.Any()).Select(x => x.RECIBO_VENCIMIENTO_PAGO.First().IDRecibo).FirstOrDefault();
              var reciboAsociado = Context.EmptyReciboSet.Where(x => x.IDDocumento == idPrimerReciboAsociado).FirstOrDefault();
              throw new BusinessException(Commons.Utils.StringUtils.FormatString(Commons.Properties.Messages.RollbackFactura_BorrarFacturaPaga, reciboAsociado == null ? "**" : reciboAsociado.SerieYNroInterno));
          }

          var POSFactura = facturaRemove.POS;
          var cajaAperturaActualFactura = GetAperturaCajaActual(POSFactura);

          if (facturaRemove.MediosPago.Any())
          {
              // Payments require an open register: with no current opening this always throws, and
              // with a different opening it throws only when borrarFacturaOtraCaja is false.
              if (cajaAperturaActualFactura == null || (cajaAperturaActualFactura.Item1.ID != facturaRemove.IDArqueoApertura && !borrarFacturaOtraCaja))
                  throw new Commons.Exceptions.BusinessException(Commons.Properties.Messages.RollbackFactura_BorrarFacturaDeOtraCaja);
          }

          var movimientosCaja = Context.EmptyMovimientoCajaSet.Where(x => x.IDDocumento == factura.ID).ToList();
          movimientosCaja.ForEach(movCaja =>
              {
                  // The original movement is annotated and unlinked from its payment mean, because
                  // those payment means are deleted further down.
                  movCaja.Descripcion += StringUtils.FormatString("(* Compra {0})", facturaRemove.SerieYNroInterno);
                  movCaja.IDFacturaMedioPago = null;
                  // The counter-entry copies the original with the amount negated, so 250 becomes
                  // -250 and the register nets to zero for this document.
                  var movEntity = new MovimientoCaja()
                      {
                          IDTipoMovimientoCaja = movCaja.IDTipoMovimientoCaja,
                          IDCaja = movCaja.IDCaja,
                          IDMoneda = movCaja.IDMoneda,
                          IDTipoMedioPago = movCaja.IDTipoMedioPago,
                          IDDocumento = movCaja.IDDocumento,
                          IDFacturaMedioPago = null,
                          IDPlanPagos = movCaja.IDPlanPagos,
                          Monto = -movCaja.Monto,
                          Descripcion = "(Extorno Compra) " + movCaja.Descripcion,
                          FechaHora = DateTime.Now,
                          IDTipoDocVale = movCaja.IDTipoDocVale,
                          NroComprobante = movCaja.NroComprobante
                      };
                  // Each reversal is posted against the invoice's own point of sale, not against
                  // the caller's.
                  CreateMovimientoCaja(movEntity, POSFactura, false, false);
              });


          var movimientosStock = Context.EmptyMovimientoStockSet.Where(x => x.IDDocumento == factura.ID).ToList();
          movimientosStock.ForEach(x =>
              {
                  // Original stock movements keep their rows but lose the link to the invoice,
                  // which is about to be deleted.
                  x.Observaciones += StringUtils.FormatString(" (* Compra {0})", facturaRemove.SerieYNroInterno);
                  x.Documento = null;

              });
          var stockCommonMgr = new StockCommonMgr(Context, CallerUser, facturaRemove.Sucursal.Empresa, facturaRemove.Sucursal);
          // Reversal stock movements negate each quantity, so 5 units received become -5, and they
          // are dated now rather than on the original date.
          stockCommonMgr.CreateMovimientosStock(movimientosStock.Select(movStock => new MovimientoStock
          {
              Cantidad = -movStock.Cantidad,
              IDTipoMovimiento = movStock.IDTipoMovimiento,
              IDSKUEmpresa = movStock.IDSKUEmpresa,
              IDDocumento = movStock.IDDocumento,
              IDUsrResponsable = movStock.IDUsrResponsable,
              IDUbicacion = movStock.IDUbicacion,
              Fecha = DateTime.Now,
              Observaciones = "(Extorno Compra) " + movStock.Observaciones,
              IDSucursal = movStock.IDSucursal
          }).ToList());

          facturaRemove.Orden = null;

          // Partial deliveries that were billed by this invoice are released, so they can be
          // billed again.
          var parcialesDeOrden = Context.EmptyOrdenEntregaParcialSet.Where(x => x.IDFacturaCompraTerceros == facturaRemove.IDDocumento).ToList();
          parcialesDeOrden.ForEach(x =>
          {
              x.IDFacturaCompraTerceros = null;
              Context.ApplyChanges(x);
          });

          // Only payment means that carry a cheque bank are cheques; the others need no cheque
          // undo.
          foreach (var facturaCompraMedioPago in facturaRemove.MediosPago.Where(x => x.ChequeIDBanco != null).ToList())
          {
              // A received cheque used to pay is matched by number and bank, then freed by
              // clearing its deposit date and invoice link.
              var cheque = Context.ChequesRecibidosSet.Where(x => x.ChequeNumero == facturaCompraMedioPago.ChequeNumero
                  && x.ChequeIDBanco == facturaCompraMedioPago.ChequeIDBanco).FirstOrDefault();
              if (cheque != null)
              {
                  cheque.FechaDeposito = null;
                  cheque.IDFacturaCompra = null;
                  Context.ApplyChanges(cheque);
              }

              // The cheque number is turned into a long to match the issued cheque, which then
              // goes back to the Pendiente state.
              var numeroCheque = Convert.ToInt64(facturaCompraMedioPago.ChequeNumero);
              var cheqEmitido = Context.ChequeEmitidoSet.Where(x => x.Numero == numeroCheque && x.IDBanco == facturaCompraMedioPago.ChequeIDBanco).FirstOrDefault();
              if (cheqEmitido != null)
              {
                  cheqEmitido.Estado = Commons.Utils.EstadoChequeEmitido.Pendiente;
                  Context.ApplyChanges(cheqEmitido);
              }
          }

          // Children are deleted before the invoice itself, and each loop runs over a copy of its
          // collection.
          foreach (var linea in facturaRemove.Lineas.ToList())
              Context.DeleteObject(linea);

          foreach (var medio in facturaRemove.MediosPago.ToList())
              Context.DeleteObject(medio);

          foreach (var venc in facturaRemove.Vencimientos.ToList())
              Context.DeleteObject(venc);

          Context.DeleteObject(facturaRemove);
      }



      /// <summary>
      /// idMoneda and idTipoDoc are required, while idCliente may be null and leaves the voucher
      /// without a client.
      /// </summary>
      internal void CrearVale(EntityID<Cliente> idCliente, EntityID<Moneda> idMoneda, decimal montoIVAInc, EntityID<TipoDocumento> idTipoDoc, string comentarios, string sucursalCodigo, string dato4, DateTime? vencimiento, long idEmpresa, string codigoGiftCard)
      {
          if (idMoneda == null) throw new ArgumentNullException("idMoneda");
          if (idTipoDoc == null) throw new ArgumentNullException("idTipoDoc");

          var value = new Vale();

          if (idCliente != null)
              value.IDCliente = idCliente.ID;

          // Single throws if the company ID or branch code matches no row or more than one.
          value.Empresa = Context.EmpresaSet.Single(x => x.IDEmpresa == idEmpresa);

          value.IDSucursal = Context._EmptySucursalSet.Single(x => x.Codigo == sucursalCodigo).IDSucursal;
          value.IDMoneda = idMoneda.ID;
          value.MontoIVAInc = montoIVAInc;
          value.IDTipoDocumento = idTipoDoc.ID;
          value.FechaDocumento = DateTime.Today;
          value.CodigoGiftCard = codigoGiftCard;

          value.Comentarios = comentarios;
          value.Dato4 = dato4;

          // An explicit expiry wins; otherwise the type's DiasVencimiento is used when positive,
          // and 0 or less falls back to today plus 30 days.
          if (vencimiento == null)
          {
              var diasVencimiento = Context.EmptyTipoDocumentoSet.Where(x => x.IDTipoDocumento == idTipoDoc.ID).Select(x => x.DiasVencimiento).First();
              if (diasVencimiento > 0)
                  value.Vencimiento = DateTime.Today.AddDays(diasVencimiento);
              else
                  value.Vencimiento = DateTime.Today.AddDays(30);
          }
          else value.Vencimiento = vencimiento;

          var calculaImpuestos = Context.EmptyTipoDocumentoSet.Where(x => x.IDTipoDocumento == idTipoDoc.ID).Select(x => x.CalculaImpuestos).First();

          if (calculaImpuestos)
          {
              // The VAT tax comes from the manager's own Empresa, not from the company loaded via
              // idEmpresa.
              value.IDImpuestoIVA = Empresa.IDImpuestoIVA;
              value.ImpuestoIVA = Context.EmptyImpuestoSet.Where(x => x.IDImpuesto == Empresa.IDImpuestoIVA).Single();

              // The pre-tax amount strips VAT from the inclusive amount: 122 at a rate of 22 gives
              // 122 / 1.22 = 100.
              value.MontoSinIVA = montoIVAInc / (1 + (decimal)value.ImpuestoIVA.Tasa / 100);
          }
          else value.MontoSinIVA = montoIVAInc;

          Context.ApplyChanges(value);
      }



      internal void CrearValesPorCSV(List<ValeSelectionData> data, EntityID<Moneda> moneda, EntityID<TipoDocumento> tipoDocumento)
      {

          // All clients are fetched in two queries up front instead of once per row; ToDictionary
          // throws if two stored clients share a document number.
          var clientesDocs = data.Select(x => x.ClienteDocumento).Distinct().ToList();
          var clientesRetails = Context.EmptyClienteRetailSet.Where(c => clientesDocs.Contains(c.DocumentoIdentidad)).ToDictionary(x => x.DocumentoIdentidad);
          var clientesMayoristas = Context.EmptyClienteMayoristaSet.Where(c => clientesDocs.Contains(c.NumeroRegistroImpositivo)).ToDictionary(x => x.NumeroRegistroImpositivo);

          foreach (var valeCsv in data)
          {
              ClienteRetail clienteR = null;
              ClienteMayorista clienteM = null;
              // Retail clients are tried first, and the wholesale tax number is only checked when
              // no retail match exists.
              if (!clientesRetails.TryGetValue(valeCsv.ClienteDocumento, out clienteR))
                  clientesMayoristas.TryGetValue(valeCsv.ClienteDocumento, out clienteM);

              if (clienteR == null && clienteM == null)
                  throw new BusinessException(StringUtils.FormatString("No se encontró el Cliente con Documento Identidad o RUT/CUIT {0}", valeCsv.ClienteDocumento));

              var cliente = (Cliente)clienteR ?? clienteM;

              // Every row uses the manager's Empresa and the shared currency and document type; a
              // failing row stops the loop, but earlier vouchers stay applied.
              CrearVale(Entities.IDsHelper.GetEntityID(cliente), moneda, valeCsv.MontoIVAInc, tipoDocumento, valeCsv.Comentarios, valeCsv.SucursalCodigo, valeCsv.Dato4, valeCsv.Vencimiento, Empresa.ID, valeCsv.CodigoGiftCard);
          }
      }


      /// <summary>
      /// IDs with no matching voucher are skipped silently, and a null date clears the print date.
      /// </summary>
      internal void SetFechaImpresionVales(List<long> valesIDs, DateTime? fechaImpresion)
      {
          var vales = Context.EmptyValeSet.Where(x => valesIDs.Contains(x.IDDocumento)).ToList();
          foreach (var vale in vales)
          {
              // Tracking starts before the change so the new date is recorded as a modification.
              vale.StartTracking();
              vale.FechaImpresion = fechaImpresion;
              Context.ApplyChanges(vale);
          }
      }

      internal void AsociarGiftCardVale(EntityID<Vale> idVale, string GiftCardCod)
      {
          if (idVale == null) throw new ArgumentNullException("idVale");
          if (String.IsNullOrWhiteSpace(GiftCardCod)) throw new ArgumentNullException("GiftCardCod");
          var valesConCodEnPuntoV = Context.EmptyValeSet.Where(x => x.CodigoGiftCard == GiftCardCod).ToList();
          // It throws only if a voucher that is neither used nor cancelled already holds the code,
          // and that includes the target voucher itself.
          if (valesConCodEnPuntoV.Any() & valesConCodEnPuntoV.Where(x => x.Utilizado == false && x.Cancelado == false).Any())
          {
              throw new BusinessException(string.Format("El Código {0} ya se encuentra asociado a otro Vale", GiftCardCod));
          }

          foreach (Vale item in valesConCodEnPuntoV)
          {
              // Used or cancelled holders get a "*" appended, so "ABC" becomes "ABC*" and the code
              // is left to the target only.
              item.CodigoGiftCard = item.CodigoGiftCard + "*";
              Context.ApplyChanges(item);
          }

          // An unknown voucher throws only after the old codes have been renamed in the context.
          var valeActual = Context.EmptyValeSet.Where(x => x.IDDocumento == idVale.ID).FirstOrDefault();
          if (valeActual != null)
          {
              valeActual.CodigoGiftCard = GiftCardCod;
              Context.ApplyChanges(valeActual);
          }
          else
          {
              throw new EntityNotFoundException(typeof(Vale), idVale.ID);
          }
      }
    
  }
}
