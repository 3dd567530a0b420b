/*
 * Supplies Entity Framework mapping views that rebuild each IPointModel store table from an entity
 * set in the IPointEntities conceptual container. Each GetViewN method returns a pair: the key is
 * the store extent name under IPointModelStoreContainer, and the value is an Entity SQL query.
 * That query reads every row of one conceptual set, with no filter or join. It renames each
 * property to a store column alias and passes the aliases in order to the store type's
 * constructor. The methods share no state and do not depend on each other, so they may be called
 * in any order.
 */
namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the Plan_Pagos store table from PlanPagosSet, one store row per
        /// entity. Every column is copied straight across and only renamed, for example IDPlanPagos
        /// to Plan_Pagos.ID_Plan_Pagos, so a change to a property or column name must be made both
        /// in the inner alias and in the outer constructor argument.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView108()
        {
            // The number is only the builder's initial capacity. A query longer than that still
            // builds, because the builder grows, so changing the text without changing this number
            // alters allocation but never the returned string.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2474);
            // The verbatim literal keeps the line breaks and the Entity SQL comment after SELECT
            // VALUE inside the query text. The constructor arguments are positional, so their
            // order must match the member order of IPointModel.Store.Plan_Pagos; swapping two
            // arguments of the same type would silently put values in the wrong columns.
            builder.Append(@"
    SELECT VALUE -- Constructing Plan_Pagos
        [IPointModel.Store.Plan_Pagos](T1.[Plan_Pagos.ID_Plan_Pagos], T1.[Plan_Pagos.Cuotas], T1.[Plan_Pagos.Importe_Desde], T1.[Plan_Pagos.Importe_Hasta], T1.[Plan_Pagos.Interes], T1.[Plan_Pagos.ID_Tarjeta_Credito], T1.[Plan_Pagos.ID_Empresa], T1.[Plan_Pagos.ID_IVA_INTERES], T1.[Plan_Pagos.Mostrar_Como_Promo], T1.[Plan_Pagos.Ptaje_Interes_Abs_Banco], T1.[Plan_Pagos.Ptaje_Interes_Abs_Empresa], T1.[Plan_Pagos.Dias_Para_Cobro], T1.[Plan_Pagos.Arancel], T1.[Plan_Pagos.Usr_Creacion], T1.[Plan_Pagos.Fecha_Creacion], T1.[Plan_Pagos.Usr_Modificacion], T1.[Plan_Pagos.Fecha_Modificacion], T1.[Plan_Pagos.Row_Version], T1.[Plan_Pagos.Dato1], T1.[Plan_Pagos.Dato2], T1.[Plan_Pagos.Dato3], T1.[Plan_Pagos.Dato4], T1.[Plan_Pagos.Dato5], T1.[Plan_Pagos.Dato6], T1.[Plan_Pagos.Borrado], T1.[Plan_Pagos.Nombre])
    FROM (
        SELECT 
            T.IDPlanPagos AS [Plan_Pagos.ID_Plan_Pagos], 
            T.Cuotas AS [Plan_Pagos.Cuotas], 
            T.ImporteDesde AS [Plan_Pagos.Importe_Desde], 
            T.ImporteHasta AS [Plan_Pagos.Importe_Hasta], 
            T.Interes AS [Plan_Pagos.Interes], 
            T.IDTarjetaCredito AS [Plan_Pagos.ID_Tarjeta_Credito], 
            T.IDEmpresa AS [Plan_Pagos.ID_Empresa], 
            T.IDImpuestoIvaInteres AS [Plan_Pagos.ID_IVA_INTERES], 
            T.MostrarComoPromo AS [Plan_Pagos.Mostrar_Como_Promo], 
            T.PorcentajeInteresAbsorcionBanco AS [Plan_Pagos.Ptaje_Interes_Abs_Banco], 
            T.PorcentajeInteresAbsorcionEmpresa AS [Plan_Pagos.Ptaje_Interes_Abs_Empresa], 
            T.DiasParaCobro AS [Plan_Pagos.Dias_Para_Cobro], 
            T.Arancel AS [Plan_Pagos.Arancel], 
            T.UsrCreacion AS [Plan_Pagos.Usr_Creacion], 
            T.FechaCreacion AS [Plan_Pagos.Fecha_Creacion], 
            T.UsrModificacion AS [Plan_Pagos.Usr_Modificacion], 
            T.FechaModificacion AS [Plan_Pagos.Fecha_Modificacion], 
            T.RowVersion AS [Plan_Pagos.Row_Version], 
            T.Dato1 AS [Plan_Pagos.Dato1], 
            T.Dato2 AS [Plan_Pagos.Dato2], 
            T.Dato3 AS [Plan_Pagos.Dato3], 
            T.Dato4 AS [Plan_Pagos.Dato4], 
            T.Dato5 AS [Plan_Pagos.Dato5], 
            T.Dato6 AS [Plan_Pagos.Dato6], 
            T.Borrado AS [Plan_Pagos.Borrado], 
            T.Nombre AS [Plan_Pagos.Nombre], 
            True AS _from0
        FROM IPointEntities.PlanPagosSet AS T
    ) AS T1");
            // The key must match the store extent name exactly, because it is the name this view
            // is filed under; the value is the whole query text.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Plan_Pagos", builder.ToString());
        }
        /// <summary>
        /// Builds the view for the POS store table from POSSet. Unlike the other views here, not
        /// every store column has a conceptual source: two printer-name columns are filled with
        /// typed nulls, so reading them through this mapping always gives null.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView109()
        {
            // Capacity hint only, as in the other builders; the returned text does not depend on
            // it.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2857);
            // Some aliases are bare identifiers such as POS_Numero and POS_Dato1, while others are
            // bracketed dotted names such as [POS.ID_POS]. The brackets are needed only because of
            // the dot, and each alias must be written the same way in the inner SELECT and in the
            // constructor argument list. The names POS.Nombre_Imprsora_Boucher and
            // POS.Nombre_Impresora_Ticket_Cambio come from CAST(NULL AS [Edm.String]); the cast
            // gives the null a string type so it can fill a string constructor parameter.
            builder.Append(@"
    SELECT VALUE -- Constructing POS
        [IPointModel.Store.POS](T1.[POS.ID_POS], T1.POS_Numero, T1.[POS.Numero_Fiscal], T1.POS_Descripcion, T1.[POS.Es_Fijo], T1.[POS.ID_Sucursal], T1.[POS.ID_Caja_Acumula], T1.[POS.ID_Impresora_facturas], T1.[POS.ID_Impresora_remitos], T1.[POS.ID_Imagen_Fondo], T1.[POS.Puede_Cerrar_Vta], T1.[POS.ID_Moneda_Fact_Default], T1.[POS.ID_Tipo_Documento_Fact_Default], T1.[POS.Cod_Valid_TC], T1.[POS.Usr_Creacion], T1.[POS.Fecha_Creacion], T1.[POS.Usr_Modificacion], T1.[POS.Fecha_Modificacion], T1.[POS.Row_Version], T1.POS_Dato1, T1.POS_Dato2, T1.POS_Dato3, T1.POS_Dato4, T1.POS_Dato5, T1.POS_Dato6, T1.POS_Borrado, T1.[POS.Nombre_Imprsora_Boucher], T1.[POS.Nombre_Impresora_Ticket_Cambio], T1.[POS.Intervalo_Sync], T1.[POS.Admite_Facturar_Empleados], T1.[POS.MEMORIA_FISCAL_DISP], T1.[POS.Caja_Tipo_Supermercado], T1.[POS.CAE_POS_ID], T1.[POS.CAEA_POS_ID])
    FROM (
        SELECT 
            T.IDPOS AS [POS.ID_POS], 
            T.Numero AS POS_Numero, 
            T.NumeroFiscal AS [POS.Numero_Fiscal], 
            T.Descripcion AS POS_Descripcion, 
            T.EsFijo AS [POS.Es_Fijo], 
            T.IDSucursal AS [POS.ID_Sucursal], 
            T.IDCajaAcumula AS [POS.ID_Caja_Acumula], 
            T.IDImpresoraFacturas AS [POS.ID_Impresora_facturas], 
            T.IDImpresoraRemitos AS [POS.ID_Impresora_remitos], 
            T.IDImagenFondo AS [POS.ID_Imagen_Fondo], 
            T.PuedeCerrarVta AS [POS.Puede_Cerrar_Vta], 
            T.IDMonedaFacturacionDefault AS [POS.ID_Moneda_Fact_Default], 
            T.IDTipoDocumentoFacturacionDefault AS [POS.ID_Tipo_Documento_Fact_Default], 
            T.CodigoValidacionTC AS [POS.Cod_Valid_TC], 
            T.UsrCreacion AS [POS.Usr_Creacion], 
            T.FechaCreacion AS [POS.Fecha_Creacion], 
            T.UsrModificacion AS [POS.Usr_Modificacion], 
            T.FechaModificacion AS [POS.Fecha_Modificacion], 
            T.RowVersion AS [POS.Row_Version], 
            T.Dato1 AS POS_Dato1, 
            T.Dato2 AS POS_Dato2, 
            T.Dato3 AS POS_Dato3, 
            T.Dato4 AS POS_Dato4, 
            T.Dato5 AS POS_Dato5, 
            T.Dato6 AS POS_Dato6, 
            T.Borrado AS POS_Borrado, 
            CAST(NULL AS [Edm.String]) AS [POS.Nombre_Imprsora_Boucher], 
            CAST(NULL AS [Edm.String]) AS [POS.Nombre_Impresora_Ticket_Cambio], 
            T.IntervaloSync AS [POS.Intervalo_Sync], 
            T.AdmiteFacturarEmpleados AS [POS.Admite_Facturar_Empleados], 
            T.MemoriaFiscalDisponible AS [POS.MEMORIA_FISCAL_DISP], 
            T.CajaTipoSupermercado AS [POS.Caja_Tipo_Supermercado], 
            T.CAEPosID AS [POS.CAE_POS_ID], 
            T.CAEAPosID AS [POS.CAEA_POS_ID], 
            True AS _from0
        FROM IPointEntities.POSSet AS T
    ) AS T1");
            // Returns the POS extent key together with the finished query.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.POS", builder.ToString());
        }
        /// <summary>
        /// Builds the view for Precio_Competencia_SKU from PrecioCompetenciaSet. The store key
        /// column ID_Precio_Competencia_SKU is fed from the property IDPrecioCompetencia, so the
        /// names on the two sides differ by more than underscores.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView110()
        {
            // Presizes the buffer for the single Append below; a smaller value would only cause
            // the buffer to grow.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2188);
            // All 18 store columns are copied one-to-one from the entity, including the six DatoN
            // columns and the audit columns (creation and modification user and date, and
            // RowVersion). Each row of the set yields exactly one Precio_Competencia_SKU row.
            builder.Append(@"
    SELECT VALUE -- Constructing Precio_Competencia_SKU
        [IPointModel.Store.Precio_Competencia_SKU](T1.[Precio_Competencia_SKU.ID_Precio_Competencia_SKU], T1.[Precio_Competencia_SKU.Empresa], T1.[Precio_Competencia_SKU.Precio], T1.[Precio_Competencia_SKU.ID_Producto_Empresa], T1.[Precio_Competencia_SKU.ID_SKU_Empresa], T1.[Precio_Competencia_SKU.Fecha_Relevado], T1.[Precio_Competencia_SKU.ID_Moneda], T1.[Precio_Competencia_SKU.Usr_Creacion], T1.[Precio_Competencia_SKU.Fecha_Creacion], T1.[Precio_Competencia_SKU.Usr_Modificacion], T1.[Precio_Competencia_SKU.Fecha_Modificacion], T1.[Precio_Competencia_SKU.Row_Version], T1.[Precio_Competencia_SKU.Dato1], T1.[Precio_Competencia_SKU.Dato2], T1.[Precio_Competencia_SKU.Dato3], T1.[Precio_Competencia_SKU.Dato4], T1.[Precio_Competencia_SKU.Dato5], T1.[Precio_Competencia_SKU.Dato6])
    FROM (
        SELECT 
            T.IDPrecioCompetencia AS [Precio_Competencia_SKU.ID_Precio_Competencia_SKU], 
            T.Empresa AS [Precio_Competencia_SKU.Empresa], 
            T.Precio AS [Precio_Competencia_SKU.Precio], 
            T.IDProductoEmpresa AS [Precio_Competencia_SKU.ID_Producto_Empresa], 
            T.IDSKUEmpresa AS [Precio_Competencia_SKU.ID_SKU_Empresa], 
            T.FechaRelevado AS [Precio_Competencia_SKU.Fecha_Relevado], 
            T.IDMoneda AS [Precio_Competencia_SKU.ID_Moneda], 
            T.UsrCreacion AS [Precio_Competencia_SKU.Usr_Creacion], 
            T.FechaCreacion AS [Precio_Competencia_SKU.Fecha_Creacion], 
            T.UsrModificacion AS [Precio_Competencia_SKU.Usr_Modificacion], 
            T.FechaModificacion AS [Precio_Competencia_SKU.Fecha_Modificacion], 
            T.RowVersion AS [Precio_Competencia_SKU.Row_Version], 
            T.Dato1 AS [Precio_Competencia_SKU.Dato1], 
            T.Dato2 AS [Precio_Competencia_SKU.Dato2], 
            T.Dato3 AS [Precio_Competencia_SKU.Dato3], 
            T.Dato4 AS [Precio_Competencia_SKU.Dato4], 
            T.Dato5 AS [Precio_Competencia_SKU.Dato5], 
            T.Dato6 AS [Precio_Competencia_SKU.Dato6], 
            True AS _from0
        FROM IPointEntities.PrecioCompetenciaSet AS T
    ) AS T1");
            // The extent name here is written with underscores, while the source set name is not,
            // so the key cannot be derived from the set name.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Precio_Competencia_SKU", builder.ToString());
        }
        /// <summary>
        /// Builds the view for Precio_Proveedor_SKU from PrecioProveedorSet. It has the same shape
        /// as the competitor price view, with Costo, Fecha and ID_Proveedor in place of Empresa,
        /// Precio and Fecha_Relevado.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView111()
        {
            // Initial capacity for the builder; it has no effect on the query text.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2089);
            // The constructor lists the key first, then the business columns, then the audit and
            // DatoN columns. This is the order of the inner SELECT and must stay aligned with the
            // store type's members.
            builder.Append(@"
    SELECT VALUE -- Constructing Precio_Proveedor_SKU
        [IPointModel.Store.Precio_Proveedor_SKU](T1.[Precio_Proveedor_SKU.ID_Precio_Proveedor_SKU], T1.[Precio_Proveedor_SKU.Costo], T1.[Precio_Proveedor_SKU.Fecha], T1.[Precio_Proveedor_SKU.ID_Producto_Empresa], T1.[Precio_Proveedor_SKU.ID_Proveedor], T1.[Precio_Proveedor_SKU.ID_SKU_Empresa], T1.[Precio_Proveedor_SKU.ID_Moneda], T1.[Precio_Proveedor_SKU.Usr_Creacion], T1.[Precio_Proveedor_SKU.Fecha_Creacion], T1.[Precio_Proveedor_SKU.Usr_Modificacion], T1.[Precio_Proveedor_SKU.Fecha_Modificacion], T1.[Precio_Proveedor_SKU.Row_Version], T1.[Precio_Proveedor_SKU.Dato1], T1.[Precio_Proveedor_SKU.Dato2], T1.[Precio_Proveedor_SKU.Dato3], T1.[Precio_Proveedor_SKU.Dato4], T1.[Precio_Proveedor_SKU.Dato5], T1.[Precio_Proveedor_SKU.Dato6])
    FROM (
        SELECT 
            T.IDPrecioProveedor AS [Precio_Proveedor_SKU.ID_Precio_Proveedor_SKU], 
            T.Costo AS [Precio_Proveedor_SKU.Costo], 
            T.Fecha AS [Precio_Proveedor_SKU.Fecha], 
            T.IDProductoEmpresa AS [Precio_Proveedor_SKU.ID_Producto_Empresa], 
            T.IDProveedor AS [Precio_Proveedor_SKU.ID_Proveedor], 
            T.IDSKUEmpresa AS [Precio_Proveedor_SKU.ID_SKU_Empresa], 
            T.IDMoneda AS [Precio_Proveedor_SKU.ID_Moneda], 
            T.UsrCreacion AS [Precio_Proveedor_SKU.Usr_Creacion], 
            T.FechaCreacion AS [Precio_Proveedor_SKU.Fecha_Creacion], 
            T.UsrModificacion AS [Precio_Proveedor_SKU.Usr_Modificacion], 
            T.FechaModificacion AS [Precio_Proveedor_SKU.Fecha_Modificacion], 
            T.RowVersion AS [Precio_Proveedor_SKU.Row_Version], 
            T.Dato1 AS [Precio_Proveedor_SKU.Dato1], 
            T.Dato2 AS [Precio_Proveedor_SKU.Dato2], 
            T.Dato3 AS [Precio_Proveedor_SKU.Dato3], 
            T.Dato4 AS [Precio_Proveedor_SKU.Dato4], 
            T.Dato5 AS [Precio_Proveedor_SKU.Dato5], 
            T.Dato6 AS [Precio_Proveedor_SKU.Dato6], 
            True AS _from0
        FROM IPointEntities.PrecioProveedorSet AS T
    ) AS T1");
            // The pair links the Precio_Proveedor_SKU extent to its query.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Precio_Proveedor_SKU", builder.ToString());
        }
        /// <summary>
        /// Builds the view for Precio_SKU from PrecioSKUSet. It returns the verbatim literal
        /// directly instead of going through a StringBuilder; the resulting pair has the same form
        /// as in the builder-based methods.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView112()
        {
            // Both Porcentaje and Precio are copied as they are; the view computes neither from
            // the other. ID_Lista_Precio and ID_SKU_Empresa come from IDListaPrecio and
            // IDSKUEmpresa.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Precio_SKU", @"
    SELECT VALUE -- Constructing Precio_SKU
        [IPointModel.Store.Precio_SKU](T1.[Precio_SKU.ID_Precio_SKU], T1.[Precio_SKU.Porcentaje], T1.[Precio_SKU.Precio], T1.[Precio_SKU.ID_Lista_Precio], T1.[Precio_SKU.ID_SKU_Empresa], T1.[Precio_SKU.Usr_Creacion], T1.[Precio_SKU.Fecha_Creacion], T1.[Precio_SKU.Usr_Modificacion], T1.[Precio_SKU.Fecha_Modificacion], T1.[Precio_SKU.Row_Version], T1.[Precio_SKU.Dato1], T1.[Precio_SKU.Dato2], T1.[Precio_SKU.Dato3], T1.[Precio_SKU.Dato4], T1.[Precio_SKU.Dato5], T1.[Precio_SKU.Dato6])
    FROM (
        SELECT 
            T.IDPrecioSKU AS [Precio_SKU.ID_Precio_SKU], 
            T.Porcentaje AS [Precio_SKU.Porcentaje], 
            T.Precio AS [Precio_SKU.Precio], 
            T.IDListaPrecio AS [Precio_SKU.ID_Lista_Precio], 
            T.IDSKUEmpresa AS [Precio_SKU.ID_SKU_Empresa], 
            T.UsrCreacion AS [Precio_SKU.Usr_Creacion], 
            T.FechaCreacion AS [Precio_SKU.Fecha_Creacion], 
            T.UsrModificacion AS [Precio_SKU.Usr_Modificacion], 
            T.FechaModificacion AS [Precio_SKU.Fecha_Modificacion], 
            T.RowVersion AS [Precio_SKU.Row_Version], 
            T.Dato1 AS [Precio_SKU.Dato1], 
            T.Dato2 AS [Precio_SKU.Dato2], 
            T.Dato3 AS [Precio_SKU.Dato3], 
            T.Dato4 AS [Precio_SKU.Dato4], 
            T.Dato5 AS [Precio_SKU.Dato5], 
            T.Dato6 AS [Precio_SKU.Dato6], 
            True AS _from0
        FROM IPointEntities.PrecioSKUSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the view for Prestamo_Mercaderia from PrestamoMercaderiaSet, mapping 25 store
        /// columns one-to-one.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView113()
        {
            // Capacity hint for the builder; text longer than this still builds correctly.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2885);
            // The store column Estado is read from the property tEstado, the only source name in
            // this view that differs from its column by more than underscores and the ID_ prefix.
            // Anyone renaming either side must update this alias. The columns placed after Dato6
            // (SKU, physical unit, the two document IDs, unit price and currency) must keep that
            // trailing position in the constructor call.
            builder.Append(@"
    SELECT VALUE -- Constructing Prestamo_Mercaderia
        [IPointModel.Store.Prestamo_Mercaderia](T1.[Prestamo_Mercaderia.ID_Prestamo_Mercaderia], T1.[Prestamo_Mercaderia.Comentarios], T1.[Prestamo_Mercaderia.Fecha], T1.[Prestamo_Mercaderia.Fecha_Devolucion], T1.[Prestamo_Mercaderia.ID_Cliente], T1.[Prestamo_Mercaderia.ID_Deposito_Origen], T1.[Prestamo_Mercaderia.ID_Usuario_Responsable], T1.[Prestamo_Mercaderia.Estado], T1.[Prestamo_Mercaderia.Usr_Creacion], T1.[Prestamo_Mercaderia.Fecha_Creacion], T1.[Prestamo_Mercaderia.Usr_Modificacion], T1.[Prestamo_Mercaderia.Fecha_Modificacion], T1.[Prestamo_Mercaderia.Row_Version], T1.[Prestamo_Mercaderia.Dato1], T1.[Prestamo_Mercaderia.Dato2], T1.[Prestamo_Mercaderia.Dato3], T1.[Prestamo_Mercaderia.Dato4], T1.[Prestamo_Mercaderia.Dato5], T1.[Prestamo_Mercaderia.Dato6], T1.[Prestamo_Mercaderia.ID_SKU_Empresa], T1.[Prestamo_Mercaderia.ID_Unidad_Fisica], T1.[Prestamo_Mercaderia.ID_DOC_PRESTAMO], T1.[Prestamo_Mercaderia.ID_DOC_RESOLUCION], T1.[Prestamo_Mercaderia.Precio_Unitario], T1.[Prestamo_Mercaderia.ID_MONEDA])
    FROM (
        SELECT 
            T.IDPrestamoMercaderia AS [Prestamo_Mercaderia.ID_Prestamo_Mercaderia], 
            T.Comentarios AS [Prestamo_Mercaderia.Comentarios], 
            T.Fecha AS [Prestamo_Mercaderia.Fecha], 
            T.FechaDevolucion AS [Prestamo_Mercaderia.Fecha_Devolucion], 
            T.IDCliente AS [Prestamo_Mercaderia.ID_Cliente], 
            T.IDDepositoOrigen AS [Prestamo_Mercaderia.ID_Deposito_Origen], 
            T.IDUsuarioResponsable AS [Prestamo_Mercaderia.ID_Usuario_Responsable], 
            T.tEstado AS [Prestamo_Mercaderia.Estado], 
            T.UsrCreacion AS [Prestamo_Mercaderia.Usr_Creacion], 
            T.FechaCreacion AS [Prestamo_Mercaderia.Fecha_Creacion], 
            T.UsrModificacion AS [Prestamo_Mercaderia.Usr_Modificacion], 
            T.FechaModificacion AS [Prestamo_Mercaderia.Fecha_Modificacion], 
            T.RowVersion AS [Prestamo_Mercaderia.Row_Version], 
            T.Dato1 AS [Prestamo_Mercaderia.Dato1], 
            T.Dato2 AS [Prestamo_Mercaderia.Dato2], 
            T.Dato3 AS [Prestamo_Mercaderia.Dato3], 
            T.Dato4 AS [Prestamo_Mercaderia.Dato4], 
            T.Dato5 AS [Prestamo_Mercaderia.Dato5], 
            T.Dato6 AS [Prestamo_Mercaderia.Dato6], 
            T.IDSKUEmpresa AS [Prestamo_Mercaderia.ID_SKU_Empresa], 
            T.IDUnidadFisica AS [Prestamo_Mercaderia.ID_Unidad_Fisica], 
            T.IDDocumentoPrestamo AS [Prestamo_Mercaderia.ID_DOC_PRESTAMO], 
            T.IDDocumentoResolucion AS [Prestamo_Mercaderia.ID_DOC_RESOLUCION], 
            T.PrecioUnitario AS [Prestamo_Mercaderia.Precio_Unitario], 
            T.IDMoneda AS [Prestamo_Mercaderia.ID_MONEDA], 
            True AS _from0
        FROM IPointEntities.PrestamoMercaderiaSet AS T
    ) AS T1");
            // Returns the key for the Prestamo_Mercaderia extent and the assembled query text.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Prestamo_Mercaderia", builder.ToString());
        }
    }
}
