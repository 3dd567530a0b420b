/*
 * Supplies the Entity Framework with mapping views. Each private method returns a pair whose key
 * names an entity set or association set in the IPointEntities container. The pair's value is an
 * Entity SQL query that rebuilds that set from a table in IPointModelStoreContainer. The
 * entity-set views read a fixed list of columns from one table, rename each to an alias, and pass
 * the aliases by position into the entity type's constructor. The association views read two key
 * columns from a link table and turn each into an entity reference with CreateRef. The methods
 * share no state and can be called in any order; longer queries are assembled with a
 * StringBuilder, shorter ones returned as single literals.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Collections.Generic;
    using System.Data.Metadata.Edm;
    using System.Data.Mapping;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.ELinq;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the view for MovimientoFidelizacionSet. An outer SELECT VALUE constructs
        /// IPointModel.MovimientoFidelizacion from aliased columns produced by an inner SELECT over
        /// MOVIMIENTO_FIDELIZACION. Each call allocates a new builder and a new string, since
        /// nothing is kept between calls.
        /// </summary>
        private KeyValuePair<string, string> GetView464()
        {
            // 2702 is only the starting buffer size, not a limit. If the joined chunks are longer,
            // StringBuilder grows by itself, and if they are shorter the spare room goes unused.
            // Editing the query text therefore never requires changing this number for
            // correctness.
            System.Text.StringBuilder builder1 = new System.Text.StringBuilder(2702);
            // Chunks are cut at fixed widths, even in the middle of identifiers, such as the type
            // name split between this append and the next. Only the concatenated text is parsed,
            // so an edit must keep the joined string valid, not each piece on its own.
            builder1.Append("\r\n    SELECT VALUE -- Constructing MovimientoFidelizacionSet\r\n        [IPointMod");
            // The constructor takes its 23 arguments by position, so their order has to follow the
            // property order of MovimientoFidelizacion in the conceptual model. Swapping two
            // aliases here would assign values to the wrong properties, or fail if their types
            // differ.
            builder1.Append("el.MovimientoFidelizacion](T1.MovimientoFidelizacion_IDMovimientoFidelizacion, T");
            builder1.Append("1.MovimientoFidelizacion_IDCliente, T1.MovimientoFidelizacion_IDFidelizacionClie");
            builder1.Append("nte, T1.MovimientoFidelizacion_Fecha, T1.MovimientoFidelizacion_Puntos, T1.Movim");
            builder1.Append("ientoFidelizacion_IDEmpresa, T1.MovimientoFidelizacion_IDSucursal, T1.Movimiento");
            builder1.Append("Fidelizacion_ImporteConversion, T1.MovimientoFidelizacion_IDMonedaConversion, T1");
            builder1.Append(".MovimientoFidelizacion_Observaciones, T1.MovimientoFidelizacion_UsrCreacion, T1");
            builder1.Append(".MovimientoFidelizacion_FechaCreacion, T1.MovimientoFidelizacion_UsrModificacion");
            builder1.Append(", T1.MovimientoFidelizacion_FechaModificacion, T1.MovimientoFidelizacion_RowVers");
            builder1.Append("ion, T1.MovimientoFidelizacion_Dato1, T1.MovimientoFidelizacion_Dato2, T1.Movimi");
            builder1.Append("entoFidelizacion_Dato3, T1.MovimientoFidelizacion_Dato4, T1.MovimientoFidelizaci");
            builder1.Append("on_Dato5, T1.MovimientoFidelizacion_Dato6, T1.MovimientoFidelizacion_IDDocumento");
            builder1.Append(", T1.MovimientoFidelizacion_tTipoMovimiento)\r\n    FROM (\r\n        SELECT \r\n     ");
            // The inner query renames each store column to an alias prefixed with the entity name,
            // and the outer constructor refers only to those aliases. Renaming a store column
            // therefore touches only the left side of its AS, while renaming an alias must be done
            // on both sides.
            builder1.Append("       T.ID_MOVIMIENTO_FIDELIZACION AS MovimientoFidelizacion_IDMovimientoFideli");
            builder1.Append("zacion, \r\n            T.ID_CLIENTE AS MovimientoFidelizacion_IDCliente, \r\n      ");
            // Store column names mix upper and mixed case (ID_CLIENTE here,
            // ID_Fidelizacion_Cliente next), each written as the store model declares it.
            builder1.Append("      T.ID_Fidelizacion_Cliente AS MovimientoFidelizacion_IDFidelizacionCliente,");
            builder1.Append(" \r\n            T.FECHA AS MovimientoFidelizacion_Fecha, \r\n            T.PUNTOS A");
            builder1.Append("S MovimientoFidelizacion_Puntos, \r\n            T.ID_EMPRESA AS MovimientoFideliz");
            builder1.Append("acion_IDEmpresa, \r\n            T.ID_SUCURSAL AS MovimientoFidelizacion_IDSucursa");
            builder1.Append("l, \r\n            T.IMPORTE_CONVERSION AS MovimientoFidelizacion_ImporteConversio");
            builder1.Append("n, \r\n            T.ID_MONEDA_CONVERSION AS MovimientoFidelizacion_IDMonedaConver");
            builder1.Append("sion, \r\n            T.OBSERVACIONES AS MovimientoFidelizacion_Observaciones, \r\n ");
            builder1.Append("           T.Usr_Creacion AS MovimientoFidelizacion_UsrCreacion, \r\n            T");
            builder1.Append(".Fecha_Creacion AS MovimientoFidelizacion_FechaCreacion, \r\n            T.Usr_Mod");
            builder1.Append("ificacion AS MovimientoFidelizacion_UsrModificacion, \r\n            T.Fecha_Modif");
            builder1.Append("icacion AS MovimientoFidelizacion_FechaModificacion, \r\n            T.Row_Version");
            builder1.Append(" AS MovimientoFidelizacion_RowVersion, \r\n            T.Dato1 AS MovimientoFideli");
            builder1.Append("zacion_Dato1, \r\n            T.Dato2 AS MovimientoFidelizacion_Dato2, \r\n         ");
            builder1.Append("   T.Dato3 AS MovimientoFidelizacion_Dato3, \r\n            T.Dato4 AS MovimientoF");
            builder1.Append("idelizacion_Dato4, \r\n            T.Dato5 AS MovimientoFidelizacion_Dato5, \r\n    ");
            builder1.Append("        T.Dato6 AS MovimientoFidelizacion_Dato6, \r\n            T.ID_DOCUMENTO AS");
            // Tipo_Movimiento supplies the alias tTipoMovimiento, which sits last in the
            // constructor list above, matching its last position in this inner select.
            builder1.Append(" MovimientoFidelizacion_IDDocumento, \r\n            T.Tipo_Movimiento AS Movimien");
            // _from0 is a constant true column on every inner row. With a single source table it
            // selects nothing, and the outer constructor never reads it.
            builder1.Append("toFidelizacion_tTipoMovimiento, \r\n            True AS _from0\r\n        FROM IPoin");
            builder1.Append("tModelStoreContainer.MOVIMIENTO_FIDELIZACION AS T\r\n    ) AS T1");
            // The key joins the container name and the set name with a dot. ToString runs once,
            // after every Append, so the returned query is the full text.
            return new KeyValuePair<string, string>("IPointEntities.MovimientoFidelizacionSet", builder1.ToString());
        }
        
        /// <summary>
        /// Builds ProductoImagenesSet from the Producto_Imagen table with 15 positional arguments,
        /// starting with ID_Producto and ID_Imagen. The set name is plural while the constructed
        /// type is IPointModel.ProductoImagen, so the key uses the set name and the constructor
        /// uses the type name.
        /// </summary>
        private KeyValuePair<string, string> GetView465()
        {
            // Short enough to return as a single literal, so no builder is used. The
            // column-to-alias pattern and the trailing audit, Row_Version and Dato1 to Dato6
            // columns match the other entity views.
            return new KeyValuePair<string, string>("IPointEntities.ProductoImagenesSet", "\r\n    SELECT VALUE -- Constructing ProductoImagenesSet\r\n        [IPointModel.ProductoImagen](T1.ProductoImagen_IDProducto, T1.ProductoImagen_IDImagen, T1.ProductoImagen_NroImagen, T1.ProductoImagen_IDCategoriaVariante, T1.ProductoImagen_UsrCreacion, T1.ProductoImagen_FechaCreacion, T1.ProductoImagen_UsrModificacion, T1.ProductoImagen_FechaModificacion, T1.ProductoImagen_RowVersion, T1.ProductoImagen_Dato1, T1.ProductoImagen_Dato2, T1.ProductoImagen_Dato3, T1.ProductoImagen_Dato4, T1.ProductoImagen_Dato5, T1.ProductoImagen_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Producto AS ProductoImagen_IDProducto, \r\n            T.ID_Imagen AS ProductoImagen_IDImagen, \r\n            T.Nro_Imagen AS ProductoImagen_NroImagen, \r\n            T.ID_CATEGORIA_VARIANTE AS ProductoImagen_IDCategoriaVariante, \r\n            T.Usr_Creacion AS ProductoImagen_UsrCreacion, \r\n            T.Fecha_Creacion AS ProductoImagen_FechaCreacion, \r\n            T.Usr_Modificacion AS ProductoImagen_UsrModificacion, \r\n            T.Fecha_Modificacion AS ProductoImagen_FechaModificacion, \r\n            T.Row_Version AS ProductoImagen_RowVersion, \r\n            T.Dato1 AS ProductoImagen_Dato1, \r\n            T.Dato2 AS ProductoImagen_Dato2, \r\n            T.Dato3 AS ProductoImagen_Dato3, \r\n            T.Dato4 AS ProductoImagen_Dato4, \r\n            T.Dato5 AS ProductoImagen_Dato5, \r\n            T.Dato6 AS ProductoImagen_Dato6, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Producto_Imagen AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds CanalesVentaSet, whose elements are IPointModel.CanalVenta, from the CANAL_VENTA
        /// table. It has 13 arguments: ID and Nombre, then four audit columns, Row_Version and
        /// Dato1 to Dato6.
        /// </summary>
        private KeyValuePair<string, string> GetView466()
        {
            // Adding a property to CanalVenta needs two edits: an alias in the inner select and an
            // argument at the matching position in the constructor list. Otherwise the argument
            // count no longer matches the type.
            return new KeyValuePair<string, string>("IPointEntities.CanalesVentaSet", "\r\n    SELECT VALUE -- Constructing CanalesVentaSet\r\n        [IPointModel.CanalVenta](T1.CanalVenta_IDCanalVenta, T1.CanalVenta_Nombre, T1.CanalVenta_UsrCreacion, T1.CanalVenta_FechaCreacion, T1.CanalVenta_UsrModificacion, T1.CanalVenta_FechaModificacion, T1.CanalVenta_RowVersion, T1.CanalVenta_Dato1, T1.CanalVenta_Dato2, T1.CanalVenta_Dato3, T1.CanalVenta_Dato4, T1.CanalVenta_Dato5, T1.CanalVenta_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.ID_CANAL_VENTA AS CanalVenta_IDCanalVenta, \r\n            T.NOMBRE AS CanalVenta_Nombre, \r\n            T.Usr_Creacion AS CanalVenta_UsrCreacion, \r\n            T.Fecha_Creacion AS CanalVenta_FechaCreacion, \r\n            T.Usr_Modificacion AS CanalVenta_UsrModificacion, \r\n            T.Fecha_Modificacion AS CanalVenta_FechaModificacion, \r\n            T.Row_Version AS CanalVenta_RowVersion, \r\n            T.Dato1 AS CanalVenta_Dato1, \r\n            T.Dato2 AS CanalVenta_Dato2, \r\n            T.Dato3 AS CanalVenta_Dato3, \r\n            T.Dato4 AS CanalVenta_Dato4, \r\n            T.Dato5 AS CanalVenta_Dato5, \r\n            T.Dato6 AS CanalVenta_Dato6, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.CANAL_VENTA AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds ChequesRecibidosSet, of type IPointModel.ChequeRecibido, from the Cheque_Recibido
        /// table with 24 positional arguments. The cheque details come first, then the links to
        /// invoice payment, receipt payment, purchase invoice and cash movement, then Comentarios,
        /// audit columns, Row_Version and Dato1 to Dato6.
        /// </summary>
        private KeyValuePair<string, string> GetView467()
        {
            // The starting capacity of 2475 follows the same rule as in the other builders: it
            // only sizes the first buffer, and longer text still appends correctly.
            System.Text.StringBuilder builder1 = new System.Text.StringBuilder(2475);
            builder1.Append("\r\n    SELECT VALUE -- Constructing ChequesRecibidosSet\r\n        [IPointModel.Che");
            builder1.Append("queRecibido](T1.ChequeRecibido_IDChequeRecibido, T1.ChequeRecibido_ChequeTitular");
            builder1.Append(", T1.ChequeRecibido_ChequeNumero, T1.ChequeRecibido_ChequeSerie, T1.ChequeRecibi");
            builder1.Append("do_ChequeIDBanco, T1.ChequeRecibido_ChequeFecha, T1.ChequeRecibido_ChequeCodigoA");
            builder1.Append("utorizacion, T1.ChequeRecibido_IDFacturaMedioPago, T1.ChequeRecibido_IDReciboMed");
            builder1.Append("ioPago, T1.ChequeRecibido_FechaDeposito, T1.ChequeRecibido_IDFacturaCompra, T1.C");
            builder1.Append("hequeRecibido_IDMovimientoCaja, T1.ChequeRecibido_Comentarios, T1.ChequeRecibido");
            builder1.Append("_UsrCreacion, T1.ChequeRecibido_FechaCreacion, T1.ChequeRecibido_UsrModificacion");
            builder1.Append(", T1.ChequeRecibido_FechaModificacion, T1.ChequeRecibido_RowVersion, T1.ChequeRe");
            builder1.Append("cibido_Dato1, T1.ChequeRecibido_Dato2, T1.ChequeRecibido_Dato3, T1.ChequeRecibid");
            builder1.Append("o_Dato4, T1.ChequeRecibido_Dato5, T1.ChequeRecibido_Dato6)\r\n    FROM (\r\n        ");
            // The inner SELECT begins partway through this chunk, after the constructor's closing
            // parenthesis and the opening FROM ( in the previous chunk.
            builder1.Append("SELECT \r\n            T.ID_Cheque_Recibido AS ChequeRecibido_IDChequeRecibido, \r\n");
            builder1.Append("            T.Cheque_Titular AS ChequeRecibido_ChequeTitular, \r\n            T.Ch");
            builder1.Append("eque_Numero AS ChequeRecibido_ChequeNumero, \r\n            T.Cheque_Serie AS Cheq");
            builder1.Append("ueRecibido_ChequeSerie, \r\n            T.Cheque_ID_Banco AS ChequeRecibido_Cheque");
            builder1.Append("IDBanco, \r\n            T.Cheque_Fecha AS ChequeRecibido_ChequeFecha, \r\n         ");
            builder1.Append("   T.Cheque_Codigo_Autorizacion AS ChequeRecibido_ChequeCodigoAutorizacion, \r\n  ");
            builder1.Append("          T.ID_FACTURA_MEDIO_PAGO AS ChequeRecibido_IDFacturaMedioPago, \r\n      ");
            builder1.Append("      T.ID_RECIBO_MEDIO_PAGO AS ChequeRecibido_IDReciboMedioPago, \r\n            ");
            builder1.Append("T.Fecha_Deposito AS ChequeRecibido_FechaDeposito, \r\n            T.ID_Factura_Com");
            builder1.Append("pra AS ChequeRecibido_IDFacturaCompra, \r\n            T.ID_Movimiento_Caja AS Che");
            builder1.Append("queRecibido_IDMovimientoCaja, \r\n            T.Comentarios AS ChequeRecibido_Come");
            builder1.Append("ntarios, \r\n            T.Usr_Creacion AS ChequeRecibido_UsrCreacion, \r\n         ");
            builder1.Append("   T.Fecha_Creacion AS ChequeRecibido_FechaCreacion, \r\n            T.Usr_Modific");
            builder1.Append("acion AS ChequeRecibido_UsrModificacion, \r\n            T.Fecha_Modificacion AS C");
            builder1.Append("hequeRecibido_FechaModificacion, \r\n            T.Row_Version AS ChequeRecibido_R");
            builder1.Append("owVersion, \r\n            T.Dato1 AS ChequeRecibido_Dato1, \r\n            T.Dato2 ");
            builder1.Append("AS ChequeRecibido_Dato2, \r\n            T.Dato3 AS ChequeRecibido_Dato3, \r\n      ");
            builder1.Append("      T.Dato4 AS ChequeRecibido_Dato4, \r\n            T.Dato5 AS ChequeRecibido_D");
            builder1.Append("ato5, \r\n            T.Dato6 AS ChequeRecibido_Dato6, \r\n            True AS _from");
            // The chunk closes the inner query with its alias T1, which the outer constructor uses
            // to qualify every argument.
            builder1.Append("0\r\n        FROM IPointModelStoreContainer.Cheque_Recibido AS T\r\n    ) AS T1");
            // Returns the set name as the key together with the finished query text.
            return new KeyValuePair<string, string>("IPointEntities.ChequesRecibidosSet", builder1.ToString());
        }
        
        /// <summary>
        /// Builds EmpleadoLimitesUGSet from EMPLEADO_LIMITES_UG with 18 positional arguments. The
        /// key and identifiers come first, then the monthly limit and remaining amount and units,
        /// then audit columns, Row_Version and Dato1 to Dato6.
        /// </summary>
        private KeyValuePair<string, string> GetView468()
        {
            // Entity type and set differ only by the Set suffix here, and the constructor names
            // IPointModel.EmpleadoLimitesUG exactly as the model does.
            return new KeyValuePair<string, string>("IPointEntities.EmpleadoLimitesUGSet", "\r\n    SELECT VALUE -- Constructing EmpleadoLimitesUGSet\r\n        [IPointModel.EmpleadoLimitesUG](T1.EmpleadoLimitesUG_IDEmpleadoLimitesUG, T1.EmpleadoLimitesUG_IDEmpleado, T1.EmpleadoLimitesUG_IDUnidadGestion, T1.EmpleadoLimitesUG_LimiteMesMonto, T1.EmpleadoLimitesUG_LimiteMesUnidades, T1.EmpleadoLimitesUG_MontoRestanteMes, T1.EmpleadoLimitesUG_UnidadesRestantesMes, T1.EmpleadoLimitesUG_UsrCreacion, T1.EmpleadoLimitesUG_FechaCreacion, T1.EmpleadoLimitesUG_UsrModificacion, T1.EmpleadoLimitesUG_FechaModificacion, T1.EmpleadoLimitesUG_RowVersion, T1.EmpleadoLimitesUG_Dato1, T1.EmpleadoLimitesUG_Dato2, T1.EmpleadoLimitesUG_Dato3, T1.EmpleadoLimitesUG_Dato4, T1.EmpleadoLimitesUG_Dato5, T1.EmpleadoLimitesUG_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.ID_EMPLEADO_LIMITES_UG AS EmpleadoLimitesUG_IDEmpleadoLimitesUG, \r\n            T.ID_EMPLEADO AS EmpleadoLimitesUG_IDEmpleado, \r\n            T.ID_UNIDAD_GESTION AS EmpleadoLimitesUG_IDUnidadGestion, \r\n            T.Limite_Mes_Monto AS EmpleadoLimitesUG_LimiteMesMonto, \r\n            T.Limite_Mes_Unidades AS EmpleadoLimitesUG_LimiteMesUnidades, \r\n            T.Monto_Restante_Mes AS EmpleadoLimitesUG_MontoRestanteMes, \r\n            T.Unidades_Restantes_Mes AS EmpleadoLimitesUG_UnidadesRestantesMes, \r\n            T.Usr_Creacion AS EmpleadoLimitesUG_UsrCreacion, \r\n            T.Fecha_Creacion AS EmpleadoLimitesUG_FechaCreacion, \r\n            T.Usr_Modificacion AS EmpleadoLimitesUG_UsrModificacion, \r\n            T.Fecha_Modificacion AS EmpleadoLimitesUG_FechaModificacion, \r\n            T.Row_Version AS EmpleadoLimitesUG_RowVersion, \r\n            T.Dato1 AS EmpleadoLimitesUG_Dato1, \r\n            T.Dato2 AS EmpleadoLimitesUG_Dato2, \r\n            T.Dato3 AS EmpleadoLimitesUG_Dato3, \r\n            T.Dato4 AS EmpleadoLimitesUG_Dato4, \r\n            T.Dato5 AS EmpleadoLimitesUG_Dato5, \r\n            T.Dato6 AS EmpleadoLimitesUG_Dato6, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.EMPLEADO_LIMITES_UG AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds OrdenWebSet from the Orden_Web table with 23 positional arguments. These are the
        /// order key, pickup and billing branch ids, invoice and final dispatch note ids, pickup
        /// and status fields, then audit columns, Row_Version and Dato1 to Dato6.
        /// </summary>
        private KeyValuePair<string, string> GetView469()
        {
            // Each alias is prefixed with OrdenWeb_ so it cannot collide with another entity's
            // aliases. The constructor depends on this alias list and its order, not on the store
            // column names.
            return new KeyValuePair<string, string>("IPointEntities.OrdenWebSet", "\r\n    SELECT VALUE -- Constructing OrdenWebSet\r\n        [IPointModel.OrdenWeb](T1.OrdenWeb_IDOrdenWeb, T1.OrdenWeb_IDSucursalRetiro, T1.OrdenWeb_IDSucursalFacturacion, T1.OrdenWeb_IDFactura, T1.OrdenWeb_IDRemitoFinal, T1.OrdenWeb_TipoPickup, T1.OrdenWeb_Facturado, T1.OrdenWeb_Estado, T1.OrdenWeb_NumeroTracking, T1.OrdenWeb_PersonaPickup, T1.OrdenWeb_Observacion, T1.OrdenWeb_AutomaticamenteProcesada, T1.OrdenWeb_UsrCreacion, T1.OrdenWeb_FechaCreacion, T1.OrdenWeb_UsrModificacion, T1.OrdenWeb_FechaModificacion, T1.OrdenWeb_RowVersion, T1.OrdenWeb_Dato1, T1.OrdenWeb_Dato2, T1.OrdenWeb_Dato3, T1.OrdenWeb_Dato4, T1.OrdenWeb_Dato5, T1.OrdenWeb_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Orden_Web AS OrdenWeb_IDOrdenWeb, \r\n            T.ID_Sucursal_Retiro AS OrdenWeb_IDSucursalRetiro, \r\n            T.ID_Sucursal_Facturacion AS OrdenWeb_IDSucursalFacturacion, \r\n            T.ID_Factura AS OrdenWeb_IDFactura, \r\n            T.ID_Remito_Final AS OrdenWeb_IDRemitoFinal, \r\n            T.Tipo_Pickup AS OrdenWeb_TipoPickup, \r\n            T.Facturado AS OrdenWeb_Facturado, \r\n            T.Estado AS OrdenWeb_Estado, \r\n            T.Numero_Tracking AS OrdenWeb_NumeroTracking, \r\n            T.Persona_Pickup AS OrdenWeb_PersonaPickup, \r\n            T.Observacion AS OrdenWeb_Observacion, \r\n            T.Automaticamente_Procesada AS OrdenWeb_AutomaticamenteProcesada, \r\n            T.Usr_Creacion AS OrdenWeb_UsrCreacion, \r\n            T.Fecha_Creacion AS OrdenWeb_FechaCreacion, \r\n            T.Usr_Modificacion AS OrdenWeb_UsrModificacion, \r\n            T.Fecha_Modificacion AS OrdenWeb_FechaModificacion, \r\n            T.Row_Version AS OrdenWeb_RowVersion, \r\n            T.Dato1 AS OrdenWeb_Dato1, \r\n            T.Dato2 AS OrdenWeb_Dato2, \r\n            T.Dato3 AS OrdenWeb_Dato3, \r\n            T.Dato4 AS OrdenWeb_Dato4, \r\n            T.Dato5 AS OrdenWeb_Dato5, \r\n            T.Dato6 AS OrdenWeb_Dato6, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Orden_Web AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds OrdenWebLineaSet from Orden_Web_Linea with 22 positional arguments. ID_Orden_Web
        /// is carried as a plain scalar property, OrdenWebLinea_IDOrdenWeb, rather than as a
        /// reference.
        /// </summary>
        private KeyValuePair<string, string> GetView470()
        {
            // 2147 is again only the initial capacity. The chunks that follow are concatenated
            // unchanged, with no separators added between them.
            System.Text.StringBuilder builder1 = new System.Text.StringBuilder(2147);
            builder1.Append("\r\n    SELECT VALUE -- Constructing OrdenWebLineaSet\r\n        [IPointModel.OrdenW");
            builder1.Append("ebLinea](T1.OrdenWebLinea_IDOrdenWebLinea, T1.OrdenWebLinea_IDOrdenWeb, T1.Orden");
            builder1.Append("WebLinea_IDSKUEmpresa, T1.OrdenWebLinea_IDSucursalOrigen, T1.OrdenWebLinea_IDRem");
            builder1.Append("ito, T1.OrdenWebLinea_Cantidad, T1.OrdenWebLinea_DistanciaPickup, T1.OrdenWebLin");
            builder1.Append("ea_Reservado, T1.OrdenWebLinea_RequiereAtencion, T1.OrdenWebLinea_Alertado, T1.O");
            builder1.Append("rdenWebLinea_OrdenLineaComentario, T1.OrdenWebLinea_UsrCreacion, T1.OrdenWebLine");
            builder1.Append("a_FechaCreacion, T1.OrdenWebLinea_UsrModificacion, T1.OrdenWebLinea_FechaModific");
            builder1.Append("acion, T1.OrdenWebLinea_RowVersion, T1.OrdenWebLinea_Dato1, T1.OrdenWebLinea_Dat");
            builder1.Append("o2, T1.OrdenWebLinea_Dato3, T1.OrdenWebLinea_Dato4, T1.OrdenWebLinea_Dato5, T1.O");
            builder1.Append("rdenWebLinea_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Orden_Web_Lin");
            builder1.Append("ea AS OrdenWebLinea_IDOrdenWebLinea, \r\n            T.ID_Orden_Web AS OrdenWebLin");
            builder1.Append("ea_IDOrdenWeb, \r\n            T.ID_SKU_Empresa AS OrdenWebLinea_IDSKUEmpresa, \r\n ");
            builder1.Append("           T.ID_Sucursal_Origen AS OrdenWebLinea_IDSucursalOrigen, \r\n           ");
            builder1.Append(" T.ID_Remito AS OrdenWebLinea_IDRemito, \r\n            T.Cantidad AS OrdenWebLine");
            builder1.Append("a_Cantidad, \r\n            T.Distancia_Pickup AS OrdenWebLinea_DistanciaPickup, \r");
            builder1.Append("\n            T.Reservado AS OrdenWebLinea_Reservado, \r\n            T.Requiere_At");
            builder1.Append("encion AS OrdenWebLinea_RequiereAtencion, \r\n            T.Alertado AS OrdenWebLi");
            builder1.Append("nea_Alertado, \r\n            T.Orden_Linea_Comentario AS OrdenWebLinea_OrdenLinea");
            builder1.Append("Comentario, \r\n            T.Usr_Creacion AS OrdenWebLinea_UsrCreacion, \r\n       ");
            builder1.Append("     T.Fecha_Creacion AS OrdenWebLinea_FechaCreacion, \r\n            T.Usr_Modifi");
            builder1.Append("cacion AS OrdenWebLinea_UsrModificacion, \r\n            T.Fecha_Modificacion AS O");
            builder1.Append("rdenWebLinea_FechaModificacion, \r\n            T.Row_Version AS OrdenWebLinea_Row");
            builder1.Append("Version, \r\n            T.Dato1 AS OrdenWebLinea_Dato1, \r\n            T.Dato2 AS ");
            builder1.Append("OrdenWebLinea_Dato2, \r\n            T.Dato3 AS OrdenWebLinea_Dato3, \r\n           ");
            builder1.Append(" T.Dato4 AS OrdenWebLinea_Dato4, \r\n            T.Dato5 AS OrdenWebLinea_Dato5, \r");
            builder1.Append("\n            T.Dato6 AS OrdenWebLinea_Dato6, \r\n            True AS _from0\r\n     ");
            // The last chunk names the source table and closes the subquery as T1. Dropping the
            // closing ") AS T1" would leave the outer FROM unterminated.
            builder1.Append("   FROM IPointModelStoreContainer.Orden_Web_Linea AS T\r\n    ) AS T1");
            // Pairs OrdenWebLineaSet with the joined query, following the same key format as the
            // other views.
            return new KeyValuePair<string, string>("IPointEntities.OrdenWebLineaSet", builder1.ToString());
        }
        
        /// <summary>
        /// Builds the Encuesta_Producto association set from the Encuesta_Producto link table, in
        /// three nested steps. The innermost step reads ID_Encuesta and ID_Producto. The middle
        /// steps wrap each id in a reference to EncuestaSet or ProductoSet. The outer step
        /// constructs one association instance per link-table row.
        /// </summary>
        private KeyValuePair<string, string> GetView471()
        {
            // CreateRef takes the target set, a row of key values and the target type. Each row
            // here holds one column, so the referenced entity must have a single-column key. Names
            // containing dots, such as Encuesta_Producto.Encuesta, are bracketed so the dot is
            // read as part of the name rather than as member access.
            return new KeyValuePair<string, string>("IPointEntities.Encuesta_Producto", "\r\n    SELECT VALUE -- Constructing Encuesta_Producto\r\n        [IPointModel.Encuesta_Producto](T3.[Encuesta_Producto.Encuesta], T3.[Encuesta_Producto.Producto])\r\n    FROM (\r\n        SELECT -- Constructing Encuesta\r\n            CreateRef(IPointEntities.EncuestaSet, row(T2.[Encuesta_Producto.Encuesta.IDEncuesta]), [IPointModel.Encuesta]) AS [Encuesta_Producto.Encuesta], \r\n            T2.[Encuesta_Producto.Producto]\r\n        FROM (\r\n            SELECT -- Constructing Producto\r\n                T1.[Encuesta_Producto.Encuesta.IDEncuesta], \r\n                CreateRef(IPointEntities.ProductoSet, row(T1.[Encuesta_Producto.Producto.IDProducto]), [IPointModel.Producto]) AS [Encuesta_Producto.Producto]\r\n            FROM (\r\n                SELECT \r\n                    T.ID_Encuesta AS [Encuesta_Producto.Encuesta.IDEncuesta], \r\n                    T.ID_Producto AS [Encuesta_Producto.Producto.IDProducto], \r\n                    True AS _from0\r\n                FROM IPointModelStoreContainer.Encuesta_Producto AS T\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the Encuesta_Suc_Dest association between Encuesta and Sucursal in the same three
        /// steps, from the Encuesta_Suc_Dest table. ID_Encuesta becomes a reference into
        /// EncuestaSet and ID_Sucursal a reference into SucursalSet.
        /// </summary>
        private KeyValuePair<string, string> GetView472()
        {
            // The references are built from the inside out: T2 converts the Sucursal key, and T3
            // then converts the Encuesta key while passing the Sucursal reference through. The
            // constructor therefore receives two references and no raw ids.
            return new KeyValuePair<string, string>("IPointEntities.Encuesta_Suc_Dest", "\r\n    SELECT VALUE -- Constructing Encuesta_Suc_Dest\r\n        [IPointModel.Encuesta_Suc_Dest](T3.[Encuesta_Suc_Dest.Encuesta], T3.[Encuesta_Suc_Dest.Sucursal])\r\n    FROM (\r\n        SELECT -- Constructing Encuesta\r\n            CreateRef(IPointEntities.EncuestaSet, row(T2.[Encuesta_Suc_Dest.Encuesta.IDEncuesta]), [IPointModel.Encuesta]) AS [Encuesta_Suc_Dest.Encuesta], \r\n            T2.[Encuesta_Suc_Dest.Sucursal]\r\n        FROM (\r\n            SELECT -- Constructing Sucursal\r\n                T1.[Encuesta_Suc_Dest.Encuesta.IDEncuesta], \r\n                CreateRef(IPointEntities.SucursalSet, row(T1.[Encuesta_Suc_Dest.Sucursal.IDSucursal]), [IPointModel.Sucursal]) AS [Encuesta_Suc_Dest.Sucursal]\r\n            FROM (\r\n                SELECT \r\n                    T.ID_Encuesta AS [Encuesta_Suc_Dest.Encuesta.IDEncuesta], \r\n                    T.ID_Sucursal AS [Encuesta_Suc_Dest.Sucursal.IDSucursal], \r\n                    True AS _from0\r\n                FROM IPointModelStoreContainer.Encuesta_Suc_Dest AS T\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the Encuesta_Usr_Dest association between Encuesta and Usuario from the
        /// Encuesta_Usr_Dest table, with ID_Usuario turned into a reference into UsuarioSet.
        /// </summary>
        private KeyValuePair<string, string> GetView473()
        {
            // The two constructor arguments must appear in the order of the association's ends,
            // Encuesta first and Usuario second. The nested projections keep that order at every
            // level.
            return new KeyValuePair<string, string>("IPointEntities.Encuesta_Usr_Dest", "\r\n    SELECT VALUE -- Constructing Encuesta_Usr_Dest\r\n        [IPointModel.Encuesta_Usr_Dest](T3.[Encuesta_Usr_Dest.Encuesta], T3.[Encuesta_Usr_Dest.Usuario])\r\n    FROM (\r\n        SELECT -- Constructing Encuesta\r\n            CreateRef(IPointEntities.EncuestaSet, row(T2.[Encuesta_Usr_Dest.Encuesta.IDEncuesta]), [IPointModel.Encuesta]) AS [Encuesta_Usr_Dest.Encuesta], \r\n            T2.[Encuesta_Usr_Dest.Usuario]\r\n        FROM (\r\n            SELECT -- Constructing Usuario\r\n                T1.[Encuesta_Usr_Dest.Encuesta.IDEncuesta], \r\n                CreateRef(IPointEntities.UsuarioSet, row(T1.[Encuesta_Usr_Dest.Usuario.IDUsuario]), [IPointModel.Usuario]) AS [Encuesta_Usr_Dest.Usuario]\r\n            FROM (\r\n                SELECT \r\n                    T.ID_Encuesta AS [Encuesta_Usr_Dest.Encuesta.IDEncuesta], \r\n                    T.ID_Usuario AS [Encuesta_Usr_Dest.Usuario.IDUsuario], \r\n                    True AS _from0\r\n                FROM IPointModelStoreContainer.Encuesta_Usr_Dest AS T\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
        
        /// <summary>
        /// Builds the Estructura_Gestion_Valor association from its link table. It references
        /// EstructuraUnidadGestionSet through ID_Estructura_Unidad_Gestion and ValorCategoriaSet
        /// through ID_Valor_Categoria.
        /// </summary>
        private KeyValuePair<string, string> GetView474()
        {
            // The end names (Estructura_Unidad_Gestion, Valor_Categoria) differ from the target
            // type names (EstructuraUnidadGestion, ValorCategoria). CreateRef takes the type name,
            // while the bracketed aliases use the end names, so each must be edited in its own
            // place.
            return new KeyValuePair<string, string>("IPointEntities.Estructura_Gestion_Valor", "\r\n    SELECT VALUE -- Constructing Estructura_Gestion_Valor\r\n        [IPointModel.Estructura_Gestion_Valor](T3.[Estructura_Gestion_Valor.Estructura_Unidad_Gestion], T3.[Estructura_Gestion_Valor.Valor_Categoria])\r\n    FROM (\r\n        SELECT -- Constructing Estructura_Unidad_Gestion\r\n            CreateRef(IPointEntities.EstructuraUnidadGestionSet, row(T2.[Estructura_Gestion_Valor.Estructura_Unidad_Gestion.IDEstructuraUnidadGestion]), [IPointModel.EstructuraUnidadGestion]) AS [Estructura_Gestion_Valor.Estructura_Unidad_Gestion], \r\n            T2.[Estructura_Gestion_Valor.Valor_Categoria]\r\n        FROM (\r\n            SELECT -- Constructing Valor_Categoria\r\n                T1.[Estructura_Gestion_Valor.Estructura_Unidad_Gestion.IDEstructuraUnidadGestion], \r\n                CreateRef(IPointEntities.ValorCategoriaSet, row(T1.[Estructura_Gestion_Valor.Valor_Categoria.IDValorCategoria]), [IPointModel.ValorCategoria]) AS [Estructura_Gestion_Valor.Valor_Categoria]\r\n            FROM (\r\n                SELECT \r\n                    T.ID_Estructura_Unidad_Gestion AS [Estructura_Gestion_Valor.Estructura_Unidad_Gestion.IDEstructuraUnidadGestion], \r\n                    T.ID_Valor_Categoria AS [Estructura_Gestion_Valor.Valor_Categoria.IDValorCategoria], \r\n                    True AS _from0\r\n                FROM IPointModelStoreContainer.Estructura_Gestion_Valor AS T\r\n            ) AS T1\r\n        ) AS T2\r\n    ) AS T3");
        }
    }
}
