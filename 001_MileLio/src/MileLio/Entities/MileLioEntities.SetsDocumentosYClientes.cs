/*
 * Exposes typed queries over the context's entity sets, runs the stored database functions, and
 * hooks validation into saving. Each query property builds its query the first time it is read,
 * keeps it in a field, and returns that same object on later reads of this context. Derived
 * document and client types are read from their base sets ("DocumentoSet", "ClienteSet"), narrowed
 * with OfType and, in most of them, filtered with the Entity SQL predicate "it.Borrado = false".
 * The function imports pass each argument through Parameter, so a null argument becomes a typed
 * parameter with no value. Empresa, Sucursal and POS hold session data on the context and take
 * part in none of these queries.
 */
using System;
using System.Data.Objects;

namespace MileLio.Entities
{
    public partial class MileLioEntities
    {
        // Conjuntos que los llamadores usan y que faltaban; los campos están en Entities.Context.cs.
        // Tipos derivados (TPT): se consultan sobre el conjunto base con OfType.

        public ObjectQuery<Factura> EmptyFacturaSet
        {
            // The first read builds the query, stores it in the field, and returns it; later reads
            // return the stored object. Nothing runs against the database until the query is
            // enumerated. OfType on the base "DocumentoSet" keeps only Factura rows, plus rows of
            // any subtype. Where takes Entity SQL, where "it" is the default alias for the current
            // row, so rows with Borrado = true are dropped.
            get { return _emptyFactura ?? (_emptyFactura = base.CreateObjectSet<Documento>("DocumentoSet").OfType<Factura>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<FacturaCompra> EmptyFacturaCompraSet
        {
            get { return _emptyFacturaCompra ?? (_emptyFacturaCompra = base.CreateObjectSet<Documento>("DocumentoSet").OfType<FacturaCompra>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<Pedido> EmptyPedidoSet
        {
            get { return _emptyPedido ?? (_emptyPedido = base.CreateObjectSet<Documento>("DocumentoSet").OfType<Pedido>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<Recibo> EmptyReciboSet
        {
            get { return _emptyRecibo ?? (_emptyRecibo = base.CreateObjectSet<Documento>("DocumentoSet").OfType<Recibo>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<Remito> EmptyRemitoSet
        {
            get { return _emptyRemito ?? (_emptyRemito = base.CreateObjectSet<Documento>("DocumentoSet").OfType<Remito>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<Vale> EmptyValeSet
        {
            get { return _emptyVale ?? (_emptyVale = base.CreateObjectSet<Documento>("DocumentoSet").OfType<Vale>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<Factura> FacturaSet
        {
            // Builds the same query as EmptyFacturaSet but caches it in a separate field. The two
            // properties return different objects with the same rows, so a change made to one
            // query does not reach the other.
            get { return _FacturaSet ?? (_FacturaSet = base.CreateObjectSet<Documento>("DocumentoSet").OfType<Factura>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<FacturaCompra> FacturaCompraSet
        {
            get { return _FacturaCompraSet ?? (_FacturaCompraSet = base.CreateObjectSet<Documento>("DocumentoSet").OfType<FacturaCompra>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<Recibo> ReciboSet
        {
            get { return _ReciboSet ?? (_ReciboSet = base.CreateObjectSet<Documento>("DocumentoSet").OfType<Recibo>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<ClienteMayorista> EmptyClienteMayoristaSet
        {
            // The client types follow the same pattern over "ClienteSet". OfType<ClienteMayorista>
            // also returns rows of any type derived from ClienteMayorista, and the Borrado filter
            // drops soft-deleted rows.
            get { return _emptyClienteMayorista ?? (_emptyClienteMayorista = base.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteMayorista>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<ClienteMayorista> ClienteMayoristaSet
        {
            get { return _ClienteMayoristaSet ?? (_ClienteMayoristaSet = base.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteMayorista>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<ClienteRetail> EmptyClienteRetailSet
        {
            get { return _emptyClienteRetail ?? (_emptyClienteRetail = base.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteRetail>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<ClienteRetail> ClienteRetailSet
        {
            get { return _ClienteRetailSet ?? (_ClienteRetailSet = base.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteRetail>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<Empleado> EmptyEmpleadoSet
        {
            // Empleado is narrowed from "ClienteSet", the same base set as the client types, so it
            // is read through the Cliente hierarchy and not through a set of its own.
            get { return _emptyEmpleado ?? (_emptyEmpleado = base.CreateObjectSet<Cliente>("ClienteSet").OfType<Empleado>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<Empleado> EmpleadoSet
        {
            get { return _EmpleadoSet ?? (_EmpleadoSet = base.CreateObjectSet<Cliente>("ClienteSet").OfType<Empleado>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<ClienteFinalRetail> EmptyClienteFinalRetailSet
        {
            get { return _emptyClienteFinalRetail ?? (_emptyClienteFinalRetail = base.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteFinalRetail>().Where("it.Borrado = false")); }
        }

        public ObjectQuery<ChequeRecibido> ChequesRecibidosSet
        {
            // Returns the ObjectSet for "ChequesRecibidosSet" without a Borrado filter, so every
            // row of the set is returned.
            get { return _empty_chequesRecibidosSet ?? (_empty_chequesRecibidosSet = base.CreateObjectSet<ChequeRecibido>("ChequesRecibidosSet")); }
        }

        public ObjectQuery<ChequeEmitido> ChequeEmitidoSet
        {
            get { return _chequeEmitidoSet ?? (_chequeEmitidoSet = base.CreateObjectSet<ChequeEmitido>("ChequeEmitidoSet")); }
        }

        public ObjectQuery<ChequeEmitido> EmptyChequeEmitidoSet
        {
            // Opens the same "ChequeEmitidoSet" entity set as ChequeEmitidoSet but caches it in
            // its own field, so the two properties return separate objects.
            get { return _empty_chequeEmitidoSet ?? (_empty_chequeEmitidoSet = base.CreateObjectSet<ChequeEmitido>("ChequeEmitidoSet")); }
        }

        public ObjectQuery<CuponPromo> EmptyCUPON_PROMO
        {
            // The string must match the entity set name in the container exactly. Here it is
            // "CUPON_PROMO", not the class name CuponPromo, and if it does not match,
            // CreateObjectSet fails on the first read.
            get { return _empty_cUPON_PROMO ?? (_empty_cUPON_PROMO = base.CreateObjectSet<CuponPromo>("CUPON_PROMO")); }
        }

        public ObjectQuery<Archivo> EmptyArchivoSet
        {
            // Among the sets opened directly here, without OfType, this is the only one that drops
            // rows with Borrado = true.
            get { return _empty_archivoSet ?? (_empty_archivoSet = base.CreateObjectSet<Archivo>("ArchivoSet").Where("it.Borrado = false")); }
        }

        public ObjectQuery<ReciboMedioPago> EmptyReciboMedioPagoSet
        {
            get { return _empty_reciboMedioPagoSet ?? (_empty_reciboMedioPagoSet = base.CreateObjectSet<ReciboMedioPago>("ReciboMedioPagoSet")); }
        }

        public ObjectQuery<FacturaVencimiento> EmptyFacturaVencimientoSet
        {
            get { return _empty_facturaVencimientoSet ?? (_empty_facturaVencimientoSet = base.CreateObjectSet<FacturaVencimiento>("FacturaVencimientoSet")); }
        }

        public ObjectQuery<PlanVentaDiariaConfig> PlanVentaDiariaConfigSet
        {
            get { return _planVentaDiariaConfigSet ?? (_planVentaDiariaConfigSet = base.CreateObjectSet<PlanVentaDiariaConfig>("PlanVentaDiariaConfigSet")); }
        }

        public ObjectQuery<FacturaCompraLinea> EmptyFacturaCompraLineaSet
        {
            get { return _empty_facturaCompraLineaSet ?? (_empty_facturaCompraLineaSet = base.CreateObjectSet<FacturaCompraLinea>("FacturaCompraLineaSet")); }
        }

        public ObjectQuery<FacturaCompraVencimiento> EmptyFacturaCompraVencimientoSet
        {
            get { return _empty_facturaCompraVencimientoSet ?? (_empty_facturaCompraVencimientoSet = base.CreateObjectSet<FacturaCompraVencimiento>("FacturaCompraVencimientoSet")); }
        }

        public ObjectQuery<FacturaCompraMedioPago> EmptyFacturaCompraMedioPagoSet
        {
            get { return _empty_facturaCompraMedioPagoSet ?? (_empty_facturaCompraMedioPagoSet = base.CreateObjectSet<FacturaCompraMedioPago>("FacturaCompraMedioPagoSet")); }
        }

        public ObjectQuery<VW_VENTAS_POR_DOCUMENTO> VW_VENTAS_POR_DOCUMENTO
        {
            get { return _empty_vW_VENTAS_POR_DOCUMENTO ?? (_empty_vW_VENTAS_POR_DOCUMENTO = base.CreateObjectSet<VW_VENTAS_POR_DOCUMENTO>("VW_VENTAS_POR_DOCUMENTO")); }
        }

        public ObjectQuery<ProductoImagen> ProductoImagenesSet
        {
            get { return _empty_productoImagenesSet ?? (_empty_productoImagenesSet = base.CreateObjectSet<ProductoImagen>("ProductoImagenesSet")); }
        }

        public ObjectQuery<CanalVenta> CanalesVentaSet
        {
            get { return _empty_canalesVentaSet ?? (_empty_canalesVentaSet = base.CreateObjectSet<CanalVenta>("CanalesVentaSet")); }
        }

        public ObjectQuery<VWFacturasCompra> VWFacturasCompra
        {
            get { return _vWFacturasCompra ?? (_vWFacturasCompra = base.CreateObjectSet<VWFacturasCompra>("VWFacturasCompra")); }
        }

        public ObjectQuery<SaldosCalculado> SaldosCalculadosSet
        {
            get { return _empty_saldosCalculadosSet ?? (_empty_saldosCalculadosSet = base.CreateObjectSet<SaldosCalculado>("SaldosCalculadosSet")); }
        }

        public ObjectQuery<TipoEntidad> EmptyTipoEntidadSet
        {
            get { return _empty_tipoEntidadSet ?? (_empty_tipoEntidadSet = base.CreateObjectSet<TipoEntidad>("TipoEntidadSet")); }
        }

        public ObjectQuery<EntidadArchivoAdjunto> EmptyEntidadArchivoAdjuntoSet
        {
            get { return _empty_entidadArchivoAdjuntoSet ?? (_empty_entidadArchivoAdjuntoSet = base.CreateObjectSet<EntidadArchivoAdjunto>("EntidadArchivoAdjuntoSet")); }
        }

        public ObjectQuery<OrdenWeb> OrdenWebSet
        {
            get { return _ordenWebSet ?? (_ordenWebSet = base.CreateObjectSet<OrdenWeb>("OrdenWebSet")); }
        }

        public ObjectQuery<OrdenWeb> EmptyOrdenWebSet
        {
            // Same entity set as OrdenWebSet, cached separately.
            get { return _empty_ordenWebSet ?? (_empty_ordenWebSet = base.CreateObjectSet<OrdenWeb>("OrdenWebSet")); }
        }

        public ObjectQuery<OrdenWebLinea> EmptyOrdenWebLineaSet
        {
            get { return _empty_ordenWebLineaSet ?? (_empty_ordenWebLineaSet = base.CreateObjectSet<OrdenWebLinea>("OrdenWebLineaSet")); }
        }

        public ObjectQuery<ConfContableEmpresaGen> ConfContableEmpresaGenSet
        {
            get { return _confContableEmpresaGenSet ?? (_confContableEmpresaGenSet = base.CreateObjectSet<ConfContableEmpresaGen>("ConfContableEmpresaGenSet")); }
        }

        public ObjectQuery<MovimientoFidelizacion> EmptyMovimientoFidelizacionSet
        {
            get { return _empty_movimientoFidelizacionSet ?? (_empty_movimientoFidelizacionSet = base.CreateObjectSet<MovimientoFidelizacion>("MovimientoFidelizacionSet")); }
        }

        // Sin el filtro de borrados.
        public ObjectQuery<Factura> _EmptyFactura { get { return _EmptyBorradosFactura ?? (_EmptyBorradosFactura = base.CreateObjectSet<Documento>("DocumentoSet").OfType<Factura>()); } }
        /// <summary>
        /// These variants have no Borrado filter. For example, a FacturaCompra with Borrado = true
        /// appears in _EmptyFacturaCompra but not in FacturaCompraSet.
        /// </summary>
        public ObjectQuery<FacturaCompra> _EmptyFacturaCompra { get { return _EmptyBorradosFacturaCompra ?? (_EmptyBorradosFacturaCompra = base.CreateObjectSet<Documento>("DocumentoSet").OfType<FacturaCompra>()); } }
        public ObjectQuery<Recibo> _EmptyRecibo { get { return _EmptyBorradosRecibo ?? (_EmptyBorradosRecibo = base.CreateObjectSet<Documento>("DocumentoSet").OfType<Recibo>()); } }
        /// <summary>
        /// The client variants without the filter also return soft-deleted clients and their
        /// subtypes.
        /// </summary>
        public ObjectQuery<ClienteMayorista> _EmptyClienteMayorista { get { return _EmptyBorradosClienteMayorista ?? (_EmptyBorradosClienteMayorista = base.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteMayorista>()); } }
        public ObjectQuery<ClienteRetail> _EmptyClienteRetail { get { return _EmptyBorradosClienteRetail ?? (_EmptyBorradosClienteRetail = base.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteRetail>()); } }
        public ObjectQuery<ClienteFinalRetail> _EmptyClienteFinalRetail { get { return _EmptyBorradosClienteFinalRetail ?? (_EmptyBorradosClienteFinalRetail = base.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteFinalRetail>()); } }

        /// <summary>
        /// Empresa, sucursal y POS de la sesión que usa este context (como CallerUser).
        /// </summary>
        public Empresa Empresa { get; set; }
        /// <summary>
        /// Like Empresa, Sucursal and POS are plain auto-properties on the context, so each is null
        /// until a caller assigns it.
        /// </summary>
        public Sucursal Sucursal { get; set; }
        public POS POS { get; set; }

        #region Function Imports

        public ObjectResult<CRM_GET_ASUNTOS_ABIERTOS_Result> CRM_GET_ASUNTOS_ABIERTOS(DateTime? fecha, long? idVendedor)
        {
            // ExecuteFunction runs the function named by the string, which must match the function
            // import. Each parameter name must match the import's parameter. The call returns an
            // ObjectResult, which can be enumerated only once, so materialize it, for example with
            // ToList, before reading it twice.
            return base.ExecuteFunction<CRM_GET_ASUNTOS_ABIERTOS_Result>("CRM_GET_ASUNTOS_ABIERTOS", Parameter("fecha", fecha, typeof(DateTime)), Parameter("idVendedor", idVendedor, typeof(long)));
        }

        public ObjectResult<GET_RESUMEN_VENTAS_CLIENTE_Result> GET_RESUMEN_VENTAS_CLIENTE(long? idCliente, DateTime? desde, DateTime? hasta)
        {
            // A null desde or hasta is not replaced with a default date; it goes to the function
            // as a typed parameter with no value.
            return base.ExecuteFunction<GET_RESUMEN_VENTAS_CLIENTE_Result>("GET_RESUMEN_VENTAS_CLIENTE", Parameter("idCliente", idCliente, typeof(long)), Parameter("desde", desde, typeof(DateTime)), Parameter("hasta", hasta, typeof(DateTime)));
        }

        public ObjectResult<GET_SALDOS_CLIENTE_Result> GET_SALDOS_CLIENTE(long? idCliente, DateTime? fecha)
        {
            return base.ExecuteFunction<GET_SALDOS_CLIENTE_Result>("GET_SALDOS_CLIENTE", Parameter("idCliente", idCliente, typeof(long)), Parameter("fecha", fecha, typeof(DateTime)));
        }

        public ObjectResult<GET_REPOSICION_PROVEEDOR_Result> GET_REPOSICION_PROVEEDOR(DateTime? ventaDesde, long? idEmpresa, long? idProveedor)
        {
            return base.ExecuteFunction<GET_REPOSICION_PROVEEDOR_Result>("GET_REPOSICION_PROVEEDOR", Parameter("ventaDesde", ventaDesde, typeof(DateTime)), Parameter("idEmpresa", idEmpresa, typeof(long)), Parameter("idProveedor", idProveedor, typeof(long)));
        }

        public ObjectResult<UNIFICAR_CLIENTES_Result> UNIFICAR_CLIENTES(long? idClienteDejar, long? idClienteEliminar)
        {
            // The two ids are bound by position to separate parameters. Swapping the arguments
            // changes which client the function receives as idClienteDejar and which as
            // idClienteEliminar.
            return base.ExecuteFunction<UNIFICAR_CLIENTES_Result>("UNIFICAR_CLIENTES", Parameter("idClienteDejar", idClienteDejar, typeof(long)), Parameter("idClienteEliminar", idClienteEliminar, typeof(long)));
        }

        public ObjectResult<GET_Facturante_Facturas_no_milelio_Result> GET_Facturante_Facturas_no_milelio(DateTime? desde, DateTime? hasta, long? idSucursal)
        {
            return base.ExecuteFunction<GET_Facturante_Facturas_no_milelio_Result>("GET_Facturante_Facturas_no_milelio", Parameter("desde", desde, typeof(DateTime)), Parameter("hasta", hasta, typeof(DateTime)), Parameter("idSucursal", idSucursal, typeof(long)));
        }

        // Un valor nulo va como parámetro sin valor, con su tipo, como en las importaciones generadas.
        static ObjectParameter Parameter(string name, object value, Type type)
        {
            // The type is passed non-nullable, for example typeof(long), because ObjectParameter
            // takes the underlying CLR type. For example, GET_SALDOS_CLIENTE(5, null) sends
            // idCliente with value 5 and fecha as a DateTime parameter with no value.
            return value != null ? new ObjectParameter(name, value) : new ObjectParameter(name, type);
        }
        #endregion

        /// <summary>
        /// Corre en cada SaveChanges: valida y agrega la auditoría de lo que se guarda.
        /// </summary>
        private void OnSavingChanges(object sender, EventArgs e)
        {
            // The cast requires the sender to be an ObjectContext, so this handler is only fit for
            // an ObjectContext's SavingChanges event; any other sender throws
            // InvalidCastException.
            ValidateChanges((ObjectContext)sender);
        }

        // Las consultas de EF4 ya guardan sus planes (ObjectQuery.EnablePlanCaching es true por omisión).
        partial void EnablePlanCaching();
    }
}
