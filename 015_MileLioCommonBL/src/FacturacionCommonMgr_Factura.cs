/*
 * Turns a receipt's payment lines into cash-box movements and records each one against the POS's
 * open cash session. GenerateMovimientosDeCajaRecibo checks the document type's configuration,
 * builds one MovimientoCaja per payment line that has a payment kind, and hands each to
 * CreateMovimientoCaja. CreateMovimientoCaja links the movement to an opening count, fills in the
 * cash box, works out the exchange rate, and registers the entity with Context.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.ParserReglas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        private void GenerateMovimientosDeCajaRecibo(Recibo recibo, TipoDocumento tipoDoc, POS pos)
        {
            // Loads every payment type once, keyed by ID, so the loop below needs no query per
            // line; an ID that is missing or null makes the lookup throw.
            Dictionary<long, TipoMedioPago> mpDict = Context._EmptyTipoMedioPagoSet.ToDictionary(x => x.IDTipoMedioPago);

            // Without a configured cash-movement type there is nothing to put in
            // IDTipoMovimientoCaja below, so the receipt is rejected.
            if (!tipoDoc.IDTipoMovimientoCaja.HasValue)
                throw new BusinessException(StringUtils.FormatString("El tipo de documento {0} no está configurado con MUEVE CAJA = SI. Realice la configuracion desde mileLio Manager", tipoDoc.Nombre));

            foreach (ReciboMedioPago trans in recibo.MediosPago)
                trans.TipoMedioPago = mpDict[trans.IDTipoMedioPago.Value];

            if ((tipoDoc.Tipo == TipoDoc.ReciboRecibido) && (default(DateTime).Subtract(new DateTime(2019, 6, 15)).TotalDays < 30))
            {
                TipoMovimientoCaja tipoMovCaja = Context.EmptyTipoMovimientoCajaSet.Where(x => x.IDTipoMovimientoCaja == tipoDoc.IDTipoMovimientoCaja).FirstOrDefault();
                // A received receipt pays out money, so a movement type with a positive sign is
                // treated as a configuration error.
                if (tipoMovCaja != null && tipoMovCaja.Signo == Signo.Positivo)
                    throw new BusinessException(StringUtils.FormatString("El Tipo de Documento {0} está mal configurado. Por favor vuelva a configurarlo ingresarndo un Tipo de Movimiento de caja NEGATIVO", tipoDoc.Nombre));
            }

            // The supplier or client text becomes a prefix, and each payment line's own
            // description is appended to it.
            String desc = (tipoDoc.Tipo == TipoDoc.ReciboRecibido) ?
                StringUtils.FormatString("Pago a Proveedor {0}", recibo.Proveedor) : StringUtils.FormatString("Pago de Recibo {0}", recibo.Cliente);

            // Lines whose kind is Ninguno produce no movement; ToList materializes the filtered
            // lines so ForEach can run over them.
            recibo.MediosPago.Where(x => x.TipoMPago != TipoMPago.Ninguno).ToList().ForEach(delegate(ReciboMedioPago mp)
            {
                MovimientoCaja mov = new MovimientoCaja
                {
                    IDTipoMovimientoCaja = tipoDoc.IDTipoMovimientoCaja.Value,
                    Descripcion = desc + mp.Descripcion,
                    IDCaja = pos.IDCajaAcumula.Value,
                    IDMoneda = mp.ReferenceID(x => x.Moneda),
                    IDPlanPagos = mp.TarjetaCreditoIDPlanPagos,
                    Monto = mp.Monto,
                    Documento = recibo,
                    IDTipoMedioPago = mp.IDTipoMedioPago.GetValueOrDefault(),
                    FechaHora = DateTime.Now,
                    IDTipoDocVale = (mp.TipoMPago == TipoMPago.Vale ? (long?)mp.Vale.IDTipoDocumento : null),
                    NroComprobante = mp.TarjetaCreditoNroTicket
                };
                // The line's own exchange rate is passed on, so a foreign-currency line is not
                // priced again from the rate table.
                CreateMovimientoCaja(mov, pos, CotizacionAUtilizar: mp.ValorCotizacion);
            });
        }
        public void CreateMovimientoCaja(MovimientoCaja e, POS pos, bool useIDAperturaFromMovimeinto = false, bool ChequearCajaAbieraSeaDeEsteMes = false
            , decimal? CotizacionAUtilizar = null)
        {
            if (!useIDAperturaFromMovimeinto)
            {
                // Unless the caller supplies the opening count, the POS's current open session
                // provides it; a null result means the cash box is closed.
                Tuple<EntityID<ArqueoCaja>, DateTime> ap = GetAperturaCajaActual(pos); // <- ArqueoID
                if (ap == null)
                    throw new BusinessException(MileLio.Commons.Properties.Messages.MovimientoCaja_CajaCerrada);

                // Only the month number of the opening date is compared with today's.
                if (ChequearCajaAbieraSeaDeEsteMes)
                    if (ap.Item2.Month != DateTime.Today.Month)
                        throw new BusinessException(MileLio.Commons.Properties.Messages.MovimientoCaja_CajaAbiertaMasUnMes);

                e.IDArqueoApertura = ap.Item1.ID;
            }
            else
            {
                // When the caller supplies the opening, it must be of type Apertura.
                if ((e.ArqueoApertura != null) && (e.ArqueoApertura.TipoArqueo != TipoArqueoCaja.Apertura))
                    throw new ErrorDeProgramacionException("El arqueo de apertura para los movimientos de caja debe ser de Tipo APERTURA");
            }

            // A reference ID of 0 means no cash box was set, so the POS's accumulating box is
            // used.
            if (e.ReferenceID(x => x.Caja) == 0)
                e.IDCaja = pos.IDCajaAcumula.Value;

            if (!useIDAperturaFromMovimeinto && (e.ReferenceID(x => x.Caja) != pos.IDCajaAcumula.Value))
                throw new ErrorDeProgramacionException("Revisar si esto esta bien (Se esta borrando una factura de otra CAJA de otro POS)");
            long idSucursal = 0;
            // The branch is read from the loaded cash box when there is one, otherwise it is
            // fetched by ID.
            if (e.Caja == null)
                idSucursal = Context.EmptyCajaSet.Where(x => x.IDCaja == e.IDCaja).Select(x => x.IDSucursal).First();
            else
                idSucursal = e.Caja.IDSucursal;

            long idMoneda = e.ReferenceID(x => x.Moneda);
            //Se debe hacer de esta manera para evitar [Queries]
            if (idMoneda == Empresa.IDMonedaLocal.GetValueOrDefault() && Empresa.IDMonedaLocal.HasValue)
                e.Cotizacion = decimal.One;
            else
            {
                if (CotizacionAUtilizar.HasValue)
                    e.Cotizacion = CotizacionAUtilizar.Value;
                else
                    e.Cotizacion = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetCotizacionMoneda(new EntityID<Sucursal>(idSucursal), new EntityID<Moneda>(idMoneda), e.FechaHora).Compra;
            }

            // Only marks the entity in the context; this method does not save it.
            Context.ApplyChanges<MovimientoCaja>(e);
        }
    }
}
