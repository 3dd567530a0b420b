/*
 * Wraps an invoice, an invoice installment or a receipt as one payment row. Each of the three
 * constructors fills a FacturaSelectionData and tags the row with TipoRegistro ("FACTURA",
 * "VENCIMIENTO" or "RECIBO"). The display properties, Debe/Haber and the amounts to pay then read
 * from that shared Data object, and the tag and Vencimiento choose between the variants.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Entities
{
    /// <summary>
    /// Every constructor assigns Data and most properties read it without a null check, so Data
    /// must not be replaced with null.
    /// </summary>
    public class PagoFacturaSelectionData
    {
        /// <summary>
        /// The first column shows the installment's year/month when one is set, and otherwise the
        /// document date. The pending amount is formatted with its sign and thousands grouping.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1} {2} {3} {4:#,#.##}",
                Vencimiento != null ? Vencimiento.AnoMesVencimiento : Data.FechaDocumento.ToShortDateString(),
                Data.SerieYNroInterno,
                this.FormaPagoMostrar,
                Data.MonedaSimbolo, Data.ImportePendienteConSigno);
        }

        public FacturaSelectionData Data { get; set; }
        public FacturaVencimientoSelectionData Vencimiento { get; set; }
        public decimal? Pagar { get; set; }
        public decimal ValorCotizacion { get; set; }
        public string TipoRegistro { get; set; }
        public decimal TotalFactura { get; set; }

        public decimal Debe
        {
            get
            {
                // The signed total is negated unless this is a cash-payment record, and only a
                // negative result counts as debit. For example, a total of 100 on a non-cash row
                // gives -100, so Debe is 100 and Haber is 0.
                var v = Data.TotalFinalIVAIncConSigno * (this.EsRegistroPagoContado ? 1 : -1 );
                return v < 0 ? Math.Abs(v): 0;                
            }
        }

        public decimal Haber
        {
            get
            {
                // Mirror of Debe: only a positive result counts as credit. A total of 100 on a
                // cash-payment row gives Haber 100 and Debe 0, and a zero total gives 0 on both
                // sides.
                var v = Data.TotalFinalIVAIncConSigno * (this.EsRegistroPagoContado ? 1 : -1);
                return v > 0 ? Math.Abs(v) : 0;
            }
        }

        public decimal Saldo { get; set; }        
        public string TipoDocMostrar
        {
            // Prefixes "Pago " to the document type name on cash-payment records.
            get { return (this.EsRegistroPagoContado? "Pago ":"")  + this.Data.TipoDocumentoNombre; }
        }

        public string FormaPagoMostrar
        {
            get
            {
                // Installment rows show "Cuota" plus the installment number in place of the
                // invoice's payment method.
                return Vencimiento == null ? this.Data.FormaPago : "Cuota " + Vencimiento.NroCuotaString;
            }
        }

        public string MonedaSimbolo
        {
            get
            {
                return this.Data.MonedaSimbolo;
            }
        }


        /// <summary>
        /// Keeps the given invoice object itself as Data, so later changes to Data affect the
        /// caller's object. The exchange rate starts at 1.
        /// </summary>
        public PagoFacturaSelectionData(FacturaSelectionData data, bool esRegistroPagoContado=false)
        {
            this.Data = data;
            this.ValorCotizacion = 1;
            this.TipoRegistro = "FACTURA";
            this.EsRegistroPagoContado = esRegistroPagoContado;
            this.TotalFactura = data.TotalFinalIVAIncl;
            this.Comentarios = data.Observaciones;
            
        }

        /// <summary>
        /// Builds a new invoice-shaped Data from the receipt so the shared display and amount
        /// properties work unchanged. The receipt's amount to assign becomes the pending amount.
        /// </summary>
        public PagoFacturaSelectionData(ReciboSelectionData r)
        {
            this.Data = new FacturaSelectionData();
            this.Data.ID = r.ID;
            this.Data.MonedaSimbolo = r.MonedaSimbolo;
            this.Data.Moneda = r.Moneda;
            this.Data.IDMoneda = r.IDMoneda;
            this.Data.SucursalNombre = r.SucursalNombre;
            this.Data.IDSucursal = r.IDSucursal;
            // Stores the opposite of the receipt's return flag.
            this.Data.TipoDocumentoEsDevolucion = !r.TipoDocumentoEsDevolucion;
            this.Data.TipoDocumentoNombre = r.TipoDocumentoNombre;
            this.Data.TotalFinalIVAIncl = r.MontoTotal;
            this.Data.ImportePendiente = r.MontoPendienteAsignar;
            this.Data.FechaDocumento = r.FechaDocumento;
            this.Data.SerieInterna = r.SerieInterna;
            this.Data.NumeroInterno = r.NumeroInterno;
            this.Data.AllMediosPago = new List<FacturaSelectionData.FacturaMedioPagoSelectionData>();
            this.Data.ClienteEmpresa = r.ClienteEmpresa;
            // Falls back to the supplier name when the receipt has no client name.
            this.Data.ClienteNombre = Commons.Utils.StringUtils.IsNullOrWhiteSpace(r.ClienteNombre) ? r.ProveedorNombre : r.ClienteNombre;
            this.Data.VendedorApellido = r.NombreUsuarioCobrador;
            this.Data.VendedorNombreUsuario = r.NombreUsuarioCobrador;
            this.Data.Direccion = r.Direccion;
            // Pre-printed form serie and number are copied only when the receipt has at least one
            // payment document.
            if (r.DocumentosPagos.Any())
            {
                this.Data.SeriePreImpresaFormVia1 = r.SeriePreImpresaFormVia1;
                this.Data.NumeroPreImpresoFormVia1 = r.NumeroPreImpresoFormVia1;
            }
            
            // Receipts carry no invoice total, and the RECIBO tag makes AnoMesVencimiento show "A
            // Cuenta" while no installment is set.
            this.TotalFactura = 0;
            this.TipoRegistro = "RECIBO";
            this.ValorCotizacion = 1;
            this.Comentarios = r.Observaciones;
        }

        /// <summary>
        /// Copies the invoice into a new Data but uses the installment's amount and pending
        /// balance. TotalFactura still keeps the whole invoice total, so a 300 invoice split into
        /// three installments of 100 shows 100 as the row total and 300 as TotalFactura.
        /// </summary>
        public PagoFacturaSelectionData(FacturaSelectionData data, FacturaVencimientoSelectionData venc)
        {
            this.Data = new FacturaSelectionData();
            this.Data.ID = data.ID;
            this.Data.IDCliente = data.IDCliente;
            this.Data.MonedaSimbolo = data.MonedaSimbolo;
            this.Data.Moneda = data.Moneda;
            this.Data.IDMoneda = data.IDMoneda;
            this.Data.SucursalNombre = data.SucursalNombre;
            this.Data.IDSucursal = data.IDSucursal;
            this.Data.TipoDocumentoEsDevolucion = data.TipoDocumentoEsDevolucion;
            this.Data.TipoDocumentoNombre = data.TipoDocumentoNombre;
            this.Data.TotalFinalIVAIncl = venc.Monto;
            this.Data.ImportePendiente = venc.ImportePendiente;
            this.Data.FechaDocumento = data.FechaDocumento;
            this.Data.SerieInterna = data.SerieInterna;
            this.Data.NumeroInterno = data.NumeroInterno;
            this.Data.ClienteEmpresa = data.ClienteEmpresa;
            this.Data.ClienteNombre = data.ClienteNombre;
            this.Data.ClienteNroDocumento = data.ClienteNroDocumento;
            this.Data.ClienteTipoDocIdentidad = data.ClienteTipoDocIdentidad;
            this.Data.ClienteTelefonos = data.ClienteTelefonos;
            this.Data.Direccion = data.Direccion;
            this.Data.SeriePreImpresaFormVia1 = data.SeriePreImpresaFormVia1;
            this.Data.NumeroPreImpresoFormVia1 = data.NumeroPreImpresoFormVia1;
            this.Data.IDCliente = data.IDCliente;
            this.Data.VendedorApellido = data.VendedorApellido;
            this.Data.VendedorNombreUsuario = data.VendedorNombreUsuario;
            this.TotalFactura = data.TotalFinalIVAIncl;
            this.Vencimiento = venc;
            this.ValorCotizacion = 1;
            this.TipoRegistro = "VENCIMIENTO";
            this.EsRegistroPagoContado = false;
            this.Comentarios = data.Observaciones;
        }
                
        /// <summary>
        /// Proposes paying the full signed pending amount.
        /// </summary>
        public void PagarPendiente()
        {
            this.Pagar = this.Data.ImportePendienteConSigno;
        }

        public decimal? ImporteAPagar
        {
            get
            {
                // Null stays null. Otherwise Pagar is scaled by the exchange rate, so 200 at rate
                // 1 gives 200.
                return this.Pagar == null ? (decimal?)null : this.Pagar * this.ValorCotizacion;
            }
        }

        public bool EsRegistroPagoContado { get; set; }

        public bool FacturaAtrasada
        {
            get
            {
                // Reports false when there is no Data.
                if (this.Data != null)
                    return this.Data.FacturaAtrasada;
                else
                    return false;
            }
        }

        public string Comentarios { get; set; }

        public string MesFactura
        {
            get
            {
                // Month name of the installment due date, or "" for rows without an installment.
                if (this.Vencimiento == null)
                    return "";
                else
                    return Commons.Utils.StringUtils.MonthName(Vencimiento.FechaVencimiento.Month);
            }
        }

        public string AnoMesVencimiento
        {
            get
            {
                // Receipts without an installment show "A Cuenta", other rows without one show "",
                // and installment rows show the installment's year/month.
                if (this.Vencimiento == null && this.TipoRegistro.Equals("RECIBO"))
                    return "A Cuenta";
                else if (this.Vencimiento == null)
                    return "";
                else
                {
                    return this.Vencimiento.AnoMesVencimiento;
                }
            }
        }
        
        
    }
}
