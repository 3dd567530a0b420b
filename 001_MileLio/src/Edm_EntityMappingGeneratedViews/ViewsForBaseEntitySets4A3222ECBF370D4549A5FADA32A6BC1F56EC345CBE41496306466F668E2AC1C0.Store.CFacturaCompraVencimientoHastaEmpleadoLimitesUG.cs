/*
 * Supplies Entity Framework pre-generated mapping views: each private GetView method returns a
 * pair whose key names a store entity set in IPointModelStoreContainer and whose value is an
 * Entity SQL query that rebuilds rows of that store table from a conceptual entity set in
 * IPointEntities. Every query has the same two-level shape: an inner SELECT reads the conceptual
 * set as T, renames each property to a bracketed "TABLE.COLUMN" alias and adds a constant _from0
 * column, and an outer SELECT VALUE passes those aliases, in order, to the store type's
 * constructor. The methods share no state, take no arguments and can run in any order; each call
 * returns a newly built pair. The base type, System.Data.Mapping.EntityViewContainer, is the
 * framework container for such pre-generated views.
 */
namespace Edm_EntityMappingGeneratedViews
{
    /// <summary>
    /// Implementation of view generation for EDM mapping metadata.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the C_FACTURA_COMPRA_VENCIMIENTO store set from
        /// IPointEntities.FacturaCompraVencimientoSet, a one-to-one projection of 21 properties to
        /// 21 columns. The string is identical on every call, and the key returned with it must
        /// name the same store set that the query constructs.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView216()
        {
            // The capacity only pre-sizes the buffer; if the appended text is longer, the builder
            // grows and the result is unchanged, so edits to the query do not require changing
            // this number.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2863);
            // The slices are fixed-length pieces of one query and are concatenated with no
            // separator, so an identifier can be cut across two appends (here "[IPoint" continues
            // as "Model.Store..."); when editing, change the text as a whole and re-split it, or a
            // column name will silently break.
            builder.Append("\r\n    SELECT VALUE -- Constructing C_FACTURA_COMPRA_VENCIMIENTO\r\n        [IPoint");
            builder.Append("Model.Store.C_FACTURA_COMPRA_VENCIMIENTO](T1.[C_FACTURA_COMPRA_VENCIMIENTO.ID_FA");
            builder.Append("CTURA_COMPRA_VENCIMIENTO], T1.[C_FACTURA_COMPRA_VENCIMIENTO.ID_Factura_Compra], ");
            builder.Append("T1.[C_FACTURA_COMPRA_VENCIMIENTO.CUOTA], T1.[C_FACTURA_COMPRA_VENCIMIENTO.TOTAL_");
            builder.Append("CUOTAS], T1.[C_FACTURA_COMPRA_VENCIMIENTO.Monto], T1.[C_FACTURA_COMPRA_VENCIMIEN");
            builder.Append("TO.Monto_Pago], T1.[C_FACTURA_COMPRA_VENCIMIENTO.FECHA_VENCIMIENTO], T1.[C_FACTU");
            builder.Append("RA_COMPRA_VENCIMIENTO.FECHA_SALDADO], T1.[C_FACTURA_COMPRA_VENCIMIENTO.ID_Sucurs");
            builder.Append("al_Imputacion], T1.[C_FACTURA_COMPRA_VENCIMIENTO.ACTIVE_FOR_REPLICATION], T1.[C_");
            builder.Append("FACTURA_COMPRA_VENCIMIENTO.Usr_Creacion], T1.[C_FACTURA_COMPRA_VENCIMIENTO.Fecha");
            builder.Append("_Creacion], T1.[C_FACTURA_COMPRA_VENCIMIENTO.Usr_Modificacion], T1.[C_FACTURA_CO");
            builder.Append("MPRA_VENCIMIENTO.Fecha_Modificacion], T1.[C_FACTURA_COMPRA_VENCIMIENTO.Row_Versi");
            builder.Append("on], T1.[C_FACTURA_COMPRA_VENCIMIENTO.Dato1], T1.[C_FACTURA_COMPRA_VENCIMIENTO.D");
            builder.Append("ato2], T1.[C_FACTURA_COMPRA_VENCIMIENTO.Dato3], T1.[C_FACTURA_COMPRA_VENCIMIENTO");
            builder.Append(".Dato4], T1.[C_FACTURA_COMPRA_VENCIMIENTO.Dato5], T1.[C_FACTURA_COMPRA_VENCIMIEN");
            // The outer constructor arguments end here and the inner query begins. Each T1
            // reference above must match, character for character, an alias produced below, and
            // the argument order must follow the store type's property order because Entity SQL
            // type constructors bind arguments by position.
            builder.Append("TO.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDFacturaCompraVencimient");
            // Conceptual property names (IDFacturaCompraVencimiento) differ from store column
            // names (ID_FACTURA_COMPRA_VENCIMIENTO); this aliasing is the only place the two are
            // tied together, so a rename on either side must be mirrored here.
            builder.Append("o AS [C_FACTURA_COMPRA_VENCIMIENTO.ID_FACTURA_COMPRA_VENCIMIENTO], \r\n           ");
            builder.Append(" T.IDFacturaCompra AS [C_FACTURA_COMPRA_VENCIMIENTO.ID_Factura_Compra], \r\n      ");
            builder.Append("      T.Cuota AS [C_FACTURA_COMPRA_VENCIMIENTO.CUOTA], \r\n            T.TotalCuot");
            builder.Append("as AS [C_FACTURA_COMPRA_VENCIMIENTO.TOTAL_CUOTAS], \r\n            T.Monto AS [C_F");
            builder.Append("ACTURA_COMPRA_VENCIMIENTO.Monto], \r\n            T.MontoPago AS [C_FACTURA_COMPRA");
            builder.Append("_VENCIMIENTO.Monto_Pago], \r\n            T.FechaVencimiento AS [C_FACTURA_COMPRA_");
            builder.Append("VENCIMIENTO.FECHA_VENCIMIENTO], \r\n            T.FechaSaldado AS [C_FACTURA_COMPR");
            builder.Append("A_VENCIMIENTO.FECHA_SALDADO], \r\n            T.IDSucursalImputacion AS [C_FACTURA");
            builder.Append("_COMPRA_VENCIMIENTO.ID_Sucursal_Imputacion], \r\n            T.ActiveForReplicatio");
            builder.Append("n AS [C_FACTURA_COMPRA_VENCIMIENTO.ACTIVE_FOR_REPLICATION], \r\n            T.UsrC");
            builder.Append("reacion AS [C_FACTURA_COMPRA_VENCIMIENTO.Usr_Creacion], \r\n            T.FechaCre");
            builder.Append("acion AS [C_FACTURA_COMPRA_VENCIMIENTO.Fecha_Creacion], \r\n            T.UsrModif");
            builder.Append("icacion AS [C_FACTURA_COMPRA_VENCIMIENTO.Usr_Modificacion], \r\n            T.Fech");
            builder.Append("aModificacion AS [C_FACTURA_COMPRA_VENCIMIENTO.Fecha_Modificacion], \r\n          ");
            builder.Append("  T.RowVersion AS [C_FACTURA_COMPRA_VENCIMIENTO.Row_Version], \r\n            T.Da");
            builder.Append("to1 AS [C_FACTURA_COMPRA_VENCIMIENTO.Dato1], \r\n            T.Dato2 AS [C_FACTURA");
            builder.Append("_COMPRA_VENCIMIENTO.Dato2], \r\n            T.Dato3 AS [C_FACTURA_COMPRA_VENCIMIEN");
            builder.Append("TO.Dato3], \r\n            T.Dato4 AS [C_FACTURA_COMPRA_VENCIMIENTO.Dato4], \r\n    ");
            builder.Append("        T.Dato5 AS [C_FACTURA_COMPRA_VENCIMIENTO.Dato5], \r\n            T.Dato6 A");
            // _from0 is a constant true flag projected by the inner query but never read by the
            // outer constructor; it appears in every view here.
            builder.Append("S [C_FACTURA_COMPRA_VENCIMIENTO.Dato6], \r\n            True AS _from0\r\n        FR");
            // The source is the whole conceptual set with no WHERE clause, so every conceptual
            // entity becomes exactly one store row.
            builder.Append("OM IPointEntities.FacturaCompraVencimientoSet AS T\r\n    ) AS T1");

            // The key is "container.entity set"; pairing it with a query that constructs a
            // different store type would attach the view to the wrong table.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.C_FACTURA_COMPRA_VENCIMIENTO", builder.ToString());
        }
        private System.Collections.Generic.KeyValuePair<string, string> GetView217()
        {
            // Documento_Datos_Secundarios is built from DocumentoDatosSecundariosSet as a single
            // string literal of 13 columns. For example, the conceptual property LugarEntrega
            // becomes alias [Documento_Datos_Secundarios.LUGAR_ENTREGA], the second constructor
            // argument, right after ID_DOCUMENTO. Only the audit columns, Row_Version and Dato1
            // through Dato6 follow it, and those trailing columns appear in every view of this
            // class.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Documento_Datos_Secundarios", "\r\n    SELECT VALUE -- Constructing Documento_Datos_Secundarios\r\n        [IPointModel.Store.Documento_Datos_Secundarios](T1.[Documento_Datos_Secundarios.ID_DOCUMENTO], T1.[Documento_Datos_Secundarios.LUGAR_ENTREGA], T1.[Documento_Datos_Secundarios.Usr_Creacion], T1.[Documento_Datos_Secundarios.Fecha_Creacion], T1.[Documento_Datos_Secundarios.Usr_Modificacion], T1.[Documento_Datos_Secundarios.Fecha_Modificacion], T1.[Documento_Datos_Secundarios.Row_Version], T1.[Documento_Datos_Secundarios.Dato1], T1.[Documento_Datos_Secundarios.Dato2], T1.[Documento_Datos_Secundarios.Dato3], T1.[Documento_Datos_Secundarios.Dato4], T1.[Documento_Datos_Secundarios.Dato5], T1.[Documento_Datos_Secundarios.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDDocumento AS [Documento_Datos_Secundarios.ID_DOCUMENTO], \r\n            T.LugarEntrega AS [Documento_Datos_Secundarios.LUGAR_ENTREGA], \r\n            T.UsrCreacion AS [Documento_Datos_Secundarios.Usr_Creacion], \r\n            T.FechaCreacion AS [Documento_Datos_Secundarios.Fecha_Creacion], \r\n            T.UsrModificacion AS [Documento_Datos_Secundarios.Usr_Modificacion], \r\n            T.FechaModificacion AS [Documento_Datos_Secundarios.Fecha_Modificacion], \r\n            T.RowVersion AS [Documento_Datos_Secundarios.Row_Version], \r\n            T.Dato1 AS [Documento_Datos_Secundarios.Dato1], \r\n            T.Dato2 AS [Documento_Datos_Secundarios.Dato2], \r\n            T.Dato3 AS [Documento_Datos_Secundarios.Dato3], \r\n            T.Dato4 AS [Documento_Datos_Secundarios.Dato4], \r\n            T.Dato5 AS [Documento_Datos_Secundarios.Dato5], \r\n            T.Dato6 AS [Documento_Datos_Secundarios.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.DocumentoDatosSecundariosSet AS T\r\n    ) AS T1");
        }
        private System.Collections.Generic.KeyValuePair<string, string> GetView218()
        {
            // SALDOS_CALCULADOS is built from SaldosCalculadosSet with 17 columns;
            // T.IDSaldoCalculado feeds ID_SALDOS_CALCULADOS (singular property, plural column) and
            // T.DEUDA keeps its upper-case name on both sides. Swapping the order of, say,
            // ID_CLIENTE and ID_MONEDA in the outer list would bind each value to the other
            // column, because constructor arguments are positional.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.SALDOS_CALCULADOS", "\r\n    SELECT VALUE -- Constructing SALDOS_CALCULADOS\r\n        [IPointModel.Store.SALDOS_CALCULADOS](T1.[SALDOS_CALCULADOS.ID_SALDOS_CALCULADOS], T1.[SALDOS_CALCULADOS.ID_CLIENTE], T1.[SALDOS_CALCULADOS.ID_MONEDA], T1.[SALDOS_CALCULADOS.ID_EMPRESA], T1.[SALDOS_CALCULADOS.FECHA_CALCULO], T1.[SALDOS_CALCULADOS.DEUDA], T1.[SALDOS_CALCULADOS.Usr_Creacion], T1.[SALDOS_CALCULADOS.Fecha_Creacion], T1.[SALDOS_CALCULADOS.Usr_Modificacion], T1.[SALDOS_CALCULADOS.Fecha_Modificacion], T1.[SALDOS_CALCULADOS.Row_Version], T1.[SALDOS_CALCULADOS.Dato1], T1.[SALDOS_CALCULADOS.Dato2], T1.[SALDOS_CALCULADOS.Dato3], T1.[SALDOS_CALCULADOS.Dato4], T1.[SALDOS_CALCULADOS.Dato5], T1.[SALDOS_CALCULADOS.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDSaldoCalculado AS [SALDOS_CALCULADOS.ID_SALDOS_CALCULADOS], \r\n            T.IDCliente AS [SALDOS_CALCULADOS.ID_CLIENTE], \r\n            T.IDMoneda AS [SALDOS_CALCULADOS.ID_MONEDA], \r\n            T.IDEmpresa AS [SALDOS_CALCULADOS.ID_EMPRESA], \r\n            T.FechaCalculo AS [SALDOS_CALCULADOS.FECHA_CALCULO], \r\n            T.DEUDA AS [SALDOS_CALCULADOS.DEUDA], \r\n            T.UsrCreacion AS [SALDOS_CALCULADOS.Usr_Creacion], \r\n            T.FechaCreacion AS [SALDOS_CALCULADOS.Fecha_Creacion], \r\n            T.UsrModificacion AS [SALDOS_CALCULADOS.Usr_Modificacion], \r\n            T.FechaModificacion AS [SALDOS_CALCULADOS.Fecha_Modificacion], \r\n            T.RowVersion AS [SALDOS_CALCULADOS.Row_Version], \r\n            T.Dato1 AS [SALDOS_CALCULADOS.Dato1], \r\n            T.Dato2 AS [SALDOS_CALCULADOS.Dato2], \r\n            T.Dato3 AS [SALDOS_CALCULADOS.Dato3], \r\n            T.Dato4 AS [SALDOS_CALCULADOS.Dato4], \r\n            T.Dato5 AS [SALDOS_CALCULADOS.Dato5], \r\n            T.Dato6 AS [SALDOS_CALCULADOS.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.SaldosCalculadosSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Builds the MOVIMIENTO_FIDELIZACION view from MovimientoFidelizacionSet, mapping 22
        /// properties; like the other builder-based methods it returns the same text on every call.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView219()
        {
            // Pre-sizes the buffer only; the query text is the same whatever this capacity is.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2852);
            // As elsewhere, slice boundaries fall inside identifiers ("[IPointModel" +
            // ".Store..."), so each append is meaningful only joined with its neighbours.
            builder.Append("\r\n    SELECT VALUE -- Constructing MOVIMIENTO_FIDELIZACION\r\n        [IPointModel");
            builder.Append(".Store.MOVIMIENTO_FIDELIZACION](T1.[MOVIMIENTO_FIDELIZACION.ID_MOVIMIENTO_FIDELI");
            builder.Append("ZACION], T1.[MOVIMIENTO_FIDELIZACION.ID_CLIENTE], T1.[MOVIMIENTO_FIDELIZACION.ID");
            builder.Append("_Fidelizacion_Cliente], T1.[MOVIMIENTO_FIDELIZACION.FECHA], T1.[MOVIMIENTO_FIDEL");
            builder.Append("IZACION.PUNTOS], T1.[MOVIMIENTO_FIDELIZACION.ID_EMPRESA], T1.[MOVIMIENTO_FIDELIZ");
            builder.Append("ACION.ID_SUCURSAL], T1.[MOVIMIENTO_FIDELIZACION.ID_DOCUMENTO], T1.[MOVIMIENTO_FI");
            builder.Append("DELIZACION.Tipo_Movimiento], T1.[MOVIMIENTO_FIDELIZACION.IMPORTE_CONVERSION], T1");
            builder.Append(".[MOVIMIENTO_FIDELIZACION.ID_MONEDA_CONVERSION], T1.[MOVIMIENTO_FIDELIZACION.OBS");
            builder.Append("ERVACIONES], T1.[MOVIMIENTO_FIDELIZACION.Usr_Creacion], T1.[MOVIMIENTO_FIDELIZAC");
            builder.Append("ION.Fecha_Creacion], T1.[MOVIMIENTO_FIDELIZACION.Usr_Modificacion], T1.[MOVIMIEN");
            builder.Append("TO_FIDELIZACION.Fecha_Modificacion], T1.[MOVIMIENTO_FIDELIZACION.Row_Version], T");
            builder.Append("1.[MOVIMIENTO_FIDELIZACION.Dato1], T1.[MOVIMIENTO_FIDELIZACION.Dato2], T1.[MOVIM");
            builder.Append("IENTO_FIDELIZACION.Dato3], T1.[MOVIMIENTO_FIDELIZACION.Dato4], T1.[MOVIMIENTO_FI");
            builder.Append("DELIZACION.Dato5], T1.[MOVIMIENTO_FIDELIZACION.Dato6])\r\n    FROM (\r\n        SELE");
            builder.Append("CT \r\n            T.IDMovimientoFidelizacion AS [MOVIMIENTO_FIDELIZACION.ID_MOVIM");
            builder.Append("IENTO_FIDELIZACION], \r\n            T.IDCliente AS [MOVIMIENTO_FIDELIZACION.ID_CL");
            builder.Append("IENTE], \r\n            T.IDFidelizacionCliente AS [MOVIMIENTO_FIDELIZACION.ID_Fid");
            builder.Append("elizacion_Cliente], \r\n            T.Fecha AS [MOVIMIENTO_FIDELIZACION.FECHA], \r\n");
            builder.Append("            T.Puntos AS [MOVIMIENTO_FIDELIZACION.PUNTOS], \r\n            T.IDEmpr");
            builder.Append("esa AS [MOVIMIENTO_FIDELIZACION.ID_EMPRESA], \r\n            T.IDSucursal AS [MOVI");
            builder.Append("MIENTO_FIDELIZACION.ID_SUCURSAL], \r\n            T.IDDocumento AS [MOVIMIENTO_FID");
            // The conceptual property is spelled T.tTipoMovimiento and is aliased to the store
            // column Tipo_Movimiento; the name must stay exactly as the conceptual model declares
            // it, or the query will not resolve the property.
            builder.Append("ELIZACION.ID_DOCUMENTO], \r\n            T.tTipoMovimiento AS [MOVIMIENTO_FIDELIZA");
            builder.Append("CION.Tipo_Movimiento], \r\n            T.ImporteConversion AS [MOVIMIENTO_FIDELIZA");
            builder.Append("CION.IMPORTE_CONVERSION], \r\n            T.IDMonedaConversion AS [MOVIMIENTO_FIDE");
            builder.Append("LIZACION.ID_MONEDA_CONVERSION], \r\n            T.Observaciones AS [MOVIMIENTO_FID");
            builder.Append("ELIZACION.OBSERVACIONES], \r\n            T.UsrCreacion AS [MOVIMIENTO_FIDELIZACIO");
            builder.Append("N.Usr_Creacion], \r\n            T.FechaCreacion AS [MOVIMIENTO_FIDELIZACION.Fecha");
            builder.Append("_Creacion], \r\n            T.UsrModificacion AS [MOVIMIENTO_FIDELIZACION.Usr_Modi");
            builder.Append("ficacion], \r\n            T.FechaModificacion AS [MOVIMIENTO_FIDELIZACION.Fecha_M");
            builder.Append("odificacion], \r\n            T.RowVersion AS [MOVIMIENTO_FIDELIZACION.Row_Version");
            builder.Append("], \r\n            T.Dato1 AS [MOVIMIENTO_FIDELIZACION.Dato1], \r\n            T.Dat");
            builder.Append("o2 AS [MOVIMIENTO_FIDELIZACION.Dato2], \r\n            T.Dato3 AS [MOVIMIENTO_FIDE");
            builder.Append("LIZACION.Dato3], \r\n            T.Dato4 AS [MOVIMIENTO_FIDELIZACION.Dato4], \r\n   ");
            builder.Append("         T.Dato5 AS [MOVIMIENTO_FIDELIZACION.Dato5], \r\n            T.Dato6 AS [M");
            builder.Append("OVIMIENTO_FIDELIZACION.Dato6], \r\n            True AS _from0\r\n        FROM IPoint");
            // Closes the inner query over the entire MovimientoFidelizacionSet with alias T1, the
            // name the outer constructor references.
            builder.Append("Entities.MovimientoFidelizacionSet AS T\r\n    ) AS T1");

            // Keys this text to the MOVIMIENTO_FIDELIZACION store set, matching the type
            // constructed in the query.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.MOVIMIENTO_FIDELIZACION", builder.ToString());
        }
        private System.Collections.Generic.KeyValuePair<string, string> GetView220()
        {
            // Producto_Imagen is built from ProductoImagenesSet, whose plural set name differs
            // from the singular store set name. The first three constructor arguments come from
            // IDProducto, IDImagen and NroImagen, followed by IDCategoriaVariante as
            // ID_CATEGORIA_VARIANTE, 15 columns in all.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Producto_Imagen", "\r\n    SELECT VALUE -- Constructing Producto_Imagen\r\n        [IPointModel.Store.Producto_Imagen](T1.[Producto_Imagen.ID_Producto], T1.[Producto_Imagen.ID_Imagen], T1.[Producto_Imagen.Nro_Imagen], T1.[Producto_Imagen.ID_CATEGORIA_VARIANTE], T1.[Producto_Imagen.Usr_Creacion], T1.[Producto_Imagen.Fecha_Creacion], T1.[Producto_Imagen.Usr_Modificacion], T1.[Producto_Imagen.Fecha_Modificacion], T1.[Producto_Imagen.Row_Version], T1.[Producto_Imagen.Dato1], T1.[Producto_Imagen.Dato2], T1.[Producto_Imagen.Dato3], T1.[Producto_Imagen.Dato4], T1.[Producto_Imagen.Dato5], T1.[Producto_Imagen.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDProducto AS [Producto_Imagen.ID_Producto], \r\n            T.IDImagen AS [Producto_Imagen.ID_Imagen], \r\n            T.NroImagen AS [Producto_Imagen.Nro_Imagen], \r\n            T.IDCategoriaVariante AS [Producto_Imagen.ID_CATEGORIA_VARIANTE], \r\n            T.UsrCreacion AS [Producto_Imagen.Usr_Creacion], \r\n            T.FechaCreacion AS [Producto_Imagen.Fecha_Creacion], \r\n            T.UsrModificacion AS [Producto_Imagen.Usr_Modificacion], \r\n            T.FechaModificacion AS [Producto_Imagen.Fecha_Modificacion], \r\n            T.RowVersion AS [Producto_Imagen.Row_Version], \r\n            T.Dato1 AS [Producto_Imagen.Dato1], \r\n            T.Dato2 AS [Producto_Imagen.Dato2], \r\n            T.Dato3 AS [Producto_Imagen.Dato3], \r\n            T.Dato4 AS [Producto_Imagen.Dato4], \r\n            T.Dato5 AS [Producto_Imagen.Dato5], \r\n            T.Dato6 AS [Producto_Imagen.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.ProductoImagenesSet AS T\r\n    ) AS T1");
        }
        private System.Collections.Generic.KeyValuePair<string, string> GetView221()
        {
            // CANAL_VENTA is built from CanalesVentaSet; besides its identifier, only Nombre
            // carries table-specific data, mapped to NOMBRE. The remaining 11 arguments are the
            // audit, Row_Version and Dato columns shared by every view here.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.CANAL_VENTA", "\r\n    SELECT VALUE -- Constructing CANAL_VENTA\r\n        [IPointModel.Store.CANAL_VENTA](T1.[CANAL_VENTA.ID_CANAL_VENTA], T1.[CANAL_VENTA.NOMBRE], T1.[CANAL_VENTA.Usr_Creacion], T1.[CANAL_VENTA.Fecha_Creacion], T1.[CANAL_VENTA.Usr_Modificacion], T1.[CANAL_VENTA.Fecha_Modificacion], T1.[CANAL_VENTA.Row_Version], T1.[CANAL_VENTA.Dato1], T1.[CANAL_VENTA.Dato2], T1.[CANAL_VENTA.Dato3], T1.[CANAL_VENTA.Dato4], T1.[CANAL_VENTA.Dato5], T1.[CANAL_VENTA.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDCanalVenta AS [CANAL_VENTA.ID_CANAL_VENTA], \r\n            T.Nombre AS [CANAL_VENTA.NOMBRE], \r\n            T.UsrCreacion AS [CANAL_VENTA.Usr_Creacion], \r\n            T.FechaCreacion AS [CANAL_VENTA.Fecha_Creacion], \r\n            T.UsrModificacion AS [CANAL_VENTA.Usr_Modificacion], \r\n            T.FechaModificacion AS [CANAL_VENTA.Fecha_Modificacion], \r\n            T.RowVersion AS [CANAL_VENTA.Row_Version], \r\n            T.Dato1 AS [CANAL_VENTA.Dato1], \r\n            T.Dato2 AS [CANAL_VENTA.Dato2], \r\n            T.Dato3 AS [CANAL_VENTA.Dato3], \r\n            T.Dato4 AS [CANAL_VENTA.Dato4], \r\n            T.Dato5 AS [CANAL_VENTA.Dato5], \r\n            T.Dato6 AS [CANAL_VENTA.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.CanalesVentaSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Builds the Cheque_Recibido view from ChequesRecibidosSet, mapping 24 properties
        /// including the link columns ID_FACTURA_MEDIO_PAGO, ID_RECIBO_MEDIO_PAGO,
        /// ID_Factura_Compra and ID_Movimiento_Caja.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView222()
        {
            // Capacity is only a size hint for the builder; appends beyond it still succeed.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2641);
            builder.Append("\r\n    SELECT VALUE -- Constructing Cheque_Recibido\r\n        [IPointModel.Store.C");
            builder.Append("heque_Recibido](T1.[Cheque_Recibido.ID_Cheque_Recibido], T1.[Cheque_Recibido.Che");
            builder.Append("que_Titular], T1.[Cheque_Recibido.Cheque_Numero], T1.[Cheque_Recibido.Cheque_Ser");
            builder.Append("ie], T1.[Cheque_Recibido.Cheque_ID_Banco], T1.[Cheque_Recibido.Cheque_Fecha], T1");
            builder.Append(".[Cheque_Recibido.Cheque_Codigo_Autorizacion], T1.[Cheque_Recibido.ID_FACTURA_ME");
            builder.Append("DIO_PAGO], T1.[Cheque_Recibido.ID_RECIBO_MEDIO_PAGO], T1.[Cheque_Recibido.Fecha_");
            builder.Append("Deposito], T1.[Cheque_Recibido.ID_Factura_Compra], T1.[Cheque_Recibido.ID_Movimi");
            builder.Append("ento_Caja], T1.[Cheque_Recibido.Comentarios], T1.[Cheque_Recibido.Usr_Creacion],");
            builder.Append(" T1.[Cheque_Recibido.Fecha_Creacion], T1.[Cheque_Recibido.Usr_Modificacion], T1.");
            builder.Append("[Cheque_Recibido.Fecha_Modificacion], T1.[Cheque_Recibido.Row_Version], T1.[Cheq");
            builder.Append("ue_Recibido.Dato1], T1.[Cheque_Recibido.Dato2], T1.[Cheque_Recibido.Dato3], T1.[");
            // The closing parenthesis of the constructor is followed by "\r" here and "\n" at the
            // start of the next append, so the line break is split across two slices and both must
            // stay.
            builder.Append("Cheque_Recibido.Dato4], T1.[Cheque_Recibido.Dato5], T1.[Cheque_Recibido.Dato6])\r");
            builder.Append("\n    FROM (\r\n        SELECT \r\n            T.IDChequeRecibido AS [Cheque_Recibido");
            builder.Append(".ID_Cheque_Recibido], \r\n            T.ChequeTitular AS [Cheque_Recibido.Cheque_T");
            builder.Append("itular], \r\n            T.ChequeNumero AS [Cheque_Recibido.Cheque_Numero], \r\n    ");
            builder.Append("        T.ChequeSerie AS [Cheque_Recibido.Cheque_Serie], \r\n            T.ChequeI");
            // T.ChequeIDBanco feeds Cheque_ID_Banco, the fifth constructor argument; property and
            // column names are paired only through these aliases.
            builder.Append("DBanco AS [Cheque_Recibido.Cheque_ID_Banco], \r\n            T.ChequeFecha AS [Che");
            builder.Append("que_Recibido.Cheque_Fecha], \r\n            T.ChequeCodigoAutorizacion AS [Cheque_");
            builder.Append("Recibido.Cheque_Codigo_Autorizacion], \r\n            T.IDFacturaMedioPago AS [Che");
            builder.Append("que_Recibido.ID_FACTURA_MEDIO_PAGO], \r\n            T.IDReciboMedioPago AS [Chequ");
            builder.Append("e_Recibido.ID_RECIBO_MEDIO_PAGO], \r\n            T.FechaDeposito AS [Cheque_Recib");
            builder.Append("ido.Fecha_Deposito], \r\n            T.IDFacturaCompra AS [Cheque_Recibido.ID_Fact");
            builder.Append("ura_Compra], \r\n            T.IDMovimientoCaja AS [Cheque_Recibido.ID_Movimiento_");
            builder.Append("Caja], \r\n            T.Comentarios AS [Cheque_Recibido.Comentarios], \r\n         ");
            builder.Append("   T.UsrCreacion AS [Cheque_Recibido.Usr_Creacion], \r\n            T.FechaCreacio");
            builder.Append("n AS [Cheque_Recibido.Fecha_Creacion], \r\n            T.UsrModificacion AS [Chequ");
            builder.Append("e_Recibido.Usr_Modificacion], \r\n            T.FechaModificacion AS [Cheque_Recib");
            builder.Append("ido.Fecha_Modificacion], \r\n            T.RowVersion AS [Cheque_Recibido.Row_Vers");
            builder.Append("ion], \r\n            T.Dato1 AS [Cheque_Recibido.Dato1], \r\n            T.Dato2 AS");
            builder.Append(" [Cheque_Recibido.Dato2], \r\n            T.Dato3 AS [Cheque_Recibido.Dato3], \r\n  ");
            builder.Append("          T.Dato4 AS [Cheque_Recibido.Dato4], \r\n            T.Dato5 AS [Cheque_R");
            builder.Append("ecibido.Dato5], \r\n            T.Dato6 AS [Cheque_Recibido.Dato6], \r\n            ");
            // The final "T" and the "1" in the next append together form the alias T1; dropping
            // either leaves the outer T1 references unresolved.
            builder.Append("True AS _from0\r\n        FROM IPointEntities.ChequesRecibidosSet AS T\r\n    ) AS T");
            builder.Append("1");

            // Keys the text to the Cheque_Recibido store set, the same name used in the
            // constructor type.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Cheque_Recibido", builder.ToString());
        }
        /// <summary>
        /// Builds the EMPLEADO_LIMITES_UG view from EmpleadoLimitesUGSet, 18 columns including the
        /// monthly limit and remaining amount and unit columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView223()
        {
            // Buffer size hint only; the resulting query is the same regardless of this value.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2165);
            builder.Append("\r\n    SELECT VALUE -- Constructing EMPLEADO_LIMITES_UG\r\n        [IPointModel.Sto");
            builder.Append("re.EMPLEADO_LIMITES_UG](T1.[EMPLEADO_LIMITES_UG.ID_EMPLEADO_LIMITES_UG], T1.[EMP");
            builder.Append("LEADO_LIMITES_UG.ID_EMPLEADO], T1.[EMPLEADO_LIMITES_UG.ID_UNIDAD_GESTION], T1.[E");
            builder.Append("MPLEADO_LIMITES_UG.Limite_Mes_Monto], T1.[EMPLEADO_LIMITES_UG.Limite_Mes_Unidade");
            builder.Append("s], T1.[EMPLEADO_LIMITES_UG.Monto_Restante_Mes], T1.[EMPLEADO_LIMITES_UG.Unidade");
            builder.Append("s_Restantes_Mes], T1.[EMPLEADO_LIMITES_UG.Usr_Creacion], T1.[EMPLEADO_LIMITES_UG");
            builder.Append(".Fecha_Creacion], T1.[EMPLEADO_LIMITES_UG.Usr_Modificacion], T1.[EMPLEADO_LIMITE");
            builder.Append("S_UG.Fecha_Modificacion], T1.[EMPLEADO_LIMITES_UG.Row_Version], T1.[EMPLEADO_LIM");
            builder.Append("ITES_UG.Dato1], T1.[EMPLEADO_LIMITES_UG.Dato2], T1.[EMPLEADO_LIMITES_UG.Dato3], ");
            builder.Append("T1.[EMPLEADO_LIMITES_UG.Dato4], T1.[EMPLEADO_LIMITES_UG.Dato5], T1.[EMPLEADO_LIM");
            // The inner query starts here; T.IDEmpleadoLimitesUG becomes ID_EMPLEADO_LIMITES_UG,
            // the first positional constructor argument above.
            builder.Append("ITES_UG.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDEmpleadoLimitesUG ");
            builder.Append("AS [EMPLEADO_LIMITES_UG.ID_EMPLEADO_LIMITES_UG], \r\n            T.IDEmpleado AS [");
            builder.Append("EMPLEADO_LIMITES_UG.ID_EMPLEADO], \r\n            T.IDUnidadGestion AS [EMPLEADO_L");
            builder.Append("IMITES_UG.ID_UNIDAD_GESTION], \r\n            T.LimiteMesMonto AS [EMPLEADO_LIMITE");
            builder.Append("S_UG.Limite_Mes_Monto], \r\n            T.LimiteMesUnidades AS [EMPLEADO_LIMITES_U");
            // MontoRestanteMes and UnidadesRestantesMes are copied as stored values; the view does
            // no arithmetic between limits and remaining amounts, it only renames them.
            builder.Append("G.Limite_Mes_Unidades], \r\n            T.MontoRestanteMes AS [EMPLEADO_LIMITES_UG");
            builder.Append(".Monto_Restante_Mes], \r\n            T.UnidadesRestantesMes AS [EMPLEADO_LIMITES_");
            builder.Append("UG.Unidades_Restantes_Mes], \r\n            T.UsrCreacion AS [EMPLEADO_LIMITES_UG.");
            builder.Append("Usr_Creacion], \r\n            T.FechaCreacion AS [EMPLEADO_LIMITES_UG.Fecha_Creac");
            builder.Append("ion], \r\n            T.UsrModificacion AS [EMPLEADO_LIMITES_UG.Usr_Modificacion],");
            builder.Append(" \r\n            T.FechaModificacion AS [EMPLEADO_LIMITES_UG.Fecha_Modificacion], ");
            builder.Append("\r\n            T.RowVersion AS [EMPLEADO_LIMITES_UG.Row_Version], \r\n            T");
            builder.Append(".Dato1 AS [EMPLEADO_LIMITES_UG.Dato1], \r\n            T.Dato2 AS [EMPLEADO_LIMITE");
            builder.Append("S_UG.Dato2], \r\n            T.Dato3 AS [EMPLEADO_LIMITES_UG.Dato3], \r\n           ");
            builder.Append(" T.Dato4 AS [EMPLEADO_LIMITES_UG.Dato4], \r\n            T.Dato5 AS [EMPLEADO_LIMI");
            builder.Append("TES_UG.Dato5], \r\n            T.Dato6 AS [EMPLEADO_LIMITES_UG.Dato6], \r\n         ");
            // The source is all of EmpleadoLimitesUGSet, and the alias closing on the next append
            // completes ") AS T1".
            builder.Append("   True AS _from0\r\n        FROM IPointEntities.EmpleadoLimitesUGSet AS T\r\n    ) ");
            builder.Append("AS T1");

            // Keys this query to the EMPLEADO_LIMITES_UG store set in IPointModelStoreContainer.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.EMPLEADO_LIMITES_UG", builder.ToString());
        }
    }
}
