/*
 * Get-only contract for a sales document, apart from three settable members: IDVendedor,
 * IntervencionInterfaz and CotizacionUSD. It carries client, branch, company, cashier, seller,
 * currency and document-type data, the totals, and voucher and loyalty-card details. Its child
 * data comes as three lists typed by the line, payment-means and payment-term interfaces of this
 * namespace. IImpuesto.CalcluarImpuesto, IFirmadorElectronico.GetSiguienteNumeroCFE and
 * IShopping.ReportarVenta each take an IFactura, so all three read the same view of a document.
 */
using System;
using System.Collections.Generic;

namespace MileLio.Commons.Interfaces
{
    public interface IFactura
    {
        long Referencia { get; }
        
        /// <summary>
        /// Exposed as a mutable List rather than a read-only type, so a caller holding the returned
        /// list can add or remove items in it.
        /// </summary>
        List<IFacturaLinea> LineasReales { get; }
        
        /// <summary>
        /// Entries are typed by IFacturaMedioPago. An entry that also implements
        /// IFacturaMedioPagoTC holds the extra card fields, which a caller reaches only through a
        /// type test or cast.
        /// </summary>
        List<IFacturaMedioPago> IFacturaMediosPagoSinVales { get; }
        
        List<IFacturaTerminoPago> IFacturaTerminosPagos { get; }

        string Direccion { get; }
        
        string ClienteString { get; }
        
        string ClienteDireccion { get; }

        string ClienteNroDocumento { get; }

        string ClienteTipoDocIdentidad { get; }

        /// <summary>
        /// Nullable, unlike the other IDs in this contract, so a caller must handle a document that
        /// has no client ID.
        /// </summary>
        long? IDCliente { get; }

        string NumRegImpositivo { get; }                

        string Mensaje { get; }

        string Observaciones { get; }

        string SucursalNombre { get; }

        string EmpresaNombre { get; }

        string NroRegImpositivoSucursal { get; }

        string SucursalDireccion { get; }

        string SucursalTelefonos { get; }

        string SucursalNroRegistroImpositivo { get; }

        string SucursalCodigoValidacionTC { get; }

        DateTime FechaDocumento { get; }

        string TipoDocumentoNombre { get; }

        bool TipoDocumentoEsDevolucion { get; }

        Commons.Utils.ModoTipoDocumento TipoDocumentoModo { get; }

        bool TipoDocumentoEsManual { get; }        

        Commons.Utils.CondicionIVA TipoDocumentoCondicionIVA { get; }
        
        Commons.Utils.CondicionIVA ClienteCondicionIVA { get; }

        string SerieInterna { get; }

        long NumeroInterno { get; }

        string SerieYNroInterno { get; }

        string SerieYNroPreimpreso { get; }

        long CajeroNumero { get; }

        string CajeroNombre { get; }

        long IDVendedor { get; set; }

        long VendedorNumero { get; }

        string VendedorNombreUsuario { get; }

        int POSNumero { get; }

        /// <summary>
        /// Discount percentages here are double, while the money totals below are decimal. C# has
        /// no implicit conversion between the two, so combining them needs an explicit cast.
        /// </summary>
        double Descuento { get; }

        double DescuentoTotalPorcentaje { get; }

        double DescuentoTotalPorcentajeSinConsiderarVales { get; }

        string MonedaCodigo { get; }

        string MonedaNombre { get; }

        string MonedaSimbolo { get; }

        string FormaPago { get; }

        decimal Monto { get; }

        decimal Redondeo { get; }

        decimal TotalNeto { get; }

        decimal TotalDescuentos { get; }

        decimal TotalImpuestos { get; }

        decimal TotalFinalIVAIncl { get; }

        decimal Recargo { get; }

        decimal ValorCotizacion { get; }
        
        bool EsReimpresion { get; }

        /// <summary>
        /// Each voucher group is a bool flag plus a nullable ID and amount details. The contract
        /// does not tie the flag to the ID being non-null, so check both before reading the
        /// details.
        /// </summary>
        bool HasValeAutoGenerado { get; }
        long? ValeAutogeneradoID { get; }
        string ValeAutogeneradoSimboloMoneda { get; }
        decimal ValeAutogeneradoMonto { get; }

        bool HasValeVendido { get; }
        long? ValeVendidoID { get; }
        string ValeVendidoSimboloMoneda { get; }
        decimal ValeVendidoMonto { get; }
        string ValeVendidoComentarios { get; }
                
        bool HasMedioPagoVale { get; }

        bool HasTarjetaFidelizacion { get; }
        string TarjetaFidelizacionNombre { get; }
        decimal TarjetaFidelizacionPuntos { get; }
        
        string NroFacturaAnulacion { get; }

        long ImpuestoEmpresaID { get; }
        double ImpuestoEmpresaTasa { get; }

        /// <summary>
        /// Both totals are keyed by a decimal tax percentage. ImpuestoEmpresaTasa is a double, so
        /// passing the company rate here needs an explicit conversion.
        /// </summary>
        decimal GetTotalIVA(decimal ptajeImpuesto);        
        decimal GetTotalMontoGravado(decimal ptajeImpuesto);
        decimal GetTotalInteresesPlanesPago();


        string SucursalVentaNombre { get; }

        long? IDSucursalVenta { get; }

        string CanalVentaNombre { get; }

        string IntervencionInterfaz { get; set; }

        decimal? CotizacionUSD { get; set; }

    }
}
