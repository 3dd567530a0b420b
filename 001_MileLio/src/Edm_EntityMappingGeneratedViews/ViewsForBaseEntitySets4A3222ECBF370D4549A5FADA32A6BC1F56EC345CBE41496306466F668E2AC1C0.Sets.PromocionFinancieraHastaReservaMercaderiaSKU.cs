/*
 * Supplies Entity Framework mapping views for nine entity sets of the IPointEntities container, as
 * part of a partial class derived from EntityViewContainer. Each private method returns a pair
 * whose key is an entity set name and whose value is an Entity SQL query. Each query reads one
 * table of IPointModelStoreContainer, gives every column an entity-prefixed alias in an inner
 * SELECT, and passes those aliases to the matching IPointModel type constructor in the outer
 * SELECT VALUE. The methods share no state and never call one another, so they can run in any
 * order and as often as needed. None of the queries filters or joins, so each entity set covers
 * every row of exactly one table.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;
    using System.Data.Metadata.Edm;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// Represents a mapping and configuration container for the conceptual model 'IPointModel'.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Gets the view stored at the 363 index in the view array.
        /// </summary>
        /// <returns>View for IPointEntities.PromocionFinancieraSet</returns>
        private KeyValuePair<string, string> GetView363()
        {
            // The builder is a local created fresh on each call, so repeated calls yield equal but
            // separate strings and no view method can affect another.
            System.Text.StringBuilder builder = null;
            // The capacity only presizes the buffer. If the appended text is longer, Append grows
            // the buffer, so this number changes allocation and never the returned query.
            builder = new System.Text.StringBuilder(3914);
            // The inner SELECT renames each column of Promocion_Financiera to a
            // PromocionFinanciera_ alias, and the outer constructor receives every alias exactly
            // once. Entity SQL type constructor arguments are positional, so their order must
            // follow the entity type's property order. For example, T.Ptaje_Interes_Abs_Banco
            // becomes PromocionFinanciera_PorcentajeInteresAbsorcionBanco, the fifth argument.
            // Moving it would hand the value to a different property, or fail if the types differ.
            // The seven Disponible columns, one per weekday, pass through unchanged. The view has
            // no WHERE clause, so rows are returned whatever their Borrado value.
            builder.Append("\r\n    SELECT VALUE -- Constructing PromocionFinancieraSet\r\n        [IPointModel" +
                    ".PromocionFinanciera](T1.PromocionFinanciera_IDPromocionFinanciera, T1.PromocionF" +
                    "inanciera_IDPlanPagos, T1.PromocionFinanciera_IDBanco, T1.PromocionFinanciera_Di" +
                    "asParaCobro, T1.PromocionFinanciera_PorcentajeInteresAbsorcionBanco, T1.Promocio" +
                    "nFinanciera_PorcentajeInteresAbsorcionEmpresa, T1.PromocionFinanciera_VigenciaDe" +
                    "sde, T1.PromocionFinanciera_VigenciaHasta, T1.PromocionFinanciera_DescuentoEnFac" +
                    "tura, T1.PromocionFinanciera_PorcentajeAbosrcionPromo, T1.PromocionFinanciera_Us" +
                    "rCreacion, T1.PromocionFinanciera_FechaCreacion, T1.PromocionFinanciera_UsrModif" +
                    "icacion, T1.PromocionFinanciera_FechaModificacion, T1.PromocionFinanciera_Dato1," +
                    " T1.PromocionFinanciera_Dato2, T1.PromocionFinanciera_Dato3, T1.PromocionFinanci" +
                    "era_Dato4, T1.PromocionFinanciera_Dato5, T1.PromocionFinanciera_Dato6, T1.Promoc" +
                    "ionFinanciera_RowVersion, T1.PromocionFinanciera_Borrado, T1.PromocionFinanciera" +
                    "_DescuentoEstadoCuenta, T1.PromocionFinanciera_DisponibleDomingo, T1.PromocionFi" +
                    "nanciera_DisponibleLunes, T1.PromocionFinanciera_DisponibleMartes, T1.PromocionF" +
                    "inanciera_DisponibleMiercoles, T1.PromocionFinanciera_DisponibleJueves, T1.Promo" +
                    "cionFinanciera_DisponibleViernes, T1.PromocionFinanciera_DisponibleSabado, T1.Pr" +
                    "omocionFinanciera_Nombre, T1.PromocionFinanciera_ImporteDesde, T1.PromocionFinan" +
                    "ciera_ImporteHasta, T1.PromocionFinanciera_TopeReintegro)\r\n    FROM (\r\n        S" +
                    "ELECT \r\n            T.ID_Promocion_Financiera AS PromocionFinanciera_IDPromocion" +
                    "Financiera, \r\n            T.ID_Plan_Pagos AS PromocionFinanciera_IDPlanPagos, \r\n" +
                    "            T.ID_Banco AS PromocionFinanciera_IDBanco, \r\n            T.Dias_Para" +
                    "_Cobro AS PromocionFinanciera_DiasParaCobro, \r\n            T.Ptaje_Interes_Abs_B" +
                    "anco AS PromocionFinanciera_PorcentajeInteresAbsorcionBanco, \r\n            T.Pta" +
                    "je_Interes_Abs_Empresa AS PromocionFinanciera_PorcentajeInteresAbsorcionEmpresa," +
                    " \r\n            T.Vigencia_Desde AS PromocionFinanciera_VigenciaDesde, \r\n        " +
                    "    T.Vigencia_Hasta AS PromocionFinanciera_VigenciaHasta, \r\n            T.Dcto_" +
                    "En_Factura AS PromocionFinanciera_DescuentoEnFactura, \r\n            T.Ptaje_Abos" +
                    "rcion_Promo AS PromocionFinanciera_PorcentajeAbosrcionPromo, \r\n            T.Usr" +
                    "_Creacion AS PromocionFinanciera_UsrCreacion, \r\n            T.Fecha_Creacion AS " +
                    "PromocionFinanciera_FechaCreacion, \r\n            T.Usr_Modificacion AS Promocion" +
                    "Financiera_UsrModificacion, \r\n            T.Fecha_Modificacion AS PromocionFinan" +
                    "ciera_FechaModificacion, \r\n            T.Dato1 AS PromocionFinanciera_Dato1, \r\n " +
                    "           T.Dato2 AS PromocionFinanciera_Dato2, \r\n            T.Dato3 AS Promoc" +
                    "ionFinanciera_Dato3, \r\n            T.Dato4 AS PromocionFinanciera_Dato4, \r\n     " +
                    "       T.Dato5 AS PromocionFinanciera_Dato5, \r\n            T.Dato6 AS PromocionF" +
                    "inanciera_Dato6, \r\n            T.Row_Version AS PromocionFinanciera_RowVersion, " +
                    "\r\n            T.Borrado AS PromocionFinanciera_Borrado, \r\n            T.Dcto_Est" +
                    "ado_Cuenta AS PromocionFinanciera_DescuentoEstadoCuenta, \r\n            T.Disponi" +
                    "ble_Domingo AS PromocionFinanciera_DisponibleDomingo, \r\n            T.Disponible" +
                    "_Lunes AS PromocionFinanciera_DisponibleLunes, \r\n            T.Disponible_Martes" +
                    " AS PromocionFinanciera_DisponibleMartes, \r\n            T.Disponible_Miercoles A" +
                    "S PromocionFinanciera_DisponibleMiercoles, \r\n            T.Disponible_Jueves AS " +
                    "PromocionFinanciera_DisponibleJueves, \r\n            T.Disponible_Viernes AS Prom" +
                    "ocionFinanciera_DisponibleViernes, \r\n            T.Disponible_Sabado AS Promocio" +
                    "nFinanciera_DisponibleSabado, \r\n            T.Nombre AS PromocionFinanciera_Nomb" +
                    "re, \r\n            T.Importe_Desde AS PromocionFinanciera_ImporteDesde, \r\n       " +
                    "     T.Importe_Hasta AS PromocionFinanciera_ImporteHasta, \r\n            T.Tope_R" +
                    "eintegro AS PromocionFinanciera_TopeReintegro, \r\n            True AS _from0\r\n   " +
                    "     FROM IPointModelStoreContainer.Promocion_Financiera AS T\r\n    ) AS T1");
            // The key must match the entity set name exactly as written, because it is the only
            // thing that ties this query text to PromocionFinancieraSet. ToString produces the
            // whole query assembled above.
            return new KeyValuePair<string, string>("IPointEntities.PromocionFinancieraSet", builder.ToString());
        }
        
        /// <summary>
        /// Gets the view stored at the 364 index in the view array.
        /// </summary>
        /// <returns>View for IPointEntities.PropiedadProductoSet</returns>
        private KeyValuePair<string, string> GetView364()
        {
            // This view is built from string literals joined with +, which forms one C# constant
            // expression, so the method returns a fixed string without a builder. The inner SELECT
            // renames each column of Propiedad_Producto, and the outer constructor takes the
            // aliases in property order. For example, T.Valor becomes PropiedadProducto_Valor, the
            // third argument after the identifier and Nombre. The view has no filter, so every
            // table row becomes a PropiedadProducto entity.
            return new KeyValuePair<string, string>("IPointEntities.PropiedadProductoSet", "\r\n    SELECT VALUE -- Constructing PropiedadProductoSet\r\n        [IPointModel.Propie" +
                    "dadProducto](T1.PropiedadProducto_IDPropiedadProducto, T1.PropiedadProducto_Nomb" +
                    "re, T1.PropiedadProducto_Valor, T1.PropiedadProducto_UsrCreacion, T1.Propiedad" +
                    "Producto_FechaCreacion, T1.PropiedadProducto_UsrModificacion, T1.PropiedadProduc" +
                    "to_FechaModificacion, T1.PropiedadProducto_Dato1, T1.PropiedadProducto_Dato2, T1" +
                    ".PropiedadProducto_Dato3, T1.PropiedadProducto_Dato4, T1.PropiedadProducto_Dato5" +
                    ", T1.PropiedadProducto_Dato6, T1.PropiedadProducto_RowVersion)\r\n    FROM (\r\n      " +
                    "  SELECT \r\n            T.ID_Propiedad_Producto AS PropiedadProducto_IDPropiedadP" +
                    "roducto, \r\n            T.Nombre AS PropiedadProducto_Nombre, \r\n            T.Val" +
                    "or AS PropiedadProducto_Valor, \r\n            T.Usr_Creacion AS PropiedadProducto" +
                    "_UsrCreacion, \r\n            T.Fecha_Creacion AS PropiedadProducto_FechaCreacion, " +
                    "\r\n            T.Usr_Modificacion AS PropiedadProducto_UsrModificacion, \r\n       " +
                    "     T.Fecha_Modificacion AS PropiedadProducto_FechaModificacion, \r\n            T" +
                    ".Dato1 AS PropiedadProducto_Dato1, \r\n            T.Dato2 AS PropiedadProducto_Dato2" +
                    ", \r\n            T.Dato3 AS PropiedadProducto_Dato3, \r\n            T.Dato4 AS Prop" +
                    "iedadProducto_Dato4, \r\n            T.Dato5 AS PropiedadProducto_Dato5, \r\n         " +
                    "   T.Dato6 AS PropiedadProducto_Dato6, \r\n            T.Row_Version AS PropiedadPr" +
                    "oducto_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreCont" +
                    "ainer.Propiedad_Producto AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets the view stored at the 365 index in the view array.
        /// </summary>
        /// <returns>View for IPointEntities.ProveedorSet</returns>
        private KeyValuePair<string, string> GetView365()
        {
            // As in the other builder-based views, this builder is local and discarded after
            // ToString. Nothing carries over between calls.
            System.Text.StringBuilder builder = null;
            // The capacity is only a starting buffer size. Longer text still appends correctly
            // because the buffer grows as needed.
            builder = new System.Text.StringBuilder(2156);
            // Proveedor rows are mapped column by column, and the constructor order fixes which
            // property each value fills. T.Num_Reg_Impositivo becomes Proveedor_NumRegImpositivo,
            // the fourth argument after IDProveedor, Nombre and Codigo. T.ID_Datos_Empresa, the
            // fifth argument, and T.ID_Empresa, the last, are two distinct columns carried as
            // separate properties. Confusing the two when editing would silently swap company
            // references. The view includes Borrado but does not filter on it.
            builder.Append("\r\n    SELECT VALUE -- Constructing ProveedorSet\r\n        [IPointModel.Proveedor]" +
                    "(T1.Proveedor_IDProveedor, T1.Proveedor_Nombre, T1.Proveedor_Codigo, T1.Proveedo" +
                    "r_NumRegImpositivo, T1.Proveedor_IDDatosEmpresa, T1.Proveedor_UsrCreacion, T1.Pr" +
                    "oveedor_FechaCreacion, T1.Proveedor_UsrModificacion, T1.Proveedor_FechaModificac" +
                    "ion, T1.Proveedor_Dato1, T1.Proveedor_Dato2, T1.Proveedor_Dato3, T1.Proveedor_Da" +
                    "to4, T1.Proveedor_Dato5, T1.Proveedor_Dato6, T1.Proveedor_RowVersion, T1.Proveed" +
                    "or_Borrado, T1.Proveedor_Email, T1.Proveedor_Notas, T1.Proveedor_RazonSocial, T1" +
                    ".Proveedor_Telefono1, T1.Proveedor_Telefono2, T1.Proveedor_Fax, T1.Proveedor_Nro" +
                    "Contabilidad, T1.Proveedor_EsProveedorPlaza, T1.Proveedor_IDEmpresa)\r\n    FROM (" +
                    "\r\n        SELECT \r\n            T.ID_Proveedor AS Proveedor_IDProveedor, \r\n      " +
                    "      T.Nombre AS Proveedor_Nombre, \r\n            T.Codigo AS Proveedor_Codigo, " +
                    "\r\n            T.Num_Reg_Impositivo AS Proveedor_NumRegImpositivo, \r\n            " +
                    "T.ID_Datos_Empresa AS Proveedor_IDDatosEmpresa, \r\n            T.Usr_Creacion AS " +
                    "Proveedor_UsrCreacion, \r\n            T.Fecha_Creacion AS Proveedor_FechaCreacion" +
                    ", \r\n            T.Usr_Modificacion AS Proveedor_UsrModificacion, \r\n            T" +
                    ".Fecha_Modificacion AS Proveedor_FechaModificacion, \r\n            T.Dato1 AS Pro" +
                    "veedor_Dato1, \r\n            T.Dato2 AS Proveedor_Dato2, \r\n            T.Dato3 AS" +
                    " Proveedor_Dato3, \r\n            T.Dato4 AS Proveedor_Dato4, \r\n            T.Dato" +
                    "5 AS Proveedor_Dato5, \r\n            T.Dato6 AS Proveedor_Dato6, \r\n            T." +
                    "Row_Version AS Proveedor_RowVersion, \r\n            T.Borrado AS Proveedor_Borrad" +
                    "o, \r\n            T.Email AS Proveedor_Email, \r\n            T.Notas AS Proveedor_" +
                    "Notas, \r\n            T.Razon_Social AS Proveedor_RazonSocial, \r\n            T.Te" +
                    "lefono1 AS Proveedor_Telefono1, \r\n            T.Telefono2 AS Proveedor_Telefono2" +
                    ", \r\n            T.Fax AS Proveedor_Fax, \r\n            T.Nro_Contabilidad AS Prov" +
                    "eedor_NroContabilidad, \r\n            T.Es_Proveedor_Plaza AS Proveedor_EsProveed" +
                    "orPlaza, \r\n            T.ID_Empresa AS Proveedor_IDEmpresa, \r\n            True A" +
                    "S _from0\r\n        FROM IPointModelStoreContainer.Proveedor AS T\r\n    ) AS T1");
            // The key names ProveedorSet and the value is the accumulated query text. The key must
            // stay in step with the entity set name for the view to be associated with it.
            return new KeyValuePair<string, string>("IPointEntities.ProveedorSet", builder.ToString());
        }
        
        /// <summary>
        /// Gets the view stored at the 366 index in the view array.
        /// </summary>
        /// <returns>View for IPointEntities.ReimpresionDocumentoSet</returns>
        private KeyValuePair<string, string> GetView366()
        {
            // A new local builder is used for each call, so concurrent or repeated calls do not
            // share any buffer.
            System.Text.StringBuilder builder = null;
            // The capacity value affects only the initial allocation. An inaccurate figure costs a
            // buffer resize, not a wrong query.
            builder = new System.Text.StringBuilder(2255);
            // Several aliases differ from their store column names, so the mapping cannot be
            // inferred by matching names. T.ID_Motivo_Reimp_Doc feeds
            // ReimpresionDocumento_IDMotivo, the fifth argument. T.comentario, written in
            // lowercase, feeds ReimpresionDocumento_Comentario, and T.ID_POS feeds the last
            // argument, ReimpresionDocumento_IDPos. Renaming a store column means changing only
            // its left-hand side in the inner SELECT. Renaming a property means changing both the
            // alias and the constructor argument.
            builder.Append("\r\n    SELECT VALUE -- Constructing ReimpresionDocumentoSet\r\n        [IPointModel" +
                    ".ReimpresionDocumento](T1.ReimpresionDocumento_IDReimpresionDocumento, T1.Reimpr" +
                    "esionDocumento_FechaHora, T1.ReimpresionDocumento_SeriePreImpOriginal, T1.Reimpr" +
                    "esionDocumento_NumeroPreImpOriginal, T1.ReimpresionDocumento_IDMotivo, T1.Reimpr" +
                    "esionDocumento_IDDocumento, T1.ReimpresionDocumento_UsrCreacion, T1.ReimpresionD" +
                    "ocumento_FechaCreacion, T1.ReimpresionDocumento_UsrModificacion, T1.ReimpresionD" +
                    "ocumento_FechaModificacion, T1.ReimpresionDocumento_Dato1, T1.ReimpresionDocumen" +
                    "to_Dato2, T1.ReimpresionDocumento_Dato3, T1.ReimpresionDocumento_Dato4, T1.Reimp" +
                    "resionDocumento_Dato5, T1.ReimpresionDocumento_Dato6, T1.ReimpresionDocumento_Ro" +
                    "wVersion, T1.ReimpresionDocumento_Comentario, T1.ReimpresionDocumento_Via, T1.Re" +
                    "impresionDocumento_IDPos)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Reimpre" +
                    "sion_Documento AS ReimpresionDocumento_IDReimpresionDocumento, \r\n            T.F" +
                    "echa_Hora AS ReimpresionDocumento_FechaHora, \r\n            T.Serie_Pre_Imp_Origi" +
                    "nal AS ReimpresionDocumento_SeriePreImpOriginal, \r\n            T.Numero_Pre_Imp_" +
                    "Original AS ReimpresionDocumento_NumeroPreImpOriginal, \r\n            T.ID_Motivo" +
                    "_Reimp_Doc AS ReimpresionDocumento_IDMotivo, \r\n            T.ID_Documento AS Rei" +
                    "mpresionDocumento_IDDocumento, \r\n            T.Usr_Creacion AS ReimpresionDocume" +
                    "nto_UsrCreacion, \r\n            T.Fecha_Creacion AS ReimpresionDocumento_FechaCre" +
                    "acion, \r\n            T.Usr_Modificacion AS ReimpresionDocumento_UsrModificacion," +
                    " \r\n            T.Fecha_Modificacion AS ReimpresionDocumento_FechaModificacion, \r" +
                    "\n            T.Dato1 AS ReimpresionDocumento_Dato1, \r\n            T.Dato2 AS Rei" +
                    "mpresionDocumento_Dato2, \r\n            T.Dato3 AS ReimpresionDocumento_Dato3, \r\n" +
                    "            T.Dato4 AS ReimpresionDocumento_Dato4, \r\n            T.Dato5 AS Reim" +
                    "presionDocumento_Dato5, \r\n            T.Dato6 AS ReimpresionDocumento_Dato6, \r\n " +
                    "           T.Row_Version AS ReimpresionDocumento_RowVersion, \r\n            T.com" +
                    "entario AS ReimpresionDocumento_Comentario, \r\n            T.Via AS ReimpresionDo" +
                    "cumento_Via, \r\n            T.ID_POS AS ReimpresionDocumento_IDPos, \r\n           " +
                    " True AS _from0\r\n        FROM IPointModelStoreContainer.Reimpresion_Documento AS" +
                    " T\r\n    ) AS T1");
            // Pairs ReimpresionDocumentoSet with the built query. Each call produces a new string
            // from the same fixed text.
            return new KeyValuePair<string, string>("IPointEntities.ReimpresionDocumentoSet", builder.ToString());
        }
        
        /// <summary>
        /// Gets the view stored at the 367 index in the view array.
        /// </summary>
        /// <returns>View for IPointEntities.RemitoLineaSet</returns>
        private KeyValuePair<string, string> GetView367()
        {
            // The builder is scoped to this call, like the other builder-based view methods.
            System.Text.StringBuilder builder = null;
            // The capacity only sets an initial size. Appending text longer than the capacity
            // still works.
            builder = new System.Text.StringBuilder(2701);
            // T.ID_Documento, not a column named after Remito, supplies RemitoLinea_IDRemito, the
            // second constructor argument. Anyone tracing the remito link must follow ID_Documento
            // in Remito_Linea. The key column is written T.ID_REMITO_LINEA in upper case, unlike
            // the mixed-case columns around it. CantidadEnviar, CantidadRecibida and
            // CantidadNoEncontrada are read as three independent columns. The view computes no
            // relation between them, so any consistency among them is not enforced here.
            builder.Append("\r\n    SELECT VALUE -- Constructing RemitoLineaSet\r\n        [IPointModel.RemitoLi" +
                    "nea](T1.RemitoLinea_IDRemitoLinea, T1.RemitoLinea_IDRemito, T1.RemitoLinea_IDSKU" +
                    "Empresa, T1.RemitoLinea_CantidadEnviar, T1.RemitoLinea_CantidadRecibida, T1.Remi" +
                    "toLinea_CantidadNoEncontrada, T1.RemitoLinea_IDUsuarioConfirmacion, T1.RemitoLin" +
                    "ea_IDPedidoSKUAbastece, T1.RemitoLinea_UsrCreacion, T1.RemitoLinea_FechaCreacion" +
                    ", T1.RemitoLinea_UsrModificacion, T1.RemitoLinea_FechaModificacion, T1.RemitoLin" +
                    "ea_Dato1, T1.RemitoLinea_Dato2, T1.RemitoLinea_Dato3, T1.RemitoLinea_Dato4, T1.R" +
                    "emitoLinea_Dato5, T1.RemitoLinea_Dato6, T1.RemitoLinea_RowVersion, T1.RemitoLine" +
                    "a_EsSaldo, T1.RemitoLinea_CostoSKU, T1.RemitoLinea_PrecioUnitario, T1.RemitoLine" +
                    "a_Impuestos, T1.RemitoLinea_Comentario, T1.RemitoLinea_PrecioManual, T1.RemitoLi" +
                    "nea_PrecioUnitarioLista, T1.RemitoLinea_TextoLote, T1.RemitoLinea_Descuento1, T1" +
                    ".RemitoLinea_Descuento2)\r\n    FROM (\r\n        SELECT \r\n            T.ID_REMITO_L" +
                    "INEA AS RemitoLinea_IDRemitoLinea, \r\n            T.ID_Documento AS RemitoLinea_I" +
                    "DRemito, \r\n            T.ID_SKU_Empresa AS RemitoLinea_IDSKUEmpresa, \r\n         " +
                    "   T.Cantidad_Enviar AS RemitoLinea_CantidadEnviar, \r\n            T.Cantidad_Rec" +
                    "ibida AS RemitoLinea_CantidadRecibida, \r\n            T.Cantidad_No_Encontrada AS" +
                    " RemitoLinea_CantidadNoEncontrada, \r\n            T.ID_usuario_confirmacion AS Re" +
                    "mitoLinea_IDUsuarioConfirmacion, \r\n            T.ID_Pedido_SKU_Abastece AS Remit" +
                    "oLinea_IDPedidoSKUAbastece, \r\n            T.Usr_Creacion AS RemitoLinea_UsrCreac" +
                    "ion, \r\n            T.Fecha_Creacion AS RemitoLinea_FechaCreacion, \r\n            " +
                    "T.Usr_Modificacion AS RemitoLinea_UsrModificacion, \r\n            T.Fecha_Modific" +
                    "acion AS RemitoLinea_FechaModificacion, \r\n            T.Dato1 AS RemitoLinea_Dat" +
                    "o1, \r\n            T.Dato2 AS RemitoLinea_Dato2, \r\n            T.Dato3 AS RemitoL" +
                    "inea_Dato3, \r\n            T.Dato4 AS RemitoLinea_Dato4, \r\n            T.Dato5 AS" +
                    " RemitoLinea_Dato5, \r\n            T.Dato6 AS RemitoLinea_Dato6, \r\n            T." +
                    "Row_Version AS RemitoLinea_RowVersion, \r\n            T.Es_Saldo AS RemitoLinea_E" +
                    "sSaldo, \r\n            T.Costo_SKU AS RemitoLinea_CostoSKU, \r\n            T.Preci" +
                    "o_Unitario AS RemitoLinea_PrecioUnitario, \r\n            T.Impuestos AS RemitoLin" +
                    "ea_Impuestos, \r\n            T.Comentario AS RemitoLinea_Comentario, \r\n          " +
                    "  T.Precio_Manual AS RemitoLinea_PrecioManual, \r\n            T.Precio_Unitario_L" +
                    "ista AS RemitoLinea_PrecioUnitarioLista, \r\n            T.Texto_Lote AS RemitoLin" +
                    "ea_TextoLote, \r\n            T.Descuento1 AS RemitoLinea_Descuento1, \r\n          " +
                    "  T.Descuento2 AS RemitoLinea_Descuento2, \r\n            True AS _from0\r\n        " +
                    "FROM IPointModelStoreContainer.Remito_Linea AS T\r\n    ) AS T1");
            // Returns RemitoLineaSet with its query. The key and the constructed type name,
            // IPointModel.RemitoLinea, must both stay consistent with the model for the view to
            // load.
            return new KeyValuePair<string, string>("IPointEntities.RemitoLineaSet", builder.ToString());
        }
        
        /// <summary>
        /// Gets the view stored at the 368 index in the view array.
        /// </summary>
        /// <returns>View for IPointEntities.RemitoLineaUFSet</returns>
        private KeyValuePair<string, string> GetView368()
        {
            // Built as one constant string, this view maps Remito_Linea_UF to RemitoLineaUF with
            // nine arguments. Unlike the other views here, it has no Dato1 to Dato6 columns.
            // Enviada and Recibida sit third and fourth, straight after the two identifier
            // columns, and their order must match the entity's properties. The whole table is
            // returned without filtering.
            return new KeyValuePair<string, string>("IPointEntities.RemitoLineaUFSet", "\r\n    SELECT VALUE -- Constructing RemitoLineaUFSet\r\n        [IPointModel.Remito" +
                    "LineaUF](T1.RemitoLineaUF_IDRemitoLinea, T1.RemitoLineaUF_IDUnidadFisica, T1.Remi" +
                    "toLineaUF_Enviada, T1.RemitoLineaUF_Recibida, T1.RemitoLineaUF_UsrCreacion, T1.R" +
                    "emitoLineaUF_FechaCreacion, T1.RemitoLineaUF_UsrModificacion, T1.RemitoLineaUF_F" +
                    "echaModificacion, T1.RemitoLineaUF_RowVersion)\r\n    FROM (\r\n        SELECT \r\n  " +
                    "          T.ID_Remito_Linea AS RemitoLineaUF_IDRemitoLinea, \r\n            T.ID_U" +
                    "nidad_Fisica AS RemitoLineaUF_IDUnidadFisica, \r\n            T.Enviada AS RemitoLi" +
                    "neaUF_Enviada, \r\n            T.Recibida AS RemitoLineaUF_Recibida, \r\n            T." +
                    "Usr_Creacion AS RemitoLineaUF_UsrCreacion, \r\n            T.Fecha_Creacion AS Remi" +
                    "toLineaUF_FechaCreacion, \r\n            T.Usr_Modificacion AS RemitoLineaUF_UsrModifi" +
                    "cacion, \r\n            T.Fecha_Modificacion AS RemitoLineaUF_FechaModificacion, \r\n " +
                    "           T.Row_Version AS RemitoLineaUF_RowVersion, \r\n            True AS _from0" +
                    "\r\n        FROM IPointModelStoreContainer.Remito_Linea_UF AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets the view stored at the 369 index in the view array.
        /// </summary>
        /// <returns>View for IPointEntities.ReporteLayoutSet</returns>
        private KeyValuePair<string, string> GetView369()
        {
            // T.Tipo is aliased ReporteLayout_tTipo and supplied as the third constructor
            // argument. That alias spelling is what the constructor list refers to, so the two
            // must change together. T.Layout follows as the fourth argument, and T.ID_Usuario as
            // the fifth. Every Reporte_Layout row becomes an entity, since the inner query has no
            // condition.
            return new KeyValuePair<string, string>("IPointEntities.ReporteLayoutSet", "\r\n    SELECT VALUE -- Constructing ReporteLayoutSet\r\n        [IPointModel.Repo" +
                    "rteLayout](T1.ReporteLayout_IDReporteLayout, T1.ReporteLayout_Nombre, T1.Reporte" +
                    "Layout_tTipo, T1.ReporteLayout_Layout, T1.ReporteLayout_IDUsuario, T1.ReporteLay" +
                    "out_UsrCreacion, T1.ReporteLayout_FechaCreacion, T1.ReporteLayout_UsrModificacio" +
                    "n, T1.ReporteLayout_FechaModificacion, T1.ReporteLayout_Dato1, T1.ReporteLayout_" +
                    "Dato2, T1.ReporteLayout_Dato3, T1.ReporteLayout_Dato4, T1.ReporteLayout_Dato5, T1" +
                    ".ReporteLayout_Dato6, T1.ReporteLayout_RowVersion)\r\n    FROM (\r\n        SELECT \r\n" +
                    "            T.ID_Reporte_Layout AS ReporteLayout_IDReporteLayout, \r\n            T." +
                    "Nombre AS ReporteLayout_Nombre, \r\n            T.Tipo AS ReporteLayout_tTipo, \r\n    " +
                    "        T.Layout AS ReporteLayout_Layout, \r\n            T.ID_Usuario AS ReporteLayo" +
                    "ut_IDUsuario, \r\n            T.Usr_Creacion AS ReporteLayout_UsrCreacion, \r\n         " +
                    "   T.Fecha_Creacion AS ReporteLayout_FechaCreacion, \r\n            T.Usr_Modificacio" +
                    "n AS ReporteLayout_UsrModificacion, \r\n            T.Fecha_Modificacion AS Reporte" +
                    "Layout_FechaModificacion, \r\n            T.Dato1 AS ReporteLayout_Dato1, \r\n       " +
                    "     T.Dato2 AS ReporteLayout_Dato2, \r\n            T.Dato3 AS ReporteLayout_Dato3," +
                    " \r\n            T.Dato4 AS ReporteLayout_Dato4, \r\n            T.Dato5 AS ReporteLa" +
                    "yout_Dato5, \r\n            T.Dato6 AS ReporteLayout_Dato6, \r\n            T.Row_Vers" +
                    "ion AS ReporteLayout_RowVersion, \r\n            True AS _from0\r\n        FROM IPoin" +
                    "tModelStoreContainer.Reporte_Layout AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets the view stored at the 370 index in the view array.
        /// </summary>
        /// <returns>View for IPointEntities.ReservaMercaderiaSet</returns>
        private KeyValuePair<string, string> GetView370()
        {
            // ReservaMercaderia passes ReservaMercaderia_IDSucursalDestino before
            // ReservaMercaderia_IDSucursalOrigen, as the sixth and seventh arguments. If both
            // properties share a type, swapping them in the constructor list would raise no error
            // but would exchange destination and origin on every loaded entity. T.ID_Remito
            // appears as a plain scalar eighth argument, and no join is made to any remito table.
            return new KeyValuePair<string, string>("IPointEntities.ReservaMercaderiaSet", "\r\n    SELECT VALUE -- Constructing ReservaMercaderiaSet\r\n        [IPointModel.Reser" +
                    "vaMercaderia](T1.ReservaMercaderia_IDReservaMercaderia, T1.ReservaMercaderia_Fec" +
                    "ha, T1.ReservaMercaderia_Comentarios, T1.ReservaMercaderia_Vigente, T1.ReservaMe" +
                    "rcaderia_IDCliente, T1.ReservaMercaderia_IDSucursalDestino, T1.ReservaMercaderia" +
                    "_IDSucursalOrigen, T1.ReservaMercaderia_IDRemito, T1.ReservaMercaderia_UsrCreaci" +
                    "on, T1.ReservaMercaderia_FechaCreacion, T1.ReservaMercaderia_UsrModificacion, T1" +
                    ".ReservaMercaderia_FechaModificacion, T1.ReservaMercaderia_Dato1, T1.ReservaMerc" +
                    "aderia_Dato2, T1.ReservaMercaderia_Dato3, T1.ReservaMercaderia_Dato4, T1.Reserva" +
                    "Mercaderia_Dato5, T1.ReservaMercaderia_Dato6, T1.ReservaMercaderia_RowVersion)\r\n " +
                    "   FROM (\r\n        SELECT \r\n            T.ID_Reserva_Mercaderia AS ReservaMercad" +
                    "eria_IDReservaMercaderia, \r\n            T.Fecha AS ReservaMercaderia_Fecha, \r\n    " +
                    "        T.Comentarios AS ReservaMercaderia_Comentarios, \r\n            T.Vigente A" +
                    "S ReservaMercaderia_Vigente, \r\n            T.ID_Cliente AS ReservaMercaderia_IDCli" +
                    "ente, \r\n            T.ID_Sucursal_Destino AS ReservaMercaderia_IDSucursalDestino" +
                    ", \r\n            T.ID_Sucursal_Origen AS ReservaMercaderia_IDSucursalOrigen, \r\n " +
                    "           T.ID_Remito AS ReservaMercaderia_IDRemito, \r\n            T.Usr_Creacion" +
                    " AS ReservaMercaderia_UsrCreacion, \r\n            T.Fecha_Creacion AS ReservaMercade" +
                    "ria_FechaCreacion, \r\n            T.Usr_Modificacion AS ReservaMercaderia_UsrModifica" +
                    "cion, \r\n            T.Fecha_Modificacion AS ReservaMercaderia_FechaModificacion, \r" +
                    "\n            T.Dato1 AS ReservaMercaderia_Dato1, \r\n            T.Dato2 AS Reserv" +
                    "aMercaderia_Dato2, \r\n            T.Dato3 AS ReservaMercaderia_Dato3, \r\n           " +
                    " T.Dato4 AS ReservaMercaderia_Dato4, \r\n            T.Dato5 AS ReservaMercaderia_Dat" +
                    "o5, \r\n            T.Dato6 AS ReservaMercaderia_Dato6, \r\n            T.Row_Version" +
                    " AS ReservaMercaderia_RowVersion, \r\n            True AS _from0\r\n        FROM IPoin" +
                    "tModelStoreContainer.Reserva_Mercaderia AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets the view stored at the 371 index in the view array.
        /// </summary>
        /// <returns>View for IPointEntities.ReservaMercaderiaSKUSet</returns>
        private KeyValuePair<string, string> GetView371()
        {
            // ReservaMercaderiaSKU carries ID_Reserva_Mercaderia, ID_SKU_Empresa, ID_Unidad_Fisica
            // and ID_Remito_Linea as plain scalar values in positions two, four, five and six. The
            // view joins nothing, so those identifiers are read from Reserva_Mercaderia_SKU as
            // stored. T.Cantidad is the third argument. All rows of the table are returned.
            return new KeyValuePair<string, string>("IPointEntities.ReservaMercaderiaSKUSet", "\r\n    SELECT VALUE -- Constructing ReservaMercaderiaSKUSet\r\n        [IPointModel.Res" +
                    "ervaMercaderiaSKU](T1.ReservaMercaderiaSKU_IDReservaMercaderiaSKU, T1.ReservaMe" +
                    "rcaderiaSKU_IDReservaMercaderia, T1.ReservaMercaderiaSKU_Cantidad, T1.ReservaMe" +
                    "rcaderiaSKU_IDSKUEmpresa, T1.ReservaMercaderiaSKU_IDUnidadFisica, T1.ReservaMerc" +
                    "aderiaSKU_IDRemitoLinea, T1.ReservaMercaderiaSKU_UsrCreacion, T1.ReservaMercader" +
                    "iaSKU_FechaCreacion, T1.ReservaMercaderiaSKU_UsrModificacion, T1.ReservaMercader" +
                    "iaSKU_FechaModificacion, T1.ReservaMercaderiaSKU_Dato1, T1.ReservaMercaderiaSKU_" +
                    "Dato2, T1.ReservaMercaderiaSKU_Dato3, T1.ReservaMercaderiaSKU_Dato4, T1.ReservaM" +
                    "ercaderiaSKU_Dato5, T1.ReservaMercaderiaSKU_Dato6, T1.ReservaMercaderiaSKU_RowVer" +
                    "sion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Reserva_Mercaderia_SKU AS " +
                    "ReservaMercaderiaSKU_IDReservaMercaderiaSKU, \r\n            T.ID_Reserva_Mercaderia" +
                    " AS ReservaMercaderiaSKU_IDReservaMercaderia, \r\n            T.Cantidad AS Reserva" +
                    "MercaderiaSKU_Cantidad, \r\n            T.ID_SKU_Empresa AS ReservaMercaderiaSKU_IDS" +
                    "KUEmpresa, \r\n            T.ID_Unidad_Fisica AS ReservaMercaderiaSKU_IDUnidadFisica, " +
                    "\r\n            T.ID_Remito_Linea AS ReservaMercaderiaSKU_IDRemitoLinea, \r\n        " +
                    "    T.Usr_Creacion AS ReservaMercaderiaSKU_UsrCreacion, \r\n            T.Fecha_Creaci" +
                    "on AS ReservaMercaderiaSKU_FechaCreacion, \r\n            T.Usr_Modificacion AS Rese" +
                    "rvaMercaderiaSKU_UsrModificacion, \r\n            T.Fecha_Modificacion AS ReservaMer" +
                    "caderiaSKU_FechaModificacion, \r\n            T.Dato1 AS ReservaMercaderiaSKU_Dato1, \r" +
                    "\n            T.Dato2 AS ReservaMercaderiaSKU_Dato2, \r\n            T.Dato3 AS Reserv" +
                    "aMercaderiaSKU_Dato3, \r\n            T.Dato4 AS ReservaMercaderiaSKU_Dato4, \r\n      " +
                    "      T.Dato5 AS ReservaMercaderiaSKU_Dato5, \r\n            T.Dato6 AS ReservaMerca" +
                    "deriaSKU_Dato6, \r\n            T.Row_Version AS ReservaMercaderiaSKU_RowVersion, \r\n" +
                    "            True AS _from0\r\n        FROM IPointModelStoreContainer.Reserva_Mercade" +
                    "ria_SKU AS T\r\n    ) AS T1");
        }
    }
}
