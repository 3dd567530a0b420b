/*
 * Computes a client's outstanding balance in the current company as two local-currency figures.
 * Pending invoice amounts are valued at each invoice's own exchange rate, with return documents
 * counted as negative. Unassigned receipt money, grouped by currency, is converted through
 * ProductoCommonMgr and deducted. Cheques dated after today on invoices and receipts are converted
 * the same way and summed separately.
 */
using System;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Utils;
using System.Data.Objects.DataClasses;
using System.Data.Objects.SqlClient;
using System.Transactions;
using System.Data.Objects;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /// <summary>
        /// El primer valor es el saldo de documentos y el segundo valor es el saldo en cheques.
        /// </summary>
        public Tuple<decimal, decimal> GetSaldoClienteML(EntityID<Cliente> idCliente)
        {
            if (idCliente == null)
                throw new ArgumentNullException("idCliente");
            // The cast to decimal? lets Sum return null when no invoice matches, and the coalesce
            // turns that into 0. Example: a return with 100 pending at rate 2 adds -200.
            decimal documentosSaldo = Context.EmptyFacturaSet.Where(x => x.ImportePendiente != 0 && x.IDCliente == idCliente.ID && !x.Suspendida
                && x.IDEmpresa == Empresa.ID)
                    .Sum(f => (decimal?)f.ImportePendiente * f.ValorCotizacion * (f.TipoDocumento.EsDevolucion == true ? -1 : 1)) ?? 0;
            var recibos = Context.EmptyReciboSet.Where(x => x.MontoPendienteAsignar != 0 && x.IDCliente == idCliente.ID
                && x.IDEmpresa == Empresa.ID);
            // Grouping inside the query means one conversion call per currency rather than one per
            // receipt.
            var recibosGroups = recibos.Select(x => new { x.IDMoneda, x.MontoPendienteAsignar }).GroupBy(x => x.IDMoneda);
            var recibosMontos = recibosGroups
                .Select(x => new { IDMoneda = x.Key,
                    MontoPendienteAsignar = x.Sum(f => f.MontoPendienteAsignar) })
                .ToList();

            // Its Value is read only inside the loops, so a company without a local currency fails
            // only when receipts or cheques exist.
            long? idMonedaLocal = Empresa.IDMonedaLocal;
            ProductoCommonMgr pcMgr = new ProductoCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal);
            // With no current branch, the branch of the first exchange-rate row is used; First
            // throws if that set is empty.
            long idSucursal = this.Sucursal != null ? this.Sucursal.ID : Context.EmptyMonedaCotizacionSet.Select(x => x.IDSucursal).First();
            foreach (var pendienteMoneda in recibosMontos)
            {
                documentosSaldo -= pcMgr.ConvertPrecio(pendienteMoneda.MontoPendienteAsignar,
                    new EntityID<Moneda>(pendienteMoneda.IDMoneda.Value), new EntityID<Moneda>(idMonedaLocal.Value), false,
                    new EntityID<Sucursal>(idSucursal), null);
            }

            //// Sumar tambien los cheques no cobrados cambiados por documentos
            var valoresFactura = Context.EmptyFacturaMedioPagoSet.Where(x => x.Factura.IDCliente == idCliente.ID && x.ChequeFecha != null && x.ChequeFecha > DateTime.Today
                && x.Factura.IDEmpresa == this.Empresa.ID)
                .Select(x => new { x.Monto, x.IDMoneda });
            var valoresRecibos = Context.EmptyReciboMedioPagoSet.Where(x => x.Recibo.IDCliente == idCliente.ID && x.ChequeFecha != null && x.ChequeFecha > DateTime.Today
                && x.Recibo.IDEmpresa == this.Empresa.ID)
                .Select(x => new { x.Monto, x.IDMoneda });
            decimal valoresSaldo = 0;
            // IDMoneda.Value throws for any row that has no currency.
            foreach (var valor in valoresFactura.Concat(valoresRecibos).ToList())
            {
                valoresSaldo += pcMgr.ConvertPrecio(valor.Monto, new EntityID<Moneda>(valor.IDMoneda.Value),
                       new EntityID<Moneda>(idMonedaLocal.Value), false, new EntityID<Sucursal>(idSucursal));
            }
            return new Tuple<decimal, decimal>(documentosSaldo, valoresSaldo);
        }
    }
}
