/*
 * Supplies ready-made Entity SQL mapping views for nine entity sets of the IPointEntities
 * container, as part of a partial class derived from EntityViewContainer. Each private method
 * returns a pair: the key is the set name, and the value is a query. The query reads every row of
 * one table in IPointModelStoreContainer, renames its columns in an inner SELECT, and passes those
 * aliases in order to the conceptual type's constructor in the outer SELECT VALUE. The methods
 * share no state and never call each other, so they can run in any order. Some assemble the text
 * in a StringBuilder and others return a literal, with the same kind of result. Table, column and
 * alias names live only inside strings, so the C# compiler cannot check them.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Data.Mapping;

    /// <summary>
    /// Implementation of all entity set mapping views for a model.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Gets the view for the IPointEntities.CategoriaClienteRetailSucursalSet entity set.
        /// </summary>
        /// <returns>Entity set view.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView433()
        { 
            // The capacity of 2794 reserves room for the single Append that follows. If the text
            // were longer, the builder would simply grow, so this number changes allocation only
            // and never the query. The builder is local to the call, so each call produces a fresh
            // string and nothing is shared between calls.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2794);
            // The pieces joined with + are all constant literals, so C# folds them into one string
            // before Append runs. Splits that fall inside identifiers, such as "I" + "PointModel",
            // disappear in the result. The \r\n right after the -- Constructing remark is needed
            // because an Entity SQL comment runs to the end of its line; without that break, the
            // type constructor would be commented out. Trace: T.ID_Sucursal is aliased
            // CategoriaClienteRetailSucursal_IDSucursal and passed as the third of 20 constructor
            // arguments, so it fills the entity type's third declared property.
            builder.Append("\r\n    SELECT VALUE -- Constructing CategoriaClienteRetailSucursalSet\r\n        [I" +
                        "PointModel.CategoriaClienteRetailSucursal](T1.CategoriaClienteRetailSucursal_IDC" +
                        "ategoriaClienteRetailSucursal, T1.CategoriaClienteRetailSucursal_IDCategoriaClie" +
                        "nteRetail, T1.CategoriaClienteRetailSucursal_IDSucursal, T1.CategoriaClienteReta" +
                        "ilSucursal_CreditoMaximo, T1.CategoriaClienteRetailSucursal_Descuento, T1.Catego" +
                        "riaClienteRetailSucursal_LimiteCompraMonto, T1.CategoriaClienteRetailSucursal_Li" +
                        "miteCompraUnidades, T1.CategoriaClienteRetailSucursal_IDListaPrecio, T1.Categori" +
                        "aClienteRetailSucursal_UsrCreacion, T1.CategoriaClienteRetailSucursal_FechaCreac" +
                        "ion, T1.CategoriaClienteRetailSucursal_UsrModificacion, T1.CategoriaClienteRetai" +
                        "lSucursal_FechaModificacion, T1.CategoriaClienteRetailSucursal_Dato1, T1.Categor" +
                        "iaClienteRetailSucursal_Dato2, T1.CategoriaClienteRetailSucursal_Dato3, T1.Categ" +
                        "oriaClienteRetailSucursal_Dato4, T1.CategoriaClienteRetailSucursal_Dato5, T1.Cat" +
                        "egoriaClienteRetailSucursal_Dato6, T1.CategoriaClienteRetailSucursal_RowVersion," +
                        " T1.CategoriaClienteRetailSucursal_Borrado)\r\n    FROM (\r\n        SELECT \r\n      " +
                        "      T.ID_Categoria_Cliente_Retail_Sucursal AS CategoriaClienteRetailSucursal_I" +
                        "DCategoriaClienteRetailSucursal, \r\n            T.ID_Categoria_Cliente_Retail AS " +
                        "CategoriaClienteRetailSucursal_IDCategoriaClienteRetail, \r\n            T.ID_Sucu" +
                        "rsal AS CategoriaClienteRetailSucursal_IDSucursal, \r\n            T.Credito_Maxim" +
                        "o AS CategoriaClienteRetailSucursal_CreditoMaximo, \r\n            T.Descuento AS " +
                        "CategoriaClienteRetailSucursal_Descuento, \r\n            T.Limite_Compra_Monto AS" +
                        " CategoriaClienteRetailSucursal_LimiteCompraMonto, \r\n            T.Limite_Compra" +
                        "_Unidades AS CategoriaClienteRetailSucursal_LimiteCompraUnidades, \r\n            " +
                        "T.ID_Lista_Precio AS CategoriaClienteRetailSucursal_IDListaPrecio, \r\n           " +
                        " T.Usr_Creacion AS CategoriaClienteRetailSucursal_UsrCreacion, \r\n            T.F" +
                        "echa_Creacion AS CategoriaClienteRetailSucursal_FechaCreacion, \r\n            T.U" +
                        "sr_Modificacion AS CategoriaClienteRetailSucursal_UsrModificacion, \r\n           " +
                        " T.Fecha_Modificacion AS CategoriaClienteRetailSucursal_FechaModificacion, \r\n   " +
                        "         T.Dato1 AS CategoriaClienteRetailSucursal_Dato1, \r\n            T.Dato2 " +
                        "AS CategoriaClienteRetailSucursal_Dato2, \r\n            T.Dato3 AS CategoriaClien" +
                        "teRetailSucursal_Dato3, \r\n            T.Dato4 AS CategoriaClienteRetailSucursal_" +
                        "Dato4, \r\n            T.Dato5 AS CategoriaClienteRetailSucursal_Dato5, \r\n        " +
                        "    T.Dato6 AS CategoriaClienteRetailSucursal_Dato6, \r\n            T.Row_Version" +
                        " AS CategoriaClienteRetailSucursal_RowVersion, \r\n            T.Borrado AS Catego" +
                        "riaClienteRetailSucursal_Borrado, \r\n            True AS _from0\r\n        FROM IPo" +
                        "intModelStoreContainer.Categoria_Cliente_Retail_Sucursal AS T\r\n    ) AS T1");

            // The key pairs the query with its set by the container-qualified name,
            // IPointEntities.CategoriaClienteRetailSucursalSet, and must match the model's
            // spelling exactly. ToString produces the finished query text, and the builder is
            // discarded when the method returns.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.CategoriaClienteRetailSucursalSet", builder.ToString());
        }

        /// <summary>
        /// Gets the view for the IPointEntities.PromocionSet entity set.
        /// </summary>
        /// <returns>Entity set view.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView434()
        { 
            // The capacity is smaller than the previous view's because the Promocion query is
            // shorter. A wrong estimate only costs an extra reallocation inside the builder.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2143);
            // Promocion has 25 constructor arguments. In an Entity SQL type constructor, position
            // alone decides which property receives a value, so swapping the VigenciaDesde and
            // VigenciaHasta references in the outer list would swap the two dates without any
            // error. Store names and aliases differ, as in Tipo becoming Promocion_tTipo and
            // Tipo_Promocion_Comision becoming Promocion_tTipoPromocionComision. The inner AS
            // clause is therefore the only link between a column and a property. Renaming a table
            // column means editing the T. side; renaming an alias means editing both the AS clause
            // and its T1 use.
            builder.Append("\r\n    SELECT VALUE -- Constructing PromocionSet\r\n        [IPointModel.Promocion]" +
                        "(T1.Promocion_IDPromocion, T1.Promocion_Nombre, T1.Promocion_Descripcion, T1.Pro" +
                        "mocion_Habilitada, T1.Promocion_MensajePantalla, T1.Promocion_TextoAccion, T1.Pr" +
                        "omocion_TextoCADA, T1.Promocion_TextoCondicion, T1.Promocion_tTipo, T1.Promocion" +
                        "_UsrCreacion, T1.Promocion_FechaCreacion, T1.Promocion_UsrModificacion, T1.Promo" +
                        "cion_FechaModificacion, T1.Promocion_Dato1, T1.Promocion_Dato2, T1.Promocion_Dat" +
                        "o3, T1.Promocion_Dato4, T1.Promocion_Dato5, T1.Promocion_Dato6, T1.Promocion_Row" +
                        "Version, T1.Promocion_IDEmpresa, T1.Promocion_Color, T1.Promocion_tTipoPromocion" +
                        "Comision, T1.Promocion_VigenciaDesde, T1.Promocion_VigenciaHasta)\r\n    FROM (\r\n " +
                        "       SELECT \r\n            T.ID_Promocion AS Promocion_IDPromocion, \r\n         " +
                        "   T.Nombre AS Promocion_Nombre, \r\n            T.Descripcion AS Promocion_Descri" +
                        "pcion, \r\n            T.Habilitada AS Promocion_Habilitada, \r\n            T.Mensa" +
                        "je_Pantalla AS Promocion_MensajePantalla, \r\n            T.Texto_Accion AS Promoc" +
                        "ion_TextoAccion, \r\n            T.Texto_CADA AS Promocion_TextoCADA, \r\n          " +
                        "  T.Texto_Condicion AS Promocion_TextoCondicion, \r\n            T.Tipo AS Promoci" +
                        "on_tTipo, \r\n            T.Usr_Creacion AS Promocion_UsrCreacion, \r\n            T" +
                        ".Fecha_Creacion AS Promocion_FechaCreacion, \r\n            T.Usr_Modificacion AS " +
                        "Promocion_UsrModificacion, \r\n            T.Fecha_Modificacion AS Promocion_Fecha" +
                        "Modificacion, \r\n            T.Dato1 AS Promocion_Dato1, \r\n            T.Dato2 AS" +
                        " Promocion_Dato2, \r\n            T.Dato3 AS Promocion_Dato3, \r\n            T.Dato" +
                        "4 AS Promocion_Dato4, \r\n            T.Dato5 AS Promocion_Dato5, \r\n            T." +
                        "Dato6 AS Promocion_Dato6, \r\n            T.Row_Version AS Promocion_RowVersion, \r" +
                        "\n            T.ID_EMPRESA AS Promocion_IDEmpresa, \r\n            T.Color AS Promo" +
                        "cion_Color, \r\n            T.Tipo_Promocion_Comision AS Promocion_tTipoPromocionC" +
                        "omision, \r\n            T.Vigencia_Desde AS Promocion_VigenciaDesde, \r\n          " +
                        "  T.Vigencia_Hasta AS Promocion_VigenciaHasta, \r\n            True AS _from0\r\n   " +
                        "     FROM IPointModelStoreContainer.Promocion AS T\r\n    ) AS T1");

            // The inner query has no WHERE and no JOIN, so every row of the Promocion table
            // becomes one Promocion entity. The returned pair files that query under PromocionSet.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.PromocionSet", builder.ToString());
        }

        /// <summary>
        /// Gets the view for the IPointEntities.PromocionAplicadaSet entity set.
        /// </summary>
        /// <returns>Entity set view.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView435()
        { 
            // Sized for the PromocionAplicada text below. As with the other builders, the number
            // only affects allocation, never the query's content.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2215);
            // PromocionAplicada takes 20 arguments. IDPromocionesGrupo, IDPromocion, IDFactura and
            // IDFacturaLinea are copied as plain column values from Promocion_Aplicada; no other
            // table is read, so this view itself resolves no related rows. Trace:
            // T.Factor_Puntos_Generados becomes PromocionAplicada_FactorPuntosGenerados and is the
            // 18th argument, after RowVersion. PtajePagaTercero and IDTipoEmpleado follow as the
            // 19th and 20th.
            builder.Append("\r\n    SELECT VALUE -- Constructing PromocionAplicadaSet\r\n        [IPointModel.Pr" +
                        "omocionAplicada](T1.PromocionAplicada_IDPromocionAplicada, T1.PromocionAplicada_" +
                        "DescuentoAplicado, T1.PromocionAplicada_IDPromocionesGrupo, T1.PromocionAplicada" +
                        "_IDPromocion, T1.PromocionAplicada_IDFactura, T1.PromocionAplicada_IDFacturaLine" +
                        "a, T1.PromocionAplicada_UsrCreacion, T1.PromocionAplicada_FechaCreacion, T1.Prom" +
                        "ocionAplicada_UsrModificacion, T1.PromocionAplicada_FechaModificacion, T1.Promoc" +
                        "ionAplicada_Dato1, T1.PromocionAplicada_Dato2, T1.PromocionAplicada_Dato3, T1.Pr" +
                        "omocionAplicada_Dato4, T1.PromocionAplicada_Dato5, T1.PromocionAplicada_Dato6, T" +
                        "1.PromocionAplicada_RowVersion, T1.PromocionAplicada_FactorPuntosGenerados, T1.P" +
                        "romocionAplicada_PtajePagaTercero, T1.PromocionAplicada_IDTipoEmpleado)\r\n    FRO" +
                        "M (\r\n        SELECT \r\n            T.ID_Promocion_Aplicada AS PromocionAplicada_I" +
                        "DPromocionAplicada, \r\n            T.Descuento_Aplicado AS PromocionAplicada_Desc" +
                        "uentoAplicado, \r\n            T.ID_Promociones_Grupo AS PromocionAplicada_IDPromo" +
                        "cionesGrupo, \r\n            T.ID_Promocion AS PromocionAplicada_IDPromocion, \r\n  " +
                        "          T.ID_Factura AS PromocionAplicada_IDFactura, \r\n            T.ID_Factur" +
                        "a_Linea AS PromocionAplicada_IDFacturaLinea, \r\n            T.Usr_Creacion AS Pro" +
                        "mocionAplicada_UsrCreacion, \r\n            T.Fecha_Creacion AS PromocionAplicada_" +
                        "FechaCreacion, \r\n            T.Usr_Modificacion AS PromocionAplicada_UsrModifica" +
                        "cion, \r\n            T.Fecha_Modificacion AS PromocionAplicada_FechaModificacion," +
                        " \r\n            T.Dato1 AS PromocionAplicada_Dato1, \r\n            T.Dato2 AS Prom" +
                        "ocionAplicada_Dato2, \r\n            T.Dato3 AS PromocionAplicada_Dato3, \r\n       " +
                        "     T.Dato4 AS PromocionAplicada_Dato4, \r\n            T.Dato5 AS PromocionAplic" +
                        "ada_Dato5, \r\n            T.Dato6 AS PromocionAplicada_Dato6, \r\n            T.Row" +
                        "_Version AS PromocionAplicada_RowVersion, \r\n            T.Factor_Puntos_Generado" +
                        "s AS PromocionAplicada_FactorPuntosGenerados, \r\n            T.Ptaje_Paga_Tercero" +
                        " AS PromocionAplicada_PtajePagaTercero, \r\n            T.ID_Tipo_Empleado AS Prom" +
                        "ocionAplicada_IDTipoEmpleado, \r\n            True AS _from0\r\n        FROM IPointM" +
                        "odelStoreContainer.Promocion_Aplicada AS T\r\n    ) AS T1");

            // Returns the pair that ties the query above to PromocionAplicadaSet. The query text
            // is not altered after the single Append.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.PromocionAplicadaSet", builder.ToString());
        }

        /// <summary>
        /// Gets the view for the IPointEntities.PromocionEnGrupoSet entity set.
        /// </summary>
        /// <returns>Entity set view.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView436()
        { 
            // Sized for the PromocionEnGrupo text below. Exceeding this capacity only makes the
            // builder grow.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2228);
            // Store columns here are abbreviated while aliases are spelled out. For example,
            // Deshabilitar_PP_Cuotas_Mayor becomes
            // PromocionEnGrupo_DeshabilitarPlanPagosCuotasMayor, the third argument, and
            // Deshabilitar_PP_Con_Dto_Factura becomes the fourth. Every T1 reference in the outer
            // list must name an alias defined in the inner SELECT; otherwise the query fails when
            // it is parsed. Both lists hold the same 20 properties in the same order, and Orden
            // sits second, right after the key.
            builder.Append("\r\n    SELECT VALUE -- Constructing PromocionEnGrupoSet\r\n        [IPointModel.Pro" +
                        "mocionEnGrupo](T1.PromocionEnGrupo_IDPromocionEnGrupo, T1.PromocionEnGrupo_Orden" +
                        ", T1.PromocionEnGrupo_DeshabilitarPlanPagosCuotasMayor, T1.PromocionEnGrupo_Desh" +
                        "abilitarPlanPagosConDtoFactura, T1.PromocionEnGrupo_IDPromocion, T1.PromocionEnG" +
                        "rupo_IDPromocionesGrupo, T1.PromocionEnGrupo_UsrCreacion, T1.PromocionEnGrupo_Fe" +
                        "chaCreacion, T1.PromocionEnGrupo_UsrModificacion, T1.PromocionEnGrupo_FechaModif" +
                        "icacion, T1.PromocionEnGrupo_Dato1, T1.PromocionEnGrupo_Dato2, T1.PromocionEnGru" +
                        "po_Dato3, T1.PromocionEnGrupo_Dato4, T1.PromocionEnGrupo_Dato5, T1.PromocionEnGr" +
                        "upo_Dato6, T1.PromocionEnGrupo_RowVersion, T1.PromocionEnGrupo_PtajeComision, T1" +
                        ".PromocionEnGrupo_PtajePagaTercero, T1.PromocionEnGrupo_IDTipoEmpleado)\r\n    FRO" +
                        "M (\r\n        SELECT \r\n            T.ID_Promocion_En_Grupo AS PromocionEnGrupo_ID" +
                        "PromocionEnGrupo, \r\n            T.Orden AS PromocionEnGrupo_Orden, \r\n           " +
                        " T.Deshabilitar_PP_Cuotas_Mayor AS PromocionEnGrupo_DeshabilitarPlanPagosCuotasM" +
                        "ayor, \r\n            T.Deshabilitar_PP_Con_Dto_Factura AS PromocionEnGrupo_Deshab" +
                        "ilitarPlanPagosConDtoFactura, \r\n            T.ID_Promocion AS PromocionEnGrupo_I" +
                        "DPromocion, \r\n            T.ID_Promociones_Grupo AS PromocionEnGrupo_IDPromocion" +
                        "esGrupo, \r\n            T.Usr_Creacion AS PromocionEnGrupo_UsrCreacion, \r\n       " +
                        "     T.Fecha_Creacion AS PromocionEnGrupo_FechaCreacion, \r\n            T.Usr_Mod" +
                        "ificacion AS PromocionEnGrupo_UsrModificacion, \r\n            T.Fecha_Modificacio" +
                        "n AS PromocionEnGrupo_FechaModificacion, \r\n            T.Dato1 AS PromocionEnGru" +
                        "po_Dato1, \r\n            T.Dato2 AS PromocionEnGrupo_Dato2, \r\n            T.Dato3" +
                        " AS PromocionEnGrupo_Dato3, \r\n            T.Dato4 AS PromocionEnGrupo_Dato4, \r\n " +
                        "           T.Dato5 AS PromocionEnGrupo_Dato5, \r\n            T.Dato6 AS Promocion" +
                        "EnGrupo_Dato6, \r\n            T.Row_Version AS PromocionEnGrupo_RowVersion, \r\n   " +
                        "         T.Ptaje_Comision AS PromocionEnGrupo_PtajeComision, \r\n            T.Pta" +
                        "je_Paga_Tercero AS PromocionEnGrupo_PtajePagaTercero, \r\n            T.ID_Tipo_Em" +
                        "pleado AS PromocionEnGrupo_IDTipoEmpleado, \r\n            True AS _from0\r\n       " +
                        " FROM IPointModelStoreContainer.Promocion_En_Grupo AS T\r\n    ) AS T1");

            // Returns the pair naming PromocionEnGrupoSet as the set built by the query above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.PromocionEnGrupoSet", builder.ToString());
        }

        /// <summary>
        /// Gets the view for the IPointEntities.PromocionesGrupoSet entity set.
        /// </summary>
        /// <returns>Entity set view.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView437()
        {
            // Returns one literal directly, with no builder. It yields the same pair shape as the
            // builder-based methods. PromocionesGrupo takes 18 arguments. The uppercase store
            // column ID_EMPRESA, also used by the Promocion view, is aliased
            // PromocionesGrupo_IDEmpresa at position 17. Tipo_Promocion_Comision becomes the 18th
            // and last argument.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.PromocionesGrupoSet", "\r\n    SELECT VALUE -- Constructing PromocionesGrupoSet\r\n        [IPointModel.PromocionesGrupo](T1.PromocionesGrupo_IDPromocionesGrupo, T1.PromocionesGrupo_Nombre, T1.PromocionesGrupo_Descripcion, T1.PromocionesGrupo_VigenciaDesde, T1.PromocionesGrupo_VigenciaHasta, T1.PromocionesGrupo_UsrCreacion, T1.PromocionesGrupo_FechaCreacion, T1.PromocionesGrupo_UsrModificacion, T1.PromocionesGrupo_FechaModificacion, T1.PromocionesGrupo_Dato1, T1.PromocionesGrupo_Dato2, T1.PromocionesGrupo_Dato3, T1.PromocionesGrupo_Dato4, T1.PromocionesGrupo_Dato5, T1.PromocionesGrupo_Dato6, T1.PromocionesGrupo_RowVersion, T1.PromocionesGrupo_IDEmpresa, T1.PromocionesGrupo_tTipoPromocionComision)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Promociones_Grupo AS PromocionesGrupo_IDPromocionesGrupo, \r\n            T.Nombre AS PromocionesGrupo_Nombre, \r\n            T.Descripcion AS PromocionesGrupo_Descripcion, \r\n            T.Vigencia_Desde AS PromocionesGrupo_VigenciaDesde, \r\n            T.Vigencia_Hasta AS PromocionesGrupo_VigenciaHasta, \r\n            T.Usr_Creacion AS PromocionesGrupo_UsrCreacion, \r\n            T.Fecha_Creacion AS PromocionesGrupo_FechaCreacion, \r\n            T.Usr_Modificacion AS PromocionesGrupo_UsrModificacion, \r\n            T.Fecha_Modificacion AS PromocionesGrupo_FechaModificacion, \r\n            T.Dato1 AS PromocionesGrupo_Dato1, \r\n            T.Dato2 AS PromocionesGrupo_Dato2, \r\n            T.Dato3 AS PromocionesGrupo_Dato3, \r\n            T.Dato4 AS PromocionesGrupo_Dato4, \r\n            T.Dato5 AS PromocionesGrupo_Dato5, \r\n            T.Dato6 AS PromocionesGrupo_Dato6, \r\n            T.Row_Version AS PromocionesGrupo_RowVersion, \r\n            T.ID_EMPRESA AS PromocionesGrupo_IDEmpresa, \r\n            T.Tipo_Promocion_Comision AS PromocionesGrupo_tTipoPromocionComision, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Promociones_Grupo AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view for the IPointEntities.FacturaTerminoPagoSet entity set.
        /// </summary>
        /// <returns>Entity set view.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView438()
        {
            // FacturaTerminoPago takes 18 arguments. Monto (4th), IDMoneda (5th) and
            // ValorCotizacion (7th) are read as separate columns and passed through unchanged,
            // because the view computes nothing and only renames. Every row of
            // Factura_Termino_Pago yields one entity in FacturaTerminoPagoSet.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.FacturaTerminoPagoSet", "\r\n    SELECT VALUE -- Constructing FacturaTerminoPagoSet\r\n        [IPointModel.FacturaTerminoPago](T1.FacturaTerminoPago_IDFacturaTerminoPago, T1.FacturaTerminoPago_IDFactura, T1.FacturaTerminoPago_IDTerminoPago, T1.FacturaTerminoPago_Monto, T1.FacturaTerminoPago_IDMoneda, T1.FacturaTerminoPago_Descripcion, T1.FacturaTerminoPago_ValorCotizacion, T1.FacturaTerminoPago_UsrCreacion, T1.FacturaTerminoPago_FechaCreacion, T1.FacturaTerminoPago_UsrModificacion, T1.FacturaTerminoPago_FechaModificacion, T1.FacturaTerminoPago_Dato1, T1.FacturaTerminoPago_Dato2, T1.FacturaTerminoPago_Dato3, T1.FacturaTerminoPago_Dato4, T1.FacturaTerminoPago_Dato5, T1.FacturaTerminoPago_Dato6, T1.FacturaTerminoPago_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Factura_Termino_Pago AS FacturaTerminoPago_IDFacturaTerminoPago, \r\n            T.ID_Factura AS FacturaTerminoPago_IDFactura, \r\n            T.ID_Termino_Pago AS FacturaTerminoPago_IDTerminoPago, \r\n            T.Monto AS FacturaTerminoPago_Monto, \r\n            T.ID_Moneda AS FacturaTerminoPago_IDMoneda, \r\n            T.Descripcion AS FacturaTerminoPago_Descripcion, \r\n            T.Valor_Cotizacion AS FacturaTerminoPago_ValorCotizacion, \r\n            T.Usr_Creacion AS FacturaTerminoPago_UsrCreacion, \r\n            T.Fecha_Creacion AS FacturaTerminoPago_FechaCreacion, \r\n            T.Usr_Modificacion AS FacturaTerminoPago_UsrModificacion, \r\n            T.Fecha_Modificacion AS FacturaTerminoPago_FechaModificacion, \r\n            T.Dato1 AS FacturaTerminoPago_Dato1, \r\n            T.Dato2 AS FacturaTerminoPago_Dato2, \r\n            T.Dato3 AS FacturaTerminoPago_Dato3, \r\n            T.Dato4 AS FacturaTerminoPago_Dato4, \r\n            T.Dato5 AS FacturaTerminoPago_Dato5, \r\n            T.Dato6 AS FacturaTerminoPago_Dato6, \r\n            T.Row_Version AS FacturaTerminoPago_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Factura_Termino_Pago AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view for the IPointEntities.TerminoPagoSet entity set.
        /// </summary>
        /// <returns>Entity set view.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView439()
        {
            // TerminoPago takes 17 arguments. Cant_Vencimientos is aliased
            // TerminoPago_CantidadVencimientos as the fourth, and Dias_Vencimiento_Factura as the
            // fifth. Ptaje_Pago_Contado comes last, after RowVersion. The outer order therefore
            // follows the entity type's declared property order rather than grouping audit columns
            // at the end, and a reorder must keep to that declaration.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.TerminoPagoSet", "\r\n    SELECT VALUE -- Constructing TerminoPagoSet\r\n        [IPointModel.TerminoPago](T1.TerminoPago_IDTerminoPago, T1.TerminoPago_Codigo, T1.TerminoPago_Nombre, T1.TerminoPago_CantidadVencimientos, T1.TerminoPago_DiasVencimientoFactura, T1.TerminoPago_UsrCreacion, T1.TerminoPago_FechaCreacion, T1.TerminoPago_UsrModificacion, T1.TerminoPago_FechaModificacion, T1.TerminoPago_Dato1, T1.TerminoPago_Dato2, T1.TerminoPago_Dato3, T1.TerminoPago_Dato4, T1.TerminoPago_Dato5, T1.TerminoPago_Dato6, T1.TerminoPago_RowVersion, T1.TerminoPago_PtajePagoContado)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Termino_Pago AS TerminoPago_IDTerminoPago, \r\n            T.Codigo AS TerminoPago_Codigo, \r\n            T.Nombre AS TerminoPago_Nombre, \r\n            T.Cant_Vencimientos AS TerminoPago_CantidadVencimientos, \r\n            T.Dias_Vencimiento_Factura AS TerminoPago_DiasVencimientoFactura, \r\n            T.Usr_Creacion AS TerminoPago_UsrCreacion, \r\n            T.Fecha_Creacion AS TerminoPago_FechaCreacion, \r\n            T.Usr_Modificacion AS TerminoPago_UsrModificacion, \r\n            T.Fecha_Modificacion AS TerminoPago_FechaModificacion, \r\n            T.Dato1 AS TerminoPago_Dato1, \r\n            T.Dato2 AS TerminoPago_Dato2, \r\n            T.Dato3 AS TerminoPago_Dato3, \r\n            T.Dato4 AS TerminoPago_Dato4, \r\n            T.Dato5 AS TerminoPago_Dato5, \r\n            T.Dato6 AS TerminoPago_Dato6, \r\n            T.Row_Version AS TerminoPago_RowVersion, \r\n            T.Ptaje_Pago_Contado AS TerminoPago_PtajePagoContado, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Termino_Pago AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view for the IPointEntities.TerminoPagoEmpresaSet entity set.
        /// </summary>
        /// <returns>Entity set view.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView440()
        {
            // TerminoPagoEmpresa has only three arguments and no audit, Dato or RowVersion
            // columns. Its key alias, [TerminoPagoEmpresa.ID_Termino_Pago_Empresa], contains a
            // dot, so it has to stay in square brackets both in the inner AS clause and in the
            // outer T1 reference. Without the brackets, the dot would be read as member access on
            // T1. The other two columns use the usual underscore aliases.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.TerminoPagoEmpresaSet", "\r\n    SELECT VALUE -- Constructing TerminoPagoEmpresaSet\r\n        [IPointModel.TerminoPagoEmpresa](T1.[TerminoPagoEmpresa.ID_Termino_Pago_Empresa], T1.TerminoPagoEmpresa_IDTerminoPago, T1.TerminoPagoEmpresa_IDEmpresa)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Termino_Pago_Empresa AS [TerminoPagoEmpresa.ID_Termino_Pago_Empresa], \r\n            T.ID_Termino_Pago AS TerminoPagoEmpresa_IDTerminoPago, \r\n            T.ID_Empresa AS TerminoPagoEmpresa_IDEmpresa, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Termino_Pago_Empresa AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view for the IPointEntities.CuponesConciliacionSet entity set.
        /// </summary>
        /// <returns>Entity set view.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView441()
        { 
            // The capacity of 3178 is the largest in this class, matching the longest query: 29
            // constructor arguments built from Cupones_Conciliacion.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(3178);
            // The two dates are separate columns: Fecha is the 2nd argument and Fecha_Pago is the
            // 28th. Likewise, ID_Factura_Medio_Pago (10th) and ID_Recibo_Medio_Pago (29th) are
            // distinct values. Trace: T.Tarjeta_Credito_BIN becomes
            // CuponesConciliacion_TarjetaCreditoBIN and is passed 27th, so it fills the 27th
            // declared property. Inserting a column means adding it in both lists at the same
            // position.
            builder.Append("\r\n    SELECT VALUE -- Constructing CuponesConciliacionSet\r\n        [IPointModel." +
                        "CuponesConciliacion](T1.CuponesConciliacion_IDCuponesConciliacion, T1.CuponesCon" +
                        "ciliacion_Fecha, T1.CuponesConciliacion_IDTarjetaCredito, T1.CuponesConciliacion" +
                        "_Cuotas, T1.CuponesConciliacion_NroCupon, T1.CuponesConciliacion_Autorizacion, T" +
                        "1.CuponesConciliacion_NroTarjeta, T1.CuponesConciliacion_Monto, T1.CuponesConcil" +
                        "iacion_IDMoneda, T1.CuponesConciliacion_IDFacturaMedioPago, T1.CuponesConciliaci" +
                        "on_tTipoConciliacion, T1.CuponesConciliacion_UsrCreacion, T1.CuponesConciliacion" +
                        "_FechaCreacion, T1.CuponesConciliacion_UsrModificacion, T1.CuponesConciliacion_F" +
                        "echaModificacion, T1.CuponesConciliacion_Dato1, T1.CuponesConciliacion_Dato2, T1" +
                        ".CuponesConciliacion_Dato3, T1.CuponesConciliacion_Dato4, T1.CuponesConciliacion" +
                        "_Dato5, T1.CuponesConciliacion_Dato6, T1.CuponesConciliacion_RowVersion, T1.Cupo" +
                        "nesConciliacion_Comentarios, T1.CuponesConciliacion_IDUsuarioConciliacion, T1.Cu" +
                        "ponesConciliacion_tTipoCupon, T1.CuponesConciliacion_ArchivoImportacion, T1.Cupo" +
                        "nesConciliacion_TarjetaCreditoBIN, T1.CuponesConciliacion_FechaPago, T1.CuponesC" +
                        "onciliacion_IDReciboMedioPago)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Cu" +
                        "pones_Conciliacion AS CuponesConciliacion_IDCuponesConciliacion, \r\n            T" +
                        ".Fecha AS CuponesConciliacion_Fecha, \r\n            T.ID_Tarjeta_Credito AS Cupon" +
                        "esConciliacion_IDTarjetaCredito, \r\n            T.Cuotas AS CuponesConciliacion_C" +
                        "uotas, \r\n            T.Nro_Cupon AS CuponesConciliacion_NroCupon, \r\n            " +
                        "T.Autorizacion AS CuponesConciliacion_Autorizacion, \r\n            T.Nro_Tarjeta " +
                        "AS CuponesConciliacion_NroTarjeta, \r\n            T.Monto AS CuponesConciliacion_" +
                        "Monto, \r\n            T.ID_Moneda AS CuponesConciliacion_IDMoneda, \r\n            " +
                        "T.ID_Factura_Medio_Pago AS CuponesConciliacion_IDFacturaMedioPago, \r\n           " +
                        " T.Tipo_Conciliacion AS CuponesConciliacion_tTipoConciliacion, \r\n            T.U" +
                        "sr_Creacion AS CuponesConciliacion_UsrCreacion, \r\n            T.Fecha_Creacion A" +
                        "S CuponesConciliacion_FechaCreacion, \r\n            T.Usr_Modificacion AS Cupones" +
                        "Conciliacion_UsrModificacion, \r\n            T.Fecha_Modificacion AS CuponesConci" +
                        "liacion_FechaModificacion, \r\n            T.Dato1 AS CuponesConciliacion_Dato1, \r" +
                        "\n            T.Dato2 AS CuponesConciliacion_Dato2, \r\n            T.Dato3 AS Cupo" +
                        "nesConciliacion_Dato3, \r\n            T.Dato4 AS CuponesConciliacion_Dato4, \r\n   " +
                        "         T.Dato5 AS CuponesConciliacion_Dato5, \r\n            T.Dato6 AS CuponesC" +
                        "onciliacion_Dato6, \r\n            T.Row_Version AS CuponesConciliacion_RowVersion" +
                        ", \r\n            T.Comentarios AS CuponesConciliacion_Comentarios, \r\n            " +
                        "T.ID_Usuario_Conciliacion AS CuponesConciliacion_IDUsuarioConciliacion, \r\n      " +
                        "      T.Tipo_Cupon AS CuponesConciliacion_tTipoCupon, \r\n            T.Archivo_Im" +
                        "portacion AS CuponesConciliacion_ArchivoImportacion, \r\n            T.Tarjeta_Cre" +
                        "dito_BIN AS CuponesConciliacion_TarjetaCreditoBIN, \r\n            T.Fecha_Pago AS" +
                        " CuponesConciliacion_FechaPago, \r\n            T.ID_Recibo_Medio_Pago AS CuponesC" +
                        "onciliacion_IDReciboMedioPago, \r\n            True AS _from0\r\n        FROM IPoint" +
                        "ModelStoreContainer.Cupones_Conciliacion AS T\r\n    ) AS T1");

            // Returns the pair for CuponesConciliacionSet, with the query text taken from the
            // builder filled above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.CuponesConciliacionSet", builder.ToString());
        }
    }
}
