/*
 * Supplies Entity SQL query views that tell Entity Framework how to rebuild rows of the store
 * entity sets, from Encuesta_Pregunta through Factura_Linea, out of the matching conceptual entity
 * sets of IPointEntities. Each private GetView method returns a key-value pair. The key is the
 * store container's entity set name. The value is a query that selects every property of one
 * conceptual set, renames each to its store column alias, and passes those aliases to the store
 * type's constructor. The methods share no state and can be called in any order, and each call
 * builds a fresh pair. Shorter queries are verbatim literals, while longer ones are assembled in a
 * local StringBuilder.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        
        /// <summary>
        /// Pairs the store set Encuesta_Pregunta with a view over EncuestaPreguntaSet; most names
        /// differ only by underscores, but IDTipoPregunta feeds ID_Enc_Tipo_Pregunta.
        /// </summary>
        private KeyValuePair<string, string> GetView52()
        {
            // Entity SQL type constructors take their arguments by position, so the T1 references
            // must stay in the store type's declared property order; swapping two would put one
            // column's value into another. For example, an entity with IDEncPregunta 7 and
            // IDEncuesta 3 becomes a store row with ID_Enc_Pregunta 7 and ID_Encuesta 3. The
            // verbatim literal keeps whatever line breaks the source file itself has inside the
            // query text.
            return  new KeyValuePair<string, string>("IPointModelStoreContainer.Encuesta_Pregunta", @"
    SELECT VALUE -- Constructing Encuesta_Pregunta
        [IPointModel.Store.Encuesta_Pregunta](T1.[Encuesta_Pregunta.ID_Enc_Pregunta], T1.[Encuesta_Pregunta.Pregunta], T1.[Encuesta_Pregunta.ID_Enc_Tipo_Pregunta], T1.[Encuesta_Pregunta.ID_Encuesta], T1.[Encuesta_Pregunta.Usr_Creacion], T1.[Encuesta_Pregunta.Fecha_Creacion], T1.[Encuesta_Pregunta.Usr_Modificacion], T1.[Encuesta_Pregunta.Fecha_Modificacion], T1.[Encuesta_Pregunta.Row_Version])
    FROM (
        SELECT 
            T.IDEncPregunta AS [Encuesta_Pregunta.ID_Enc_Pregunta], 
            T.Pregunta AS [Encuesta_Pregunta.Pregunta], 
            T.IDTipoPregunta AS [Encuesta_Pregunta.ID_Enc_Tipo_Pregunta], 
            T.IDEncuesta AS [Encuesta_Pregunta.ID_Encuesta], 
            T.UsrCreacion AS [Encuesta_Pregunta.Usr_Creacion], 
            T.FechaCreacion AS [Encuesta_Pregunta.Fecha_Creacion], 
            T.UsrModificacion AS [Encuesta_Pregunta.Usr_Modificacion], 
            T.FechaModificacion AS [Encuesta_Pregunta.Fecha_Modificacion], 
            T.RowVersion AS [Encuesta_Pregunta.Row_Version], 
            True AS _from0
        FROM IPointEntities.EncuestaPreguntaSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for Encuesta_Result_Preg from EncuestaResultPregSet; the conceptual
        /// names are shorter here, so IDResultado, IDPregunta and IDRespuesta land in
        /// ID_Enc_Resultado, ID_Enc_Pregunta and ID_Enc_Preg_Respuesta.
        /// </summary>
        private KeyValuePair<string, string> GetView53()
        {
            // Eleven columns are carried through with no filter or join, so each conceptual entity
            // yields exactly one store row; adding a property to the store type means adding it to
            // both the inner alias list and the constructor call, at the same position.
            return  new KeyValuePair<string, string>("IPointModelStoreContainer.Encuesta_Result_Preg", @"
    SELECT VALUE -- Constructing Encuesta_Result_Preg
        [IPointModel.Store.Encuesta_Result_Preg](T1.[Encuesta_Result_Preg.ID_Enc_Result_Preg], T1.[Encuesta_Result_Preg.ID_Enc_Resultado], T1.[Encuesta_Result_Preg.ID_Enc_Pregunta], T1.[Encuesta_Result_Preg.ID_Enc_Preg_Respuesta], T1.[Encuesta_Result_Preg.ID_Producto], T1.[Encuesta_Result_Preg.Comentarios], T1.[Encuesta_Result_Preg.Usr_Creacion], T1.[Encuesta_Result_Preg.Fecha_Creacion], T1.[Encuesta_Result_Preg.Usr_Modificacion], T1.[Encuesta_Result_Preg.Fecha_Modificacion], T1.[Encuesta_Result_Preg.Row_Version])
    FROM (
        SELECT 
            T.IDEncResultPreg AS [Encuesta_Result_Preg.ID_Enc_Result_Preg], 
            T.IDResultado AS [Encuesta_Result_Preg.ID_Enc_Resultado], 
            T.IDPregunta AS [Encuesta_Result_Preg.ID_Enc_Pregunta], 
            T.IDRespuesta AS [Encuesta_Result_Preg.ID_Enc_Preg_Respuesta], 
            T.IDProducto AS [Encuesta_Result_Preg.ID_Producto], 
            T.Comentarios AS [Encuesta_Result_Preg.Comentarios], 
            T.UsrCreacion AS [Encuesta_Result_Preg.Usr_Creacion], 
            T.FechaCreacion AS [Encuesta_Result_Preg.Fecha_Creacion], 
            T.UsrModificacion AS [Encuesta_Result_Preg.Usr_Modificacion], 
            T.FechaModificacion AS [Encuesta_Result_Preg.Fecha_Modificacion], 
            T.RowVersion AS [Encuesta_Result_Preg.Row_Version], 
            True AS _from0
        FROM IPointEntities.EncuestaResultPregSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Maps EncuestaResultadoSet onto Encuesta_Resultado; apart from underscores every property
        /// keeps its name, including Fecha and Finalizada.
        /// </summary>
        private KeyValuePair<string, string> GetView54()
        {
            // The outer constructor and the inner projection list the same eleven aliases in the
            // same order, and the key must spell the store set name exactly as the container
            // declares it.
            return  new KeyValuePair<string, string>("IPointModelStoreContainer.Encuesta_Resultado", @"
    SELECT VALUE -- Constructing Encuesta_Resultado
        [IPointModel.Store.Encuesta_Resultado](T1.[Encuesta_Resultado.ID_Enc_Resultado], T1.[Encuesta_Resultado.ID_Encuesta], T1.[Encuesta_Resultado.ID_Usuario], T1.[Encuesta_Resultado.ID_Sucursal], T1.[Encuesta_Resultado.Fecha], T1.[Encuesta_Resultado.Finalizada], T1.[Encuesta_Resultado.Usr_Creacion], T1.[Encuesta_Resultado.Fecha_Creacion], T1.[Encuesta_Resultado.Usr_Modificacion], T1.[Encuesta_Resultado.Fecha_Modificacion], T1.[Encuesta_Resultado.Row_Version])
    FROM (
        SELECT 
            T.IDEncResultado AS [Encuesta_Resultado.ID_Enc_Resultado], 
            T.IDEncuesta AS [Encuesta_Resultado.ID_Encuesta], 
            T.IDUsuario AS [Encuesta_Resultado.ID_Usuario], 
            T.IDSucursal AS [Encuesta_Resultado.ID_Sucursal], 
            T.Fecha AS [Encuesta_Resultado.Fecha], 
            T.Finalizada AS [Encuesta_Resultado.Finalizada], 
            T.UsrCreacion AS [Encuesta_Resultado.Usr_Creacion], 
            T.FechaCreacion AS [Encuesta_Resultado.Fecha_Creacion], 
            T.UsrModificacion AS [Encuesta_Resultado.Usr_Modificacion], 
            T.FechaModificacion AS [Encuesta_Resultado.Fecha_Modificacion], 
            T.RowVersion AS [Encuesta_Resultado.Row_Version], 
            True AS _from0
        FROM IPointEntities.EncuestaResultadoSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Smallest view in this file: seven columns from EncuestaTipoPreguntaSet, with
        /// IDEncTipoPregunta feeding ID_Enc_Tipo_Pregunta, the same store column name that appears
        /// in the Encuesta_Pregunta view.
        /// </summary>
        private KeyValuePair<string, string> GetView55()
        {
            // Row_Version is passed through like every other column; the view applies no
            // conversion or filter to it.
            return  new KeyValuePair<string, string>("IPointModelStoreContainer.Encuesta_Tipo_Pregunta", @"
    SELECT VALUE -- Constructing Encuesta_Tipo_Pregunta
        [IPointModel.Store.Encuesta_Tipo_Pregunta](T1.[Encuesta_Tipo_Pregunta.ID_Enc_Tipo_Pregunta], T1.[Encuesta_Tipo_Pregunta.Tipo], T1.[Encuesta_Tipo_Pregunta.Usr_Creacion], T1.[Encuesta_Tipo_Pregunta.Fecha_Creacion], T1.[Encuesta_Tipo_Pregunta.Usr_Modificacion], T1.[Encuesta_Tipo_Pregunta.Fecha_Modificacion], T1.[Encuesta_Tipo_Pregunta.Row_Version])
    FROM (
        SELECT 
            T.IDEncTipoPregunta AS [Encuesta_Tipo_Pregunta.ID_Enc_Tipo_Pregunta], 
            T.Tipo AS [Encuesta_Tipo_Pregunta.Tipo], 
            T.UsrCreacion AS [Encuesta_Tipo_Pregunta.Usr_Creacion], 
            T.FechaCreacion AS [Encuesta_Tipo_Pregunta.Fecha_Creacion], 
            T.UsrModificacion AS [Encuesta_Tipo_Pregunta.Usr_Modificacion], 
            T.FechaModificacion AS [Encuesta_Tipo_Pregunta.Fecha_Modificacion], 
            T.RowVersion AS [Encuesta_Tipo_Pregunta.Row_Version], 
            True AS _from0
        FROM IPointEntities.EncuestaTipoPreguntaSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Unlike the methods above, this one assembles its query in a StringBuilder, but the
        /// returned pair has the same shape: the store set name and the query text.
        /// </summary>
        private KeyValuePair<string, string> GetView56()
        {
            // 2202 is only an initial capacity; if the appended text were longer, the builder
            // would grow rather than truncate, so the number need not track edits to the query.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2202);
            // Line breaks here are explicit \r\n escapes, so the query text is identical whatever
            // line endings the source file has, which the verbatim literals cannot promise.
            // Twenty-one columns from EntradaSalidaSet map to Entrada_Salida, with
            // ActiveForReplication feeding ACTIVE_FOR_REPLICATION and Dato1 through Dato6 passed
            // through by name.
            builder.Append("\r\n    SELECT VALUE -- Constructing Entrada_Salida\r\n        [IPointModel.Store.Entrada_Salida](T1.[Entrada_Salida.ID_Entrada_Salida], T1.[Entrada_Salida.Fecha_Hora], T1.[Entrada_Salida.Entrada], T1.[Entrada_Salida.Salida], T1.[Entrada_Salida.ID_Sucursal], T1.[Entrada_Salida.ID_Usuario], T1.[Entrada_Salida.ID_Tipo_Empleado], T1.[Entrada_Salida.Comentarios_Registro], T1.[Entrada_Salida.Comentarios_Auditoria], T1.[Entrada_Salida.ACTIVE_FOR_REPLICATION], T1.[Entrada_Salida.Usr_Creacion], T1.[Entrada_Salida.Fecha_Creacion], T1.[Entrada_Salida.Usr_Modificacion], T1.[Entrada_Salida.Fecha_Modificacion], T1.[Entrada_Salida.Row_Version], T1.[Entrada_Salida.Dato1], T1.[Entrada_Salida.Dato2], T1.[Entrada_Salida.Dato3], T1.[Entrada_Salida.Dato4], T1.[Entrada_Salida.Dato5], T1.[Entrada_Salida.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDEntradaSalida AS [Entrada_Salida.ID_Entrada_Salida], \r\n            T.FechaHora AS [Entrada_Salida.Fecha_Hora], \r\n            T.Entrada AS [Entrada_Salida.Entrada], \r\n            T.Salida AS [Entrada_Salida.Salida], \r\n            T.IDSucursal AS [Entrada_Salida.ID_Sucursal], \r\n            T.IDUsuario AS [Entrada_Salida.ID_Usuario], \r\n            T.IDTipoEmpleado AS [Entrada_Salida.ID_Tipo_Empleado], \r\n            T.ComentariosRegistro AS [Entrada_Salida.Comentarios_Registro], \r\n            T.ComentariosAuditoria AS [Entrada_Salida.Comentarios_Auditoria], \r\n            T.ActiveForReplication AS [Entrada_Salida.ACTIVE_FOR_REPLICATION], \r\n            T.UsrCreacion AS [Entrada_Salida.Usr_Creacion], \r\n            T.FechaCreacion AS [Entrada_Salida.Fecha_Creacion], \r\n            T.UsrModificacion AS [Entrada_Salida.Usr_Modificacion], \r\n            T.FechaModificacion AS [Entrada_Salida.Fecha_Modificacion], \r\n            T.RowVersion AS [Entrada_Salida.Row_Version], \r\n            T.Dato1 AS [Entrada_Salida.Dato1], \r\n            T.Dato2 AS [Entrada_Salida.Dato2], \r\n            T.Dato3 AS [Entrada_Salida.Dato3], \r\n            T.Dato4 AS [Entrada_Salida.Dato4], \r\n            T.Dato5 AS [Entrada_Salida.Dato5], \r\n            T.Dato6 AS [Entrada_Salida.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.EntradaSalidaSet AS T\r\n    ) AS T1");
            // ToString produces the finished query as a new string; the builder is local to this
            // call and is not reused.
            return  new KeyValuePair<string, string>("IPointModelStoreContainer.Entrada_Salida", builder.ToString());
        }
        
        /// <summary>
        /// Maps EnvioVentaSet onto Envio_Venta, eighteen columns, using a verbatim literal despite
        /// the length.
        /// </summary>
        private KeyValuePair<string, string> GetView57()
        {
            // The conceptual property tEstado feeds the store column Estado, the one pair here
            // whose names differ by more than underscores. The two address IDs, ID_Direccion_Envio
            // and ID_Direccion_Facturacion, sit next to each other in both lists, so swapping them
            // in either list would exchange their values between the two columns.
            return  new KeyValuePair<string, string>("IPointModelStoreContainer.Envio_Venta", @"
    SELECT VALUE -- Constructing Envio_Venta
        [IPointModel.Store.Envio_Venta](T1.[Envio_Venta.ID_Envio], T1.[Envio_Venta.Estado], T1.[Envio_Venta.Estimado_Entrega], T1.[Envio_Venta.Fecha], T1.[Envio_Venta.Notas], T1.[Envio_Venta.ID_Direccion_Envio], T1.[Envio_Venta.ID_Direccion_Facturacion], T1.[Envio_Venta.Usr_Creacion], T1.[Envio_Venta.Fecha_Creacion], T1.[Envio_Venta.Usr_Modificacion], T1.[Envio_Venta.Fecha_Modificacion], T1.[Envio_Venta.Row_Version], T1.[Envio_Venta.Dato1], T1.[Envio_Venta.Dato2], T1.[Envio_Venta.Dato3], T1.[Envio_Venta.Dato4], T1.[Envio_Venta.Dato5], T1.[Envio_Venta.Dato6])
    FROM (
        SELECT 
            T.IDEnvio AS [Envio_Venta.ID_Envio], 
            T.tEstado AS [Envio_Venta.Estado], 
            T.EstimadoEntrega AS [Envio_Venta.Estimado_Entrega], 
            T.Fecha AS [Envio_Venta.Fecha], 
            T.Notas AS [Envio_Venta.Notas], 
            T.IDDireccionEnvio AS [Envio_Venta.ID_Direccion_Envio], 
            T.IDDireccionFacturacion AS [Envio_Venta.ID_Direccion_Facturacion], 
            T.UsrCreacion AS [Envio_Venta.Usr_Creacion], 
            T.FechaCreacion AS [Envio_Venta.Fecha_Creacion], 
            T.UsrModificacion AS [Envio_Venta.Usr_Modificacion], 
            T.FechaModificacion AS [Envio_Venta.Fecha_Modificacion], 
            T.RowVersion AS [Envio_Venta.Row_Version], 
            T.Dato1 AS [Envio_Venta.Dato1], 
            T.Dato2 AS [Envio_Venta.Dato2], 
            T.Dato3 AS [Envio_Venta.Dato3], 
            T.Dato4 AS [Envio_Venta.Dato4], 
            T.Dato5 AS [Envio_Venta.Dato5], 
            T.Dato6 AS [Envio_Venta.Dato6], 
            True AS _from0
        FROM IPointEntities.EnvioVentaSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Maps EstructuraUnidadGestionSet onto Estructura_Unidad_Gestion, nineteen columns, built
        /// with a StringBuilder in the same way as GetView56.
        /// </summary>
        private KeyValuePair<string, string> GetView58()
        {
            // 2511 is a sizing hint for the builder only; a longer query would still be appended
            // in full.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2511);
            // Two conceptual names differ from their columns beyond underscores: IDCategoria feeds
            // ID_Categoria_Producto and IDValorDefecto feeds ID_Valor_Categoria_Defecto. Requerido
            // comes last in both lists, after Dato6, so any new column has to be placed by the
            // store type's property order, not by where similar columns sit.
            builder.Append("\r\n    SELECT VALUE -- Constructing Estructura_Unidad_Gestion\r\n        [IPointModel.Store.Estructura_Unidad_Gestion](T1.[Estructura_Unidad_Gestion.ID_Estructura_Unidad_Gestion], T1.[Estructura_Unidad_Gestion.Define_SKU], T1.[Estructura_Unidad_Gestion.Todos_Valores], T1.[Estructura_Unidad_Gestion.Orden_Despliegue], T1.[Estructura_Unidad_Gestion.ID_Categoria_Producto], T1.[Estructura_Unidad_Gestion.ID_Valor_Categoria_Defecto], T1.[Estructura_Unidad_Gestion.ID_Unidad_Gestion], T1.[Estructura_Unidad_Gestion.Usr_Creacion], T1.[Estructura_Unidad_Gestion.Fecha_Creacion], T1.[Estructura_Unidad_Gestion.Usr_Modificacion], T1.[Estructura_Unidad_Gestion.Fecha_Modificacion], T1.[Estructura_Unidad_Gestion.Row_Version], T1.[Estructura_Unidad_Gestion.Dato1], T1.[Estructura_Unidad_Gestion.Dato2], T1.[Estructura_Unidad_Gestion.Dato3], T1.[Estructura_Unidad_Gestion.Dato4], T1.[Estructura_Unidad_Gestion.Dato5], T1.[Estructura_Unidad_Gestion.Dato6], T1.[Estructura_Unidad_Gestion.Requerido])\r\n    FROM (\r\n        SELECT \r\n            T.IDEstructuraUnidadGestion AS [Estructura_Unidad_Gestion.ID_Estructura_Unidad_Gestion], \r\n            T.DefineSKU AS [Estructura_Unidad_Gestion.Define_SKU], \r\n            T.TodosValores AS [Estructura_Unidad_Gestion.Todos_Valores], \r\n            T.OrdenDespliegue AS [Estructura_Unidad_Gestion.Orden_Despliegue], \r\n            T.IDCategoria AS [Estructura_Unidad_Gestion.ID_Categoria_Producto], \r\n            T.IDValorDefecto AS [Estructura_Unidad_Gestion.ID_Valor_Categoria_Defecto], \r\n            T.IDUnidadGestion AS [Estructura_Unidad_Gestion.ID_Unidad_Gestion], \r\n            T.UsrCreacion AS [Estructura_Unidad_Gestion.Usr_Creacion], \r\n            T.FechaCreacion AS [Estructura_Unidad_Gestion.Fecha_Creacion], \r\n            T.UsrModificacion AS [Estructura_Unidad_Gestion.Usr_Modificacion], \r\n            T.FechaModificacion AS [Estructura_Unidad_Gestion.Fecha_Modificacion], \r\n            T.RowVersion AS [Estructura_Unidad_Gestion.Row_Version], \r\n            T.Dato1 AS [Estructura_Unidad_Gestion.Dato1], \r\n            T.Dato2 AS [Estructura_Unidad_Gestion.Dato2], \r\n            T.Dato3 AS [Estructura_Unidad_Gestion.Dato3], \r\n            T.Dato4 AS [Estructura_Unidad_Gestion.Dato4], \r\n            T.Dato5 AS [Estructura_Unidad_Gestion.Dato5], \r\n            T.Dato6 AS [Estructura_Unidad_Gestion.Dato6], \r\n            T.Requerido AS [Estructura_Unidad_Gestion.Requerido], \r\n            True AS _from0\r\n        FROM IPointEntities.EstructuraUnidadGestionSet AS T\r\n    ) AS T1");
            // Pairs the store set name with the finished query text from the builder.
            return  new KeyValuePair<string, string>("IPointModelStoreContainer.Estructura_Unidad_Gestion", builder.ToString());
        }
        
        /// <summary>
        /// Largest view here: thirty-four columns from FacturaLineaSet rebuilt as a Factura_Linea
        /// store row.
        /// </summary>
        private KeyValuePair<string, string> GetView59()
        {
            // 3430 is again an initial capacity, not a limit on the query length.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(3430);
            // Several names change on the store side: IDFacturaOrigenVenta feeds
            // ID_Factura_Vta_Org, DescuentoPromoReglas feeds Dto_Promo_Reglas,
            // FactorPuntosGeneradosPromociones feeds Factor_Puntos_Generados and IDImpuestoIVA
            // feeds ID_IMPUESTO_IVA. IDFacura and ID_Facura must match their counterparts exactly
            // as spelled; renaming one side alone breaks the mapping. Many neighbouring columns
            // such as Cantidad, Descuento, Precio_Unitario, Impuesto and Total_Linea are numeric,
            // so a shift in constructor order might not raise a type error but would store values
            // in the wrong columns.
            builder.Append("\r\n    SELECT VALUE -- Constructing Factura_Linea\r\n        [IPointModel.Store.Factura_Linea](T1.[Factura_Linea.ID_Factura_Linea], T1.[Factura_Linea.ID_Facura], T1.[Factura_Linea.ID_Factura_Vta_Org], T1.[Factura_Linea.ID_SKU_Empresa], T1.[Factura_Linea.Cantidad], T1.[Factura_Linea.Descuento], T1.[Factura_Linea.Precio_Unitario], T1.[Factura_Linea.Impuesto], T1.[Factura_Linea.Comentario], T1.[Factura_Linea.Texto_Linea], T1.[Factura_Linea.Total_Linea], T1.[Factura_Linea.ID_Unidad_Venta], T1.[Factura_Linea.Precio_Manual], T1.[Factura_Linea.Es_Saldo], T1.[Factura_Linea.Producto_Propiedades], T1.[Factura_Linea.Stock_Actual], T1.[Factura_Linea.Usr_Creacion], T1.[Factura_Linea.Fecha_Creacion], T1.[Factura_Linea.Usr_Modificacion], T1.[Factura_Linea.Fecha_Modificacion], T1.[Factura_Linea.Row_Version], T1.[Factura_Linea.Dato1], T1.[Factura_Linea.Dato2], T1.[Factura_Linea.Dato3], T1.[Factura_Linea.Dato4], T1.[Factura_Linea.Dato5], T1.[Factura_Linea.Dato6], T1.[Factura_Linea.Costo_SKU], T1.[Factura_Linea.Precio_Unitario_Lista], T1.[Factura_Linea.ID_IMPUESTO_IVA], T1.[Factura_Linea.Dto_Promo_Reglas], T1.[Factura_Linea.Factor_Puntos_Generados], T1.[Factura_Linea.Texto_Lote], T1.[Factura_Linea.Codigo_Escaneado])\r\n    FROM (\r\n        SELECT \r\n            T.IDFacturaLinea AS [Factura_Linea.ID_Factura_Linea], \r\n            T.IDFacura AS [Factura_Linea.ID_Facura], \r\n            T.IDFacturaOrigenVenta AS [Factura_Linea.ID_Factura_Vta_Org], \r\n            T.IDSKUEmpresa AS [Factura_Linea.ID_SKU_Empresa], \r\n            T.Cantidad AS [Factura_Linea.Cantidad], \r\n            T.Descuento AS [Factura_Linea.Descuento], \r\n            T.PrecioUnitario AS [Factura_Linea.Precio_Unitario], \r\n            T.Impuesto AS [Factura_Linea.Impuesto], \r\n            T.Comentario AS [Factura_Linea.Comentario], \r\n            T.TextoLinea AS [Factura_Linea.Texto_Linea], \r\n            T.TotalLinea AS [Factura_Linea.Total_Linea], \r\n            T.IDUnidadVenta AS [Factura_Linea.ID_Unidad_Venta], \r\n            T.PrecioManual AS [Factura_Linea.Precio_Manual], \r\n            T.EsSaldo AS [Factura_Linea.Es_Saldo], \r\n            T.ProductoPropiedades AS [Factura_Linea.Producto_Propiedades], \r\n            T.StockActual AS [Factura_Linea.Stock_Actual], \r\n            T.UsrCreacion AS [Factura_Linea.Usr_Creacion], \r\n            T.FechaCreacion AS [Factura_Linea.Fecha_Creacion], \r\n            T.UsrModificacion AS [Factura_Linea.Usr_Modificacion], \r\n            T.FechaModificacion AS [Factura_Linea.Fecha_Modificacion], \r\n            T.RowVersion AS [Factura_Linea.Row_Version], \r\n            T.Dato1 AS [Factura_Linea.Dato1], \r\n            T.Dato2 AS [Factura_Linea.Dato2], \r\n            T.Dato3 AS [Factura_Linea.Dato3], \r\n            T.Dato4 AS [Factura_Linea.Dato4], \r\n            T.Dato5 AS [Factura_Linea.Dato5], \r\n            T.Dato6 AS [Factura_Linea.Dato6], \r\n            T.CostoSKU AS [Factura_Linea.Costo_SKU], \r\n            T.PrecioUnitarioLista AS [Factura_Linea.Precio_Unitario_Lista], \r\n            T.IDImpuestoIVA AS [Factura_Linea.ID_IMPUESTO_IVA], \r\n            T.DescuentoPromoReglas AS [Factura_Linea.Dto_Promo_Reglas], \r\n            T.FactorPuntosGeneradosPromociones AS [Factura_Linea.Factor_Puntos_Generados], \r\n            T.TextoLote AS [Factura_Linea.Texto_Lote], \r\n            T.CodigoEscaneado AS [Factura_Linea.Codigo_Escaneado], \r\n            True AS _from0\r\n        FROM IPointEntities.FacturaLineaSet AS T\r\n    ) AS T1");
            // Returns the Factura_Linea store set name with its query; like the other methods,
            // each call builds a new pair.
            return  new KeyValuePair<string, string>("IPointModelStoreContainer.Factura_Linea", builder.ToString());
        }
    }
}
