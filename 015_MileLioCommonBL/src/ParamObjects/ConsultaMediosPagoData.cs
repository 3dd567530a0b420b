/*
 * Flattens one payment-method row of a sales or return document for a payments query, with its
 * card, promotion, interest and cheque details. Amounts are stored unsigned in the SinSigno
 * properties and exposed through Signo, which negates them when EsDevolucion is true, so returns
 * subtract in totals. The promotion getters build on those signed values: MontoDescuentoPromo
 * feeds both absorption amounts. Several interest and discount getters return null instead of
 * zero. FormaPago and StrEsFactura turn codes into display text.
 */
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Text;

namespace MileLio.Common.BL.ParamObjects
{
    public class ConsultaMediosPagoData : EntitySelectionData<FacturaMedioPago>
    {
        public string Sucursal { get; set; }
        public string Caja { get; set; }
        public string Moneda { get; set; }
        /// <summary>
        /// VentaSinSigno is non-nullable, so Signo always yields a value here; e.g. 150 on a return
        /// becomes -150.
        /// </summary>
        public decimal Venta { get => Signo(VentaSinSigno).Value; }
        /// <summary>
        /// El Tipo de Medio de Pago. Si es Crédito o Débito, representa el tipo genérico de tarjeta de Crédito.
        /// </summary>
        public TipoMPago TipoMedioPagoTipo { get; set; }
        public string TipoMedioPago { get; set; }
        /// <summary>
        /// One converter instance is shared by every row; FormaPago calls it with null parameter
        /// and culture.
        /// </summary>
        public static TipoMPagoLabelConverter TipoMPConverter = new TipoMPagoLabelConverter();
        /// <summary>
        /// La Tarjeta de Crédito específica para el medio de pago que se está representado.
        /// </summary>
        public string TarjetaCredito { get; set; }
        public bool TarjetaCredito_Externa { get; set; }
        public int? TarjetaCredito_Lote { get; set; }
        public string TarjetaCredito_Ticket { get; set; }    // Numeros de Tarjeta 
        public long? TarjetaCredito_UltDigitos { get; set; }    // Ultimos 4 dígitos de la tarjeta para devolucioens
        public string TarjetaCredito_Autorizacion { get; set; } 
        public int? Cuotas { get; set; }
        public string Cliente { get; set; }
        public string TipoCliente { get; set; }
        public DateTime Fecha { get; set; }
        public decimal Cotizacion { get; set; }
        /// <summary>
        /// Amount in local currency, keeping the return sign: e.g. Venta -150 at Cotizacion 40
        /// gives -6000.
        /// </summary>
        public decimal VentaML { get => Venta * Cotizacion; }

        public string FormaPago
        {
            get
            {
                // Only cash uses the converter's label; every other type, cards included, shows
                // the TipoMedioPago text.
                if (TipoMedioPagoTipo == TipoMPago.Efectivo)
                    return (string)TipoMPConverter.Convert(TipoMedioPagoTipo, null, null, null);
                else
                    return TipoMedioPago;
            }
        }

        public string DocumentoSerieNumero { get => Documento.GetSerieYNumero( DocumentoSerie, DocumentoNro); }
        public long IDDocumento { get; set; }
        public long DocumentoNro { get; set; }
        public string DocumentoSerie { get; set; }
        public string PromocionFinanciera { get; set; }
        public string Banco { get; set; }

        public double? DescuentoEstadoCuenta { get; set; }

        public double? DescuentoEnFactura { get; set; }

        public decimal? TopeReinetgro { get; set; }

        public double? PorcentajeAbosrcionPromo { get; set; }


        public double? PorcentajeAbosrcionPromoBanco
        {
            get
            {
                // Comparisons with a null discount are false, so with no discounts, or only zero
                // ones, the result is null; e.g. with PorcentajeAbosrcionPromo 30 the bank share
                // is 70, and with it unset, 100.
                if (DescuentoEnFactura > 0 || DescuentoEstadoCuenta > 0)
                    return 100 - (PorcentajeAbosrcionPromo ?? 0);
                else
                    return null;
            }
        }

