/*
 * Puts an invoice on hold and rejects manual document types. It stamps the invoice with the
 * current date, company, branch, POS, cashier, open cash-session opening and a new suspension
 * number. It then sets the exchange rate, marks the invoice suspended and applies the changes to
 * the context. The open session is found through a fresh FacturacionMgr on the same context.
 * Without an open session a business exception is thrown before anything is applied. Suspension
 * numbers are read from a separate empty context.
 */
using System;
using System.Data.Objects;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        internal void SuspenderFactura(Factura factura, TipoDocumento tipoDoc)
        {
            if (tipoDoc.Manual)
                throw new BusinessException(MileLio.Commons.Properties.Messages.Facturacion_SupenderManual, ExceptionType.Advertencia);

            factura.IngresoManual = tipoDoc.Manual; //Esto es MUY otro asunto..
            factura.FechaDocumento = CommonFacade.FechaActual();
            factura.IDEmpresa = Empresa.ID;
            factura.IDPOS = Pos.ID;
            factura.IDSucursal = Sucursal.ID;
            // A sale branch already set on the invoice is kept; only a missing one takes the
            // current branch.
            if (!factura.IDSucursalVenta.HasValue)
                factura.IDSucursalVenta = Sucursal.ID;
            factura.TipoFactura = (tipoDoc.EsContado) ? TipoFactura.Contado : TipoFactura.Credito;
            factura.IDCajero = CallerUser.ID;
            // The pending amount starts at the full total including VAT.
            factura.ImportePendiente = factura.TotalFinalIVAIncl;
            Tuple<EntityID<ArqueoCaja>, DateTime> arqueoOpen = new MileLio.Branch.BL.FacturacionMgr(Context, CallerUser, Sucursal, Pos).GetAperturaCajaActual();
            if (arqueoOpen == null)
                throw new BusinessException(MileLio.Commons.Properties.ExceptionsMsgs.Caja_Cerrada);
            factura.IDArqueoApertura = arqueoOpen.Item1.ID;

            // A shipping date more than 30 days before today is moved to today.
            if (factura.EnvioVenta != null && factura.EnvioVenta.Fecha < DateTime.Today.AddDays(-30))
                factura.EnvioVenta.Fecha = DateTime.Today;

            factura.NumeroInterno = GetSiguienteNumeroFacturaSuspendida();

            MonedaCotizacion mc = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal)
                .GetCotizacionMoneda(factura.GetReferenceEntityID(x => x.Sucursal), factura.GetReferenceEntityID(x => x.Moneda), factura.FechaDocumento);
            // When no rate is found for the branch, currency and date, the rate defaults to 1.
            factura.ValorCotizacion = mc != null ? mc.Compra : 1m;

            //Settear SUSPENDIDA
            factura.Suspendida = true;
            if (factura.TerminosPago.Any())
            {
                // Only the first payment term receives the total; any further terms keep their
                // amounts.
                factura.TerminosPago.First().Monto = factura.TotalFinalIVAIncl;
            }
            Context.ApplyChanges(factura);
        }

        private long GetSiguienteNumeroFacturaSuspendida()
        {
            var ctx = CommonFacade.CreateEmptyContext();
            IQueryable<Factura> facturasSuspendidas = ctx.EmptyFacturaSet.Where(x => x.Suspendida);
            // Any is checked first because Max over an empty query throws; with no suspended
            // invoices numbering starts at 1, and otherwise it is the highest number plus one.
            if (facturasSuspendidas.Any())
            {
                long maxNro = facturasSuspendidas.Max(x => x.NumeroInterno);
                return maxNro + 1;
            }
            else
                return 1;
        }
    }
}
