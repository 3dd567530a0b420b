/*
 * Supplies Entity Framework with ready-made Entity SQL views. Each view is returned as a pair: the
 * name of a store entity set, and the query text that rebuilds that store table's rows from the
 * conceptual model's sets. Every method here is private, takes no input, touches no shared state
 * and returns the same pair on every call, so call order does not matter. GetView224 and
 * GetView225 project an entity set column by column, renaming each conceptual property to its
 * store column. The remaining methods turn an association set into the rows of a two-column link
 * table by reading the key at each end. Nothing in these methods checks the query text against the
 * models it names, so any rename in either model has to be copied here by hand.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Linq;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the Orden_Web table from the OrdenWebSet entity set. The inner
        /// SELECT reads 23 properties of each entity under store-column aliases, and the outer
        /// SELECT VALUE passes them, through T1, to the constructor of the Orden_Web store type.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView224()
        {
            // The capacity only sets the starting buffer size. If the appended pieces fit, the
            // builder never grows while the text is assembled; if they don't, it grows and the
            // resulting string is the same.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(2164);
            // The pieces are cut at fixed widths, even inside names ("Orden_We" followed by
            // "b.ID_..."), so only their joined text is meaningful. An edit must keep neighbouring
            // pieces joined exactly, with no added spaces or breaks. The constructor's arguments
            // are matched to the store type's properties by position, so reordering them would put
            // values into the wrong columns.
            sb.Append("\r\n    SELECT VALUE -- Constructing Orden_Web\r\n        [IPointModel.Store.Orden_Web](T1.[Orden_Web.ID_Orden_Web], T1.[Orden_Web.ID_Sucursal_Retiro], T1.[Orden_We");
            sb.Append("b.ID_Sucursal_Facturacion], T1.[Orden_Web.ID_Factura], T1.[Orden_Web.ID_Remito_F");
            sb.Append("inal], T1.[Orden_Web.Tipo_Pickup], T1.[Orden_Web.Facturado], T1.[Orden_Web.Estad");
            sb.Append("o], T1.[Orden_Web.Numero_Tracking], T1.[Orden_Web.Persona_Pickup], T1.[Orden_Web");
            sb.Append(".Observacion], T1.[Orden_Web.Automaticamente_Procesada], T1.[Orden_Web.Usr_Creac");
            sb.Append("ion], T1.[Orden_Web.Fecha_Creacion], T1.[Orden_Web.Usr_Modificacion], T1.[Orden_");
            sb.Append("Web.Fecha_Modificacion], T1.[Orden_Web.Row_Version], T1.[Orden_Web.Dato1], T1.[O");
            sb.Append("rden_Web.Dato2], T1.[Orden_Web.Dato3], T1.[Orden_Web.Dato4], T1.[Orden_Web.Dato5");
            // Each conceptual property is renamed to its store column through an alias of the form
            // [Table.Column], for example IDSucursalRetiro becomes Orden_Web.ID_Sucursal_Retiro.
            // The outer argument list reads those aliases back from T1. The constant True AS
            // _from0 column is produced for every row, but the outer SELECT VALUE never reads it.
            sb.Append("], T1.[Orden_Web.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDOrdenWeb AS [Orden_Web.ID_Orden_Web], \r\n            T.IDSucursalRetiro AS [Orden_Web.ID_Sucursal_Retiro], \r\n            T.IDSucursalFacturacion AS [Orden_Web.ID_Sucursal_Facturacion], \r\n            T.IDFactura AS [Orden_Web.ID_Factura], \r\n            T.IDRemitoFinal AS [Orden_Web.ID_Remito_Final], \r\n            T.TipoPickup AS [Orden_Web.Tipo_Pickup], \r\n            T.Facturado AS [Orden_Web.Facturado], \r\n            T.Estado AS [Orden_Web.Estado], \r\n            T.NumeroTracking AS [Orden_Web.Numero_Tracking], \r\n            T.PersonaPickup AS [Orden_Web.Persona_Pickup], \r\n            T.Observacion AS [Orden_Web.Observacion], \r\n            T.AutomaticamenteProcesada AS [Orden_Web.Automaticamente_Procesada], \r\n            T.UsrCreacion AS [Orden_Web.Usr_Creacion], \r\n            T.FechaCreacion AS [Orden_Web.Fecha_Creacion], \r\n            T.UsrModificacion AS [Orden_Web.Usr_Modificacion], \r\n            T.FechaModificacion AS [Orden_Web.Fecha_Modificacion], \r\n            T.RowVersion AS [Orden_Web.Row_Version], \r\n            T.Dato1 AS [Orden_Web.Dato1], \r\n            T.Dato2 AS [Orden_Web.Dato2], \r\n            T.Dato3 AS [Orden_Web.Dato3], \r\n            T.Dato4 AS [Orden_Web.Dato4], \r\n            T.Dato5 AS [Orden_Web.Dato5], \r\n            T.Dato6 AS [Orden_Web.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.OrdenWebSet AS T\r\n    ) AS T1");
            // The key names the store extent as container plus entity set. It must match the store
            // model's names exactly for this query to be tied to the Orden_Web table.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Orden_Web", sb.ToString());
        }
        
        /// <summary>
        /// Same shape as GetView224, for the Orden_Web_Linea table. It maps 22 properties of
        /// OrdenWebLineaSet to their columns, including IDOrdenWeb, which carries each line's order
        /// id into ID_Orden_Web.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView225()
        {
            // Sized for this query's longer text. A value that is too small only makes the builder
            // reallocate; it never changes the returned string.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(2339);
            // As in GetView224, the pieces break inside identifiers ("ID_" followed by
            // "Orden_Web"). The text is only valid once every append has been joined in sequence.
            sb.Append("\r\n    SELECT VALUE -- Constructing Orden_Web_Linea\r\n        [IPointModel.Store.Orden_Web_Linea](T1.[Orden_Web_Linea.ID_Orden_Web_Linea], T1.[Orden_Web_Linea.ID_");
            sb.Append("Orden_Web], T1.[Orden_Web_Linea.ID_SKU_Empresa], T1.[Orden_Web_Linea.ID_Sucursal");
            sb.Append("_Origen], T1.[Orden_Web_Linea.ID_Remito], T1.[Orden_Web_Linea.Cantidad], T1.[Ord");
            sb.Append("en_Web_Linea.Distancia_Pickup], T1.[Orden_Web_Linea.Reservado], T1.[Orden_Web_Li");
            sb.Append("nea.Requiere_Atencion], T1.[Orden_Web_Linea.Alertado], T1.[Orden_Web_Linea.Orden");
            sb.Append("_Linea_Comentario], T1.[Orden_Web_Linea.Usr_Creacion], T1.[Orden_Web_Linea.Fecha");
            sb.Append("_Creacion], T1.[Orden_Web_Linea.Usr_Modificacion], T1.[Orden_Web_Linea.Fecha_Mod");
            sb.Append("ificacion], T1.[Orden_Web_Linea.Row_Version], T1.[Orden_Web_Linea.Dato1], T1.[Or");
            sb.Append("den_Web_Linea.Dato2], T1.[Orden_Web_Linea.Dato3], T1.[Orden_Web_Linea.Dato4], T1");
            // Property and column names differ mainly by underscores (IDSKUEmpresa becomes
            // ID_SKU_Empresa). A renamed property or column must therefore be changed both in the
            // inner alias and in the outer argument list, since the two refer to each other only
            // through the bracketed alias text.
            sb.Append(".[Orden_Web_Linea.Dato5], T1.[Orden_Web_Linea.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDOrdenWebLinea AS [Orden_Web_Linea.ID_Orden_Web_Linea], \r\n            T.IDOrdenWeb AS [Orden_Web_Linea.ID_Orden_Web], \r\n            T.IDSKUEmpresa AS [Orden_Web_Linea.ID_SKU_Empresa], \r\n            T.IDSucursalOrigen AS [Orden_Web_Linea.ID_Sucursal_Origen], \r\n            T.IDRemito AS [Orden_Web_Linea.ID_Remito], \r\n            T.Cantidad AS [Orden_Web_Linea.Cantidad], \r\n            T.DistanciaPickup AS [Orden_Web_Linea.Distancia_Pickup], \r\n            T.Reservado AS [Orden_Web_Linea.Reservado], \r\n            T.RequiereAtencion AS [Orden_Web_Linea.Requiere_Atencion], \r\n            T.Alertado AS [Orden_Web_Linea.Alertado], \r\n            T.OrdenLineaComentario AS [Orden_Web_Linea.Orden_Linea_Comentario], \r\n            T.UsrCreacion AS [Orden_Web_Linea.Usr_Creacion], \r\n            T.FechaCreacion AS [Orden_Web_Linea.Fecha_Creacion], \r\n            T.UsrModificacion AS [Orden_Web_Linea.Usr_Modificacion], \r\n            T.FechaModificacion AS [Orden_Web_Linea.Fecha_Modificacion], \r\n            T.RowVersion AS [Orden_Web_Linea.Row_Version], \r\n            T.Dato1 AS [Orden_Web_Linea.Dato1], \r\n            T.Dato2 AS [Orden_Web_Linea.Dato2], \r\n            T.Dato3 AS [Orden_Web_Linea.Dato3], \r\n            T.Dato4 AS [Orden_Web_Linea.Dato4], \r\n            T.Dato5 AS [Orden_Web_Linea.Dato5], \r\n            T.Dato6 AS [Orden_Web_Linea.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.OrdenWebLineaSet AS T\r\n    ) AS T1");
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Orden_Web_Linea", sb.ToString());
        }
        
        /// <summary>
        /// From here on, each view builds a two-column link table from an association set. Every
        /// row of Encuesta_Producto is one relationship instance, and Key(T.Encuesta).IDEncuesta
        /// reads the key of that end. For example, a link between an Encuesta with IDEncuesta 5 and
        /// a Producto with IDProducto 9 becomes the row (ID_Encuesta 5, ID_Producto 9). The query
        /// is short enough to be returned as one literal, without a builder.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView226()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Encuesta_Producto", "\r\n    SELECT VALUE -- Constructing Encuesta_Producto\r\n        [IPointModel.Store.Encuesta_Producto](T1.[Encuesta_Producto.ID_Encuesta], T1.[Encuesta_Producto.ID_Producto])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Encuesta).IDEncuesta AS [Encuesta_Producto.ID_Encuesta], \r\n            Key(T.Producto).IDProducto AS [Encuesta_Producto.ID_Producto], \r\n            True AS _from0\r\n        FROM IPointEntities.Encuesta_Producto AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Encuesta_Suc_Dest lists ID_Sucursal before ID_Encuesta, the reverse of GetView226's
        /// survey-first order. Argument order follows each store type's own property order, so
        /// copying a neighbouring view's layout can swap the two columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView227()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Encuesta_Suc_Dest", "\r\n    SELECT VALUE -- Constructing Encuesta_Suc_Dest\r\n        [IPointModel.Store.Encuesta_Suc_Dest](T1.[Encuesta_Suc_Dest.ID_Sucursal], T1.[Encuesta_Suc_Dest.ID_Encuesta])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Sucursal).IDSucursal AS [Encuesta_Suc_Dest.ID_Sucursal], \r\n            Key(T.Encuesta).IDEncuesta AS [Encuesta_Suc_Dest.ID_Encuesta], \r\n            True AS _from0\r\n        FROM IPointEntities.Encuesta_Suc_Dest AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Pairs each Usuario end, by IDUsuario, with an Encuesta end. The user column comes first,
        /// following the Encuesta_Usr_Dest store type.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView228()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Encuesta_Usr_Dest", "\r\n    SELECT VALUE -- Constructing Encuesta_Usr_Dest\r\n        [IPointModel.Store.Encuesta_Usr_Dest](T1.[Encuesta_Usr_Dest.ID_Usuario], T1.[Encuesta_Usr_Dest.ID_Encuesta])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Usuario).IDUsuario AS [Encuesta_Usr_Dest.ID_Usuario], \r\n            Key(T.Encuesta).IDEncuesta AS [Encuesta_Usr_Dest.ID_Encuesta], \r\n            True AS _from0\r\n        FROM IPointEntities.Encuesta_Usr_Dest AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// The identifiers inside Key(...) are association end names, not table or column names.
        /// Here they happen to look like type names (Estructura_Unidad_Gestion, Valor_Categoria),
        /// and they must match the ends as declared in the conceptual model.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView229()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Estructura_Gestion_Valor", "\r\n    SELECT VALUE -- Constructing Estructura_Gestion_Valor\r\n        [IPointModel.Store.Estructura_Gestion_Valor](T1.[Estructura_Gestion_Valor.ID_Estructura_Unidad_Gestion], T1.[Estructura_Gestion_Valor.ID_Valor_Categoria])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Estructura_Unidad_Gestion).IDEstructuraUnidadGestion AS [Estructura_Gestion_Valor.ID_Estructura_Unidad_Gestion], \r\n            Key(T.Valor_Categoria).IDValorCategoria AS [Estructura_Gestion_Valor.ID_Valor_Categoria], \r\n            True AS _from0\r\n        FROM IPointEntities.Estructura_Gestion_Valor AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds Factura_Linea_UF rows from the Unidad_Fisica and Factura_Linea ends. The
        /// Unidad_Fisica key is the first constructor argument.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView230()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Factura_Linea_UF", "\r\n    SELECT VALUE -- Constructing Factura_Linea_UF\r\n        [IPointModel.Store.Factura_Linea_UF](T1.[Factura_Linea_UF.ID_Unidad_Fisica], T1.[Factura_Linea_UF.ID_Factura_Linea])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Unidad_Fisica).IDUnidadFisica AS [Factura_Linea_UF.ID_Unidad_Fisica], \r\n            Key(T.Factura_Linea).IDFacturaLinea AS [Factura_Linea_UF.ID_Factura_Linea], \r\n            True AS _from0\r\n        FROM IPointEntities.Factura_Linea_UF AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// The Grupo_Sucursales end's key property is IDGrupoSucursales, which is stored as
        /// ID_Grupo_Sucursales. The Sucursal key comes first.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView231()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Grupo_Sucursales_Sucursal", "\r\n    SELECT VALUE -- Constructing Grupo_Sucursales_Sucursal\r\n        [IPointModel.Store.Grupo_Sucursales_Sucursal](T1.[Grupo_Sucursales_Sucursal.ID_Sucursal], T1.[Grupo_Sucursales_Sucursal.ID_Grupo_Sucursales])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Sucursal).IDSucursal AS [Grupo_Sucursales_Sucursal.ID_Sucursal], \r\n            Key(T.Grupo_Sucursales).IDGrupoSucursales AS [Grupo_Sucursales_Sucursal.ID_Grupo_Sucursales], \r\n            True AS _from0\r\n        FROM IPointEntities.Grupo_Sucursales_Sucursal AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Empresa key first, then Lista_Precio key, each read from its end of the
        /// Lista_Precio_Empresa association set.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView232()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Lista_Precio_Empresa", "\r\n    SELECT VALUE -- Constructing Lista_Precio_Empresa\r\n        [IPointModel.Store.Lista_Precio_Empresa](T1.[Lista_Precio_Empresa.ID_Empresa], T1.[Lista_Precio_Empresa.ID_Lista_Precio])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Empresa).IDEmpresa AS [Lista_Precio_Empresa.ID_Empresa], \r\n            Key(T.Lista_Precio).IDListaPrecio AS [Lista_Precio_Empresa.ID_Lista_Precio], \r\n            True AS _from0\r\n        FROM IPointEntities.Lista_Precio_Empresa AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Links Mailing to Cliente. ID_Mailing leads here, whereas GetView234 puts the Mailing key
        /// second; each view follows its own store type.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView233()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Mailing_Destinatarios", "\r\n    SELECT VALUE -- Constructing Mailing_Destinatarios\r\n        [IPointModel.Store.Mailing_Destinatarios](T1.[Mailing_Destinatarios.ID_Mailing], T1.[Mailing_Destinatarios.ID_Cliente])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Mailing).IDMailing AS [Mailing_Destinatarios.ID_Mailing], \r\n            Key(T.Cliente).IDCliente AS [Mailing_Destinatarios.ID_Cliente], \r\n            True AS _from0\r\n        FROM IPointEntities.Mailing_Destinatarios AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Mailing_Productos takes ID_Producto before ID_Mailing. This is the opposite of the
        /// Mailing_Destinatarios view just above, which is a reminder that argument order cannot be
        /// assumed from related views.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView234()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Mailing_Productos", "\r\n    SELECT VALUE -- Constructing Mailing_Productos\r\n        [IPointModel.Store.Mailing_Productos](T1.[Mailing_Productos.ID_Producto], T1.[Mailing_Productos.ID_Mailing])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Producto).IDProducto AS [Mailing_Productos.ID_Producto], \r\n            Key(T.Mailing).IDMailing AS [Mailing_Productos.ID_Mailing], \r\n            True AS _from0\r\n        FROM IPointEntities.Mailing_Productos AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// The end Orden_Entrega_Parcial_SKU exposes key IDOrdenEntregaParcialSKU, which goes to
        /// column ID_Orden_Entrega_Parcial_SKU. Its Unidad_Fisica end uses the same key as in
        /// GetView230.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView235()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Orden_Entrega_Parcial_UF", "\r\n    SELECT VALUE -- Constructing Orden_Entrega_Parcial_UF\r\n        [IPointModel.Store.Orden_Entrega_Parcial_UF](T1.[Orden_Entrega_Parcial_UF.ID_Orden_Entrega_Parcial_SKU], T1.[Orden_Entrega_Parcial_UF.ID_Unidad_Fisica])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Orden_Entrega_Parcial_SKU).IDOrdenEntregaParcialSKU AS [Orden_Entrega_Parcial_UF.ID_Orden_Entrega_Parcial_SKU], \r\n            Key(T.Unidad_Fisica).IDUnidadFisica AS [Orden_Entrega_Parcial_UF.ID_Unidad_Fisica], \r\n            True AS _from0\r\n        FROM IPointEntities.Orden_Entrega_Parcial_UF AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Plan_Pagos end here, spelled with an underscore. GetView250 reaches the same key
        /// IDPlanPagos through an end spelled PlanPagos, because each association names its own
        /// ends.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView236()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Plan_Pagos_Sucursal", "\r\n    SELECT VALUE -- Constructing Plan_Pagos_Sucursal\r\n        [IPointModel.Store.Plan_Pagos_Sucursal](T1.[Plan_Pagos_Sucursal.ID_Sucursal], T1.[Plan_Pagos_Sucursal.ID_Plan_Pagos])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Sucursal).IDSucursal AS [Plan_Pagos_Sucursal.ID_Sucursal], \r\n            Key(T.Plan_Pagos).IDPlanPagos AS [Plan_Pagos_Sucursal.ID_Plan_Pagos], \r\n            True AS _from0\r\n        FROM IPointEntities.Plan_Pagos_Sucursal AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Pairs Producto_Empresa keys with Propiedad_Producto keys. GetView240 links the same
        /// property key to SKU_Empresa instead, through a separate association set.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView237()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Producto_Empresa_Propiedades", "\r\n    SELECT VALUE -- Constructing Producto_Empresa_Propiedades\r\n        [IPointModel.Store.Producto_Empresa_Propiedades](T1.[Producto_Empresa_Propiedades.ID_Producto_Empresa], T1.[Producto_Empresa_Propiedades.ID_Propiedad_Producto])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Producto_Empresa).IDProductoEmpresa AS [Producto_Empresa_Propiedades.ID_Producto_Empresa], \r\n            Key(T.Propiedad_Producto).IDPropiedadProducto AS [Producto_Empresa_Propiedades.ID_Propiedad_Producto], \r\n            True AS _from0\r\n        FROM IPointEntities.Producto_Empresa_Propiedades AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Uses the Valor_Categoria end, as GetView229 and GetView242 do, but reads from its own
        /// association set. A given category value therefore appears in this table only for links
        /// made through Producto_Valores_Asignados.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView238()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Producto_Valores_Asignados", "\r\n    SELECT VALUE -- Constructing Producto_Valores_Asignados\r\n        [IPointModel.Store.Producto_Valores_Asignados](T1.[Producto_Valores_Asignados.ID_Producto], T1.[Producto_Valores_Asignados.ID_Valor_Categoria])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Producto).IDProducto AS [Producto_Valores_Asignados.ID_Producto], \r\n            Key(T.Valor_Categoria).IDValorCategoria AS [Producto_Valores_Asignados.ID_Valor_Categoria], \r\n            True AS _from0\r\n        FROM IPointEntities.Producto_Valores_Asignados AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// One row per Rol–Funcion link. Rol key first, then Funcion key.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView239()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Rol_Funcion", "\r\n    SELECT VALUE -- Constructing Rol_Funcion\r\n        [IPointModel.Store.Rol_Funcion](T1.[Rol_Funcion.ID_Rol], T1.[Rol_Funcion.ID_Funcion])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Rol).IDRol AS [Rol_Funcion.ID_Rol], \r\n            Key(T.Funcion).IDFuncion AS [Rol_Funcion.ID_Funcion], \r\n            True AS _from0\r\n        FROM IPointEntities.Rol_Funcion AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// The Propiedad_Producto key comes before the SKU_Empresa key here, while GetView237 puts
        /// its Producto_Empresa key first.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView240()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.SKU_Empresa_Propiedades", "\r\n    SELECT VALUE -- Constructing SKU_Empresa_Propiedades\r\n        [IPointModel.Store.SKU_Empresa_Propiedades](T1.[SKU_Empresa_Propiedades.ID_Propiedad_Producto], T1.[SKU_Empresa_Propiedades.ID_SKU_Empresa])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Propiedad_Producto).IDPropiedadProducto AS [SKU_Empresa_Propiedades.ID_Propiedad_Producto], \r\n            Key(T.SKU_Empresa).IDSKUEmpresa AS [SKU_Empresa_Propiedades.ID_SKU_Empresa], \r\n            True AS _from0\r\n        FROM IPointEntities.SKU_Empresa_Propiedades AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Pairs the SKU end's key IDSKU with the Imagen end's key IDImagen.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView241()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.SKU_Imagen", "\r\n    SELECT VALUE -- Constructing SKU_Imagen\r\n        [IPointModel.Store.SKU_Imagen](T1.[SKU_Imagen.ID_SKU], T1.[SKU_Imagen.ID_Imagen])\r\n    FROM (\r\n        SELECT \r\n            Key(T.SKU).IDSKU AS [SKU_Imagen.ID_SKU], \r\n            Key(T.Imagen).IDImagen AS [SKU_Imagen.ID_Imagen], \r\n            True AS _from0\r\n        FROM IPointEntities.SKU_Imagen AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Category column first and SKU second, the reverse of SKU_Imagen's SKU-first order.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView242()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.SKU_Valores_Asignados", "\r\n    SELECT VALUE -- Constructing SKU_Valores_Asignados\r\n        [IPointModel.Store.SKU_Valores_Asignados](T1.[SKU_Valores_Asignados.ID_Valor_Categoria], T1.[SKU_Valores_Asignados.ID_SKU])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Valor_Categoria).IDValorCategoria AS [SKU_Valores_Asignados.ID_Valor_Categoria], \r\n            Key(T.SKU).IDSKU AS [SKU_Valores_Asignados.ID_SKU], \r\n            True AS _from0\r\n        FROM IPointEntities.SKU_Valores_Asignados AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// The Talleria_Producto end's key property is IDTalleria, not a name built from the end,
        /// and it is stored as ID_Talleria. Talle comes first.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView243()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Talleria_Producto_Talle", "\r\n    SELECT VALUE -- Constructing Talleria_Producto_Talle\r\n        [IPointModel.Store.Talleria_Producto_Talle](T1.[Talleria_Producto_Talle.ID_Talle], T1.[Talleria_Producto_Talle.ID_Talleria])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Talle).IDTalle AS [Talleria_Producto_Talle.ID_Talle], \r\n            Key(T.Talleria_Producto).IDTalleria AS [Talleria_Producto_Talle.ID_Talleria], \r\n            True AS _from0\r\n        FROM IPointEntities.Talleria_Producto_Talle AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Tipo_Medio_Pago key first, Sucursal key second, matching the Tipo_Medio_Pago_Sucursal
        /// store type.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView244()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Medio_Pago_Sucursal", "\r\n    SELECT VALUE -- Constructing Tipo_Medio_Pago_Sucursal\r\n        [IPointModel.Store.Tipo_Medio_Pago_Sucursal](T1.[Tipo_Medio_Pago_Sucursal.ID_Tipo_Medio_Pago], T1.[Tipo_Medio_Pago_Sucursal.ID_Sucursal])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Tipo_Medio_Pago).IDTipoMedioPago AS [Tipo_Medio_Pago_Sucursal.ID_Tipo_Medio_Pago], \r\n            Key(T.Sucursal).IDSucursal AS [Tipo_Medio_Pago_Sucursal.ID_Sucursal], \r\n            True AS _from0\r\n        FROM IPointEntities.Tipo_Medio_Pago_Sucursal AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Both ends are Sucursal entities, told apart only by their end names Sucursal and
        /// Sucursal1. Sucursal feeds ID_Sucursal_Origen and Sucursal1 feeds ID_Sucursal_Autorizada.
        /// For example, a link with IDSucursal 3 on the Sucursal end and 7 on Sucursal1 becomes
        /// (origin 3, authorized 7); swapping the end names would reverse the direction.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView245()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Vale_Sucursal_Autorizada", "\r\n    SELECT VALUE -- Constructing Vale_Sucursal_Autorizada\r\n        [IPointModel.Store.Vale_Sucursal_Autorizada](T1.[Vale_Sucursal_Autorizada.ID_Sucursal_Origen], T1.[Vale_Sucursal_Autorizada.ID_Sucursal_Autorizada])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Sucursal).IDSucursal AS [Vale_Sucursal_Autorizada.ID_Sucursal_Origen], \r\n            Key(T.Sucursal1).IDSucursal AS [Vale_Sucursal_Autorizada.ID_Sucursal_Autorizada], \r\n            True AS _from0\r\n        FROM IPointEntities.Vale_Sucursal_Autorizada AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// The Cliente_Retail end's key is IDCliente, stored as ID_Cliente, alongside the Direccion
        /// key.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView246()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Cliente_Retail_Direccion", "\r\n    SELECT VALUE -- Constructing Cliente_Retail_Direccion\r\n        [IPointModel.Store.Cliente_Retail_Direccion](T1.[Cliente_Retail_Direccion.ID_Cliente], T1.[Cliente_Retail_Direccion.ID_Direccion])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Cliente_Retail).IDCliente AS [Cliente_Retail_Direccion.ID_Cliente], \r\n            Key(T.Direccion).IDDireccion AS [Cliente_Retail_Direccion.ID_Direccion], \r\n            True AS _from0\r\n        FROM IPointEntities.Cliente_Retail_Direccion AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// The Empleado end's key property is IDCliente, so the employee id lands in column
        /// ID_Cliente, after the Area key.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView247()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Empleado_Area", "\r\n    SELECT VALUE -- Constructing Empleado_Area\r\n        [IPointModel.Store.Empleado_Area](T1.[Empleado_Area.ID_Area], T1.[Empleado_Area.ID_Cliente])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Area).IDArea AS [Empleado_Area.ID_Area], \r\n            Key(T.Empleado).IDCliente AS [Empleado_Area.ID_Cliente], \r\n            True AS _from0\r\n        FROM IPointEntities.Empleado_Area AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Here column names do not follow key names. The Surtido key IDSurtido is stored in
        /// ID_Ship_Code, and the Pedido key IDDocumento in ID_Pedido; this view is what ties each
        /// key to its column.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView248()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Surtido_Pedido", "\r\n    SELECT VALUE -- Constructing Surtido_Pedido\r\n        [IPointModel.Store.Surtido_Pedido](T1.[Surtido_Pedido.ID_Ship_Code], T1.[Surtido_Pedido.ID_Pedido])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Surtido).IDSurtido AS [Surtido_Pedido.ID_Ship_Code], \r\n            Key(T.Pedido).IDDocumento AS [Surtido_Pedido.ID_Pedido], \r\n            True AS _from0\r\n        FROM IPointEntities.Surtido_Pedido AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// The end is named PromocionFinanciera without an underscore, while the column is
        /// ID_Promocion_Financiera. Both spellings must stay as written.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView249()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Promocion_Financiera_Sucursal", "\r\n    SELECT VALUE -- Constructing Promocion_Financiera_Sucursal\r\n        [IPointModel.Store.Promocion_Financiera_Sucursal](T1.[Promocion_Financiera_Sucursal.ID_Promocion_Financiera], T1.[Promocion_Financiera_Sucursal.ID_Sucursal])\r\n    FROM (\r\n        SELECT \r\n            Key(T.PromocionFinanciera).IDPromocionFinanciera AS [Promocion_Financiera_Sucursal.ID_Promocion_Financiera], \r\n            Key(T.Sucursal).IDSucursal AS [Promocion_Financiera_Sucursal.ID_Sucursal], \r\n            True AS _from0\r\n        FROM IPointEntities.Promocion_Financiera_Sucursal AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Links Promocion_En_Grupo to PlanPagos through their keys, Promocion_En_Grupo key first.
        /// The end name PlanPagos must match this association's declaration, even though GetView236
        /// spells its end Plan_Pagos.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView250()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Promocion_En_Grupo_Plan_Pago_Deshabilita", "\r\n    SELECT VALUE -- Constructing Promocion_En_Grupo_Plan_Pago_Deshabilita\r\n        [IPointModel.Store.Promocion_En_Grupo_Plan_Pago_Deshabilita](T1.[Promocion_En_Grupo_Plan_Pago_Deshabilita.ID_Promocion_En_Grupo], T1.[Promocion_En_Grupo_Plan_Pago_Deshabilita.ID_Plan_Pagos])\r\n    FROM (\r\n        SELECT \r\n            Key(T.Promocion_En_Grupo).IDPromocionEnGrupo AS [Promocion_En_Grupo_Plan_Pago_Deshabilita.ID_Promocion_En_Grupo], \r\n            Key(T.PlanPagos).IDPlanPagos AS [Promocion_En_Grupo_Plan_Pago_Deshabilita.ID_Plan_Pagos], \r\n            True AS _from0\r\n        FROM IPointEntities.Promocion_En_Grupo_Plan_Pago_Deshabilita AS T\r\n    ) AS T1");
        }
    }
}
