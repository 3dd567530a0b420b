/*
 * Builds a list of remito summaries for the current Empresa, either for an explicit set of
 * document IDs or through a combination of optional filters, and then fills in each row in memory.
 * One database query projects the remitos and their lines into RemitoSelectionData. Separate
 * batched queries then load deposits, document types, invoices, users, clients, addresses, SKUs
 * and CFE data into dictionaries keyed by ID, and a single loop copies those values onto each row.
 * Client-category price lists come from ClienteCommonMgr and SKU details from ProductoCommonMgr,
 * and both share this manager's Context, CallerUser, Empresa and Sucursal. When exactly one ID is
 * requested, thumbnails are included and additional barcodes are loaded for that remito.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Objects;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public partial class DocumentoCommonMgr : BLManager
    {
        /// <summary>
        /// Returns the matching remitos with lines, branch, deposit, client, invoice, user,
        /// address, SKU and CFE details already resolved. A non-empty remitosID wins over every
        /// other filter, including the date range and pendientesDeFacturar. A null or empty list
        /// turns on the optional filters instead, and each non-null argument adds one more AND
        /// condition.
        /// </summary>
        public List<RemitoSelectionData> GetRemitosByFilter(List<long> remitosID, EntityID<Sucursal> idSucursalOrigen = null, EntityID<Deposito> idDepositoOrigen = null, EntityID<Sucursal> idsucursalDestino = null, EstadoRemito? estado = null, DateTime? desde = null, DateTime? hasta = null, EntityID<Cliente> idCliente = null, EntityID<TipoDocumento> tipoDocID = null, string numeroSerie_Lote = null, EntityID<Deposito> idDepositoDestino = null, bool pendientesDeFacturar = false)
        {
            #region Filtro

            // Both bounds go through the date helpers before the query lambdas capture them. They
            // only take effect in the filter branch, because an explicit ID list skips the date
            // check entirely.
            desde = desde.GetDateFloorOrMinDate();
            hasta = hasta.GetDateCeilingOrMaxDate();

            // The base query is passed through FilterEmpresaAndBorrados with the current Empresa.
            // The identity Select yields an IQueryable that the conditional Where calls below keep
            // reassigning.
            var query = Context.EmptyRemitoSet
                         .FilterEmpresaAndBorrados(Empresa)
                         .Select(x => x);

            // An empty list counts as no list, so passing new List<long>() applies the filters
            // rather than returning nothing.
            if (remitosID != null && remitosID.Any())
            {
                // Contains over a local list is translated to an IN clause. IDs that don't exist,
                // or that belong to another Empresa, are silently dropped.
                query = query.Where(x => remitosID.Contains(x.IDDocumento));
            }
            else
            {
                // Rows with a null FechaDocumento pass both date checks, so undated remitos appear
                // whatever range is given.
                query = query.Where(x => (x.FechaDocumento == null || x.FechaDocumento >= desde) && (x.FechaDocumento == null || x.FechaDocumento <= hasta));

                if (tipoDocID != null)
                {
                    query = query.Where(x => x.IDTipoDocumento == tipoDocID.ID);
                }
                if (estado.HasValue)
                {
                    query = query.Where(x => x.tEstado == (int)estado);
                }
                if (idSucursalOrigen != null)
                {
                    query = query.Where(x => x.IDSucursal == idSucursalOrigen.ID);
                }
                if (idDepositoOrigen != null)
                {
                    // Besides the ID match, the origin deposit navigation must exist.
                    query = query.Where(x => x.DepositoOrigen != null && x.IDDepositoOrigen == idDepositoOrigen.ID);
                }
                if (idsucursalDestino != null)
                {
                    // The destination branch has no column on the remito itself. It is reached
                    // through the destination deposit's IDSucursal, so remitos without a
                    // destination deposit are excluded whenever this filter is set.
                    query = query.Where(x => x.DepositoDestino != null && x.DepositoDestino.IDSucursal == idsucursalDestino.ID);
                }
                if (idCliente != null)
                {
                    query = query.Where(x => x.IDCliente == idCliente.ID);
                }
                if (!numeroSerie_Lote.IsNullOrWhiteSpace())
                {
                    // Substring match: a remito qualifies if any of its lines has a TextoLote
                    // containing the given text.
                    query = query.Where(x => x.Lineas.Any(y => y.TextoLote.Contains(numeroSerie_Lote)));
                }
                if (pendientesDeFacturar)
                {
                    // Pending invoicing means no invoice is linked yet (IDFactura is null).
                    query = query.Where(x => x.IDFactura == null);
                }
                if (idDepositoDestino != null)
                {
                    // Mirrors the origin-deposit filter, but for the destination and with the same
                    // navigation-exists requirement.
                    query = query.Where(x => x.DepositoDestino != null && x.IDDepositoDestino == idDepositoDestino.ID);
                }
            }

            #endregion Filtro

            #region Ejecución

            //Ejecuta.
            var data = query
                .Select(x => new RemitoSelectionData
                {
                    ID = x.IDDocumento,
                    VersionApp = x.VersionApp,
                    SerieInterna = x.SerieInterna,
                    NumeroInterno = x.NumeroInterno,
                    FechaDocumento = x.FechaDocumento,
                    IDMoneda = x.IDMoneda.HasValue ? x.IDMoneda.Value : 0,
                    IDTipoDocumento = x.IDTipoDocumento,
                    Anulado = (DateTime?)x.OrdenAnulacion.Fecha,
                    Moneda = x.Moneda.Nombre,
                    MonedaSimbolo = x.Moneda.Simbolo,
                    NumeroPreImpresoFormVia1 = x.Formularios.FirstOrDefault() != null ? (long?)x.Formularios.FirstOrDefault().NumeroPreImp : null,
                    SeriePreImpresaFormVia1 = x.Formularios.FirstOrDefault() != null ? (string)x.Formularios.FirstOrDefault().SeriePreImp : null,
                    IDDepositoOrigen = x.IDDepositoOrigen,
                    IDDepositoDestino = x.IDDepositoDestino,
                    IDCliente = x.IDCliente,
                    IdUsuarioConfirmacion = x.IDUsuarioConfirmacion,
                    IdUsuarioSalida = x.IDUsuarioSalida,
                    IDDireccion = x.IDDireccionDestino,
                    Descripcion = x.Descripcion,
                    FechaEnviar = x.FechaEnviar,
                    EstadoRemito = (EstadoRemito)x.tEstado,
                    PedidoSerie = x.Pedido.SerieInterna,
                    PedidoNumero = (long?)x.Pedido.NumeroInterno,
                    CreadoEnDestino = x.CreadoEnDestino,
                    IDFactura = x.IDFactura,
                    FechaConfirmado = x.FechaConfirmado,
                    FechaEntregado = x.FechaEntregado,
                    FechaRecibido = x.FechaRecibido,
                    FechaImpresion = x.FechaImpresion,
                    FechaEstimadaArribo = x.FechaEstimadaArribo,
                    Bultos = x.Bultos,
                    Lineas = x.Lineas.Select(l => new RemitoSelectionData.RemitoLineaSelectionData
                    {
                        ID = l.IDRemitoLinea,                        
                        Cantidad = l.CantidadEnviar,
                        IDSKUEmpresa = l.IDSKUEmpresa,
                        PrecioUnitario = (decimal?)l.PrecioUnitario,
                        PrecioUnitarioLista = (decimal?)l.PrecioUnitarioLista,
                        PrecioManual = l.PrecioManual,
                        Descuento1 = l.Descuento1,
                        Descuento2 = l.Descuento2,
                        TextoLote = l.TextoLote,
                    }),
                    IDOrdenWeb = x.IDOrdenWeb
                }).ToList();            
            
            // Gathers every deposit referenced as origin or destination. For example, rows (origin
            // 5, destination 7) and (origin 5, no destination) give [5, 7]. The origin ID is never
            // null, which the loop relies on when it indexes depositos_dict without checking.
            var idsDepositos = data.Select(x => x.IDDepositoOrigen).Union(data.Where(x => x.IDDepositoDestino.HasValue).Select(x => x.IDDepositoDestino.Value)).Distinct().ToList();
            // One query loads each referenced deposit with its branch, company and branch-address
            // data. This is what gives each row its origin and destination branch names and the
            // issuing company details.
            var depositos_dict = Context._EmptyDepositoSet.Where(x => idsDepositos.Contains(x.IDDeposito))
                .Select(x => new
                {
                    x.IDDeposito,
                    DepositoNombre = x.Nombre,
                    SucursalNombre = x.Sucursal.Nombre,
                    x.IDSucursal,
                    SucursalEmpresaNroRegImpositivo = x.Sucursal.Empresa.NroRegImpositivo,
                    EmpresaNombre = x.Sucursal.Empresa.RazonSocial,
                    SucursalDireccionCalle = x.Sucursal.Direccion.Calle,
                    SucursalDireccionNumero = x.Sucursal.Direccion.Numero,
                    SucursalDireccionApto = x.Sucursal.Direccion.Apartamento
                }).ToDictionary(x => x.IDDeposito);
            // Each row's document type must be in this dictionary, because the loop indexes it
            // directly.
            var idsTiposDocumento = data.Select(x => x.IDTipoDocumento).Distinct().ToList();
            // Whole TipoDocumento entities are loaded, since the loop reads EsDevolucion, Nombre
            // and Modo, and EsCFE is checked further down.
            var tiposDocumentos_dict = Context._EmptyTipoDocumentoSet.Where(x => idsTiposDocumento.Contains(x.IDTipoDocumento)).ToDictionary(x => x.IDTipoDocumento);
            // Only rows that already have an invoice contribute an ID. Invoices are read from the
            // generic document set, limited to series, number and date.
            var idsFacturas = data.Where(x => x.IDFactura.HasValue).Select(x => x.IDFactura.Value).Distinct().ToList();
            var Facturas_dict = Context._EmptyDocumentoSet.Where(x => idsFacturas.Contains(x.IDDocumento))
                .Select(x => new
                {
                    x.IDDocumento,
                    x.SerieInterna,
                    x.NumeroInterno,
                    x.FechaDocumento
                }).ToDictionary(x => x.IDDocumento);
            // Confirmation and exit users are looked up in two separate queries against the same
            // user set. A user who appears in both roles is simply fetched twice.
            var idsUsuariosConfirmacion = data.Where(x => x.IdUsuarioConfirmacion.HasValue).Select(x => x.IdUsuarioConfirmacion.Value).Distinct().ToList();
            var UsuarioConfirmacion_dict = Context._EmptyUsuarioSet.Where(x => idsUsuariosConfirmacion.Contains(x.IDUsuario))
                .Select(x => new
                {
                    x.IDUsuario,
                    x.NombreUsuario
                }).ToDictionary(x => x.IDUsuario);
            var idsUsuariosSalida = data.Where(x => x.IdUsuarioSalida.HasValue).Select(x => x.IdUsuarioSalida.Value).Distinct().ToList();
            var UsuarioSalida_dict = Context._EmptyUsuarioSet.Where(x => idsUsuariosSalida.Contains(x.IDUsuario))
                .Select(x => new
                {
                    x.IDUsuario,
                    x.NombreUsuario
                }).ToDictionary(x => x.IDUsuario);

            // The same client ID list feeds three lookups: the general client, the retail subtype
            // and the wholesale subtype. A client missing from a subtype set just leaves that
            // subtype's fields unset on the row.
            var idsClientes = data.Where(x => x.IDCliente.HasValue).Select(x => x.IDCliente.Value).Distinct().ToList();
            var clientes_dict = Context._EmptyClienteSet.Where(x => idsClientes.Contains(x.IDCliente))
                    .Select(x => new
                    {
                        x.IDCliente,
                        x.Nombre,
                        x.EmpresaCliente,
                        x.NumeroRegistroImpositivo,
                        CategoriaClienteHabilitado = x.CategoriaCliente == null ? false : x.CategoriaCliente.Habilitado,
                        x.IDCategoriaCliente
                    }).ToDictionary(x => x.IDCliente);
            // Retail-only data: surname, identity document and the name of its document type.
            var clientesRetail_dict = Context.EmptyClienteRetailSet.Where(x => idsClientes.Contains(x.IDCliente))
                    .Select(x => new
                    {
                        x.IDCliente,
                        x.Nombre,
                        x.Apellido,
                        x.DocumentoIdentidad,
                        TipoDocIdentidad = x.TipoDocIdentidad.Nombre
                    }).ToDictionary(x => x.IDCliente);
            // Wholesale-only data: price list name, default payment term name and code.
            var clientesMayorista_dict = Context.EmptyClienteMayoristaSet.Where(x => idsClientes.Contains(x.IDCliente))
                .Select(x => new
                {
                    x.IDCliente,
                    ListaPrecios = x.ListaPrecios.Nombre,
                    TerminoPago = x.TerminoPagoDefault.Nombre,
                    x.Codigo,
                }).ToDictionary(x => x.IDCliente);
            // Both stay null unless the check below finds at least one row whose client has an
            // enabled category. The loop only dereferences them under that same condition.
            List<CategoriaClienteRetail> categoriasClienteRetail = null;
            ClienteCommonMgr clienteMgr = null;
            if (data.Any(x => x.IDCliente.HasValue && clientes_dict.ContainsKey(x.IDCliente.Value) && clientes_dict[x.IDCliente.Value].CategoriaClienteHabilitado))
            {
                clienteMgr = new ClienteCommonMgr(Context, CallerUser, Empresa, Sucursal);
                // Every retail category in the set is loaded, not only those referenced, together
                // with the included price-list navigations that GetListaPreciosCategoriaCliente
                // can use.
                categoriasClienteRetail = Context.EmptyCategoriaClienteRetailSet.Include(x => x.ListaPrecio)
                    .Include(x => x.Sucursales[0].ListaPrecio)
                    .ToList();
            }

            // Destination addresses are loaded as full entities for the Direccion fields set in
            // the loop.
            var idsDirecciones = data.Where(x => x.IDDireccion.HasValue).Select(x => x.IDDireccion.Value).Distinct().ToList();
            var direcciones_dict = Context._EmptyDireccionSet.Where(x => idsDirecciones.Contains(x.IDDireccion)).ToDictionary(x => x.IDDireccion);
            // Flattens the SKU IDs from every line of every remito. Two remitos that share a SKU
            // produce one ID.
            var idsSKUEmpresa = data.SelectMany(r => r.Lineas, (r, l) => l.IDSKUEmpresa).Distinct().ToList();
            // The dictionary stays null when no row has lines. In that case the line loop never
            // runs, so it is never read.
            Dictionary<long, SKUEmpresaSelectionData> idsSKUEmpresa_dict = null;
            var productoMgr = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);
            if (idsSKUEmpresa.Any())
            {
                // Images are requested only when exactly one ID was passed; remitosID?.Count == 1
                // is false for a null list. Only the ID list and the image flag vary between calls
                // here.
                var idsSKUEmpresa_list = productoMgr.GetSKUsEmpresaByFilter(null, null, true, false, new ParamObjects.ProductoFilterParam { IdsSKUsEmpresa = idsSKUEmpresa, IncluirImagen = remitosID?.Count == 1 }, null, false, null, false);
                idsSKUEmpresa_dict = idsSKUEmpresa_list.ToDictionary(x => x.ID);
            }

            // Starts empty so that TryGetValue in the loop works unchanged when no CFE data is
            // fetched.
            var cfes = new Dictionary<long, CFEDataSelectionData>();
            // If any document type among the results is a CFE type, CFE data is fetched for every
            // result.
            var esCFE = tiposDocumentos_dict.Any(x => x.Value.EsCFE);
            if (esCFE)
            {
                // The filtered query is reused as a subquery, so the database re-applies all
                // filters instead of using the IDs already in data. Keyed by IDDocumento, so a
                // document is expected to have at most one CFE_DATA row.
                cfes = Context.EmptyCFE_DATA
                    .Where(x => query.Select(y => y.IDDocumento).Contains(x.IDDocumento))
                    .Select(x => new CFEDataSelectionData
                    {
                        Estado = (EstadoCFE)x.tEstado,
                        TipoCFE = x.TipoCFE,
                        IDDocumento = x.IDDocumento,
                        CodSeguridad = x.CodSeguridad,
                        AutorizacionCAE = x.AutorizacionCAE,
                        VencimientoCAE = x.VencimientoCAE,
                        InicioCAE = x.InicioCAE,
                        FinCAE = x.FinCAE,
                        URLVerifTexto = x.URLVerifTexto,
                        URLQR = x.URLQR
                    }).ToDictionary(x => x.IDDocumento);
            }


            // Everything from here on happens in memory. Each row gets its values from the
            // dictionaries built above.
            foreach (var r in data)
            {
                CFEDataSelectionData CFEData = null;
                // Rows without CFE data keep whatever CFEData the projection left.
                if (cfes.TryGetValue(r.ID, out CFEData))
                    r.CFEData = CFEData;

                // These lookups tolerate a missing or unresolved ID and yield null, which the ?.
                // assignments below turn into null fields.
                var UsuarioConfirmacion = r.IdUsuarioConfirmacion.HasValue && UsuarioConfirmacion_dict.ContainsKey(r.IdUsuarioConfirmacion.Value) ? UsuarioConfirmacion_dict[r.IdUsuarioConfirmacion.Value] : null;
                var UsuarioSalida = r.IdUsuarioSalida.HasValue && UsuarioSalida_dict.ContainsKey(r.IdUsuarioSalida.Value) ? UsuarioSalida_dict[r.IdUsuarioSalida.Value] : null;
                var cliente = r.IDCliente.HasValue && clientes_dict.ContainsKey(r.IDCliente.Value) ? clientes_dict[r.IDCliente.Value] : null;
                var clienteRetail = r.IDCliente.HasValue && clientesRetail_dict.ContainsKey(r.IDCliente.Value) ? clientesRetail_dict[r.IDCliente.Value] : null;
                if (clienteRetail != null)
                {
                    r.ClienteApellido = clienteRetail.Apellido;
                    r.ClienteTipoDocIdentidad = clienteRetail.TipoDocIdentidad;
                    r.ClienteNroDocumento = clienteRetail.DocumentoIdentidad;
                }
                var clienteMayorista = r.IDCliente.HasValue && clientesMayorista_dict.ContainsKey(r.IDCliente.Value) ? clientesMayorista_dict[r.IDCliente.Value] : null;
                if (clienteMayorista != null)
                {
                    r.ListaPrecioCliente = clienteMayorista.ListaPrecios;
                    r.TerminoPagoCliente = clienteMayorista.TerminoPago;
                    r.ClienteMayCodigo = clienteMayorista.Codigo;
                }
                // Indexed directly, so every remito's origin deposit must have been loaded;
                // otherwise this throws KeyNotFoundException. The destination lookup on the next
                // line tolerates absence.
                var depositoOrigen = depositos_dict[r.IDDepositoOrigen];
                var depositoDestino = r.IDDepositoDestino.HasValue && depositos_dict.ContainsKey(r.IDDepositoDestino.Value) ? depositos_dict[r.IDDepositoDestino.Value] : null;
                var factura = r.IDFactura.HasValue && Facturas_dict.ContainsKey(r.IDFactura.Value) ? Facturas_dict[r.IDFactura.Value] : null;
                var direccionCliente = r.IDDireccion.HasValue && direcciones_dict.ContainsKey(r.IDDireccion.Value) ? direcciones_dict[r.IDDireccion.Value] : null;
                // Same direct indexing as the origin deposit: a row whose document type was not
                // loaded throws here.
                var tipoDoc = tiposDocumentos_dict[r.IDTipoDocumento];

                r.SucursalOrigen = depositoOrigen.SucursalNombre;
                // IDSucursalOrigen must be set before the category block below, which uses it to
                // choose the branch-specific price list.
                r.IDSucursalOrigen = depositoOrigen.IDSucursal;
                r.SucursalDestino = depositoDestino?.SucursalNombre;
                r.IDSucursalDestino = depositoDestino?.IDSucursal;
                r.SucursalDestinoRUT = depositoDestino?.SucursalEmpresaNroRegImpositivo;
                r.DepositoOrigen = depositoOrigen.DepositoNombre;
                r.DepositoDestino = depositoDestino?.DepositoNombre;
                r.FacturaSerieInterna = factura?.SerieInterna;
                r.FacturaNumeroInterno = factura?.NumeroInterno;
                r.FechaFacturado = factura?.FechaDocumento;
                r.ClienteNombre = cliente?.Nombre;
                r.ClienteEmpresa = cliente?.EmpresaCliente;
                r.ClienteRUT = cliente?.NumeroRegistroImpositivo;
                // A category is copied only when the client's category is enabled, which is the
                // same test that triggered loading categoriasClienteRetail and clienteMgr.
                r.IDCategoriaCliente = cliente != null && cliente.CategoriaClienteHabilitado ? cliente.IDCategoriaCliente : (long?)null;
                if(r.IDCategoriaCliente.HasValue)
                {
                    // First throws if the category ID is not among the loaded retail categories.
                    var CategoriaCliente          = categoriasClienteRetail.First(x => x.ID == r.IDCategoriaCliente.Value);
                    r.CatogiraCliente             = CategoriaCliente.Nombre;
                    // The price list is resolved against the remito's origin branch, so the same
                    // category can yield different lists for remitos from different branches.
                    var ListaPreciosCategoriaCliente = clienteMgr.GetListaPreciosCategoriaCliente(CategoriaCliente, new EntityID<Sucursal>(r.IDSucursalOrigen));
                    // A null result leaves both price-list fields unset, while the category name
                    // stays assigned.
                    if(ListaPreciosCategoriaCliente != null)
                    {
                        r.IDListaPreciosCategoriaCliente    = ListaPreciosCategoriaCliente.ID;
                        r.ListaPreciosCategoriaClienteNombre = ListaPreciosCategoriaCliente.Nombre;
                    }
                }
                r.UsuarioConfirmacion = UsuarioConfirmacion?.NombreUsuario;
                r.UsuarioSalida = UsuarioSalida?.NombreUsuario;
                // With no address, every Direccion field is null.
                r.DireccionApto = direccionCliente == null ? null : direccionCliente.Apartamento;
                r.DireccionCalle = direccionCliente == null ? null : direccionCliente.Calle;
                r.DireccionCiudad = direccionCliente == null ? null : direccionCliente.Ciudad;
                r.DireccionCP = direccionCliente == null ? null : direccionCliente.CodigoPostal;
                r.DireccionEstado = direccionCliente == null ? null : direccionCliente.Estado;
                r.DireccionLocalidad = direccionCliente == null ? null : direccionCliente.Localidad;
                r.DireccionNumero = direccionCliente == null ? null : direccionCliente.Numero;
                r.DireccionPais = direccionCliente == null ? null : direccionCliente.Pais;
                // These come from the document type loaded for the row, so a return type is
                // flagged through EsDevolucion.
                r.TipoDocumentoEsDevolucion = tipoDoc.EsDevolucion;
                r.TipoDocumentoNombre       = tipoDoc.Nombre;
                r.TipoDocumentoModo         = tipoDoc.Modo;
                // The issuing branch's address, tax number and company name always come from the
                // origin deposit, never from the destination.
                r.SucursalDireccionCalle    = depositoOrigen.SucursalDireccionCalle;
                r.SucursalDireccionNumero   = depositoOrigen.SucursalDireccionNumero;
                r.SucursalDireccionApto     = depositoOrigen.SucursalDireccionApto;
                r.NroRegImpositivoSucursal  = depositoOrigen.SucursalEmpresaNroRegImpositivo;
                r.EmpresaNombre             = depositoOrigen.EmpresaNombre;
                // SucursalNombre repeats the origin branch name assigned above.
                r.SucursalNombre            = r.SucursalOrigen;

                foreach (var l in r.Lineas)
                {
                    SKUEmpresaSelectionData skuEmpresa = null;
                    // Lines are stored under a broader type, so each one is cast back to read
                    // IDSKUEmpresa and set the SKU fields.
                    var rl = l as RemitoSelectionData.RemitoLineaSelectionData;
                    // A missing SKU ID, or a null dictionary, lands in the catch. It is rethrown
                    // as ErrorDeProgramacionException carrying the SKU ID, and the partially
                    // filled list is discarded.
                    try
                    {
                        skuEmpresa = idsSKUEmpresa_dict[rl.IDSKUEmpresa];
                    }
                    catch (Exception)
                    { 
                        throw new ErrorDeProgramacionException($"No se encontró el SKUEmpresa ID {rl.IDSKUEmpresa}.");
                    }

                    rl.CodigoSKU = skuEmpresa.CodigoInterno;
                    rl.CodigoProducto = skuEmpresa.ProductoCodigo;
                    rl.ImpuestoTasa = skuEmpresa.ImpuestoTasa;
                    rl.Producto = skuEmpresa.Producto;
                    // Talle is optional on a SKU, so all three size values become null when it is
                    // absent.
                    rl.TalleValor1 = skuEmpresa.Talle?.Valor1;
                    rl.TalleValor2 = skuEmpresa.Talle?.Valor2;
                    rl.TalleValor3 = skuEmpresa.Talle?.Valor3;
                    rl.Color = skuEmpresa.Color;
                    // Thumbnail is only filled when images were requested, which happens for
                    // single-ID calls.
                    rl.Thumbnail = skuEmpresa.Thumbnail;
                }
            }

            #region Código de barras adicional

            // Additional barcodes are loaded only for a single requested ID that returned a row.
            // The full SKU ID list is passed, and for one remito it is exactly that remito's SKUs.
            if (remitosID != null && remitosID.Count == 1 && data.Any())
            {
                var firstRemito = data.FirstOrDefault();
                LoadCodigoBarrasAdicional(firstRemito, idsSKUEmpresa);
            }


            #endregion

            #endregion Ejecución

            // An empty result still runs the lookup queries with empty ID lists and returns an
            // empty list.
            return data;
        }
    }
}
