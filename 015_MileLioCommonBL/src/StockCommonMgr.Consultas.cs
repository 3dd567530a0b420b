/*
 * Read-only stock queries: each method filters a Context set, with a null filter argument
 * disabling its condition, and projects the rows into selection-data objects. Where an enum has to
 * be set from a stored integer state, the rows are first materialised into anonymous objects with
 * ToList and cast afterwards in memory. GetFotoStockOtrasSucursales and
 * GetConsultaStockSKUsEmpresa run several separate queries and join their results in memory by SKU
 * and branch ids. None of the methods writes to Context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.BL.Model;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        /// <summary>
        /// usuario matches any part of the responsible user's name; soloNoFinalizados keeps only
        /// inventories without FechaFin. Results come newest FechaInicio first.
        /// </summary>
        public List<InventarioSelectionData> GetInventariosByFilter(string usuario, EntityID<Sucursal> idSucursal, EntityID<Deposito> idDeposito, bool soloNoFinalizados)
        {
            // These nullable ids feed the null-or-equal checks below, so a null id leaves that
            // condition out.
            long? sucursal = idSucursal.GetIDOrNull(), deposito = idDeposito.GetIDOrNull();
            // The SKU sums are taken as double? so an inventory with no SKU rows sums to null,
            // which ?? turns into 0, rather than failing on an empty sum.
            return Context.EmptyInventarioSet.Where(x =>
                    (usuario == null || x.UsuarioResponsable.NombreUsuario.Contains(usuario))
                    && (sucursal == null || x.Deposito.IDSucursal == sucursal) && (deposito == null || x.IDDeposito == deposito)
                    && (!soloNoFinalizados || x.FechaFin == null))
                .OrderByDescending(x => x.FechaInicio)
                .Select(x => new InventarioSelectionData()
                {
                    ID = x.IDInventario,
                    Sucursal = x.Deposito.Sucursal.Nombre,
                    FechaInicio = x.FechaInicio,
                    FechaFin = x.FechaFin,
                    NombreUsuario = x.UsuarioResponsable.NombreUsuario,
                    NombreDeposito = x.Deposito.Nombre,
                    CantidadTeorica = x.SKUs.Sum(s => (double?)s.CantidadTeorica) ?? 0,
                    CantidadContada = x.SKUs.Sum(s => (double?)s.CantidadContada) ?? 0,
                    Dato6 = x.Dato6,
                    FechaCreacion = x.FechaCreacion
                }).ToList();
        }

        /// <summary>
        /// Returns every SKU line of one inventory with no ordering applied; idInventario is
        /// dereferenced, so it must not be null. SKUEmpresa carries only its ID.
        /// </summary>
        public List<InventarioSKUSelectionData> GetInvetarioSKUs(EntityID<Inventario> idInventario)
        {
            return Context.EmptyInventarioSKUSet.Where(x => x.IDInventario == idInventario.ID)
                .Select(x => new InventarioSKUSelectionData()
                {
                    ID = x.IDInventarioSKU,
                    IDSKUEmpresa = x.IDSKUempresa,
                    CantidadTeorica = x.CantidadTeorica,
                    CantidadContada = x.CantidadContada,
                    SKUEmpresa = new SKUEmpresaSelectionData() { ID = x.IDSKUempresa }
                }).ToList();
        }

        /// <summary>
        /// Lines of delivery notes sent between branches and not yet received (also confirmed
        /// ones, not yet sent, when includeConfirmado).
        /// </summary>
        public List<SKUsARecibirSelectionData> GetSKUsPendientesRecibir(long? idSucursalOrigen, long? idSucursalDestino, DateTime? fechaDesde, bool includeConfirmado)
        {
            // The note states are compared as ints because Remito.tEstado is an integer column.
            int enviado = (int)EstadoRemito.ENVIADO, confirmado = (int)EstadoRemito.CONFIRMADO;
            // Branch filters go through each note's origin and destination warehouse. fechaDesde
            // bounds only the note's document date. The second Select runs in memory after ToList
            // and casts tEstado back to EstadoRemito.
            return Context.EmptyRemitoLineaSet.Where(x =>
                    (x.Remito.tEstado == enviado || (includeConfirmado && x.Remito.tEstado == confirmado))
                    && (idSucursalOrigen == null || x.Remito.DepositoOrigen.IDSucursal == idSucursalOrigen)
                    && (idSucursalDestino == null || x.Remito.DepositoDestino.IDSucursal == idSucursalDestino)
                    && (fechaDesde == null || x.Remito.FechaDocumento >= fechaDesde))
                .Select(x => new
                {
                    x.IDSKUEmpresa, x.CantidadEnviar, x.IDRemito, x.Remito.tEstado, x.Remito.SerieInterna, x.Remito.NumeroInterno,
                    x.Remito.FechaEstimadaArribo, x.Remito.FechaEnviar, x.Remito.FechaEntregado,
                    Origen = x.Remito.DepositoOrigen.Sucursal.Nombre, Destino = x.Remito.DepositoDestino.Sucursal.Nombre
                }).ToList()
                .Select(x => new SKUsARecibirSelectionData()
                {
                    SKUEmpresa = new SKUEmpresaSelectionData() { ID = x.IDSKUEmpresa },
                    Cantidad = x.CantidadEnviar,
                    SucursalOrigenNombre = x.Origen,
                    SucursalDestinoNombre = x.Destino,
                    RemitoSerieInterna = x.SerieInterna,
                    RemitoNumeroInterno = x.NumeroInterno,
                    EstadoRemito = (EstadoRemito)x.tEstado,
                    FechaEstimadaArriboRemito = x.FechaEstimadaArribo,
                    FechaEnvio = x.FechaEnviar,
                    FechaEntrega = x.FechaEntregado,
                    IDRemito = x.IDRemito
                }).ToList();
        }

        public List<PrestamoMercaderiaSelectionData> GetPrestamosByFilter(EntityID<PrestamoMercaderia> idPrestamo, EntityID<Cliente> clienteID, DateTime? fechaDesde, DateTime? fechaHasta,
            bool soloPendientes, bool usarFechaHoraExacta, EntityID<Sucursal> sucursal)
        {
            // Each null id disables its condition in the query.
            long? prestamo = idPrestamo.GetIDOrNull(), cliente = clienteID.GetIDOrNull(), idSucursal = sucursal.GetIDOrNull();
            // Unless exact times are requested, the lower bound drops to midnight; for example,
            // fechaDesde of 10:30 on a day becomes 00:00 that day.
            DateTime? desde = usarFechaHoraExacta || fechaDesde == null ? fechaDesde : fechaDesde.Value.Date;
            // Date.AddDays(1).AddTicks(-1) gives the last tick of the same day; for example,
            // fechaHasta of 10:30 becomes 23:59:59.9999999, so the whole day is included.
            DateTime? hasta = usarFechaHoraExacta || fechaHasta == null ? fechaHasta : fechaHasta.Value.Date.AddDays(1).AddTicks(-1);
            // soloPendientes keeps loans in either the PRESTADO or the RESERVADO state.
            int prestado = (int)EstadoPrestamo.PRESTADO, reservado = (int)EstadoPrestamo.RESERVADO;
            // The query fills the data object and the raw tEstado; the final in-memory Select sets
            // EstadoPrestamo on that same object and returns it. Results come newest Fecha first.
            return Context.EmptyPrestamoMercaderiaSet.Where(x =>
                    (prestamo == null || x.IDPrestamoMercaderia == prestamo) && (cliente == null || x.IDCliente == cliente)
                    && (idSucursal == null || x.DepositoOrigen.IDSucursal == idSucursal)
                    && (desde == null || x.Fecha >= desde) && (hasta == null || x.Fecha <= hasta)
                    && (!soloPendientes || x.tEstado == prestado || x.tEstado == reservado))
                .OrderByDescending(x => x.Fecha)
                .Select(x => new
                {
                    Data = new PrestamoMercaderiaSelectionData()
                    {
                        ID = x.IDPrestamoMercaderia,
                        Comentarios = x.Comentarios,
                        IDCliente = x.IDCliente,
                        ClienteNombre = x.Cliente.Nombre,
                        IDSucursal = x.DepositoOrigen.IDSucursal,
                        Sucursal = x.DepositoOrigen.Sucursal.Nombre,
                        IDDeposito = x.IDDepositoOrigen,
                        Deposito = x.DepositoOrigen.Nombre,
                        UsuarioResponsable = x.UsuarioResponsable.NombreUsuario,
                        Fecha = x.Fecha,
                        IDSKUEmpresa = x.IDSKUEmpresa,
                        SKUEmpresa = new SKUEmpresaSelectionData() { ID = x.IDSKUEmpresa },
                        PrecioUnitario = x.PrecioUnitario,
                        IDMoneda = x.IDMoneda,
                        MonedaSimbolo = x.Moneda.Simbolo
                    },
                    x.tEstado
                }).ToList()
                .Select(x => { x.Data.EstadoPrestamo = (EstadoPrestamo)x.tEstado; return x.Data; }).ToList();
        }

        public List<PedidoSelectionData> GetPedidosByFilter(EntityID<Pedido> idPedido, EntityID<Sucursal> idSucursalOrigen, EntityID<Sucursal> idSucursalDestino, EntityID<ClienteMayorista> idClienteMayorista, EstadoPedido? estado,
            DateTime? desde, DateTime? hasta, DateTime? limiteDesde, DateTime? limiteHasta, bool mostrarCancelados, string nroPedidoExterno, bool mostrarPedidosSinAceptarPorSolicitante, EntityID<Temporada> idTemporada)
        {
            // Each null id disables its condition.
            long? pedido = idPedido.GetIDOrNull(), origen = idSucursalOrigen.GetIDOrNull(), destino = idSucursalDestino.GetIDOrNull(),
                cliente = idClienteMayorista.GetIDOrNull(), temporada = idTemporada.GetIDOrNull();
            // A null estado matches any state.
            int? tEstado = (int?)estado;
            // Cancelled orders are dropped whenever mostrarCancelados is false, even if estado
            // asks for CANCELADO; that combination returns an empty list.
            int cancelado = (int)EstadoPedido.CANCELADO;
            // desde and hasta are compared with FechaPedido exactly as given, with no day
            // rounding, and limiteDesde and limiteHasta with Fechalimite. nroPedidoExterno must
            // match exactly. Results come newest FechaPedido first, and the state is cast to
            // EstadoPedido in memory.
            return Context.EmptyPedidoSet.Where(x =>
                    (pedido == null || x.IDDocumento == pedido) && (origen == null || x.IDSucursalOrigen == origen) && (destino == null || x.IDSucursalDestino == destino)
                    && (cliente == null || x.IDCliente == cliente) && (tEstado == null || x.tEstado == tEstado) && (mostrarCancelados || x.tEstado != cancelado)
                    && (desde == null || x.FechaPedido >= desde) && (hasta == null || x.FechaPedido <= hasta)
                    && (limiteDesde == null || x.Fechalimite >= limiteDesde) && (limiteHasta == null || x.Fechalimite <= limiteHasta)
                    && (nroPedidoExterno == null || x.NroPedidoExterno == nroPedidoExterno) && (temporada == null || x.IDTemporada == temporada))
                .OrderByDescending(x => x.FechaPedido)
                .Select(x => new
                {
                    x.IDDocumento, x.SerieInterna, x.NumeroInterno, x.FechaPedido, x.Fechalimite, x.FechaDocumento, x.tEstado, x.Descripcion, x.NroPedidoExterno, x.IDCliente, x.IDDireccion,
                    SucursalOrigen = x.SucursalOrigen.Nombre, SucursalDestino = x.SucursalDestino.Nombre, CodSucursalOrigen = x.SucursalOrigen.Codigo, CodSucursalDestino = x.SucursalDestino.Codigo,
                    TipoDocumentoNombre = x.TipoDocumento.Nombre, Temporada = x.Temporada.Nombre
                }).ToList()
                .Select(x => new PedidoSelectionData()
                {
                    ID = x.IDDocumento, SerieInterna = x.SerieInterna, NumeroInterno = x.NumeroInterno, FechaPedido = x.FechaPedido, FechaLimite = x.Fechalimite,
                    FechaDocumento = x.FechaDocumento, EstadoPedido = (EstadoPedido)x.tEstado, Descripcion = x.Descripcion, NroPedidoExterno = x.NroPedidoExterno,
                    IDCliente = x.IDCliente, IDDireccion = x.IDDireccion, SucursalOrigen = x.SucursalOrigen, SucursalDestino = x.SucursalDestino,
                    CodSucursalOrigen = x.CodSucursalOrigen, CodSucursalDestino = x.CodSucursalDestino, TipoDocumentoNombre = x.TipoDocumentoNombre, Temporada = x.Temporada
                }).ToList();
        }

        /// <summary>
        /// Current stock of the products' SKUs in each branch (the given ones, else all but this
        /// one unless incluirStockSucursalActual), keyed by SKU.
        /// </summary>
        public Dictionary<long, StockSKUSucursales> GetFotoStockOtrasSucursales(List<EntityID<Producto>> idsProductos, List<long> idsSucursales, bool mostrarSoloMayorCero, bool incluirStockSucursalActual)
        {
            // idsProductos must not be null; a null idsSucursales selects every branch.
            var productos = idsProductos.Select(x => x.ID).ToList();
            // When Sucursal is null, actual is -1 and the exclusion compares branch ids against -1
            // instead of reading a null branch.
            long actual = Sucursal != null ? Sucursal.IDSucursal : -1;
            // The branch entities are loaded once and keyed by id, so the loop below can look them
            // up without further queries.
            var sucursales = Context.EmptySucursalSet.Where(x => (idsSucursales == null || idsSucursales.Contains(x.IDSucursal)) && (incluirStockSucursalActual || x.IDSucursal != actual))
                .ToList().ToDictionary(x => x.IDSucursal);
            var ids = sucursales.Keys.ToList();
            // A single query fetches current stock for every SKU whose product is in the list,
            // limited to the selected branches.
            var stocks = Context.EmptyResumenStockActualSet
                .Where(x => ids.Contains(x.IDSucursal) && productos.Contains(x.SKUEmpresa.SKU.IDProducto))
                .Select(x => new { x.IDSKUEmpresa, x.IDSucursal, x.CantActual }).ToList();

            var result = new Dictionary<long, StockSKUSucursales>();
            // With mostrarSoloMayorCero, rows with CantActual of 0 or less are skipped, so a SKU
            // with no positive stock anywhere gets no key at all.
            foreach (var stock in stocks.Where(x => !mostrarSoloMayorCero || x.CantActual > 0))
            {
                // A SKU's entry is created the first time one of its rows appears; later rows for
                // other branches add to it.
                if (!result.ContainsKey(stock.IDSKUEmpresa))
                    result[stock.IDSKUEmpresa] = new StockSKUSucursales(stock.IDSKUEmpresa);
                // The lookup in sucursales always succeeds because the stock rows were limited to
                // those branch ids; the last three arguments are passed as 0.
                result[stock.IDSKUEmpresa].SetStockSucursal(sucursales[stock.IDSucursal], (double)stock.CantActual, 0, 0, 0);
            }
            return result;
        }

        /// <summary>
        /// One row per SKU and branch. CantDeposito is the stock counted in the branch's locations,
        /// or, with calcularStockTeorico or usarFechaHastaComoColumnaStockEnDeposito, the sum of its
        /// stock movements (up to fechaHasta when given). Goods sent and not yet received count as in
        /// transit on both ends; with calcularReservados or paraoms, units reserved by web orders
        /// picked up at the branch (but IDOrdenWebNoTomar) go to CantEnOrdenWeb. fechaDesde does not
        /// narrow stock.
        /// </summary>
        public List<ConsultaStock> GetConsultaStockSKUsEmpresa(List<SKUEmpresaSelectionData> skusEmpresa, List<long> idsSucursales, bool calcularStockTeorico = false, bool calcularReservados = false,
            DateTime? fechaDesde = null, DateTime? fechaHasta = null, bool ignoreStockZero = false, bool usarFechaHastaComoColumnaStockEnDeposito = false, bool paraoms = false, EntityID<OrdenWeb> IDOrdenWebNoTomar = null)
        {
            // Duplicate SKU ids are removed only for the queries; the loop walks skusEmpresa
            // itself, so a repeated entry produces repeated rows.
            var ids = skusEmpresa.Select(x => x.ID).Distinct().ToList();
            // idsSucursales must not be null here, unlike in GetFotoStockOtrasSucursales.
            var sucursales = Context.EmptySucursalSet.Where(x => idsSucursales.Contains(x.IDSucursal)).ToList();
            bool porMovimientos = calcularStockTeorico || usarFechaHastaComoColumnaStockEnDeposito;
            // Without fechaHasta, the upper bound is DateTime.MaxValue, so every movement counts.
            DateTime hasta = fechaHasta ?? DateTime.MaxValue;

            // Both sides of the conditional produce the same anonymous shape (IDSKUEmpresa,
            // IDSucursal, double Cantidad), which the ternary needs. Movements are summed up to
            // hasta per SKU and branch; location quantities are grouped by the branch of the
            // location's warehouse.
            var deposito = porMovimientos
                ? Context.EmptyMovimientoStockSet.Where(x => ids.Contains(x.IDSKUEmpresa) && idsSucursales.Contains(x.IDSucursal) && x.Fecha <= hasta)
                    .GroupBy(x => new { x.IDSKUEmpresa, x.IDSucursal }).Select(g => new { g.Key.IDSKUEmpresa, g.Key.IDSucursal, Cantidad = (double)g.Sum(x => x.Cantidad) }).ToList()
                : Context.EmptySKUEmpresaUbicacionSet.Where(x => ids.Contains(x.IDSKUEmpresa) && idsSucursales.Contains(x.Ubicacion.Deposito.IDSucursal))
                    .GroupBy(x => new { x.IDSKUEmpresa, x.Ubicacion.Deposito.IDSucursal }).Select(g => new { g.Key.IDSKUEmpresa, g.Key.IDSucursal, Cantidad = g.Sum(x => x.Cantidad) }).ToList();

            int enviado = (int)EstadoRemito.ENVIADO;
            // Transit covers every sent note for these SKUs, with no branch or date filter. Each
            // line counts later as sent for its origin branch and as to-receive for its
            // destination branch.
            var transito = Context.EmptyRemitoLineaSet.Where(x => x.Remito.tEstado == enviado && ids.Contains(x.IDSKUEmpresa))
                .Select(x => new { x.IDSKUEmpresa, Origen = x.Remito.DepositoOrigen.IDSucursal, Destino = (long?)x.Remito.DepositoDestino.IDSucursal, x.CantidadEnviar }).ToList();

            // The excluded order id is resolved to a plain long so the query can compare
            // IDOrdenWeb with it.
            long noTomar = IDOrdenWebNoTomar.GetIDOrMenos1IfNull();
            // Only reserved lines of orders without a final delivery note are taken, minus the
            // excluded order. When neither flag is set the list is null and CantEnOrdenWeb stays
            // 0.
            var ordenesWeb = calcularReservados || paraoms
                ? Context.EmptyOrdenWebLineaSet.Where(x => x.Reservado == true && ids.Contains(x.IDSKUEmpresa) && x.OrdenWeb.IDRemitoFinal == null && x.IDOrdenWeb != noTomar)
                    .Select(x => new { x.IDSKUEmpresa, x.OrdenWeb.IDSucursalRetiro, x.Cantidad }).ToList()
                : null;

            // Builds the cross product of SKUs and branches; for example, 3 SKUs and 2 branches
            // give 6 rows before the zero filter.
            var result = new List<ConsultaStock>();
            foreach (SKUEmpresaSelectionData sku in skusEmpresa)
                foreach (Sucursal sucursal in sucursales)
                {
                    // Each cell scans the in-memory lists linearly; a null web-order Cantidad
                    // counts as 0.
                    var consulta = new ConsultaStock()
                    {
                        SKUEmpresaData = sku,
                        IDSkuEmpresa = sku.ID,
                        Sucursal = sucursal,
                        IDSucursal = sucursal.IDSucursal,
                        CantDeposito = deposito.Where(x => x.IDSKUEmpresa == sku.ID && x.IDSucursal == sucursal.IDSucursal).Sum(x => x.Cantidad),
                        CantEnTransitoEnviada = transito.Where(x => x.IDSKUEmpresa == sku.ID && x.Origen == sucursal.IDSucursal).Sum(x => x.CantidadEnviar),
                        CantEnTransitoRecibir = transito.Where(x => x.IDSKUEmpresa == sku.ID && x.Destino == sucursal.IDSucursal).Sum(x => x.CantidadEnviar),
                        CantEnOrdenWeb = ordenesWeb == null ? 0 : ordenesWeb.Where(x => x.IDSKUEmpresa == sku.ID && x.IDSucursalRetiro == sucursal.IDSucursal).Sum(x => (double)(x.Cantidad ?? 0))
                    };
                    // ignoreStockZero checks only the deposit and both transit figures, so a row
                    // whose only quantity is in CantEnOrdenWeb is dropped.
                    if (!ignoreStockZero || consulta.CantDeposito != 0 || consulta.CantEnTransitoEnviada != 0 || consulta.CantEnTransitoRecibir != 0)
                        result.Add(consulta);
                }
            return result;
        }

        /// <summary>
        /// Stock movements of a branch or warehouse between two dates (whole days unless usarHoras),
        /// of the given SKUs when filtrarPorSKUs, and of one movement type when given.
        /// </summary>
        public List<MovimientoStockSelectionData> GetAllMovimientosDeStockSinSKUData(List<long> idsSKUsEmpresa, EntityID<Sucursal> idSucursal, EntityID<Deposito> idDeposito, DateTime fechaDesde, DateTime fechaHasta,
            bool usarHoras, bool filtrarPorSKUs, EntityID<TipoMovimientoStock> idTipoMovimientoStock)
        {
            // Without usarHoras the range widens to whole days; for example, 10:30 becomes 00:00
            // here.
            DateTime desde = usarHoras ? fechaDesde : fechaDesde.Date;
            // and here 10:30 becomes 23:59:59.9999999 of the same day.
            DateTime hasta = usarHoras ? fechaHasta : fechaHasta.Date.AddDays(1).AddTicks(-1);
            long? sucursal = idSucursal.GetIDOrNull(), deposito = idDeposito.GetIDOrNull(), tipo = idTipoMovimientoStock.GetIDOrNull();
            // A null list becomes empty so Contains can run; with filtrarPorSKUs set, a null list
            // then matches no movement.
            var skus = idsSKUsEmpresa ?? new List<long>();
            // The branch filter uses the movement's own IDSucursal, while the warehouse filter
            // uses its location's warehouse. Results come oldest first, and the document number is
            // cast to long? so a movement without a document yields null.
            return Context.EmptyMovimientoStockSet.Where(x => x.Fecha >= desde && x.Fecha <= hasta
                    && (sucursal == null || x.IDSucursal == sucursal) && (deposito == null || x.Ubicacion.IDDeposito == deposito)
                    && (tipo == null || x.IDTipoMovimiento == tipo) && (!filtrarPorSKUs || skus.Contains(x.IDSKUEmpresa)))
                .OrderBy(x => x.Fecha)
                .Select(x => new MovimientoStockSelectionData()
                {
                    ID = x.IDMovimientoStock,
                    IDSKUEmpresa = x.IDSKUEmpresa,
                    Fecha = x.Fecha,
                    TipoMovimiento = x.TipoMovimiento.Nombre,
                    Cantidad = (double)x.Cantidad,
                    Pasillo = x.Ubicacion.Pasillo.Nombre,
                    Estanteria = x.Ubicacion.Estanteria.Nombre,
                    Estante = x.Ubicacion.Estante.Nombre,
                    Usuario = x.Usuario.NombreUsuario,
                    DocumentoSerieInterna = x.Documento.SerieInterna,
                    DocumentoNumeroInterno = (long?)x.Documento.NumeroInterno,
                    TipoDocumentoNombre = x.Documento.TipoDocumento.Nombre,
                    Observaciones = x.Observaciones,
                    SucursalCodigo = x.Ubicacion.Deposito.Sucursal.Codigo,
                    SucursalNombre = x.Ubicacion.Deposito.Sucursal.Nombre,
                    DepositoNombre = x.Ubicacion.Deposito.Nombre,
                    DepositoCodigo = x.Ubicacion.Deposito.Codigo
                }).ToList();
        }
    }
}
