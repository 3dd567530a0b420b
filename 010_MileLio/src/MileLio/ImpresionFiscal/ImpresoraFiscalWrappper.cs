/*
 * Defines the abstract contract that every fiscal-printer wrapper implements, covering fiscal
 * documents, non-fiscal documents, status queries, reports and closings. It holds no state and no
 * logic, so all behavior comes from subclasses such as the SMH250Wrapper and H715Wrapper instances
 * the factory returns. Parameter types come from HasarImpresoraFiscalRG3561 and Hasar_Funcs
 * enumerations.
 */
using System;
using System.Collections.Generic;
using FiscalNET;
using hfl.argentina;

namespace MileLio.ImpresionFiscal
{
    public abstract class ImpresoraFiscalWrappper : IDisposable
    {
        public abstract void CancelarDocumentoAbierto();

        /// <summary>
        /// Both arguments are accepted but not stored, so any connection state must live in the
        /// subclass.
        /// </summary>
        public ImpresoraFiscalWrappper(string direccionIP, string printerPuerto)
        {

        }

        /// <summary>
        /// Abstract, so each subclass decides what it releases; whoever receives an instance from
        /// the factory owns it.
        /// </summary>
        public abstract void Dispose();

        public abstract void InicializarTrailer();

        public abstract void SetTrailer(List<string> footer);

        public abstract void CargarDatosCliente(string RazonSocial, string NumeroDocumento, HasarImpresoraFiscalRG3561.TiposDeResponsabilidadesCliente ResponsabilidadIVA, HasarImpresoraFiscalRG3561.TiposDeDocumentoCliente TipoDocumento, string Domicilio);
        public abstract void AbrirDocumento(HasarImpresoraFiscalRG3561.TiposComprobante tipoComprobante);

        public abstract void CargarNroFacturaOriginal(string serieNro);
     
        public abstract void ImprimirTextoFiscal(Hasar_Funcs.AtributosDeTexto atributoTextoParaItems,string texto);
    
        public abstract void ImprimirItem(string Descripcion, double Cantidad, double PrecioUnitario, double AlicuotaIVA, HasarImpresoraFiscalRG3561.ModosDeMonto OperacionMonto, HasarImpresoraFiscalRG3561.ModosDePrecio ModoBaseTotal, string CodigoProducto);

        public abstract void ImprimirDescuentoItem(string Descripcion, double monto, HasarImpresoraFiscalRG3561.ModosDePrecio modosDePrecio);

        public abstract void ImprimirBonificacionRecargosEnvases(string Descripcion, double Monto, double alicuotaIVA,
            HasarImpresoraFiscalRG3561.ModosDePrecio modosDePrecio, string codigoInterno, HasarImpresoraFiscalRG3561.TiposDeOperacionesGlobalesIVA tiposDeOperacionesGlobalesIVA);
        
        public abstract void ImpimirDtoGeneralAjuste(string Descripcion, double Monto, HasarImpresoraFiscalRG3561.ModosDePrecio modosDePrecio);

        /// <summary>
        /// Read-only and abstract, so each printer model supplies its own count.
        /// </summary>
        public abstract int MAX_TOTAL_TENDER_LINES { get;}

        public abstract void ImprimirPago(string descripcion, double monto, HasarImpresoraFiscalRG3561.ModosDePago modosDePago);

   
        public abstract void CerrarDocumento(HasarImpresoraFiscalRG3561.TiposComprobante tipoComprobante);

        /// <summary>
        /// Item1 is a flag and Item2 the status response; their exact meaning is fixed by each
        /// implementation.
        /// </summary>
        public abstract Tuple<bool, Hasar.StatusResponse> StatusRequest();
        
        public abstract void AbrirDocumentoNoFiscal(HasarImpresoraFiscalRG3561.TiposComprobante tipoComprobante);
  
        public abstract void ImprimirTextoNoFiscal(string texto, Hasar_Funcs.AtributosDeTexto tipoTexto);
 
        public abstract void CerrarDocumentoNoFiscal();

        /// <summary>
        /// Members from here on are internal, reachable only within this assembly, unlike the
        /// public printing members above.
        /// </summary>
        internal abstract void RealizarCierre(HasarImpresoraFiscalRG3561.TipoReporte tipoReporte);

        internal abstract Hasar.InitDataResponse GetInitData();

        internal abstract string GetPrinterVersion();

        /// <summary>
        /// Nullable, so an implementation can return null rather than a date.
        /// </summary>
        internal abstract DateTime? GetDateTime();
        
        internal abstract void ReportarZetasPorFecha(DateTime desde, DateTime hasta, bool datosGlobales);
        
        /// <summary>
        /// Z numbers are typed short, which caps the requestable range at 32767.
        /// </summary>
        internal abstract void ReportarZetasPorNumero(short zInicial, short zFinal, bool datosGlobales);
       
        internal abstract void ImprimirUltimoDocumento();

        /// <summary>
        /// Nullable, letting a model return null rather than a capacity.
        /// </summary>
        internal abstract int? GetCierresZDisponibles_HistoryCapacity();

        internal abstract void ConfigureForNotSelfPrint();

        internal abstract bool EsImpresora2G();

        internal abstract void CargarCodigoBarras(string codigo);
    }
}
