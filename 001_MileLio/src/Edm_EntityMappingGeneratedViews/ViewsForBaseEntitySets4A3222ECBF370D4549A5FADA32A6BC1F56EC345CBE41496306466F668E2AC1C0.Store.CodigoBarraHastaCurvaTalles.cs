/*
 * Supplies Entity SQL query views that rebuild each row of a store entity set in the IPointModel
 * store container from the matching conceptual set of IPointEntities, with one private method per
 * set. Each method returns a pair whose key is the qualified store set name and whose value is the
 * query text. GetView21 through GetView29 cover nine sets here, from Codigo_Barra to Curva_Talles.
 * Every query has the same two levels: an inner SELECT renames properties of T to dotted store
 * column aliases, and the outer SELECT VALUE passes those aliases by position to the store type
 * constructor. The methods share no state and can be called in any order; longer texts are
 * assembled with a StringBuilder, shorter ones with constant string concatenation.
 */
using System;
using System.Collections.Generic;
using System.Data.Mapping;
using System.Linq;

namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Maps IPointEntities.CodigoBarraSet onto the store set Codigo_Barra. The conceptual names
        /// drop the store underscores: IDCodigoBarra becomes Codigo_Barra.ID_Codigo_Barra, and
        /// IDSKUEmpresa becomes Codigo_Barra.ID_SKU_Empresa. The query has no WHERE clause, so each
        /// entity in CodigoBarraSet yields exactly one Codigo_Barra row with its 16 values copied
        /// unchanged.
        /// </summary>
        private KeyValuePair<string, string> GetView21()
        {
            // The key is qualified by the container name IPointModelStoreContainer, while the
            // constructor inside the query uses the type name IPointModel.Store.Codigo_Barra; the
            // two are separate names. The 16 constructor arguments bind to the store type's
            // properties by position, not by name. Adding or moving a column therefore means
            // changing its place in this list and defining its alias in the inner SELECT in the
            // same edit, because the outer query can only read aliases the inner one defines.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Codigo_Barra", "\r\n    SELECT VALUE -- Constructing Codigo_Barra\r\n        [IPointModel.Store.Codigo_Barra](T1.[Codi" +
                    "go_Barra.ID_Codigo_Barra], T1.[Codigo_Barra.Codigo_Barras], T1.[Codigo_Barra.Es_In" +
                    "terno], T1.[Codigo_Barra.ID_SKU_Empresa], T1.[Codigo_Barra.ID_Proveedor], T1.[Cod" +
                    "igo_Barra.Usr_Creacion], T1.[Codigo_Barra.Fecha_Creacion], T1.[Codigo_Barra.Usr_Mo" +
                    "dificacion], T1.[Codigo_Barra.Fecha_Modificacion], T1.[Codigo_Barra.Row_Version], " +
                    "T1.[Codigo_Barra.Dato1], T1.[Codigo_Barra.Dato2], T1.[Codigo_Barra.Dato3], T1.[Cod" +
                    "igo_Barra.Dato4], T1.[Codigo_Barra.Dato5], T1.[Codigo_Barra.Dato6])\r\n    FROM (" +
                    "\r\n        SELECT \r\n            T.IDCodigoBarra AS [Codigo_Barra.ID_Codigo_Barra" +
                    "], \r\n            T.CodigoBarras AS [Codigo_Barra.Codigo_Barras], \r\n            " +
                    "T.EsInterno AS [Codigo_Barra.Es_Interno], \r\n            T.IDSKUEmpresa AS [Codigo_" +
                    "Barra.ID_SKU_Empresa], \r\n            T.IDProveedor AS [Codigo_Barra.ID_Proveedor], " +
                    "\r\n            T.UsrCreacion AS [Codigo_Barra.Usr_Creacion], \r\n            T.Fech" +
                    "aCreacion AS [Codigo_Barra.Fecha_Creacion], \r\n            T.UsrModificacion AS [Co" +
                    "digo_Barra.Usr_Modificacion], \r\n            T.FechaModificacion AS [Codigo_Barra." +
                    "Fecha_Modificacion], \r\n            T.RowVersion AS [Codigo_Barra.Row_Version], \r\n " +
                    "           T.Dato1 AS [Codigo_Barra.Dato1], \r\n            T.Dato2 AS [Codigo_Barra." +
                    "Dato2], \r\n            T.Dato3 AS [Codigo_Barra.Dato3], \r\n            T.Dato4 AS" +
                    " [Codigo_Barra.Dato4], \r\n            T.Dato5 AS [Codigo_Barra.Dato5], \r\n            " +
                    "T.Dato6 AS [Codigo_Barra.Dato6], \r\n            True AS _from0\r\n        FROM IPoint" +
                    "Entities.CodigoBarraSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the Config_Cod_Barras store set from ConfiguracionCodBarrasSet, so the conceptual
        /// and store set names differ and only the FROM clause links them. The property
        /// IgnorarCodCalidadInicial fills the upper-case store column IGNORAR_COD_CALIDAD_INICIAL,
        /// and every other column follows the plain underscore pattern, for a total of 15 columns.
        /// </summary>
        private KeyValuePair<string, string> GetView22()
        {
            // The literal is split at arbitrary points, even inside identifiers such as Config_Co
            // plus d_Barras. All the pieces are constants, so the compiler joins them into one
            // string and the breaks carry no meaning. An edit must still neither drop nor add
            // characters at a seam, or an alias or a keyword is silently corrupted.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Config_Cod_Barras", "\r\n    SELECT VALUE -- Constructing Config_Cod_Barras\r\n        [IPointModel.Store.Config_Co" +
                    "d_Barras](T1.[Config_Cod_Barras.ID_Config_Cod_Barras], T1.[Config_Cod_Barras.ID_Un" +
                    "idad_Gestion], T1.[Config_Cod_Barras.ID_Empresa], T1.[Config_Cod_Barras.IGNORAR_CO" +
                    "D_CALIDAD_INICIAL], T1.[Config_Cod_Barras.Usr_Creacion], T1.[Config_Cod_Barras.Fec" +
                    "ha_Creacion], T1.[Config_Cod_Barras.Usr_Modificacion], T1.[Config_Cod_Barras.Fecha" +
                    "_Modificacion], T1.[Config_Cod_Barras.Row_Version], T1.[Config_Cod_Barras.Dato1], T" +
                    "1.[Config_Cod_Barras.Dato2], T1.[Config_Cod_Barras.Dato3], T1.[Config_Cod_Barras.Dat" +
                    "o4], T1.[Config_Cod_Barras.Dato5], T1.[Config_Cod_Barras.Dato6])\r\n    FROM (\r\n  " +
                    "      SELECT \r\n            T.IDConfigCodBarras AS [Config_Cod_Barras.ID_Config_Co" +
                    "d_Barras], \r\n            T.IDUnidadGestion AS [Config_Cod_Barras.ID_Unidad_Gestion" +
                    "], \r\n            T.IDEmpresa AS [Config_Cod_Barras.ID_Empresa], \r\n            T.Ig" +
                    "norarCodCalidadInicial AS [Config_Cod_Barras.IGNORAR_COD_CALIDAD_INICIAL], \r\n   " +
                    "         T.UsrCreacion AS [Config_Cod_Barras.Usr_Creacion], \r\n            T.Fecha" +
                    "Creacion AS [Config_Cod_Barras.Fecha_Creacion], \r\n            T.UsrModificacion AS " +
                    "[Config_Cod_Barras.Usr_Modificacion], \r\n            T.FechaModificacion AS [Config" +
                    "_Cod_Barras.Fecha_Modificacion], \r\n            T.RowVersion AS [Config_Cod_Barras.R" +
                    "ow_Version], \r\n            T.Dato1 AS [Config_Cod_Barras.Dato1], \r\n            T.D" +
                    "ato2 AS [Config_Cod_Barras.Dato2], \r\n            T.Dato3 AS [Config_Cod_Barras.Dato3" +
                    "], \r\n            T.Dato4 AS [Config_Cod_Barras.Dato4], \r\n            T.Dato5 AS [Conf" +
                    "ig_Cod_Barras.Dato5], \r\n            T.Dato6 AS [Config_Cod_Barras.Dato6], \r\n        " +
                    "    True AS _from0\r\n        FROM IPointEntities.ConfiguracionCodBarrasSet AS T\r\n    " +
                    ") AS T1");
        }
        
        /// <summary>
        /// Builds the Config_Cod_Barras_Item store set from ConfiguracionCodBarrasItemSet with 20
        /// columns. Two conceptual properties, tTipoItemCodigo and tTipoRelleno, carry a leading t
        /// and feed the store columns Tipo_Item_Codigo and Tipo_Relleno. The inner SELECT must use
        /// those property names exactly as they stand.
        /// </summary>
        private KeyValuePair<string, string> GetView23()
        {
            // The number passed here only sizes the builder's first buffer. If the appended text
            // grows past it, the builder enlarges itself, so a stale number costs an extra copy
            // and never truncates the query.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2483);
            // Each Append adds one fixed slice of the query, cut at arbitrary points such as
            // IPointModel. and Store. in separate calls. The result is the plain concatenation of
            // the slices in call order, so reordering, removing or duplicating a call scrambles
            // the query text.
            builder.Append("\r\n    SELECT VALUE -- Constructing Config_Cod_Barras_Item\r\n        [IPointModel.");
            builder.Append("Store.Config_Cod_Barras_Item](T1.[Config_Cod_Barras_Item.ID_Config_Cod_Barras_It");
            builder.Append("em], T1.[Config_Cod_Barras_Item.ID_Config_Cod_Barras], T1.[Config_Cod_Barras_Ite");
            // Digitos_Desde is passed fourth and Digitos fifth. Because the arguments are
            // positional, swapping these two would put each value into the other's store property
            // without any error, as long as their types agree.
            builder.Append("m.Posicion], T1.[Config_Cod_Barras_Item.Digitos_Desde], T1.[Config_Cod_Barras_It");
            builder.Append("em.Digitos], T1.[Config_Cod_Barras_Item.Tipo_Item_Codigo], T1.[Config_Cod_Barras");
            builder.Append("_Item.ID_Categoria_Producto], T1.[Config_Cod_Barras_Item.Caracter_Relleno], T1.[");
            builder.Append("Config_Cod_Barras_Item.Tipo_Relleno], T1.[Config_Cod_Barras_Item.Usr_Creacion], ");
            builder.Append("T1.[Config_Cod_Barras_Item.Fecha_Creacion], T1.[Config_Cod_Barras_Item.Usr_Modif");
            builder.Append("icacion], T1.[Config_Cod_Barras_Item.Fecha_Modificacion], T1.[Config_Cod_Barras_");
            builder.Append("Item.Row_Version], T1.[Config_Cod_Barras_Item.Dato1], T1.[Config_Cod_Barras_Item");
            builder.Append(".Dato2], T1.[Config_Cod_Barras_Item.Dato3], T1.[Config_Cod_Barras_Item.Dato4], T");
            builder.Append("1.[Config_Cod_Barras_Item.Dato5], T1.[Config_Cod_Barras_Item.Dato6])\r\n    FROM (");
            // The inner SELECT defines every alias the outer constructor reads. Each alias is
            // bracketed because it contains a dot, which would otherwise be parsed as member
            // access.
            builder.Append("\r\n        SELECT \r\n            T.IDConfigCodBarrasItem AS [Config_Cod_Barras_Ite");
            builder.Append("m.ID_Config_Cod_Barras_Item], \r\n            T.IDConfigCodBarras AS [Config_Cod_B");
            builder.Append("arras_Item.ID_Config_Cod_Barras], \r\n            T.Posicion AS [Config_Cod_Barras");
            builder.Append("_Item.Posicion], \r\n            T.DigitosDesde AS [Config_Cod_Barras_Item.Digitos");
            builder.Append("_Desde], \r\n            T.Digitos AS [Config_Cod_Barras_Item.Digitos], \r\n        ");
            // The t-prefixed property is read here under its conceptual spelling and exposed under
            // the store spelling Tipo_Item_Codigo.
            builder.Append("    T.tTipoItemCodigo AS [Config_Cod_Barras_Item.Tipo_Item_Codigo], \r\n          ");
            builder.Append("  T.IDCategoriaProducto AS [Config_Cod_Barras_Item.ID_Categoria_Producto], \r\n   ");
            builder.Append("         T.CaracterRelleno AS [Config_Cod_Barras_Item.Caracter_Relleno], \r\n     ");
            builder.Append("       T.tTipoRelleno AS [Config_Cod_Barras_Item.Tipo_Relleno], \r\n            T.");
            builder.Append("UsrCreacion AS [Config_Cod_Barras_Item.Usr_Creacion], \r\n            T.FechaCreac");
            builder.Append("ion AS [Config_Cod_Barras_Item.Fecha_Creacion], \r\n            T.UsrModificacion ");
            builder.Append("AS [Config_Cod_Barras_Item.Usr_Modificacion], \r\n            T.FechaModificacion ");
            builder.Append("AS [Config_Cod_Barras_Item.Fecha_Modificacion], \r\n            T.RowVersion AS [C");
            builder.Append("onfig_Cod_Barras_Item.Row_Version], \r\n            T.Dato1 AS [Config_Cod_Barras_");
            builder.Append("Item.Dato1], \r\n            T.Dato2 AS [Config_Cod_Barras_Item.Dato2], \r\n        ");
            builder.Append("    T.Dato3 AS [Config_Cod_Barras_Item.Dato3], \r\n            T.Dato4 AS [Config_");
            builder.Append("Cod_Barras_Item.Dato4], \r\n            T.Dato5 AS [Config_Cod_Barras_Item.Dato5],");
            builder.Append(" \r\n            T.Dato6 AS [Config_Cod_Barras_Item.Dato6], \r\n            True AS ");
            // The FROM clause names the conceptual set this view reads. The closing alias T1 is
            // finished in the next Append, so these two calls must stay together and in this
            // order.
            builder.Append("_from0\r\n        FROM IPointEntities.ConfiguracionCodBarrasItemSet AS T\r\n    ) AS");
            builder.Append(" T1");
            // ToString runs once, after all the slices have been added, and its result is paired
            // with the qualified store set name that serves as the key.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Config_Cod_Barras_Item", builder.ToString());
        }
        
        /// <summary>
        /// Builds Conversion_Unidad from ConversionUnidadSet with 15 columns. The origin ID, the
        /// destination ID and the Conversion value are copied unchanged; the view does no
        /// arithmetic on Conversion and does not check that origin and destination differ.
        /// </summary>
        private KeyValuePair<string, string> GetView24()
        {
            // As in every view here, the outer query reads through T1 and the inner one through T.
            // Apart from a constant True column named _from0, which is not among the constructor
            // arguments, the inner SELECT only renames. A store row therefore holds exactly the
            // values of its source entity.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Conversion_Unidad", "\r\n    SELECT VALUE -- Constructing Conversion_Unidad\r\n        [IPointModel.Store.Conversion_Unidad" +
                    "](T1.[Conversion_Unidad.ID_Conversion_Unidad], T1.[Conversion_Unidad.ID_Unidad_Orig" +
                    "en], T1.[Conversion_Unidad.ID_Unidad_Destino], T1.[Conversion_Unidad.Conversion], T" +
                    "1.[Conversion_Unidad.Usr_Creacion], T1.[Conversion_Unidad.Fecha_Creacion], T1.[Conv" +
                    "ersion_Unidad.Usr_Modificacion], T1.[Conversion_Unidad.Fecha_Modificacion], T1.[Con" +
                    "version_Unidad.Row_Version], T1.[Conversion_Unidad.Dato1], T1.[Conversion_Unidad.Da" +
                    "to2], T1.[Conversion_Unidad.Dato3], T1.[Conversion_Unidad.Dato4], T1.[Conversion_Un" +
                    "idad.Dato5], T1.[Conversion_Unidad.Dato6])\r\n    FROM (\r\n        SELECT \r\n       " +
                    "     T.IDConversionUnidad AS [Conversion_Unidad.ID_Conversion_Unidad], \r\n         " +
                    "   T.IDUnidadOrigen AS [Conversion_Unidad.ID_Unidad_Origen], \r\n            T.IDUn" +
                    "idadDestino AS [Conversion_Unidad.ID_Unidad_Destino], \r\n            T.Conversion A" +
                    "S [Conversion_Unidad.Conversion], \r\n            T.UsrCreacion AS [Conversion_Unidad" +
                    ".Usr_Creacion], \r\n            T.FechaCreacion AS [Conversion_Unidad.Fecha_Creacion]" +
                    ", \r\n            T.UsrModificacion AS [Conversion_Unidad.Usr_Modificacion], \r\n    " +
                    "        T.FechaModificacion AS [Conversion_Unidad.Fecha_Modificacion], \r\n          " +
                    "  T.RowVersion AS [Conversion_Unidad.Row_Version], \r\n            T.Dato1 AS [Conversi" +
                    "on_Unidad.Dato1], \r\n            T.Dato2 AS [Conversion_Unidad.Dato2], \r\n           " +
                    " T.Dato3 AS [Conversion_Unidad.Dato3], \r\n            T.Dato4 AS [Conversion_Unidad.D" +
                    "ato4], \r\n            T.Dato5 AS [Conversion_Unidad.Dato5], \r\n            T.Dato6 AS" +
                    " [Conversion_Unidad.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntit" +
                    "ies.ConversionUnidadSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds Costo_SKU from CostoSet with 22 columns. Some names change more than their
        /// underscores: IDCosto becomes ID_Costo_SKU, CostoValor becomes Costo, and
        /// PorcentajePrevisionObs becomes Prtje_Prevision_Obs. Three ULTIMA_COMPRA columns follow
        /// Dato6.
        /// </summary>
        private KeyValuePair<string, string> GetView25()
        {
            // Only a starting capacity; the builder grows by itself if the text is longer.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2108);
            builder.Append("\r\n    SELECT VALUE -- Constructing Costo_SKU\r\n        [IPointModel.Store.Costo_S");
            builder.Append("KU](T1.[Costo_SKU.ID_Costo_SKU], T1.[Costo_SKU.Costo], T1.[Costo_SKU.Costo_Finan");
            builder.Append("ciero], T1.[Costo_SKU.Prtje_Costo_Segunda], T1.[Costo_SKU.Prtje_Prevision_Obs], ");
            builder.Append("T1.[Costo_SKU.ID_EMPRESA], T1.[Costo_SKU.Vigencia], T1.[Costo_SKU.ID_Moneda], T1");
            builder.Append(".[Costo_SKU.Usr_Creacion], T1.[Costo_SKU.Fecha_Creacion], T1.[Costo_SKU.Usr_Modi");
            builder.Append("ficacion], T1.[Costo_SKU.Fecha_Modificacion], T1.[Costo_SKU.Row_Version], T1.[Co");
            builder.Append("sto_SKU.Dato1], T1.[Costo_SKU.Dato2], T1.[Costo_SKU.Dato3], T1.[Costo_SKU.Dato4]");
            // The ULTIMA_COMPRA columns come after Dato6 and not beside the other cost fields. The
            // positional binding requires this order to follow the store type's property order,
            // not a grouping by meaning.
            builder.Append(", T1.[Costo_SKU.Dato5], T1.[Costo_SKU.Dato6], T1.[Costo_SKU.ULTIMA_COMPRA_COSTO]");
            builder.Append(", T1.[Costo_SKU.ULTIMA_COMPRA_ID_MONEDA], T1.[Costo_SKU.ULTIMA_COMPRA_ID_DOCUMEN");
            builder.Append("TO])\r\n    FROM (\r\n        SELECT \r\n            T.IDCosto AS [Costo_SKU.ID_Costo_");
            builder.Append("SKU], \r\n            T.CostoValor AS [Costo_SKU.Costo], \r\n            T.CostoFina");
            // The inner SELECT must name PorcetajeCostoSegunda exactly as spelled, because Entity
            // SQL resolves T.PorcetajeCostoSegunda against the conceptual model's property names.
            // Changing only this text would make the query fail to resolve.
            builder.Append("nciero AS [Costo_SKU.Costo_Financiero], \r\n            T.PorcetajeCostoSegunda AS");
            builder.Append(" [Costo_SKU.Prtje_Costo_Segunda], \r\n            T.PorcentajePrevisionObs AS [Cos");
            // IDEmpresa feeds the upper-case alias ID_EMPRESA. The outer argument above uses the
            // same upper-case form, so both sides must change together.
            builder.Append("to_SKU.Prtje_Prevision_Obs], \r\n            T.IDEmpresa AS [Costo_SKU.ID_EMPRESA]");
            builder.Append(", \r\n            T.Vigencia AS [Costo_SKU.Vigencia], \r\n            T.IDMoneda AS ");
            builder.Append("[Costo_SKU.ID_Moneda], \r\n            T.UsrCreacion AS [Costo_SKU.Usr_Creacion], ");
            builder.Append("\r\n            T.FechaCreacion AS [Costo_SKU.Fecha_Creacion], \r\n            T.Usr");
            builder.Append("Modificacion AS [Costo_SKU.Usr_Modificacion], \r\n            T.FechaModificacion ");
            builder.Append("AS [Costo_SKU.Fecha_Modificacion], \r\n            T.RowVersion AS [Costo_SKU.Row_");
            builder.Append("Version], \r\n            T.Dato1 AS [Costo_SKU.Dato1], \r\n            T.Dato2 AS [");
            builder.Append("Costo_SKU.Dato2], \r\n            T.Dato3 AS [Costo_SKU.Dato3], \r\n            T.Da");
            builder.Append("to4 AS [Costo_SKU.Dato4], \r\n            T.Dato5 AS [Costo_SKU.Dato5], \r\n        ");
            builder.Append("    T.Dato6 AS [Costo_SKU.Dato6], \r\n            T.UltimaCompraCosto AS [Costo_SK");
            // The three last-purchase properties map one to one: UltimaCompraCosto,
            // UltimaCompraIDMoneda and UltimaCompraIDDocumento fill the matching ULTIMA_COMPRA
            // columns.
            builder.Append("U.ULTIMA_COMPRA_COSTO], \r\n            T.UltimaCompraIDMoneda AS [Costo_SKU.ULTIM");
            builder.Append("A_COMPRA_ID_MONEDA], \r\n            T.UltimaCompraIDDocumento AS [Costo_SKU.ULTIM");
            builder.Append("A_COMPRA_ID_DOCUMENTO], \r\n            True AS _from0\r\n        FROM IPointEntitie");
            builder.Append("s.CostoSet AS T\r\n    ) AS T1");
            // The key Costo_SKU matches the store type named in the constructor at the start of
            // the text.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Costo_SKU", builder.ToString());
        }
        
        /// <summary>
        /// Builds Credito_Generado from CreditoGeneradoSet with 20 columns, including
        /// Credito_Actual, Credito_Original, Usado, Vencimiento and a Borrado column placed after
        /// Dato6. Nothing in the query filters on Borrado or Usado, so entities with either set
        /// still produce store rows.
        /// </summary>
        private KeyValuePair<string, string> GetView26()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2127);
            builder.Append("\r\n    SELECT VALUE -- Constructing Credito_Generado\r\n        [IPointModel.Store.");
            builder.Append("Credito_Generado](T1.[Credito_Generado.ID_Credito_Generado], T1.[Credito_Generad");
            builder.Append("o.Credito_Actual], T1.[Credito_Generado.Credito_Original], T1.[Credito_Generado.");
            builder.Append("Descripcion], T1.[Credito_Generado.Fecha], T1.[Credito_Generado.Usado], T1.[Cred");
            builder.Append("ito_Generado.Vencimiento], T1.[Credito_Generado.ID_Cliente_Retail], T1.[Credito_");
            builder.Append("Generado.Usr_Creacion], T1.[Credito_Generado.Fecha_Creacion], T1.[Credito_Genera");
            builder.Append("do.Usr_Modificacion], T1.[Credito_Generado.Fecha_Modificacion], T1.[Credito_Gene");
            builder.Append("rado.Row_Version], T1.[Credito_Generado.Dato1], T1.[Credito_Generado.Dato2], T1.");
            builder.Append("[Credito_Generado.Dato3], T1.[Credito_Generado.Dato4], T1.[Credito_Generado.Dato");
            // Borrado is the last constructor argument, after Dato6. A new column has to take its
            // real position in the store type's order, not simply the slot before Borrado.
            builder.Append("5], T1.[Credito_Generado.Dato6], T1.[Credito_Generado.Borrado])\r\n    FROM (\r\n   ");
            builder.Append("     SELECT \r\n            T.IDCreditoGenerado AS [Credito_Generado.ID_Credito_Ge");
            // Credito_Actual and Credito_Original come from two separate properties. The view does
            // not derive one from the other, so keeping them consistent is left to whatever writes
            // the entity.
            builder.Append("nerado], \r\n            T.CreditoActual AS [Credito_Generado.Credito_Actual], \r\n ");
            builder.Append("           T.CreditoOriginal AS [Credito_Generado.Credito_Original], \r\n         ");
            builder.Append("   T.Descripcion AS [Credito_Generado.Descripcion], \r\n            T.Fecha AS [Cr");
            builder.Append("edito_Generado.Fecha], \r\n            T.Usado AS [Credito_Generado.Usado], \r\n    ");
            builder.Append("        T.Vencimiento AS [Credito_Generado.Vencimiento], \r\n            T.IDClien");
            // IDClienteRetail fills ID_Cliente_Retail. The view copies the ID as is and does not
            // join to any client set to check it.
            builder.Append("teRetail AS [Credito_Generado.ID_Cliente_Retail], \r\n            T.UsrCreacion AS");
            builder.Append(" [Credito_Generado.Usr_Creacion], \r\n            T.FechaCreacion AS [Credito_Gene");
            builder.Append("rado.Fecha_Creacion], \r\n            T.UsrModificacion AS [Credito_Generado.Usr_M");
            builder.Append("odificacion], \r\n            T.FechaModificacion AS [Credito_Generado.Fecha_Modif");
            builder.Append("icacion], \r\n            T.RowVersion AS [Credito_Generado.Row_Version], \r\n      ");
            builder.Append("      T.Dato1 AS [Credito_Generado.Dato1], \r\n            T.Dato2 AS [Credito_Gen");
            builder.Append("erado.Dato2], \r\n            T.Dato3 AS [Credito_Generado.Dato3], \r\n            T");
            builder.Append(".Dato4 AS [Credito_Generado.Dato4], \r\n            T.Dato5 AS [Credito_Generado.D");
            builder.Append("ato5], \r\n            T.Dato6 AS [Credito_Generado.Dato6], \r\n            T.Borrad");
            builder.Append("o AS [Credito_Generado.Borrado], \r\n            True AS _from0\r\n        FROM IPoi");
            builder.Append("ntEntities.CreditoGeneradoSet AS T\r\n    ) AS T1");
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Credito_Generado", builder.ToString());
        }
        
        /// <summary>
        /// Builds Cuenta_Contable from CuentaContableSet with 23 columns, the most of any view
        /// here. Several renames shorten words: NumeroAuxiliar becomes Nro_Auxiliar and
        /// NumeroCentroCostos becomes Nro_CC. The store alias descripcion is lower-case, while the
        /// property is Descripcion.
        /// </summary>
        private KeyValuePair<string, string> GetView27()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2408);
            builder.Append("\r\n    SELECT VALUE -- Constructing Cuenta_Contable\r\n        [IPointModel.Store.C");
            builder.Append("uenta_Contable](T1.[Cuenta_Contable.ID_Cuenta_Contable], T1.[Cuenta_Contable.Cod");
            builder.Append("igo], T1.[Cuenta_Contable.Nro_Auxiliar], T1.[Cuenta_Contable.Nro_CC], T1.[Cuenta");
            builder.Append("_Contable.Nombre], T1.[Cuenta_Contable.descripcion], T1.[Cuenta_Contable.Usr_Cre");
            builder.Append("acion], T1.[Cuenta_Contable.Fecha_Creacion], T1.[Cuenta_Contable.Usr_Modificacio");
            builder.Append("n], T1.[Cuenta_Contable.Fecha_Modificacion], T1.[Cuenta_Contable.Row_Version], T");
            builder.Append("1.[Cuenta_Contable.Dato1], T1.[Cuenta_Contable.Dato2], T1.[Cuenta_Contable.Dato3");
            builder.Append("], T1.[Cuenta_Contable.Dato4], T1.[Cuenta_Contable.Dato5], T1.[Cuenta_Contable.D");
            builder.Append("ato6], T1.[Cuenta_Contable.Borrado], T1.[Cuenta_Contable.Nombre_Auxiliar], T1.[C");
            builder.Append("uenta_Contable.Mueve_por_Aux_Sucursal], T1.[Cuenta_Contable.Mueve_por_CC_Sucursa");
            // Six columns follow Dato6 here, from Borrado to Netear_Cuenta. In this view, unlike
            // most of the others, the audit and Dato block does not close the argument list.
            builder.Append("l], T1.[Cuenta_Contable.ID_Empresa], T1.[Cuenta_Contable.Netear_Cuenta])\r\n    FR");
            builder.Append("OM (\r\n        SELECT \r\n            T.IDCuentaContable AS [Cuenta_Contable.ID_Cue");
            builder.Append("nta_Contable], \r\n            T.Codigo AS [Cuenta_Contable.Codigo], \r\n           ");
            // NumeroCentroCostos feeds Nro_CC, so a search for a centro costos column in the store
            // side has to look for the short alias.
            builder.Append(" T.NumeroAuxiliar AS [Cuenta_Contable.Nro_Auxiliar], \r\n            T.NumeroCentr");
            builder.Append("oCostos AS [Cuenta_Contable.Nro_CC], \r\n            T.Nombre AS [Cuenta_Contable.");
            builder.Append("Nombre], \r\n            T.Descripcion AS [Cuenta_Contable.descripcion], \r\n       ");
            builder.Append("     T.UsrCreacion AS [Cuenta_Contable.Usr_Creacion], \r\n            T.FechaCreac");
            builder.Append("ion AS [Cuenta_Contable.Fecha_Creacion], \r\n            T.UsrModificacion AS [Cue");
            builder.Append("nta_Contable.Usr_Modificacion], \r\n            T.FechaModificacion AS [Cuenta_Con");
            builder.Append("table.Fecha_Modificacion], \r\n            T.RowVersion AS [Cuenta_Contable.Row_Ve");
            builder.Append("rsion], \r\n            T.Dato1 AS [Cuenta_Contable.Dato1], \r\n            T.Dato2 ");
            builder.Append("AS [Cuenta_Contable.Dato2], \r\n            T.Dato3 AS [Cuenta_Contable.Dato3], \r\n");
            builder.Append("            T.Dato4 AS [Cuenta_Contable.Dato4], \r\n            T.Dato5 AS [Cuenta");
            builder.Append("_Contable.Dato5], \r\n            T.Dato6 AS [Cuenta_Contable.Dato6], \r\n          ");
            builder.Append("  T.Borrado AS [Cuenta_Contable.Borrado], \r\n            T.NombreAuxiliar AS [Cue");
            // MuevePorAuxSucursal and MuevePorCCSucursal map to Mueve_por_Aux_Sucursal and
            // Mueve_por_CC_Sucursal, whose store aliases keep the lower-case por.
            builder.Append("nta_Contable.Nombre_Auxiliar], \r\n            T.MuevePorAuxSucursal AS [Cuenta_Co");
            builder.Append("ntable.Mueve_por_Aux_Sucursal], \r\n            T.MuevePorCCSucursal AS [Cuenta_Co");
            builder.Append("ntable.Mueve_por_CC_Sucursal], \r\n            T.IDEmpresa AS [Cuenta_Contable.ID_");
            builder.Append("Empresa], \r\n            T.NetearCuenta AS [Cuenta_Contable.Netear_Cuenta], \r\n   ");
            builder.Append("         True AS _from0\r\n        FROM IPointEntities.CuentaContableSet AS T\r\n   ");
            builder.Append(" ) AS T1");
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Cuenta_Contable", builder.ToString());
        }
        
        private KeyValuePair<string, string> GetView28()
        {
            // Builds Cuota_Vendedor_Mayorista from CuotaVendedorMayoristaSet with 16 columns. The
            // store column ID_Cliente_Mayorista is filled from the property IDVendedorMayorista,
            // so here the store and conceptual names differ in more than underscores. When tracing
            // this column, use the alias and not a naming pattern.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2058);
            builder.Append("\r\n    SELECT VALUE -- Constructing Cuota_Vendedor_Mayorista\r\n        [IPointMode");
            builder.Append("l.Store.Cuota_Vendedor_Mayorista](T1.[Cuota_Vendedor_Mayorista.ID_Cuota_Vendedor");
            builder.Append("_Mayorista], T1.[Cuota_Vendedor_Mayorista.Ano_Mes], T1.[Cuota_Vendedor_Mayorista");
            builder.Append(".Cantidad], T1.[Cuota_Vendedor_Mayorista.ID_Cliente_Mayorista], T1.[Cuota_Vended");
            builder.Append("or_Mayorista.ID_SKU_Empresa], T1.[Cuota_Vendedor_Mayorista.Usr_Creacion], T1.[Cu");
            builder.Append("ota_Vendedor_Mayorista.Fecha_Creacion], T1.[Cuota_Vendedor_Mayorista.Usr_Modific");
            builder.Append("acion], T1.[Cuota_Vendedor_Mayorista.Fecha_Modificacion], T1.[Cuota_Vendedor_May");
            builder.Append("orista.Row_Version], T1.[Cuota_Vendedor_Mayorista.Dato1], T1.[Cuota_Vendedor_May");
            builder.Append("orista.Dato2], T1.[Cuota_Vendedor_Mayorista.Dato3], T1.[Cuota_Vendedor_Mayorista");
            builder.Append(".Dato4], T1.[Cuota_Vendedor_Mayorista.Dato5], T1.[Cuota_Vendedor_Mayorista.Dato6");
            builder.Append("])\r\n    FROM (\r\n        SELECT \r\n            T.IDCuotaVendedorMayorista AS [Cuot");
            // AnoMes feeds Ano_Mes and Cantidad feeds Cantidad. Both are copied as stored, with no
            // splitting of the year-month value.
            builder.Append("a_Vendedor_Mayorista.ID_Cuota_Vendedor_Mayorista], \r\n            T.AnoMes AS [Cu");
            builder.Append("ota_Vendedor_Mayorista.Ano_Mes], \r\n            T.Cantidad AS [Cuota_Vendedor_May");
            // This line is the only link between IDVendedorMayorista and the store column
            // ID_Cliente_Mayorista; renaming either side requires changing it.
            builder.Append("orista.Cantidad], \r\n            T.IDVendedorMayorista AS [Cuota_Vendedor_Mayoris");
            builder.Append("ta.ID_Cliente_Mayorista], \r\n            T.IDSKUEmpresa AS [Cuota_Vendedor_Mayori");
            builder.Append("sta.ID_SKU_Empresa], \r\n            T.UsrCreacion AS [Cuota_Vendedor_Mayorista.Us");
            builder.Append("r_Creacion], \r\n            T.FechaCreacion AS [Cuota_Vendedor_Mayorista.Fecha_Cr");
            builder.Append("eacion], \r\n            T.UsrModificacion AS [Cuota_Vendedor_Mayorista.Usr_Modifi");
            builder.Append("cacion], \r\n            T.FechaModificacion AS [Cuota_Vendedor_Mayorista.Fecha_Mo");
            builder.Append("dificacion], \r\n            T.RowVersion AS [Cuota_Vendedor_Mayorista.Row_Version");
            builder.Append("], \r\n            T.Dato1 AS [Cuota_Vendedor_Mayorista.Dato1], \r\n            T.Da");
            builder.Append("to2 AS [Cuota_Vendedor_Mayorista.Dato2], \r\n            T.Dato3 AS [Cuota_Vendedo");
            builder.Append("r_Mayorista.Dato3], \r\n            T.Dato4 AS [Cuota_Vendedor_Mayorista.Dato4], \r");
            builder.Append("\n            T.Dato5 AS [Cuota_Vendedor_Mayorista.Dato5], \r\n            T.Dato6 ");
            builder.Append("AS [Cuota_Vendedor_Mayorista.Dato6], \r\n            True AS _from0\r\n        FROM ");
            builder.Append("IPointEntities.CuotaVendedorMayoristaSet AS T\r\n    ) AS T1");
            // The key names the Cuota_Vendedor_Mayorista store set, and the finished builder text
            // is the query.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Cuota_Vendedor_Mayorista", builder.ToString());
        }
        
        /// <summary>
        /// Builds Curva_Talles from CurvaTallesSet with 12 columns: the key, the five audit columns
        /// from Usr_Creacion to Row_Version, and Dato1 to Dato6. No other property of a CurvaTalles
        /// entity reaches this store set through this view.
        /// </summary>
        private KeyValuePair<string, string> GetView29()
        {
            // Row_Version is copied like any other column. The view neither compares nor generates
            // it, so any concurrency use of the value happens outside this query text.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Curva_Talles", "\r\n    SELECT VALUE -- Constructing Curva_Talles\r\n        [IPointModel.Store.Curva_Talles](T1." +
                    "[Curva_Talles.ID_Curva_Talles], T1.[Curva_Talles.Usr_Creacion], T1.[Curva_Talles.Fe" +
                    "cha_Creacion], T1.[Curva_Talles.Usr_Modificacion], T1.[Curva_Talles.Fecha_Modificac" +
                    "ion], T1.[Curva_Talles.Row_Version], T1.[Curva_Talles.Dato1], T1.[Curva_Talles.Dato" +
                    "2], T1.[Curva_Talles.Dato3], T1.[Curva_Talles.Dato4], T1.[Curva_Talles.Dato5], T1.[" +
                    "Curva_Talles.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDCurvaTalles " +
                    "AS [Curva_Talles.ID_Curva_Talles], \r\n            T.UsrCreacion AS [Curva_Talles.Us" +
                    "r_Creacion], \r\n            T.FechaCreacion AS [Curva_Talles.Fecha_Creacion], \r\n   " +
                    "         T.UsrModificacion AS [Curva_Talles.Usr_Modificacion], \r\n            T.FechaM" +
                    "odificacion AS [Curva_Talles.Fecha_Modificacion], \r\n            T.RowVersion AS [Cur" +
                    "va_Talles.Row_Version], \r\n            T.Dato1 AS [Curva_Talles.Dato1], \r\n            " +
                    "T.Dato2 AS [Curva_Talles.Dato2], \r\n            T.Dato3 AS [Curva_Talles.Dato3], \r\n    " +
                    "        T.Dato4 AS [Curva_Talles.Dato4], \r\n            T.Dato5 AS [Curva_Talles.Dato" +
                    "5], \r\n            T.Dato6 AS [Curva_Talles.Dato6], \r\n            True AS _from0\r\n " +
                    "       FROM IPointEntities.CurvaTallesSet AS T\r\n    ) AS T1");
        }
    }
}
