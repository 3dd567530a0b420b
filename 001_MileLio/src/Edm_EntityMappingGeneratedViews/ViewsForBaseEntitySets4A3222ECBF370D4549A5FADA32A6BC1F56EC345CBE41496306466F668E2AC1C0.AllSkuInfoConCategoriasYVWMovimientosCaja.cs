/*
 * Supplies Entity Framework with two mapping views written as Entity SQL text, each returned as a
 * pair of an entity set name and the query that fills it. GetView512 reads the store set
 * ALL_SKU_INFO_CON_CATEGORIAS and builds IPointModel.ALL_SKU_INFO_CON_CATEGORIAS objects for the
 * conceptual set IPointEntities.ALL_SKU_INFO_CON_CATEGORIAS. GetView513 runs the other way,
 * building IPointModel.Store.VW_Movimientos_Caja rows from the conceptual set
 * IPointEntities.VW_Movimientos_Caja for the store set of that name. Both queries have the same
 * two-stage shape: an inner SELECT renames each source column to a dotted alias, and an outer
 * SELECT VALUE passes those aliases in order to the target type's constructor. The methods share
 * no state, so they can be called in any order and any number of times.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;

    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the read-side view for ALL_SKU_INFO_CON_CATEGORIAS, meaning the query Entity
        /// Framework runs against the store set whenever it materializes entities of the conceptual
        /// set. The method does no work beyond assembling constant text, so each call returns an
        /// equal pair, and nothing about the result depends on data, configuration or earlier
        /// calls. Any column added to or removed from the conceptual type must be reflected in both
        /// the outer constructor list and the inner alias list below, or the view will no longer
        /// match the model.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView512()
        {
            // The number only sets the builder's starting capacity. If the appended text is
            // longer, the builder grows on its own, and if it is shorter the spare room is simply
            // unused, so the value never affects the string returned.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(8880);
            // The query has no WHERE clause, so every row of the store set yields one entity. The
            // inner SELECT gives each store column an alias of the form
            // [ALL_SKU_INFO_CON_CATEGORIAS.Name], and the outer constructor call reads those
            // aliases by name but assigns them by position. That makes the order of the outer
            // list, not the inner one, what must line up with the property order of
            // IPointModel.ALL_SKU_INFO_CON_CATEGORIAS. Aliases need not equal source names. For
            // example, store column T.Temporalidad is aliased
            // [ALL_SKU_INFO_CON_CATEGORIAS.tTemporalidad] and passed at that property's position,
            // so renaming either side means editing both the alias and the outer reference. The
            // line breaks, indentation and the text after -- are whitespace and an Entity SQL
            // comment, and they do not change the query's meaning.
            builder.Append("\r\n    SELECT VALUE -- Constructing ALL_SKU_INFO_CON_CATEGORIAS\r\n        [IPointModel.ALL_SKU_" +
                    "INFO_CON_CATEGORIAS](T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_SKU_Empresa], T1.[ALL_SKU_INFO_CO" +
                    "N_CATEGORIAS.ID_SKU], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Es_Saldo], T1.[ALL_SKU_INFO_CON_CATEG" +
                    "ORIAS.Estado], T1.[ALL_SKU_INFO" +
                    "_CON_CATEGORIAS.ID_Producto_Empresa], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Empresa], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Unidad_Stock], T1.[ALL_SKU_IN" +
                    "FO_CON_CATEGORIAS.ID_Unidad_Venta], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Calidad], T1.[ALL_SKU_INFO_" +
                    "CON_CATEGORIAS.ID_Lote], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Borrado_SKU_EMPRESA], T1.[ALL_SKU_INFO_" +
                    "CON_CATEGORIAS.ID_Producto], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Codigo_Interno], T1.[AL" +
                    "L_SKU_INFO_CON_CATEGORIAS.Codigo_Origen], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Descripcion], T1." +
                    "[ALL_SKU_INFO_CON_CATEGORIAS.Descripcion_Origen], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Descripcion_C" +
                    "ompleta], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Nombre_Producto], T1.[ALL_SKU_INFO_CON_CAT" +
                    "EGORIAS.Requiere_Talle], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Talleria_Producto], T1.[ALL_SKU_INF" +
                    "O_CON_CATEGORIAS.ID_Temporada], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Tipo_Producto], T1.[ALL_SK" +
                    "U_INFO_CON_CATEGORIAS.ID_Unidad_Gestion], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Imagen_Princip" +
                    "al], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Borrado_Producto], T1.[ALL_SKU_INFO_CON_CATEG" +
                    "ORIAS.Val_Cat_PRD_COD], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_COL_RGB], T1.[ALL_SKU_INF" +
                    "O_CON_CATEGORIAS.Val_Cat_PRD_ID_CAT_PROD], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_ID_VAL" +
                    "_CAT], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_VALOR], T1.[ALL_SKU_INFO_CON_CA" +
                    "TEGORIAS.Val_Cat_SKU_COD], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_COL_RGB], T1.[ALL_SKU_IN" +
                    "FO_CON_CATEGORIAS.Val_Cat_SKU_ID_CAT_PROD], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_I" +
                    "D_VAL_CAT], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_VALOR], T1.[ALL_SKU_INFO_CON" +
                    "_CATEGORIAS.CALIDAD_COD], T1.[ALL_SKU_INFO_CON_CATEGORIAS.TALLE_COD], T1.[ALL_SKU_INFO_CON_" +
                    "CATEGORIAS.TALLE_VAL1], T1.[ALL_SKU_INFO_CON_CATEGORIAS.TALLE_VAL2], T1.[ALL_SKU_INFO_CO" +
                    "N_CATEGORIAS.TALLE_VAL3], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Talle], T1.[ALL_SKU_INFO_CON_CATE" +
                    "GORIAS.Codigo_Barras], T1.[ALL_SKU_INFO_CON_CATEGORIAS.COD_BARRA_ES_INTERNO], T1.[ALL_SKU_INFO_CON" +
                    "_CATEGORIAS.TEMPORADA_COD], T1.[ALL_SKU_INFO_CON_CATEGORIAS.TEMPORADA_NOMBRE], T1.[ALL_SKU_INFO_CON_" +
                    "CATEGORIAS.Calidad_Nombre], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Impuesto], T1.[ALL_SKU_INFO_CO" +
                    "N_CATEGORIAS.Impuesto_Tasa], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Impuesto_Nombre], T1.[ALL_SKU_INFO_" +
                    "CON_CATEGORIAS.Activo], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Codigo_Barra], T1.[ALL_SKU_" +
                    "INFO_CON_CATEGORIAS.A_Liquidar], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Saldo_Nivel_Producto], T1.[ALL" +
                    "_SKU_INFO_CON_CATEGORIAS.Unidad_Gesion_Codigo], T1.[ALL_SKU_INFO_CON_C" +
                    "ATEGORIAS.Descripcion_Abreviada], T1.[ALL_SKU_INFO_CON_CATEGORIAS.TAG_ON], T1.[ALL_SKU" +
                    "_INFO_CON_CATEGORIAS.Importado], T1.[ALL_SKU_INFO_CON_CATEGORIAS.TALLE_Orden], T1.[ALL_SKU_INF" +
                    "O_CON_CATEGORIAS.tTemporalidad], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_PROVEEDOR], T1.[ALL_S" +
                    "KU_INFO_CON_CATEGORIAS.Fecha_Inicio_Venta], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_COSTO_SKU], T1." +
                    "[ALL_SKU_INFO_CON_CATEGORIAS.contabiliza_stock], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Uni" +
                    "dad_Gestion_Nombre], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Estadistica_Rep" +
                    "ortes], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Codigo_GTIN_EFACTURA])\r\n    FROM (\r\n       " +
                    " SELECT \r\n            T.ID_SKU_Empresa AS [ALL_SKU_INFO_CON_CATEGORIAS.ID" +
                    "_SKU_Empresa], \r\n            T.ID_SKU AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_SKU], \r" +
                    "\n            T.Es_Saldo AS [ALL_SKU_INFO_CON_CATEGORIAS.Es_Saldo], \r\n     " +
                    "       T.Estado AS [ALL_SKU_INFO_CON_CATEGORIAS.Estado]," +
                    " \r\n            T.ID_Producto_Empresa AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Pr" +
                    "oducto_Empresa], \r\n            T.ID_Empresa AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Emp" +
                    "resa], \r\n            T.ID_Unidad_Stock AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Unidad_Stock" +
                    "], \r\n            T.ID_Unidad_Venta AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Unidad_Venta], " +
                    "\r\n            T.ID_Calidad AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Calidad], " +
                    "\r\n            T.ID_Lote AS [ALL_SKU_INFO_CON_CATEGORIAS." +
                    "ID_Lote], \r\n            T.Borrado_SKU_EMPRESA AS [ALL_SKU_INFO_" +
                    "CON_CATEGORIAS.Borrado_SKU_EMPRESA], \r\n            T.ID_Producto AS [ALL_SKU_INFO_CO" +
                    "N_CATEGORIAS.ID_Producto], \r\n            T.Codigo_Interno AS [ALL_SKU_INFO_CON_CATEGORIAS" +
                    ".Codigo_Interno], \r\n            T.Codigo_Origen AS [ALL_SKU_INFO_CON_CATEGORIAS.Codi" +
                    "go_Origen], \r\n            T.Descripcion AS [ALL_SKU_INFO_CON_CATEGORIAS.Descripcion], " +
                    "\r\n            T.Descripcion_Origen AS [ALL_SKU_INFO_CON_CATEGORIAS.Descripcion_Origen], " +
                    "\r\n            T.Descripcion_Completa AS [ALL_SKU_INFO_CON_CATEGORIAS.Descripcion_Completa], " +
                    "\r\n            T.Nombre_Producto AS [ALL_SKU_INFO_CON_CATEGORIAS.Nombre_Producto], " +
                    "\r\n            T.Requiere_Talle AS [ALL_SKU_INFO_CON_CATEGORIAS.Requiere_Talle], " +
                    "\r\n            T.ID_Talleria_Producto AS [ALL_" +
                    "SKU_INFO_CON_CATEGORIAS.ID_Talleria_Producto], \r\n            T.ID_Temporada AS [ALL_" +
                    "SKU_INFO_CON_CATEGORIAS.ID_Temporada], \r\n            T.ID_Tipo_Producto AS [ALL_" +
                    "SKU_INFO_CON_CATEGORIAS.ID_Tipo_Producto], \r\n            T.ID_Unidad_Gestion AS [ALL_" +
                    "SKU_INFO_CON_CATEGORIAS.ID_Unidad_Gestion], \r\n            T.ID_Imagen_Principal AS [ALL_" +
                    "SKU_INFO_CON_CATEGORIAS.ID_Imagen_Principal], \r\n            T.Borrado_Producto AS [ALL_S" +
                    "KU_INFO_CON_CATEGORIAS.Borrado_Producto], \r\n            T.Val_Cat_PRD_COD AS [ALL_SK" +
                    "U_INFO_CON_CATEGORIAS.Val_Cat_PRD_COD], \r\n            T.Val_Cat_PRD_COL_RGB AS [ALL_" +
                    "SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_COL_RGB], \r\n            T.Val_Cat_PRD_ID_CAT_PROD AS [ALL_S" +
                    "KU_INFO_CON_CATEGORIAS.Val_Cat_PRD_ID_CAT_PROD], \r\n            T.Val_Cat_PRD_ID_VAL_CAT" +
                    " AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_ID_VAL_CAT], \r\n            T.Val_Cat_PRD_VAL" +
                    "OR AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_VALOR], \r\n            T.Val_Cat_SKU" +
                    "_COD AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_COD], \r\n            T.Val_Cat_SKU_C" +
                    "OL_RGB AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_COL_RGB], \r\n            T.Val_Cat_SKU_I" +
                    "D_CAT_PROD AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_ID_CAT_PROD], \r\n            T.Va" +
                    "l_Cat_SKU_ID_VAL_CAT AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_ID_VAL_CAT], \r\n   " +
                    "         T.Val_Cat_SKU_VALOR AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_VALOR], " +
                    "\r\n            T.CALIDAD_COD AS [ALL_SKU_INFO_CON_CATEGORIAS.CALIDAD_COD], \r\n    " +
                    "        T.TALLE_COD AS [ALL_SKU_INFO_CON_CATEGORIAS.TALLE_COD], \r\n     " +
                    "       T.TALLE_VAL1 AS [ALL_SKU_INFO_CON_CATEGORIAS.TALLE_VAL1], " +
                    "\r\n            T.TALLE_VAL2 AS [ALL_SKU_INFO_CON_CATEGORIAS.TALLE_VAL2], \r\n       " +
                    "     T.TALLE_VAL3 AS [ALL_SKU_INFO_CON_CATEGORIAS.TALLE_VAL3], \r\n           " +
                    " T.ID_Talle AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Talle], \r\n            T.Codigo_B" +
                    "arras AS [ALL_SKU_INFO_CON_CATEGORIAS.Codigo_Barras], \r\n            T.COD_BARRA_ES_IN" +
                    "TERNO AS [ALL_SKU_INFO_CON_CATEGORIAS.COD_BARRA_ES_INTERNO], \r\n            T.TEMPORADA_COD" +
                    " AS [ALL_SKU_INFO_CON_CATEGORIAS.TEMPORADA_COD], \r\n            T.TEMPORADA_NOMBRE AS [ALL_" +
                    "SKU_INFO_CON_CATEGORIAS.TEMPORADA_NOMBRE], \r\n            T.Calidad_Nombre AS [ALL_SKU_INF" +
                    "O_CON_CATEGORIAS.Calidad_Nombre], \r\n            T.ID_Impuesto AS [ALL_SKU_INFO_CON_CATEG" +
                    "ORIAS.ID_Impuesto], \r\n            T.Impuesto_Tasa AS [ALL_SKU_INFO_CON_CATEGORIAS.Impues" +
                    "to_Tasa], \r\n            T.Impuesto_Nombre AS [ALL_SKU_INFO_CON_CATEGORIAS.Impuesto_Nombre]" +
                    ", \r\n            T.Activo AS [ALL_SKU_INFO_CON_CATEGORIAS.Activo], " +
                    "\r\n            T.ID_Codigo_Barra AS [ALL_SKU_INFO_CO" +
                    "N_CATEGORIAS.ID_Codigo_Barra], \r\n            T.A_Liquidar AS [AL" +
                    "L_SKU_INFO_CON_CATEGORIAS.A_Liquidar], \r\n            T.Saldo_Nivel_Producto AS" +
                    " [ALL_SKU_INFO_CON_CATEGORIAS.Saldo_Nivel_Producto], \r\n            T.Unidad_Gesion_Codig" +
                    "o AS [ALL_SKU_INFO_CON_CATEGORIAS.Unidad_Gesion_Codigo], \r\n            T.Descripcion_Abr" +
                    "eviada AS [ALL_SKU_INFO_CON_CATEGORIAS.Descripcion_Abreviada]," +
                    " \r\n            T.TAG_ON AS [ALL_SKU_INFO_CON_CATEGORIAS.TAG_ON], \r\n            T.Impor" +
                    "tado AS [ALL_SKU_INFO_CON_CATEGORIAS.Importado], \r\n            T.TALLE_Orden AS [ALL_SKU_" +
                    "INFO_CON_CATEGORIAS.TALLE_Orden], \r\n            T.Temporalidad AS [ALL_SKU_INFO_CON_CAT" +
                    "EGORIAS.tTemporalidad], \r\n            T.ID_PROVEEDOR AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_PROVEEDOR]," +
                    " \r\n            T.Fecha_Inicio_Venta AS [ALL_SKU_INFO_CON_CATEGORIAS.Fecha_Inicio_Venta], " +
                    "\r\n            T.ID_COSTO_SKU AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_COSTO_SKU], \r\n    " +
                    "        T.contabiliza_stock AS [ALL_SKU_INFO_CON_CATEGORIAS.contabiliza_stock], " +
                    "\r\n            T.Unidad_Gestion_Nombre AS [ALL_SKU_INFO_CON_CATEGORIAS.Unidad_Gesti" +
                    "on_Nombre], \r\n            T.Estadistica_Reportes AS [ALL_SKU_INFO_CO" +
                    "N_CATEGORIAS.Estadistica_Reportes], \r\n            T.Codigo_GTIN_EFACTURA AS [ALL_SKU_INFO_" +
                    "CON_CATEGORIAS.Codigo_GTIN_EFACTURA], \r\n            True AS _from0\r\n    " +
                    "    FROM IPointModelStoreContainer.ALL_SKU_INFO_CON_CATEGORIAS AS T" +
                    "\r\n    ) AS T1");
            // The key names the extent this view fills, qualified by its container: here the
            // conceptual set in IPointEntities. The text read from the builder is the full query
            // assembled above. Because the key is the conceptual set and the FROM clause reads a
            // set in IPointModelStoreContainer, Entity Framework treats this as the view used for
            // querying, not for saving.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ALL_SKU_INFO_CON_CATEGORIAS", builder.ToString());
        }

        /// <summary>
        /// Builds the save-side view for VW_Movimientos_Caja: the key is a store set and the query
        /// reads from the conceptual set, which is how Entity Framework describes the rows a store
        /// set should hold for a given set of conceptual entities. As with GetView512, the result
        /// is fixed text with no dependence on input or state. Changes to the store type's
        /// properties require matching edits to both the constructor arguments and the inner
        /// aliases.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView513()
        {
            // Starting capacity only, with the same effect as in GetView512. The builder enlarges
            // itself if the query text exceeds this size, so the returned string is unaffected
            // either way.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(4309);
            // Each conceptual entity in IPointEntities.VW_Movimientos_Caja becomes one
            // IPointModel.Store.VW_Movimientos_Caja value, with no filtering, and the outer list
            // must follow that store type's property order because the constructor binds arguments
            // by position. Three inner aliases differ from their source properties:
            // T.Tipo_Mov_Caja_Codigo, T.Tipo_Mov_Caja_Nombre and T.Tipo_Mov_Caja_Signo become
            // Timpo_Mov_Caja_Codigo, Timpo_Mov_Caja_Nombre and Timpo_Mov_Caja_Signo. T.Batch_ID
            // becomes Bach_ID as well. The outer list refers to the alias spelling, so these names
            // must stay consistent between the two SELECTs.
            builder.Append("\r\n    SELECT VALUE -- Constructing VW_Movimientos_Caja\r\n        [IPointModel." +
                    "Store.VW_Movimientos_Caja](T1.[VW_Movimientos_Caja.ID_Movimiento_Caja], T1.[VW_Movimi" +
                    "entos_Caja.ID_Caja], T1.[VW_Movimientos_Caja.ID_Tipo_Movimiento_Caja], T1.[VW_Movimientos_C" +
                    "aja.Descripcion], T1.[VW_Movimientos_Caja.Fecha_Hora], T1.[VW_Movimientos_Caja.Monto" +
                    "], T1.[VW_Movimientos_Caja.Cotizacion], T1.[VW_Movimientos_Caja.Extornado], T1.[VW_Movimiento" +
                    "s_Caja.ID_Tipo_Medio_Pago], T1.[VW_Movimientos_Caja.ID_Moneda], T1.[VW_Movimientos_Caja.ID_Docu" +
                    "mento], T1.[VW_Movimientos_Caja.ID_Arqueo_Apertura], T1.[VW_Movimientos_Caja.ID_Plan_Pa" +
                    "gos], T1.[VW_Movimientos_Caja.Nro_Comprobante], T1.[VW_Movimientos_Caja.ID_Fac" +
                    "tura_Medio_Pago], T1.[VW_Movimientos_Caja.Timpo_Mov_Caja_Codigo], T1.[VW_Movimientos_Caja.Tim" +
                    "po_Mov_Caja_Nombre], T1.[VW_Movimientos_Caja.Timpo_Mov_Caja_Signo], T1.[VW_Movimientos_Caja.Docu" +
                    "mento_Serie], T1.[VW_Movimientos_Caja.Documento_Numero], T1.[VW_Movimientos_Caja.Ser" +
                    "ie_Pre_Imp], T1.[VW_Movimientos_Caja.Numero_Pre_Imp], T1.[VW_Movimientos_Caja.Manual], " +
                    "T1.[VW_Movimientos_Caja.Tipo_Medio_Pago_Medio_Pago], T1.[VW_Movimientos_Caja.Tipo_Medio_Pago_No" +
                    "mbre], T1.[VW_Movimientos_Caja.Moneda], T1.[VW_Movimientos_Caja.Moneda_Simbolo], T1.[V" +
                    "W_Movimientos_Caja.Tipo_Documento_Nombre], T1.[VW_Movimientos_Caja.Tipo_Documento_Prefijo], T" +
                    "1.[VW_Movimientos_Caja.Tipo_Documento_Manual], T1.[VW_Movimientos_Caja.ID_Tipo_Documento_Vale]" +
                    ", T1.[VW_Movimientos_Caja.Plan_Pagos_Nombre], T1.[VW_Movimientos_Caja.Bach_ID], T1." +
                    "[VW_Movimientos_Caja.Tarjeta_Credito], T1.[VW_Movimientos_Caja.UsuarioCreacion])\r" +
                    "\n    FROM (\r\n        SELECT \r\n            T.ID_Movimiento_Caja AS [VW_Movimient" +
                    "os_Caja.ID_Movimiento_Caja], \r\n            T.ID_Caja AS [VW_Movimientos_Caja.ID_Caja], " +
                    "\r\n            T.ID_Tipo_Movimiento_Caja AS [VW_Movimientos_Caja.ID_Tipo_Movimiento_Caja], " +
                    "\r\n            T.Descripcion AS [VW_Movimientos_Caja.Descripcion], \r\n            T.Fecha_Hora AS [V" +
                    "W_Movimientos_Caja.Fecha_Hora], \r\n            T.Monto AS [VW_Movimientos_Caja.Monto]," +
                    " \r\n            T.Cotizacion AS [VW_Movimientos_Caja.Cotizacion], \r\n            T.Extornado " +
                    "AS [VW_Movimientos_Caja.Extornado], \r\n            T.ID_Tipo_Medio_Pago AS [VW_Movimientos_Caja.ID" +
                    "_Tipo_Medio_Pago], \r\n            T.ID_Moneda AS [VW_Movimientos_Caja.ID_Moneda], \r\n          " +
                    "  T.ID_Documento AS [VW_Movimientos_Caja.ID_Documento], \r\n            T.ID_Arqueo_Apertura AS " +
                    "[VW_Movimientos_Caja.ID_Arqueo_Apertura], \r\n            T.ID_Plan_Pagos AS [VW_Movimientos_Caja.I" +
                    "D_Plan_Pagos], \r\n            T.Nro_Comprobante AS [VW_Movimientos_Caja.Nro_Comprobante], " +
                    "\r\n            T.ID_Factura_Medio_Pago AS [VW_Movimientos_Caja.ID_Factura_Medio_Pago], \r\n          " +
                    "  T.Tipo_Mov_Caja_Codigo AS [VW_Movimientos_Caja.Timpo_Mov_Caja_Codigo], \r\n            T.Tipo_Mov_Caj" +
                    "a_Nombre AS [VW_Movimientos_Caja.Timpo_Mov_Caja_Nombre], \r\n            T.Tipo_Mov_C" +
                    "aja_Signo AS [VW_Movimientos_Caja.Timpo_Mov_Caja_Signo], \r\n            T.Documento" +
                    "_Serie AS [VW_Movimientos_Caja.Documento_Serie], \r\n            T.Documento_Numero AS [V" +
                    "W_Movimientos_Caja.Documento_Numero], \r\n            T.Serie_Pre_Imp AS [VW_Movimientos" +
                    "_Caja.Serie_Pre_Imp], \r\n            T.Numero_Pre_Imp AS [VW_Movimientos_Caja.Numero_P" +
                    "re_Imp], \r\n            T.Manual AS [VW_Movimientos_Caja.Manual], \r\n            T.Ti" +
                    "po_Medio_Pago_Medio_Pago AS [VW_Movimientos_Caja.Tipo_Medio_Pago_Medio_Pago], \r\n     " +
                    "       T.Tipo_Medio_Pago_Nombre AS [VW_Movimientos_Caja.Tipo_Medio_Pago_Nombre], \r\n   " +
                    "         T.Moneda AS [VW_Movimientos_Caja.Moneda], \r\n            T.Moneda_Simbolo AS" +
                    " [VW_Movimientos_Caja.Moneda_Simbolo], \r\n            T.Tipo_Documento_Nombre AS [VW_" +
                    "Movimientos_Caja.Tipo_Documento_Nombre], \r\n            T.Tipo_Documento_Prefijo AS [VW_" +
                    "Movimientos_Caja.Tipo_Documento_Prefijo], \r\n            T.Tipo_Documento_Manual AS" +
                    " [VW_Movimientos_Caja.Tipo_Documento_Manual], \r\n            T.ID_Tipo_Documento_Vale " +
                    "AS [VW_Movimientos_Caja.ID_Tipo_Documento_Vale], \r\n            T.Plan_Pagos_Nombre AS [VW_Mo" +
                    "vimientos_Caja.Plan_Pagos_Nombre], \r\n            T.Batch_ID AS [VW_Movimientos_Caja" +
                    ".Bach_ID], \r\n            T.Tarjeta_Credito AS [VW_Movimientos_Caja.Tarjeta_Credito" +
                    "], \r\n            T.UsuarioCreacion AS [VW_Movimientos_Caja.UsuarioCreacion], \r\n   " +
                    "         True AS _from0\r\n        FROM IPointEntities.VW_Movimientos_Caja AS T" +
                    "\r\n    ) AS T1");
            // Unlike GetView512, the key here is qualified by IPointModelStoreContainer, so the
            // entry is filed under the store set. The query text itself reads from the
            // IPointEntities conceptual set.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.VW_Movimientos_Caja", builder.ToString());
        }
    }
}
