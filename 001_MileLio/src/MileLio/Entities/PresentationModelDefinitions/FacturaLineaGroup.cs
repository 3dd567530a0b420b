/*
 * Wraps one or more FacturaLinea objects so that an invoice view can show them as a single row
 * through IFacturaLinea and IFacturaLineaUI. AgruparLineas builds the groups by product ID, unit
 * price, discount and rule discount. Per-unit values are therefore read from the first inner line,
 * while amounts such as TotalLinea, Cantidad and TotalImpuesto are summed over all the lines.
 * Price and discount setters write to every inner line, but some other setters touch only the
 * first one. Members that call First or Max need LineasInternas to be non-empty, which the
 * constructor checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;



namespace MileLio.Entities.PresentationModelDefinitions {

    public class FacturaLineaGroup : IFacturaLinea, IFacturaLineaUI  {

        public List<FacturaLinea> LineasInternas { get; set; }

        /// <summary>
        /// Takes the smallest Index among the inner lines, so the group sits where its earliest
        /// line was; e.g. lines at 4, 2 and 7 give 2.
        /// </summary>
        public int Index {
            get { return LineasInternas.OrderBy(x => x.Index).First().Index; }
            set { /* NADA */}
        }
        /// <summary>
        /// Per-line values like this one come from the first line; in groups from AgruparLineas all
        /// lines share product ID, unit price and both discounts.
        /// </summary>
        public decimal Impuesto { get { return LineasInternas.First().Impuesto; } }

        public string CodigoImpuesto { get { return LineasInternas.First().CodigoImpuesto; } }

        /// <summary>
        /// Writing a price or discount sets it on every inner line, so the lines keep matching the
        /// keys they were grouped by.
        /// </summary>
        public decimal PrecioUnitario { 
            get { return LineasInternas.First().PrecioUnitario; } 
            set { LineasInternas.ForEach(x => x.PrecioUnitario = value); }
        }

        public decimal Descuento {
            get { return LineasInternas.First().Descuento; }
            set { LineasInternas.ForEach(x => x.Descuento = value); }
        }

        public double DescuentoPromoReglas {
            get { return LineasInternas.First().DescuentoPromoReglas; }
            set { LineasInternas.ForEach(x => x.DescuentoPromoReglas = value); }
        }

        public decimal PrecioUnitarioImpuestoInc {
            get { return LineasInternas.First().PrecioUnitarioImpuestoInc; }
            set { LineasInternas.ForEach(x => x.PrecioUnitarioImpuestoInc = value); }
        }

        /// <summary>
        /// Reading sums the inner totals; writing splits the value evenly, e.g. 90 written to a
        /// group of 3 sets each line to 30, which sums back to 90.
        /// </summary>
        public decimal TotalLinea {
            get { return LineasInternas.Sum(x => x.TotalLinea); }
            set { LineasInternas.ForEach(x => x.TotalLinea = value / LineasInternas.Count); }
        }

        public string GetCodigoBarrasAdicionales(int numero) { return LineasInternas.First().GetCodigoBarrasAdicionales(numero); }

        public decimal ImporteLineaDescIncludios { get { return LineasInternas.Sum(x => x.ImporteLineaDescIncludios); } }

        public double FactorPuntosGeneradosPromociones { get { return LineasInternas.First().FactorPuntosGeneradosPromociones; } }
        
        /// <summary>
        /// Reads the summed quantity, e.g. lines of 1, 1 and 2 give 4. A write is accepted only for
        /// a one-line group, because there is no rule for splitting a new total across several
        /// lines; a multi-line group throws a user-fixable BusinessException.
        /// </summary>
        public double Cantidad { 
            get { return LineasInternas.Sum(x => x.Cantidad); } 
            set { 
                if (LineasInternas.Count == 1)
                    LineasInternas.First().Cantidad = value; 
                else
                    throw new BusinessException("No es posible ingresar la cantidad para una línea agrupada", ExceptionType.UserFixable);
            }
        }

        /// <summary>
        /// A single line shows its own text; a multi-line group shows the product code and name
        /// joined by " - ".
        /// </summary>
        public string TextoLinea { get {
                if (LineasInternas.Count == 1)
                    return LineasInternas.First().TextoLinea;
                else
                    return Producto.CodigoInterno + " - " + Producto.Nombre;
            }
        }

        public bool IsVale { get { return LineasInternas.First().IsVale; } }

        /// <summary>
        /// Keeps the passed list itself rather than a copy, so later changes through LineasInternas
        /// also reach the caller's list; a null or empty list throws ArgumentNullException.
        /// </summary>
        public FacturaLineaGroup(List<FacturaLinea> lineas) {
            LineasInternas = lineas;
            if (lineas == null || lineas.Count == 0) throw new ArgumentNullException("lineas", "lineas no puede ser vacio para generar las LineasInternas de las Lineas Agrupadas");
        }

        /// <summary>
        /// True when the first line has a rule discount above zero or a points factor above 1; e.g.
        /// a factor of 1.5 with no discount still counts.
        /// </summary>
        public bool IsPromocion { get { return DescuentoPromoReglas > 0 || FactorPuntosGeneradosPromociones > 1; } }

        /// <summary>
        /// Lines with equal product ID, unit price, discount and rule discount merge into one
        /// group, and groups follow the order in which each key first appears. For example, three
        /// lines of product 7 at price 10 with no discounts become one group.
        /// </summary>
        public static List<FacturaLineaGroup> AgruparLineas(TrackableCollection<FacturaLinea> lineas) {
            List<FacturaLineaGroup> retList = new List<FacturaLineaGroup>();
            var agrup = lineas.GroupBy(x => new { x.Producto.ID, x.PrecioUnitario, x.Descuento, x.DescuentoPromoReglas }).ToList();
            
            FacturaLineaGroup factLG;
            foreach (var facturaLineas in agrup) {
                // Lines whose product code is TXT, in any letter case, are never merged; each one
                // gets its own one-line group even when its keys match another line's.
                if (facturaLineas.First().CodigoProducto.ToUpper().Equals("TXT")) {
                    foreach (var linea in facturaLineas.ToList()) {
                        retList.Add(new FacturaLineaGroup(new List<FacturaLinea> { linea }));
                    }
                } else {
                    factLG = new FacturaLineaGroup(facturaLineas.ToList());
                    retList.Add(factLG);
                }
            }
            return retList;
        }

        public decimal DescuentoUsuarioYPromoReglas { get { return LineasInternas.First().DescuentoUsuarioYPromoReglas; } }
        public decimal PrecioLineaImpuestoInc { get { return LineasInternas.Sum(x => x.PrecioLineaImpuestoInc); } }
        public decimal ImporteLinea { get { return LineasInternas.Sum(x => x.ImporteLinea); } }
        public decimal TotalImpuesto { get { return LineasInternas.Sum(x => x.TotalImpuesto); } }

        /// <summary>
        /// Only the first inner line receives writes to IDFacturaOrigenVenta, PrecioManual and
        /// PrecioOriginalTemp, unlike the price and discount setters.
        /// </summary>
        public long? IDFacturaOrigenVenta { get { return LineasInternas.First().IDFacturaOrigenVenta; } set { LineasInternas.First().IDFacturaOrigenVenta = value; } }
        public string CodigoSKU { get { return LineasInternas.First().CodigoProducto; } }
        public string CodigoProducto { get { return LineasInternas.First().CodigoProducto; } }
        public string NombreProducto { get { return LineasInternas.First().NombreProducto; } }
        /// <summary>
        /// Puts each inner line's TextoLote on its own line, in list order.
        /// </summary>
        public string TextoLote { get {
                var sb = new StringBuilder();
                LineasInternas.ForEach(x => sb.AppendLine(x.TextoLote));
                return sb.ToString();
            }
        }
        public string Talle { get {
                var sb = new StringBuilder();
                LineasInternas.ForEach(x => sb.Append(x.Talle + " "));
                return "Varios";
            }
        }
        public bool IsValeAutoGenerado { get { return LineasInternas.First().IsValeAutoGenerado; } }
        public bool IsValeMedioPago { get { return LineasInternas.First().IsValeMedioPago; } }
        public bool CambiarPrecio { get { return LineasInternas.First().CambiarPrecio; } }
        public bool CambiarDescripcion { get { return LineasInternas.First().CambiarDescripcion; } }
        public string MonedaSimbolo { get { return LineasInternas.First().MonedaSimbolo; } }
        public string Comentario { get { return LineasInternas.First().Comentario; } set { LineasInternas.ForEach(x => x.Comentario = value); } }
        public int CantLineasInternas { get { return LineasInternas.Count; } }
        
        public Imagen ImagenPrincipal { get { return Producto?.ImagenPrincipal; } }
        /// <summary>
        /// Null when the first line has no SKUEmpresa, or when that SKUEmpresa has no
        /// ProductoEmpresa; ImagenPrincipal passes the null through.
        /// </summary>
        public Producto Producto { get { return SKUEmpresa == null || SKUEmpresa.ProductoEmpresa == null ? null : SKUEmpresa.ProductoEmpresa.Producto; } }
        public SKUEmpresa SKUEmpresa { get {
                return LineasInternas.First().SKUEmpresa;
            }
        }
        /// <summary>
        /// Reads the largest authorized discount among the lines, e.g. 0, 5 and 3 give 5; a write
        /// goes only to the first line.
        /// </summary>
        public decimal DescuentoAutorizado {
            get => LineasInternas.Max(x => x.DescuentoAutorizado);
            set => LineasInternas.First().DescuentoAutorizado = value;
        }
        public List<Autorizacion> AutorizacionesPendientes { get { return LineasInternas.First().AutorizacionesPendientes; } }
        public bool PrecioManual { get => LineasInternas.First().PrecioManual; set { LineasInternas.First().PrecioManual = value; } }
        public decimal PrecioUnitarioListaImpuestoInc => LineasInternas.First().PrecioUnitarioListaImpuestoInc;
        public decimal PrecioOriginalTemp {
            get => LineasInternas.First().PrecioOriginalTemp;
            set => LineasInternas.First().PrecioOriginalTemp = value;
        }
        /// <summary>
        /// Stored on the group itself and not passed to any inner line.
        /// </summary>
        public string CodigoGTIN { get; set; }
		public FacturaLineaGroup Self { get { return this; } }

        public string CodigoRubroShopping {
            get {
                return ( LineasInternas.First().Producto.RubroInterfazShopping == null ? "" : this.Producto.RubroInterfazShopping.ToString());
            }
        }
	}
}
