/*
 * Builds the two Entity SQL view definitions that link the ALL_SKU_INFO store table to the
 * ALL_SKU_INFO conceptual entity set. Each method returns a pair: the key is the extent being
 * defined and the value is query text that rebuilds that extent from the extent on the other side.
 * GetView509 expresses the store table in terms of the conceptual entities, which is the direction
 * used when writing changes. GetView510 expresses the conceptual entities in terms of the store
 * table, which is the direction used when reading. The two methods share no state and can be
 * called in any order. Each one builds a fresh StringBuilder and returns its text.
 */
namespace Edm_EntityMappingGeneratedViews
{
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        
        /// <summary>
        /// Returns the view keyed by the store extent IPointModelStoreContainer.ALL_SKU_INFO. Its
        /// text reads rows from the conceptual set IPointEntities.ALL_SKU_INFO and builds one
        /// IPointModel.Store.ALL_SKU_INFO row for each of them. No filter or join is involved, so
        /// rows correspond one to one.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView509()
        {
            // The number given to the StringBuilder is only an initial capacity. If edits make the
            // text longer than 5706 characters, the builder grows its buffer and the result is
            // unchanged.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(5706);
            // SELECT VALUE with a type constructor fills the arguments by position, not by name.
            // The list that follows must therefore stay in the same order as the properties of the
            // store type IPointModel.Store.ALL_SKU_INFO. The leading "-- Constructing" marker is
            // an Entity SQL line comment inside the query text.
            builder.Append("\r\n    SELECT VALUE -- Constructing ALL_SKU_INFO\r\n        [IPointModel.Store.ALL_");
            // The appended pieces are cut at fixed widths, even in the middle of identifiers. For
            // example, "ALL_" here and "SKU_INFO" in this piece join to form the name
            // ALL_SKU_INFO. When editing, check the joined text, not a single piece.
            builder.Append("SKU_INFO](T1.[ALL_SKU_INFO.ID_SKU_Empresa], T1.[ALL_SKU_INFO.ID_SKU], T1.[ALL_SK");
            builder.Append("U_INFO.Es_Saldo], T1.[ALL_SKU_INFO.Estado], T1.[ALL_SKU_INFO.Estadistica_Reporte");
            builder.Append("s], T1.[ALL_SKU_INFO.ID_Producto_Empresa], T1.[ALL_SKU_INFO.ID_Empresa], T1.[ALL");
            builder.Append("_SKU_INFO.ID_Unidad_Stock], T1.[ALL_SKU_INFO.ID_Unidad_Venta], T1.[ALL_SKU_INFO.");
            builder.Append("ID_Calidad], T1.[ALL_SKU_INFO.ID_Lote], T1.[ALL_SKU_INFO.Borrado_SKU_EMPRESA], T");
            builder.Append("1.[ALL_SKU_INFO.ID_Producto], T1.[ALL_SKU_INFO.Codigo_Interno], T1.[ALL_SKU_INFO");
            builder.Append(".Codigo_Origen], T1.[ALL_SKU_INFO.Codigo_GTIN_EFACTURA], T1.[ALL_SKU_INFO.Descri");
            builder.Append("pcion], T1.[ALL_SKU_INFO.Descripcion_Abreviada], T1.[ALL_SKU_INFO.Descripcion_Or");
            builder.Append("igen], T1.[ALL_SKU_INFO.Descripcion_Completa], T1.[ALL_SKU_INFO.Nombre_Producto]");
            builder.Append(", T1.[ALL_SKU_INFO.Requiere_Talle], T1.[ALL_SKU_INFO.ID_Talleria_Producto], T1.[");
            builder.Append("ALL_SKU_INFO.ID_Temporada], T1.[ALL_SKU_INFO.Temporalidad], T1.[ALL_SKU_INFO.ID_");
            builder.Append("Tipo_Producto], T1.[ALL_SKU_INFO.ID_Unidad_Gestion], T1.[ALL_SKU_INFO.Unidad_Ges");
            builder.Append("tion_Codigo], T1.[ALL_SKU_INFO.Unidad_Gestion_Nombre], T1.[ALL_SKU_INFO.ID_Image");
            builder.Append("n_Principal], T1.[ALL_SKU_INFO.Borrado_Producto], T1.[ALL_SKU_INFO.CALIDAD_COD],");
            builder.Append(" T1.[ALL_SKU_INFO.Calidad_Nombre], T1.[ALL_SKU_INFO.TALLE_COD], T1.[ALL_SKU_INFO");
            builder.Append(".TALLE_VAL1], T1.[ALL_SKU_INFO.TALLE_VAL2], T1.[ALL_SKU_INFO.TALLE_VAL3], T1.[AL");
            builder.Append("L_SKU_INFO.TALLE_Orden], T1.[ALL_SKU_INFO.ID_Talle], T1.[ALL_SKU_INFO.Codigo_Bar");
            builder.Append("ras], T1.[ALL_SKU_INFO.ID_Codigo_Barra], T1.[ALL_SKU_INFO.COD_BARRA_ES_INTERNO],");
            builder.Append(" T1.[ALL_SKU_INFO.TEMPORADA_COD], T1.[ALL_SKU_INFO.TEMPORADA_NOMBRE], T1.[ALL_SK");
            builder.Append("U_INFO.ID_Impuesto], T1.[ALL_SKU_INFO.Impuesto_Tasa], T1.[ALL_SKU_INFO.Impuesto_");
            builder.Append("Nombre], T1.[ALL_SKU_INFO.Activo], T1.[ALL_SKU_INFO.A_Liquidar], T1.[ALL_SKU_INF");
            builder.Append("O.TAG_ON], T1.[ALL_SKU_INFO.Importado], T1.[ALL_SKU_INFO.Saldo_Nivel_Producto], ");
            builder.Append("T1.[ALL_SKU_INFO.ID_PROVEEDOR], T1.[ALL_SKU_INFO.Fecha_Inicio_Venta], T1.[ALL_SK");
            // The constructor's argument list closes here, and the FROM clause opens a nested
            // SELECT with the alias T1. The outer constructor reads only T1's aliased columns,
            // never the source extent directly.
            builder.Append("U_INFO.contabiliza_stock], T1.[ALL_SKU_INFO.ID_COSTO_SKU])\r\n    FROM (\r\n        ");
            // Each source property is renamed to a bracketed dotted alias such as
            // [ALL_SKU_INFO.ID_SKU]. These aliases are what the outer constructor refers to as
            // T1.[...]. An alias renamed here must be renamed in the constructor list above as
            // well.
            builder.Append("SELECT \r\n            T.ID_SKU_Empresa AS [ALL_SKU_INFO.ID_SKU_Empresa], \r\n      ");
            builder.Append("      T.ID_SKU AS [ALL_SKU_INFO.ID_SKU], \r\n            T.Es_Saldo AS [ALL_SKU_IN");
            builder.Append("FO.Es_Saldo], \r\n            T.Estado AS [ALL_SKU_INFO.Estado], \r\n            T.E");
            builder.Append("stadistica_Reportes AS [ALL_SKU_INFO.Estadistica_Reportes], \r\n            T.ID_P");
            builder.Append("roducto_Empresa AS [ALL_SKU_INFO.ID_Producto_Empresa], \r\n            T.ID_Empres");
            builder.Append("a AS [ALL_SKU_INFO.ID_Empresa], \r\n            T.ID_Unidad_Stock AS [ALL_SKU_INFO");
            builder.Append(".ID_Unidad_Stock], \r\n            T.ID_Unidad_Venta AS [ALL_SKU_INFO.ID_Unidad_Ve");
            builder.Append("nta], \r\n            T.ID_Calidad AS [ALL_SKU_INFO.ID_Calidad], \r\n            T.I");
            builder.Append("D_Lote AS [ALL_SKU_INFO.ID_Lote], \r\n            T.Borrado_SKU_EMPRESA AS [ALL_SK");
            builder.Append("U_INFO.Borrado_SKU_EMPRESA], \r\n            T.ID_Producto AS [ALL_SKU_INFO.ID_Pro");
            builder.Append("ducto], \r\n            T.Codigo_Interno AS [ALL_SKU_INFO.Codigo_Interno], \r\n     ");
            builder.Append("       T.Codigo_Origen AS [ALL_SKU_INFO.Codigo_Origen], \r\n            T.Codigo_G");
            builder.Append("TIN_EFACTURA AS [ALL_SKU_INFO.Codigo_GTIN_EFACTURA], \r\n            T.Descripcion");
            builder.Append(" AS [ALL_SKU_INFO.Descripcion], \r\n            T.Descripcion_Abreviada AS [ALL_SK");
            builder.Append("U_INFO.Descripcion_Abreviada], \r\n            T.Descripcion_Origen AS [ALL_SKU_IN");
            builder.Append("FO.Descripcion_Origen], \r\n            T.Descripcion_Completa AS [ALL_SKU_INFO.De");
            builder.Append("scripcion_Completa], \r\n            T.Nombre_Producto AS [ALL_SKU_INFO.Nombre_Pro");
            builder.Append("ducto], \r\n            T.Requiere_Talle AS [ALL_SKU_INFO.Requiere_Talle], \r\n     ");
            builder.Append("       T.ID_Talleria_Producto AS [ALL_SKU_INFO.ID_Talleria_Producto], \r\n        ");
            // The conceptual property tTemporalidad feeds the store column alias Temporalidad.
            // This is the one place where the names differ between the two sides. GetView510
            // applies the reverse mapping.
            builder.Append("    T.ID_Temporada AS [ALL_SKU_INFO.ID_Temporada], \r\n            T.tTemporalidad");
            builder.Append(" AS [ALL_SKU_INFO.Temporalidad], \r\n            T.ID_Tipo_Producto AS [ALL_SKU_IN");
            builder.Append("FO.ID_Tipo_Producto], \r\n            T.ID_Unidad_Gestion AS [ALL_SKU_INFO.ID_Unid");
            builder.Append("ad_Gestion], \r\n            T.Unidad_Gestion_Codigo AS [ALL_SKU_INFO.Unidad_Gesti");
            builder.Append("on_Codigo], \r\n            T.Unidad_Gestion_Nombre AS [ALL_SKU_INFO.Unidad_Gestio");
            builder.Append("n_Nombre], \r\n            T.ID_Imagen_Principal AS [ALL_SKU_INFO.ID_Imagen_Princi");
            builder.Append("pal], \r\n            T.Borrado_Producto AS [ALL_SKU_INFO.Borrado_Producto], \r\n   ");
            builder.Append("         T.CALIDAD_COD AS [ALL_SKU_INFO.CALIDAD_COD], \r\n            T.Calidad_No");
            builder.Append("mbre AS [ALL_SKU_INFO.Calidad_Nombre], \r\n            T.TALLE_COD AS [ALL_SKU_INF");
            builder.Append("O.TALLE_COD], \r\n            T.TALLE_VAL1 AS [ALL_SKU_INFO.TALLE_VAL1], \r\n       ");
            builder.Append("     T.TALLE_VAL2 AS [ALL_SKU_INFO.TALLE_VAL2], \r\n            T.TALLE_VAL3 AS [A");
            builder.Append("LL_SKU_INFO.TALLE_VAL3], \r\n            T.TALLE_Orden AS [ALL_SKU_INFO.TALLE_Orde");
            builder.Append("n], \r\n            T.ID_Talle AS [ALL_SKU_INFO.ID_Talle], \r\n            T.Codigo_");
            builder.Append("Barras AS [ALL_SKU_INFO.Codigo_Barras], \r\n            T.ID_Codigo_Barra AS [ALL_");
            builder.Append("SKU_INFO.ID_Codigo_Barra], \r\n            T.COD_BARRA_ES_INTERNO AS [ALL_SKU_INFO");
            builder.Append(".COD_BARRA_ES_INTERNO], \r\n            T.TEMPORADA_COD AS [ALL_SKU_INFO.TEMPORADA");
            builder.Append("_COD], \r\n            T.TEMPORADA_NOMBRE AS [ALL_SKU_INFO.TEMPORADA_NOMBRE], \r\n  ");
            builder.Append("          T.ID_Impuesto AS [ALL_SKU_INFO.ID_Impuesto], \r\n            T.Impuesto_");
            builder.Append("Tasa AS [ALL_SKU_INFO.Impuesto_Tasa], \r\n            T.Impuesto_Nombre AS [ALL_SK");
            builder.Append("U_INFO.Impuesto_Nombre], \r\n            T.Activo AS [ALL_SKU_INFO.Activo], \r\n    ");
            builder.Append("        T.A_Liquidar AS [ALL_SKU_INFO.A_Liquidar], \r\n            T.TAG_ON AS [AL");
            builder.Append("L_SKU_INFO.TAG_ON], \r\n            T.Importado AS [ALL_SKU_INFO.Importado], \r\n   ");
            builder.Append("         T.Saldo_Nivel_Producto AS [ALL_SKU_INFO.Saldo_Nivel_Producto], \r\n      ");
            builder.Append("      T.ID_PROVEEDOR AS [ALL_SKU_INFO.ID_PROVEEDOR], \r\n            T.Fecha_Inici");
            builder.Append("o_Venta AS [ALL_SKU_INFO.Fecha_Inicio_Venta], \r\n            T.contabiliza_stock ");
            builder.Append("AS [ALL_SKU_INFO.contabiliza_stock], \r\n            T.ID_COSTO_SKU AS [ALL_SKU_IN");
            // _from0 is a constant True column that the outer constructor never reads. The source
            // is the conceptual entity set IPointEntities.ALL_SKU_INFO, aliased T. That makes this
            // view's data flow from entities toward the table.
            builder.Append("FO.ID_COSTO_SKU], \r\n            True AS _from0\r\n        FROM IPointEntities.ALL_");
            builder.Append("SKU_INFO AS T\r\n    ) AS T1");
            // The key names the extent this text defines, not the extent it reads from. Swapping
            // the key with the FROM target would pair the text with the wrong side of the mapping.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.ALL_SKU_INFO", builder.ToString());
        }
        
