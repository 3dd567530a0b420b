/*
 * Gives Entity Framework ready-made mapping views. Each private method pairs an entity set name
 * from the IPointEntities container with Entity SQL text that builds that set's entities from one
 * table of IPointModelStoreContainer. The methods share no state and take no input, so the order
 * of calls does not matter and each call returns the same pair. Every query has the same shape: an
 * inner SELECT renames each store column to an alias that starts with the entity name, and an
 * outer SELECT VALUE passes those aliases by position to the entity type's constructor. No query
 * filters or joins, so each table row becomes one entity.
 */
namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Генерация представления для "IPointEntities.LiquidacionSKUSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView325()
        {
            // Builds LiquidacionSKUSet from Liquidacion_SKU with 15 arguments. The inner query
            // renames T.ID_Liquidacion_SKU to LiquidacionSKU_IDLiquidacionSKU, and the outer
            // constructor reads that alias as its first argument. Entity SQL type constructors
            // bind arguments by position, not by name, so the list must follow the property order
            // of IPointModel.LiquidacionSKU. If two same-typed arguments such as Dato1 and Dato2
            // were swapped, each value would land in the other's property. A store column that is
            // selected but never passed to the constructor is not read.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.LiquidacionSKUSet", @"
    SELECT VALUE -- Constructing LiquidacionSKUSet
        [IPointModel.LiquidacionSKU](T1.LiquidacionSKU_IDLiquidacionSKU, T1.LiquidacionSKU_Precio, T1.LiquidacionSKU_IDLiquidacionProducto, T1.LiquidacionSKU_IDSKUEmpresa, T1.LiquidacionSKU_UsrCreacion, T1.LiquidacionSKU_FechaCreacion, T1.LiquidacionSKU_UsrModificacion, T1.LiquidacionSKU_FechaModificacion, T1.LiquidacionSKU_Dato1, T1.LiquidacionSKU_Dato2, T1.LiquidacionSKU_Dato3, T1.LiquidacionSKU_Dato4, T1.LiquidacionSKU_Dato5, T1.LiquidacionSKU_Dato6, T1.LiquidacionSKU_RowVersion)
    FROM (
        SELECT 
            T.ID_Liquidacion_SKU AS LiquidacionSKU_IDLiquidacionSKU, 
            T.Precio AS LiquidacionSKU_Precio, 
            T.ID_Liquidacion_Producto AS LiquidacionSKU_IDLiquidacionProducto, 
            T.ID_SKU_Empresa AS LiquidacionSKU_IDSKUEmpresa, 
            T.Usr_Creacion AS LiquidacionSKU_UsrCreacion, 
            T.Fecha_Creacion AS LiquidacionSKU_FechaCreacion, 
            T.Usr_Modificacion AS LiquidacionSKU_UsrModificacion, 
            T.Fecha_Modificacion AS LiquidacionSKU_FechaModificacion, 
            T.Dato1 AS LiquidacionSKU_Dato1, 
            T.Dato2 AS LiquidacionSKU_Dato2, 
            T.Dato3 AS LiquidacionSKU_Dato3, 
            T.Dato4 AS LiquidacionSKU_Dato4, 
            T.Dato5 AS LiquidacionSKU_Dato5, 
            T.Dato6 AS LiquidacionSKU_Dato6, 
            T.Row_Version AS LiquidacionSKU_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Liquidacion_SKU AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.ListaPrecioSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView326()
        {
            // Unlike the other methods, this one builds its query in a StringBuilder before
            // returning it. 2394 is only the initial character capacity. If the appended text is
            // longer, the builder grows on its own, so the number affects allocation but never the
            // resulting string.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2394);
            // A single Append of one verbatim literal, so ToString returns exactly this text. The
            // leading newline, the indentation and the "-- Constructing" line comment do not
            // change the Entity SQL meaning. With 27 arguments, ListaPrecio is the widest view
            // here. Property names do not follow mechanically from column names: Estado becomes
            // ListaPrecio_tEstado, and ID_Lista_Precio_Base becomes ListaPrecio_IDListaBase. A new
            // column's alias should therefore be taken from the model's property name, not built
            // from the column name. Borrado, ACTIVE_FOR_REPLICATION and Activa follow Row_Version,
            // matching their place in the constructor list.
            builder.Append(@"
    SELECT VALUE -- Constructing ListaPrecioSet
        [IPointModel.ListaPrecio](T1.ListaPrecio_IDListaPrecio, T1.ListaPrecio_Nombre, T1.ListaPrecio_Descripcion, T1.ListaPrecio_IDEmpresa, T1.ListaPrecio_tEstado, T1.ListaPrecio_tTipoLista, T1.ListaPrecio_tTipoPrecios, T1.ListaPrecio_tTipoRedondeo, T1.ListaPrecio_ColorFuente, T1.ListaPrecio_ColorFondo, T1.ListaPrecio_IDListaBase, T1.ListaPrecio_IDMoneda, T1.ListaPrecio_IDTemporada, T1.ListaPrecio_UsrCreacion, T1.ListaPrecio_FechaCreacion, T1.ListaPrecio_UsrModificacion, T1.ListaPrecio_FechaModificacion, T1.ListaPrecio_Dato1, T1.ListaPrecio_Dato2, T1.ListaPrecio_Dato3, T1.ListaPrecio_Dato4, T1.ListaPrecio_Dato5, T1.ListaPrecio_Dato6, T1.ListaPrecio_RowVersion, T1.ListaPrecio_Borrado, T1.ListaPrecio_ActiveForReplication, T1.ListaPrecio_Activa)
    FROM (
        SELECT 
            T.ID_Lista_Precio AS ListaPrecio_IDListaPrecio, 
            T.Nombre AS ListaPrecio_Nombre, 
            T.Descripcion AS ListaPrecio_Descripcion, 
            T.ID_Empresa AS ListaPrecio_IDEmpresa, 
            T.Estado AS ListaPrecio_tEstado, 
            T.Tipo_Lista AS ListaPrecio_tTipoLista, 
            T.Tipo_Precios AS ListaPrecio_tTipoPrecios, 
            T.Tipo_Redondeo AS ListaPrecio_tTipoRedondeo, 
            T.Color_Fuente AS ListaPrecio_ColorFuente, 
            T.Color_Fondo AS ListaPrecio_ColorFondo, 
            T.ID_Lista_Precio_Base AS ListaPrecio_IDListaBase, 
            T.ID_Moneda AS ListaPrecio_IDMoneda, 
            T.ID_Temporada AS ListaPrecio_IDTemporada, 
            T.Usr_Creacion AS ListaPrecio_UsrCreacion, 
            T.Fecha_Creacion AS ListaPrecio_FechaCreacion, 
            T.Usr_Modificacion AS ListaPrecio_UsrModificacion, 
            T.Fecha_Modificacion AS ListaPrecio_FechaModificacion, 
            T.Dato1 AS ListaPrecio_Dato1, 
            T.Dato2 AS ListaPrecio_Dato2, 
            T.Dato3 AS ListaPrecio_Dato3, 
            T.Dato4 AS ListaPrecio_Dato4, 
            T.Dato5 AS ListaPrecio_Dato5, 
            T.Dato6 AS ListaPrecio_Dato6, 
            T.Row_Version AS ListaPrecio_RowVersion, 
            T.Borrado AS ListaPrecio_Borrado, 
            T.ACTIVE_FOR_REPLICATION AS ListaPrecio_ActiveForReplication, 
            T.Activa AS ListaPrecio_Activa, 
            True AS _from0
        FROM IPointModelStoreContainer.Lista_Precio AS T
    ) AS T1");
            // The key uses the same container-qualified form as the other methods,
            // "IPointEntities.ListaPrecioSet", while the query itself refers to the table through
            // the store container name. Both names must match their containers exactly, because
            // the key tells which set this view belongs to.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ListaPrecioSet", builder.ToString());
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.ListaPrecioBaseSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView327()
        {
            // Builds ListaPrecioBaseSet from Lista_Precio_Base with 13 arguments. The column
            // ID_Lista_Precio_Base is aliased here to ListaPrecioBase_IDListaPrecioBase, while the
            // ListaPrecio view renames a column of the same name to ListaPrecio_IDListaBase.
            // Aliases are local to each query, so one store column name can feed differently named
            // properties in different entity types, and editing one view never affects another.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ListaPrecioBaseSet", @"
    SELECT VALUE -- Constructing ListaPrecioBaseSet
        [IPointModel.ListaPrecioBase](T1.ListaPrecioBase_IDListaPrecioBase, T1.ListaPrecioBase_IDListaPrecio, T1.ListaPrecioBase_UsrCreacion, T1.ListaPrecioBase_FechaCreacion, T1.ListaPrecioBase_UsrModificacion, T1.ListaPrecioBase_FechaModificacion, T1.ListaPrecioBase_Dato1, T1.ListaPrecioBase_Dato2, T1.ListaPrecioBase_Dato3, T1.ListaPrecioBase_Dato4, T1.ListaPrecioBase_Dato5, T1.ListaPrecioBase_Dato6, T1.ListaPrecioBase_RowVersion)
    FROM (
        SELECT 
            T.ID_Lista_Precio_Base AS ListaPrecioBase_IDListaPrecioBase, 
            T.ID_Lista_Precio AS ListaPrecioBase_IDListaPrecio, 
            T.Usr_Creacion AS ListaPrecioBase_UsrCreacion, 
            T.Fecha_Creacion AS ListaPrecioBase_FechaCreacion, 
            T.Usr_Modificacion AS ListaPrecioBase_UsrModificacion, 
            T.Fecha_Modificacion AS ListaPrecioBase_FechaModificacion, 
            T.Dato1 AS ListaPrecioBase_Dato1, 
            T.Dato2 AS ListaPrecioBase_Dato2, 
            T.Dato3 AS ListaPrecioBase_Dato3, 
            T.Dato4 AS ListaPrecioBase_Dato4, 
            T.Dato5 AS ListaPrecioBase_Dato5, 
            T.Dato6 AS ListaPrecioBase_Dato6, 
            T.Row_Version AS ListaPrecioBase_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Lista_Precio_Base AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.ListaPrecioSucursalSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView328()
        {
            // Builds ListaPrecioSucursalSet with 17 arguments, including the Vigencia_Desde and
            // Vigencia_Hasta pair. The alias for Orden_busqueda keeps the lowercase "busqueda",
            // giving ListaPrecioSucursal_Ordenbusqueda. An alias is resolved only between the
            // inner and outer SELECT of this same string. If the alias were renamed in only one
            // place, the outer reference T1.ListaPrecioSucursal_Ordenbusqueda would not resolve
            // and the view would fail to compile, so both places must change together.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ListaPrecioSucursalSet", @"
    SELECT VALUE -- Constructing ListaPrecioSucursalSet
        [IPointModel.ListaPrecioSucursal](T1.ListaPrecioSucursal_IDListaPrecioSucursal, T1.ListaPrecioSucursal_VigenciaDesde, T1.ListaPrecioSucursal_VigenciaHasta, T1.ListaPrecioSucursal_IDListaPrecio, T1.ListaPrecioSucursal_IDSucursal, T1.ListaPrecioSucursal_Ordenbusqueda, T1.ListaPrecioSucursal_UsrCreacion, T1.ListaPrecioSucursal_FechaCreacion, T1.ListaPrecioSucursal_UsrModificacion, T1.ListaPrecioSucursal_FechaModificacion, T1.ListaPrecioSucursal_Dato1, T1.ListaPrecioSucursal_Dato2, T1.ListaPrecioSucursal_Dato3, T1.ListaPrecioSucursal_Dato4, T1.ListaPrecioSucursal_Dato5, T1.ListaPrecioSucursal_Dato6, T1.ListaPrecioSucursal_RowVersion)
    FROM (
        SELECT 
            T.ID_Lista_Precio_Sucursal AS ListaPrecioSucursal_IDListaPrecioSucursal, 
            T.Vigencia_Desde AS ListaPrecioSucursal_VigenciaDesde, 
            T.Vigencia_Hasta AS ListaPrecioSucursal_VigenciaHasta, 
            T.ID_Lista_Precio AS ListaPrecioSucursal_IDListaPrecio, 
            T.ID_Sucursal AS ListaPrecioSucursal_IDSucursal, 
            T.Orden_busqueda AS ListaPrecioSucursal_Ordenbusqueda, 
            T.Usr_Creacion AS ListaPrecioSucursal_UsrCreacion, 
            T.Fecha_Creacion AS ListaPrecioSucursal_FechaCreacion, 
            T.Usr_Modificacion AS ListaPrecioSucursal_UsrModificacion, 
            T.Fecha_Modificacion AS ListaPrecioSucursal_FechaModificacion, 
            T.Dato1 AS ListaPrecioSucursal_Dato1, 
            T.Dato2 AS ListaPrecioSucursal_Dato2, 
            T.Dato3 AS ListaPrecioSucursal_Dato3, 
            T.Dato4 AS ListaPrecioSucursal_Dato4, 
            T.Dato5 AS ListaPrecioSucursal_Dato5, 
            T.Dato6 AS ListaPrecioSucursal_Dato6, 
            T.Row_Version AS ListaPrecioSucursal_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Lista_Precio_Sucursal AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.ListaPrecioUsrsAutSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView329()
        {
            // Builds ListaPrecioUsrsAutSet from Lista_Precio_Usrs_Aut with 15 arguments. Unlike
            // the other views here, it selects no identifier column of its own. Its first two
            // arguments are ID_Lista_Precio and ID_Usuario, followed by Autorizado and
            // Comentarios. The audit columns come next, in the same relative order used elsewhere:
            // Usr_Creacion, Fecha_Creacion, Usr_Modificacion, Fecha_Modificacion, Dato1 to Dato6,
            // then Row_Version.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ListaPrecioUsrsAutSet", @"
    SELECT VALUE -- Constructing ListaPrecioUsrsAutSet
        [IPointModel.ListaPrecioUsrsAut](T1.ListaPrecioUsrsAut_IDListaPrecio, T1.ListaPrecioUsrsAut_IDUsuario, T1.ListaPrecioUsrsAut_Autorizado, T1.ListaPrecioUsrsAut_Comentarios, T1.ListaPrecioUsrsAut_UsrCreacion, T1.ListaPrecioUsrsAut_FechaCreacion, T1.ListaPrecioUsrsAut_UsrModificacion, T1.ListaPrecioUsrsAut_FechaModificacion, T1.ListaPrecioUsrsAut_Dato1, T1.ListaPrecioUsrsAut_Dato2, T1.ListaPrecioUsrsAut_Dato3, T1.ListaPrecioUsrsAut_Dato4, T1.ListaPrecioUsrsAut_Dato5, T1.ListaPrecioUsrsAut_Dato6, T1.ListaPrecioUsrsAut_RowVersion)
    FROM (
        SELECT 
            T.ID_Lista_Precio AS ListaPrecioUsrsAut_IDListaPrecio, 
            T.ID_Usuario AS ListaPrecioUsrsAut_IDUsuario, 
            T.Autorizado AS ListaPrecioUsrsAut_Autorizado, 
            T.Comentarios AS ListaPrecioUsrsAut_Comentarios, 
            T.Usr_Creacion AS ListaPrecioUsrsAut_UsrCreacion, 
            T.Fecha_Creacion AS ListaPrecioUsrsAut_FechaCreacion, 
            T.Usr_Modificacion AS ListaPrecioUsrsAut_UsrModificacion, 
            T.Fecha_Modificacion AS ListaPrecioUsrsAut_FechaModificacion, 
            T.Dato1 AS ListaPrecioUsrsAut_Dato1, 
            T.Dato2 AS ListaPrecioUsrsAut_Dato2, 
            T.Dato3 AS ListaPrecioUsrsAut_Dato3, 
            T.Dato4 AS ListaPrecioUsrsAut_Dato4, 
            T.Dato5 AS ListaPrecioUsrsAut_Dato5, 
            T.Dato6 AS ListaPrecioUsrsAut_Dato6, 
            T.Row_Version AS ListaPrecioUsrsAut_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Lista_Precio_Usrs_Aut AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.LoteSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView330()
        {
            // Builds LoteSet from the Lote table with 15 arguments. Four domain columns (ID_Lote,
            // Numero, Fecha_Vencimiento, Cantidad) come before the audit block. Fecha_Vencimiento
            // and Fecha_Creacion are separate columns feeding separate arguments, so a new date
            // column must be placed by the entity's property order, not next to whichever date it
            // resembles.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.LoteSet", @"
    SELECT VALUE -- Constructing LoteSet
        [IPointModel.Lote](T1.Lote_IDLote, T1.Lote_Numero, T1.Lote_FechaVencimiento, T1.Lote_Cantidad, T1.Lote_UsrCreacion, T1.Lote_FechaCreacion, T1.Lote_UsrModificacion, T1.Lote_FechaModificacion, T1.Lote_Dato1, T1.Lote_Dato2, T1.Lote_Dato3, T1.Lote_Dato4, T1.Lote_Dato5, T1.Lote_Dato6, T1.Lote_RowVersion)
    FROM (
        SELECT 
            T.ID_Lote AS Lote_IDLote, 
            T.Numero AS Lote_Numero, 
            T.Fecha_Vencimiento AS Lote_FechaVencimiento, 
            T.Cantidad AS Lote_Cantidad, 
            T.Usr_Creacion AS Lote_UsrCreacion, 
            T.Fecha_Creacion AS Lote_FechaCreacion, 
            T.Usr_Modificacion AS Lote_UsrModificacion, 
            T.Fecha_Modificacion AS Lote_FechaModificacion, 
            T.Dato1 AS Lote_Dato1, 
            T.Dato2 AS Lote_Dato2, 
            T.Dato3 AS Lote_Dato3, 
            T.Dato4 AS Lote_Dato4, 
            T.Dato5 AS Lote_Dato5, 
            T.Dato6 AS Lote_Dato6, 
            T.Row_Version AS Lote_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Lote AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.LugarExhibicionSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView331()
        {
            // Builds LugarExhibicionSet with 15 arguments. Borrado is the last argument, placed
            // after Row_Version rather than among the domain fields. Its position is set by the
            // entity's property order, so a column added to the table must be inserted where the
            // matching property sits in that order, not at the end of its group of similar
            // columns.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.LugarExhibicionSet", @"
    SELECT VALUE -- Constructing LugarExhibicionSet
        [IPointModel.LugarExhibicion](T1.LugarExhibicion_IDLugarExhibicion, T1.LugarExhibicion_Nombre, T1.LugarExhibicion_Descripcion, T1.LugarExhibicion_UsrCreacion, T1.LugarExhibicion_FechaCreacion, T1.LugarExhibicion_UsrModificacion, T1.LugarExhibicion_FechaModificacion, T1.LugarExhibicion_Dato1, T1.LugarExhibicion_Dato2, T1.LugarExhibicion_Dato3, T1.LugarExhibicion_Dato4, T1.LugarExhibicion_Dato5, T1.LugarExhibicion_Dato6, T1.LugarExhibicion_RowVersion, T1.LugarExhibicion_Borrado)
    FROM (
        SELECT 
            T.ID_Lugar_Exhibicion AS LugarExhibicion_IDLugarExhibicion, 
            T.Nombre AS LugarExhibicion_Nombre, 
            T.Descripcion AS LugarExhibicion_Descripcion, 
            T.Usr_Creacion AS LugarExhibicion_UsrCreacion, 
            T.Fecha_Creacion AS LugarExhibicion_FechaCreacion, 
            T.Usr_Modificacion AS LugarExhibicion_UsrModificacion, 
            T.Fecha_Modificacion AS LugarExhibicion_FechaModificacion, 
            T.Dato1 AS LugarExhibicion_Dato1, 
            T.Dato2 AS LugarExhibicion_Dato2, 
            T.Dato3 AS LugarExhibicion_Dato3, 
            T.Dato4 AS LugarExhibicion_Dato4, 
            T.Dato5 AS LugarExhibicion_Dato5, 
            T.Dato6 AS LugarExhibicion_Dato6, 
            T.Row_Version AS LugarExhibicion_RowVersion, 
            T.Borrado AS LugarExhibicion_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Lugar_Exhibicion AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.MailingSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView332()
        {
            // Builds MailingSet from the Mailing table with 19 arguments. The count is eight
            // domain columns (through ID_Campana_Publicitaria and ID_Empresa), four creation and
            // modification columns, Dato1 to Dato6, and Row_Version. Fecha and Fecha_Creacion are
            // distinct columns feeding the fifth and tenth arguments. Swapping them would put the
            // mailing date into the creation date property and the creation date into the mailing
            // date property.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.MailingSet", @"
    SELECT VALUE -- Constructing MailingSet
        [IPointModel.Mailing](T1.Mailing_IDMailing, T1.Mailing_Nombre, T1.Mailing_Descripcion, T1.Mailing_DestinatariosAdicionales, T1.Mailing_Fecha, T1.Mailing_MailBody, T1.Mailing_IDCampanaPublicitaria, T1.Mailing_IDEmpresa, T1.Mailing_UsrCreacion, T1.Mailing_FechaCreacion, T1.Mailing_UsrModificacion, T1.Mailing_FechaModificacion, T1.Mailing_Dato1, T1.Mailing_Dato2, T1.Mailing_Dato3, T1.Mailing_Dato4, T1.Mailing_Dato5, T1.Mailing_Dato6, T1.Mailing_RowVersion)
    FROM (
        SELECT 
            T.ID_Mailing AS Mailing_IDMailing, 
            T.Nombre AS Mailing_Nombre, 
            T.Descripcion AS Mailing_Descripcion, 
            T.Destinatarios_Adicionales AS Mailing_DestinatariosAdicionales, 
            T.Fecha AS Mailing_Fecha, 
            T.Mail_Body AS Mailing_MailBody, 
            T.ID_Campana_Publicitaria AS Mailing_IDCampanaPublicitaria, 
            T.ID_Empresa AS Mailing_IDEmpresa, 
            T.Usr_Creacion AS Mailing_UsrCreacion, 
            T.Fecha_Creacion AS Mailing_FechaCreacion, 
            T.Usr_Modificacion AS Mailing_UsrModificacion, 
            T.Fecha_Modificacion AS Mailing_FechaModificacion, 
            T.Dato1 AS Mailing_Dato1, 
            T.Dato2 AS Mailing_Dato2, 
            T.Dato3 AS Mailing_Dato3, 
            T.Dato4 AS Mailing_Dato4, 
            T.Dato5 AS Mailing_Dato5, 
            T.Dato6 AS Mailing_Dato6, 
            T.Row_Version AS Mailing_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Mailing AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.ModificacionPrecioSKUSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView333()
        {
            // Builds ModificacionPrecioSKUSet with 11 arguments. This table has no Dato1 to Dato6
            // columns, so Fecha_Modificacion is followed directly by Row_Version. Copying the
            // audit block from a neighbouring view would add six arguments beyond the eleven this
            // view passes, so this view is edited on its own rather than by pattern. Valor_Nuevo
            // and Valor_Anterior are the third and fourth arguments, in that order.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ModificacionPrecioSKUSet", @"
    SELECT VALUE -- Constructing ModificacionPrecioSKUSet
        [IPointModel.ModificacionPrecioSKU](T1.ModificacionPrecioSKU_IDModificacionPrecioSKU, T1.ModificacionPrecioSKU_Descripcion, T1.ModificacionPrecioSKU_ValorNuevo, T1.ModificacionPrecioSKU_ValorAnterior, T1.ModificacionPrecioSKU_IDSKUEmpresa, T1.ModificacionPrecioSKU_IDListaPrecio, T1.ModificacionPrecioSKU_UsrCreacion, T1.ModificacionPrecioSKU_FechaCreacion, T1.ModificacionPrecioSKU_UsrModificacion, T1.ModificacionPrecioSKU_FechaModificacion, T1.ModificacionPrecioSKU_RowVersion)
    FROM (
        SELECT 
            T.ID_Modificacion_Precio_SKU AS ModificacionPrecioSKU_IDModificacionPrecioSKU, 
            T.Descripcion AS ModificacionPrecioSKU_Descripcion, 
            T.Valor_Nuevo AS ModificacionPrecioSKU_ValorNuevo, 
            T.Valor_Anterior AS ModificacionPrecioSKU_ValorAnterior, 
            T.ID_SKU_Empresa AS ModificacionPrecioSKU_IDSKUEmpresa, 
            T.ID_Lista_Precio AS ModificacionPrecioSKU_IDListaPrecio, 
            T.Usr_Creacion AS ModificacionPrecioSKU_UsrCreacion, 
            T.Fecha_Creacion AS ModificacionPrecioSKU_FechaCreacion, 
            T.Usr_Modificacion AS ModificacionPrecioSKU_UsrModificacion, 
            T.Fecha_Modificacion AS ModificacionPrecioSKU_FechaModificacion, 
            T.Row_Version AS ModificacionPrecioSKU_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Modificacion_Precio_SKU AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.MonedaSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView334()
        {
            // Builds MonedaSet with 17 arguments: five domain columns, the audit block,
            // Row_Version and Borrado. The store column Tipo_Redondeo is also read by the
            // ListaPrecio view. Here it becomes Moneda_tTipoRedondeo and there
            // ListaPrecio_tTipoRedondeo, because each view prefixes aliases with its own entity
            // name. The two views stay independent even though the column names match.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.MonedaSet", @"
    SELECT VALUE -- Constructing MonedaSet
        [IPointModel.Moneda](T1.Moneda_IDMoneda, T1.Moneda_Nombre, T1.Moneda_Simbolo, T1.Moneda_Codigo, T1.Moneda_tTipoRedondeo, T1.Moneda_UsrCreacion, T1.Moneda_FechaCreacion, T1.Moneda_UsrModificacion, T1.Moneda_FechaModificacion, T1.Moneda_Dato1, T1.Moneda_Dato2, T1.Moneda_Dato3, T1.Moneda_Dato4, T1.Moneda_Dato5, T1.Moneda_Dato6, T1.Moneda_RowVersion, T1.Moneda_Borrado)
    FROM (
        SELECT 
            T.ID_Moneda AS Moneda_IDMoneda, 
            T.Nombre AS Moneda_Nombre, 
            T.Simbolo AS Moneda_Simbolo, 
            T.Codigo AS Moneda_Codigo, 
            T.Tipo_Redondeo AS Moneda_tTipoRedondeo, 
            T.Usr_Creacion AS Moneda_UsrCreacion, 
            T.Fecha_Creacion AS Moneda_FechaCreacion, 
            T.Usr_Modificacion AS Moneda_UsrModificacion, 
            T.Fecha_Modificacion AS Moneda_FechaModificacion, 
            T.Dato1 AS Moneda_Dato1, 
            T.Dato2 AS Moneda_Dato2, 
            T.Dato3 AS Moneda_Dato3, 
            T.Dato4 AS Moneda_Dato4, 
            T.Dato5 AS Moneda_Dato5, 
            T.Dato6 AS Moneda_Dato6, 
            T.Row_Version AS Moneda_RowVersion, 
            T.Borrado AS Moneda_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Moneda AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.MonedaCotizacionSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView335()
        {
            // Builds MonedaCotizacionSet from Moneda_Cotizacion with 17 arguments: six domain
            // columns, the audit block and Row_Version. Compra and Venta keep their column names
            // and come third and fourth, before the ID_Moneda and ID_Sucursal foreign key columns.
            // Since both are likely the same numeric type, a swapped order would quietly exchange
            // the buy and sell values.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.MonedaCotizacionSet", @"
    SELECT VALUE -- Constructing MonedaCotizacionSet
        [IPointModel.MonedaCotizacion](T1.MonedaCotizacion_IDMonedaCotizacion, T1.MonedaCotizacion_Fecha, T1.MonedaCotizacion_Compra, T1.MonedaCotizacion_Venta, T1.MonedaCotizacion_IDMoneda, T1.MonedaCotizacion_IDSucursal, T1.MonedaCotizacion_UsrCreacion, T1.MonedaCotizacion_FechaCreacion, T1.MonedaCotizacion_UsrModificacion, T1.MonedaCotizacion_FechaModificacion, T1.MonedaCotizacion_Dato1, T1.MonedaCotizacion_Dato2, T1.MonedaCotizacion_Dato3, T1.MonedaCotizacion_Dato4, T1.MonedaCotizacion_Dato5, T1.MonedaCotizacion_Dato6, T1.MonedaCotizacion_RowVersion)
    FROM (
        SELECT 
            T.ID_Moneda_Cotizacion AS MonedaCotizacion_IDMonedaCotizacion, 
            T.Fecha AS MonedaCotizacion_Fecha, 
            T.Compra AS MonedaCotizacion_Compra, 
            T.Venta AS MonedaCotizacion_Venta, 
            T.ID_Moneda AS MonedaCotizacion_IDMoneda, 
            T.ID_Sucursal AS MonedaCotizacion_IDSucursal, 
            T.Usr_Creacion AS MonedaCotizacion_UsrCreacion, 
            T.Fecha_Creacion AS MonedaCotizacion_FechaCreacion, 
            T.Usr_Modificacion AS MonedaCotizacion_UsrModificacion, 
            T.Fecha_Modificacion AS MonedaCotizacion_FechaModificacion, 
            T.Dato1 AS MonedaCotizacion_Dato1, 
            T.Dato2 AS MonedaCotizacion_Dato2, 
            T.Dato3 AS MonedaCotizacion_Dato3, 
            T.Dato4 AS MonedaCotizacion_Dato4, 
            T.Dato5 AS MonedaCotizacion_Dato5, 
            T.Dato6 AS MonedaCotizacion_Dato6, 
            T.Row_Version AS MonedaCotizacion_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Moneda_Cotizacion AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Генерация представления для "IPointEntities.MotivoReimpresionDocumentoSet"
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView336()
        {
            // Builds MotivoReimpresionDocumentoSet with 15 arguments. The column
            // ID_Motivo_Reimp_Doc becomes MotivoReimpresionDocumento_IDMotivoReimpDoc, dropping
            // the underscores but keeping the shortened words. Like LugarExhibicion and Moneda, it
            // ends with Borrado after Row_Version. Its source table is named in full as
            // IPointModelStoreContainer.Motivo_Reimpresion_Documento.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.MotivoReimpresionDocumentoSet", @"
    SELECT VALUE -- Constructing MotivoReimpresionDocumentoSet
        [IPointModel.MotivoReimpresionDocumento](T1.MotivoReimpresionDocumento_IDMotivoReimpDoc, T1.MotivoReimpresionDocumento_Motivo, T1.MotivoReimpresionDocumento_Descripcion, T1.MotivoReimpresionDocumento_UsrCreacion, T1.MotivoReimpresionDocumento_FechaCreacion, T1.MotivoReimpresionDocumento_UsrModificacion, T1.MotivoReimpresionDocumento_FechaModificacion, T1.MotivoReimpresionDocumento_Dato1, T1.MotivoReimpresionDocumento_Dato2, T1.MotivoReimpresionDocumento_Dato3, T1.MotivoReimpresionDocumento_Dato4, T1.MotivoReimpresionDocumento_Dato5, T1.MotivoReimpresionDocumento_Dato6, T1.MotivoReimpresionDocumento_RowVersion, T1.MotivoReimpresionDocumento_Borrado)
    FROM (
        SELECT 
            T.ID_Motivo_Reimp_Doc AS MotivoReimpresionDocumento_IDMotivoReimpDoc, 
            T.Motivo AS MotivoReimpresionDocumento_Motivo, 
            T.Descripcion AS MotivoReimpresionDocumento_Descripcion, 
            T.Usr_Creacion AS MotivoReimpresionDocumento_UsrCreacion, 
            T.Fecha_Creacion AS MotivoReimpresionDocumento_FechaCreacion, 
            T.Usr_Modificacion AS MotivoReimpresionDocumento_UsrModificacion, 
            T.Fecha_Modificacion AS MotivoReimpresionDocumento_FechaModificacion, 
            T.Dato1 AS MotivoReimpresionDocumento_Dato1, 
            T.Dato2 AS MotivoReimpresionDocumento_Dato2, 
            T.Dato3 AS MotivoReimpresionDocumento_Dato3, 
            T.Dato4 AS MotivoReimpresionDocumento_Dato4, 
            T.Dato5 AS MotivoReimpresionDocumento_Dato5, 
            T.Dato6 AS MotivoReimpresionDocumento_Dato6, 
            T.Row_Version AS MotivoReimpresionDocumento_RowVersion, 
            T.Borrado AS MotivoReimpresionDocumento_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Motivo_Reimpresion_Documento AS T
    ) AS T1");
        }
    }
}
