#pragma warning disable 1591

namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the view for ConfiguracionCodBarrasItemSet from Config_Cod_Barras_Item. The
        /// constructor gets twenty arguments, from ConfiguracionCodBarrasItem_IDConfigCodBarrasItem
        /// through ConfiguracionCodBarrasItem_DigitosDesde. The last three come after RowVersion:
        /// CaracterRelleno (18th), tTipoRelleno (19th) and DigitosDesde (20th). This method builds
        /// its text with a StringBuilder, while most of the methods below return a literal
        /// directly. The result is the same kind of pair either way.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView275()
        {
            // The initial capacity of 2555 characters is sized for the query text. If the appended
            // text fits within it, the builder never has to grow its buffer. If the text is
            // lengthened past 2555, the builder still works, but it reallocates while appending.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2555);
            // The first Append ends in the middle of the type name ("[IPointM") and the next
            // Append supplies the rest. The two calls only form valid Entity SQL when joined in
            // this order, so edit them as one string. The "-- Constructing" text is an Entity SQL
            // line comment, closed by the following "\r\n". Removing that line break would turn
            // the rest of the query into comment text.
            builder.Append("\r\n    SELECT VALUE -- Constructing ConfiguracionCodBarrasItemSet\r\n        [IPointM");
            // Entity SQL type constructors take their arguments by position. So the order of the
            // T1 aliases in the bracketed list must follow the property order of
            // IPointModel.ConfiguracionCodBarrasItem. For example,
            // T1.ConfiguracionCodBarrasItem_Posicion is the third argument, so it fills the third
            // property. The inner SELECT refers to columns and aliases by name, so reordering its
            // lines changes nothing. Reordering the outer list would put values into the wrong
            // properties or fail on a type mismatch.
            builder.Append("odel.ConfiguracionCodBarrasItem](T1.ConfiguracionCodBarrasItem_IDConfigCodBa" +
                    "rrasItem, T1.ConfiguracionCodBarrasItem_IDConfigCodBarras, T1.ConfiguracionCodBa" +
                    "rrasItem_Posicion, T1.ConfiguracionCodBarrasItem_Digitos, T1.ConfiguracionCodBarr" +
                    "asItem_tTipoItemCodigo, T1.ConfiguracionCodBarrasItem_IDCategoriaProducto, T1.Con" +
                    "figuracionCodBarrasItem_UsrCreacion, T1.ConfiguracionCodBarrasItem_FechaCreacion" +
                    ", T1.ConfiguracionCodBarrasItem_UsrModificacion, T1.ConfiguracionCodBarrasItem_F" +
                    "echaModificacion, T1.ConfiguracionCodBarrasItem_Dato1, T1.ConfiguracionCodBarras" +
                    "Item_Dato2, T1.ConfiguracionCodBarrasItem_Dato3, T1.ConfiguracionCodBarrasItem_D" +
                    "ato4, T1.ConfiguracionCodBarrasItem_Dato5, T1.ConfiguracionCodBarrasItem_Dato6, " +
                    "T1.ConfiguracionCodBarrasItem_RowVersion, T1.ConfiguracionCodBarrasItem_Caracter" +
                    "Relleno, T1.ConfiguracionCodBarrasItem_tTipoRelleno, T1.ConfiguracionCodBarrasIt" +
                    "em_DigitosDesde)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Config_Cod_Barra" +
                    "s_Item AS ConfiguracionCodBarrasItem_IDConfigCodBarrasItem, \r\n            T.ID_C" +
                    "onfig_Cod_Barras AS ConfiguracionCodBarrasItem_IDConfigCodBarras, \r\n            " +
                    "T.Posicion AS ConfiguracionCodBarrasItem_Posicion, \r\n            T.Digitos AS Co" +
                    "nfiguracionCodBarrasItem_Digitos, \r\n            T.Tipo_Item_Codigo AS Configurac" +
                    "ionCodBarrasItem_tTipoItemCodigo, \r\n            T.ID_Categoria_Producto AS Confi" +
                    "guracionCodBarrasItem_IDCategoriaProducto, \r\n            T.Usr_Creacion AS Confi" +
                    "guracionCodBarrasItem_UsrCreacion, \r\n            T.Fecha_Creacion AS Configuraci" +
                    "onCodBarrasItem_FechaCreacion, \r\n            T.Usr_Modificacion AS Configuracion" +
                    "CodBarrasItem_UsrModificacion, \r\n            T.Fecha_Modificacion AS Configuraci" +
                    "onCodBarrasItem_FechaModificacion, \r\n            T.Dato1 AS ConfiguracionCodBarr" +
                    "asItem_Dato1, \r\n            T.Dato2 AS ConfiguracionCodBarrasItem_Dato2, \r\n     " +
                    "       T.Dato3 AS ConfiguracionCodBarrasItem_Dato3, \r\n            T.Dato4 AS Con" +
                    "figuracionCodBarrasItem_Dato4, \r\n            T.Dato5 AS ConfiguracionCodBarrasIt" +
                    "em_Dato5, \r\n            T.Dato6 AS ConfiguracionCodBarrasItem_Dato6, \r\n         " +
                    "   T.Row_Version AS ConfiguracionCodBarrasItem_RowVersion, \r\n            T.Carac" +
                    "ter_Relleno AS ConfiguracionCodBarrasItem_CaracterRelleno, \r\n            T.Tipo_" +
                    "Relleno AS ConfiguracionCodBarrasItem_tTipoRelleno, \r\n            T.Digitos_Desd" +
                    "e AS ConfiguracionCodBarrasItem_DigitosDesde, \r\n            True AS _from0\r\n    " +
                    "    FROM IPointModelStoreContainer.Config_Cod_Barras_Item AS T\r\n    ) AS T1");
            // The key names the entity set this query serves, qualified by the IPointEntities
            // container. It must match the set name exactly for the pair to be tied to
            // ConfiguracionCodBarrasItemSet. The builder is turned into a string only once, here.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ConfiguracionCodBarrasItemSet", builder.ToString());
        }
        
        /// <summary>
        /// Returns the view for ConversionUnidadSet, read from Conversion_Unidad. There are fifteen
        /// constructor arguments. ID_Conversion_Unidad, ID_Unidad_Origen, ID_Unidad_Destino and
        /// Conversion come first. Then come the four audit columns, Dato1 to Dato6, and finally
        /// Row_Version.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView276()
        {
            // The value is a chain of string literals joined with +. C# folds such constant
            // concatenation into one string constant, so no concatenation runs when the method is
            // called. Each call returns that same constant text with the set name as key. Like the
            // other queries, the outer argument order must follow the property order of
            // IPointModel.ConversionUnidad.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ConversionUnidadSet", "\r\n    SELECT VALUE -- Constructing ConversionUnidadSet\r\n        [IPointModel.ConversionUn" +
                    "idad](T1.ConversionUnidad_IDConversionUnidad, T1.ConversionUnidad_IDUnidadOrigen" +
                    ", T1.ConversionUnidad_IDUnidadDestino, T1.ConversionUnidad_Conversion, T1.Convers" +
                    "ionUnidad_UsrCreacion, T1.ConversionUnidad_FechaCreacion, T1.ConversionUnidad_Usr" +
                    "Modificacion, T1.ConversionUnidad_FechaModificacion, T1.ConversionUnidad_Dato1, " +
                    "T1.ConversionUnidad_Dato2, T1.ConversionUnidad_Dato3, T1.ConversionUnidad_Dato4, " +
                    "T1.ConversionUnidad_Dato5, T1.ConversionUnidad_Dato6, T1.ConversionUnidad_RowVersi" +
                    "on)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Conversion_Unidad AS Convers" +
                    "ionUnidad_IDConversionUnidad, \r\n            T.ID_Unidad_Origen AS ConversionUnida" +
                    "d_IDUnidadOrigen, \r\n            T.ID_Unidad_Destino AS ConversionUnidad_IDUnidadD" +
                    "estino, \r\n            T.Conversion AS ConversionUnidad_Conversion, \r\n            " +
                    "T.Usr_Creacion AS ConversionUnidad_UsrCreacion, \r\n            T.Fecha_Creacion AS C" +
                    "onversionUnidad_FechaCreacion, \r\n            T.Usr_Modificacion AS ConversionUnidad_Usr" +
                    "Modificacion, \r\n            T.Fecha_Modificacion AS ConversionUnidad_FechaModificaci" +
                    "on, \r\n            T.Dato1 AS ConversionUnidad_Dato1, \r\n            T.Dato2 AS ConversionU" +
                    "nidad_Dato2, \r\n            T.Dato3 AS ConversionUnidad_Dato3, \r\n            T.Dato4 AS" +
                    " ConversionUnidad_Dato4, \r\n            T.Dato5 AS ConversionUnidad_Dato5, \r\n            " +
                    "T.Dato6 AS ConversionUnidad_Dato6, \r\n            T.Row_Version AS ConversionUnidad_Ro" +
                    "wVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Conver" +
                    "sion_Unidad AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Returns the view for CostoSet, read from Costo_SKU, with twenty-two constructor
        /// arguments. After RowVersion (18th) come IDEmpresa (19th) and the three UltimaCompra
        /// values (20th to 22nd). New properties therefore land after the row version here, not
        /// before it.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView277()
        {
            // Several column names differ from their property names, and only the AS aliases link
            // them. ID_Costo_SKU feeds Costo_IDCosto, the Costo column feeds Costo_CostoValor, and
            // Prtje_Costo_Segunda feeds Costo_PorcetajeCostoSegunda. The upper-case ID_EMPRESA and
            // ULTIMA_COMPRA_ columns are written as the store spells them. A rename on either side
            // must update both the alias and the matching T1 reference.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.CostoSet", "\r\n    SELECT VALUE -- Constructing CostoSet\r\n        [IPointModel.Costo](T1.Costo_I" +
                    "DCosto, T1.Costo_CostoValor, T1.Costo_CostoFinanciero, T1.Costo_PorcetajeCostoSeg" +
                    "unda, T1.Costo_PorcentajePrevisionObs, T1.Costo_Vigencia, T1.Costo_IDMoneda, T1.C" +
                    "osto_UsrCreacion, T1.Costo_FechaCreacion, T1.Costo_UsrModificacion, T1.Costo_Fecha" +
                    "Modificacion, T1.Costo_Dato1, T1.Costo_Dato2, T1.Costo_Dato3, T1.Costo_Dato4, T1.Co" +
                    "sto_Dato5, T1.Costo_Dato6, T1.Costo_RowVersion, T1.Costo_IDEmpresa, T1.Costo_Ultima" +
                    "CompraCosto, T1.Costo_UltimaCompraIDMoneda, T1.Costo_UltimaCompraIDDocumento)\r\n " +
                    "   FROM (\r\n        SELECT \r\n            T.ID_Costo_SKU AS Costo_IDCosto, \r\n         " +
                    "   T.Costo AS Costo_CostoValor, \r\n            T.Costo_Financiero AS Costo_CostoFin" +
                    "anciero, \r\n            T.Prtje_Costo_Segunda AS Costo_PorcetajeCostoSegunda, \r\n    " +
                    "        T.Prtje_Prevision_Obs AS Costo_PorcentajePrevisionObs, \r\n            T.Vige" +
                    "ncia AS Costo_Vigencia, \r\n            T.ID_Moneda AS Costo_IDMoneda, \r\n            T" +
                    ".Usr_Creacion AS Costo_UsrCreacion, \r\n            T.Fecha_Creacion AS Costo_FechaC" +
                    "reacion, \r\n            T.Usr_Modificacion AS Costo_UsrModificacion, \r\n            T." +
                    "Fecha_Modificacion AS Costo_FechaModificacion, \r\n            T.Dato1 AS Costo_Dato" +
                    "1, \r\n            T.Dato2 AS Costo_Dato2, \r\n            T.Dato3 AS Costo_Dato3, \r\n        " +
                    "    T.Dato4 AS Costo_Dato4, \r\n            T.Dato5 AS Costo_Dato5, \r\n            T.Dat" +
                    "o6 AS Costo_Dato6, \r\n            T.Row_Version AS Costo_RowVersion, \r\n            " +
                    "T.ID_EMPRESA AS Costo_IDEmpresa, \r\n            T.ULTIMA_COMPRA_COSTO AS Costo_UltimaCo" +
                    "mpraCosto, \r\n            T.ULTIMA_COMPRA_ID_MONEDA AS Costo_UltimaCompraIDMoneda, \r" +
                    "\n            T.ULTIMA_COMPRA_ID_DOCUMENTO AS Costo_UltimaCompraIDDocumento, \r\n            " +
                    "True AS _from0\r\n        FROM IPointModelStoreContainer.Costo_SKU AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Returns the view for CreditoGeneradoSet, read from Credito_Generado, with twenty
        /// constructor arguments. Eight business values come first, ending with ID_Cliente_Retail
        /// as the 8th. Then come the four audit columns, Dato1 to Dato6, Row_Version (19th) and
        /// Borrado (20th).
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView278()
        {
            // Borrado comes after RowVersion in both the constructor list and the inner SELECT.
            // Moving it before RowVersion in the outer list would put each value into the other
            // property. As everywhere in this class, the _from0 column is a constant True computed
            // for every row.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.CreditoGeneradoSet", "\r\n    SELECT VALUE -- Constructing CreditoGeneradoSet\r\n        [IPointModel.CreditoGenerado" +
                    "](T1.CreditoGenerado_IDCreditoGenerado, T1.CreditoGenerado_CreditoActual, T1.Cred" +
                    "itoGenerado_CreditoOriginal, T1.CreditoGenerado_Descripcion, T1.CreditoGenerado_F" +
                    "echa, T1.CreditoGenerado_Usado, T1.CreditoGenerado_Vencimiento, T1.CreditoGenerad" +
                    "o_IDClienteRetail, T1.CreditoGenerado_UsrCreacion, T1.CreditoGenerado_FechaCreaci" +
                    "on, T1.CreditoGenerado_UsrModificacion, T1.CreditoGenerado_FechaModificacion, T1.C" +
                    "reditoGenerado_Dato1, T1.CreditoGenerado_Dato2, T1.CreditoGenerado_Dato3, T1.Credi" +
                    "toGenerado_Dato4, T1.CreditoGenerado_Dato5, T1.CreditoGenerado_Dato6, T1.CreditoGe" +
                    "nerado_RowVersion, T1.CreditoGenerado_Borrado)\r\n    FROM (\r\n        SELECT \r\n         " +
                    "   T.ID_Credito_Generado AS CreditoGenerado_IDCreditoGenerado, \r\n            T.Cred" +
                    "ito_Actual AS CreditoGenerado_CreditoActual, \r\n            T.Credito_Original AS C" +
                    "reditoGenerado_CreditoOriginal, \r\n            T.Descripcion AS CreditoGenerado_Desc" +
                    "ripcion, \r\n            T.Fecha AS CreditoGenerado_Fecha, \r\n            T.Usado AS Cred" +
                    "itoGenerado_Usado, \r\n            T.Vencimiento AS CreditoGenerado_Vencimiento, \r\n     " +
                    "       T.ID_Cliente_Retail AS CreditoGenerado_IDClienteRetail, \r\n            T.Usr_C" +
                    "reacion AS CreditoGenerado_UsrCreacion, \r\n            T.Fecha_Creacion AS CreditoGene" +
                    "rado_FechaCreacion, \r\n            T.Usr_Modificacion AS CreditoGenerado_UsrModificac" +
                    "ion, \r\n            T.Fecha_Modificacion AS CreditoGenerado_FechaModificacion, \r\n      " +
                    "      T.Dato1 AS CreditoGenerado_Dato1, \r\n            T.Dato2 AS CreditoGenerado_Dato2" +
                    ", \r\n            T.Dato3 AS CreditoGenerado_Dato3, \r\n            T.Dato4 AS CreditoGe" +
                    "nerado_Dato4, \r\n            T.Dato5 AS CreditoGenerado_Dato5, \r\n            T.Dato6 AS" +
                    " CreditoGenerado_Dato6, \r\n            T.Row_Version AS CreditoGenerado_RowVersion, \r\n" +
                    "            T.Borrado AS CreditoGenerado_Borrado, \r\n            True AS _from0\r\n     " +
                    "   FROM IPointModelStoreContainer.Credito_Generado AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for CuentaContableSet from Cuenta_Contable, with twenty-three
        /// constructor arguments. After the common Dato and RowVersion block (ending at 15th),
        /// eight more follow. They run from Borrado (16th) through NetearCuenta (23rd), including
        /// the auxiliary and cost-centre numbers and ID_Empresa (22nd).
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView279()
        {
            // The capacity of 2272 characters is sized for this query. Unlike the first method,
            // the whole text goes into the builder with a single Append. The builder then yields
            // the string once the method returns.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2272);
            // The column descripcion is lower case in the store while the alias is
            // CuentaContable_Descripcion. Nro_Auxiliar and Nro_CC map to NumeroAuxiliar and
            // NumeroCentroCostos. Mueve_por_Aux_Sucursal and Mueve_por_CC_Sucursal map to
            // MuevePorAuxSucursal and MuevePorCCSucursal. Only these AS clauses connect the
            // differently spelled names, so a rename must change the alias and its T1 reference
            // together.
            builder.Append("\r\n    SELECT VALUE -- Constructing CuentaContableSet\r\n        [IPointModel.C" +
                    "uentaContable](T1.CuentaContable_IDCuentaContable, T1.CuentaContable_Codigo, T1.Cuen" +
                    "taContable_Nombre, T1.CuentaContable_Descripcion, T1.CuentaContable_UsrCreacion," +
                    " T1.CuentaContable_FechaCreacion, T1.CuentaContable_UsrModificacion, T1.CuentaCo" +
                    "ntable_FechaModificacion, T1.CuentaContable_Dato1, T1.CuentaContable_Dato2, T1.C" +
                    "uentaContable_Dato3, T1.CuentaContable_Dato4, T1.CuentaContable_Dato5, T1.Cuenta" +
                    "Contable_Dato6, T1.CuentaContable_RowVersion, T1.CuentaContable_Borrado, T1.Cuen" +
                    "taContable_NumeroAuxiliar, T1.CuentaContable_NumeroCentroCostos, T1.CuentaContab" +
                    "le_NombreAuxiliar, T1.CuentaContable_MuevePorAuxSucursal, T1.CuentaContable_Muev" +
                    "ePorCCSucursal, T1.CuentaContable_IDEmpresa, T1.CuentaContable_NetearCuenta)\r\n  " +
                    "  FROM (\r\n        SELECT \r\n            T.ID_Cuenta_Contable AS CuentaContable_ID" +
                    "CuentaContable, \r\n            T.Codigo AS CuentaContable_Codigo, \r\n            T" +
                    ".Nombre AS CuentaContable_Nombre, \r\n            T.descripcion AS CuentaContable_" +
                    "Descripcion, \r\n            T.Usr_Creacion AS CuentaContable_UsrCreacion, \r\n     " +
                    "       T.Fecha_Creacion AS CuentaContable_FechaCreacion, \r\n            T.Usr_Mod" +
                    "ificacion AS CuentaContable_UsrModificacion, \r\n            T.Fecha_Modificacion " +
                    "AS CuentaContable_FechaModificacion, \r\n            T.Dato1 AS CuentaContable_Dat" +
                    "o1, \r\n            T.Dato2 AS CuentaContable_Dato2, \r\n            T.Dato3 AS Cuen" +
                    "taContable_Dato3, \r\n            T.Dato4 AS CuentaContable_Dato4, \r\n            T" +
                    ".Dato5 AS CuentaContable_Dato5, \r\n            T.Dato6 AS CuentaContable_Dato6, \r" +
                    "\n            T.Row_Version AS CuentaContable_RowVersion, \r\n            T.Borrado" +
                    " AS CuentaContable_Borrado, \r\n            T.Nro_Auxiliar AS CuentaContable_Numer" +
                    "oAuxiliar, \r\n            T.Nro_CC AS CuentaContable_NumeroCentroCostos, \r\n      " +
                    "      T.Nombre_Auxiliar AS CuentaContable_NombreAuxiliar, \r\n            T.Mueve_" +
                    "por_Aux_Sucursal AS CuentaContable_MuevePorAuxSucursal, \r\n            T.Mueve_po" +
                    "r_CC_Sucursal AS CuentaContable_MuevePorCCSucursal, \r\n            T.ID_Empresa A" +
                    "S CuentaContable_IDEmpresa, \r\n            T.Netear_Cuenta AS CuentaContable_Nete" +
                    "arCuenta, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.C" +
                    "uenta_Contable AS T\r\n    ) AS T1");
            // Pairs the built text with the CuentaContableSet name under the IPointEntities
            // container, like every other method here.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.CuentaContableSet", builder.ToString());
        }
        
        /// <summary>
        /// Returns the view for CuotaVendedorMayoristaSet, read from Cuota_Vendedor_Mayorista, with
        /// sixteen constructor arguments. The first five are the id, Ano_Mes, Cantidad, the seller
        /// id and ID_SKU_Empresa, followed by the common audit, Dato and Row_Version columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView280()
        {
            // The fourth argument, CuotaVendedorMayorista_IDVendedorMayorista, is read from the
            // column ID_Cliente_Mayorista. Ano_Mes becomes AnoMes, and ID_SKU_Empresa becomes
            // IDSKUEmpresa. Changing the table column or the property name means updating this
            // alias pairing. Otherwise the alias would no longer connect them.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.CuotaVendedorMayoristaSet", "\r\n    SELECT VALUE -- Constructing CuotaVendedorMayoristaSet\r\n        [IPointModel.CuotaVendedorM" +
                    "ayorista](T1.CuotaVendedorMayorista_IDCuotaVendedorMayorista, T1.CuotaVendedorMay" +
                    "orista_AnoMes, T1.CuotaVendedorMayorista_Cantidad, T1.CuotaVendedorMayorista_IDVe" +
                    "ndedorMayorista, T1.CuotaVendedorMayorista_IDSKUEmpresa, T1.CuotaVendedorMayorist" +
                    "a_UsrCreacion, T1.CuotaVendedorMayorista_FechaCreacion, T1.CuotaVendedorMayorista" +
                    "_UsrModificacion, T1.CuotaVendedorMayorista_FechaModificacion, T1.CuotaVendedorMa" +
                    "yorista_Dato1, T1.CuotaVendedorMayorista_Dato2, T1.CuotaVendedorMayorista_Dato3, T" +
                    "1.CuotaVendedorMayorista_Dato4, T1.CuotaVendedorMayorista_Dato5, T1.CuotaVendedorM" +
                    "ayorista_Dato6, T1.CuotaVendedorMayorista_RowVersion)\r\n    FROM (\r\n        SELECT " +
                    "\r\n            T.ID_Cuota_Vendedor_Mayorista AS CuotaVendedorMayorista_IDCuotaVendedo" +
                    "rMayorista, \r\n            T.Ano_Mes AS CuotaVendedorMayorista_AnoMes, \r\n            T" +
                    ".Cantidad AS CuotaVendedorMayorista_Cantidad, \r\n            T.ID_Cliente_Mayorista AS" +
                    " CuotaVendedorMayorista_IDVendedorMayorista, \r\n            T.ID_SKU_Empresa AS Cuota" +
                    "VendedorMayorista_IDSKUEmpresa, \r\n            T.Usr_Creacion AS CuotaVendedorMayoris" +
                    "ta_UsrCreacion, \r\n            T.Fecha_Creacion AS CuotaVendedorMayorista_FechaCreacio" +
                    "n, \r\n            T.Usr_Modificacion AS CuotaVendedorMayorista_UsrModificacion, \r\n     " +
                    "       T.Fecha_Modificacion AS CuotaVendedorMayorista_FechaModificacion, \r\n            " +
                    "T.Dato1 AS CuotaVendedorMayorista_Dato1, \r\n            T.Dato2 AS CuotaVendedorMayorist" +
                    "a_Dato2, \r\n            T.Dato3 AS CuotaVendedorMayorista_Dato3, \r\n            T.Dato4" +
                    " AS CuotaVendedorMayorista_Dato4, \r\n            T.Dato5 AS CuotaVendedorMayorista_Dato" +
                    "5, \r\n            T.Dato6 AS CuotaVendedorMayorista_Dato6, \r\n            T.Row_Version" +
                    " AS CuotaVendedorMayorista_RowVersion, \r\n            True AS _from0\r\n        FROM IP" +
                    "ointModelStoreContainer.Cuota_Vendedor_Mayorista AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Returns the view for CurvaTallesSet, read from Curva_Talles. It is the smallest query
        /// here, with twelve arguments. ID_Curva_Talles is followed only by the four audit columns,
        /// Dato1 to Dato6 and Row_Version.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView281()
        {
            // With no business columns besides the id, the outer list is exactly the common block
            // every entity here shares. Argument 1 is the id, 2 to 5 are audit values, 6 to 11 are
            // Dato1 to Dato6, and 12 is RowVersion.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.CurvaTallesSet", "\r\n    SELECT VALUE -- Constructing CurvaTallesSet\r\n        [IPointModel.CurvaTalles](T1" +
                    ".CurvaTalles_IDCurvaTalles, T1.CurvaTalles_UsrCreacion, T1.CurvaTalles_FechaCreac" +
                    "ion, T1.CurvaTalles_UsrModificacion, T1.CurvaTalles_FechaModificacion, T1.CurvaTa" +
                    "lles_Dato1, T1.CurvaTalles_Dato2, T1.CurvaTalles_Dato3, T1.CurvaTalles_Dato4, T1." +
                    "CurvaTalles_Dato5, T1.CurvaTalles_Dato6, T1.CurvaTalles_RowVersion)\r\n    FROM (\r\n " +
                    "       SELECT \r\n            T.ID_Curva_Talles AS CurvaTalles_IDCurvaTalles, \r\n      " +
                    "      T.Usr_Creacion AS CurvaTalles_UsrCreacion, \r\n            T.Fecha_Creacion AS" +
                    " CurvaTalles_FechaCreacion, \r\n            T.Usr_Modificacion AS CurvaTalles_UsrModific" +
                    "acion, \r\n            T.Fecha_Modificacion AS CurvaTalles_FechaModificacion, \r\n        " +
                    "    T.Dato1 AS CurvaTalles_Dato1, \r\n            T.Dato2 AS CurvaTalles_Dato2, \r\n     " +
                    "       T.Dato3 AS CurvaTalles_Dato3, \r\n            T.Dato4 AS CurvaTalles_Dato4, \r\n " +
                    "           T.Dato5 AS CurvaTalles_Dato5, \r\n            T.Dato6 AS CurvaTalles_Dato6," +
                    " \r\n            T.Row_Version AS CurvaTalles_RowVersion, \r\n            True AS _from0\r\n" +
                    "        FROM IPointModelStoreContainer.Curva_Talles AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Returns the view for CurvaTallesItemSet, read from Curva_Talles_Item, with fourteen
        /// constructor arguments. ID_Curva_Talles and ID_Talle come first, then Cantidad, the audit
        /// columns, Dato1 to Dato6 and Row_Version.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView282()
        {
            // ID_Curva_Talles here feeds CurvaTallesItem_IDCurvaTalles, the same column name that
            // the CurvaTalles view reads as its own id. Each alias carries its entity prefix, so
            // the two do not collide. Each view reads only its own table.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.CurvaTallesItemSet", "\r\n    SELECT VALUE -- Constructing CurvaTallesItemSet\r\n        [IPointModel.CurvaTallesIte" +
                    "m](T1.CurvaTallesItem_IDCurvaTalles, T1.CurvaTallesItem_IDTalle, T1.CurvaTallesI" +
                    "tem_Cantidad, T1.CurvaTallesItem_UsrCreacion, T1.CurvaTallesItem_FechaCreacion, T" +
                    "1.CurvaTallesItem_UsrModificacion, T1.CurvaTallesItem_FechaModificacion, T1.CurvaT" +
                    "allesItem_Dato1, T1.CurvaTallesItem_Dato2, T1.CurvaTallesItem_Dato3, T1.CurvaTalle" +
                    "sItem_Dato4, T1.CurvaTallesItem_Dato5, T1.CurvaTallesItem_Dato6, T1.CurvaTallesItem" +
                    "_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Curva_Talles AS Curv" +
                    "aTallesItem_IDCurvaTalles, \r\n            T.ID_Talle AS CurvaTallesItem_IDTalle, \r\n    " +
                    "        T.Cantidad AS CurvaTallesItem_Cantidad, \r\n            T.Usr_Creacion AS Cu" +
                    "rvaTallesItem_UsrCreacion, \r\n            T.Fecha_Creacion AS CurvaTallesItem_Fecha" +
                    "Creacion, \r\n            T.Usr_Modificacion AS CurvaTallesItem_UsrModificacion, \r\n    " +
                    "        T.Fecha_Modificacion AS CurvaTallesItem_FechaModificacion, \r\n            T.Dat" +
                    "o1 AS CurvaTallesItem_Dato1, \r\n            T.Dato2 AS CurvaTallesItem_Dato2, \r\n       " +
                    "     T.Dato3 AS CurvaTallesItem_Dato3, \r\n            T.Dato4 AS CurvaTallesItem_Dato4" +
                    ", \r\n            T.Dato5 AS CurvaTallesItem_Dato5, \r\n            T.Dato6 AS CurvaTalles" +
                    "Item_Dato6, \r\n            T.Row_Version AS CurvaTallesItem_RowVersion, \r\n            Tru" +
                    "e AS _from0\r\n        FROM IPointModelStoreContainer.Curva_Talles_Item AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Returns the view for DatosEmpresaSet, read from Datos_Empresa, with thirteen constructor
        /// arguments. ID_Datos_Empresa and ID_Contacto come first, followed by the common audit,
        /// Dato and Row_Version columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView283()
        {
            // ID_Contacto is read here as DatosEmpresa_IDContacto. The DatosEmpresaContacto view
            // reads a column of the same name as its own first argument. This query does not join
            // the two tables; it only reads Datos_Empresa.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.DatosEmpresaSet", "\r\n    SELECT VALUE -- Constructing DatosEmpresaSet\r\n        [IPointModel.DatosEmpresa](T1.Da" +
                    "tosEmpresa_IDDatosEmpresa, T1.DatosEmpresa_IDContacto, T1.DatosEmpresa_UsrCreacio" +
                    "n, T1.DatosEmpresa_FechaCreacion, T1.DatosEmpresa_UsrModificacion, T1.DatosEmpresa" +
                    "_FechaModificacion, T1.DatosEmpresa_Dato1, T1.DatosEmpresa_Dato2, T1.DatosEmpresa_" +
                    "Dato3, T1.DatosEmpresa_Dato4, T1.DatosEmpresa_Dato5, T1.DatosEmpresa_Dato6, T1.Dat" +
                    "osEmpresa_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Datos_Empresa " +
                    "AS DatosEmpresa_IDDatosEmpresa, \r\n            T.ID_Contacto AS DatosEmpresa_IDContact" +
                    "o, \r\n            T.Usr_Creacion AS DatosEmpresa_UsrCreacion, \r\n            T.Fecha_Cre" +
                    "acion AS DatosEmpresa_FechaCreacion, \r\n            T.Usr_Modificacion AS DatosEmpresa" +
                    "_UsrModificacion, \r\n            T.Fecha_Modificacion AS DatosEmpresa_FechaModificacio" +
                    "n, \r\n            T.Dato1 AS DatosEmpresa_Dato1, \r\n            T.Dato2 AS DatosEmpresa_Da" +
                    "to2, \r\n            T.Dato3 AS DatosEmpresa_Dato3, \r\n            T.Dato4 AS DatosEmpresa_D" +
                    "ato4, \r\n            T.Dato5 AS DatosEmpresa_Dato5, \r\n            T.Dato6 AS DatosEmpres" +
                    "a_Dato6, \r\n            T.Row_Version AS DatosEmpresa_RowVersion, \r\n            True A" +
                    "S _from0\r\n        FROM IPointModelStoreContainer.Datos_Empresa AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Returns the view for DatosEmpresaContactoSet, read from Datos_Empresa_Contacto, with
        /// eighteen constructor arguments. ID_Contacto is followed by six contact fields, from
        /// Nombre through Celular (7th), then the audit, Dato and Row_Version columns (18th).
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView284()
        {
            // The contact columns keep their store names in the aliases, apart from the entity
            // prefix; for example, EMail becomes DatosEmpresaContacto_EMail. Their order in the
            // outer list (Nombre, Apellido, Cargo, EMail, Telefono, Celular) is what assigns them
            // to properties. Reordering only the inner SELECT has no effect.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.DatosEmpresaContactoSet", "\r\n    SELECT VALUE -- Constructing DatosEmpresaContactoSet\r\n        [IPointModel.DatosEmpresaCo" +
                    "ntacto](T1.DatosEmpresaContacto_IDContacto, T1.DatosEmpresaContacto_Nombre, T1.Da" +
                    "tosEmpresaContacto_Apellido, T1.DatosEmpresaContacto_Cargo, T1.DatosEmpresaContac" +
                    "to_EMail, T1.DatosEmpresaContacto_Telefono, T1.DatosEmpresaContacto_Celular, T1.Da" +
                    "tosEmpresaContacto_UsrCreacion, T1.DatosEmpresaContacto_FechaCreacion, T1.DatosEmp" +
                    "resaContacto_UsrModificacion, T1.DatosEmpresaContacto_FechaModificacion, T1.DatosEm" +
                    "presaContacto_Dato1, T1.DatosEmpresaContacto_Dato2, T1.DatosEmpresaContacto_Dato3," +
                    " T1.DatosEmpresaContacto_Dato4, T1.DatosEmpresaContacto_Dato5, T1.DatosEmpresaConta" +
                    "cto_Dato6, T1.DatosEmpresaContacto_RowVersion)\r\n    FROM (\r\n        SELECT \r\n       " +
                    "     T.ID_Contacto AS DatosEmpresaContacto_IDContacto, \r\n            T.Nombre AS Dat" +
                    "osEmpresaContacto_Nombre, \r\n            T.Apellido AS DatosEmpresaContacto_Apellido, \r\n" +
                    "            T.Cargo AS DatosEmpresaContacto_Cargo, \r\n            T.EMail AS DatosEmpre" +
                    "saContacto_EMail, \r\n            T.Telefono AS DatosEmpresaContacto_Telefono, \r\n       " +
                    "     T.Celular AS DatosEmpresaContacto_Celular, \r\n            T.Usr_Creacion AS Datos" +
                    "EmpresaContacto_UsrCreacion, \r\n            T.Fecha_Creacion AS DatosEmpresaContacto_" +
                    "FechaCreacion, \r\n            T.Usr_Modificacion AS DatosEmpresaContacto_UsrModificac" +
                    "ion, \r\n            T.Fecha_Modificacion AS DatosEmpresaContacto_FechaModificacion, " +
                    "\r\n            T.Dato1 AS DatosEmpresaContacto_Dato1, \r\n            T.Dato2 AS DatosEmpre" +
                    "saContacto_Dato2, \r\n            T.Dato3 AS DatosEmpresaContacto_Dato3, \r\n            T" +
                    ".Dato4 AS DatosEmpresaContacto_Dato4, \r\n            T.Dato5 AS DatosEmpresaContacto_D" +
                    "ato5, \r\n            T.Dato6 AS DatosEmpresaContacto_Dato6, \r\n            T.Row_Version" +
                    " AS DatosEmpresaContacto_RowVersion, \r\n            True AS _from0\r\n        FROM IPoint" +
                    "ModelStoreContainer.Datos_Empresa_Contacto AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Returns the view for DatosEmpresaDireccionSet, read from Datos_Empresa_Direccion, with
        /// fifteen constructor arguments. ID_Direccion, ID_Datos_Empresa, Tipo and Nombre_Sucursal
        /// come first, then the audit columns, Dato1 to Dato6 and Row_Version.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView285()
        {
            // The column Tipo is aliased DatosEmpresaDireccion_tTipo, keeping the t prefix that
            // the constructor list also uses. ID_Datos_Empresa is the same column name that the
            // DatosEmpresa view reads as its id. Here it is only read as the second argument,
            // without any join.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.DatosEmpresaDireccionSet", "\r\n    SELECT VALUE -- Constructing DatosEmpresaDireccionSet\r\n        [IPointModel.DatosEmpresaDire" +
                    "ccion](T1.DatosEmpresaDireccion_IDDireccion, T1.DatosEmpresaDireccion_IDDatosEmpre" +
                    "sa, T1.DatosEmpresaDireccion_tTipo, T1.DatosEmpresaDireccion_NombreSucursal, T1.Da" +
                    "tosEmpresaDireccion_UsrCreacion, T1.DatosEmpresaDireccion_FechaCreacion, T1.DatosEm" +
                    "presaDireccion_UsrModificacion, T1.DatosEmpresaDireccion_FechaModificacion, T1.Dato" +
                    "sEmpresaDireccion_Dato1, T1.DatosEmpresaDireccion_Dato2, T1.DatosEmpresaDireccion_" +
                    "Dato3, T1.DatosEmpresaDireccion_Dato4, T1.DatosEmpresaDireccion_Dato5, T1.DatosEmpr" +
                    "esaDireccion_Dato6, T1.DatosEmpresaDireccion_RowVersion)\r\n    FROM (\r\n        SELE" +
                    "CT \r\n            T.ID_Direccion AS DatosEmpresaDireccion_IDDireccion, \r\n            " +
                    "T.ID_Datos_Empresa AS DatosEmpresaDireccion_IDDatosEmpresa, \r\n            T.Tipo AS " +
                    "DatosEmpresaDireccion_tTipo, \r\n            T.Nombre_Sucursal AS DatosEmpresaDireccio" +
                    "n_NombreSucursal, \r\n            T.Usr_Creacion AS DatosEmpresaDireccion_UsrCreacion, " +
                    "\r\n            T.Fecha_Creacion AS DatosEmpresaDireccion_FechaCreacion, \r\n            " +
                    "T.Usr_Modificacion AS DatosEmpresaDireccion_UsrModificacion, \r\n            T.Fecha_Mo" +
                    "dificacion AS DatosEmpresaDireccion_FechaModificacion, \r\n            T.Dato1 AS Dato" +
                    "sEmpresaDireccion_Dato1, \r\n            T.Dato2 AS DatosEmpresaDireccion_Dato2, \r\n     " +
                    "       T.Dato3 AS DatosEmpresaDireccion_Dato3, \r\n            T.Dato4 AS DatosEmpresaD" +
                    "ireccion_Dato4, \r\n            T.Dato5 AS DatosEmpresaDireccion_Dato5, \r\n            " +
                    "T.Dato6 AS DatosEmpresaDireccion_Dato6, \r\n            T.Row_Version AS DatosEmpresaDi" +
                    "reccion_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContai" +
                    "ner.Datos_Empresa_Direccion AS T\r\n    ) AS T1");
        }
    }
}

#pragma warning restore 1591
