/*
 * Supplies Entity Framework with mapping views as Entity SQL text, one query per entity set. Each
 * private method fills a new StringBuilder with one query and returns it paired with the qualified
 * name of the entity set it defines. Every query has two layers. An inner SELECT reads one
 * IPointModelStoreContainer table and renames each column to an alias of the form Type_Property.
 * An outer SELECT VALUE passes those aliases to the constructor of the matching IPointModel type.
 * The methods share no state and can run in any order.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;

    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for "IPointEntities.CalidadSet" from the Calidad table. The returned key
        /// must match the entity set name exactly, because it names the set this query
        /// materializes.
        /// </summary>
        private KeyValuePair<string, string> GetView264()
        {
            // The 1116 is only an initial capacity. If the appended text is longer, the builder
            // grows, so this number affects allocation but never the query text.
            System.Text.StringBuilder builder3 = new System.Text.StringBuilder(1116);
            // The "--" starts an Entity SQL line comment that runs to the next \r\n. That line
            // break keeps the [IPointModel.Calidad] constructor parseable; dropping it would
            // comment the constructor out. The constructor arguments are positional and follow the
            // property order of the Calidad type, with Calidad_IDCalidad first, Calidad_Borrado
            // nineteenth and Calidad_SolicitarPrecioAlFacturar twentieth, so an inserted or
            // reordered argument shifts every later value into the wrong property.
            builder3.Append("\r\n    SELECT VALUE -- " +
                "Constructing CalidadSet\r\n        [IPointModel.Calidad](T1.Calidad_IDCalidad, T" +
                "1.Calidad_Codigo, T1.Calidad_Nombre, T1.Calidad_Orden, T1.Calidad_Descuento, T1.Ca" +
                "lidad_Descripcion, T1.Calidad_EsVendible, T1.Calidad_UsrCreacion, T1.Calidad_FechaC" +
                "reacion, T1.Calidad_UsrModificacion, T1.Calidad_FechaModificacion, T1.Calidad_Dato1," +
                " T1.Calidad_Dato2, T1.Calidad_Dato3, T1.Calidad_Dato4, T1.Calidad_Dato5, T1.Calidad_" +
                "Dato6, T1.Calidad_RowVersion, T1.Calidad_Borrado, T1.Calidad_SolicitarPrecioAlFactur" +
                "ar)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Calidad AS Calidad_IDCalidad," +
                " \r\n            T.Codigo AS Calidad_Codigo, \r\n            T.Nombre AS Calidad_Nombre" +
                ", \r\n            T.Orden AS Calidad_Orden, \r\n            T.Descuento AS Calidad_Des" +
                "cuento, \r\n            T.Descripcion AS Calidad_Descripcion, \r\n            T.Es_Vendi" +
                "ble AS Calidad_EsVendible, \r\n            T.Usr_Creacion AS Calidad_UsrCreacion, \r\n  " +
                "          T.Fecha_Creacion AS Calidad_FechaCreacion, \r\n            T.Usr_Modifica" +
                "cion AS Calidad_UsrModificacion, \r\n            T.Fecha_Modificacion AS Calidad_Fech" +
                "aModificacion, \r\n            T.Dato1 AS Calidad_Dato1, \r\n            T.Dato2 AS Ca" +
                "lidad_Dato2, \r\n            T.Dato3 AS Calidad_Dato3, \r\n            T.Dato4 AS Calida" +
                "d_Dato4, \r\n            T.Dato5 AS Calidad_Dato5, \r\n            T.Dato6 AS Calidad_");
            // This Append continues the text in the middle of the alias Calidad_Dato6, and the two
            // pieces are joined with nothing between them. A split can therefore fall anywhere,
            // but an edit must keep both halves intact. The constant "True AS _from0" column is
            // projected by the inner query, and the outer constructor never reads it.
            builder3.Append("Dato6, \r\n            T.Row_Version AS Calidad_RowVersion, \r\n            T." +
                "Borrado AS Calidad_Borrado, \r\n            T.Solicitar_Precio_Al_Facturar AS Calidad" +
                "_SolicitarPrecioAlFacturar, \r\n            True AS _from0\r\n        FROM IPointMode" +
                "lStoreContainer.Calidad AS T\r\n    ) AS T1");
            // The value is the whole query as one string. The key has the container prefix and the
            // set name, not the store table name.
            return new KeyValuePair<string, string>("IPointEntities.CalidadSet", builder3.ToString());
        }
        /// <summary>
        /// Builds the view for CampanaPublicitariaSet from the store table Campana_Publicitaria.
        /// The store table name has underscores and the set name does not, so each must be kept
        /// exactly as written.
        /// </summary>
        private KeyValuePair<string, string> GetView265()
        {
            // An initial capacity only; the resulting text is the same whatever this number is.
            System.Text.StringBuilder builder3 = new System.Text.StringBuilder(704);
            // Sixteen constructor arguments, from CampanaPublicitaria_IDCampanaPublicitaria to
            // CampanaPublicitaria_Borrado. The outer list refers only to aliases, such as the one
            // made from column ID_Campana_Publicitaria. Renaming a store column means editing only
            // the inner SELECT, while renaming an alias means editing both layers.
            builder3.Append("\r\n    SELECT VALUE -- " +
                "Constructing CampanaPublicitariaSet\r\n        [IPointModel.CampanaPublicitaria](" +
                "T1.CampanaPublicitaria_IDCampanaPublicitaria, T1.CampanaPublicitaria_Nombre, T1.Camp" +
                "anaPublicitaria_Descripcion, T1.CampanaPublicitaria_Fecha, T1.CampanaPublicitaria_" +
                "UsrCreacion, T1.CampanaPublicitaria_FechaCreacion, T1.CampanaPublicitaria_UsrModific" +
                "acion, T1.CampanaPublicitaria_FechaModificacion, T1.CampanaPublicitaria_Dato1, T1.Cam" +
                "panaPublicitaria_Dato2, T1.CampanaPublicitaria_Dato3, T1.CampanaPublicitaria_Dato4, T" +
                "1.CampanaPublicitaria_Dato5, T1.CampanaPublicitaria_Dato6, T1.CampanaPublicitaria_Row" +
                "Version, T1.CampanaPublicitaria_Borrado)\r\n    FROM (\r\n        SELECT \r\n           " +
                " T.ID_Campana_Publicitaria AS CampanaPublicitaria_IDCampanaPublicitaria, \r\n         " +
                "   T.Nombre AS CampanaPublicitaria_Nombre, \r\n            T.Descripcion AS Campana" +
                "Publicitaria_Descripcion, \r\n            T.Fecha AS CampanaPublicitaria_Fecha, \r\n   " +
                "         T.Usr_Creacion AS CampanaPublicitaria_UsrCreacion, \r\n            T.Fecha_C" +
                "reacion AS CampanaPublicitaria_FechaCreacion, \r\n            T.Usr_Modificacion AS C" +
                "ampanaPublicitaria_UsrModificacion, \r\n            T.Fecha_Modificacion AS Campana" +
                "Publicitaria_FechaModificacion, \r\n            T.Dato1 AS CampanaPublicitaria_Dato1, " +
                "\r\n            T.Dato2 AS CampanaPublicitaria_Dato2, \r\n            T.Dato3 AS Campan" +
                "aPublicitaria_Dato3, \r\n            T.Dato4 AS CampanaPublicitaria_Dato4, \r\n         ");
            // This split falls inside the leading spaces of a line, which Entity SQL ignores.
            builder3.Append("   T.Dato5 AS CampanaPublicitaria_Dato5, \r\n            T.Dato6 AS Campa" +
                "naPublicitaria_Dato6, \r\n            T.Row_Version AS CampanaPublicitaria_RowVersio" +
                "n, \r\n            T.Borrado AS CampanaPublicitaria_Borrado, \r\n            True AS _" +
                "from0\r\n        FROM IPointModelStoreContainer.Campana_Publicitaria AS T\r\n    ) AS T" +
                "1");
            // The returned key pairs this query with CampanaPublicitariaSet.
            return new KeyValuePair<string, string>("IPointEntities.CampanaPublicitariaSet", builder3.ToString());
        }
        /// <summary>
        /// Builds the view for CartonSet from the Carton table. This view has no Borrado column:
        /// its nineteen arguments end at Carton_RowVersion.
        /// </summary>
        private KeyValuePair<string, string> GetView266()
        {
            System.Text.StringBuilder builder3 = new System.Text.StringBuilder(1064);
            // The property alias Carton_IDRemito is read from column T.ID_Documento. It is the
            // only alias in this view whose store name differs by more than underscores; the
            // others differ only by underscores, as with Codigo_Barras becoming
            // Carton_CodigoBarras.
            builder3.Append("\r\n    SELECT VALUE -- " +
                "Constructing CartonSet\r\n        [IPointModel.Carton](T1.Carton_IDCarton, T1" +
                ".Carton_Numero, T1.Carton_CodigoBarras, T1.Carton_Peso, T1.Carton_Abierta, T1.Carton" +
                "_IDRemito, T1.Carton_IDDepositoUbicacion, T1.Carton_IDTipoCarton, T1.Carton_UsrCreaci" +
                "on, T1.Carton_FechaCreacion, T1.Carton_UsrModificacion, T1.Carton_FechaModificacion, " +
                "T1.Carton_Dato1, T1.Carton_Dato2, T1.Carton_Dato3, T1.Carton_Dato4, T1.Carton_Dato5, " +
                "T1.Carton_Dato6, T1.Carton_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T" +
                ".ID_Carton AS Carton_IDCarton, \r\n            T.Numero AS Carton_Numero, \r\n           " +
                " T.Codigo_Barras AS Carton_CodigoBarras, \r\n            T.Peso AS Carton_Peso, \r\n   " +
                "         T.Abierta AS Carton_Abierta, \r\n            T.ID_Documento AS Carton_IDRemi" +
                "to, \r\n            T.ID_Deposito_Ubicacion AS Carton_IDDepositoUbicacion, \r\n        " +
                "    T.ID_Tipo_Carton AS Carton_IDTipoCarton, \r\n            T.Usr_Creacion AS Carton" +
                "_UsrCreacion, \r\n            T.Fecha_Creacion AS Carton_FechaCreacion, \r\n            T." +
                "Usr_Modificacion AS Carton_UsrModificacion, \r\n            T.Fecha_Modificacion AS C" +
                "arton_FechaModificacion, \r\n            T.Dato1 AS Carton_Dato1, \r\n            T.Dato2" +
                " AS Carton_Dato2, \r\n            T.Dato3 AS Carton_Dato3, \r\n            T.Dato4 AS Carton_Dat");
            // The split here falls inside the alias Carton_Dato4, so the previous Append's
            // trailing "Carton_Dat" and this leading "o4" must stay together.
            builder3.Append("o4, \r\n            T.Dato5 AS Carton_Dato5, \r\n            T.Dato6 AS Carto" +
                "n_Dato6, \r\n            T.Row_Version AS Carton_RowVersion, \r\n            True AS _" +
                "from0\r\n        FROM IPointModelStoreContainer.Carton AS T\r\n    ) AS T1");
            // Pairs the Carton query with the "IPointEntities.CartonSet" key.
            return new KeyValuePair<string, string>("IPointEntities.CartonSet", builder3.ToString());
        }
        /// <summary>
        /// Builds the view for CartonSKUSet from table Carton_SKU. It has eight arguments, with no
        /// Dato columns and no Borrado.
        /// </summary>
        private KeyValuePair<string, string> GetView267()
        {
            System.Text.StringBuilder builder3 = new System.Text.StringBuilder(564);
            // The argument order is IDCarton, then IDSKUEmpresa, then Cantidad, then the four
            // audit columns and RowVersion. The whole query fits in a single Append.
            builder3.Append("\r\n    SELECT VALUE -- " +
                "Constructing CartonSKUSet\r\n        [IPointModel.CartonSKU](T1.CartonSKU_IDC" +
                "arton, T1.CartonSKU_IDSKUEmpresa, T1.CartonSKU_Cantidad, T1.CartonSKU_UsrCreacion, T1" +
                ".CartonSKU_FechaCreacion, T1.CartonSKU_UsrModificacion, T1.CartonSKU_FechaModificacio" +
                "n, T1.CartonSKU_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Carton" +
                " AS CartonSKU_IDCarton, \r\n            T.ID_SKU_Empresa AS CartonSKU_IDSKUEmpresa," +
                " \r\n            T.Cantidad AS CartonSKU_Cantidad, \r\n            T.Usr_Creacion AS Ca" +
                "rtonSKU_UsrCreacion, \r\n            T.Fecha_Creacion AS CartonSKU_FechaCreacion, \r\n  " +
                "          T.Usr_Modificacion AS CartonSKU_UsrModificacion, \r\n            T.Fecha_M" +
                "odificacion AS CartonSKU_FechaModificacion, \r\n            T.Row_Version AS CartonSK" +
                "U_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer" +
                ".Carton_SKU AS T\r\n    ) AS T1");
            // Pairs the query with "IPointEntities.CartonSKUSet".
            return new KeyValuePair<string, string>("IPointEntities.CartonSKUSet", builder3.ToString());
        }
        /// <summary>
        /// Builds the view for CartonSKUUFSet from table Carton_SKU_UF. It has eight arguments and
        /// no Dato or Borrado columns.
        /// </summary>
        private KeyValuePair<string, string> GetView268()
        {
            System.Text.StringBuilder builder3 = new System.Text.StringBuilder(568);
            // Here IDUnidadFisica comes first, ahead of IDCarton and IDSKUEmpresa. That differs
            // from the CartonSKU list above, so argument order cannot be copied between the two
            // views.
            builder3.Append("\r\n    SELECT VALUE -- " +
                "Constructing CartonSKUUFSet\r\n        [IPointModel.CartonSKUUF](T1.CartonSKUU" +
                "F_IDUnidadFisica, T1.CartonSKUUF_IDCarton, T1.CartonSKUUF_IDSKUEmpresa, T1.CartonSKU" +
                "UF_UsrCreacion, T1.CartonSKUUF_FechaCreacion, T1.CartonSKUUF_UsrModificacion, T1.Carto" +
                "nSKUUF_FechaModificacion, T1.CartonSKUUF_RowVersion)\r\n    FROM (\r\n        SELECT \r\n  " +
                "          T.ID_Unidad_Fisica AS CartonSKUUF_IDUnidadFisica, \r\n            T.ID_Carto" +
                "n AS CartonSKUUF_IDCarton, \r\n            T.ID_SKU_Empresa AS CartonSKUUF_IDSKUEmpres" +
                "a, \r\n            T.Usr_Creacion AS CartonSKUUF_UsrCreacion, \r\n            T.Fecha_Cre" +
                "acion AS CartonSKUUF_FechaCreacion, \r\n            T.Usr_Modificacion AS CartonSKUUF_" +
                "UsrModificacion, \r\n            T.Fecha_Modificacion AS CartonSKUUF_FechaModificacion," +
                " \r\n            T.Row_Version AS CartonSKUUF_RowVersion, \r\n            True AS _fro" +
                "m0\r\n        FROM IPointModelStoreContainer.Carton_SKU_UF AS T\r\n    ) AS T1");
            // Pairs the query with "IPointEntities.CartonSKUUFSet".
            return new KeyValuePair<string, string>("IPointEntities.CartonSKUUFSet", builder3.ToString());
        }
        /// <summary>
        /// Builds the view for CategoriaClienteRetailSet from table Categoria_Cliente_Retail. At
        /// 2472 it has the largest capacity hint in this class, which matches its longer aliases.
        /// </summary>
        private KeyValuePair<string, string> GetView269()
        {
            System.Text.StringBuilder builder3 = new System.Text.StringBuilder(2472);
            // Twenty-one arguments in positional order. IDListaPrecio is ninth, just before the
            // audit columns. Dato1 through Dato6 take positions fourteen to nineteen, then
            // RowVersion and Borrado.
            builder3.Append("\r\n    SELECT VALUE -- " +
                "Constructing CategoriaClienteRetailSet\r\n        [IPointModel.CategoriaClienteRe" +
                "tail](T1.CategoriaClienteRetail_IDCategoriaClienteRetail, T1.CategoriaClienteRetail_" +
                "Nombre, T1.CategoriaClienteRetail_CreditoMaximo, T1.CategoriaClienteRetail_Descripcio" +
                "n, T1.CategoriaClienteRetail_Descuento, T1.CategoriaClienteRetail_Habilitado, T1.Categ" +
                "oriaClienteRetail_LimiteCompraMonto, T1.CategoriaClienteRetail_LimiteCompraUnidades, T" +
                "1.CategoriaClienteRetail_IDListaPrecio, T1.CategoriaClienteRetail_UsrCreacion, T1.Categ" +
                "oriaClienteRetail_FechaCreacion, T1.CategoriaClienteRetail_UsrModificacion, T1.Categori" +
                "aClienteRetail_FechaModificacion, T1.CategoriaClienteRetail_Dato1, T1.CategoriaClienteRe" +
                "tail_Dato2, T1.CategoriaClienteRetail_Dato3, T1.CategoriaClienteRetail_Dato4, T1.Categor" +
                "iaClienteRetail_Dato5, T1.CategoriaClienteRetail_Dato6, T1.CategoriaClienteRetail_RowVer" +
                "sion, T1.CategoriaClienteRetail_Borrado)\r\n    FROM (\r\n        SELECT \r\n            " +
                "T.ID_Categoria_Cliente_Retail AS CategoriaClienteRetail_IDCategoriaClienteRetail, \r\n  " +
                "          T.Nombre AS CategoriaClienteRetail_Nombre, \r\n            T.Credito_Maxim" +
                "o AS CategoriaClienteRetail_CreditoMaximo, \r\n            T.Descripcion AS Categoria" +
                "ClienteRetail_Descripcion, \r\n            T.Descuento AS CategoriaClienteRetail_Descu" +
                "ento, \r\n            T.Habilitado AS CategoriaClienteRetail_Habilitado, \r\n            " +
                "T.Limite_Compra_Monto AS CategoriaClienteRetail_LimiteCompraMonto, \r\n            T.Limit" +
                "e_Compra_Unidades AS CategoriaClienteRetail_LimiteCompraUnidades, \r\n            T.ID_Lista");
            // This Append resumes in the middle of column name ID_Lista_Precio: "T.ID_Lista" ends
            // the previous piece and "_Precio" starts this one.
            builder3.Append("_Precio AS CategoriaClienteRetail_IDListaPrecio, \r\n            T.Usr_Creacio" +
                "n AS CategoriaClienteRetail_UsrCreacion, \r\n            T.Fecha_Creacion AS Categor" +
                "iaClienteRetail_FechaCreacion, \r\n            T.Usr_Modificacion AS CategoriaCliente" +
                "Retail_UsrModificacion, \r\n            T.Fecha_Modificacion AS CategoriaClienteRetail" +
                "_FechaModificacion, \r\n            T.Dato1 AS CategoriaClienteRetail_Dato1, \r\n        " +
                "    T.Dato2 AS CategoriaClienteRetail_Dato2, \r\n            T.Dato3 AS CategoriaClient" +
                "eRetail_Dato3, \r\n            T.Dato4 AS CategoriaClienteRetail_Dato4, \r\n            T." +
                "Dato5 AS CategoriaClienteRetail_Dato5, \r\n            T.Dato6 AS CategoriaClienteRetail_" +
                "Dato6, \r\n            T.Row_Version AS CategoriaClienteRetail_RowVersion, \r\n            " +
                "T.Borrado AS CategoriaClienteRetail_Borrado, \r\n            True AS _from0\r\n        FR" +
                "OM IPointModelStoreContainer.Categoria_Cliente_Retail AS T\r\n    ) AS T1");
            // Pairs the query with "IPointEntities.CategoriaClienteRetailSet".
            return new KeyValuePair<string, string>("IPointEntities.CategoriaClienteRetailSet", builder3.ToString());
        }
        /// <summary>
        /// Builds the view for CategoriaProductoSet from table Categoria_Producto. It has nineteen
        /// arguments, ending with Borrado and PermiteRepetirCodigos.
        /// </summary>
        private KeyValuePair<string, string> GetView270()
        {
            // Capacity hint only; the whole query is appended below in a single call.
            System.Text.StringBuilder builder3 = new System.Text.StringBuilder(1500);
            // EsNumerico sits between FechaCreacion and UsrModificacion here, not next to the
            // other descriptive columns. Only the outer constructor list binds positions, because
            // it reads each alias by name through T1, so the order of the inner SELECT does not
            // matter. Column ID_Cat_Prod_padre becomes alias CategoriaProducto_IDCatProdpadre.
            builder3.Append("\r\n    SELECT VALUE -- " +
                "Constructing CategoriaProductoSet\r\n        [IPointModel.CategoriaProducto](T1.C" +
                "ategoriaProducto_IDCategoriaProducto, T1.CategoriaProducto_Codigo, T1.CategoriaProdu" +
                "cto_Nombre, T1.CategoriaProducto_IDCatProdpadre, T1.CategoriaProducto_CantidadDigitos" +
                ", T1.CategoriaProducto_UsrCreacion, T1.CategoriaProducto_FechaCreacion, T1.CategoriaPr" +
                "oducto_EsNumerico, T1.CategoriaProducto_UsrModificacion, T1.CategoriaProducto_FechaMo" +
                "dificacion, T1.CategoriaProducto_Dato1, T1.CategoriaProducto_Dato2, T1.CategoriaProduc" +
                "to_Dato3, T1.CategoriaProducto_Dato4, T1.CategoriaProducto_Dato5, T1.CategoriaProducto_" +
                "Dato6, T1.CategoriaProducto_RowVersion, T1.CategoriaProducto_Borrado, T1.CategoriaProdu" +
                "cto_PermiteRepetirCodigos)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Categoria_P" +
                "roducto AS CategoriaProducto_IDCategoriaProducto, \r\n            T.Codigo AS Categori" +
                "aProducto_Codigo, \r\n            T.Nombre AS CategoriaProducto_Nombre, \r\n            T.I" +
                "D_Cat_Prod_padre AS CategoriaProducto_IDCatProdpadre, \r\n            T.Cantidad_Digitos A" +
                "S CategoriaProducto_CantidadDigitos, \r\n            T.Usr_Creacion AS CategoriaProducto_Us" +
                "rCreacion, \r\n            T.Fecha_Creacion AS CategoriaProducto_FechaCreacion, \r\n       " +
                "     T.Es_Numerico AS CategoriaProducto_EsNumerico, \r\n            T.Usr_Modificacion " +
                "AS CategoriaProducto_UsrModificacion, \r\n            T.Fecha_Modificacion AS Categor" +
                "iaProducto_FechaModificacion, \r\n            T.Dato1 AS CategoriaProducto_Dato1, \r\n      " +
                "      T.Dato2 AS CategoriaProducto_Dato2, \r\n            T.Dato3 AS CategoriaProducto" +
                "_Dato3, \r\n            T.Dato4 AS CategoriaProducto_Dato4, \r\n            T.Dato5 AS C" +
                "ategoriaProducto_Dato5, \r\n            T.Dato6 AS CategoriaProducto_Dato6, \r\n            " +
                "T.Row_Version AS CategoriaProducto_RowVersion, \r\n            T.Borrado AS CategoriaPro" +
                "ducto_Borrado, \r\n            T.Permite_Repetir_Codigos AS CategoriaProducto_PermiteRep" +
                "etirCodigos, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Cat" +
                "egoria_Producto AS T\r\n    ) AS T1");
            // Pairs the query with "IPointEntities.CategoriaProductoSet".
            return new KeyValuePair<string, string>("IPointEntities.CategoriaProductoSet", builder3.ToString());
        }
    }
}
