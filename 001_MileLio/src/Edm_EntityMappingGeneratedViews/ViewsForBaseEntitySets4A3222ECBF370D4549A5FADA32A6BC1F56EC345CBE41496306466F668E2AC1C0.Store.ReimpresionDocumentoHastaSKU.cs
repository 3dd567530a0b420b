/*
 * Supplies Entity Framework with one Entity SQL query for each of several store-side entity sets,
 * each describing how rows of a store table are rebuilt from the matching IPointEntities
 * conceptual set. Every GetViewN method returns a pair: the key is the store set's full name
 * inside IPointModelStoreContainer, and the value is the query text. Each query has the same
 * two-level shape. An inner SELECT reads one conceptual set and renames each property to an alias
 * carrying the store column name, and an outer SELECT VALUE passes those aliases to the store
 * type's constructor. The methods share no state, take no input and can be called in any order.
 */
namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the Reimpresion_Documento store set from
        /// IPointEntities.ReimpresionDocumentoSet. It takes no input, so every call returns an
        /// equal pair. A change to the store table's columns has to be mirrored here in both the
        /// inner aliases and the outer constructor list.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView121()
        {
            // The "\r\n" right after "-- Constructing Reimpresion_Documento" matters. In Entity
            // SQL "--" starts a comment that runs to the end of the line, so without that line
            // break the constructor and FROM clause would be swallowed by the comment. The pieces
            // are all literals, so the C# compiler folds the concatenation into one constant
            // string. The constructor receives 20 arguments. Entity SQL binds type constructor
            // arguments by position, not by alias, so their order must match the store type's
            // property order. Note that ID_Motivo_Reimp_Doc is fed from T.IDMotivo, whose name
            // differs.
            string view = "\r\n    SELECT VALUE -- Constructing Reimpresion_Documento\r\n" +
                "        [IPointModel.Store.Reimpresion_Documento](T1.[Reimpresion_Documento.ID_Reimpresion_Documento], " +
                "T1.[Reimpresion_Documento.Fecha_Hora], " +
                "T1.[Reimpresion_Documento.Serie_Pre_Imp_Original], " +
                "T1.[Reimpresion_Documento.Numero_Pre_Imp_Original], " +
                "T1.[Reimpresion_Documento.ID_Motivo_Reimp_Doc], " +
                "T1.[Reimpresion_Documento.ID_Documento], " +
                "T1.[Reimpresion_Documento.comentario], " +
                "T1.[Reimpresion_Documento.Via], " +
                "T1.[Reimpresion_Documento.Usr_Creacion], " +
                "T1.[Reimpresion_Documento.Fecha_Creacion], " +
                "T1.[Reimpresion_Documento.Usr_Modificacion], " +
                "T1.[Reimpresion_Documento.Fecha_Modificacion], " +
                "T1.[Reimpresion_Documento.Row_Version], " +
                "T1.[Reimpresion_Documento.Dato1], " +
                "T1.[Reimpresion_Documento.Dato2], " +
                "T1.[Reimpresion_Documento.Dato3], " +
                "T1.[Reimpresion_Documento.Dato4], " +
                "T1.[Reimpresion_Documento.Dato5], " +
                "T1.[Reimpresion_Documento.Dato6], " +
                "T1.[Reimpresion_Documento.ID_POS])\r\n" +
                "    FROM (\r\n" +
                "        SELECT \r\n" +
                "            T.IDReimpresionDocumento AS [Reimpresion_Documento.ID_Reimpresion_Documento], \r\n" +
                "            T.FechaHora AS [Reimpresion_Documento.Fecha_Hora], \r\n" +
                "            T.SeriePreImpOriginal AS [Reimpresion_Documento.Serie_Pre_Imp_Original], \r\n" +
                "            T.NumeroPreImpOriginal AS [Reimpresion_Documento.Numero_Pre_Imp_Original], \r\n" +
                "            T.IDMotivo AS [Reimpresion_Documento.ID_Motivo_Reimp_Doc], \r\n" +
                "            T.IDDocumento AS [Reimpresion_Documento.ID_Documento], \r\n" +
                "            T.Comentario AS [Reimpresion_Documento.comentario], \r\n" +
                "            T.Via AS [Reimpresion_Documento.Via], \r\n" +
                "            T.UsrCreacion AS [Reimpresion_Documento.Usr_Creacion], \r\n" +
                "            T.FechaCreacion AS [Reimpresion_Documento.Fecha_Creacion], \r\n" +
                "            T.UsrModificacion AS [Reimpresion_Documento.Usr_Modificacion], \r\n" +
                "            T.FechaModificacion AS [Reimpresion_Documento.Fecha_Modificacion], \r\n" +
                "            T.RowVersion AS [Reimpresion_Documento.Row_Version], \r\n" +
                "            T.Dato1 AS [Reimpresion_Documento.Dato1], \r\n" +
                "            T.Dato2 AS [Reimpresion_Documento.Dato2], \r\n" +
                "            T.Dato3 AS [Reimpresion_Documento.Dato3], \r\n" +
                "            T.Dato4 AS [Reimpresion_Documento.Dato4], \r\n" +
                "            T.Dato5 AS [Reimpresion_Documento.Dato5], \r\n" +
                "            T.Dato6 AS [Reimpresion_Documento.Dato6], \r\n" +
                "            T.IDPos AS [Reimpresion_Documento.ID_POS], \r\n" +
                "            True AS _from0\r\n" +
                "        FROM IPointEntities.ReimpresionDocumentoSet AS T\r\n" +
                "    ) AS T1";
            // The key is what ties this query to its store set, so it must read exactly as the
            // container name, a dot, and the set name used in the store model. It must also agree
            // with the type named in the SELECT VALUE constructor above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Reimpresion_Documento", view);
        }

        /// <summary>
        /// Builds the view for the Remito_Linea store set from IPointEntities.RemitoLineaSet. It is
        /// the widest view here, with 29 constructor arguments ending in Texto_Lote, Descuento1 and
        /// Descuento2 after the six Dato columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView122()
        {
            // Aliases such as [Remito_Linea.ID_Documento] are bracketed because an unescaped dot
            // would be read as member access. The brackets make the whole text one identifier,
            // which the outer T1.[...] reference must repeat character for character. Two renames
            // are easy to miss: the store column ID_Documento takes the conceptual IDRemito, and
            // ID_REMITO_LINEA is spelled in capitals. As a worked trace, T.IDRemito becomes alias
            // [Remito_Linea.ID_Documento] and is then passed as the second constructor argument,
            // landing in the store type's second property.
            string view = "\r\n    SELECT VALUE -- Constructing Remito_Linea\r\n" +
                "        [IPointModel.Store.Remito_Linea](T1.[Remito_Linea.ID_REMITO_LINEA], " +
                "T1.[Remito_Linea.ID_Documento], " +
                "T1.[Remito_Linea.ID_SKU_Empresa], " +
                "T1.[Remito_Linea.Cantidad_Enviar], " +
                "T1.[Remito_Linea.Cantidad_Recibida], " +
                "T1.[Remito_Linea.Cantidad_No_Encontrada], " +
                "T1.[Remito_Linea.ID_usuario_confirmacion], " +
                "T1.[Remito_Linea.ID_Pedido_SKU_Abastece], " +
                "T1.[Remito_Linea.Precio_Unitario], " +
                "T1.[Remito_Linea.Impuestos], " +
                "T1.[Remito_Linea.Comentario], " +
                "T1.[Remito_Linea.Precio_Manual], " +
                "T1.[Remito_Linea.Precio_Unitario_Lista], " +
                "T1.[Remito_Linea.Es_Saldo], " +
                "T1.[Remito_Linea.Costo_SKU], " +
                "T1.[Remito_Linea.Usr_Creacion], " +
                "T1.[Remito_Linea.Fecha_Creacion], " +
                "T1.[Remito_Linea.Usr_Modificacion], " +
                "T1.[Remito_Linea.Fecha_Modificacion], " +
                "T1.[Remito_Linea.Row_Version], " +
                "T1.[Remito_Linea.Dato1], " +
                "T1.[Remito_Linea.Dato2], " +
                "T1.[Remito_Linea.Dato3], " +
                "T1.[Remito_Linea.Dato4], " +
                "T1.[Remito_Linea.Dato5], " +
                "T1.[Remito_Linea.Dato6], " +
                "T1.[Remito_Linea.Texto_Lote], " +
                "T1.[Remito_Linea.Descuento1], " +
                "T1.[Remito_Linea.Descuento2])\r\n" +
                "    FROM (\r\n" +
                "        SELECT \r\n" +
                "            T.IDRemitoLinea AS [Remito_Linea.ID_REMITO_LINEA], \r\n" +
                "            T.IDRemito AS [Remito_Linea.ID_Documento], \r\n" +
                "            T.IDSKUEmpresa AS [Remito_Linea.ID_SKU_Empresa], \r\n" +
                "            T.CantidadEnviar AS [Remito_Linea.Cantidad_Enviar], \r\n" +
                "            T.CantidadRecibida AS [Remito_Linea.Cantidad_Recibida], \r\n" +
                "            T.CantidadNoEncontrada AS [Remito_Linea.Cantidad_No_Encontrada], \r\n" +
                "            T.IDUsuarioConfirmacion AS [Remito_Linea.ID_usuario_confirmacion], \r\n" +
                "            T.IDPedidoSKUAbastece AS [Remito_Linea.ID_Pedido_SKU_Abastece], \r\n" +
                "            T.PrecioUnitario AS [Remito_Linea.Precio_Unitario], \r\n" +
                "            T.Impuestos AS [Remito_Linea.Impuestos], \r\n" +
                "            T.Comentario AS [Remito_Linea.Comentario], \r\n" +
                "            T.PrecioManual AS [Remito_Linea.Precio_Manual], \r\n" +
                "            T.PrecioUnitarioLista AS [Remito_Linea.Precio_Unitario_Lista], \r\n" +
                "            T.EsSaldo AS [Remito_Linea.Es_Saldo], \r\n" +
                "            T.CostoSKU AS [Remito_Linea.Costo_SKU], \r\n" +
                "            T.UsrCreacion AS [Remito_Linea.Usr_Creacion], \r\n" +
                "            T.FechaCreacion AS [Remito_Linea.Fecha_Creacion], \r\n" +
                "            T.UsrModificacion AS [Remito_Linea.Usr_Modificacion], \r\n" +
                "            T.FechaModificacion AS [Remito_Linea.Fecha_Modificacion], \r\n" +
                "            T.RowVersion AS [Remito_Linea.Row_Version], \r\n" +
                "            T.Dato1 AS [Remito_Linea.Dato1], \r\n" +
                "            T.Dato2 AS [Remito_Linea.Dato2], \r\n" +
                "            T.Dato3 AS [Remito_Linea.Dato3], \r\n" +
                "            T.Dato4 AS [Remito_Linea.Dato4], \r\n" +
                "            T.Dato5 AS [Remito_Linea.Dato5], \r\n" +
                "            T.Dato6 AS [Remito_Linea.Dato6], \r\n" +
                "            T.TextoLote AS [Remito_Linea.Texto_Lote], \r\n" +
                "            T.Descuento1 AS [Remito_Linea.Descuento1], \r\n" +
                "            T.Descuento2 AS [Remito_Linea.Descuento2], \r\n" +
                "            True AS _from0\r\n" +
                "        FROM IPointEntities.RemitoLineaSet AS T\r\n" +
                "    ) AS T1";
            // Returns the Remito_Linea set name paired with the 29-column query. The name has to
            // stay in step with the constructor type IPointModel.Store.Remito_Linea.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Remito_Linea", view);
        }

        /// <summary>
        /// Builds the view for Remito_Linea_UF from IPointEntities.RemitoLineaUFSet. This one
        /// writes the whole query as one literal passed straight to the pair, instead of through a
        /// local variable. Both forms yield the same kind of constant string.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView123()
        {
            // Nine columns are mapped: ID_Remito_Linea and ID_Unidad_Fisica first, then the
            // Enviada and Recibida flags, then the four audit columns and Row_Version. Unlike most
            // sets here it has no Dato1 to Dato6 columns, so a new column must be added at its
            // matching position in both the inner list and the constructor.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Remito_Linea_UF", "\r\n    SELECT VALUE -- Constructing Remito_Linea_UF\r\n        [IPointModel.Store.Remito_Linea_UF](T1.[Remito_Linea_UF.ID_Remito_Linea], T1.[Remito_Linea_UF.ID_Unidad_Fisica], T1.[Remito_Linea_UF.Enviada], T1.[Remito_Linea_UF.Recibida], T1.[Remito_Linea_UF.Usr_Creacion], T1.[Remito_Linea_UF.Fecha_Creacion], T1.[Remito_Linea_UF.Usr_Modificacion], T1.[Remito_Linea_UF.Fecha_Modificacion], T1.[Remito_Linea_UF.Row_Version])\r\n    FROM (\r\n        SELECT \r\n            T.IDRemitoLinea AS [Remito_Linea_UF.ID_Remito_Linea], \r\n            T.IDUnidadFisica AS [Remito_Linea_UF.ID_Unidad_Fisica], \r\n            T.Enviada AS [Remito_Linea_UF.Enviada], \r\n            T.Recibida AS [Remito_Linea_UF.Recibida], \r\n            T.UsrCreacion AS [Remito_Linea_UF.Usr_Creacion], \r\n            T.FechaCreacion AS [Remito_Linea_UF.Fecha_Creacion], \r\n            T.UsrModificacion AS [Remito_Linea_UF.Usr_Modificacion], \r\n            T.FechaModificacion AS [Remito_Linea_UF.Fecha_Modificacion], \r\n            T.RowVersion AS [Remito_Linea_UF.Row_Version], \r\n            True AS _from0\r\n        FROM IPointEntities.RemitoLineaUFSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Builds the view for Reporte_Layout from IPointEntities.ReporteLayoutSet as a single
        /// literal. There are 16 constructor arguments: five own fields, the five audit and
        /// row-version columns, then Dato1 to Dato6.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView124()
        {
            // The store column Tipo is fed from the conceptual property T.tTipo, not T.Tipo.
            // Renaming either side means changing this alias line while keeping
            // [Reporte_Layout.Tipo] in third position in the constructor.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Reporte_Layout", "\r\n    SELECT VALUE -- Constructing Reporte_Layout\r\n        [IPointModel.Store.Reporte_Layout](T1.[Reporte_Layout.ID_Reporte_Layout], T1.[Reporte_Layout.Nombre], T1.[Reporte_Layout.Tipo], T1.[Reporte_Layout.Layout], T1.[Reporte_Layout.ID_Usuario], T1.[Reporte_Layout.Usr_Creacion], T1.[Reporte_Layout.Fecha_Creacion], T1.[Reporte_Layout.Usr_Modificacion], T1.[Reporte_Layout.Fecha_Modificacion], T1.[Reporte_Layout.Row_Version], T1.[Reporte_Layout.Dato1], T1.[Reporte_Layout.Dato2], T1.[Reporte_Layout.Dato3], T1.[Reporte_Layout.Dato4], T1.[Reporte_Layout.Dato5], T1.[Reporte_Layout.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDReporteLayout AS [Reporte_Layout.ID_Reporte_Layout], \r\n            T.Nombre AS [Reporte_Layout.Nombre], \r\n            T.tTipo AS [Reporte_Layout.Tipo], \r\n            T.Layout AS [Reporte_Layout.Layout], \r\n            T.IDUsuario AS [Reporte_Layout.ID_Usuario], \r\n            T.UsrCreacion AS [Reporte_Layout.Usr_Creacion], \r\n            T.FechaCreacion AS [Reporte_Layout.Fecha_Creacion], \r\n            T.UsrModificacion AS [Reporte_Layout.Usr_Modificacion], \r\n            T.FechaModificacion AS [Reporte_Layout.Fecha_Modificacion], \r\n            T.RowVersion AS [Reporte_Layout.Row_Version], \r\n            T.Dato1 AS [Reporte_Layout.Dato1], \r\n            T.Dato2 AS [Reporte_Layout.Dato2], \r\n            T.Dato3 AS [Reporte_Layout.Dato3], \r\n            T.Dato4 AS [Reporte_Layout.Dato4], \r\n            T.Dato5 AS [Reporte_Layout.Dato5], \r\n            T.Dato6 AS [Reporte_Layout.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.ReporteLayoutSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Builds the view for Reserva_Mercaderia from IPointEntities.ReservaMercaderiaSet, using
        /// the same concatenated-local form as the first two methods.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView125()
        {
            // Nineteen arguments reach the constructor. The eight own fields are
            // ID_Reserva_Mercaderia, Fecha, Comentarios, Vigente, ID_Cliente, ID_Sucursal_Destino,
            // ID_Sucursal_Origen and ID_Remito, in that order, followed by the audit columns and
            // Dato1 to Dato6. Each name here maps one-to-one, with the underscores dropped on the
            // conceptual side: ID_Sucursal_Destino reads T.IDSucursalDestino.
            string view = "\r\n    SELECT VALUE -- Constructing Reserva_Mercaderia\r\n" +
                "        [IPointModel.Store.Reserva_Mercaderia](T1.[Reserva_Mercaderia.ID_Reserva_Mercaderia], " +
                "T1.[Reserva_Mercaderia.Fecha], " +
                "T1.[Reserva_Mercaderia.Comentarios], " +
                "T1.[Reserva_Mercaderia.Vigente], " +
                "T1.[Reserva_Mercaderia.ID_Cliente], " +
                "T1.[Reserva_Mercaderia.ID_Sucursal_Destino], " +
                "T1.[Reserva_Mercaderia.ID_Sucursal_Origen], " +
                "T1.[Reserva_Mercaderia.ID_Remito], " +
                "T1.[Reserva_Mercaderia.Usr_Creacion], " +
                "T1.[Reserva_Mercaderia.Fecha_Creacion], " +
                "T1.[Reserva_Mercaderia.Usr_Modificacion], " +
                "T1.[Reserva_Mercaderia.Fecha_Modificacion], " +
                "T1.[Reserva_Mercaderia.Row_Version], " +
                "T1.[Reserva_Mercaderia.Dato1], " +
                "T1.[Reserva_Mercaderia.Dato2], " +
                "T1.[Reserva_Mercaderia.Dato3], " +
                "T1.[Reserva_Mercaderia.Dato4], " +
                "T1.[Reserva_Mercaderia.Dato5], " +
                "T1.[Reserva_Mercaderia.Dato6])\r\n" +
                "    FROM (\r\n" +
                "        SELECT \r\n" +
                "            T.IDReservaMercaderia AS [Reserva_Mercaderia.ID_Reserva_Mercaderia], \r\n" +
                "            T.Fecha AS [Reserva_Mercaderia.Fecha], \r\n" +
                "            T.Comentarios AS [Reserva_Mercaderia.Comentarios], \r\n" +
                "            T.Vigente AS [Reserva_Mercaderia.Vigente], \r\n" +
                "            T.IDCliente AS [Reserva_Mercaderia.ID_Cliente], \r\n" +
                "            T.IDSucursalDestino AS [Reserva_Mercaderia.ID_Sucursal_Destino], \r\n" +
                "            T.IDSucursalOrigen AS [Reserva_Mercaderia.ID_Sucursal_Origen], \r\n" +
                "            T.IDRemito AS [Reserva_Mercaderia.ID_Remito], \r\n" +
                "            T.UsrCreacion AS [Reserva_Mercaderia.Usr_Creacion], \r\n" +
                "            T.FechaCreacion AS [Reserva_Mercaderia.Fecha_Creacion], \r\n" +
                "            T.UsrModificacion AS [Reserva_Mercaderia.Usr_Modificacion], \r\n" +
                "            T.FechaModificacion AS [Reserva_Mercaderia.Fecha_Modificacion], \r\n" +
                "            T.RowVersion AS [Reserva_Mercaderia.Row_Version], \r\n" +
                "            T.Dato1 AS [Reserva_Mercaderia.Dato1], \r\n" +
                "            T.Dato2 AS [Reserva_Mercaderia.Dato2], \r\n" +
                "            T.Dato3 AS [Reserva_Mercaderia.Dato3], \r\n" +
                "            T.Dato4 AS [Reserva_Mercaderia.Dato4], \r\n" +
                "            T.Dato5 AS [Reserva_Mercaderia.Dato5], \r\n" +
                "            T.Dato6 AS [Reserva_Mercaderia.Dato6], \r\n" +
                "            True AS _from0\r\n" +
                "        FROM IPointEntities.ReservaMercaderiaSet AS T\r\n" +
                "    ) AS T1";
            // Returns the Reserva_Mercaderia set name with its query. The key and the
            // IPointModel.Store.Reserva_Mercaderia constructor type must name the same set.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Reserva_Mercaderia", view);
        }

        /// <summary>
        /// Builds the view for Reserva_Mercaderia_SKU from IPointEntities.ReservaMercaderiaSKUSet.
        /// Its rows carry the keys of several other sets mapped in this class:
        /// ID_Reserva_Mercaderia, ID_SKU_Empresa, ID_Unidad_Fisica and ID_Remito_Linea.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView126()
        {
            // The constructor takes 17 arguments: six own fields, five audit and row-version
            // columns, and six Dato columns. The query has no WHERE or join, so each conceptual
            // row yields exactly one store row with the same key values.
            string view = "\r\n    SELECT VALUE -- Constructing Reserva_Mercaderia_SKU\r\n" +
                "        [IPointModel.Store.Reserva_Mercaderia_SKU](T1.[Reserva_Mercaderia_SKU.ID_Reserva_Mercaderia_SKU], " +
                "T1.[Reserva_Mercaderia_SKU.ID_Reserva_Mercaderia], " +
                "T1.[Reserva_Mercaderia_SKU.Cantidad], " +
                "T1.[Reserva_Mercaderia_SKU.ID_SKU_Empresa], " +
                "T1.[Reserva_Mercaderia_SKU.ID_Unidad_Fisica], " +
                "T1.[Reserva_Mercaderia_SKU.ID_Remito_Linea], " +
                "T1.[Reserva_Mercaderia_SKU.Usr_Creacion], " +
                "T1.[Reserva_Mercaderia_SKU.Fecha_Creacion], " +
                "T1.[Reserva_Mercaderia_SKU.Usr_Modificacion], " +
                "T1.[Reserva_Mercaderia_SKU.Fecha_Modificacion], " +
                "T1.[Reserva_Mercaderia_SKU.Row_Version], " +
                "T1.[Reserva_Mercaderia_SKU.Dato1], " +
                "T1.[Reserva_Mercaderia_SKU.Dato2], " +
                "T1.[Reserva_Mercaderia_SKU.Dato3], " +
                "T1.[Reserva_Mercaderia_SKU.Dato4], " +
                "T1.[Reserva_Mercaderia_SKU.Dato5], " +
                "T1.[Reserva_Mercaderia_SKU.Dato6])\r\n" +
                "    FROM (\r\n" +
                "        SELECT \r\n" +
                "            T.IDReservaMercaderiaSKU AS [Reserva_Mercaderia_SKU.ID_Reserva_Mercaderia_SKU], \r\n" +
                "            T.IDReservaMercaderia AS [Reserva_Mercaderia_SKU.ID_Reserva_Mercaderia], \r\n" +
                "            T.Cantidad AS [Reserva_Mercaderia_SKU.Cantidad], \r\n" +
                "            T.IDSKUEmpresa AS [Reserva_Mercaderia_SKU.ID_SKU_Empresa], \r\n" +
                "            T.IDUnidadFisica AS [Reserva_Mercaderia_SKU.ID_Unidad_Fisica], \r\n" +
                "            T.IDRemitoLinea AS [Reserva_Mercaderia_SKU.ID_Remito_Linea], \r\n" +
                "            T.UsrCreacion AS [Reserva_Mercaderia_SKU.Usr_Creacion], \r\n" +
                "            T.FechaCreacion AS [Reserva_Mercaderia_SKU.Fecha_Creacion], \r\n" +
                "            T.UsrModificacion AS [Reserva_Mercaderia_SKU.Usr_Modificacion], \r\n" +
                "            T.FechaModificacion AS [Reserva_Mercaderia_SKU.Fecha_Modificacion], \r\n" +
                "            T.RowVersion AS [Reserva_Mercaderia_SKU.Row_Version], \r\n" +
                "            T.Dato1 AS [Reserva_Mercaderia_SKU.Dato1], \r\n" +
                "            T.Dato2 AS [Reserva_Mercaderia_SKU.Dato2], \r\n" +
                "            T.Dato3 AS [Reserva_Mercaderia_SKU.Dato3], \r\n" +
                "            T.Dato4 AS [Reserva_Mercaderia_SKU.Dato4], \r\n" +
                "            T.Dato5 AS [Reserva_Mercaderia_SKU.Dato5], \r\n" +
                "            T.Dato6 AS [Reserva_Mercaderia_SKU.Dato6], \r\n" +
                "            True AS _from0\r\n" +
                "        FROM IPointEntities.ReservaMercaderiaSKUSet AS T\r\n" +
                "    ) AS T1";
            // Returns the Reserva_Mercaderia_SKU set name paired with the query built above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Reserva_Mercaderia_SKU", view);
        }

        /// <summary>
        /// Builds the view for Restriccion_Acceso_Usuario from
        /// IPointEntities.RestriccionAccesoUsuarioSet. There are 17 constructor arguments: Dia,
        /// Habilitado, Hora_Entrada, Hora_Salida and ID_Usuario follow the set's own ID, and the
        /// audit and Dato columns come after.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView127()
        {
            // The store column Dia is fed from T.tDia, not a property named Dia. Hora_Entrada and
            // Hora_Salida pass through unchanged, so any value the conceptual properties hold is
            // copied as is into the store row.
            string view = "\r\n    SELECT VALUE -- Constructing Restriccion_Acceso_Usuario\r\n" +
                "        [IPointModel.Store.Restriccion_Acceso_Usuario](T1.[Restriccion_Acceso_Usuario.ID_Restriccion_Acceso_Usuario], " +
                "T1.[Restriccion_Acceso_Usuario.Dia], " +
                "T1.[Restriccion_Acceso_Usuario.Habilitado], " +
                "T1.[Restriccion_Acceso_Usuario.Hora_Entrada], " +
                "T1.[Restriccion_Acceso_Usuario.Hora_Salida], " +
                "T1.[Restriccion_Acceso_Usuario.ID_Usuario], " +
                "T1.[Restriccion_Acceso_Usuario.Usr_Creacion], " +
                "T1.[Restriccion_Acceso_Usuario.Fecha_Creacion], " +
                "T1.[Restriccion_Acceso_Usuario.Usr_Modificacion], " +
                "T1.[Restriccion_Acceso_Usuario.Fecha_Modificacion], " +
                "T1.[Restriccion_Acceso_Usuario.Row_Version], " +
                "T1.[Restriccion_Acceso_Usuario.Dato1], " +
                "T1.[Restriccion_Acceso_Usuario.Dato2], " +
                "T1.[Restriccion_Acceso_Usuario.Dato3], " +
                "T1.[Restriccion_Acceso_Usuario.Dato4], " +
                "T1.[Restriccion_Acceso_Usuario.Dato5], " +
                "T1.[Restriccion_Acceso_Usuario.Dato6])\r\n" +
                "    FROM (\r\n" +
                "        SELECT \r\n" +
                "            T.IDRestriccionAccesoUsuario AS [Restriccion_Acceso_Usuario.ID_Restriccion_Acceso_Usuario], \r\n" +
                "            T.tDia AS [Restriccion_Acceso_Usuario.Dia], \r\n" +
                "            T.Habilitado AS [Restriccion_Acceso_Usuario.Habilitado], \r\n" +
                "            T.HoraEntrada AS [Restriccion_Acceso_Usuario.Hora_Entrada], \r\n" +
                "            T.HoraSalida AS [Restriccion_Acceso_Usuario.Hora_Salida], \r\n" +
                "            T.IDUsuario AS [Restriccion_Acceso_Usuario.ID_Usuario], \r\n" +
                "            T.UsrCreacion AS [Restriccion_Acceso_Usuario.Usr_Creacion], \r\n" +
                "            T.FechaCreacion AS [Restriccion_Acceso_Usuario.Fecha_Creacion], \r\n" +
                "            T.UsrModificacion AS [Restriccion_Acceso_Usuario.Usr_Modificacion], \r\n" +
                "            T.FechaModificacion AS [Restriccion_Acceso_Usuario.Fecha_Modificacion], \r\n" +
                "            T.RowVersion AS [Restriccion_Acceso_Usuario.Row_Version], \r\n" +
                "            T.Dato1 AS [Restriccion_Acceso_Usuario.Dato1], \r\n" +
                "            T.Dato2 AS [Restriccion_Acceso_Usuario.Dato2], \r\n" +
                "            T.Dato3 AS [Restriccion_Acceso_Usuario.Dato3], \r\n" +
                "            T.Dato4 AS [Restriccion_Acceso_Usuario.Dato4], \r\n" +
                "            T.Dato5 AS [Restriccion_Acceso_Usuario.Dato5], \r\n" +
                "            T.Dato6 AS [Restriccion_Acceso_Usuario.Dato6], \r\n" +
                "            True AS _from0\r\n" +
                "        FROM IPointEntities.RestriccionAccesoUsuarioSet AS T\r\n" +
                "    ) AS T1";
            // Returns the Restriccion_Acceso_Usuario set name with its query. The key's set name
            // must match the constructor type name used inside the query.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Restriccion_Acceso_Usuario", view);
        }

        /// <summary>
        /// Builds the view for Resumen_Stock_Actual from IPointEntities.ResumenStockActualSet as a
        /// single literal. It is the smallest view here, with only three columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView128()
        {
            // The constructor receives ID_SKU_Empresa, Cant_Actual and ID_Sucursal in that order.
            // This set maps no audit, Row_Version or Dato columns, so its store type must declare
            // exactly these three properties in this order for the positional constructor call to
            // bind.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Resumen_Stock_Actual", "\r\n    SELECT VALUE -- Constructing Resumen_Stock_Actual\r\n        [IPointModel.Store.Resumen_Stock_Actual](T1.[Resumen_Stock_Actual.ID_SKU_Empresa], T1.[Resumen_Stock_Actual.Cant_Actual], T1.[Resumen_Stock_Actual.ID_Sucursal])\r\n    FROM (\r\n        SELECT \r\n            T.IDSKUEmpresa AS [Resumen_Stock_Actual.ID_SKU_Empresa], \r\n            T.CantActual AS [Resumen_Stock_Actual.Cant_Actual], \r\n            T.IDSucursal AS [Resumen_Stock_Actual.ID_Sucursal], \r\n            True AS _from0\r\n        FROM IPointEntities.ResumenStockActualSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Builds the view for Rol from IPointEntities.RolSet as a single literal, with 14
        /// constructor arguments.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView129()
        {
            // Here some aliases are plain identifiers such as Rol_Nombre and Rol_Dato1 rather than
            // bracketed dotted names. That works because an alias only has to match its outer T1
            // reference. For example, T.Nombre is aliased as Rol_Nombre, read back as
            // T1.Rol_Nombre, and passed as the second argument. The store property it fills is
            // decided by that position, not by the alias text, so reordering the constructor list
            // would move values into the wrong properties.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Rol", "\r\n    SELECT VALUE -- Constructing Rol\r\n        [IPointModel.Store.Rol](T1.[Rol.ID_Rol], T1.Rol_Nombre, T1.Rol_Descripcion, T1.[Rol.Usr_Creacion], T1.[Rol.Fecha_Creacion], T1.[Rol.Usr_Modificacion], T1.[Rol.Fecha_Modificacion], T1.[Rol.Row_Version], T1.Rol_Dato1, T1.Rol_Dato2, T1.Rol_Dato3, T1.Rol_Dato4, T1.Rol_Dato5, T1.Rol_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.IDRol AS [Rol.ID_Rol], \r\n            T.Nombre AS Rol_Nombre, \r\n            T.Descripcion AS Rol_Descripcion, \r\n            T.UsrCreacion AS [Rol.Usr_Creacion], \r\n            T.FechaCreacion AS [Rol.Fecha_Creacion], \r\n            T.UsrModificacion AS [Rol.Usr_Modificacion], \r\n            T.FechaModificacion AS [Rol.Fecha_Modificacion], \r\n            T.RowVersion AS [Rol.Row_Version], \r\n            T.Dato1 AS Rol_Dato1, \r\n            T.Dato2 AS Rol_Dato2, \r\n            T.Dato3 AS Rol_Dato3, \r\n            T.Dato4 AS Rol_Dato4, \r\n            T.Dato5 AS Rol_Dato5, \r\n            T.Dato6 AS Rol_Dato6, \r\n            True AS _from0\r\n        FROM IPointEntities.RolSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Builds the view for SKU from IPointEntities.SKUSet as a single literal. It has 18
        /// constructor arguments and mixes bracketed aliases with plain ones such as SKU_Dato1 and
        /// SKU_Borrado.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView130()
        {
            // The last three constructor arguments, SKU_Borrado, [SKU.ID_Temporada] and
            // SKU_Comentarios, come after SKU_Dato6 rather than next to the other own fields.
            // Because binding is positional, this order has to match the SKU store type's property
            // order. For example, Borrado fills the 16th property and Comentarios the 18th. Adding
            // a column means inserting it at the same index in both the inner SELECT and the
            // constructor list.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.SKU", "\r\n    SELECT VALUE -- Constructing SKU\r\n        [IPointModel.Store.SKU](T1.[SKU.ID_SKU], T1.[SKU.Contabiliza_Stock], T1.[SKU.ID_Talle], T1.[SKU.ID_Producto], T1.[SKU.Usr_Creacion], T1.[SKU.Fecha_Creacion], T1.[SKU.Usr_Modificacion], T1.[SKU.Fecha_Modificacion], T1.[SKU.Row_Version], T1.SKU_Dato1, T1.SKU_Dato2, T1.SKU_Dato3, T1.SKU_Dato4, T1.SKU_Dato5, T1.SKU_Dato6, T1.SKU_Borrado, T1.[SKU.ID_Temporada], T1.SKU_Comentarios)\r\n    FROM (\r\n        SELECT \r\n            T.IDSKU AS [SKU.ID_SKU], \r\n            T.ContabilizaStock AS [SKU.Contabiliza_Stock], \r\n            T.IDTalle AS [SKU.ID_Talle], \r\n            T.IDProducto AS [SKU.ID_Producto], \r\n            T.UsrCreacion AS [SKU.Usr_Creacion], \r\n            T.FechaCreacion AS [SKU.Fecha_Creacion], \r\n            T.UsrModificacion AS [SKU.Usr_Modificacion], \r\n            T.FechaModificacion AS [SKU.Fecha_Modificacion], \r\n            T.RowVersion AS [SKU.Row_Version], \r\n            T.Dato1 AS SKU_Dato1, \r\n            T.Dato2 AS SKU_Dato2, \r\n            T.Dato3 AS SKU_Dato3, \r\n            T.Dato4 AS SKU_Dato4, \r\n            T.Dato5 AS SKU_Dato5, \r\n            T.Dato6 AS SKU_Dato6, \r\n            T.Borrado AS SKU_Borrado, \r\n            T.IDTemporada AS [SKU.ID_Temporada], \r\n            T.Comentarios AS SKU_Comentarios, \r\n            True AS _from0\r\n        FROM IPointEntities.SKUSet AS T\r\n    ) AS T1");
        }
    }
}
