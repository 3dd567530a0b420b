/*
 * Read-only invoicing queries that share the manager's Context. Each method turns its optional
 * arguments into nullable ids, where null means no filter, and projects only the needed columns in
 * the database. It then materializes the rows with ToList and maps them in memory into
 * selection-data objects. The loyalty query also computes a running balance per card while
 * mapping, so the order in which rows arrive matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.ParamObjects;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /// <summary>
        /// Loyalty-point movements of a customer (optionally of one card), oldest first, each with
        /// the running balance of its card.
        /// </summary>
        public List<MovimientoFidelizacionSelectionData> GetMovimientosFidelizacionByCliente(EntityID<Cliente> cliente, EntityID<TarjetaFidelizacion> tarjetaFidelizacion, DateTime? fechaDesde)
        {
            // When no card is given this is null, and the condition below then matches movements
            // of every card of the customer.
            long? tarjeta = tarjetaFidelizacion.GetIDOrNull();
            // The rows are sorted by date in the query because the loop below adds up balances in
            // arrival order. Unsorted rows would give wrong running balances.
            var movimientos = Context.EmptyMovimientoFidelizacionSet
                .Where(x => x.IDCliente == cliente.ID && (tarjeta == null || x.FidelizacionCliente.IDTarjetaFidelizacion == tarjeta))
                .OrderBy(x => x.Fecha)
                .Select(x => new
                {
                    x.IDMovimientoFidelizacion, x.IDCliente, x.Fecha, x.Puntos, x.IDSucursal, x.ImporteConversion, x.Observaciones, x.IDDocumento,
                    x.FidelizacionCliente.Vencimiento, x.FidelizacionCliente.IDTarjetaFidelizacion, x.FidelizacionCliente.Numero,
                    Tarjeta = x.FidelizacionCliente.TarjetaFidelizacion.Nombre, Empresa = x.Empresa.Nombre, Sucursal = x.Sucursal.Nombre,
                    Moneda = x.Moneda.Nombre, MonedaSimbolo = x.Moneda.Simbolo,
                    TipoDocumento = x.Factura.TipoDocumento.Nombre, x.Factura.SerieInterna, NumeroInterno = (long?)x.Factura.NumeroInterno
                }).ToList();

            // Holds the running balance keyed by card id. Movements of different cards of the same
            // customer never mix.
            var saldos = new Dictionary<long, decimal>();
            var result = new List<MovimientoFidelizacionSelectionData>();
            foreach (var x in movimientos)
            {
                // The balance accumulates before the date check. For card 7 with movements +100,
                // -30 and +50, the Saldo values are 100, 70 and 120.
                saldos[x.IDTarjetaFidelizacion] = (saldos.ContainsKey(x.IDTarjetaFidelizacion) ? saldos[x.IDTarjetaFidelizacion] : 0) + x.Puntos;
                // Movements before fechaDesde are skipped only after they have been added to the
                // balance. If fechaDesde falls between the first two movements, the first row
                // returned shows -30 with Saldo 70, not -30.
                if (fechaDesde != null && x.Fecha < fechaDesde)
                    continue;
                // Saldo reads the balance after this movement has been added. The anonymous names
                // Tarjeta, Empresa and Sucursal carry names, not ids.
                result.Add(new MovimientoFidelizacionSelectionData()
                {
                    ID = x.IDMovimientoFidelizacion, IDCliente = x.IDCliente, Fecha = x.Fecha, FechaVencimiento = x.Vencimiento, Puntos = x.Puntos,
                    Saldo = saldos[x.IDTarjetaFidelizacion], IDSucursal = x.IDSucursal, Sucursal = x.Sucursal, EmpresaNombre = x.Empresa,
                    Moneda = x.Moneda, MonedaSimbolo = x.MonedaSimbolo, ImporteConversion = x.ImporteConversion, Observaciones = x.Observaciones,
                    IDDocumento = x.IDDocumento, TipoDocumento = x.TipoDocumento, SerieDocumento = x.SerieInterna, NroDocumento = x.NumeroInterno,
                    IDTarjetaFidelizacion = x.IDTarjetaFidelizacion, NroTarjetaFidelizacion = x.Numero, NombreTarjetaFidelizacion = x.Tarjeta
                });
            }
            // Returned oldest first. The list is empty when nothing matches or every movement
            // falls before fechaDesde.
            return result;
        }

        /// <summary>
        /// Cash counts (openings, closings) by id, branch, cash desk, dates, user and kind; for
        /// handing in (isForEntregaCaja) only closings not yet handed in.
        /// </summary>
        public List<ArqueoCajaSelectionData> GetArqueosCaja(EntityID<ArqueoCaja> id, Sucursal sucursal, Caja caja, DateTime fechaDesde, DateTime fechaHasta, Usuario usuario, TipoArqueo? tipo, bool isForEntregaCaja)
        {
            // A null id here disables the id condition, so the other filters alone decide the
            // result.
            long? idArqueo = id.GetIDOrNull();
            // A null branch, cash desk or user object becomes a null id, which matches every
            // value.
            long? idSucursal = sucursal?.IDSucursal, idCaja = caja?.IDCaja, idUsuario = usuario?.IDUsuario;
            // Handing in forces the closing kind and overrides tipo. Otherwise a null tipo matches
            // every kind. The value is an int because the column tTipoArqueo stores the kind as a
            // number.
            int? tTipo = isForEntregaCaja ? (int)TipoArqueo.Cierre : (int?)tipo;
            // The dates are not optional, and both bounds are inclusive. The projection is
            // materialized with ToList before the mapping, so the numeric kind and audit state are
            // cast to their enums in memory. The newest count comes first.
            return Context.EmptyArqueoCajaSet.Where(x =>
                    (idArqueo == null || x.IDArqueoCaja == idArqueo)
                    && (idSucursal == null || x.Caja.IDSucursal == idSucursal) && (idCaja == null || x.IDCaja == idCaja)
                    && x.Fecha >= fechaDesde && x.Fecha <= fechaHasta
                    && (idUsuario == null || x.IDUsuarioResponsable == idUsuario) && (tTipo == null || x.tTipoArqueo == tTipo)
                    && (!isForEntregaCaja || x.FechaEntrega == null))
                .OrderByDescending(x => x.Fecha)
                .Select(x => new
                {
                    x.IDArqueoCaja, x.IDCaja, x.Caja.IDSucursal, NombreSucursal = x.Caja.Sucursal.Nombre, x.Caja.NombreCaja, x.Fecha, x.tTipoArqueo, x.tEstadoAuditoria,
                    NombreUsuario = x.Usuario.NombreUsuario, x.MontoDiferencia, x.FechaEntrega, x.ComentariosEntrega, x.Comentarios, x.IDAperturaCaja,
                    x.TotalVentasML, x.FechaPasajeContabilidad, x.SerieInterna, x.NumeroInterno, x.ComentariosAuditoría
                }).ToList()
                .Select(x => new ArqueoCajaSelectionData()
                {
                    ID = x.IDArqueoCaja, IDCaja = x.IDCaja, IDSucursal = x.IDSucursal, NombreSucursal = x.NombreSucursal, NombreCaja = x.NombreCaja, Fecha = x.Fecha,
                    TipoArqueo = (TipoArqueo)x.tTipoArqueo, EstadoAuditoria = (EstadoAuditoria)x.tEstadoAuditoria, NombreUsuario = x.NombreUsuario,
                    MontoDiferencia = x.MontoDiferencia, FechaEntrega = x.FechaEntrega, ComentariosEntrega = x.ComentariosEntrega, Comentarios = x.Comentarios,
                    IDAperturaCaja = x.IDAperturaCaja, TotalVentasML = x.TotalVentasML, FechaPasajeContabilidad = x.FechaPasajeContabilidad,
                    SerieInterna = x.SerieInterna, NumeroInterno = x.NumeroInterno, ComentariosAuditoria = x.ComentariosAuditoría
                }).ToList();
        }

        /// <summary>
        /// Payments of invoices between two dates, by branch, cash desk, customer, session, card,
        /// payment type and financial promotions (names); vouchers only with incluirVales; with
        /// soloConPromocion only card payments under a promotion, and with
        /// soloPendientesDevolverIVA only those whose VAT refund document is still missing.
        /// </summary>
        public List<ConsultaMediosPagoData> ConsultaMediosPago(DateTime fechaDesde, DateTime fechaHasta, EntityID<Sucursal> sucursal, EntityID<Caja> caja, EntityID<Cliente> cliente,
            EntityID<ArqueoCaja> aperturaID, bool incluirVales, EntityID<TarjetaCredito> tarjeta, List<string> selectedPromocionesFinancieras, bool soloPendientesDevolverIVA,
            bool soloConPromocion, EntityID<TipoMedioPago> tipoMedioPago)
        {
            // Each missing filter becomes null and drops its condition from the query.
            long? suc = sucursal.GetIDOrNull(), idCaja = caja.GetIDOrNull(), cli = cliente.GetIDOrNull(), apertura = aperturaID.GetIDOrNull(),
                idTarjeta = tarjeta.GetIDOrNull(), tipo = tipoMedioPago.GetIDOrNull();
            // The voucher kind is held as an int local so the query can compare it with the
            // numeric tMedioPago column.
            int vale = (int)TipoMPago.VALE;
            // An empty list is turned into null. Contains on an empty list would match no payment;
            // null instead disables the promotion filter.
            var promos = selectedPromocionesFinancieras != null && selectedPromocionesFinancieras.Any() ? selectedPromocionesFinancieras : null;
            // Suspended invoices are always excluded. Both date bounds are inclusive and apply to
            // the invoice date, not the payment. Promotions are matched by name, so payments whose
            // promotion shares a selected name are included.
            var pagos = Context.EmptyFacturaMedioPagoSet.Where(x => x.Factura.FechaDocumento >= fechaDesde && x.Factura.FechaDocumento <= fechaHasta && !x.Factura.Suspendida
                    && (suc == null || x.Factura.IDSucursal == suc) && (idCaja == null || x.Factura.ArqueoApertura.IDCaja == idCaja)
                    && (cli == null || x.Factura.IDCliente == cli) && (apertura == null || x.Factura.IDArqueoApertura == apertura)
                    && (incluirVales || x.TipoMedioPago.tMedioPago != vale) && (tipo == null || x.IDTipoMedioPago == tipo)
                    && (idTarjeta == null || x.TarjetaCreditoPlanPagos.IDTarjetaCredito == idTarjeta)
                    && (promos == null || promos.Contains(x.TarjetaCreditoPromocionFinanciera.Nombre))
                    && (!soloConPromocion || x.IDTarjetaCreditoPromocion != null)
                    && (!soloPendientesDevolverIVA || x.TarjetaCreditoIDDocDevIVAPromo == null))
                .Select(x => new
                {
                    x.IDFacturaMediopago, x.Monto, x.ValorCotizacion, x.IDMoneda, x.ChequeNumero, x.ChequeSerie, x.ChequeFecha, x.IDChequeBanco,
                    x.Descripcion, x.TarjetaCreditoIDDocDevIVAPromo, x.TarjetaCreditoMontoInteres,
                    Sucursal = x.Factura.Sucursal.Nombre, x.Factura.IDSucursal, Caja = x.Factura.ArqueoApertura.Caja.NombreCaja, Moneda = x.Moneda.Nombre,
                    TipoMedioPago = x.TipoMedioPago.Nombre, x.TipoMedioPago.tMedioPago, Tarjeta = x.TarjetaCreditoPlanPagos.TarjetaCredito.Nombre,
                    IDTarjeta = (long?)x.TarjetaCreditoPlanPagos.IDTarjetaCredito, Cuotas = (int?)x.TarjetaCreditoPlanPagos.Cuotas,
                    Cliente = x.Factura.Cliente.FullNombre, x.Factura.FechaDocumento, x.Factura.IDDocumento, x.Factura.SerieInterna, x.Factura.NumeroInterno,
                    Promocion = x.TarjetaCreditoPromocionFinanciera.Nombre, Banco = x.TarjetaCreditoBanco.Nombre, ChequeBanco = x.ChequeBanco.Nombre,
                    x.Factura.TipoDocumento.EsDevolucion
                }).ToList();

            // IDMoneda falls back to 0 when a payment has no currency. Monto goes into
            // VentaSinSigno unchanged, and EsDevolucion is carried separately so the sign can be
            // applied by the caller. EsFactura is always true here.
            return pagos.Select(x => new ConsultaMediosPagoData()
            {
                IDFacturaMedioPago = x.IDFacturaMediopago, Sucursal = x.Sucursal, IDSucursal = x.IDSucursal, Caja = x.Caja, Moneda = x.Moneda, IDMoneda = x.IDMoneda ?? 0,
                TipoMedioPago = x.TipoMedioPago, TipoMedioPagoTipo = (TipoMPago)x.tMedioPago, TarjetaCredito = x.Tarjeta, IDTarjetaCredito = x.IDTarjeta, Cuotas = x.Cuotas,
                Cliente = x.Cliente, Fecha = x.FechaDocumento, Cotizacion = x.ValorCotizacion, IDDocumento = x.IDDocumento, DocumentoSerie = x.SerieInterna, DocumentoNro = x.NumeroInterno,
                PromocionFinanciera = x.Promocion, Banco = x.Banco, TarjetaCreditoIDDocDevIVAPromo = x.TarjetaCreditoIDDocDevIVAPromo, InteresesTotalSinSigno = x.TarjetaCreditoMontoInteres,
                VentaSinSigno = x.Monto, EsDevolucion = x.EsDevolucion, EsFactura = true,
                ChequeNumero = x.ChequeNumero, ChequeSerie = x.ChequeSerie, ChequeVencimiento = x.ChequeFecha, IDBancoCheque = x.IDChequeBanco, ChequeBancoNombre = x.ChequeBanco,
                ChequeDescripcion = x.Descripcion
            }).ToList();
        }

        /// <summary>
        /// Financial promotions of a card's payment plans; only those in force unless incluirHistoricas.
        /// </summary>
        public List<PromocionFinanciera> GetPromocionesFinancierasTarjeta(EntityID<TarjetaCredito> tarjeta, bool incluirHistoricas)
        {
            // The plan and bank are included so each promotion arrives with them loaded. Deleted
            // promotions are left out. The card id is read directly from tarjeta.ID.
            var promociones = Context.PromocionFinancieraSet.Include(x => x.PlanPagos).Include(x => x.Banco)
                .Where(x => x.PlanPagos.IDTarjetaCredito == tarjeta.ID && !x.Borrado).ToList();
            // The validity filter runs after ToList, so IsVigente and IsVigenteAFuturo are
            // evaluated on the loaded objects. A promotion passes if either one is true.
            return incluirHistoricas ? promociones : promociones.Where(x => x.IsVigente || x.IsVigenteAFuturo).ToList();
        }
    }
}
