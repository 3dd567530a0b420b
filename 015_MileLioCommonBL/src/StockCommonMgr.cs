using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects.SqlClient;
using System.Data.Objects;

using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Properties;
using MileLio.AsientosCommon;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Clase que implementa funcionalidades de consulta de stocks que se usan en el proyecto BL y RL
    /// </summary>
    public partial class StockCommonMgr : BLManager
    {
        #region Constants

        private const int CIFRAS_REDONDEO = 2;

        private const string TipoMovStockRecepcionEntregaParcialCode = "RECP_ORDEN";

        #endregion

        #region Constructors

        [System.Diagnostics.DebuggerStepThrough]
        public StockCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Este método retorna el último cierre de stock realizado que es anterior a la fecha pasada como parámetro
        /// </summary>
        private StockCierre GetUltimoCierreStockAnteriorAFecha(Int64 idDeposito, DateTime? fecha, bool includeSKUs)
        {
            // Closes are only looked up when a company is set, not when logged in as the
            // commercial group.
            if (Empresa == null)
                throw new ErrorDeProgramacionException("Llamado a GetUltimoCierreStock logueado como Grupo Comercial");
            // With no date, a cutoff far in the future is used, so any close dated before it
            // counts and the latest close overall is returned.
            if (fecha == null)
                fecha = DateTime.Now.AddYears(20);
            ObjectQuery<StockCierre> stockCierreQuery = Context.StockCierreSet;
            if (includeSKUs)
                stockCierreQuery = stockCierreQuery.Include(x => x.SKUs);

            // The comparison is strict, so a close dated exactly on the cutoff is not returned.
            // Null is returned when the warehouse has no earlier close.
            return stockCierreQuery
                .Where(s => s.IDDeposito == idDeposito && s.FechaCierre < fecha.Value)
                .OrderByDescending(s => s.FechaCierre)
                .FirstOrDefault();
        }

        /// <summary>
        /// Este método retorna el último cierre de stock realizado 
        /// </summary>
        public StockCierre GetUltimoCierreStock(Int64 idDeposito, bool includeSKUs)
        {
            return GetUltimoCierreStockAnteriorAFecha(idDeposito, null, includeSKUs);
        }

        /// <summary>
        /// Obtiene un Tipo de Movimiento interno de Stock de Ajuste de Stock positivo o negativo por Dif de remito
        /// </summary>
        private TipoMovimientoStock GetTipoMovimientoAjusteDeStockDifRemito(bool positivo)
        {
            // These system movement types are looked up by fixed code, and First throws if the row
            // does not exist.
            if (positivo)
                return Context.TipoMovimientoStockSet.Where(x => x.InternoSistema && x.Codigo.Equals("AJUSTE_DIF_REMITO_POS")).First();
            return Context.TipoMovimientoStockSet.Where(x => x.InternoSistema && x.Codigo.Equals("AJUSTE_DIF_REMITO_NEG")).First();
        }

        /// <summary>
        /// Obtiene un Tipo de Movimiento interno de Stock de apertura de pack o creación de pack
        /// </summary>
        private TipoMovimientoStock GetTipoMovimientoAperturaPack(bool apertura)
        {
            if (apertura)
                return Context.TipoMovimientoStockSet.Where(x => x.InternoSistema && x.Codigo.Equals("PACK_APERTURA")).First();
            return Context.TipoMovimientoStockSet.Where(x => x.InternoSistema && x.Codigo.Equals("PACK_CREAR")).First();
        }

        public TipoMovimientoStock GetTipoMovimientoHold()
        {
            return Context.TipoMovimientoStockSet.Where(x => x.InternoSistema && x.Codigo.Equals("HOLD")).First();
        }

        /// <summary>
        /// Obtiene un Tipo de Movimiento interno de Stock de Pasaje de Calidad positivo o negativo
        /// </summary>
        private TipoMovimientoStock GetTipoMovimientoPasajeDeCalidad(bool positivo)
        {
            if (positivo)
                return Context.TipoMovimientoStockSet.Where(x => x.InternoSistema && x.Codigo.Equals("PASAJE_CALIDAD_POS")).First();
            return Context.TipoMovimientoStockSet.Where(x => x.InternoSistema && x.Codigo.Equals("PASAJE_CALIDAD_NEG")).First();
        }

        /// <summary>
        /// Crea un movimiento de stock y lo guarda antes de actualizar su Tipo de Movimiento
        /// </summary>
        public void CreateMovimientosStock(EntityID<SKUEmpresa> idSkuEmpresa, EntityID<TipoMovimientoStock> idTipoMovimientoStock, EntityID<DepositoUbicacion> idUbicacion, decimal cantidad, EntityID<Documento> idDocumento, DateTime fechaMovimiento, string observaciones)
        {
            if (idSkuEmpresa == null)
                throw new ArgumentNullException("idSkuEmpresa");


            // A missing item yields null here, and the overload below then throws
            // ArgumentNullException rather than an entity-not-found error.
            var skuEmpresa = Context.SKUEmpresaSet.SingleOrDefault(x => x.IDSKUEmpresa == idSkuEmpresa.ID);
            CreateMovimientosStock(skuEmpresa, idTipoMovimientoStock, idUbicacion, cantidad, idDocumento, fechaMovimiento, observaciones);

        }

        /// <summary>
        /// Crea un movimiento de stock y lo guarda antes de actualizar su Tipo de Movimiento
        /// </summary>
        public void CreateMovimientosStock(SKUEmpresa skuEmpresa, EntityID<TipoMovimientoStock> idTipoMovimientoStock, EntityID<DepositoUbicacion> idUbicacion, decimal cantidad, EntityID<Documento> idDocumento, DateTime fechaMovimiento, string observaciones)
        {
            if (idTipoMovimientoStock == null)
                throw new ArgumentNullException("idTipoMovimientoStock");
            if (idUbicacion == null)
                throw new ArgumentNullException("idUbicacion");
            if (skuEmpresa == null)
                throw new ArgumentNullException("skuEmpresa");

            // The branch stored on the movement is taken from the warehouse of the location. First
            // throws if the location does not exist.
            var idSucursal = Context.EmptyDepositoUbicacionSet.Where(x => x.IDDepositoUbicacion == idUbicacion.ID).Select(x => x.Deposito.IDSucursal).First();

            var movimiento = new MovimientoStock
            {
                Cantidad = cantidad,
                IDDocumento = idDocumento.GetIDOrNull(),
                Fecha = fechaMovimiento,
                IDUbicacion = idUbicacion.ID,
                IDTipoMovimiento = idTipoMovimientoStock.ID,
                TipoMovimiento = Context.TipoMovimientoStockSet.Where(x => x.IDTipoMovimientoStock == idTipoMovimientoStock.ID).First(),
                SKUEmpresa = skuEmpresa,
                IDSKUEmpresa = skuEmpresa != null ? skuEmpresa.ID : 0,
                IDUsrResponsable = CallerUser.ID,
                Observaciones = observaciones,
                IDSucursal = idSucursal
            };

            CreateMovimientosStock(movimiento);
        }

        /// <summary>
        /// Crea un movimiento de stock y lo guarda antes de actualizar su Tipo de Movimiento
        /// </summary>
        public void CreateMovimientosStock(EntityID<SKUEmpresa> idSkuEmpresa, EntityID<TipoMovimientoStock> idTipoMovimientoStock, EntityID<DepositoUbicacion> idUbicacion, decimal cantidad, OrdenEntregaParcial ordenEntregaParcial, DateTime fechaMovimiento, string observaciones, bool setEntregaReference = true)
        {
            if (idSkuEmpresa == null)
                throw new ArgumentNullException("idSkuEmpresa");

            var skuEmpresa = Context.SKUEmpresaSet.SingleOrDefault(x => x.IDSKUEmpresa == idSkuEmpresa.ID);
            // Unlike the overload that takes a document, an unknown item id raises
            // EntityNotFoundException.
            if (skuEmpresa == null)
                throw new EntityNotFoundException(typeof(SKUEmpresa), idSkuEmpresa.ID);

            CreateMovimientosStock(skuEmpresa, idTipoMovimientoStock, idUbicacion, cantidad, ordenEntregaParcial, fechaMovimiento, observaciones, setEntregaReference);
        }

        /// <summary>
        /// Crea un movimiento de stock y lo guarda antes de actualizar su Tipo de Movimiento
        /// </summary>
        public void CreateMovimientosStock(SKUEmpresa skuEmpresa, EntityID<TipoMovimientoStock> idTipoMovimientoStock, EntityID<DepositoUbicacion> idUbicacion, decimal cantidad, OrdenEntregaParcial ordenEntregaParcial, DateTime fechaMovimiento, string observaciones, bool setEntregaReference = true, bool insertProcessId = false)
        {
            if (idTipoMovimientoStock == null)
                throw new ArgumentNullException("idTipoMovimientoStock");
            if (idUbicacion == null)
                throw new ArgumentNullException("idUbicacion");
            if (skuEmpresa == null)
                throw new ArgumentNullException("skuEmpresa");

            var idSucursal = Context.EmptyDepositoUbicacionSet.Where(x => x.IDDepositoUbicacion == idUbicacion.ID).Select(x => x.Deposito.IDSucursal).First();

            var movimiento = new MovimientoStock
            {
                Cantidad = cantidad,
                Fecha = fechaMovimiento,
                IDUbicacion = idUbicacion.ID,
                IDTipoMovimiento = idTipoMovimientoStock.ID,
                TipoMovimiento = Context.TipoMovimientoStockSet.Where(x => x.IDTipoMovimientoStock == idTipoMovimientoStock.ID).First(),
                SKUEmpresa = skuEmpresa,
                IDSKUEmpresa = skuEmpresa != null ? skuEmpresa.ID : 0,
                IDUsrResponsable = CallerUser.ID,
                Observaciones = observaciones,
                Documento = null,
                IDSucursal = idSucursal,
                Dato4 = (insertProcessId) ? DateTime.Now.ToString("yyyyMMddHHmmss") : ""
            };
            // When setEntregaReference is false the partial delivery order is not linked, even if
            // one is passed.
            if (setEntregaReference)
                movimiento.OrdenEntregaParcial = ordenEntregaParcial;
            CreateMovimientosStock(movimiento);
        }

        /// <summary>
        /// Crea un movimiento de stock y lo guarda antes de actualizar su Tipo de Movimiento
        /// </summary>
        /// <param name="movimiento">El movimiento de stock</param>
        /// <param name="checkFechaCierreStock">Indica si se debe chequear la fecha del movimiento contr ala última fecha de cierre de stock. True por defecto.</param>
        public void CreateMovimientosStock(MovimientoStock movimiento, bool checkFechaCierreStock = true)
        {
            //valido campo requeridos
            if (movimiento.ReferenceID(x => x.Ubicacion) <= 0)
                throw new ErrorDeProgramacionException("Llamada a CreateMovimientosStock con Ubicación en null");
            if (Empresa == null)
                throw new ErrorDeProgramacionException("No se puede hacer un movimiento de Stock estando logueado como Grupo Comercial");
            if (movimiento.ReferenceID(x => x.TipoMovimiento) <= 0)
                throw new ErrorDeProgramacionException("Llamada a CreateMovimientosStock con TipoMovimientoStock en null");

            //controlo que si el tipo de mov requiere documento , el mismo no pueda ser null
            Boolean requiereDocumento = false;
            // The document requirement is read from the loaded movement type when present.
            // Otherwise only that flag is queried, so the type is not loaded.
            if (movimiento.TipoMovimiento != null)
                requiereDocumento = movimiento.TipoMovimiento.RequiereDocumento;
            else
                requiereDocumento = Context.EmptyTipoMovimientoStockSet.Where(x => x.IDTipoMovimientoStock == movimiento.IDTipoMovimiento).Select(x => x.RequiereDocumento).First();

            // A document is accepted either as an attached entity or as a positive id.
            if (requiereDocumento && movimiento.Documento == null && movimiento.IDDocumento <= 0)
                throw new BusinessException(" El Tipo de Movimiento: " + movimiento.TipoMovimiento.Nombre + " requiere un Documento que respalde la transacción");

            // verifico que la fecha del movimiento sea posterior a la última fecha de cierre de stock
            if (checkFechaCierreStock)
            {
                Int64 idDeposito = 0;
                if (movimiento.Ubicacion != null)
                    idDeposito = movimiento.Ubicacion.IDDeposito;
                else
                    idDeposito = Context.EmptyDepositoUbicacionSet.Where(x => x.IDDepositoUbicacion == movimiento.IDUbicacion).Select(x => x.IDDeposito).First();
                CheckDateForCreateMovimientoStock(idDeposito, movimiento.Fecha);
            }

            bool contabilizaStock = false;
            if (movimiento.SKUEmpresa != null && movimiento.SKUEmpresa.SKU != null)
            {
                contabilizaStock = movimiento.SKUEmpresa.SKU.ContabilizaStock;
            }
            else
            {
                long idSKU = movimiento.ReferenceID(s => s.SKUEmpresa);
                contabilizaStock = Context._EmptySKUEmpresaSet.Where(x => x.IDSKUEmpresa == idSKU).Select(x => x.SKU.ContabilizaStock).First();
            }

            // A branch of zero means it was not set, so it is filled from the location's warehouse
            // before the movement is stored or split.
            if (movimiento.IDSucursal == 0)
            {
                // Seteo la Sucursal del Deposito
                var idSucursal = Context.EmptyDepositoUbicacionSet.Where(x => x.IDDepositoUbicacion == movimiento.IDUbicacion).Select(x => x.Deposito.IDSucursal).First();
                movimiento.IDSucursal = idSucursal;
            }

            // chequeo si es necesario desdoblar el movimiento por componentes
            if (contabilizaStock)
            {
                // Only items that count stock get stored as one movement. Other items are kits:
                // their movement is replaced by one movement per component, each with the kit
                // quantity times the component quantity. For example, 3 kits of a kit holding 2
                // units of a component give a movement of 6 for that component.
                Context.ApplyChanges<MovimientoStock>(movimiento);
            }
            else
            {
                List<SKUComponente> componentes = null;
                if (movimiento.SKUEmpresa != null && movimiento.SKUEmpresa.IsNewEntity())
                    componentes = movimiento.SKUEmpresa.Componentes.ToList();
                else
                    componentes = Context.EmptySKUEmpresaSet.Where(x => x.IDSKUEmpresa == movimiento.IDSKUEmpresa).Select(x => x.Componentes).First().ToList();

                foreach (var comp in componentes)
                {
                    MovimientoStock movimientoDesdoblado = new MovimientoStock
                    {
                        Cantidad = movimiento.Cantidad * (decimal)comp.Cantidad,
                        SKUEmpresa = comp.Componente,
                        IDSKUEmpresa = comp.IDComponente,
                        Documento = movimiento.Documento,
                        IDDocumento = movimiento.IDDocumento,
                        Fecha = movimiento.Fecha,
                        Ubicacion = movimiento.Ubicacion,
                        IDUbicacion = movimiento.IDUbicacion,
                        TipoMovimiento = movimiento.TipoMovimiento,
                        IDTipoMovimiento = movimiento.IDTipoMovimiento,
                        Usuario = movimiento.Usuario,
                        IDUsrResponsable = movimiento.IDUsrResponsable,
                        Observaciones = movimiento.Observaciones,
                        RemitoLinea = movimiento.RemitoLinea,
                        IDRemitoLinea = movimiento.IDRemitoLinea,
                        Carton = movimiento.Carton,
                        IDCarton = movimiento.IDCarton,
                        IDSucursal = movimiento.IDSucursal
                    };
                    Context.ApplyChanges<MovimientoStock>(movimientoDesdoblado);
                }
                // Indico que no se crea el movimiento
                movimiento.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Crea los movimiento de stock en forma masiva para un mismo depósito.
        /// Este método se usa para crear múltiples movimientos para distintas ubicaciones pero un mismo depósito. Asiento contrucción
        /// </summary>
        /// <param name="movimientos">Una lista donde cada movimiento debe tener su ubicación y fecha correctos, además de los campos requeridos</param>
        public void CreateMovimientosStock(List<MovimientoStock> movimientos)
        {
            if (movimientos == null || movimientos.Count == 0)
                return;

            // valido que todos los movimientos sean del mismo depo y obtengo el depo a chequear
            List<long> depositos = new List<long>();
            List<long> ubicacionesACargarDepositos = movimientos.Where(x => x.Ubicacion == null).Select(x => x.IDUbicacion).ToList();


            // Si hay algunos movimientos a los que les falta inicializar sus ubicaciones.
            if (ubicacionesACargarDepositos.Any())
            {
                // Obtengo los depositos asociados a esas ubicaciones
                depositos = Context.EmptyDepositoUbicacionSet.Where(x => ubicacionesACargarDepositos.Contains(x.IDDepositoUbicacion)).Select(x => x.IDDeposito).ToList();
            }

            // Obtengo los depositos del resto de las ubicaciones y los agrego
            depositos.AddRange(movimientos.Where(x => x.Ubicacion != null).Select(x => x.Ubicacion.IDDeposito).ToList());

            // valido si hay movimientos con depositos diferentes
            depositos = depositos.Distinct().ToList();
            // All movements must belong to one warehouse, because the single date check below is
            // made against that warehouse only.
            if (depositos.Count > 1)
            {
                throw new ErrorDeProgramacionException("No se pueden crear Movimientos de Stock en forma masiva para depósitos distintos");
            }

            // When the list is not empty every movement adds a warehouse, so First has an element
            // here.
            var deposito = depositos.First();

            // cargo el deposito de la ubicacion y chequeo la fecha del movimiento más antiguo
            var firstDate = movimientos.OrderBy(x => x.Fecha).First().Fecha;
            CheckDateForCreateMovimientoStock(deposito, firstDate);

            // creo cada mv
            foreach (var mov in movimientos)
                CreateMovimientosStock(mov, false); // el 2do param indica que no quiero volver a consultar el último cierre de stock por cada movimiento (es muy cpu intensivo) 
        }



        /// <summary>
        /// Genera un movimiento de stock negativo por pasaje de calidad en el SKU de origen y un movimiento de stock positivo en el SKU de destino
        /// </summary>
        public void GenerarMovimientoDeStockPorPaseCalidad(SKUEmpresa skuOrigen, SKUEmpresa skuDestino, int cantidadAPasar, DepositoUbicacion ubicacionMovimiento, string observaciones)
        {
            TipoMovimientoStock neg = GetTipoMovimientoPasajeDeCalidad(false);
            TipoMovimientoStock pos = GetTipoMovimientoPasajeDeCalidad(true);

            //movimiento negativo
            CreateMovimientosStock(skuOrigen, neg.GetEntityID(), ubicacionMovimiento.GetEntityID(), cantidadAPasar, (EntityID<Documento>)null, DateTime.Now, observaciones);

            //movimiento positivo
            CreateMovimientosStock(skuDestino, pos.GetEntityID(), ubicacionMovimiento.GetEntityID(), cantidadAPasar, (EntityID<Documento>)null, DateTime.Now, observaciones);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Chequea si el depósito tiene realizado un inventario abierto o tiene una fecha de cierre previa a la fecha del movimiento que intenta realizar
        /// para no permitir ingresos previos. En caso de no poder ingresarse lanza una excepción.
        /// </summary>
        private void CheckDateForCreateMovimientoStock(long idDeposito, DateTime fechaMovimiento)
        {
            // A warehouse id of zero means the warehouse could not be resolved.
            if (idDeposito == 0)
                throw new ArgumentNullException("idDeposito");
            var ultimoCierreStock = GetUltimoCierreStock(idDeposito, false);
            // An open inventory is one with no end date.
            var existInventario = Context.EmptyInventarioSet.Where(x => x.IDDeposito == idDeposito && x.FechaFin == null && x.FechaInicio > fechaMovimiento).Any();

            // A movement is refused when its date is earlier than the last close. It is also
            // refused when an inventory is still open and started after the movement date. The
            // open-inventory message takes priority when both apply.
            if ((ultimoCierreStock != null && ultimoCierreStock.FechaCierre.CompareTo(fechaMovimiento) > 0) || existInventario)
            {
                var depo = Context.EmptyDepositoSet.Where(x => x.IDDeposito == idDeposito).Select(x => x.Nombre).First();
                if (existInventario)
                    throw new BusinessException(string.Format(Messages.CanNotCreateMovimientoStockBeforeOpenInventario, depo));
                else
                    throw new BusinessException(string.Format(Messages.CanNotCreateMovimientoStockBeforeCierreStock, depo, ultimoCierreStock.FechaCierre));
            }
        }

        /// <summary>
        /// devuelve la lista total de movimientos de stocks (no se pagina). Usado para los reportes de movimientos de un Sku.
        /// </summary>
        public List<MovimientoStockSelectionData> GetAllMovimientosDeStock(EntityID<SKUEmpresa> idSKUEmpresa, EntityID<Deposito> idDeposito, DateTime fechaDesde, DateTime fechaHasta, List<UnidadGestion> allUnidadesGestionFiltradas, bool usarHoras = false)
        {
            // A report for a single item is built as a product filter holding just that item. It
            // spans all branches and all movement types.
            ProductoFilterParam productoFiltro = new ProductoFilterParam(new List<long> { idSKUEmpresa.ID });

            return GetAllMovimientosDeStock(productoFiltro, true, (EntityID<Sucursal>)null, idDeposito, fechaDesde, fechaHasta, allUnidadesGestionFiltradas, usarHoras, (EntityID<TipoMovimientoStock>)null);
        }
        #endregion

    }
}
