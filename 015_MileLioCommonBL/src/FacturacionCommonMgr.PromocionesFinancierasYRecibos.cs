/*
 * Loads financing promotions and payment plans by branch, and saves new receipts along with their
 * side effects. The promotion queries build an Entity Framework query step by step, and each is
 * limited to the current company or country. GetPlanesYPromosHabilitadasSucursal takes the plans
 * from GetPlanesPagoSucursal and the promotions in force, and groups them by card and bank.
 * SaveRecibo deducts loyalty points, resolves the document type and key IDs, requires an open cash
 * register and records cheques. It then calls GenerateMovimientosDeCajaRecibo and
 * ActualizarConetidoRecibo before applying the receipt to the shared Context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions;
using System.Data.Objects;
using System.Web;
using MileLio.Commons;
using DevExpress.XtraReports.UI;
using MileLio.Reports;
using System.Transactions;
using MileLio.Commons.Properties;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {

        #region Promociones Financieras

        /// <summary>
        /// Every filter is optional: a null argument, or a blank Nombre, skips its condition. The
        /// date filters keep only promotions whose whole validity range lies inside the requested
        /// window. For example, FechaDesde 1st and FechaHasta 30th exclude a promotion that runs
        /// from the 5th to the 40th.
        /// </summary>
        public List<PromocionFinanciera> GetPromocionesFinancierasTarjetaByFilter(DateTime? FechaDesde, DateTime? FechaHasta,
            EntityID<Banco> Banco, EntityID<TarjetaCredito> Tarjeta, string Nombre)
        {
            IQueryable<PromocionFinanciera> query = this.Context.PromocionFinancieraSet
                .Include(x => x.PlanPagos.TarjetaCredito)
                .Include(x => x.Sucursales);

            // The name must match exactly; a partial name is not matched.
            if (!string.IsNullOrWhiteSpace(Nombre))
                query = query.Where(p => p.Nombre.Equals(Nombre));
            if (Banco != null)
                query = query.Where(p => p.IDBanco == Banco.ID);
            if (Tarjeta != null)
                query = query.Where(p => p.PlanPagos.IDTarjetaCredito == Tarjeta.ID);
            if (FechaDesde.HasValue)
                query = query.Where(x => x.VigenciaDesde >= FechaDesde);
            if (FechaHasta.HasValue)
                query = query.Where(x => x.VigenciaHasta <= FechaHasta);

            // The company limit is checked through the promotion's payment plan, not through the
            // promotion itself.
            query = query.Where(p => p.PlanPagos.IDEmpresa == this.Empresa.ID);

            return query.ToList();
        }

        /// <summary>
        /// For each card, returns one tuple with a null bank, then one tuple for every bank of the
        /// company's country. For example, 2 cards and 3 banks give 2 × (1 + 3) = 8 tuples,
        /// including banks that have no promotions. Item3 mixes PlanPagos and PromocionFinanciera
        /// objects, so callers must check each item's type.
        /// </summary>
        public List<Tuple<TarjetaCredito, Banco, List<object>>> GetPlanesYPromosHabilitadasSucursal(EntityID<Sucursal> idSucursal, bool incluirVigentesAFuturo)
        {
            var bancos = this.Context.EmptyBancoSet.Where(x => x.IDPais == this.Empresa.IDPais).ToList();
            var planes = this.GetPlanesPagoSucursal(idSucursal);
            // Distinct compares the card objects themselves, so each card appears once only if its
            // plans share the same instance.
            var tarjetas = planes.Select(x => x.TarjetaCredito).Distinct().ToList();
            var now = DateTime.Now;

            // A promotion is in force if it has started and has not expired; a null VigenciaHasta
            // means it has no end. A promotion that starts tomorrow is kept only when
            // incluirVigentesAFuturo is true.
            IQueryable<PromocionFinanciera> queryPromos = this.Context.EmptyPromocionFinancieraSet
                .Include(x => x.Sucursales)
                .Where(p => (incluirVigentesAFuturo || p.VigenciaDesde <= now) && (p.VigenciaHasta == null || p.VigenciaHasta >= now));

            // With a null idSucursal, promotions of every branch are kept.
            if (idSucursal != null)
                queryPromos = queryPromos.Where(p => p.Sucursales.Select(x => x.IDSucursal).Contains(idSucursal.ID));

            var promos = queryPromos.ToList();

            var resultado = new List<Tuple<TarjetaCredito, Banco, List<object>>>();

            foreach (var tarjeta in tarjetas)
            {
                var planesTarjeta = planes.Where(x => x.IDTarjetaCredito == tarjeta.ID).ToList();
                var planesIDs = planesTarjeta.Select(x => x.ID).ToList();

                // Planes de la tarjeta y promociones sin banco
                var sinBanco = new Tuple<TarjetaCredito, Banco, List<object>>(tarjeta, null, new List<object>());
                sinBanco.Item3.AddRange(planesTarjeta);
                // Promotions with no bank apply to every bank, so they go into the shared base
                // list.
                sinBanco.Item3.AddRange(promos.Where(x => planesIDs.Contains(x.IDPlanPagos) && !x.IDBanco.HasValue));
                resultado.Add(sinBanco);

                foreach (var banco in bancos)
                {
                    var items = new List<object>();
                    // Each bank gets a new list that starts with the card's plans and bankless
                    // promotions, then adds that bank's own promotions. sinBanco's list is not
                    // changed.
                    items.AddRange(sinBanco.Item3);
                    items.AddRange(promos.Where(x => planesIDs.Contains(x.IDPlanPagos) && x.IDBanco == banco.ID));
                    resultado.Add(new Tuple<TarjetaCredito, Banco, List<object>>(tarjeta, banco, items));
                }
            }

            return resultado;
        }

        /// <summary>
        /// With a null idSucursal, the plans of all branches are gathered. AddRange does not remove
        /// duplicates, so a plan linked to two branches appears twice.
        /// </summary>
        public List<PlanPagos> GetPlanesPagoSucursal(EntityID<Sucursal> idSucursal)
        {
            IQueryable<Sucursal> query = this.Context.EmptySucursalSet.Include(x => x.PlanesPagos[0].TarjetaCredito);

            if (idSucursal != null)
                query = query.Where(x => idSucursal.ID == x.IDSucursal);

            var sucursales = query.ToList();
            var planes = new List<PlanPagos>();
            foreach (var sucursal in sucursales)
                planes.AddRange(sucursal.PlanesPagos.ToList());

            // An ID of 0 means the plan has no interest VAT tax. Only IDs whose tax object is not
            // yet loaded are collected.
            var impuestosSinCargar = planes
                .Where(x => x.IDImpuestoIvaInteres != 0 && x.ImpuestoIvaInteres == null)
                .Select(x => x.IDImpuestoIvaInteres)
                .Distinct()
                .ToList();

            // Carga los impuestos en el contexto para completar las referencias de los planes
            if (impuestosSinCargar.Any())
                this.Context.ImpuestoSet.Where(x => impuestosSinCargar.Contains(x.IDImpuesto)).ToList();

            return planes;
        }

        #endregion

        #region Recibos

        /// <summary>
        /// recibo must be a new entity, and posID must not be null because its ID is read directly.
        /// Validation errors, a missing POS or a closed register stop the method with an exception.
        /// By then the loyalty points may already have been changed in the context.
        /// </summary>
        public void SaveRecibo(Recibo recibo, EntityID<POS> posID, List<ReciboMedioPago> mediosPago)
        {
            if (recibo == null) throw new ArgumentNullException("Recibo");
            if (!recibo.IsNewEntity()) throw new ErrorDeProgramacionException("Recibo debe ser NewEntity. Este método no actualiza recibos");

            if (mediosPago != null && mediosPago.Any(mdp => mdp.TipoMPago == TipoMPago.Puntos))
            {
                // SingleOrDefault throws if more than one points payment is present.
                var medioPuntos = mediosPago.Where(mdp => mdp.TipoMedioPago.TipoMPago == TipoMPago.Puntos).SingleOrDefault();
                long idFidelizacion = medioPuntos.TarjetaFidIDFidelizacionCliente.GetValueOrDefault();
                var fidelizacion = this.Context.EmptyFidelizacionClienteSet
                    .Include(x => x.TarjetaFidelizacion)
                    .Where(x => x.IDFidelizacionCliente == idFidelizacion)
                    .First();
                fidelizacion.StartTracking();
                // Points are found by dividing the amount by the conversion rate. For example, an
                // amount of 500 at a rate of 5 deducts 100 points.
                fidelizacion.Puntos -= medioPuntos.Monto / fidelizacion.TarjetaFidelizacion.TasaConversionPuntosML;
                this.Context.ApplyChanges(fidelizacion);
            }

            var tipoDocumento = recibo.TipoDocumento;
            if (tipoDocumento == null)
            {
                if (recibo.IDTipoDocumento == 0) throw new ErrorDeProgramacionException("No se seteo el Tipo de Documento en el Recibo");
                tipoDocumento = this.Context.EmptyTipoDocumentoSet.Where(x => x.IDTipoDocumento == recibo.IDTipoDocumento).First();
            }

            // Documents whose type is in manual mode are marked in Dato4.
            if (tipoDocumento.Modo == ModoTipoDocumento.Manual) recibo.Dato4 = "FACTURA_MANUAL";

            recibo.IDEmpresa = this.Empresa.ID;
            recibo.IDSucursal = this.Sucursal.ID;
            recibo.IDPOS = posID.ID;

            // For manual documents, stops the save if the same series and number already exist.
            // The message includes the ID of the existing document.
            var idDocumentoExistente = new DocumentoCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).CheckDocumentoManualExistente(recibo);
            if (idDocumentoExistente.HasValue)
            {
                throw new BusinessException(StringUtils.FormatString(Messages.DocumentoManual_ExisteSerieNumero,
                    tipoDocumento.Nombre, recibo.SerieInterna, recibo.NumeroInterno, idDocumentoExistente), ExceptionType.Error);
            }

            // The IDs are read from either the navigation property or the key before the
            // navigations are cleared. The receipt graph then carries only key values for
            // currency, document type and collector.
            long idMoneda = IDsHelper.ReferenceID(recibo, x => x.Moneda);
            long idTipoDocumento = IDsHelper.ReferenceID(recibo, x => x.TipoDocumento);
            long idUsuarioCobrador = IDsHelper.ReferenceID(recibo, x => x.UsuarioCobrador);

            recibo.Moneda = null;
            recibo.IDMoneda = idMoneda;
            recibo.TipoDocumento = null;
            recibo.IDTipoDocumento = idTipoDocumento;
            recibo.UsuarioCobrador = null;
            recibo.IDUsuarioCobrador = idUsuarioCobrador;

            var pos = this.Context.EmptyPOSSet.Where(x => x.IDPOS == posID.ID).FirstOrDefault();
            if (pos == null) throw new EntityNotFoundException(typeof(POS), posID.ID);

            // Item1 of the result is the current cash opening, and the receipt is linked to it.
            var apertura = this.GetAperturaCajaActual(pos);
            if (apertura == null) throw new BusinessException(ExceptionsMsgs.Caja_Cerrada, ExceptionType.Warning);

            recibo.IDArqueoApertura = apertura.Item1.ID;

            if (mediosPago != null)
            {
                foreach (var medioPago in mediosPago)
                    recibo.MediosPago.Add(medioPago);
            }

            // Each cheque payment is matched by bank and number. It is first checked against
            // cheques issued by the company, then against cheques already received; if neither
            // matches, a new received cheque is created.
            foreach (var c in recibo.MediosPago.Where(x => x.IDChequeBanco.HasValue).ToList())
            {
                // Convert.ToInt64 throws if ChequeNumero is not numeric.
                long chequeNumero = Convert.ToInt64(c.ChequeNumero);
                var chequeEmitido = this.Context.ChequeEmitidoSet
                    .Where(x => x.IDBanco == c.IDChequeBanco && x.Numero == chequeNumero)
                    .FirstOrDefault();

                if (chequeEmitido != null)
                {
                    // A refund puts an issued cheque back to Emitido; any other receipt marks it
                    // Entregado.
                    chequeEmitido.Estado = tipoDocumento.EsDevolucion ? EstadoChequeEmitido.Emitido : EstadoChequeEmitido.Entregado;
                    this.Context.ApplyChanges(chequeEmitido);
                }
                else
                {
                    var chequeRecibido = this.Context.ChequesRecibidosSet
                        .Where(x => x.ChequeIDBanco == c.IDChequeBanco && x.ChequeNumero == c.ChequeNumero)
                        .FirstOrDefault();

                    if (chequeRecibido != null)
                    {
                        if (tipoDocumento.Tipo == TipoDoc.ReciboCompra)
                        {
                            // On a purchase receipt, a received cheque is marked as deposited now.
                            // A refund clears both the mark and the deposit date.
                            chequeRecibido.Dato4 = tipoDocumento.EsDevolucion ? null : "RECIBO_COMPRA";
                            chequeRecibido.FechaDeposito = tipoDocumento.EsDevolucion ? null : (DateTime?)DateTime.Now;
                            this.Context.ApplyChanges(chequeRecibido);
                        }
                        else if (tipoDocumento.EsDevolucion)
                        {
                            // Outside purchase receipts, a refund deletes the received cheque. A
                            // non-refund receipt leaves an existing received cheque unchanged.
                            this.Context.DeleteObject(chequeRecibido);
                        }
                    }
                    else
                    {
                        var nuevoCheque = new ChequeRecibido
                        {
                            ChequeCodigoAutorizacion = c.ChequeCodigoAutorizacion,
                            ChequeFecha = c.ChequeFecha,
                            ChequeIDBanco = c.IDChequeBanco,
                            ChequeNumero = c.ChequeNumero,
                            ChequeSerie = c.ChequeSerie,
                            ChequeTitular = c.ChequeTitular
                        };
                        this.Context.ApplyChanges(nuevoCheque);
                        // The new cheque is linked to the payment line, so it is saved together
                        // with the receipt graph.
                        c.Cheque_Recibido = new TrackableCollection<ChequeRecibido> { nuevoCheque };
                    }
                }
            }

            // Cash movements are generated before the documents are updated, and the receipt is
            // applied to the context last.
            this.GenerateMovimientosDeCajaRecibo(recibo, tipoDocumento, pos);
            this.ActualizarConetidoRecibo(recibo, tipoDocumento);
            this.Context.ApplyChanges(recibo);
        }

        /// <summary>
        /// Collects the IDs of paid documents and the IDFacturaTEMP of each paid due date into one
        /// list. With no documents, a receipt is accepted only if it has a non-zero amount left to
        /// assign.
        /// </summary>
        public void ActualizarConetidoRecibo(Recibo recibo, TipoDocumento tipoDocumento)
        {
            var idsDocumentos = recibo.DocumentosPagos.Select(x => x.IDDocumentoPago).ToList();
            var idsVencimientos = recibo.VencimientosPagos.Select(x => x.IDFacturaTEMP);
            idsDocumentos.AddRange(idsVencimientos);

            if (!idsDocumentos.Any() && recibo.MontoPendienteAsignar == 0)
                throw new BusinessException(Messages.Recibos_NoDocumentSelected, ExceptionType.Warning);

            SaveReciboUpdateStrategy strategy;
            // Only sales and purchase receipts have a strategy; any other type is a programming
            // error.
            switch (tipoDocumento.Tipo)
            {
                case TipoDoc.ReciboVenta:
                    strategy = new SaveReciboVentaUpdateStrategy();
                    break;
                case TipoDoc.ReciboCompra:
                    strategy = new SaveReciboCompraUpdateStrategy();
                    break;
                default:
                    throw new ErrorDeProgramacionException(StringUtils.FormatString("Se encontro un recibo que no es de venta ni de compra. {0}", tipoDocumento.Tipo));
            }

            strategy.UpdateDocumentosYVencimientos(this.Context, recibo, idsDocumentos);
            this.Context.ApplyChanges(recibo);
        }

        #endregion
    }
}
