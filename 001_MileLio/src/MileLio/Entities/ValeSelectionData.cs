/*
 * Holds a voucher row for lists and printing, and implements IVale. CreateSelectionDataFromEntity
 * fills it from a Vale entity. It derives the used and cancelled flags from their dates, the
 * client surname only for retail clients, and the issuing document from the first linked sale
 * invoice, or else the first auto-generating one. Read-only properties then turn those flags and
 * dates into a status text and a voucher-type label, a tax total and the issuing document's
 * serial-and-number text.
 */
using MileLio.Commons.Interfaces;
using System;
using System.Linq;

namespace MileLio.Entities
{
    public class ValeSelectionData : EntitySelectionData<Vale>, IVale
    {
        public string VersionApp { get; set; }
        public string ClienteDocumento { get; set; }

        public string ClienteNombre { get; set; }

        public string ClienteApellido { get; set; }

        public decimal MontoIVAInc { get; set; }

        public decimal MontoSinIVA { get; set; }

        public DateTime? Vencimiento { get; set; }
        
        public DateTime? FechaUso { get; set; }
        
        public DateTime? FechaCancelacion { get; set; }
        
        public bool Utilizado { get; set; }
        
        public bool Cancelado { get; set; }
        
        public string Moneda { get; set; }
        public string MonedaSimbolo { get; set; }

        /// <summary>
        /// Checks are taken in order and the first match wins: used, then cancelled, then expired
        /// (due date before now), then an ID of 0, which gives an empty status. Otherwise the
        /// voucher is "Disponible". A voucher both used and cancelled shows as used, with the use
        /// date appended when known.
        /// </summary>
        public string Estado
        {
            get
            {
                if (Utilizado)
                    return "Utilizado" + (FechaUso.HasValue ? ":" + FechaUso.Value.ToString() : "");
                if (Cancelado)
                    return "Cancelado" + (FechaCancelacion.HasValue ? ":" + FechaCancelacion.Value.ToString() : "");
                if (Vencimiento.HasValue && Vencimiento.Value < DateTime.Now)
                    return "Vencido";
                if (Referencia == 0)
                    return "";

                return "Disponible";
            }
        }

        /// <summary>
        /// The voucher's reference number is simply its ID, which comes from the document ID when
        /// built from an entity.
        /// </summary>
        public long Referencia { get { return ID; } }

        public string TipoDocumentoNombre { get; set; }

        public string ClienteString{ get { return ClienteNombre + " " + ClienteApellido; } }

        public string Comentarios { get; set; }

        public string SucursalCodigo { get; set; }

        /// <summary>
        /// Tax is the gap between the tax-inclusive and net amounts, e.g. 122 - 100 = 22.
        /// </summary>
        public decimal TotalImpuestos { get { return MontoIVAInc - MontoSinIVA; } }

        public bool IsValeAutoGenerado { get; set; }

        public bool IsValeVendido { get; set; }

        public bool IsValeManual { get; set; }

        public string DocEmisionSerie { get; set; }

        public long DocEmisionNumero { get; set; }

        public string DocumentoEmision { get { 
                return Documento.GetSerieYNumero(this.DocEmisionSerie, this.DocEmisionNumero); 
            } }

        public string TipoVale
        {
            get
            {
                if (IsValeAutoGenerado)
                    return "Autogenerado";
                if (IsValeVendido)
                    return "Venta Valor";
                if (IsValeManual)
                    return "Generado Manual";
                return null;
            }
        }

        public string Dato4 { get; set; }

        public string CodigoGiftCard { get; set; }

        public string SucursalNombre { get; set; }
        public string EmpresaNombre { get; set; }
        public DateTime FechaDocumento { get; set; }
        public string SerieYNroInterno { get; set; }
        public string SerieYNroPreimpreso { get; set; }
        public bool EsReimpresion { get; set; }

        /// <summary>
        /// Copies the entity into a new row. Cancelado and Utilizado are true when their dates have
        /// values. The surname is filled only when the client is a ClienteRetail; otherwise it is
        /// "". The issuing series and number come from the first sale invoice if there is one,
        /// otherwise from the first auto-generating invoice, otherwise null and 0. The two type
        /// flags mirror whether those invoice collections are non-empty, and IsValeManual is left
        /// false.
        /// </summary>
        public override EntitySelectionData<Vale> CreateSelectionDataFromEntity(Vale entity)
        {
            return new ValeSelectionData()
            {
                ID = entity.IDDocumento,
                TipoDocumentoNombre = entity.TipoDocumento.Nombre,
                VersionApp = entity.VersionApp,
                Cancelado = entity.FechaCancelacion != null,
                ClienteApellido = entity.Cliente is ClienteRetail ? (entity.Cliente as ClienteRetail).Apellido : "",
                ClienteNombre = entity.Cliente.Nombre,
                FechaCancelacion = entity.FechaCancelacion,
                FechaUso = entity.FechaUso,
                MontoIVAInc = entity.MontoIVAInc,
                MontoSinIVA = entity.MontoSinIVA,
                Utilizado = entity.FechaUso.HasValue,
                Vencimiento = entity.Vencimiento,
                Moneda = entity.Moneda.Nombre,
                CodigoGiftCard = entity.CodigoGiftCard,
                MonedaSimbolo = entity.Moneda.Simbolo,
                DocEmisionSerie = entity.FacturasVendido.Any() ? entity.FacturasVendido.FirstOrDefault().SerieInterna : (entity.FacturasAutoGenerado.Any() ? entity.FacturasAutoGenerado.FirstOrDefault().SerieInterna : null),
                DocEmisionNumero = entity.FacturasVendido.Any() ? entity.FacturasVendido.FirstOrDefault().NumeroInterno : (entity.FacturasAutoGenerado.Any() ? entity.FacturasAutoGenerado.FirstOrDefault().NumeroInterno : 0),
                IsValeAutoGenerado = entity.FacturasAutoGenerado.Any(),
                IsValeVendido = entity.FacturasVendido.Any()
            };
        }
    }
}
