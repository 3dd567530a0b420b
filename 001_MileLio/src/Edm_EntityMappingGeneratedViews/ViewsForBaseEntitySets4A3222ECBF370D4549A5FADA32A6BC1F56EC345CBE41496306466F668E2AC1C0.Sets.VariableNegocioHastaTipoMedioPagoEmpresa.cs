/*
 * Supplies Entity SQL view definitions that tell the System.Data.Mapping layer how to build entity
 * sets of the IPointEntities container from tables of IPointModelStoreContainer. Each GetView
 * method returns a pair. The key names the container-qualified entity set, and the value is a
 * query that reads one store table. In that query, an inner SELECT renames every column to a
 * TypeName_Property alias. An outer SELECT VALUE then passes those aliases by position into the
 * entity type's constructor. The methods share no state and can be called in any order; some build
 * their text through a StringBuilder and some return a literal, with the same kind of result.
 */
namespace Edm_EntityMappingGeneratedViews
{
using System.Data.Mapping;

    /// <summary>
    /// The class represents MSL-specified views for the collection of types
    /// declared in the SSDL as "IPointModelStoreContainer".
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Maps every column of the Variable_Negocio table one-to-one onto VariableNegocio,
        /// including the three typed value columns Valor_Str, Valor_Num and Valor_Fecha. No WHERE
        /// clause or join is applied, so every table row becomes one entity, whatever its Borrado
        /// value.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView414()
        {
            // The number is only the builder's starting capacity; if the text is longer the
            // builder grows, so the returned query is identical either way.
            System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder(2053);
            // The verbatim string keeps its line breaks, and that matters: the -- after SELECT
            // VALUE starts an Entity SQL comment that runs to the end of the line, so joining the
            // lines into one would comment out the constructor and the FROM clause.
            queryBuilder.Append(@"
    SELECT VALUE -- Constructing VariableNegocioSet
        [IPointModel.VariableNegocio](T1.VariableNegocio_IDVariableNegocio, T1.VariableNegocio_Nombre, T1.VariableNegocio_ValorStr, T1.VariableNegocio_ValorNum, T1.VariableNegocio_ValidoDesde, T1.VariableNegocio_ValidoHasta, T1.VariableNegocio_UltimoUso, T1.VariableNegocio_IDEmpresa, T1.VariableNegocio_UsrCreacion, T1.VariableNegocio_FechaCreacion, T1.VariableNegocio_UsrModificacion, T1.VariableNegocio_FechaModificacion, T1.VariableNegocio_Dato1, T1.VariableNegocio_Dato2, T1.VariableNegocio_Dato3, T1.VariableNegocio_Dato4, T1.VariableNegocio_Dato5, T1.VariableNegocio_Dato6, T1.VariableNegocio_RowVersion, T1.VariableNegocio_Borrado, T1.VariableNegocio_ValorFecha)
    FROM (
        SELECT 
            T.ID_Variable_Negocio AS VariableNegocio_IDVariableNegocio, 
            T.Nombre AS VariableNegocio_Nombre, 
            T.Valor_Str AS VariableNegocio_ValorStr, 
            T.Valor_Num AS VariableNegocio_ValorNum, 
            T.Valido_Desde AS VariableNegocio_ValidoDesde, 
            T.Valido_Hasta AS VariableNegocio_ValidoHasta, 
            T.Ultimo_Uso AS VariableNegocio_UltimoUso, 
            T.ID_Empresa AS VariableNegocio_IDEmpresa, 
            T.Usr_Creacion AS VariableNegocio_UsrCreacion, 
            T.Fecha_Creacion AS VariableNegocio_FechaCreacion, 
            T.Usr_Modificacion AS VariableNegocio_UsrModificacion, 
            T.Fecha_Modificacion AS VariableNegocio_FechaModificacion, 
            T.Dato1 AS VariableNegocio_Dato1, 
            T.Dato2 AS VariableNegocio_Dato2, 
            T.Dato3 AS VariableNegocio_Dato3, 
            T.Dato4 AS VariableNegocio_Dato4, 
            T.Dato5 AS VariableNegocio_Dato5, 
            T.Dato6 AS VariableNegocio_Dato6, 
            T.Row_Version AS VariableNegocio_RowVersion, 
            T.Borrado AS VariableNegocio_Borrado, 
            T.Valor_Fecha AS VariableNegocio_ValorFecha, 
            True AS _from0
        FROM IPointModelStoreContainer.Variable_Negocio AS T
    ) AS T1");
            // The key is the container-qualified set name and the value is the finished query;
            // ToString returns the single text appended above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.VariableNegocioSet", queryBuilder.ToString());
        }
    
        /// <summary>
        /// Unlike the other views here, this one also attaches a relationship end, so each
        /// VendedorMayorista carries a reference to its Empleado without the query joining to
        /// another table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView415()
        {
            // The inner SELECT exposes ID_Cliente under the bracketed dotted alias
            // [Vendedor_May_Emp_FK.Empleado.IDCliente], which is not a constructor argument. WITH
            // RELATIONSHIP reads it through CREATEREF to build a reference of type Empleado into
            // ClienteSet, tied to Vendedor_May_Emp_FK with Vendedor_Mayorista as the source role
            // and Empleado as the target. For a row whose ID_Cliente is 7, the entity gets a
            // reference keyed by ROW(7) in ClienteSet.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.VendedorMayoristaSet", @"
    SELECT VALUE -- Constructing VendedorMayoristaSet
        [IPointModel.VendedorMayorista](T1.VendedorMayorista_IDVendedorMayorista, T1.VendedorMayorista_AplicarCuota, T1.VendedorMayorista_FechaLiberacioncuota, T1.VendedorMayorista_IDZona, T1.VendedorMayorista_UsrCreacion, T1.VendedorMayorista_FechaCreacion, T1.VendedorMayorista_UsrModificacion, T1.VendedorMayorista_FechaModificacion, T1.VendedorMayorista_Dato1, T1.VendedorMayorista_Dato2, T1.VendedorMayorista_Dato3, T1.VendedorMayorista_Dato4, T1.VendedorMayorista_Dato5, T1.VendedorMayorista_Dato6, T1.VendedorMayorista_RowVersion, T1.VendedorMayorista_Borrado) WITH 
        RELATIONSHIP(CREATEREF(IPointEntities.ClienteSet, ROW(T1.[Vendedor_May_Emp_FK.Empleado.IDCliente]),[IPointModel.Empleado]),[IPointModel.Vendedor_May_Emp_FK],Vendedor_Mayorista,Empleado) 
    FROM (
        SELECT 
            T.ID_Vendedor_Mayorista AS VendedorMayorista_IDVendedorMayorista, 
            T.Aplicar_Cuota AS VendedorMayorista_AplicarCuota, 
            T.Fecha_Liberacion_cuota AS VendedorMayorista_FechaLiberacioncuota, 
            T.ID_Zona AS VendedorMayorista_IDZona, 
            T.Usr_Creacion AS VendedorMayorista_UsrCreacion, 
            T.Fecha_Creacion AS VendedorMayorista_FechaCreacion, 
            T.Usr_Modificacion AS VendedorMayorista_UsrModificacion, 
            T.Fecha_Modificacion AS VendedorMayorista_FechaModificacion, 
            T.Dato1 AS VendedorMayorista_Dato1, 
            T.Dato2 AS VendedorMayorista_Dato2, 
            T.Dato3 AS VendedorMayorista_Dato3, 
            T.Dato4 AS VendedorMayorista_Dato4, 
            T.Dato5 AS VendedorMayorista_Dato5, 
            T.Dato6 AS VendedorMayorista_Dato6, 
            T.Row_Version AS VendedorMayorista_RowVersion, 
            T.Borrado AS VendedorMayorista_Borrado, 
            True AS _from0, 
            T.ID_Cliente AS [Vendedor_May_Emp_FK.Empleado.IDCliente]
        FROM IPointModelStoreContainer.Vendedor_Mayorista AS T
    ) AS T1");
        }
    
        /// <summary>
        /// Reads the Zona table with a straight column-for-column projection; the constructor takes
        /// fifteen arguments, in the same order as the aliases are listed.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView416()
        {
            // Constructor arguments are positional. Adding a property to Zona therefore means
            // adding both an alias in the inner SELECT and an argument at the matching position in
            // the outer constructor. A mismatch in count or order would bind values to the wrong
            // properties or make the query invalid.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ZonaSet", @"
    SELECT VALUE -- Constructing ZonaSet
        [IPointModel.Zona](T1.Zona_IDZona, T1.Zona_Nombre, T1.Zona_Codigo, T1.Zona_UsrCreacion, T1.Zona_FechaCreacion, T1.Zona_UsrModificacion, T1.Zona_FechaModificacion, T1.Zona_Dato1, T1.Zona_Dato2, T1.Zona_Dato3, T1.Zona_Dato4, T1.Zona_Dato5, T1.Zona_Dato6, T1.Zona_RowVersion, T1.Zona_Borrado)
    FROM (
        SELECT 
            T.ID_Zona AS Zona_IDZona, 
            T.Nombre AS Zona_Nombre, 
            T.Codigo AS Zona_Codigo, 
            T.Usr_Creacion AS Zona_UsrCreacion, 
            T.Fecha_Creacion AS Zona_FechaCreacion, 
            T.Usr_Modificacion AS Zona_UsrModificacion, 
            T.Fecha_Modificacion AS Zona_FechaModificacion, 
            T.Dato1 AS Zona_Dato1, 
            T.Dato2 AS Zona_Dato2, 
            T.Dato3 AS Zona_Dato3, 
            T.Dato4 AS Zona_Dato4, 
            T.Dato5 AS Zona_Dato5, 
            T.Dato6 AS Zona_Dato6, 
            T.Row_Version AS Zona_RowVersion, 
            T.Borrado AS Zona_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Zona AS T
    ) AS T1");
        }
    
        /// <summary>
        /// Unlike the other views here, the key has no Set suffix, and the query carries none of
        /// the Usr_ and Fecha_ audit columns, Dato columns or Row_Version.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView417()
        {
            // The two user identifiers ID_Usuario_Autoriza_Accion and ID_Usuario_Autoriza_Sistema,
            // along with ID_POS and the Entidad/ID_Entidad pair, stay plain scalar properties; no
            // WITH RELATIONSHIP clause is built for any of them.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.Autorizacion", @"
    SELECT VALUE -- Constructing Autorizacion
        [IPointModel.Autorizacion](T1.Autorizacion_IDAutorizacion, T1.Autorizacion_Entidad, T1.Autorizacion_IDEntidad, T1.Autorizacion_IDUsuarioAutorizaAccion, T1.Autorizacion_IDUsuarioAutorizaSistema, T1.Autorizacion_TextoAutorizacion, T1.Autorizacion_Fecha, T1.Autorizacion_TextoAutorizacionUsuario, T1.Autorizacion_IDPos, T1.Autorizacion_EstadoAuditoria, T1.Autorizacion_ComentariosAuditoria, T1.Autorizacion_IDUsuarioAuditoria)
    FROM (
        SELECT 
            T.ID_Autorizacion AS Autorizacion_IDAutorizacion, 
            T.Entidad AS Autorizacion_Entidad, 
            T.ID_Entidad AS Autorizacion_IDEntidad, 
            T.ID_Usuario_Autoriza_Accion AS Autorizacion_IDUsuarioAutorizaAccion, 
            T.ID_Usuario_Autoriza_Sistema AS Autorizacion_IDUsuarioAutorizaSistema, 
            T.Texto_Autorizacion AS Autorizacion_TextoAutorizacion, 
            T.Fecha AS Autorizacion_Fecha, 
            T.Texto_Autorizacion_Usuario AS Autorizacion_TextoAutorizacionUsuario, 
            T.ID_POS AS Autorizacion_IDPos, 
            T.Estado_Auditoria AS Autorizacion_EstadoAuditoria, 
            T.Comentarios_Auditoria AS Autorizacion_ComentariosAuditoria, 
            T.ID_Usuario_Auditoria AS Autorizacion_IDUsuarioAuditoria, 
            True AS _from0
        FROM IPointModelStoreContainer.Autorizacion AS T
    ) AS T1");
        }
    
        /// <summary>
        /// The table name Conf_Contable_Empresa and the upper-case ID_EMPRESA differ from the
        /// conceptual names. The AS aliases carry the mapping, so renaming a store column only
        /// needs the left side of its AS changed.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView418()
        {
            // NombreAuxiliarSucursales is the last constructor argument, after the audit and Dato
            // columns, matching its position among the aliases; moving one without the other would
            // shift every value after it.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ConfiguracionContableEmpresaSet", @"
    SELECT VALUE -- Constructing ConfiguracionContableEmpresaSet
        [IPointModel.ConfiguracionContableEmpresa](T1.ConfiguracionContableEmpresa_IDEmpresa, T1.ConfiguracionContableEmpresa_UsrCreacion, T1.ConfiguracionContableEmpresa_FechaCreacion, T1.ConfiguracionContableEmpresa_UsrModificacion, T1.ConfiguracionContableEmpresa_FechaModificacion, T1.ConfiguracionContableEmpresa_Dato1, T1.ConfiguracionContableEmpresa_Dato2, T1.ConfiguracionContableEmpresa_Dato3, T1.ConfiguracionContableEmpresa_Dato4, T1.ConfiguracionContableEmpresa_Dato5, T1.ConfiguracionContableEmpresa_Dato6, T1.ConfiguracionContableEmpresa_RowVersion, T1.ConfiguracionContableEmpresa_NombreAuxiliarSucursales)
    FROM (
        SELECT 
            T.ID_EMPRESA AS ConfiguracionContableEmpresa_IDEmpresa, 
            T.Usr_Creacion AS ConfiguracionContableEmpresa_UsrCreacion, 
            T.Fecha_Creacion AS ConfiguracionContableEmpresa_FechaCreacion, 
            T.Usr_Modificacion AS ConfiguracionContableEmpresa_UsrModificacion, 
            T.Fecha_Modificacion AS ConfiguracionContableEmpresa_FechaModificacion, 
            T.Dato1 AS ConfiguracionContableEmpresa_Dato1, 
            T.Dato2 AS ConfiguracionContableEmpresa_Dato2, 
            T.Dato3 AS ConfiguracionContableEmpresa_Dato3, 
            T.Dato4 AS ConfiguracionContableEmpresa_Dato4, 
            T.Dato5 AS ConfiguracionContableEmpresa_Dato5, 
            T.Dato6 AS ConfiguracionContableEmpresa_Dato6, 
            T.Row_Version AS ConfiguracionContableEmpresa_RowVersion, 
            T.Nombre_Auxiliar_Sucursales AS ConfiguracionContableEmpresa_NombreAuxiliarSucursales, 
            True AS _from0
        FROM IPointModelStoreContainer.Conf_Contable_Empresa AS T
    ) AS T1");
        }
    
        /// <summary>
        /// Projects Conf_Contable_TC into ConfiguracionContableTarjetaCredito, carrying the card,
        /// account, company and currency identifiers as scalar properties with no relationship
        /// clauses.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView419()
        {
            // Starting capacity only, as in the other builder-based views; it has no effect on the
            // query text.
            System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder(2387);
            // Each alias repeats the type name as a prefix, which keeps every column unique within
            // T1 when the outer constructor reads them. The constant _from0 column is not passed
            // to the constructor.
            queryBuilder.Append(@"
    SELECT VALUE -- Constructing ConfiguracionContableTarjetaCreditoSet
        [IPointModel.ConfiguracionContableTarjetaCredito](T1.ConfiguracionContableTarjetaCredito_IDConfiguracionContableTarjetaCredito, T1.ConfiguracionContableTarjetaCredito_IDTarjetaCredito, T1.ConfiguracionContableTarjetaCredito_IDCuentaContable, T1.ConfiguracionContableTarjetaCredito_IDEmpresa, T1.ConfiguracionContableTarjetaCredito_IDMoneda, T1.ConfiguracionContableTarjetaCredito_UsrCreacion, T1.ConfiguracionContableTarjetaCredito_FechaCreacion, T1.ConfiguracionContableTarjetaCredito_UsrModificacion, T1.ConfiguracionContableTarjetaCredito_FechaModificacion, T1.ConfiguracionContableTarjetaCredito_Dato1, T1.ConfiguracionContableTarjetaCredito_Dato2, T1.ConfiguracionContableTarjetaCredito_Dato3, T1.ConfiguracionContableTarjetaCredito_Dato4, T1.ConfiguracionContableTarjetaCredito_Dato5, T1.ConfiguracionContableTarjetaCredito_Dato6, T1.ConfiguracionContableTarjetaCredito_RowVersion)
    FROM (
        SELECT 
            T.ID_Conf_Contable_TC AS ConfiguracionContableTarjetaCredito_IDConfiguracionContableTarjetaCredito, 
            T.ID_Tarjeta_Credito AS ConfiguracionContableTarjetaCredito_IDTarjetaCredito, 
            T.ID_Cuenta_Contable AS ConfiguracionContableTarjetaCredito_IDCuentaContable, 
            T.ID_Empresa AS ConfiguracionContableTarjetaCredito_IDEmpresa, 
            T.ID_Moneda AS ConfiguracionContableTarjetaCredito_IDMoneda, 
            T.Usr_Creacion AS ConfiguracionContableTarjetaCredito_UsrCreacion, 
            T.Fecha_Creacion AS ConfiguracionContableTarjetaCredito_FechaCreacion, 
            T.Usr_Modificacion AS ConfiguracionContableTarjetaCredito_UsrModificacion, 
            T.Fecha_Modificacion AS ConfiguracionContableTarjetaCredito_FechaModificacion, 
            T.Dato1 AS ConfiguracionContableTarjetaCredito_Dato1, 
            T.Dato2 AS ConfiguracionContableTarjetaCredito_Dato2, 
            T.Dato3 AS ConfiguracionContableTarjetaCredito_Dato3, 
            T.Dato4 AS ConfiguracionContableTarjetaCredito_Dato4, 
            T.Dato5 AS ConfiguracionContableTarjetaCredito_Dato5, 
            T.Dato6 AS ConfiguracionContableTarjetaCredito_Dato6, 
            T.Row_Version AS ConfiguracionContableTarjetaCredito_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Conf_Contable_TC AS T
    ) AS T1");
            // The key and the SELECT VALUE comment line name the same set, but only the key is
            // read as data; the comment text has no effect on the query.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ConfiguracionContableTarjetaCreditoSet", queryBuilder.ToString());
        }

        /// <summary>
        /// The widest view in this file, with twenty-three properties for
        /// ConfiguracionContableUnidadGestion, mixing the base account with discount, purchase and
        /// tax identifiers and the Es_Saldo and MARKUP_OBJETIVO values.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView420()
        {
            System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder(3363);
            // The column ID_IMPUESTO is aliased to IDImpuestoIVA, so the conceptual name is more
            // specific than the store name, and a search for one name will not find the other. The
            // upper-case store columns keep their case only on the left of each AS.
            queryBuilder.Append(@"
    SELECT VALUE -- Constructing ConfiguracionContableUnidadGestionSet
        [IPointModel.ConfiguracionContableUnidadGestion](T1.ConfiguracionContableUnidadGestion_IDConfiguracionContableUnidadGestion, T1.ConfiguracionContableUnidadGestion_IDEmpresa, T1.ConfiguracionContableUnidadGestion_IDUnidadGestion, T1.ConfiguracionContableUnidadGestion_IDCalidad, T1.ConfiguracionContableUnidadGestion_IDMoneda, T1.ConfiguracionContableUnidadGestion_IDCuentaContable, T1.ConfiguracionContableUnidadGestion_UsrCreacion, T1.ConfiguracionContableUnidadGestion_FechaCreacion, T1.ConfiguracionContableUnidadGestion_UsrModificacion, T1.ConfiguracionContableUnidadGestion_FechaModificacion, T1.ConfiguracionContableUnidadGestion_Dato1, T1.ConfiguracionContableUnidadGestion_Dato2, T1.ConfiguracionContableUnidadGestion_Dato3, T1.ConfiguracionContableUnidadGestion_Dato4, T1.ConfiguracionContableUnidadGestion_Dato5, T1.ConfiguracionContableUnidadGestion_Dato6, T1.ConfiguracionContableUnidadGestion_RowVersion, T1.ConfiguracionContableUnidadGestion_EsSaldo, T1.ConfiguracionContableUnidadGestion_MarkupObjetivo, T1.ConfiguracionContableUnidadGestion_IDImpuestoIVA, T1.ConfiguracionContableUnidadGestion_IDCuentaDescuentos, T1.ConfiguracionContableUnidadGestion_IDCuentaContableCompras, T1.ConfiguracionContableUnidadGestion_IDCuentaDescuentosCompras)
    FROM (
        SELECT 
            T.ID_Conf_Contable_UG AS ConfiguracionContableUnidadGestion_IDConfiguracionContableUnidadGestion, 
            T.ID_EMPRESA AS ConfiguracionContableUnidadGestion_IDEmpresa, 
            T.ID_UNIDAD_GESTION AS ConfiguracionContableUnidadGestion_IDUnidadGestion, 
            T.ID_CALIDAD AS ConfiguracionContableUnidadGestion_IDCalidad, 
            T.ID_MONEDA AS ConfiguracionContableUnidadGestion_IDMoneda, 
            T.ID_CUENTA_CONTABLE AS ConfiguracionContableUnidadGestion_IDCuentaContable, 
            T.Usr_Creacion AS ConfiguracionContableUnidadGestion_UsrCreacion, 
            T.Fecha_Creacion AS ConfiguracionContableUnidadGestion_FechaCreacion, 
            T.Usr_Modificacion AS ConfiguracionContableUnidadGestion_UsrModificacion, 
            T.Fecha_Modificacion AS ConfiguracionContableUnidadGestion_FechaModificacion, 
            T.Dato1 AS ConfiguracionContableUnidadGestion_Dato1, 
            T.Dato2 AS ConfiguracionContableUnidadGestion_Dato2, 
            T.Dato3 AS ConfiguracionContableUnidadGestion_Dato3, 
            T.Dato4 AS ConfiguracionContableUnidadGestion_Dato4, 
            T.Dato5 AS ConfiguracionContableUnidadGestion_Dato5, 
            T.Dato6 AS ConfiguracionContableUnidadGestion_Dato6, 
            T.Row_Version AS ConfiguracionContableUnidadGestion_RowVersion, 
            T.Es_Saldo AS ConfiguracionContableUnidadGestion_EsSaldo, 
            T.MARKUP_OBJETIVO AS ConfiguracionContableUnidadGestion_MarkupObjetivo, 
            T.ID_IMPUESTO AS ConfiguracionContableUnidadGestion_IDImpuestoIVA, 
            T.ID_CUENTA_DESCUENTOS AS ConfiguracionContableUnidadGestion_IDCuentaDescuentos, 
            T.ID_CUENTA_CONTABLE_COMPRAS AS ConfiguracionContableUnidadGestion_IDCuentaContableCompras, 
            T.ID_CUENTA_DESCUENTOS_COMPRAS AS ConfiguracionContableUnidadGestion_IDCuentaDescuentosCompras, 
            True AS _from0
        FROM IPointModelStoreContainer.Conf_Contable_UG AS T
    ) AS T1");
            // Returns the set name paired with the builder's text; nothing else is appended, so
            // the query is exactly the literal above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ConfiguracionContableUnidadGestionSet", queryBuilder.ToString());
        }

        /// <summary>
        /// Maps Impuesto_Empresa with two account columns, ID_Cuenta_Contable and
        /// ID_Cuenta_Contable_Compra. The second is placed last in both the alias list and the
        /// constructor, after Row_Version.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView421()
        {
            // Returned as a literal rather than through a StringBuilder; the pair holds the same
            // kind of value either way, and the line breaks inside the literal keep the -- comment
            // confined to its own line.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ImpuestoEmpresaSet", @"
    SELECT VALUE -- Constructing ImpuestoEmpresaSet
        [IPointModel.ImpuestoEmpresa](T1.ImpuestoEmpresa_IDImpuestoEmpresa, T1.ImpuestoEmpresa_IDImpuesto, T1.ImpuestoEmpresa_IDEmpresa, T1.ImpuestoEmpresa_IDMoneda, T1.ImpuestoEmpresa_IDCuentaContable, T1.ImpuestoEmpresa_UsrCreacion, T1.ImpuestoEmpresa_FechaCreacion, T1.ImpuestoEmpresa_UsrModificacion, T1.ImpuestoEmpresa_FechaModificacion, T1.ImpuestoEmpresa_Dato1, T1.ImpuestoEmpresa_Dato2, T1.ImpuestoEmpresa_Dato3, T1.ImpuestoEmpresa_Dato4, T1.ImpuestoEmpresa_Dato5, T1.ImpuestoEmpresa_Dato6, T1.ImpuestoEmpresa_RowVersion, T1.ImpuestoEmpresa_IDCuentaContableCompra)
    FROM (
        SELECT 
            T.ID_Impuesto_Empresa AS ImpuestoEmpresa_IDImpuestoEmpresa, 
            T.ID_Impuesto AS ImpuestoEmpresa_IDImpuesto, 
            T.ID_Empresa AS ImpuestoEmpresa_IDEmpresa, 
            T.ID_Moneda AS ImpuestoEmpresa_IDMoneda, 
            T.ID_Cuenta_Contable AS ImpuestoEmpresa_IDCuentaContable, 
            T.Usr_Creacion AS ImpuestoEmpresa_UsrCreacion, 
            T.Fecha_Creacion AS ImpuestoEmpresa_FechaCreacion, 
            T.Usr_Modificacion AS ImpuestoEmpresa_UsrModificacion, 
            T.Fecha_Modificacion AS ImpuestoEmpresa_FechaModificacion, 
            T.Dato1 AS ImpuestoEmpresa_Dato1, 
            T.Dato2 AS ImpuestoEmpresa_Dato2, 
            T.Dato3 AS ImpuestoEmpresa_Dato3, 
            T.Dato4 AS ImpuestoEmpresa_Dato4, 
            T.Dato5 AS ImpuestoEmpresa_Dato5, 
            T.Dato6 AS ImpuestoEmpresa_Dato6, 
            T.Row_Version AS ImpuestoEmpresa_RowVersion, 
            T.ID_Cuenta_Contable_Compra AS ImpuestoEmpresa_IDCuentaContableCompra, 
            True AS _from0
        FROM IPointModelStoreContainer.Impuesto_Empresa AS T
    ) AS T1");
        }

        /// <summary>
        /// Maps Tipo_Medio_Pago_Empresa onto TipoMedioPagoEmpresa. Mensaje_Cobranza sits among the
        /// ID columns and Remesa_Automatica comes last, and each keeps that position in the
        /// constructor.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView422()
        {
            // Initial capacity only; the builder grows if the text is longer, leaving the result
            // unchanged.
            System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder(2092);
            queryBuilder.Append(@"
    SELECT VALUE -- Constructing TipoMedioPagoEmpresaSet
        [IPointModel.TipoMedioPagoEmpresa](T1.TipoMedioPagoEmpresa_IDTipoMedioPagoEmpresa, T1.TipoMedioPagoEmpresa_IDTipoMedioPago, T1.TipoMedioPagoEmpresa_IDEmpresa, T1.TipoMedioPagoEmpresa_IDMoneda, T1.TipoMedioPagoEmpresa_IDCuentaContable, T1.TipoMedioPagoEmpresa_MensajeCobranza, T1.TipoMedioPagoEmpresa_UsrCreacion, T1.TipoMedioPagoEmpresa_FechaCreacion, T1.TipoMedioPagoEmpresa_UsrModificacion, T1.TipoMedioPagoEmpresa_FechaModificacion, T1.TipoMedioPagoEmpresa_Dato1, T1.TipoMedioPagoEmpresa_Dato2, T1.TipoMedioPagoEmpresa_Dato3, T1.TipoMedioPagoEmpresa_Dato4, T1.TipoMedioPagoEmpresa_Dato5, T1.TipoMedioPagoEmpresa_Dato6, T1.TipoMedioPagoEmpresa_RowVersion, T1.TipoMedioPagoEmpresa_RemesaAutomatica)
    FROM (
        SELECT 
            T.ID_Tipo_Medio_Pago_Empresa AS TipoMedioPagoEmpresa_IDTipoMedioPagoEmpresa, 
            T.ID_Tipo_Medio_Pago AS TipoMedioPagoEmpresa_IDTipoMedioPago, 
            T.ID_Empresa AS TipoMedioPagoEmpresa_IDEmpresa, 
            T.ID_Moneda AS TipoMedioPagoEmpresa_IDMoneda, 
            T.ID_Cuenta_Contable AS TipoMedioPagoEmpresa_IDCuentaContable, 
            T.Mensaje_Cobranza AS TipoMedioPagoEmpresa_MensajeCobranza, 
            T.Usr_Creacion AS TipoMedioPagoEmpresa_UsrCreacion, 
            T.Fecha_Creacion AS TipoMedioPagoEmpresa_FechaCreacion, 
            T.Usr_Modificacion AS TipoMedioPagoEmpresa_UsrModificacion, 
            T.Fecha_Modificacion AS TipoMedioPagoEmpresa_FechaModificacion, 
            T.Dato1 AS TipoMedioPagoEmpresa_Dato1, 
            T.Dato2 AS TipoMedioPagoEmpresa_Dato2, 
            T.Dato3 AS TipoMedioPagoEmpresa_Dato3, 
            T.Dato4 AS TipoMedioPagoEmpresa_Dato4, 
            T.Dato5 AS TipoMedioPagoEmpresa_Dato5, 
            T.Dato6 AS TipoMedioPagoEmpresa_Dato6, 
            T.Row_Version AS TipoMedioPagoEmpresa_RowVersion, 
            T.Remesa_Automatica AS TipoMedioPagoEmpresa_RemesaAutomatica, 
            True AS _from0
        FROM IPointModelStoreContainer.Tipo_Medio_Pago_Empresa AS T
    ) AS T1");
            // Pairs TipoMedioPagoEmpresaSet with a query whose rows are all
            // IPointModel.TipoMedioPagoEmpresa instances, one per row of Tipo_Medio_Pago_Empresa,
            // since no filter is applied.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.TipoMedioPagoEmpresaSet", queryBuilder.ToString());
        }
    }
}