        /// <summary>
        /// Returns the view keyed by the conceptual entity set IPointEntities.ALL_SKU_INFO. Its
        /// text reads the store table IPointModelStoreContainer.ALL_SKU_INFO and builds one
        /// IPointModel.ALL_SKU_INFO entity per row. It carries the same columns as GetView509, with
        /// two differences: the argument order and the Temporalidad name.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView510()
        {
            // This capacity is six characters larger than the one in GetView509. The difference
            // matches the extra "t" and wording changes in the text, but the capacity only
            // presizes the buffer and does not limit the output.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(5712);
            // The conceptual type IPointModel.ALL_SKU_INFO takes its arguments by position in its
            // own property order, which differs from the store order. For example,
            // Estadistica_Reportes is the fifth argument in GetView509 but appears near the end of
            // this list. Codigo_GTIN_EFACTURA moves to the very last position.
            builder.Append("\r\n    SELECT VALUE -- Constructing ALL_SKU_INFO\r\n        [IPointModel.ALL_SKU_IN");
            builder.Append("FO](T1.[ALL_SKU_INFO.ID_SKU_Empresa], T1.[ALL_SKU_INFO.ID_SKU], T1.[ALL_SKU_INFO");
            builder.Append(".Es_Saldo], T1.[ALL_SKU_INFO.Estado], T1.[ALL_SKU_INFO.ID_Producto_Empresa], T1.");
            builder.Append("[ALL_SKU_INFO.ID_Empresa], T1.[ALL_SKU_INFO.ID_Unidad_Stock], T1.[ALL_SKU_INFO.I");
            builder.Append("D_Unidad_Venta], T1.[ALL_SKU_INFO.ID_Calidad], T1.[ALL_SKU_INFO.ID_Lote], T1.[AL");
            builder.Append("L_SKU_INFO.Borrado_SKU_EMPRESA], T1.[ALL_SKU_INFO.ID_Producto], T1.[ALL_SKU_INFO");
            builder.Append(".Codigo_Interno], T1.[ALL_SKU_INFO.Codigo_Origen], T1.[ALL_SKU_INFO.Descripcion]");
            builder.Append(", T1.[ALL_SKU_INFO.Descripcion_Origen], T1.[ALL_SKU_INFO.Descripcion_Completa], ");
            builder.Append("T1.[ALL_SKU_INFO.Nombre_Producto], T1.[ALL_SKU_INFO.Requiere_Talle], T1.[ALL_SKU");
            builder.Append("_INFO.ID_Talleria_Producto], T1.[ALL_SKU_INFO.ID_Temporada], T1.[ALL_SKU_INFO.ID");
            builder.Append("_Tipo_Producto], T1.[ALL_SKU_INFO.ID_Unidad_Gestion], T1.[ALL_SKU_INFO.ID_Imagen");
            builder.Append("_Principal], T1.[ALL_SKU_INFO.Borrado_Producto], T1.[ALL_SKU_INFO.CALIDAD_COD], ");
            builder.Append("T1.[ALL_SKU_INFO.TALLE_COD], T1.[ALL_SKU_INFO.TALLE_VAL1], T1.[ALL_SKU_INFO.TALL");
            builder.Append("E_VAL2], T1.[ALL_SKU_INFO.TALLE_VAL3], T1.[ALL_SKU_INFO.ID_Talle], T1.[ALL_SKU_I");
            builder.Append("NFO.Codigo_Barras], T1.[ALL_SKU_INFO.COD_BARRA_ES_INTERNO], T1.[ALL_SKU_INFO.TEM");
            builder.Append("PORADA_COD], T1.[ALL_SKU_INFO.TEMPORADA_NOMBRE], T1.[ALL_SKU_INFO.Calidad_Nombre");
            builder.Append("], T1.[ALL_SKU_INFO.ID_Impuesto], T1.[ALL_SKU_INFO.Impuesto_Tasa], T1.[ALL_SKU_I");
            builder.Append("NFO.Impuesto_Nombre], T1.[ALL_SKU_INFO.Activo], T1.[ALL_SKU_INFO.ID_Codigo_Barra");
            builder.Append("], T1.[ALL_SKU_INFO.A_Liquidar], T1.[ALL_SKU_INFO.Saldo_Nivel_Producto], T1.[ALL");
            builder.Append("_SKU_INFO.Unidad_Gestion_Codigo], T1.[ALL_SKU_INFO.Unidad_Gestion_Nombre], T1.[A");
            builder.Append("LL_SKU_INFO.Descripcion_Abreviada], T1.[ALL_SKU_INFO.TAG_ON], T1.[ALL_SKU_INFO.I");
            // In the constructor, the conceptual name tTemporalidad holds its place in the
            // conceptual property order, between TALLE_Orden and ID_PROVEEDOR.
            builder.Append("mportado], T1.[ALL_SKU_INFO.TALLE_Orden], T1.[ALL_SKU_INFO.tTemporalidad], T1.[A");
            builder.Append("LL_SKU_INFO.ID_PROVEEDOR], T1.[ALL_SKU_INFO.ID_COSTO_SKU], T1.[ALL_SKU_INFO.Fech");
            builder.Append("a_Inicio_Venta], T1.[ALL_SKU_INFO.contabiliza_stock], T1.[ALL_SKU_INFO.Estadisti");
            builder.Append("ca_Reportes], T1.[ALL_SKU_INFO.Codigo_GTIN_EFACTURA])\r\n    FROM (\r\n        SELEC");
            builder.Append("T \r\n            T.ID_SKU_Empresa AS [ALL_SKU_INFO.ID_SKU_Empresa], \r\n           ");
            builder.Append(" T.ID_SKU AS [ALL_SKU_INFO.ID_SKU], \r\n            T.Es_Saldo AS [ALL_SKU_INFO.Es");
            builder.Append("_Saldo], \r\n            T.Estado AS [ALL_SKU_INFO.Estado], \r\n            T.ID_Pro");
            builder.Append("ducto_Empresa AS [ALL_SKU_INFO.ID_Producto_Empresa], \r\n            T.ID_Empresa ");
            builder.Append("AS [ALL_SKU_INFO.ID_Empresa], \r\n            T.ID_Unidad_Stock AS [ALL_SKU_INFO.I");
            builder.Append("D_Unidad_Stock], \r\n            T.ID_Unidad_Venta AS [ALL_SKU_INFO.ID_Unidad_Vent");
            builder.Append("a], \r\n            T.ID_Calidad AS [ALL_SKU_INFO.ID_Calidad], \r\n            T.ID_");
            builder.Append("Lote AS [ALL_SKU_INFO.ID_Lote], \r\n            T.Borrado_SKU_EMPRESA AS [ALL_SKU_");
            builder.Append("INFO.Borrado_SKU_EMPRESA], \r\n            T.ID_Producto AS [ALL_SKU_INFO.ID_Produ");
            builder.Append("cto], \r\n            T.Codigo_Interno AS [ALL_SKU_INFO.Codigo_Interno], \r\n       ");
            builder.Append("     T.Codigo_Origen AS [ALL_SKU_INFO.Codigo_Origen], \r\n            T.Descripcio");
            builder.Append("n AS [ALL_SKU_INFO.Descripcion], \r\n            T.Descripcion_Origen AS [ALL_SKU_");
            builder.Append("INFO.Descripcion_Origen], \r\n            T.Descripcion_Completa AS [ALL_SKU_INFO.");
            builder.Append("Descripcion_Completa], \r\n            T.Nombre_Producto AS [ALL_SKU_INFO.Nombre_P");
            builder.Append("roducto], \r\n            T.Requiere_Talle AS [ALL_SKU_INFO.Requiere_Talle], \r\n   ");
            builder.Append("         T.ID_Talleria_Producto AS [ALL_SKU_INFO.ID_Talleria_Producto], \r\n      ");
            builder.Append("      T.ID_Temporada AS [ALL_SKU_INFO.ID_Temporada], \r\n            T.ID_Tipo_Pro");
            builder.Append("ducto AS [ALL_SKU_INFO.ID_Tipo_Producto], \r\n            T.ID_Unidad_Gestion AS [");
            builder.Append("ALL_SKU_INFO.ID_Unidad_Gestion], \r\n            T.ID_Imagen_Principal AS [ALL_SKU");
            builder.Append("_INFO.ID_Imagen_Principal], \r\n            T.Borrado_Producto AS [ALL_SKU_INFO.Bo");
            builder.Append("rrado_Producto], \r\n            T.CALIDAD_COD AS [ALL_SKU_INFO.CALIDAD_COD], \r\n  ");
            builder.Append("          T.TALLE_COD AS [ALL_SKU_INFO.TALLE_COD], \r\n            T.TALLE_VAL1 AS");
            builder.Append(" [ALL_SKU_INFO.TALLE_VAL1], \r\n            T.TALLE_VAL2 AS [ALL_SKU_INFO.TALLE_VA");
            builder.Append("L2], \r\n            T.TALLE_VAL3 AS [ALL_SKU_INFO.TALLE_VAL3], \r\n            T.ID");
            builder.Append("_Talle AS [ALL_SKU_INFO.ID_Talle], \r\n            T.Codigo_Barras AS [ALL_SKU_INF");
            builder.Append("O.Codigo_Barras], \r\n            T.COD_BARRA_ES_INTERNO AS [ALL_SKU_INFO.COD_BARR");
            builder.Append("A_ES_INTERNO], \r\n            T.TEMPORADA_COD AS [ALL_SKU_INFO.TEMPORADA_COD], \r\n");
            builder.Append("            T.TEMPORADA_NOMBRE AS [ALL_SKU_INFO.TEMPORADA_NOMBRE], \r\n           ");
            builder.Append(" T.Calidad_Nombre AS [ALL_SKU_INFO.Calidad_Nombre], \r\n            T.ID_Impuesto ");
            builder.Append("AS [ALL_SKU_INFO.ID_Impuesto], \r\n            T.Impuesto_Tasa AS [ALL_SKU_INFO.Im");
            builder.Append("puesto_Tasa], \r\n            T.Impuesto_Nombre AS [ALL_SKU_INFO.Impuesto_Nombre],");
            builder.Append(" \r\n            T.Activo AS [ALL_SKU_INFO.Activo], \r\n            T.ID_Codigo_Barr");
            builder.Append("a AS [ALL_SKU_INFO.ID_Codigo_Barra], \r\n            T.A_Liquidar AS [ALL_SKU_INFO");
            builder.Append(".A_Liquidar], \r\n            T.Saldo_Nivel_Producto AS [ALL_SKU_INFO.Saldo_Nivel_");
            builder.Append("Producto], \r\n            T.Unidad_Gestion_Codigo AS [ALL_SKU_INFO.Unidad_Gestion");
            builder.Append("_Codigo], \r\n            T.Unidad_Gestion_Nombre AS [ALL_SKU_INFO.Unidad_Gestion_");
            builder.Append("Nombre], \r\n            T.Descripcion_Abreviada AS [ALL_SKU_INFO.Descripcion_Abre");
            builder.Append("viada], \r\n            T.TAG_ON AS [ALL_SKU_INFO.TAG_ON], \r\n            T.Importa");
            builder.Append("do AS [ALL_SKU_INFO.Importado], \r\n            T.TALLE_Orden AS [ALL_SKU_INFO.TAL");
            // Here the store column Temporalidad is read and exposed as the alias tTemporalidad.
            // This mirrors the mapping in GetView509 in the opposite direction, so a value
            // round-trips between the two names.
            builder.Append("LE_Orden], \r\n            T.Temporalidad AS [ALL_SKU_INFO.tTemporalidad], \r\n     ");
            builder.Append("       T.ID_PROVEEDOR AS [ALL_SKU_INFO.ID_PROVEEDOR], \r\n            T.ID_COSTO_S");
            builder.Append("KU AS [ALL_SKU_INFO.ID_COSTO_SKU], \r\n            T.Fecha_Inicio_Venta AS [ALL_SK");
            builder.Append("U_INFO.Fecha_Inicio_Venta], \r\n            T.contabiliza_stock AS [ALL_SKU_INFO.c");
            builder.Append("ontabiliza_stock], \r\n            T.Estadistica_Reportes AS [ALL_SKU_INFO.Estadis");
            builder.Append("tica_Reportes], \r\n            T.Codigo_GTIN_EFACTURA AS [ALL_SKU_INFO.Codigo_GTI");
            // _from0 is again an unused True marker. The source is the store table in
            // IPointModelStoreContainer, which makes this the read direction, from table to
            // entities.
            builder.Append("N_EFACTURA], \r\n            True AS _from0\r\n        FROM IPointModelStoreContaine");
            builder.Append("r.ALL_SKU_INFO AS T\r\n    ) AS T1");
            // The key is the conceptual entity set, and the text reads from the store container. A
            // lookup by the conceptual set name therefore gets back the text that rebuilds its
            // entities from the table.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ALL_SKU_INFO", builder.ToString());
        }
    }
}
