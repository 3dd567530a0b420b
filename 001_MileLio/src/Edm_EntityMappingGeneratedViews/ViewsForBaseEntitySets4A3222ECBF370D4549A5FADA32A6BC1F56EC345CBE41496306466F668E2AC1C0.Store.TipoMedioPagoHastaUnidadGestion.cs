/*
 * Supplies Entity Framework mapping views for eight store tables, from Tipo_Medio_Pago through
 * Unidad_Gestion. Each view is a key/value pair: the store container's qualified entity set name,
 * and an Entity SQL query that rebuilds that table's rows from one conceptual entity set. Every
 * query has two steps. An inner SELECT renames each conceptual property to its store column alias,
 * and an outer SELECT VALUE passes those aliases by position to the store type's constructor. The
 * methods share no state, so they can be called in any order, and each call builds its string
 * anew.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    using System.Data.Metadata.Edm;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Turns each entity in TipoMedioPagoSet into one Tipo_Medio_Pago store row, so one entity
        /// yields exactly one row. The constructor takes 24 arguments, matched by position rather
        /// than by name. To add a column, add its alias in the inner SELECT and also insert it at
        /// the same position in the argument list. Otherwise later values shift into the wrong
        /// properties.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView158()
        {
            // The capacity is only an initial size for the buffer. StringBuilder grows past it if
            // the query text is longer, so editing the query needs no change to this number.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2613);
            // SELECT VALUE returns the constructed store objects themselves rather than rows
            // wrapped in records. The aliases are bracketed because they contain a dot. The
            // renames follow no single rule: tMedioPago becomes Medio_Pago, and
            // IDTipoMedioDePagoRemesa becomes ID_TIPO_MEDIO_PAGO_REMESA. Check each pair by hand
            // when a name changes on either side.
            builder.Append(@"
    SELECT VALUE -- Constructing Tipo_Medio_Pago
        [IPointModel.Store.Tipo_Medio_Pago](T1.[Tipo_Medio_Pago.ID_Tipo_Medio_Pago], T1.[Tipo_Medio_Pago.Nombre], T1.[Tipo_Medio_Pago.Medio_Pago], T1.[Tipo_Medio_Pago.Codigo], T1.[Tipo_Medio_Pago.Descripcion], T1.[Tipo_Medio_Pago.Es_Depositable], T1.[Tipo_Medio_Pago.Habilitado_Cobranza], T1.[Tipo_Medio_Pago.Cierre_Caja_Negativo], T1.[Tipo_Medio_Pago.Solicitar_En_Arqueo], T1.[Tipo_Medio_Pago.Usr_Creacion], T1.[Tipo_Medio_Pago.Fecha_Creacion], T1.[Tipo_Medio_Pago.Usr_Modificacion], T1.[Tipo_Medio_Pago.Fecha_Modificacion], T1.[Tipo_Medio_Pago.Row_Version], T1.[Tipo_Medio_Pago.Dato1], T1.[Tipo_Medio_Pago.Dato2], T1.[Tipo_Medio_Pago.Dato3], T1.[Tipo_Medio_Pago.Dato4], T1.[Tipo_Medio_Pago.Dato5], T1.[Tipo_Medio_Pago.Dato6], T1.[Tipo_Medio_Pago.Borrado], T1.[Tipo_Medio_Pago.ID_TIPO_MEDIO_PAGO_REMESA], T1.[Tipo_Medio_Pago.Modificar_Cobranza_Caja_Cerrada], T1.[Tipo_Medio_Pago.Dias_Para_Cobro])
    FROM (
        SELECT 
            T.IDTipoMedioPago AS [Tipo_Medio_Pago.ID_Tipo_Medio_Pago], 
            T.Nombre AS [Tipo_Medio_Pago.Nombre], 
            T.tMedioPago AS [Tipo_Medio_Pago.Medio_Pago], 
            T.Codigo AS [Tipo_Medio_Pago.Codigo], 
            T.Descripcion AS [Tipo_Medio_Pago.Descripcion], 
            T.EsDepositable AS [Tipo_Medio_Pago.Es_Depositable], 
            T.HabilitadoCobranza AS [Tipo_Medio_Pago.Habilitado_Cobranza], 
            T.CierreCajaNegativo AS [Tipo_Medio_Pago.Cierre_Caja_Negativo], 
            T.SolicitarEnArqueo AS [Tipo_Medio_Pago.Solicitar_En_Arqueo], 
            T.UsrCreacion AS [Tipo_Medio_Pago.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Medio_Pago.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Medio_Pago.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Medio_Pago.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Medio_Pago.Row_Version], 
            T.Dato1 AS [Tipo_Medio_Pago.Dato1], 
            T.Dato2 AS [Tipo_Medio_Pago.Dato2], 
            T.Dato3 AS [Tipo_Medio_Pago.Dato3], 
            T.Dato4 AS [Tipo_Medio_Pago.Dato4], 
            T.Dato5 AS [Tipo_Medio_Pago.Dato5], 
            T.Dato6 AS [Tipo_Medio_Pago.Dato6], 
            T.Borrado AS [Tipo_Medio_Pago.Borrado], 
            T.IDTipoMedioDePagoRemesa AS [Tipo_Medio_Pago.ID_TIPO_MEDIO_PAGO_REMESA], 
            T.ModificarCobranzaCajaCerrada AS [Tipo_Medio_Pago.Modificar_Cobranza_Caja_Cerrada], 
            T.DiasParaCobro AS [Tipo_Medio_Pago.Dias_Para_Cobro], 
            True AS _from0
        FROM IPointEntities.TipoMedioPagoSet AS T
    ) AS T1");
            // The key names the store set in IPointModelStoreContainer, while the query reads from
            // IPointEntities. This pairs one store table with the conceptual set it is rebuilt
            // from.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Medio_Pago", builder.ToString());
        }
        
        /// <summary>
        /// Builds the Tipo_Movimiento_Caja view from TipoMovimientoCajaSet. It follows the same
        /// inner-rename, outer-construct pattern and has 23 positional constructor arguments. Signo
        /// is the eighth argument and Borrado the last.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView159()
        {
            // Initial buffer size only. The builder still holds the whole query if it grows past
            // this number.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2710);
            // Two renames here are not a plain underscore split. tSigno becomes Signo, and
            // HabilitadoMovimientoManual becomes Habilitado_Mov_Manual. ID_Usuario_Autoriza and
            // ID_Rol_Autoriza are copied as plain values, like every other column.
            builder.Append(@"
    SELECT VALUE -- Constructing Tipo_Movimiento_Caja
        [IPointModel.Store.Tipo_Movimiento_Caja](T1.[Tipo_Movimiento_Caja.ID_Tipo_Movimiento_Caja], T1.[Tipo_Movimiento_Caja.Codigo], T1.[Tipo_Movimiento_Caja.Nombre], T1.[Tipo_Movimiento_Caja.Interno_Sistema], T1.[Tipo_Movimiento_Caja.Habilitado_Mov_Manual], T1.[Tipo_Movimiento_Caja.Requiere_Autorizacion], T1.[Tipo_Movimiento_Caja.Requiere_Descripcion], T1.[Tipo_Movimiento_Caja.Signo], T1.[Tipo_Movimiento_Caja.Es_Deposito], T1.[Tipo_Movimiento_Caja.ID_Usuario_Autoriza], T1.[Tipo_Movimiento_Caja.ID_Rol_Autoriza], T1.[Tipo_Movimiento_Caja.Usr_Creacion], T1.[Tipo_Movimiento_Caja.Fecha_Creacion], T1.[Tipo_Movimiento_Caja.Usr_Modificacion], T1.[Tipo_Movimiento_Caja.Fecha_Modificacion], T1.[Tipo_Movimiento_Caja.Row_Version], T1.[Tipo_Movimiento_Caja.Dato1], T1.[Tipo_Movimiento_Caja.Dato2], T1.[Tipo_Movimiento_Caja.Dato3], T1.[Tipo_Movimiento_Caja.Dato4], T1.[Tipo_Movimiento_Caja.Dato5], T1.[Tipo_Movimiento_Caja.Dato6], T1.[Tipo_Movimiento_Caja.Borrado])
    FROM (
        SELECT 
            T.IDTipoMovimientoCaja AS [Tipo_Movimiento_Caja.ID_Tipo_Movimiento_Caja], 
            T.Codigo AS [Tipo_Movimiento_Caja.Codigo], 
            T.Nombre AS [Tipo_Movimiento_Caja.Nombre], 
            T.InternoSistema AS [Tipo_Movimiento_Caja.Interno_Sistema], 
            T.HabilitadoMovimientoManual AS [Tipo_Movimiento_Caja.Habilitado_Mov_Manual], 
            T.RequiereAutorizacion AS [Tipo_Movimiento_Caja.Requiere_Autorizacion], 
            T.RequiereDescripcion AS [Tipo_Movimiento_Caja.Requiere_Descripcion], 
            T.tSigno AS [Tipo_Movimiento_Caja.Signo], 
            T.EsDeposito AS [Tipo_Movimiento_Caja.Es_Deposito], 
            T.IDUsuarioAutoriza AS [Tipo_Movimiento_Caja.ID_Usuario_Autoriza], 
            T.IDRolAutoriza AS [Tipo_Movimiento_Caja.ID_Rol_Autoriza], 
            T.UsrCreacion AS [Tipo_Movimiento_Caja.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Movimiento_Caja.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Movimiento_Caja.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Movimiento_Caja.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Movimiento_Caja.Row_Version], 
            T.Dato1 AS [Tipo_Movimiento_Caja.Dato1], 
            T.Dato2 AS [Tipo_Movimiento_Caja.Dato2], 
            T.Dato3 AS [Tipo_Movimiento_Caja.Dato3], 
            T.Dato4 AS [Tipo_Movimiento_Caja.Dato4], 
            T.Dato5 AS [Tipo_Movimiento_Caja.Dato5], 
            T.Dato6 AS [Tipo_Movimiento_Caja.Dato6], 
            T.Borrado AS [Tipo_Movimiento_Caja.Borrado], 
            True AS _from0
        FROM IPointEntities.TipoMovimientoCajaSet AS T
    ) AS T1");
            // Pairs the Tipo_Movimiento_Caja store set with the query text built above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Movimiento_Caja", builder.ToString());
        }
        
        /// <summary>
        /// Builds the Tipo_Movimiento_Stock view from TipoMovimientoStockSet, with 18 constructor
        /// arguments. Signo is fourth here but eighth in the Tipo_Movimiento_Caja view. The
        /// argument order always follows the store type being constructed, never the order used by
        /// another view.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView160()
        {
            // Starting size for the buffer. A longer query still fits because the builder expands.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2121);
            // As in the cash movement view, tSigno becomes Signo. The audit columns (Usr_Creacion
            // through Row_Version) come next, then Dato1 to Dato6, then Borrado last. This matches
            // their positions in the argument list.
            builder.Append(@"
    SELECT VALUE -- Constructing Tipo_Movimiento_Stock
        [IPointModel.Store.Tipo_Movimiento_Stock](T1.[Tipo_Movimiento_Stock.ID_Tipo_Movimiento_Stock], T1.[Tipo_Movimiento_Stock.Codigo], T1.[Tipo_Movimiento_Stock.Nombre], T1.[Tipo_Movimiento_Stock.Signo], T1.[Tipo_Movimiento_Stock.Interno_Sistema], T1.[Tipo_Movimiento_Stock.Requiere_Documento], T1.[Tipo_Movimiento_Stock.Usr_Creacion], T1.[Tipo_Movimiento_Stock.Fecha_Creacion], T1.[Tipo_Movimiento_Stock.Usr_Modificacion], T1.[Tipo_Movimiento_Stock.Fecha_Modificacion], T1.[Tipo_Movimiento_Stock.Row_Version], T1.[Tipo_Movimiento_Stock.Dato1], T1.[Tipo_Movimiento_Stock.Dato2], T1.[Tipo_Movimiento_Stock.Dato3], T1.[Tipo_Movimiento_Stock.Dato4], T1.[Tipo_Movimiento_Stock.Dato5], T1.[Tipo_Movimiento_Stock.Dato6], T1.[Tipo_Movimiento_Stock.Borrado])
    FROM (
        SELECT 
            T.IDTipoMovimientoStock AS [Tipo_Movimiento_Stock.ID_Tipo_Movimiento_Stock], 
            T.Codigo AS [Tipo_Movimiento_Stock.Codigo], 
            T.Nombre AS [Tipo_Movimiento_Stock.Nombre], 
            T.tSigno AS [Tipo_Movimiento_Stock.Signo], 
            T.InternoSistema AS [Tipo_Movimiento_Stock.Interno_Sistema], 
            T.RequiereDocumento AS [Tipo_Movimiento_Stock.Requiere_Documento], 
            T.UsrCreacion AS [Tipo_Movimiento_Stock.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Movimiento_Stock.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Movimiento_Stock.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Movimiento_Stock.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Movimiento_Stock.Row_Version], 
            T.Dato1 AS [Tipo_Movimiento_Stock.Dato1], 
            T.Dato2 AS [Tipo_Movimiento_Stock.Dato2], 
            T.Dato3 AS [Tipo_Movimiento_Stock.Dato3], 
            T.Dato4 AS [Tipo_Movimiento_Stock.Dato4], 
            T.Dato5 AS [Tipo_Movimiento_Stock.Dato5], 
            T.Dato6 AS [Tipo_Movimiento_Stock.Dato6], 
            T.Borrado AS [Tipo_Movimiento_Stock.Borrado], 
            True AS _from0
        FROM IPointEntities.TipoMovimientoStockSet AS T
    ) AS T1");
            // Returns the Tipo_Movimiento_Stock store set name with the finished query.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Movimiento_Stock", builder.ToString());
        }
        
        /// <summary>
        /// Builds the Tipo_Producto view with 15 constructor arguments: ID, Nombre and Codigo, then
        /// the audit columns, Dato1 to Dato6, and Borrado. Unlike the three methods above, it
        /// passes the verbatim literal straight into the pair without a StringBuilder. The
        /// resulting key and query are of the same kind either way.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView161()
        {
            // The query has three identifying columns followed by the shared audit, Dato and
            // Borrado columns. Each inner alias is used once in the outer constructor call, in the
            // same order.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Producto", @"
    SELECT VALUE -- Constructing Tipo_Producto
        [IPointModel.Store.Tipo_Producto](T1.[Tipo_Producto.ID_Tipo_Producto], T1.[Tipo_Producto.Nombre], T1.[Tipo_Producto.Codigo], T1.[Tipo_Producto.Usr_Creacion], T1.[Tipo_Producto.Fecha_Creacion], T1.[Tipo_Producto.Usr_Modificacion], T1.[Tipo_Producto.Fecha_Modificacion], T1.[Tipo_Producto.Row_Version], T1.[Tipo_Producto.Dato1], T1.[Tipo_Producto.Dato2], T1.[Tipo_Producto.Dato3], T1.[Tipo_Producto.Dato4], T1.[Tipo_Producto.Dato5], T1.[Tipo_Producto.Dato6], T1.[Tipo_Producto.Borrado])
    FROM (
        SELECT 
            T.IDTipoProducto AS [Tipo_Producto.ID_Tipo_Producto], 
            T.Nombre AS [Tipo_Producto.Nombre], 
            T.Codigo AS [Tipo_Producto.Codigo], 
            T.UsrCreacion AS [Tipo_Producto.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Producto.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Producto.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Producto.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Producto.Row_Version], 
            T.Dato1 AS [Tipo_Producto.Dato1], 
            T.Dato2 AS [Tipo_Producto.Dato2], 
            T.Dato3 AS [Tipo_Producto.Dato3], 
            T.Dato4 AS [Tipo_Producto.Dato4], 
            T.Dato5 AS [Tipo_Producto.Dato5], 
            T.Dato6 AS [Tipo_Producto.Dato6], 
            T.Borrado AS [Tipo_Producto.Borrado], 
            True AS _from0
        FROM IPointEntities.TipoProductoSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the Transporte view, with 19 constructor arguments. Some aliases are bracketed
        /// and dotted, such as [Transporte.ID_Proveedor]. Others are plain identifiers with
        /// underscores, such as Transporte_Capacidad. Each outer reference must repeat the exact
        /// form of its inner alias. A bracketed name will not resolve an unbracketed alias, and the
        /// reverse fails too.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView162()
        {
            // Capacidad, Conductor, Matricula, Tipo and the Dato and Borrado columns use
            // underscore aliases. IDs, the amount limit and the audit columns use dotted,
            // bracketed ones. Brackets are required only where an alias contains a dot.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Transporte", @"
    SELECT VALUE -- Constructing Transporte
        [IPointModel.Store.Transporte](T1.[Transporte.ID_Transporte], T1.Transporte_Capacidad, T1.Transporte_Conductor, T1.Transporte_Matricula, T1.Transporte_Tipo, T1.[Transporte.ID_Proveedor], T1.[Transporte.Importe_Max_Autorizado], T1.[Transporte.Usr_Creacion], T1.[Transporte.Fecha_Creacion], T1.[Transporte.Usr_Modificacion], T1.[Transporte.Fecha_Modificacion], T1.[Transporte.Row_Version], T1.Transporte_Dato1, T1.Transporte_Dato2, T1.Transporte_Dato3, T1.Transporte_Dato4, T1.Transporte_Dato5, T1.Transporte_Dato6, T1.Transporte_Borrado)
    FROM (
        SELECT 
            T.IDTransporte AS [Transporte.ID_Transporte], 
            T.Capacidad AS Transporte_Capacidad, 
            T.Conductor AS Transporte_Conductor, 
            T.Matricula AS Transporte_Matricula, 
            T.Tipo AS Transporte_Tipo, 
            T.IDProveedor AS [Transporte.ID_Proveedor], 
            T.ImporteMaxAutorizado AS [Transporte.Importe_Max_Autorizado], 
            T.UsrCreacion AS [Transporte.Usr_Creacion], 
            T.FechaCreacion AS [Transporte.Fecha_Creacion], 
            T.UsrModificacion AS [Transporte.Usr_Modificacion], 
            T.FechaModificacion AS [Transporte.Fecha_Modificacion], 
            T.RowVersion AS [Transporte.Row_Version], 
            T.Dato1 AS Transporte_Dato1, 
            T.Dato2 AS Transporte_Dato2, 
            T.Dato3 AS Transporte_Dato3, 
            T.Dato4 AS Transporte_Dato4, 
            T.Dato5 AS Transporte_Dato5, 
            T.Dato6 AS Transporte_Dato6, 
            T.Borrado AS Transporte_Borrado, 
            True AS _from0
        FROM IPointEntities.TransporteSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the Unidad view with 15 constructor arguments. This store type has no Borrado
        /// column. Its last argument is Cant_Decimales, taken from CantDecimales, so the list ends
        /// there rather than with a deletion flag.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView163()
        {
            // Codigo, Nombre and the Dato columns use underscore aliases, such as Unidad_Codigo.
            // The ID, audit columns and Cant_Decimales use bracketed dotted aliases. The outer
            // call refers to each alias in the matching form.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Unidad", @"
    SELECT VALUE -- Constructing Unidad
        [IPointModel.Store.Unidad](T1.[Unidad.ID_Unidad], T1.Unidad_Codigo, T1.Unidad_Nombre, T1.[Unidad.Usr_Creacion], T1.[Unidad.Fecha_Creacion], T1.[Unidad.Usr_Modificacion], T1.[Unidad.Fecha_Modificacion], T1.[Unidad.Row_Version], T1.Unidad_Dato1, T1.Unidad_Dato2, T1.Unidad_Dato3, T1.Unidad_Dato4, T1.Unidad_Dato5, T1.Unidad_Dato6, T1.[Unidad.Cant_Decimales])
    FROM (
        SELECT 
            T.IDUnidad AS [Unidad.ID_Unidad], 
            T.Codigo AS Unidad_Codigo, 
            T.Nombre AS Unidad_Nombre, 
            T.UsrCreacion AS [Unidad.Usr_Creacion], 
            T.FechaCreacion AS [Unidad.Fecha_Creacion], 
            T.UsrModificacion AS [Unidad.Usr_Modificacion], 
            T.FechaModificacion AS [Unidad.Fecha_Modificacion], 
            T.RowVersion AS [Unidad.Row_Version], 
            T.Dato1 AS Unidad_Dato1, 
            T.Dato2 AS Unidad_Dato2, 
            T.Dato3 AS Unidad_Dato3, 
            T.Dato4 AS Unidad_Dato4, 
            T.Dato5 AS Unidad_Dato5, 
            T.Dato6 AS Unidad_Dato6, 
            T.CantDecimales AS [Unidad.Cant_Decimales], 
            True AS _from0
        FROM IPointEntities.UnidadSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the Unidad_Fisica view from UnidadFisicaSet, with 21 constructor arguments. The
        /// nine leading ones are identity, stock and key columns: ID, Numero_Serie, RFID,
        /// Stock_Restante, Stock_Inicial, ID_SKU_Empresa, ID_Proveedor, ID_Deposito_Ubicacion and
        /// ID_Lote. After them come five audit columns, six Dato columns and Borrado.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView164()
        {
            // Initial buffer size only. It does not limit the length of the query.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2097);
            // Stock_Restante and Stock_Inicial are copied as they are, with no arithmetic. The
            // view only renames and reorders columns, so any computed value must come from the
            // conceptual entity itself.
            builder.Append(@"
    SELECT VALUE -- Constructing Unidad_Fisica
        [IPointModel.Store.Unidad_Fisica](T1.[Unidad_Fisica.ID_Unidad_Fisica], T1.[Unidad_Fisica.Numero_Serie], T1.[Unidad_Fisica.RFID], T1.[Unidad_Fisica.Stock_Restante], T1.[Unidad_Fisica.Stock_Inicial], T1.[Unidad_Fisica.ID_SKU_Empresa], T1.[Unidad_Fisica.ID_Proveedor], T1.[Unidad_Fisica.ID_Deposito_Ubicacion], T1.[Unidad_Fisica.ID_Lote], T1.[Unidad_Fisica.Usr_Creacion], T1.[Unidad_Fisica.Fecha_Creacion], T1.[Unidad_Fisica.Usr_Modificacion], T1.[Unidad_Fisica.Fecha_Modificacion], T1.[Unidad_Fisica.Row_Version], T1.[Unidad_Fisica.Dato1], T1.[Unidad_Fisica.Dato2], T1.[Unidad_Fisica.Dato3], T1.[Unidad_Fisica.Dato4], T1.[Unidad_Fisica.Dato5], T1.[Unidad_Fisica.Dato6], T1.[Unidad_Fisica.Borrado])
    FROM (
        SELECT 
            T.IDUnidadFisica AS [Unidad_Fisica.ID_Unidad_Fisica], 
            T.NumeroSerie AS [Unidad_Fisica.Numero_Serie], 
            T.RFID AS [Unidad_Fisica.RFID], 
            T.StockRestante AS [Unidad_Fisica.Stock_Restante], 
            T.StockInicial AS [Unidad_Fisica.Stock_Inicial], 
            T.IDSKUEmpresa AS [Unidad_Fisica.ID_SKU_Empresa], 
            T.IDProveedor AS [Unidad_Fisica.ID_Proveedor], 
            T.IDDepositoUbicacion AS [Unidad_Fisica.ID_Deposito_Ubicacion], 
            T.IDLote AS [Unidad_Fisica.ID_Lote], 
            T.UsrCreacion AS [Unidad_Fisica.Usr_Creacion], 
            T.FechaCreacion AS [Unidad_Fisica.Fecha_Creacion], 
            T.UsrModificacion AS [Unidad_Fisica.Usr_Modificacion], 
            T.FechaModificacion AS [Unidad_Fisica.Fecha_Modificacion], 
            T.RowVersion AS [Unidad_Fisica.Row_Version], 
            T.Dato1 AS [Unidad_Fisica.Dato1], 
            T.Dato2 AS [Unidad_Fisica.Dato2], 
            T.Dato3 AS [Unidad_Fisica.Dato3], 
            T.Dato4 AS [Unidad_Fisica.Dato4], 
            T.Dato5 AS [Unidad_Fisica.Dato5], 
            T.Dato6 AS [Unidad_Fisica.Dato6], 
            T.Borrado AS [Unidad_Fisica.Borrado], 
            True AS _from0
        FROM IPointEntities.UnidadFisicaSet AS T
    ) AS T1");
            // Pairs the Unidad_Fisica store set name with the built query.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Unidad_Fisica", builder.ToString());
        }
        
        /// <summary>
        /// Builds the Unidad_Gestion view, with 27 constructor arguments, the most of the views in
        /// this class. It has no Borrado column. It ends with Cod_Prod_Automatico and
        /// ID_Impuesto_Default, which come after Dato6 rather than before the audit columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView165()
        {
            // Initial buffer size only. The builder grows if the query exceeds it.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2885);
            // CodigoProducoAutomatico is the conceptual property name exactly as spelled, and it
            // maps to Cod_Prod_Automatico. ID_Unidad_Gestion_Padre refers to another row of the
            // same table, but here it is copied as a plain value. The view does no joining and no
            // validation of the hierarchy.
            builder.Append(@"
    SELECT VALUE -- Constructing Unidad_Gestion
        [IPointModel.Store.Unidad_Gestion](T1.[Unidad_Gestion.ID_Unidad_Gestion], T1.[Unidad_Gestion.Nivel], T1.[Unidad_Gestion.Nombre], T1.[Unidad_Gestion.Codigo], T1.[Unidad_Gestion.Descripcion], T1.[Unidad_Gestion.Usa_Talles], T1.[Unidad_Gestion.Es_Abstracta], T1.[Unidad_Gestion.Largo_Max_Cod_Prod], T1.[Unidad_Gestion.Largo_Max_Talle], T1.[Unidad_Gestion.Largo_Max_Calidad], T1.[Unidad_Gestion.Largo_Max_Cod_Temporada], T1.[Unidad_Gestion.ID_Unidad_Gestion_Padre], T1.[Unidad_Gestion.ID_Unidad_Medida_Default], T1.[Unidad_Gestion.ID_Tipo_Producto_Default], T1.[Unidad_Gestion.Usr_Creacion], T1.[Unidad_Gestion.Fecha_Creacion], T1.[Unidad_Gestion.Usr_Modificacion], T1.[Unidad_Gestion.Fecha_Modificacion], T1.[Unidad_Gestion.Row_Version], T1.[Unidad_Gestion.Dato1], T1.[Unidad_Gestion.Dato2], T1.[Unidad_Gestion.Dato3], T1.[Unidad_Gestion.Dato4], T1.[Unidad_Gestion.Dato5], T1.[Unidad_Gestion.Dato6], T1.[Unidad_Gestion.Cod_Prod_Automatico], T1.[Unidad_Gestion.ID_Impuesto_Default])
    FROM (
        SELECT 
            T.IDUnidadGestion AS [Unidad_Gestion.ID_Unidad_Gestion], 
            T.Nivel AS [Unidad_Gestion.Nivel], 
            T.Nombre AS [Unidad_Gestion.Nombre], 
            T.Codigo AS [Unidad_Gestion.Codigo], 
            T.Descripcion AS [Unidad_Gestion.Descripcion], 
            T.UsaTalles AS [Unidad_Gestion.Usa_Talles], 
            T.EsAbstracta AS [Unidad_Gestion.Es_Abstracta], 
            T.LargoMaxCodProd AS [Unidad_Gestion.Largo_Max_Cod_Prod], 
            T.LargoMaxTalle AS [Unidad_Gestion.Largo_Max_Talle], 
            T.LargoMaxCalidad AS [Unidad_Gestion.Largo_Max_Calidad], 
            T.LargoMaxCodTemporada AS [Unidad_Gestion.Largo_Max_Cod_Temporada], 
            T.IDUnidadGestionPadre AS [Unidad_Gestion.ID_Unidad_Gestion_Padre], 
            T.IDUnidadMedidaDefault AS [Unidad_Gestion.ID_Unidad_Medida_Default], 
            T.IDTipoProductoDefault AS [Unidad_Gestion.ID_Tipo_Producto_Default], 
            T.UsrCreacion AS [Unidad_Gestion.Usr_Creacion], 
            T.FechaCreacion AS [Unidad_Gestion.Fecha_Creacion], 
            T.UsrModificacion AS [Unidad_Gestion.Usr_Modificacion], 
            T.FechaModificacion AS [Unidad_Gestion.Fecha_Modificacion], 
            T.RowVersion AS [Unidad_Gestion.Row_Version], 
            T.Dato1 AS [Unidad_Gestion.Dato1], 
            T.Dato2 AS [Unidad_Gestion.Dato2], 
            T.Dato3 AS [Unidad_Gestion.Dato3], 
            T.Dato4 AS [Unidad_Gestion.Dato4], 
            T.Dato5 AS [Unidad_Gestion.Dato5], 
            T.Dato6 AS [Unidad_Gestion.Dato6], 
            T.CodigoProducoAutomatico AS [Unidad_Gestion.Cod_Prod_Automatico], 
            T.IDImpuestoDefault AS [Unidad_Gestion.ID_Impuesto_Default], 
            True AS _from0
        FROM IPointEntities.UnidadGestionSet AS T
    ) AS T1");
            // Returns the Unidad_Gestion store set name with the query text, completing the eight
            // views this class supplies.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Unidad_Gestion", builder.ToString());
        }
    }
}
