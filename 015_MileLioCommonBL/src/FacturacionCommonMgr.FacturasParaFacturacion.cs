/*
 * Loads a set of invoices by document ID, together with the data needed to bill them. It first
 * fetches the invoices with their lines, forms and secondary data, then lookup tables and rows
 * keyed by IDs gathered from those invoices, their lines and their payment methods, all through
 * the same Context. It then walks each invoice to load more navigation properties, set the
 * client's discount and price-list fields through ClienteCommonMgr, and load payment-method
 * details by type. The order of the queries matters because later ID lists are built from earlier
 * results, such as SKU IDs taken from skuEmpresa.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        #region Class Methods

        /// <summary>
        /// Returns the tracked invoice entities, not copies, so the fields set in the loop below
        /// are visible to any caller sharing the Context; a null list throws and an empty one
        /// returns an empty list without querying.
        /// </summary>
        public List<Factura> GetFacturasForFacturacion(List<long> idsFactura)
        {
            #region Parameters Validation

            if (idsFactura == null)
                throw new ArgumentNullException(@"idsFactura");
            #endregion

            List<Factura> result;

            // An empty ID list short-circuits here, so none of the queries below run with an empty
            // Contains filter.
            if (StringUtils.IsEmpty(idsFactura))
                result = new List<Factura>();
            else
            {

                // The Contains filter matches each stored invoice once, so duplicate IDs give no
                // duplicate results and unknown IDs are simply absent; the result can be shorter
                // than idsFactura and its order is not tied to the input order.
                var entityFacturas =
                    Context.EmptyFacturaSet.Include(x => x.Lineas).Include(x => x.Formularios).Include(x => x.DatosSecundarios)
                        .Where(x => idsFactura.Contains(x.IDDocumento))
                        .ToList();

                // These lookup queries have no filter and are run now by ToList, so whole tables
                // are read through the same Context that the later loops read from.
                var categorias =
                Context.EmptyCategoriaProductoSet
                    .ToList();

                var impuestos =
                    Context.EmptyImpuestoSet
                        .ToList();

                var monedas =
                    Context.EmptyMonedaSet
                        .ToList();

                var tiposMedioPago =
                    Context.EmptyTipoMedioPagoSet
                        .ToList();

                var terminosPago =
                    Context.EmptyTerminoPagoSet
                        .ToList();

                var tiposDocumento =
                    Context.EmptyTipoDocumentoSet
                        .ToList();

                var tiposDocumentoIdentidad =
                    Context.EmptyTipoDocumentoIdentidadSet
                        .ToList();

                var empresas =
                    Context.EmptyEmpresaSet
                        .ToList();

                var calidades =
                    Context.EmptyCalidadSet
                        .ToList();

                var talles =
                    Context.EmptyTalleSet
                        .ToList();

                var tiposEmpleado =
                    Context.EmptyTipoEmpleadoSet
                        .ToList();

                var promocion =
                    Context.EmptyPromocionSet
                        .ToList();

                var categoriasClienteRetail =
                    Context.EmptyCategoriaClienteRetailSet.Include(x => x.Sucursales)
                        .ToList();

                var unidad =
                    Context.EmptyUnidadSet
                        .ToList();

                // Distinct collapses invoices that share a price list, e.g. three invoices on
                // lists 4, 4 and 7 give [4, 7].
                var idsLP =
                    entityFacturas.Select(f => f.IDListaPrecio).Distinct().ToList();

                var listasPrecios =
                    Context._EmptyListaPrecioSet.Where(x => idsLP.Contains(x.IDListaPrecio))
                        .ToList();

                // Payment methods are filtered by the requested IDs rather than the loaded
                // invoices, which gives the same rows because both use idsFactura.
                var mediosPago =
                    Context.EmptyFacturaMedioPagoSet
                        .Where(x => idsFactura.Contains(x.IDFactura))
                        .ToList();

                // Exchange-rate IDs come from the payment methods loaded just above, so this must
                // follow that query.
                var idsCotizaciones =
                    mediosPago.Select(x => x.IDCotizacion).Distinct().ToList();

                var cotizaciones =
                    Context.EmptyMonedaCotizacionSet.Where(x => idsCotizaciones.Contains(x.IDMonedaCotizacion))
                        .ToList();

                // Flattens the lines of all invoices into one distinct list of company SKU IDs,
                // e.g. two invoices both selling SKU 12 yield 12 once.
                var idsSKUEmpresa =
                    entityFacturas.SelectMany(f => f.Lineas, (f, l) => l.IDSKUEmpresa).Distinct().ToList();

                var skuEmpresa =
                    Context._EmptySKUEmpresaSet.Include("Costo").Include("Lote").Include("CodigosBarras").Include("Propiedades").Where(x => idsSKUEmpresa.Contains(x.IDSKUEmpresa))
                        .ToList();

                // Both the SKU and the company-product IDs are read from skuEmpresa, so these
                // queries depend on the one above.
                var idsSKUs =
                    skuEmpresa.Select(x => x.IDSKU).Distinct().ToList();

                var skus =
                    Context._EmptySKUSet.Include(x => x.Valores).Where(x => idsSKUs.Contains(x.IDSKU))
                        .ToList();

                var idsProductosEmpresa =
                    skuEmpresa.Select(x => x.IDProductoEmpresa).Distinct().ToList();

                var productosEmpresa =
                    Context._EmptyProductoEmpresaSet.Include(x => x.Propiedades).Include(x => x.Proveedor).Include(x => x.Producto.ValoresCategoria).Where(x => idsProductosEmpresa.Contains(x.IDProductoEmpresa))
                        .ToList();

                // Vendor and cashier IDs are merged, so a user who is both on an invoice is
                // queried once.
                var idsUsuario =
                    entityFacturas.Select(x => x.IDVendedor).Union(entityFacturas.Select(x => x.IDCajero)).Distinct().ToList();

                var usuarios =
                    Context.EmptyUsuarioSet.Where(x => idsUsuario.Contains(x.IDUsuario))
                        .ToList();

                var idsVales =
                    entityFacturas.Select(x => x.IDValeVendido).Union(entityFacturas.Select(x => x.IDValeAutoGenerado)).Distinct().ToList();

                var vales =
                    Context.EmptyValeSet.Where(x => idsVales.Contains(x.IDDocumento))
                        .ToList();

                var idsLineas =
                    entityFacturas.SelectMany(f => f.Lineas, (f, l) => l.IDFacturaLinea).Distinct().ToList();

                // A promotion matches either at invoice level or at line level; the null checks
                // come before each cast so rows that lack one of the two keys are still tested on
                // the other.
                var promocionesAplicadas =
                    Context.EmptyPromocionAplicadaSet
                        .Where(x => ((x.IDFactura != null) && idsFactura.Contains((long)x.IDFactura))
                                 || ((x.IDFacturaLinea != null) && idsLineas.Contains((long)x.IDFacturaLinea)))
                        .ToList();

                // Only cheque and credit-card banks that are set are cast and merged into one
                // distinct list.
                var idsBancos =
                    mediosPago.Where(mp => mp.IDChequeBanco != null).Select(mp => (long)mp.IDChequeBanco)
                        .Union(mediosPago.Where(mp => mp.IDTarjetaCreditoBanco != null).Select(mp => (long)mp.IDTarjetaCreditoBanco))
                        .Distinct().ToList();

                var bancos =
                    Context.EmptyBancoSet.Where(x => idsBancos.Contains(x.IDBanco));

                var idsPlanesPago =
                        mediosPago.Where(mp => mp.IDTarjetaCreditoPlanPagos != null)
                            .Select(mp => (long)mp.IDTarjetaCreditoPlanPagos)
                            .Distinct()
                            .ToList();

                var planesPago =
                        Context.EmptyPlanPagosSet
                            .Where(x => idsPlanesPago.Contains(x.IDPlanPagos))
                            .ToList();


                // The helper managers share this manager's Context, caller, company and branch, so
                // anything they load lands in the same tracked graph.
                var clienteMgr = new ClienteCommonMgr(Context, CallerUser, Empresa, Sucursal);
                var productoMgr = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);
                var configMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);

                foreach (var factura in entityFacturas)
                {
                    //Cargo todas las propiedades si solo hay una factura a devolver
                    if (!(idsFactura.Count > 1))
                    {
                        ((MileLioEntities)Context).LoadPropertiesIfNull(factura,
                                x => x.EnvioVenta.DireccionEnvio,
                            x => x.EnvioVenta.DireccionFacturacion,
                            x => x.Vendedor.Foto,
                            x => x.Cliente,
                            x => x.FidelizacionCliente.TarjetaFidelizacion,
                            x => x.TerminosPago,
                            x => x.Remitos,
                            x => x.Sucursal.DepositoVentas
                        );
                        foreach (FacturaLinea l in factura.Lineas)
                        {
                            // Each line's main image is looked up through its company SKU; when
                            // one exists, its URL is requested for that single image ID, and the
                            // first of the returned values is kept, or the default when there are
                            // none.
                            l.ImagenPrincipal = productoMgr.GetImagenSKU(l.SKUEmpresa.SKU);
                            if (l.ImagenPrincipal != null)
                                l.ImgURL =
                                         configMgr.GetURLImages(
                                             new List<EntityID<Imagen>>()
                                                 {new EntityID<Imagen>((long)l?.ImagenPrincipal?.IDImagen)}).Values
                                                 .FirstOrDefault();
                        }
                    }
                    // In the multi-invoice case Cliente is not explicitly loaded by this method,
                    // so this block runs only when it is already set.
                    if (factura.Cliente != null)
                    {
                        factura.Cliente.CategoriaClienteRetailDescuento = clienteMgr.GetDescuentoCategoriaCliente(factura.Cliente.CategoriaClienteReal, new EntityID<Sucursal>(factura.IDSucursal));
                        // A wholesale client's own price list takes priority; otherwise the list
                        // comes from the client's category at the invoice's branch.
                        if (factura.Cliente is ClienteMayorista && (factura.Cliente as ClienteMayorista).ListaPrecios != null)
                            factura.Cliente.CategoriaClienteRetailListaPrecios = (factura.Cliente as ClienteMayorista).ListaPrecios;
                        else
                            factura.Cliente.CategoriaClienteRetailListaPrecios = clienteMgr.GetListaPreciosCategoriaCliente(factura.Cliente.CategoriaClienteReal, new EntityID<Sucursal>(factura.IDSucursal));
                        // For wholesale clients only the address of the first entry in Direcciones
                        // is loaded.
                        if (factura.Cliente is ClienteMayorista)
                            (Context).LoadPropertiesIfNull((ClienteMayorista)factura.Cliente, x => x.DatosEmpresa.Direcciones[0].Direccion);
                    }
                    // Which related data is loaded depends on the payment type; types without a
                    // case here get nothing loaded.
                    foreach (FacturaMedioPago mp in factura.MediosPago)
                    {
                        switch (mp.TipoMPago)
                        {
                            case TipoMPago.ChequeBanco:
                                (Context).LoadPropertiesIfNull(mp,
                                    x => x.ChequeBanco
                                );
                                break;

                            case TipoMPago.TarjetaDeCredito:
                                (Context).LoadPropertiesIfNull(mp,
                                    x => x.TarjetaCreditoBanco,
                                    x => x.TarjetaCreditoPlanPagos,
                                    x => x.TarjetaCreditoPromocionFinanciera
                                );
                                break;

                            case TipoMPago.TarjetaFidelizacion:
                                (Context).LoadPropertiesIfNull(mp,
                                    x => x.TarjetaFidFidelizacionCliente
                                );
                                break;

                            case TipoMPago.Vale:
                                (Context).LoadPropertiesIfNull(mp,
                                    x => x.Vale.Cliente
                                );
                                (Context).LoadPropertiesIfNull(mp,
                                    x => x.Vale.TipoDocumento
                                );
                                // ValeTemp gets the same voucher reference that was just loaded,
                                // client and document type included.
                                mp.ValeTemp = mp.Vale;
                                break;
                        }
                    }
                }
                // The loaded entities themselves are returned, so the caller gets the fields
                // filled in by the loops above.
                result = entityFacturas;
            }
            return result;
        }
        #endregion
    }
}
