/*
 * Holds cash-count rows for list screens: an ArqueoCajaSelectionData header with a collection of
 * ArqueoCajaValorSelectionData lines, one per payment medium and currency. The stored properties
 * are set from outside. The derived properties are computed on each read: the serial-and-number
 * text, whether the count has reached accounting, the display order of the value lines, and the
 * opening date, which depends on the count type.
 */
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Entities
{
    public class ArqueoCajaSelectionData : EntitySelectionData<ArqueoCaja>
    {
        public string NombreSucursal { get; set; }

        public string NombreCaja { get; set; }

        public long IDCaja { get; set; }

        public long IDSucursal { get; set; }

        public DateTime Fecha { get; set; }
        
        public TipoArqueo TipoArqueo { get; set; }
        
        public EstadoAuditoria EstadoAuditoria { get; set; }

        public string NombreUsuario { get; set; }

        public decimal MontoDiferencia { get; set; }
        
        public DateTime? FechaEntrega { get; set; }

        public string ComentariosEntrega { get; set; }
       
        public string ComentariosAuditoria { get; set; }

        public string Comentarios { get; set; }

        public long? IDAperturaCaja { get; set; }

        public decimal? TotalVentasML { get; set; }

        public DateTime? FechaPasajeContabilidad { get; set; }

        public string SerieInterna { get; set; }

        public long? NumeroInterno { get; set; }

        /// <summary>
        /// Formatting is left to Documento.GetSerieYNumero, so this text follows whatever that
        /// helper does with a null number or series.
        /// </summary>
        public string SerieYNroInterno { get { return Documento.GetSerieYNumero(this.SerieInterna, this.NumeroInterno); } }

        public IEnumerable<ArqueoCajaValorSelectionData> Valores { get; set; }

        /// <summary>
        /// Builds a new list on every read: credit-card lines first, in their incoming order, then
        /// all other lines sorted by Nombre. For example, lines Visa(card), Pesos, Dolares come out
        /// as Visa, Dolares, Pesos.
        /// </summary>
        public List<ArqueoCajaValorSelectionData> ValoresOrdenados 
        { 
            get 
            {
                if (Valores == null)
                    return null;

                var tarjetasCredito = Valores.Where(x => x.TipoMedioPagoTipo == TipoMPago.TarjetaCredito);

                var otros = from v in Valores.Where(x => !(x.TipoMedioPagoTipo == TipoMPago.TarjetaCredito))
                            orderby v.Nombre
                            select v;

                var list = new List<ArqueoCajaValorSelectionData>();
                list.AddRange(tarjetasCredito);
                list.AddRange(otros);

                return list;
            } 
        }

        /// <summary>
        /// True as soon as FechaPasajeContabilidad holds any value; the date itself is not checked.
        /// </summary>
        public bool PasadoContabilidad { get { return this.FechaPasajeContabilidad != null; } }

        private DateTime? _FechaApertura;
        /// <summary>
        /// For a ControlPeriodico count the getter returns Fecha and ignores the stored value. The
        /// setter always writes the backing field, so a value set on such a row is only seen if
        /// TipoArqueo later changes.
        /// </summary>
        public DateTime? FechaApertura { get 
        {
            return TipoArqueo == TipoArqueo.ControlPeriodico ? Fecha : _FechaApertura;
        } 
        set { _FechaApertura = value; } }
    }

    public class ArqueoCajaValorSelectionData : EntitySelectionData<ArqueoValorCaja>
    {
        public TipoValorArqueo TipoValorArqueo { get; set; }
        
        public string TipoMedioPago { get; set; }
        
        /// <summary>
        /// The enum kind of the payment medium; ValoresOrdenados uses this to move TarjetaCredito
        /// lines to the top, while TipoMedioPago is only its display text.
        /// </summary>
        public TipoMPago TipoMedioPagoTipo { get; set; }
        
        public string Moneda { get; set; }
        
        public decimal MontoTeorico { get; set; }
        
        public decimal MontoReal { get; set; }

        public string Nombre { get; set; }
    }
}
