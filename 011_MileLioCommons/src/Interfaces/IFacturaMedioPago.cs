/*
 * Get-only contracts for one payment entry of an IFactura. The base interface covers the payment
 * type, description, amount, currency, card number, authorization, lot, ticket, instalments and
 * exchange rate. IFacturaMedioPagoTC extends it with card name, terminal, merchant, expiry, refund
 * and account fields. IFactura.IFacturaMediosPagoSinVales types its entries by the base interface,
 * so a caller reaches the card fields only by testing for the subtype.
 */
using MileLio.Commons.Utils;
using System;

namespace MileLio.Commons.Interfaces
{
    public interface IFacturaMedioPago
    {
        bool EsTarjetaCredito { get; }
        bool EsTarjetaFidelizacion { get; }

        string TipoMedioPagoDesc { get; }
        string TipoMedioPagoCodigo { get; }

        string Descripcion { get; }
        decimal Monto { get; }

        string MonedaCodigo { get; }
        string MonedaSimbolo { get; }

        string NroTarjetaCredito { get; }
        string TarjetaCreditoCodigo { get; }
        /// <summary>
        /// Nullable bools here and in the subtype have a third state, null, beside true and false.
        /// Test HasValue or compare with true explicitly instead of reading the value directly.
        /// </summary>
        bool? TarjetaCreditoAutorizacionExterna { get; }
        string NroAutorizacion { get; }
        string Lote { get; }
        string NroDocumentoIdentidadCliente { get; }
        string TitularTarjeta { get; }
        string NumeroTicket { get; }

        int TarjetaCreditoCuotas { get; }

        bool TarjetaCreditoEsDebito { get; }

        TipoMPago TipoMPago { get; }

        decimal ValorCotizacion { get; }

        DateTime FechaCreacion { get; }
    }

    public interface IFacturaMedioPagoTC : IFacturaMedioPago
    {
        string TarjetaCreditoNombre { get; }
        bool? TarjetaCreditoLecturaManual { get; }
        bool? TarjetaCreditoAutorizacionManual { get; }
        string TarjetaCreditoVencimiento { get; }
        TipoTarjeta TarjetaCreditoTipoTarjeta { get; }
        bool? TarjetaCreditoEsDevolucion { get; }

        string TarjetaCreditoIDTerminal { get; }
        string TarjetaCreditoCodComercio { get; }
        string TarjetaCreditoDocTransact { get; }
        decimal? TarjetaCreditoMontoReintegroImp { get; }
        string TarjetaCreditoTextoReintegroImp { get; }
        string TarjetaCreditoDevIVATexto { get; }
        string TarjetaCreditoTipoCuenta { get; }
        string TarjetaCreditoNroDGI { get; }
    }
}
