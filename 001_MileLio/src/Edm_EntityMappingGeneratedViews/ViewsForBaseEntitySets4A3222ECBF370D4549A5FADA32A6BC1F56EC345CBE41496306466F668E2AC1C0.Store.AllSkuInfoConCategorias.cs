/*
 * Supplies Entity Framework with a pre-built Entity SQL view for the store-side entity set
 * ALL_SKU_INFO_CON_CATEGORIAS, so this view does not have to be derived from the mapping at run
 * time. The single method builds the query text in a StringBuilder and returns it paired with the
 * container-qualified set name, and that name is how an EntityViewContainer ties a view to an
 * extent. The view reads the conceptual set IPointEntities.ALL_SKU_INFO_CON_CATEGORIAS. An inner
 * SELECT renames each property to a dotted alias, and the outer SELECT VALUE passes those aliases
 * to the store type's constructor. The class is partial, so this view method is one piece of a
 * larger type whose other parts live elsewhere.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    using System.Collections.Generic;
    using System.Text;
    
    /// <summary>
    /// Class containing pre-generated views for the entity sets declared in the 'IPointModelStoreContainer' container.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {

        /// <summary>
        /// Returns one view as a key/value pair. The key names the store extent as container.set,
        /// and the value is an Entity SQL query that expresses the store set in terms of the
        /// conceptual set. Nothing is cached, so each call appends the same fixed text to a new
        /// builder and returns an equal string. The query has no WHERE clause, so every entity in
        /// the conceptual set yields exactly one store row. For example, a conceptual set holding 3
        /// entities produces 3 constructed store rows with the same property values.
        /// </summary>
        private KeyValuePair<string,string> GetView511()
        {
            // 8874 is only the starting capacity of the buffer. If the appended text is longer,
            // the builder grows on its own, and if it is shorter the extra room stays unused. The
            // number affects allocation only and never changes the resulting view.
            StringBuilder builder = new StringBuilder(8874);
            // The leading line break is only whitespace in the query text and does not change what
            // the Entity SQL means. It is still part of the returned string, so any exact-text
            // comparison against this view would include it.
            builder.Append("\r\n");
            // The outer SELECT VALUE calls the IPointModel.Store.ALL_SKU_INFO_CON_CATEGORIAS type
            // constructor, whose arguments are matched to the store type's properties by position.
            // The T1 column list must therefore follow the order in which that type declares its
            // properties, and swapping two entries would put values in the wrong properties or
            // fail type checking. The inner query copies each conceptual property under an alias
            // of the form ALL_SKU_INFO_CON_CATEGORIAS.Name, so the outer query sees one distinct
            // column per store property. Temporalidad is read from T.tTemporalidad, so conceptual
            // and store names need not agree.
            builder.Append("    SELECT VALUE -- Constructing ALL_SKU_INFO_CON_CATEGORIAS\r\n        [IPointM" +
                    "odel.Store.ALL_SKU_INFO_CON_CATEGORIAS](T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_SKU_E" +
                    "mpresa], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_SKU], T1.[ALL_SKU_INFO_CON_CATEGORIA" +
                    "S.Es_Saldo], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Estado], T1.[ALL_SKU_INFO_CON_CATEG" +
                    "ORIAS.Estadistica_Reportes], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Producto_Empresa" +
                    "], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Empresa], T1.[ALL_SKU_INFO_CON_CATEGORIAS." +
                    "ID_Unidad_Stock], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Unidad_Venta], T1.[ALL_SKU_" +
                    "INFO_CON_CATEGORIAS.ID_Calidad], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Lote], T1.[A" +
                    "LL_SKU_INFO_CON_CATEGORIAS.Borrado_SKU_EMPRESA], T1.[ALL_SKU_INFO_CON_CATEGORIAS" +
                    ".ID_Producto], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Codigo_Interno], T1.[ALL_SKU_INFO" +
                    "_CON_CATEGORIAS.Codigo_Origen], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Codigo_GTIN_EFAC" +
                    "TURA], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Descripcion], T1.[ALL_SKU_INFO_CON_CATEGO" +
                    "RIAS.Descripcion_Abreviada], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Descripcion_Origen]" +
                    ", T1.[ALL_SKU_INFO_CON_CATEGORIAS.Descripcion_Completa], T1.[ALL_SKU_INFO_CON_CA" +
                    "TEGORIAS.Nombre_Producto], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Requiere_Talle], T1.[" +
                    "ALL_SKU_INFO_CON_CATEGORIAS.ID_Talleria_Producto], T1.[ALL_SKU_INFO_CON_CATEGORI" +
                    "AS.ID_Temporada], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Temporalidad], T1.[ALL_SKU_INF" +
                    "O_CON_CATEGORIAS.ID_Tipo_Producto], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Unidad_Ge" +
                    "stion], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Unidad_Gesion_Codigo], T1.[ALL_SKU_INFO_" +
                    "CON_CATEGORIAS.Unidad_Gestion_Nombre], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Imagen" +
                    "_Principal], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Borrado_Producto], T1.[ALL_SKU_INFO" +
                    "_CON_CATEGORIAS.Val_Cat_PRD_COD], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_CO" +
                    "L_RGB], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_ID_CAT_PROD], T1.[ALL_SKU_IN" +
                    "FO_CON_CATEGORIAS.Val_Cat_PRD_ID_VAL_CAT], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_C" +
                    "at_PRD_VALOR], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_COD], T1.[ALL_SKU_INF" +
                    "O_CON_CATEGORIAS.Val_Cat_SKU_COL_RGB], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_S" +
                    "KU_ID_CAT_PROD], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_ID_VAL_CAT], T1.[AL" +
                    "L_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_VALOR], T1.[ALL_SKU_INFO_CON_CATEGORIAS.CA" +
                    "LIDAD_COD], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Calidad_Nombre], T1.[ALL_SKU_INFO_CO" +
                    "N_CATEGORIAS.TALLE_COD], T1.[ALL_SKU_INFO_CON_CATEGORIAS.TALLE_VAL1], T1.[ALL_SK" +
                    "U_INFO_CON_CATEGORIAS.TALLE_VAL2], T1.[ALL_SKU_INFO_CON_CATEGORIAS.TALLE_VAL3], " +
                    "T1.[ALL_SKU_INFO_CON_CATEGORIAS.TALLE_Orden], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID" +
                    "_Talle], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Codigo_Barras], T1.[ALL_SKU_INFO_CON_CA" +
                    "TEGORIAS.ID_Codigo_Barra], T1.[ALL_SKU_INFO_CON_CATEGORIAS.COD_BARRA_ES_INTERNO]" +
                    ", T1.[ALL_SKU_INFO_CON_CATEGORIAS.TEMPORADA_COD], T1.[ALL_SKU_INFO_CON_CATEGORIA" +
                    "S.TEMPORADA_NOMBRE], T1.[ALL_SKU_INFO_CON_CATEGORIAS.ID_Impuesto], T1.[ALL_SKU_I" +
                    "NFO_CON_CATEGORIAS.Impuesto_Tasa], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Impuesto_Nomb" +
                    "re], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Activo], T1.[ALL_SKU_INFO_CON_CATEGORIAS.A_" +
                    "Liquidar], T1.[ALL_SKU_INFO_CON_CATEGORIAS.TAG_ON], T1.[ALL_SKU_INFO_CON_CATEGOR" +
                    "IAS.Importado], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Saldo_Nivel_Producto], T1.[ALL_S" +
                    "KU_INFO_CON_CATEGORIAS.ID_PROVEEDOR], T1.[ALL_SKU_INFO_CON_CATEGORIAS.Fecha_Inic" +
                    "io_Venta], T1.[ALL_SKU_INFO_CON_CATEGORIAS.contabiliza_stock], T1.[ALL_SKU_INFO_" +
                    "CON_CATEGORIAS.ID_COSTO_SKU])\r\n    FROM (\r\n        SELECT \r\n            T." +
                    "ID_SKU_Empresa AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_SKU_Empresa], \r\n            " +
                    "T.ID_SKU AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_SKU], \r\n            T.Es_Saldo AS" +
                    " [ALL_SKU_INFO_CON_CATEGORIAS.Es_Saldo], \r\n            T.Estado AS [ALL_SKU_INFO_" +
                    "CON_CATEGORIAS.Estado], \r\n            T.Estadistica_Reportes AS [ALL_SKU_INFO_CON_CATEGORI" +
                    "AS.Estadistica_Reportes], \r\n            T.ID_Producto_Empresa AS [ALL_SKU_INFO_C" +
                    "ON_CATEGORIAS.ID_Producto_Empresa], \r\n            T.ID_Empresa AS [ALL_SKU_INFO_" +
                    "CON_CATEGORIAS.ID_Empresa], \r\n            T.ID_Unidad_Stock AS [ALL_SKU_INFO_CON" +
                    "_CATEGORIAS.ID_Unidad_Stock], \r\n            T.ID_Unidad_Venta AS [ALL_SKU_INFO_C" +
                    "ON_CATEGORIAS.ID_Unidad_Venta], \r\n            T.ID_Calidad AS [ALL_SKU_INFO_CON_" +
                    "CATEGORIAS.ID_Calidad], \r\n            T.ID_Lote AS [ALL_SKU_INFO_CON_CATEGORIAS." +
                    "ID_Lote], \r\n            T.Borrado_SKU_EMPRESA AS [ALL_SKU_INFO_CON_CATEGORIAS.Bo" +
                    "rrado_SKU_EMPRESA], \r\n            T.ID_Producto AS [ALL_SKU_INFO_CON_CATEGORIAS." +
                    "ID_Producto], \r\n            T.Codigo_Interno AS [ALL_SKU_INFO_CON_CATEGORIAS.Cod" +
                    "igo_Interno], \r\n            T.Codigo_Origen AS [ALL_SKU_INFO_CON_CATEGORIAS.Codi" +
                    "go_Origen], \r\n            T.Codigo_GTIN_EFACTURA AS [ALL_SKU_INFO_CON_CATEGORIAS" +
                    ".Codigo_GTIN_EFACTURA], \r\n            T.Descripcion AS [ALL_SKU_INFO_CON_CATEGOR" +
                    "IAS.Descripcion], \r\n            T.Descripcion_Abreviada AS [ALL_SKU_INFO_CON_CAT" +
                    "EGORIAS.Descripcion_Abreviada], \r\n            T.Descripcion_Origen AS [ALL_SKU_I" +
                    "NFO_CON_CATEGORIAS.Descripcion_Origen], \r\n            T.Descripcion_Completa AS " +
                    "[ALL_SKU_INFO_CON_CATEGORIAS.Descripcion_Completa], \r\n            T.Nombre_Produ" +
                    "cto AS [ALL_SKU_INFO_CON_CATEGORIAS.Nombre_Producto], \r\n            T.Requiere_T" +
                    "alle AS [ALL_SKU_INFO_CON_CATEGORIAS.Requiere_Talle], \r\n            T.ID_Talleri" +
                    "a_Producto AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Talleria_Producto], \r\n            " +
                    "T.ID_Temporada AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Temporada], \r\n            T.tT" +
                    "emporalidad AS [ALL_SKU_INFO_CON_CATEGORIAS.Temporalidad], \r\n            T.ID_Ti" +
                    "po_Producto AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Tipo_Producto], \r\n            T.I" +
                    "D_Unidad_Gestion AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Unidad_Gestion], \r\n         " +
                    "   T.Unidad_Gesion_Codigo AS [ALL_SKU_INFO_CON_CATEGORIAS.Unidad_Gesion_Codigo]," +
                    " \r\n            T.Unidad_Gestion_Nombre AS [ALL_SKU_INFO_CON_CATEGORIAS.Unidad_Ge" +
                    "stion_Nombre], \r\n            T.ID_Imagen_Principal AS [ALL_SKU_INFO_CON_CATEGORI" +
                    "AS.ID_Imagen_Principal], \r\n            T.Borrado_Producto AS [ALL_SKU_INFO_CON_C" +
                    "ATEGORIAS.Borrado_Producto], \r\n            T.Val_Cat_PRD_COD AS [ALL_SKU_INFO_CO" +
                    "N_CATEGORIAS.Val_Cat_PRD_COD], \r\n            T.Val_Cat_PRD_COL_RGB AS [ALL_SKU_I" +
                    "NFO_CON_CATEGORIAS.Val_Cat_PRD_COL_RGB], \r\n            T.Val_Cat_PRD_ID_CAT_PROD" +
                    " AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_ID_CAT_PROD], \r\n            T.Val_C" +
                    "at_PRD_ID_VAL_CAT AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_ID_VAL_CAT], \r\n   " +
                    "         T.Val_Cat_PRD_VALOR AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_PRD_VALOR]," +
                    " \r\n            T.Val_Cat_SKU_COD AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_COD" +
                    "], \r\n            T.Val_Cat_SKU_COL_RGB AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_S" +
                    "KU_COL_RGB], \r\n            T.Val_Cat_SKU_ID_CAT_PROD AS [ALL_SKU_INFO_CON_CATEGO" +
                    "RIAS.Val_Cat_SKU_ID_CAT_PROD], \r\n            T.Val_Cat_SKU_ID_VAL_CAT AS [ALL_SK" +
                    "U_INFO_CON_CATEGORIAS.Val_Cat_SKU_ID_VAL_CAT], \r\n            T.Val_Cat_SKU_VALOR" +
                    " AS [ALL_SKU_INFO_CON_CATEGORIAS.Val_Cat_SKU_VALOR], \r\n            T.CALIDAD_COD" +
                    " AS [ALL_SKU_INFO_CON_CATEGORIAS.CALIDAD_COD], \r\n            T.Calidad_Nombre AS" +
                    " [ALL_SKU_INFO_CON_CATEGORIAS.Calidad_Nombre], \r\n            T.TALLE_COD AS [ALL" +
                    "_SKU_INFO_CON_CATEGORIAS.TALLE_COD], \r\n            T.TALLE_VAL1 AS [ALL_SKU_INFO" +
                    "_CON_CATEGORIAS.TALLE_VAL1], \r\n            T.TALLE_VAL2 AS [ALL_SKU_INFO_CON_CAT" +
                    "EGORIAS.TALLE_VAL2], \r\n            T.TALLE_VAL3 AS [ALL_SKU_INFO_CON_CATEGORIAS." +
                    "TALLE_VAL3], \r\n            T.TALLE_Orden AS [ALL_SKU_INFO_CON_CATEGORIAS.TALLE_O" +
                    "rden], \r\n            T.ID_Talle AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Talle], \r\n   " +
                    "         T.Codigo_Barras AS [ALL_SKU_INFO_CON_CATEGORIAS.Codigo_Barras], \r\n     " +
                    "       T.ID_Codigo_Barra AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Codigo_Barra], \r\n   " +
                    "         T.COD_BARRA_ES_INTERNO AS [ALL_SKU_INFO_CON_CATEGORIAS.COD_BARRA_ES_INT" +
                    "ERNO], \r\n            T.TEMPORADA_COD AS [ALL_SKU_INFO_CON_CATEGORIAS.TEMPORADA_C" +
                    "OD], \r\n            T.TEMPORADA_NOMBRE AS [ALL_SKU_INFO_CON_CATEGORIAS.TEMPORADA_" +
                    "NOMBRE], \r\n            T.ID_Impuesto AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_Impuesto" +
                    "], \r\n            T.Impuesto_Tasa AS [ALL_SKU_INFO_CON_CATEGORIAS.Impuesto_Tasa]," +
                    " \r\n            T.Impuesto_Nombre AS [ALL_SKU_INFO_CON_CATEGORIAS.Impuesto_Nombre" +
                    "], \r\n            T.Activo AS [ALL_SKU_INFO_CON_CATEGORIAS.Activo], \r\n           " +
                    " T.A_Liquidar AS [ALL_SKU_INFO_CON_CATEGORIAS.A_Liquidar], \r\n            T.TAG_O" +
                    "N AS [ALL_SKU_INFO_CON_CATEGORIAS.TAG_ON], \r\n            T.Importado AS [ALL_SKU" +
                    "_INFO_CON_CATEGORIAS.Importado], \r\n            T.Saldo_Nivel_Producto AS [ALL_SK" +
                    "U_INFO_CON_CATEGORIAS.Saldo_Nivel_Producto], \r\n            T.ID_PROVEEDOR AS [AL" +
                    "L_SKU_INFO_CON_CATEGORIAS.ID_PROVEEDOR], \r\n            T.Fecha_Inicio_Venta AS [" +
                    "ALL_SKU_INFO_CON_CATEGORIAS.Fecha_Inicio_Venta], \r\n            T.contabiliza_sto" +
                    "ck AS [ALL_SKU_INFO_CON_CATEGORIAS.contabiliza_stock], \r\n            T.ID_COSTO_" +
                    "SKU AS [ALL_SKU_INFO_CON_CATEGORIAS.ID_COSTO_SKU], \r\n            True AS _from0\r" +
                    "\n        FROM IPointEntities.ALL_SKU_INFO_CON_CATEGORIAS AS T\r\n    ) AS T1");
            
            // The key has to match the store container and entity set names exactly, because the
            // view is looked up under this name. If either name changes in the storage model, this
            // key and the query text above have to be regenerated together. Otherwise the view
            // stays attached to a name that no longer exists, or it constructs a type whose
            // properties have changed. The value is the builder's whole text, including the
            // leading line break and the line breaks inside the query.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.ALL_SKU_INFO_CON_CATEGORIAS", builder.ToString());
            
        }
    
    }
}
