/*
 * Describes one stock movement row: when it happened, how much moved, where in the warehouse,
 * which document, order, deposit and branch, and which SKU. Most product fields read through the
 * attached SKUEmpresa and return null (or false, for EsSaldoSKU) while it is unset. Ubicacion,
 * Documento and NumerosSerieLote rebuild display strings from the stored parts each time they are
 * read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    public class MovimientoStockSelectionData : EntitySelectionData<MovimientoStock>
    {
        /// <summary>
        /// Serial or lot numbers of the movement. This is a public field that may be null, and
        /// NumerosSerieLote treats null like an empty list.
        /// </summary>
        public List<string> LstSeries;

        public String NombreProducto
        {
            get => SKUEmpresa == null ? null : SKUEmpresa.Producto;
        }

        public String NombreSKUEmpresa
        {
            get => SKUEmpresa == null ? null : SKUEmpresa.Nombre;
        }

        public String ProductoCodigo
        {
            get => SKUEmpresa == null ? null : SKUEmpresa.ProductoCodigo;
        }

        public String CalidadSKU
        {
            get => SKUEmpresa == null ? null : SKUEmpresa.Calidad;
        }

        public Boolean EsSaldoSKU
        {
            get => SKUEmpresa == null ? false : SKUEmpresa.EsSaldo;
        }

        public String TalleCod
        {
            get => SKUEmpresa == null || SKUEmpresa.Talle == null ? null : SKUEmpresa.Talle.Codigo;
        }

        /// <summary>
        /// The ?? binds inside the false branch. No SKUEmpresa gives null, but a SKUEmpresa without
        /// a Talle gives an empty string. TalleCod, by contrast, gives null in both cases.
        /// </summary>
        public String Talle
        {
            get => SKUEmpresa == null ? null : SKUEmpresa.Talle?.ToString() ?? "";
        }

        public string CodigoInternoSKU
        {
            get;
            set;
        }

        public IEnumerable<string> ValoresSKU
        {
            get => SKUEmpresa == null ? null : SKUEmpresa.ValoresSKU;
        }
        public IEnumerable<string> ValoresProdcuto
        {
            get => SKUEmpresa == null ? null : SKUEmpresa.ValoresProdcuto;
        }


        public DateTime Fecha
        {
            get;
            set;
        }

        public String TipoMovimiento
        {
            get;
            set;
        }

        public Double Cantidad
        {
            get;
            set;
        }

        public String Pasillo
        {
            get;
            set;
        }

        public String Estanteria
        {
            get;
            set;
        }

        public Int32 Lado
        {
            get;
            set;
        }

        public String Estante
        {
            get;
            set;
        }

        /// <summary>
        /// Converts Lado to a label through LadoLabelConverter, used as an EnumLabelConverter with
        /// no target type, parameter or culture. It then joins the parts as "Pasillo - Estanteria
        /// (label) - Estante", for example "A - 3 (label) - 2". Null parts show as empty text.
        /// </summary>
        public String Ubicacion
        {
            get
            {
                string ladoAString = ((EnumLabelConverter)new LadoLabelConverter()).Convert((object)Lado, (Type)null, (object)null, (CultureInfo)null).ToString();
                return Pasillo + " - " + Estanteria + " (" + ladoAString + ") - " + Estante;
            }
        }

        public String Usuario
        {
            get;
            set;
        }

        public String DocumentoSerieInterna
        {
            get;
            set;
        }

        public Int64? DocumentoNumeroInterno
        {
            get;
            set;
        }

        /// <summary>
        /// Empty when DocumentoSerieInterna is null or empty; otherwise "serie-numero", for example
        /// "R-57". A null number leaves just "R-".
        /// </summary>
        public String Documento
        {
            get => String.IsNullOrEmpty(DocumentoSerieInterna) ? "" : String.Format("{0}-{1}", DocumentoSerieInterna, DocumentoNumeroInterno);
        }

        public Int64? DocumentoID
        {
            get;
            set;
        }

        public String Observaciones
        {
            get;
            set;
        }
        public Int64 IDSKUEmpresa
        {
            get;
            set;
        }

        public String SucursalCodigo
        {
            get;
            set;
        }

        public String SucursalNombre
        {
            get;
            set;
        }

        public String DepositoNombre
        {
            get;
            set;
        }

        public String DepositoCodigo
        {
            get;
            set;
        }

        public Int64 DepositoID
        {
            get;
            set;
        }

        public String TipoDocumentoNombre
        {
            get;
            set;
        }

        public Int64? TipoDocumentoID
        {
            get;
            set;
        }

        /// <summary>
        /// Raw numeric document kind as stored; TipoDocumentoTipoDoc exposes it as the enum.
        /// </summary>
        public Int32? tTipoDocumentoTipoDoc
        {
            get;
            set;
        }

        /// <summary>
        /// Casts the nullable int directly, so null stays null, and a number with no matching
        /// TipoDoc member still passes through unchecked.
        /// </summary>
        public MileLio.Commons.Utils.TipoDoc? TipoDocumentoTipoDoc
        {
            get => (MileLio.Commons.Utils.TipoDoc?)tTipoDocumentoTipoDoc;
        }
        public Int64? IDOrdenEntregaParcial
        {
            get;
            set;
        }
        public Int64? IDOrden
        {
            get;
            set;
        }
        public String NroOrden
        {
            get;
            set;
        }

        public Int64 IDSucursal
        {
            get;
            set;
        }
        public SKUEmpresaSelectionData SKUEmpresa
        {
            get;
            set;
        }
        /// <summary>
        /// Shows the first serial alone when Cantidad is between -1 and 1 inclusive, and the first
        /// serial plus "...(+)" otherwise. For example, Cantidad 3 with [S1, S2, S3] gives
        /// "S1...(+)", and Cantidad -1 gives "S1". A null or empty LstSeries gives "" in both
        /// branches. The suffix depends on Cantidad, not on how many serials the list holds.
        /// </summary>
        public String NumerosSerieLote
        {
            get
            {
                if (Cantidad >= -1.0 && Cantidad <= 1.0)
                {
                    if (LstSeries == null || LstSeries.Count == 0)
                        return "";

                    return LstSeries[0];
                }
                else
                {
                    if (LstSeries == null || LstSeries.Count == 0)
                        return "";

                    return $"{LstSeries[0]}...(+)";
                }
            }
        }
        public String DescripcionAdicional
        {
            get;
            set;
        }
    }
}