        public decimal? InteresesTotalSinSigno { get; set; }
        public decimal? InteresesTotal { get => Signo(InteresesTotalSinSigno); }

        public decimal? InteresesBancoSinSigno { get; set; }
        public decimal? InteresesBanco { get => Signo(InteresesBancoSinSigno); }

        public decimal? InteresesEmpresaSinSigno { get; set; }
        public decimal? InteresesEmpresa { get => Signo(InteresesEmpresaSinSigno); }

        public decimal? InteresesCliente
        {
            get
            {
                // Missing parts count as zero: total 120, bank 20 and company 30 give 70 for the
                // customer; on a return all three are negative, giving -70. A zero result becomes
                // null.
                decimal value = (InteresesTotal ?? 0) - (InteresesBanco ?? 0) - (InteresesEmpresa ?? 0);

                if (value != Decimal.Zero)
                    return value;
                else
                    return null;
            }
        }

        public decimal? MontoDescuentoPromo
        {
            get
            {
                decimal value = (MontoDescuentoEstadoCta ?? 0) + (MontoDescuentoFactura ?? 0);

                if (value != Decimal.Zero)
                    return value;
                else
                    return null;
            }
        }

        public decimal? MontoAbsorcionPromoEmpresa
        {
            get
            {
                int cienP = 100; //Es el 100%
                // Lifted arithmetic: if MontoDescuentoPromo or the percentage is null the result
                // is null. E.g. a discount of 200 at 25 percent gives 50.
                decimal? absorcionEmpresa = ((MontoDescuentoPromo) * ((decimal?)PorcentajeAbosrcionPromo)) / cienP;

                if (absorcionEmpresa == 0)
                    return null;
                else
                    return absorcionEmpresa;
            }
        }

        public decimal? MontoAbsorcionPromoBanco
        {
            get
            {
                // Unlike the company share, a null percentage counts as 0 here, so the bank
                // absorbs the whole discount; 200 at 25 percent gives 150. Null when there is no
                // discount; zero also becomes null.
                decimal? absorcionBanco = (MontoDescuentoPromo) * (((decimal)100 - ((decimal?)PorcentajeAbosrcionPromo ?? 0)) / 100);

                if (absorcionBanco == 0)
                    return null;
                else
                    return absorcionBanco;
            }
        }

        public long? TarjetaCreditoIDDocDevIVAPromo { get; set; }

        public bool? TarjetaCreditoIvaPromoDevuelto
        {
            get
            {
                // Answers only when there is an account-statement discount and the company absorbs
                // part of it; then true means TarjetaCreditoIDDocDevIVAPromo is set.
                if (DescuentoEstadoCuenta != null && PorcentajeAbosrcionPromo > 0)
                    return TarjetaCreditoIDDocDevIVAPromo != null;

                return null;
            }
        }

        public long IDMoneda { get; set; }
        public long IDSucursal { get; set; }
        public long? IDTarjetaCredito { get; set; }
        public long IDFacturaMedioPago { get; set; }

        public decimal? MontoDescuentoFacturaSinSigno { get; set; }
        public decimal? MontoDescuentoFactura { get => Signo(MontoDescuentoFacturaSinSigno); }
        public decimal? MontoDescuentoEstadoCtaSinSigno { get; set; }
        public decimal? MontoDescuentoEstadoCta { get => Signo(MontoDescuentoEstadoCtaSinSigno); }

        public decimal VentaSinSigno { get; set; }

        public bool EsDevolucion { get; set; }

        /// <summary>
        /// Multiplying a null keeps it null; the sign is read at call time, so changing
        /// EsDevolucion flips every signed property.
        /// </summary>
        private decimal? Signo(decimal? value) => value * (EsDevolucion ? -1 : 1);

        public bool EsFactura { get; set; }
        public string StrEsFactura { get => EsFactura ? "FACTURA" : "RECIBO"; }

        public string ChequeNumero { get; set; }
        public string ChequeSerie { get; set; }
        public string ChequeTitular { get; set; }
        public DateTime? ChequeVencimiento { get; set; }
        public string ChequeBancoNombre { get; set; }
        public string ChequeDescripcion { get; set; }
        public long? IDBancoCheque { get; set; }
    }
}
