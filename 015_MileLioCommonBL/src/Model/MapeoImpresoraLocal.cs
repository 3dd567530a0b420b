/*
 * Describes which printer serves a document type: system name, model, serial number, IP address
 * and port, plus an optional printable implementation and report layout. Reserved negative
 * IDTipoDocumento values mark special printers; the Is... properties and
 * IsImpresoraEspecialIDTipoDoc recognize them, and GetImpresoraEspecialDescripcion names them.
 * GetParamsImpresora hands the connection fields on as a ParametrosAccesoImpresora.
 */
using System;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;

namespace MileLio.Common.BL.Model
{
    public class MapeoImpresoraLocal
    {
        /// <summary>
        /// Special printer IDs sit at multiples of -1000. A new one must be added to
        /// IsImpresoraEspecialIDTipoDoc and GetImpresoraEspecialDescripcion to be recognized and
        /// named.
        /// </summary>
        public const long ID_IMPRESORA_TICKET_CAMBIO = -1000;
        public const long ID_IMPRESORA_VOUCHER_TC = -2000;
        public const long ID_IMPRESORA_ETIQUETAS = -3000;
        public const long ID_IMPRESORA_PRESTAMOS = -4000;

        public const long ID_IMPRESORA_ETIQUETA_BULTOS = -5000;
        public const string NOMBRE_IMPRESORA_FISCAL = "Impresora Fiscal";

        public long IDTipoDocumento { get; set; }
        public long? IDImpresoraVirtual { get; set; }
        public string NombreImpresoraSistema { get; set; }
        public string ModeloImpresora { get; set; }
        public string NumeroSerieImpresora { get; set; }
        public string DireccionIPImpresora { get; set; }
        public string PuertoImpresora { get; set; }
        public string ImprimibleOpciones { get; set; }
        public long? ImplImprimible { get; set; }
        public long? IDReporteLayout { get; set; }        

        /// <summary>
        /// True whenever ImplImprimible has a value. It can be true together with
        /// IsImpresionReporte, and this class sets no precedence between the two.
        /// </summary>
        public bool IsImpresionCustomizada { get { return ImplImprimible.HasValue; } }
        public bool IsImpresionReporte { get { return this.IDReporteLayout.HasValue; } }
        public bool IsImpresoraEspecial { get { return IsImpresoraEspecialIDTipoDoc(this.IDTipoDocumento); } }
        public bool IsImpresoraTicketCambio { get { return this.IDTipoDocumento == ID_IMPRESORA_TICKET_CAMBIO; } }
        public bool IsImpresoraVoucherTC { get { return this.IDTipoDocumento == ID_IMPRESORA_VOUCHER_TC; } }
        public bool IsImpresoraEtiquetas { get { return this.IDTipoDocumento == ID_IMPRESORA_ETIQUETAS; } }

		public bool IsImpresoraPrestamos { get { return this.IDTipoDocumento == ID_IMPRESORA_PRESTAMOS; } }
		public bool IsImpresoraEtiquetaBultos { get { return this.IDTipoDocumento == ID_IMPRESORA_ETIQUETA_BULTOS; } }

		/// <summary>
		/// Leaves IDTipoDocumento at 0, which is not a special printer ID, and every string and
		/// nullable property null.
		/// </summary>
		public MapeoImpresoraLocal()
        {
        }
        public MapeoImpresoraLocal(
            long idTipoDoc, long? idImpresora,
            string impresoraSistema, 
            string modelo, 
            string numeroSerie, 
            string direccionIP, 
            string puerto, 
            string imprimiblesOpciones, 
            long? implImprimible,
            long? idReporteLayout)
	    {
            this.IDTipoDocumento = idTipoDoc;
            IDImpresoraVirtual = idImpresora;
            NombreImpresoraSistema = impresoraSistema;
            ModeloImpresora = modelo;
            NumeroSerieImpresora = numeroSerie;
            DireccionIPImpresora = direccionIP;
            PuertoImpresora = puerto;
            ImprimibleOpciones = imprimiblesOpciones;
            ImplImprimible = implImprimible;
            IDReporteLayout = idReporteLayout;
	    }

        /// <summary>
        /// True for exactly the five reserved constants; any other value, including 0, gives false.
        /// </summary>
        public static bool IsImpresoraEspecialIDTipoDoc(long IDTipoDocumento)
        {
            if (IDTipoDocumento == ID_IMPRESORA_TICKET_CAMBIO ||
                IDTipoDocumento == ID_IMPRESORA_VOUCHER_TC ||
                IDTipoDocumento == ID_IMPRESORA_ETIQUETAS ||
                IDTipoDocumento == ID_IMPRESORA_ETIQUETA_BULTOS ||
				IDTipoDocumento == ID_IMPRESORA_PRESTAMOS                
				)
                return true;
            return false;
        }

        /// <summary>
        /// Builds a new object on each call carrying only the five connection fields; document
        /// type, virtual printer, options, implementation and layout are not passed on.
        /// </summary>
        public ParametrosAccesoImpresora GetParamsImpresora()
        {
            return new ParametrosAccesoImpresora() 
            { 
                PinrterIP = this.DireccionIPImpresora, 
                PrinterModelo = this.ModeloImpresora, 
                PrinterNroSerie = this.NumeroSerieImpresora, 
                PrinterPuerto = this.PuertoImpresora,
                PrinterName = this.NombreImpresoraSistema
            };
        }

        /// <summary>
        /// Example: -2000 gives "VOUCHER_TC", while an unknown value such as 42 gives "ID:42 NO
        /// DEFINIDO" instead of throwing. The bultos label uses a space, unlike the others.
        /// </summary>
        public static string GetImpresoraEspecialDescripcion(long idImpresoraEspecial)
        {
            switch (idImpresoraEspecial)
            { 
                case ID_IMPRESORA_TICKET_CAMBIO:
                    return "TICKET_CAMBIO";
                case ID_IMPRESORA_VOUCHER_TC:
                    return "VOUCHER_TC";
                case ID_IMPRESORA_ETIQUETAS:
                    return "ETIQUETAS";
                case ID_IMPRESORA_PRESTAMOS:
					return "PRESTAMOS";
                case ID_IMPRESORA_ETIQUETA_BULTOS:
					return "ETIQUETA BULTOS";
				default:
                    return String.Format("ID:{0} NO DEFINIDO", idImpresoraEspecial);
            }
        }
    }
}
