/*
 * Builds invoice lines for retail sales and for purchases, and generates the due-date installments
 * of a purchase invoice. The retail path resolves the line text format from a branch parameter
 * when none is given. It then fills tax, prices, image, cost, text, total, component notes and
 * rule properties, and returns an unsaved FacturaLinea. The price overload looks up the price
 * first and delegates to it. The purchase path takes its unit price from GetPrecioProveedorSKU.
 * Both paths render TextoLinea through CreateTextoLineaFactura, which reads property paths on the
 * line by reflection, so the line's fields must be set before the text is built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System.Data.Objects;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /// <summary>
        /// Builds a retail line from explicit tax-exclusive prices, and descuento is a percentage.
        /// imagenData is a cache keyed by product ID and variant ID, so passing the same dictionary
        /// for several lines avoids repeating image lookups.
        /// </summary>
        public FacturaLinea CreateLineaFacturaRetail(SKUEmpresa sku, double cantidad, Moneda moneda, decimal precioUnitarioSinImpuestos, decimal precioUnitarioListaSinImpuestos, Sucursal sucursalFactura, string formatoTextoFacturaLinea, List<CategoriaProducto> allCategorias, bool tipoDocumentoCalculaImpuestos, string codigoEscaneado, Dictionary<Tuple<long, long?>, Imagen> imagenData = null, decimal descuento = 0)
        {
            // When no format is given it is read from the TXT_LIN_FACTURA parameter of the
            // invoicing branch; a null branch or a missing parameter throws before the line is
            // built.
            if (formatoTextoFacturaLinea == null)
            {
                if (sucursalFactura == null)
                    throw new ArgumentNullException("sucursalFactura y formatoTexto");

                var par = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, sucursalFactura).GetValorParametro(sucursalFactura, ParametrosCodes.TXT_LIN_FACTURA);
                if (par == null)
                    throw new BusinessException(ExceptionsMsgs.TXT_LIN_FACTURA_NotDefinedException, ExceptionType.Programacion);

                formatoTextoFacturaLinea = par.GetString();
            }

            Debug.Assert(sku != null, "sku != null");
            // The tax rate and tax ID come from the product only when the document type computes
            // taxes; otherwise the rate is 0 and the ID is null.
            var linea = new FacturaLinea()
            {
                SKUEmpresa = sku,
                Cantidad = cantidad,
                Impuesto = tipoDocumentoCalculaImpuestos ? (decimal)sku.ProductoEmpresa.Impuesto.Tasa : 0,
                IDImpuestoIVA = tipoDocumentoCalculaImpuestos ? sku.ProductoEmpresa.IDImpuesto : (long?)null,
                PrecioUnitario = precioUnitarioSinImpuestos,
                PrecioUnitarioLista = precioUnitarioListaSinImpuestos,
                EsSaldo = sku.EsSaldo,
                CodigoEscaneado = codigoEscaneado,
                Descuento = descuento
            };

            Imagen img;
            // A cached entry is used even when it holds null, so a product without an image is
            // looked up only once per dictionary.
            if (imagenData != null && imagenData.ContainsKey(new Tuple<long, long?>(sku.SKU.IDProducto, sku.SKU.Variante?.ID)))
            {
                linea.ImagenPrincipal = imagenData.GetValue(new Tuple<long, long?>(sku.SKU.IDProducto, sku.SKU.Variante?.ID));
            }
            else
            {
                // On a miss the image is fetched and stored in the cache, null included;
                // ContainsKey was false, so Add cannot hit a duplicate key.
                img = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetImagenSKU(sku.SKU);//Lento
                linea.ImagenPrincipal = img;
                if (imagenData != null)
                {
                    imagenData.Add(new Tuple<long, long?>(sku.SKU.IDProducto, sku.SKU.Variante?.ID), img);
                }

                // The URL is written onto the image object itself, so the cached entry carries it
                // too and later hits skip this lookup.
                if (img != null)
                {
                    // ya no traigo la url de las imagenes traigo la URL en la misma imagen si esta definida
                    var url = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetURLImages(new List<EntityID<Imagen>>() { IDsHelper.GetEntityID(img) }).Values.FirstOrDefault();
                    linea.ImagenPrincipal.ImageURL = url;
                }
            }

            // Cost comes from the product when CostoNivelProducto is set, else from the SKU, and
            // it is then converted from the cost's currency into the invoice currency.
            Costo costo = null;
            if (sku.ProductoEmpresa.CostoNivelProducto)
                costo = sku.ProductoEmpresa.Costo;
            else
                // Si no hay "costo" para el Sku que es el ultimo costo entonces utilizo el costo Gravado que es el del medio (sin impuesto -> costo -> preciolista)
                costo = sku.Costo;

            if (costo != null)
                linea.CostoSKU = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).ConvertPrecioCotizInterbancaria(costo.CostoValor, IDsHelper.GetReferenceEntityID(costo, x => x.Moneda), IDsHelper.GetEntityID(moneda));

            // The text is built after prices, tax and cost are on the line because the format may
            // reference any of them; TextoLineaOriginal keeps the generated text.
            linea.TextoLinea = CreateTextoLineaFactura(linea, formatoTextoFacturaLinea);
            linea.TextoLineaOriginal = linea.TextoLinea;
            linea.UnidadVenta = linea.SKUEmpresa.UnidadVentas;
           
            // The total is rounded to cents, reduced by the discount percentage, then rounded
            // again. Example: a tax-inclusive unit price of 121.00, quantity 3 and discount 10
            // give 363.00, then 326.70.
            var totalLinea = decimal.Round(linea.PrecioUnitarioImpuestoInc * (decimal)linea.Cantidad, 2);
            if (linea.Descuento > decimal.Zero)
                totalLinea *= 1 - linea.Descuento / 100;
            linea.TotalLinea = decimal.Round(totalLinea, 2);

            // Loads the same SKUEmpresa with its components' barcodes and products included; First
            // throws if no row has this ID.
            var cat = Context.EmptySKUEmpresaSet.Include(x => x.Componentes[0].Componente.CodigosBarras).Include(x => x.Componentes[0].Componente.SKU.Producto).Where(x => x.IDSKUEmpresa == sku.IDSKUEmpresa).First();
            var cli = cat.Componentes; cli?.ToList();

            // This runs only for products that do not count stock by default. Each component is
            // appended to Comentario as code, name and quantity times line quantity, so 2 per
            // combo at quantity 3 gives "Cant 6".
            if (!sku.ProductoEmpresa.Producto.ContabilizaStockDefecto)
            {
                if (sku.Componentes.Any())
                {
                    // El codigo de abajo no toma en cuenta los impuestos de los componentes
                    // si el combo no maneja stock para mostrar lo que lleva adentro en comentario, por si llegasen a querer extraer algo :D
                    foreach (var c in sku.Componentes)
                    {
                        linea.Comentario += StringUtils.FormatString("{0} - {1}, Cant {2}", c.Componente.CodigoInterno, c.Componente.SKU.Producto.Nombre, c.Cantidad * cantidad) + System.Environment.NewLine;
                    }
                }
            }

            // Rule properties are set for every category passed in, then from the product
            // properties; ProductoPropiedades gets the SKU properties flattened with "-".
            allCategorias.ForEach(x => linea.SetValorCategoriaPropertiesForRules(x));

            linea.AddPropiedadesProductoPropertiesForRules();
            linea.ProductoPropiedades = sku.Propiedades.Flatten("-");

            return linea;
        }

        /// <summary>
        /// Looks up the price for the client, currency, optional price-list override and branch,
        /// and uses it as both the unit price and the list price.
        /// </summary>
        public FacturaLinea CreateLineaFacturaRetail(SKUEmpresa sku, double cantidad, Cliente cliente, Moneda moneda, ListaPrecio listaOverride, Sucursal sucursalFactura, string formatoTextoFacturaLinea, List<CategoriaProducto> allCategorias, bool tipoDocumentoCalculaImpuestos, string codigoEscaneado, Dictionary<Tuple<long, long?>, Imagen> imagenData = null, decimal descuento = 0)
        {
            var precio = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetPrecioSKUEmpresaForFacturacion(sku.ID, cliente?.ID, moneda, listaOverride, sucursalFactura);
            return CreateLineaFacturaRetail(sku, cantidad, moneda, precio, precio, sucursalFactura, formatoTextoFacturaLinea, allCategorias, tipoDocumentoCalculaImpuestos, codigoEscaneado, imagenData, descuento);
        }

        /// <summary>
        /// Builds a purchase line without image, comment or discount. The format is not looked up
        /// here, so a null format makes CreateTextoLineaFactura throw ArgumentNullException.
        /// </summary>
        public FacturaLinea CreateLineaFacturaCompra(SKUEmpresa sku, double cantidad, Moneda moneda, Proveedor proveedor, Sucursal sucursalFactura, string formatoTextoFacturaLinea, List<CategoriaProducto> allCategorias, bool tipoDocumentoCalculaImpuestos)
        {
            Debug.Assert(sku != null, "sku != null");
            var linea = new FacturaLinea()
            {
                SKUEmpresa = sku,
                Cantidad = cantidad,
                Impuesto = tipoDocumentoCalculaImpuestos ? (decimal)sku.ProductoEmpresa.Impuesto.Tasa : 0,
                IDImpuestoIVA = tipoDocumentoCalculaImpuestos ? sku.ProductoEmpresa.IDImpuesto : (long?)null
            };

            // With supplier ID 0 the unit price is left unassigned, because GetPrecioProveedorSKU
            // rejects ID 0.
            if (proveedor.IDProveedor != 0)
                linea.PrecioUnitario = GetPrecioProveedorSKU(sku, proveedor.IDProveedor);

            linea.EsSaldo = sku.EsSaldo;

            // busco el ultimo costo entero
            Costo costo = null;
            if (sku.ProductoEmpresa.CostoNivelProducto)
                costo = sku.ProductoEmpresa.Costo;
            else
                // Si no hay "costo" para el Sku que es el ultimo costo entonces utilizo el costo Gravado que es el del medio (sin impuesto -> costo -> preciolista)
                costo = sku.Costo;

            if (costo != null)
                linea.CostoSKU = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).ConvertPrecioCotizInterbancaria(costo.CostoValor, IDsHelper.GetReferenceEntityID(costo, x => x.Moneda), IDsHelper.GetEntityID(moneda));

            linea.TextoLinea = CreateTextoLineaFactura(linea, formatoTextoFacturaLinea);
            linea.UnidadVenta = linea.SKUEmpresa.UnidadVentas;

            // Same rounding as the retail line: rounded to cents, discount percentage applied,
            // then rounded again.
            var totalLinea = decimal.Round(linea.PrecioUnitarioImpuestoInc * (decimal)linea.Cantidad, 2);
            if (linea.Descuento > decimal.Zero)
                totalLinea *= 1 - linea.Descuento / 100;
            linea.TotalLinea = decimal.Round(totalLinea, 2);

            allCategorias.ForEach(x => linea.SetValorCategoriaPropertiesForRules(x));

            linea.AddPropiedadesProductoPropertiesForRules();
            linea.ProductoPropiedades = sku.Propiedades.Flatten("-");

            return linea;
        }

        /// <summary>
        /// Obtiene el costo del SKU segun el proveedor indicado
        /// De no tener un precio asignado para ese sku utilizo el precio del producto asociado
        /// </summary>
        /// <param name="skuEmpresa"></param>
        /// <param name="idProveedor"></param>
        /// <returns></returns>
        public decimal GetPrecioProveedorSKU(SKUEmpresa skuEmpresa, long idProveedor)
        {
            if (skuEmpresa == null)
                throw new ArgumentNullException("skuEmpresa");

            if (idProveedor == 0)
                throw new ArgumentNullException("idProveedor");

            // Fetches this supplier's rows that match either the exact SKU or its product; when
            // there are none the price is 0.
            var preciosProveedor = Context.EmptyPrecioProveedorSet.Where(pps => pps.IDProveedor == idProveedor
                                                                           && (pps.IDSKUEmpresa == skuEmpresa.IDSKUEmpresa || pps.IDProductoEmpresa == skuEmpresa.IDProductoEmpresa)
                                                                    ).ToList();

            if (!preciosProveedor.Any())
                return 0;

            // Si hay un precio especifico para el sku empresa lo utilizo, sino utilizo el primero que encuentre
            var precioProveedor = preciosProveedor.Where(pps => pps.IDSKUEmpresa == skuEmpresa.IDSKUEmpresa).FirstOrDefault();
            if (precioProveedor != null)
            {
                return precioProveedor.Costo;
            }
            else
            {
                // Without a SKU-specific row, the first product-level row in query order is used;
                // no ordering is applied.
                return preciosProveedor.First().Costo;
            }
        }

        /// <summary>
        /// Renders the line text from a format of the form "pattern/\path;path;...". The first
        /// piece is a string.Format pattern, and each later piece, once trimmed, is a dotted
        /// property path read from the line.
        /// </summary>
        public string CreateTextoLineaFactura(FacturaLinea fl, string formatoTextoFacturaLinea)
        {
            if (formatoTextoFacturaLinea == null)
                throw new ArgumentNullException("formatoTextoFacturaLinea");

            try
            {
                // Example: "{0}  {1}  {2} {3} {4} \\ ProductoEmpresa.Producto.Codigo; Cantidad; ProductoEmpresa.Producto.Nombre; PrecioUnitario; TotalLinea";
                // Split: {0} ;  {1} ;  {2} ... | Cantidad | ProductoEmpresa.Producto.Nombre | PrecioUnitario | TotalLinea

                var formatoSplit = formatoTextoFacturaLinea.Split(new[] { "/\\", ";" }, StringSplitOptions.None);
                // Split never returns null; fewer than two pieces means there is no separator,
                // which is reported as an invalid format.
                if (formatoSplit == null || formatoSplit.Length < 2)
                    throw new Exception();

                var formato = formatoSplit[0];
                var argumentos = new List<object>();
                for (int i = 1; i < formatoSplit.Length; i++)
                {
                    var st = formatoSplit[i].Trim();

                    // Each path starts at FacturaLinea, and after every step it continues from the
                    // runtime type of the value found. Example:
                    // "SKUEmpresa.ProductoEmpresa.Producto.Nombre" walks four properties.
                    Type refType = typeof(FacturaLinea);
                    object obj = fl;
                    foreach (var member in st.Split('.'))
                    {
                        // A null value along the path stops the walk, and null becomes the
                        // argument, which string.Format renders as empty text.
                        if (refType == null)
                            break;

                        var pi = refType.GetProperty(member);
                        // An unknown property name throws. Like any failure inside the try,
                        // including a placeholder index beyond the argument count, it is rethrown
                        // as the invalid-format BusinessException with the cause attached.
                        if (pi == null)
                            throw new Exception(member + " No definido en " + refType.Name);

                        obj = pi.GetValue(obj, null);
                        if (obj != null)
                            refType = obj.GetType();
                        else
                            refType = null;
                    }

                    argumentos.Add(obj);
                }

                var result = string.Format(formato, argumentos.ToArray());
                return result.Trim();
            }
            catch (Exception e)
            {
                throw new BusinessException(ExceptionsMsgs.TXT_LIN_FACTURA_InvalidFormatException, e, ExceptionType.Programacion);
            }
        }

        /// <summary>
        /// Rebuilds the installments of a purchase invoice from its first payment term. A null
        /// importeEntrega derives the down payment from PtajePagoContado, while the default 0 means
        /// no down payment.
        /// </summary>
        public void GenerarVencimientosFacturaCompra(Factura factura, decimal? importeEntrega = 0)
        {
            factura.Vencimientos.Clear();
            
            // Tomo el termino de pago que esta seleccionado actualmente
            // El que puso el usuario manualmente
            var idTerminoPago = factura.TerminosPago.First().IDTerminoPago;
            // First throws if the invoice has no payment term or the term row does not exist.
            TerminoPago tp = Context.EmptyTerminoPagoSet.Where(termPag => termPag.IDTerminoPago == idTerminoPago).First();

            // Example: a total of 1000 at 20 percent gives a down payment of 200, rounded to whole
            // units.
            importeEntrega = importeEntrega.HasValue ? importeEntrega : Math.Round(factura.TotalFinalIVAIncl * (decimal)tp.PtajePagoContado / 100, 0);

            // An explicit down payment is only allowed on a term that has a cash percentage.
            if (tp.PtajePagoContado == 0 && importeEntrega > 0)
            {
                throw new ErrorDeProgramacionException("No se puede ingresar un importe de Entrega en un Término de Pago sin PtajePagoContado");
            }
            
            if (factura.FechaDocumento == DateTime.MinValue)
            {
                throw new BusinessException("! Debe indicar una fecha de creacion del documento", ExceptionType.Normal);
            }

            // Entre todas las cuotas no pueden exceder el TotalFinal de la factura
            var sumCuotaFinal = 0m;
            // The installments split only what remains after the down payment; sumCuotaFinal adds
            // up the rounded amounts so the rounding remainder can be put on the last one.
            var sumCuotaFinalSinEntrega = factura.TotalFinalIVAIncl - importeEntrega.Value;

            // A down payment adds an extra first installment, dated on the document date.
            var totalVencimientosCount = importeEntrega > 0 ? tp.CantidadVencimientos + 1 : tp.CantidadVencimientos;
            for (var i = 0; i < totalVencimientosCount; i++)
            {
                var vto = new FacturaVencimiento();
                vto.Factura = factura;
                vto.Cuota = i + 1;
                vto.TotalCuotas = totalVencimientosCount;
                vto.Sucursal = factura.Sucursal;
                vto.IDSucursalEmision = factura.IDSucursal;
                
                if (importeEntrega > 0 && i == 0)
                {
                    vto.FechaVencimiento = factura.FechaDocumento;
                    vto.Monto = importeEntrega.Value;
                }
                else
                {
                    // The interval is DiasVencimientoFactura divided by CantidadVencimientos. mul
                    // makes the first regular installment fall one interval after the document
                    // date, whether or not a down payment comes before it. Example: 60 days, 2
                    // installments and a down payment give +0, +30 and +60 days.
                    var div = (tp.DiasVencimientoFactura / tp.CantidadVencimientos);
                    var mul = (i != 0) ? ((importeEntrega > 0) ? i : i + 1) : 1;
                    var diasMas = div * mul;

                    vto.FechaVencimiento = factura.FechaDocumento.AddDays(diasMas);

                    // Each regular installment is rounded to whole units. Example: 1000 over 3
                    // installments gives 333 each.
                    vto.Monto = Math.Round(sumCuotaFinalSinEntrega / tp.CantidadVencimientos, 0);
                    sumCuotaFinal = sumCuotaFinal + vto.Monto;
                }

                // Continuing the example, the last installment gets 1000 minus 999, so it becomes
                // 334 and the installments add up to the amount after the down payment.
                if (i + 1 == totalVencimientosCount) // Si es el ultimo vencimiento le resto o agrego el resto
                    vto.Monto = vto.Monto + (sumCuotaFinalSinEntrega - sumCuotaFinal);
            }
        }
    }
}
