/*
 * Adapts a purchase invoice to the IFactura contract by mapping each member onto its own fields or
 * related entities, mostly through getters that recompute on every read. Issuer data stands in for
 * customer data: Direccion, NumRegImpositivo and ClienteDireccion all come from the Emisor fields,
 * and ClienteString falls back to EmisorEmpresa. The two tax totals split each line's tax-included
 * TotalLinea by rate and then apply the invoice-wide discount PtajeTotalDto.
 */
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Miembros de IFactura de la factura de compra. Lo que la compra no registra (vendedor,
    /// vales, fidelización, canal y sucursal de venta) queda vacío.
    /// </summary>
    public partial class FacturaCompra
    {
        public long Referencia { get { return this.ID; } }
        /// <summary>
        /// A new empty list is built on every read, so items added to the returned list are not
        /// kept.
        /// </summary>
        public List<IFacturaTerminoPago> IFacturaTerminosPagos { get { return new List<IFacturaTerminoPago>(); } }
        public string Direccion { get { return this.EmisorDireccion; } }
        public string NumRegImpositivo { get { return this.EmisorNumRegImpositivo; } }
        public string Mensaje { get { return this.Observaciones; } }
        /// <summary>
        /// Uses the linked Cliente's full name when there is one, otherwise the issuing company's
        /// name.
        /// </summary>
        public string ClienteString { get { return this.Cliente != null ? this.Cliente.FullNombre : this.EmisorEmpresa; } }
        public string ClienteDireccion { get { return this.Direccion; } }
        public string ClienteNroDocumento { get { return this.ClienteRetail != null ? this.ClienteRetail.DocumentoIdentidad : null; } }
        /// <summary>
        /// Without a ClienteRetail the reported condition is Exento.
        /// </summary>
        public CondicionIVA ClienteCondicionIVA { get { return this.ClienteRetail != null ? this.ClienteRetail.CondicionIVA : CondicionIVA.Exento; } }
        public string SucursalNombre { get { return this.Sucursal.Nombre; } }
        public string EmpresaNombre { get { return this.Empresa.Nombre; } }
        public string NroRegImpositivoSucursal { get { return this.Empresa.NroRegImpositivo; } }
        /// <summary>
        /// A missing Sucursal yields an empty string rather than null.
        /// </summary>
        public string SucursalDireccion { get { return this.Sucursal == null ? "" : this.Sucursal.Direccion.ToStringOrEmpty(); } }
        public string SucursalTelefonos { get { return this.Sucursal == null ? "" : this.Sucursal.Telefonos; } }
        public string SucursalNroRegistroImpositivo { get { return this.Empresa == null ? "" : this.Empresa.NroRegImpositivo; } }
        public string SucursalCodigoValidacionTC { get { return this.Sucursal.CodigoValidacionTC; } }
        public string TipoDocumentoNombre { get { return this.TipoDocumento == null ? null : this.TipoDocumento.Nombre; } }
        public ModoTipoDocumento TipoDocumentoModo { get { return this.TipoDocumento == null ? ModoTipoDocumento.Normal : this.TipoDocumento.Modo; } }
        public bool TipoDocumentoEsManual { get { return this.TipoDocumento == null ? false : this.TipoDocumento.Manual; } }
        public CondicionIVA TipoDocumentoCondicionIVA { get { return this.TipoDocumento != null ? this.TipoDocumento.CondicionIVA : CondicionIVA.Exento; } }
        /// <summary>
        /// Takes the preprinted series and number from the first entry of Formularios, or null when
        /// there are none.
        /// </summary>
        public string SerieYNroPreimpreso { get { return this.Formularios.Any() ? this.Formularios.First().SerieYNroPreimpreso : null; } }
        /// <summary>
        /// Both the cashier number and name need Cajero and its Empleado; otherwise they give 0 or
        /// null.
        /// </summary>
        public long CajeroNumero { get { return Cajero != null && Cajero.Empleado != null ? Cajero.Empleado.NumeroEmpleado : 0; } }
        public string CajeroNombre { get { return Cajero != null && Cajero.Empleado != null ? Cajero.Empleado.FullNombre : null; } }
        public long IDVendedor { get; set; }
        public long VendedorNumero { get { return 0; } }
        public string VendedorNombreUsuario { get { return null; } }
        public int POSNumero { get { return this.POS == null ? 0 : this.POS.Numero; } }
        public double Descuento { get { return this.PtajeTotalDto; } }
        /// <summary>
        /// Explicit implementation, reachable only through an IFactura reference; it returns the
        /// same value as Descuento.
        /// </summary>
        double IFactura.DescuentoTotalPorcentaje { get { return this.PtajeTotalDto; } }
        public double DescuentoTotalPorcentajeSinConsiderarVales { get { return this.PtajeTotalDto; } }
        /// <summary>
        /// Joins each payment method's ToString with a comma and a space, so two methods give "A,
        /// B"; with no methods the result is an empty string.
        /// </summary>
        public string FormaPago { get { return string.Join(", ", MediosPago.Select(x => x.ToString())); } }
        /// <summary>
        /// Net of tax, for example a total of 121 with 21 of taxes gives 100.
        /// </summary>
        public decimal TotalNeto { get { return this.TotalFinalIvaIncl - this.TotalImpuestos; } }
        public bool HasValeAutoGenerado { get { return false; } }
        public long? ValeAutogeneradoID { get { return null; } }
        public string ValeAutogeneradoSimboloMoneda { get { return null; } }
        public decimal ValeAutogeneradoMonto { get { return 0; } }
        public bool HasValeVendido { get { return false; } }
        public long? ValeVendidoID { get { return null; } }
        public string ValeVendidoSimboloMoneda { get { return null; } }
        public decimal ValeVendidoMonto { get { return 0; } }
        public string ValeVendidoComentarios { get { return null; } }
        public bool HasMedioPagoVale { get { return false; } }
        public bool HasTarjetaFidelizacion { get { return false; } }
        public string TarjetaFidelizacionNombre { get { return null; } }
        public decimal TarjetaFidelizacionPuntos { get { return 0; } }
        /// <summary>
        /// Null when there is no annulment number; otherwise the series and the number are joined
        /// with no separator.
        /// </summary>
        public string NroFacturaAnulacion { get { return this.FacturaAnulacionNumero == null ? null : this.FacturaAnulacionSerie + this.FacturaAnulacionNumero; } }
        public long ImpuestoEmpresaID { get { return this.Empresa != null ? this.Empresa.IDImpuestoIVA : 0; } }
        /// <summary>
        /// Gives 0.0 when either Empresa or its ImpuestoIVA is missing.
        /// </summary>
        public double ImpuestoEmpresaTasa { get { return this.Empresa != null && this.Empresa.ImpuestoIVA != null ? this.Empresa.ImpuestoIVA.Tasa : 0.0; } }
        /// <summary>
        /// Extracts the tax part of each tax-included TotalLinea whose rate equals the argument
        /// exactly, then scales by the invoice discount. Example: one line of 121 at 21 gives
        /// 121*21/121 = 21; with PtajeTotalDto 10 the result is 21*0.9 = 18.9.
        /// </summary>
        public decimal GetTotalIVA(decimal ptajeImpuesto) { return Lineas.Where(x => x.Impuesto == ptajeImpuesto).SumIfAny(x => x.TotalLinea * x.Impuesto / (100 + x.Impuesto)) * (1 - (decimal)PtajeTotalDto / 100); }
        /// <summary>
        /// Same filter and discount as GetTotalIVA but keeps the taxable base: 121*100/121 = 100,
        /// times 0.9 = 90. For one rate the two results add up to the discounted line total, here
        /// 18.9 + 90 = 108.9.
        /// </summary>
        public decimal GetTotalMontoGravado(decimal ptajeImpuesto) { return Lineas.Where(x => x.Impuesto == ptajeImpuesto).SumIfAny(x => x.TotalLinea * 100 / (100 + x.Impuesto)) * (1 - (decimal)PtajeTotalDto / 100); }
        public decimal GetTotalInteresesPlanesPago() { return 0; }
        public string SucursalVentaNombre { get { return null; } }
        public long? IDSucursalVenta { get { return null; } }
        public string CanalVentaNombre { get { return ""; } }
        public string IntervencionInterfaz { get; set; }
    }
}
