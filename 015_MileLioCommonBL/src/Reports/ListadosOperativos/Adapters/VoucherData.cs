/*
 * The constructor copies selected fields of an invoice and one of its card payments into flat,
 * settable properties. After construction the object keeps its own values and never reads the two
 * sources again.
 */
using System;
using MileLio.Commons.Interfaces;

namespace MileLio.Reports.ListadosOperativos.Adapters
{
    /// <summary>
    /// What a card-payment voucher prints: the invoice and the card payment.
    /// </summary>
    public class VoucherData
    {
        /// <summary>
        /// Both arguments are read immediately, so neither may be null.
        /// </summary>
        public VoucherData(IFactura factura, IFacturaMedioPagoTC medioPagoTC)
        {
            Empresa = factura.EmpresaNombre;
            Sucursal = factura.SucursalNombre;
            Fecha = factura.FechaDocumento;
            // Joins the document type name, internal series and internal number with single
            // spaces; for example, type "Factura", series "A" and number 15 give "Factura A 15".
            Documento = factura.TipoDocumentoNombre + " " + factura.SerieInterna + " " + factura.NumeroInterno;
            TarjetaNombre = medioPagoTC.TarjetaCreditoNombre;
            NumeroTarjeta = medioPagoTC.NroTarjetaCredito;
            Autorizacion = medioPagoTC.NroAutorizacion;
            Cuotas = medioPagoTC.TarjetaCreditoCuotas;
            MonedaSimbolo = medioPagoTC.MonedaSimbolo;
            Importe = medioPagoTC.Monto;
        }

        public string Empresa { get; set; }
        public string Sucursal { get; set; }
        public DateTime Fecha { get; set; }
        public string Documento { get; set; }
        public string TarjetaNombre { get; set; }
        public string NumeroTarjeta { get; set; }
        public string Autorizacion { get; set; }
        public int Cuotas { get; set; }
        public string MonedaSimbolo { get; set; }
        public decimal Importe { get; set; }
    }
}
