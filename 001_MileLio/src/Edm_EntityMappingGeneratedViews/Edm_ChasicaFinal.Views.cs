/*
 * Supplies Entity SQL query views for a partial EntityViewContainer class, each paired with the
 * name of the entity set it fills. Each private GetView method builds one string that reads every
 * row of one table in IPointModelStoreContainer, renames each column to an Entity_Property alias
 * in an inner SELECT, and passes those aliases in order to an IPointModel type constructor in the
 * outer SELECT VALUE. The methods share no state and can be called in any order, and each returns
 * a new KeyValuePair whose key is the IPointEntities set name and whose value is the query text.
 * Longer queries are passed through a StringBuilder and shorter ones are returned as a literal,
 * but either way the caller gets a plain string.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.Mapping;
    using System.Linq;
    
    /// <summary>
    /// Generated mapping views for this application.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Maps Tipo_Movimiento_Caja_Empresa onto TipoMovimientoCajaEmpresaSet column by column
        /// with no WHERE clause, so every table row becomes one entity. The key returned below must
        /// name the same set that the query's constructor builds.
        /// </summary>
        private KeyValuePair<string,string> GetView423()
        {
            // 2064 is only the starting capacity. If the appended text is longer, the builder
            // grows, and if it is shorter, the spare room goes unused. The returned string is the
            // same either way, so this number need not be kept in step with edits to the query.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2064);
            // The text is made of constant pieces joined with +, which C# treats as one constant
            // string. The splits fall inside identifiers, for example "T1.TipoM" +
            // "ovimientoCajaEmpresa_IDEmpresa", so any edit must keep the pieces abutting with no
            // added space or line break. Otherwise an alias is broken and the query fails to
            // parse.
            builder.Append(@"
    SELECT VALUE -- Constructing TipoMovimientoCajaEmpresaSet
        [IPointModel.TipoMovimientoCajaEmpresa](T1.TipoMovimientoCajaEmpresa_IDTipoMovimientoCajaEmpresa, T1.TipoMovimientoCajaEmpresa_IDTipoMovimientoCaja, T1.TipoM" +
                    "ovimientoCajaEmpresa_IDEmpresa, T1.TipoMovimientoCajaEmpresa_IDMoneda, T1.TipoMo" +
                    "vimientoCajaEmpresa_IDCuentaContable, T1.TipoMovimientoCajaEmpresa_UsrCreacion, " +
                    "T1.TipoMovimientoCajaEmpresa_FechaCreacion, T1.TipoMovimientoCajaEmpresa_UsrModif" +
                    "icacion, T1.TipoMovimientoCajaEmpresa_FechaModificacion, T1.TipoMovimientoCajaEmp" +
                    "resa_Dato1, T1.TipoMovimientoCajaEmpresa_Dato2, T1.TipoMovimientoCajaEmpresa_Dato" +
                    "3, T1.TipoMovimientoCajaEmpresa_Dato4, T1.TipoMovimientoCajaEmpresa_Dato5, T1.Tip" +
                    @"oMovimientoCajaEmpresa_Dato6, T1.TipoMovimientoCajaEmpresa_RowVersion)
    FROM (
        SELECT 
            T.ID_Tipo_Movimiento_Caja_Empresa AS TipoMovimientoCajaEmpresa_IDTipoMovimientoCajaEmpresa, 
            T.ID_Tipo_Movimiento_Caja AS TipoMovimientoCajaEmpresa_IDTipoMovimientoCaja, 
            T.ID_Empresa AS TipoMovimientoCajaEmpresa_IDEmpresa, 
            T.ID_Moneda AS TipoMovimientoCajaEmpresa_IDMoneda, 
            T.ID_Cuenta_Contable AS TipoMovimientoCajaEmpresa_IDCuentaContable, 
            T.Usr_Creacion AS TipoMovimientoCajaEmpresa_UsrCreacion, 
            T.Fecha_Creacion AS TipoMovimientoCajaEmpresa_FechaCreacion, 
            T.Usr_Modificacion AS TipoMovimientoCajaEmpresa_UsrModificacion, 
            T.Fecha_Modificacion AS TipoMovimientoCajaEmpresa_FechaModificacion, 
            T.Dato1 AS TipoMovimientoCajaEmpresa_Dato1, 
            T.Dato2 AS TipoMovimientoCajaEmpresa_Dato2, 
            T.Dato3 AS TipoMovimientoCajaEmpresa_Dato3, 
            T.Dato4 AS TipoMovimientoCajaEmpresa_Dato4, 
            T.Dato5 AS TipoMovimientoCajaEmpresa_Dato5, 
            T.Dato6 AS TipoMovimientoCajaEmpresa_Dato6, 
            T.Row_Version AS TipoMovimientoCajaEmpresa_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Tipo_Movimiento_Caja_Empresa AS T
    ) AS T1");
            // Three naming scopes meet in this method: the key uses the IPointEntities container,
            // the constructor uses IPointModel types, and the FROM clause uses
            // IPointModelStoreContainer tables. Renaming one of them means changing only the
            // matching part of the pair.
            return new KeyValuePair<string,string>("IPointEntities.TipoMovimientoCajaEmpresaSet", builder.ToString());
        }
        /// <summary>
        /// The Pais view is short enough to return as one verbatim literal without a builder. Its
        /// 13 constructor arguments match the 13 aliased columns one for one, and the extra _from0
        /// column is not among them.
        /// </summary>
        private KeyValuePair<string,string> GetView424()
        {
            // The verbatim string keeps its line breaks and indentation, which Entity SQL reads as
            // whitespace. The text after "--" is an Entity SQL comment, so the set name written
            // there does not affect what is built. The constant True AS _from0 column is never
            // referenced by the outer SELECT VALUE, and because only one table feeds this set, it
            // is true on every row.
            return new KeyValuePair<string,string>("IPointEntities.PaisSet", @"
    SELECT VALUE -- Constructing PaisSet
        [IPointModel.Pais](T1.Pais_IDPais, T1.Pais_Nombre, T1.Pais_UsrCreacion, T1.Pais_FechaCreacion, T1.Pais_UsrModificacion, T1.Pais_FechaModificacion, T1.Pais_Dato1, T1.Pais_Dato2, T1.Pais_Dato3, T1.Pais_Dato4, T1.Pais_Dato5, T1.Pais_Dato6, T1.Pais_RowVersion)
    FROM (
        SELECT 
            T.ID_Pais AS Pais_IDPais, 
            T.Nombre AS Pais_Nombre, 
            T.Usr_Creacion AS Pais_UsrCreacion, 
            T.Fecha_Creacion AS Pais_FechaCreacion, 
            T.Usr_Modificacion AS Pais_UsrModificacion, 
            T.Fecha_Modificacion AS Pais_FechaModificacion, 
            T.Dato1 AS Pais_Dato1, 
            T.Dato2 AS Pais_Dato2, 
            T.Dato3 AS Pais_Dato3, 
            T.Dato4 AS Pais_Dato4, 
            T.Dato5 AS Pais_Dato5, 
            T.Dato6 AS Pais_Dato6, 
            T.Row_Version AS Pais_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Pais AS T
    ) AS T1");
        }
        /// <summary>
        /// Maps Identificacion_Tarjeta_Banco onto IdentificacionTarjetaBancoSet. Here the store
        /// column ID_Tarjeta feeds the IDTarjetaCredito property, so the column and property names
        /// do not match. A rename on either side changes only its own half of that AS pair.
        /// </summary>
        private KeyValuePair<string,string> GetView425()
        {
            // This is a capacity hint like the one in GetView423. The query text may be longer or
            // shorter than 2163 characters without changing the result.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2163);
            // Entity SQL type-constructor arguments are positional: the nth T1 alias fills the nth
            // property of IPointModel.IdentificacionTarjetaBanco, for 17 in all. Adding a column
            // therefore means aliasing it in the inner SELECT and also inserting it at the
            // matching position in this argument list.
            builder.Append(@"
    SELECT VALUE -- Constructing IdentificacionTarjetaBancoSet
        [IPointModel.IdentificacionTarjetaBanco](T1.IdentificacionTarjetaBanco_IDIdentificacionTarjetaBanco, T1.IdentificacionTarjetaBanco_BINTarjeta, " +
                    "T1.IdentificacionTarjetaBanco_LargoNumero, T1.IdentificacionTarjetaBanco_IDTarje" +
                    "taCredito, T1.IdentificacionTarjetaBanco_IDBanco, T1.IdentificacionTarjetaBanco_I" +
                    "DPais, T1.IdentificacionTarjetaBanco_UsrCreacion, T1.IdentificacionTarjetaBanco_F" +
                    "echaCreacion, T1.IdentificacionTarjetaBanco_UsrModificacion, T1.IdentificacionTar" +
                    "jetaBanco_FechaModificacion, T1.IdentificacionTarjetaBanco_Dato1, T1.Identificaci" +
                    "onTarjetaBanco_Dato2, T1.IdentificacionTarjetaBanco_Dato3, T1.IdentificacionTarje" +
                    "taBanco_Dato4, T1.IdentificacionTarjetaBanco_Dato5, T1.IdentificacionTarjetaBanco" +
                    @"_Dato6, T1.IdentificacionTarjetaBanco_RowVersion)
    FROM (
        SELECT 
            T.ID_Identificacion_Tarjeta_Banco AS IdentificacionTarjetaBanco_IDIdentificacionTarjetaBanco, 
            T.BIN_Tarjeta AS IdentificacionTarjetaBanco_BINTarjeta, 
            T.Largo_Numero AS IdentificacionTarjetaBanco_LargoNumero, 
            T.ID_Tarjeta AS IdentificacionTarjetaBanco_IDTarjetaCredito, 
            T.ID_Banco AS IdentificacionTarjetaBanco_IDBanco, 
            T.ID_Pais AS IdentificacionTarjetaBanco_IDPais, 
            T.Usr_Creacion AS IdentificacionTarjetaBanco_UsrCreacion, 
            T.Fecha_Creacion AS IdentificacionTarjetaBanco_FechaCreacion, 
            T.Usr_Modificacion AS IdentificacionTarjetaBanco_UsrModificacion, 
            T.Fecha_Modificacion AS IdentificacionTarjetaBanco_FechaModificacion, 
            T.Dato1 AS IdentificacionTarjetaBanco_Dato1, 
            T.Dato2 AS IdentificacionTarjetaBanco_Dato2, 
            T.Dato3 AS IdentificacionTarjetaBanco_Dato3, 
            T.Dato4 AS IdentificacionTarjetaBanco_Dato4, 
            T.Dato5 AS IdentificacionTarjetaBanco_Dato5, 
            T.Dato6 AS IdentificacionTarjetaBanco_Dato6, 
            T.Row_Version AS IdentificacionTarjetaBanco_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Identificacion_Tarjeta_Banco AS T
    ) AS T1");
            // The key and the query are paired only here. Returning a different set name would
            // attach this table's rows to the wrong set, because nothing inside the query string
            // carries the key.
            return new KeyValuePair<string,string>("IPointEntities.IdentificacionTarjetaBancoSet", builder.ToString());
        }
        /// <summary>
        /// Maps Anulacion_Formulario onto AnulacionFormularioSet with 20 constructor arguments.
        /// Several names differ between store and model: ID_Impresora feeds IDFormulario,
        /// ID_Motivo_Reimp_Doc feeds IDMotivoReimpresionDocumento, and the lowercase column
        /// comentario feeds Comentario.
        /// </summary>
        private KeyValuePair<string,string> GetView426()
        {
            // This is a capacity hint only. If the text outgrows 2292 characters, the builder
            // expands, and the returned string does not change.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2292);
            // IDPOS, IDArqueoApertura and IDFormulario come after RowVersion in the constructor,
            // just as their columns come last in the inner SELECT. Positions must keep lining up,
            // because the constructor matches arguments by order, not by alias name.
            builder.Append(@"
    SELECT VALUE -- Constructing AnulacionFormularioSet
        [IPointModel.AnulacionFormulario](T1.AnulacionFormulario_IDAnulacionFormulario, T1.AnulacionFormulario_FechaHora, T1.AnulacionFormulario_SeriePr" +
                    "eImpOriginal, T1.AnulacionFormulario_NumeroPreImpOriginal, T1.AnulacionFormulario" +
                    "_IDMotivoReimpresionDocumento, T1.AnulacionFormulario_Comentario, T1.AnulacionFor" +
                    "mulario_UsrCreacion, T1.AnulacionFormulario_FechaCreacion, T1.AnulacionFormulario" +
                    "_UsrModificacion, T1.AnulacionFormulario_FechaModificacion, T1.AnulacionFormulari" +
                    "o_Dato1, T1.AnulacionFormulario_Dato2, T1.AnulacionFormulario_Dato3, T1.Anulacion" +
                    "Formulario_Dato4, T1.AnulacionFormulario_Dato5, T1.AnulacionFormulario_Dato6, T1.A" +
                    "nulacionFormulario_RowVersion, T1.AnulacionFormulario_IDPOS, T1.AnulacionFormular" +
                    @"io_IDArqueoApertura, T1.AnulacionFormulario_IDFormulario)
    FROM (
        SELECT 
            T.ID_Anulacion_Formulario AS AnulacionFormulario_IDAnulacionFormulario, 
            T.Fecha_Hora AS AnulacionFormulario_FechaHora, 
            T.Serie_Pre_Imp_Original AS AnulacionFormulario_SeriePreImpOriginal, 
            T.Numero_Pre_Imp_Original AS AnulacionFormulario_NumeroPreImpOriginal, 
            T.ID_Motivo_Reimp_Doc AS AnulacionFormulario_IDMotivoReimpresionDocumento, 
            T.comentario AS AnulacionFormulario_Comentario, 
            T.Usr_Creacion AS AnulacionFormulario_UsrCreacion, 
            T.Fecha_Creacion AS AnulacionFormulario_FechaCreacion, 
            T.Usr_Modificacion AS AnulacionFormulario_UsrModificacion, 
            T.Fecha_Modificacion AS AnulacionFormulario_FechaModificacion, 
            T.Dato1 AS AnulacionFormulario_Dato1, 
            T.Dato2 AS AnulacionFormulario_Dato2, 
            T.Dato3 AS AnulacionFormulario_Dato3, 
            T.Dato4 AS AnulacionFormulario_Dato4, 
            T.Dato5 AS AnulacionFormulario_Dato5, 
            T.Dato6 AS AnulacionFormulario_Dato6, 
            T.Row_Version AS AnulacionFormulario_RowVersion, 
            T.ID_POS AS AnulacionFormulario_IDPOS, 
            T.ID_ARQUEO_APERTURA AS AnulacionFormulario_IDArqueoApertura, 
            T.ID_Impresora AS AnulacionFormulario_IDFormulario, 
            True AS _from0
        FROM IPointModelStoreContainer.Anulacion_Formulario AS T
    ) AS T1");
            // Returns the set name with the finished text. ToString is called once, so each call
            // produces a new string from a new builder.
            return new KeyValuePair<string,string>("IPointEntities.AnulacionFormularioSet", builder.ToString());
        }
        /// <summary>
        /// Maps Caja_Fondo_Fijo onto CajaFondoFijoSet with 16 arguments, the last being Borrado.
        /// Borrado is projected like any other column and nothing filters on it, so rows with any
        /// Borrado value appear in the set.
        /// </summary>
        private KeyValuePair<string,string> GetView427()
        {
            // Monto, ID_Caja and ID_Moneda pass through unchanged apart from the alias, so the
            // column types in the store must agree with the matching CajaFondoFijo properties for
            // the view to validate.
            return new KeyValuePair<string,string>("IPointEntities.CajaFondoFijoSet", @"
    SELECT VALUE -- Constructing CajaFondoFijoSet
        [IPointModel.CajaFondoFijo](T1.CajaFondoFijo_IDCajaFondoFijo, T1.CajaFondoFijo_Monto, T1.CajaFondoFijo_IDCaja, T1.CajaFondoFijo_IDMoneda, T1.CajaFondoFijo_UsrCreacion, T1.CajaFondoFijo_FechaCreacion, T1.CajaFondoFijo_UsrModificacion, T1.CajaFondoFijo_FechaModificacion, T1.CajaFondoFijo_Dato1, T1.CajaFondoFijo_Dato2, T1.CajaFondoFijo_Dato3, T1.CajaFondoFijo_Dato4, T1.CajaFondoFijo_Dato5, T1.CajaFondoFijo_Dato6, T1.CajaFondoFijo_RowVersion, T1.CajaFondoFijo_Borrado)
    FROM (
        SELECT 
            T.ID_Caja_Fondo_Fijo AS CajaFondoFijo_IDCajaFondoFijo, 
            T.Monto AS CajaFondoFijo_Monto, 
            T.ID_Caja AS CajaFondoFijo_IDCaja, 
            T.ID_Moneda AS CajaFondoFijo_IDMoneda, 
            T.Usr_Creacion AS CajaFondoFijo_UsrCreacion, 
            T.Fecha_Creacion AS CajaFondoFijo_FechaCreacion, 
            T.Usr_Modificacion AS CajaFondoFijo_UsrModificacion, 
            T.Fecha_Modificacion AS CajaFondoFijo_FechaModificacion, 
            T.Dato1 AS CajaFondoFijo_Dato1, 
            T.Dato2 AS CajaFondoFijo_Dato2, 
            T.Dato3 AS CajaFondoFijo_Dato3, 
            T.Dato4 AS CajaFondoFijo_Dato4, 
            T.Dato5 AS CajaFondoFijo_Dato5, 
            T.Dato6 AS CajaFondoFijo_Dato6, 
            T.Row_Version AS CajaFondoFijo_RowVersion, 
            T.Borrado AS CajaFondoFijo_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Caja_Fondo_Fijo AS T
    ) AS T1");
        }
        /// <summary>
        /// Maps Conf_Contable_Vale onto ConfiguracionContableValeSet. The key column
        /// ID_Conf_Contable_Vale feeds IDConfiguracionContableVale, and the uppercase
        /// ID_CUENTA_DESCUENTOS feeds the final IDCuentaDescuentos argument, making 18 arguments in
        /// all.
        /// </summary>
        private KeyValuePair<string,string> GetView428()
        {
            // This is a capacity hint only. The returned text does not depend on the value 2280.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2280);
            // The last verbatim piece holds only the closing parenthesis and a line break before
            // FROM. It ends the constructor call that the earlier pieces open, so removing it or
            // merging it wrongly leaves the call unclosed.
            builder.Append(@"
    SELECT VALUE -- Constructing ConfiguracionContableValeSet
        [IPointModel.ConfiguracionContableVale](T1.ConfiguracionContableVale_IDConfiguracionContableVale, T1.ConfiguracionContableVale_IDTipoDocumento, T1" +
                    ".ConfiguracionContableVale_IDCuentaEmision, T1.ConfiguracionContableVale_IDCuent" +
                    "aCobro, T1.ConfiguracionContableVale_IDEmpresa, T1.ConfiguracionContableVale_IDMo" +
                    "neda, T1.ConfiguracionContableVale_UsrCreacion, T1.ConfiguracionContableVale_Fech" +
                    "aCreacion, T1.ConfiguracionContableVale_UsrModificacion, T1.ConfiguracionContable" +
                    "Vale_FechaModificacion, T1.ConfiguracionContableVale_Dato1, T1.ConfiguracionContab" +
                    "leVale_Dato2, T1.ConfiguracionContableVale_Dato3, T1.ConfiguracionContableVale_Dat" +
                    "o4, T1.ConfiguracionContableVale_Dato5, T1.ConfiguracionContableVale_Dato6, T1.Con" +
                    "figuracionContableVale_RowVersion, T1.ConfiguracionContableVale_IDCuentaDescuentos" +
                    @")
    FROM (
        SELECT 
            T.ID_Conf_Contable_Vale AS ConfiguracionContableVale_IDConfiguracionContableVale, 
            T.ID_Tipo_Documento AS ConfiguracionContableVale_IDTipoDocumento, 
            T.ID_Cuenta_Emision AS ConfiguracionContableVale_IDCuentaEmision, 
            T.ID_Cuenta_Cobro AS ConfiguracionContableVale_IDCuentaCobro, 
            T.ID_Empresa AS ConfiguracionContableVale_IDEmpresa, 
            T.ID_Moneda AS ConfiguracionContableVale_IDMoneda, 
            T.Usr_Creacion AS ConfiguracionContableVale_UsrCreacion, 
            T.Fecha_Creacion AS ConfiguracionContableVale_FechaCreacion, 
            T.Usr_Modificacion AS ConfiguracionContableVale_UsrModificacion, 
            T.Fecha_Modificacion AS ConfiguracionContableVale_FechaModificacion, 
            T.Dato1 AS ConfiguracionContableVale_Dato1, 
            T.Dato2 AS ConfiguracionContableVale_Dato2, 
            T.Dato3 AS ConfiguracionContableVale_Dato3, 
            T.Dato4 AS ConfiguracionContableVale_Dato4, 
            T.Dato5 AS ConfiguracionContableVale_Dato5, 
            T.Dato6 AS ConfiguracionContableVale_Dato6, 
            T.Row_Version AS ConfiguracionContableVale_RowVersion, 
            T.ID_CUENTA_DESCUENTOS AS ConfiguracionContableVale_IDCuentaDescuentos, 
            True AS _from0
        FROM IPointModelStoreContainer.Conf_Contable_Vale AS T
    ) AS T1");
            // The key names ConfiguracionContableValeSet to match the type built above. The query
            // applies no filter by empresa or moneda, so every configuration row is returned.
            return new KeyValuePair<string,string>("IPointEntities.ConfiguracionContableValeSet", builder.ToString());
        }
        /// <summary>
        /// Maps Sucursal_Empleados_Var onto SucursalEmpleadosVarSet. Unlike the other views here,
        /// it has no Dato1 to Dato6 columns, leaving 12 arguments. VigenciaDesde and VigenciaHasta
        /// are only projected, not compared, so rows are included whatever their validity dates.
        /// </summary>
        private KeyValuePair<string,string> GetView429()
        {
            // In this constructor, VigenciaDesde and VigenciaHasta sit between UsrCreacion and
            // FechaCreacion, in the same order as the inner SELECT. The constructor therefore
            // relies on that order rather than on the usual audit-column grouping.
            return new KeyValuePair<string,string>("IPointEntities.SucursalEmpleadosVarSet", @"
    SELECT VALUE -- Constructing SucursalEmpleadosVarSet
        [IPointModel.SucursalEmpleadosVar](T1.SucursalEmpleadosVar_IDSucursalEmpleadosVar, T1.SucursalEmpleadosVar_IDEmpleado, T1.SucursalEmpleadosVar_IDSucursal, T1.SucursalEmpleadosVar_IDTipoEmpleado, T1.SucursalEmpleadosVar_Comentarios, T1.SucursalEmpleadosVar_UsrCreacion, T1.SucursalEmpleadosVar_VigenciaDesde, T1.SucursalEmpleadosVar_VigenciaHasta, T1.SucursalEmpleadosVar_FechaCreacion, T1.SucursalEmpleadosVar_UsrModificacion, T1.SucursalEmpleadosVar_FechaModificacion, T1.SucursalEmpleadosVar_RowVersion)
    FROM (
        SELECT 
            T.ID_Sucursal_Empleados_Var AS SucursalEmpleadosVar_IDSucursalEmpleadosVar, 
            T.ID_Empleado AS SucursalEmpleadosVar_IDEmpleado, 
            T.ID_Sucursal AS SucursalEmpleadosVar_IDSucursal, 
            T.ID_Tipo_Empleado AS SucursalEmpleadosVar_IDTipoEmpleado, 
            T.Comentarios AS SucursalEmpleadosVar_Comentarios, 
            T.Usr_Creacion AS SucursalEmpleadosVar_UsrCreacion, 
            T.Vigencia_Desde AS SucursalEmpleadosVar_VigenciaDesde, 
            T.Vigencia_Hasta AS SucursalEmpleadosVar_VigenciaHasta, 
            T.Fecha_Creacion AS SucursalEmpleadosVar_FechaCreacion, 
            T.Usr_Modificacion AS SucursalEmpleadosVar_UsrModificacion, 
            T.Fecha_Modificacion AS SucursalEmpleadosVar_FechaModificacion, 
            T.Row_Version AS SucursalEmpleadosVar_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Sucursal_Empleados_Var AS T
    ) AS T1");
        }
        /// <summary>
        /// Maps Consulta_SQL onto ConsultaSQLSet with 22 arguments. The Query column is read as
        /// ordinary text data and is not run by this view. Tipo_Conexion feeds TipoConexionServidor
        /// and ID_INTERNO_R2B feeds IDInternoR2B.
        /// </summary>
        private KeyValuePair<string,string> GetView430()
        {
            // The boolean-looking columns Habilitada_Sales, Es_Principal and Es_Readonly are
            // copied as they are. No condition on them appears, so disabled or read-only entries
            // are still part of the set.
            return new KeyValuePair<string,string>("IPointEntities.ConsultaSQLSet", @"
    SELECT VALUE -- Constructing ConsultaSQLSet
        [IPointModel.ConsultaSQL](T1.ConsultaSQL_IDConsultaSQL, T1.ConsultaSQL_Nombre, T1.ConsultaSQL_Descripcion, T1.ConsultaSQL_Query, T1.ConsultaSQL_UsrCreacion, T1.ConsultaSQL_FechaCreacion, T1.ConsultaSQL_UsrModificacion, T1.ConsultaSQL_FechaModificacion, T1.ConsultaSQL_Dato1, T1.ConsultaSQL_Dato2, T1.ConsultaSQL_Dato3, T1.ConsultaSQL_Dato4, T1.ConsultaSQL_Dato5, T1.ConsultaSQL_Dato6, T1.ConsultaSQL_RowVersion, T1.ConsultaSQL_HabilitadaSales, T1.ConsultaSQL_Grupo, T1.ConsultaSQL_SubGrupo, T1.ConsultaSQL_EsPrincipal, T1.ConsultaSQL_EsReadonly, T1.ConsultaSQL_IDInternoR2B, T1.ConsultaSQL_TipoConexionServidor)
    FROM (
        SELECT 
            T.ID_Consulta_SQL AS ConsultaSQL_IDConsultaSQL, 
            T.Nombre AS ConsultaSQL_Nombre, 
            T.Descripcion AS ConsultaSQL_Descripcion, 
            T.Query AS ConsultaSQL_Query, 
            T.Usr_Creacion AS ConsultaSQL_UsrCreacion, 
            T.Fecha_Creacion AS ConsultaSQL_FechaCreacion, 
            T.Usr_Modificacion AS ConsultaSQL_UsrModificacion, 
            T.Fecha_Modificacion AS ConsultaSQL_FechaModificacion, 
            T.Dato1 AS ConsultaSQL_Dato1, 
            T.Dato2 AS ConsultaSQL_Dato2, 
            T.Dato3 AS ConsultaSQL_Dato3, 
            T.Dato4 AS ConsultaSQL_Dato4, 
            T.Dato5 AS ConsultaSQL_Dato5, 
            T.Dato6 AS ConsultaSQL_Dato6, 
            T.Row_Version AS ConsultaSQL_RowVersion, 
            T.Habilitada_Sales AS ConsultaSQL_HabilitadaSales, 
            T.Grupo AS ConsultaSQL_Grupo, 
            T.Sub_Grupo AS ConsultaSQL_SubGrupo, 
            T.Es_Principal AS ConsultaSQL_EsPrincipal, 
            T.Es_Readonly AS ConsultaSQL_EsReadonly, 
            T.ID_INTERNO_R2B AS ConsultaSQL_IDInternoR2B, 
            T.Tipo_Conexion AS ConsultaSQL_TipoConexionServidor, 
            True AS _from0
        FROM IPointModelStoreContainer.Consulta_SQL AS T
    ) AS T1");
        }
        /// <summary>
        /// Maps Consulta_SQL_Param onto ConsultaSQLParamSet with 19 arguments. The store column
        /// Tipo feeds the property spelled tTipo, and ID_Consulta_SQL carries the link value to a
        /// ConsultaSQL row, which is read here as a plain column with no join.
        /// </summary>
        private KeyValuePair<string,string> GetView431()
        {
            // Is_Nulleable and Orden come after RowVersion in both the constructor and the inner
            // SELECT. Orden is only projected, and there is no ORDER BY, so callers cannot rely on
            // any row order from this view.
            return new KeyValuePair<string,string>("IPointEntities.ConsultaSQLParamSet", @"
    SELECT VALUE -- Constructing ConsultaSQLParamSet
        [IPointModel.ConsultaSQLParam](T1.ConsultaSQLParam_IDConsultaSQLParam, T1.ConsultaSQLParam_Nombre, T1.ConsultaSQLParam_tTipo, T1.ConsultaSQLParam_ValorDefecto, T1.ConsultaSQLParam_Entidad, T1.ConsultaSQLParam_IDConsultaSQL, T1.ConsultaSQLParam_UsrCreacion, T1.ConsultaSQLParam_FechaCreacion, T1.ConsultaSQLParam_UsrModificacion, T1.ConsultaSQLParam_FechaModificacion, T1.ConsultaSQLParam_Dato1, T1.ConsultaSQLParam_Dato2, T1.ConsultaSQLParam_Dato3, T1.ConsultaSQLParam_Dato4, T1.ConsultaSQLParam_Dato5, T1.ConsultaSQLParam_Dato6, T1.ConsultaSQLParam_RowVersion, T1.ConsultaSQLParam_IsNulleable, T1.ConsultaSQLParam_Orden)
    FROM (
        SELECT 
            T.ID_Consulta_SQL_Param AS ConsultaSQLParam_IDConsultaSQLParam, 
            T.Nombre AS ConsultaSQLParam_Nombre, 
            T.Tipo AS ConsultaSQLParam_tTipo, 
            T.Valor_Defecto AS ConsultaSQLParam_ValorDefecto, 
            T.Entidad AS ConsultaSQLParam_Entidad, 
            T.ID_Consulta_SQL AS ConsultaSQLParam_IDConsultaSQL, 
            T.Usr_Creacion AS ConsultaSQLParam_UsrCreacion, 
            T.Fecha_Creacion AS ConsultaSQLParam_FechaCreacion, 
            T.Usr_Modificacion AS ConsultaSQLParam_UsrModificacion, 
            T.Fecha_Modificacion AS ConsultaSQLParam_FechaModificacion, 
            T.Dato1 AS ConsultaSQLParam_Dato1, 
            T.Dato2 AS ConsultaSQLParam_Dato2, 
            T.Dato3 AS ConsultaSQLParam_Dato3, 
            T.Dato4 AS ConsultaSQLParam_Dato4, 
            T.Dato5 AS ConsultaSQLParam_Dato5, 
            T.Dato6 AS ConsultaSQLParam_Dato6, 
            T.Row_Version AS ConsultaSQLParam_RowVersion, 
            T.Is_Nulleable AS ConsultaSQLParam_IsNulleable, 
            T.Orden AS ConsultaSQLParam_Orden, 
            True AS _from0
        FROM IPointModelStoreContainer.Consulta_SQL_Param AS T
    ) AS T1");
        }
        /// <summary>
        /// Maps Consulta_SQL_View onto ConsultaSQLViewSet with 17 arguments. Tipo_Vista feeds the
        /// property spelled tTipoVista, and ID_Consulta_SQL is projected as a plain column, as in
        /// the parameter view above.
        /// </summary>
        private KeyValuePair<string,string> GetView432()
        {
            // Layout is passed through as a single column value with no transformation. Like every
            // view here, the query reads the whole table with no WHERE clause, so the set holds
            // one entity per row.
            return new KeyValuePair<string,string>("IPointEntities.ConsultaSQLViewSet", @"
    SELECT VALUE -- Constructing ConsultaSQLViewSet
        [IPointModel.ConsultaSQLView](T1.ConsultaSQLView_IDConsultaSQLView, T1.ConsultaSQLView_Nombre, T1.ConsultaSQLView_tTipoVista, T1.ConsultaSQLView_Layout, T1.ConsultaSQLView_IDConsultaSQL, T1.ConsultaSQLView_UsrCreacion, T1.ConsultaSQLView_FechaCreacion, T1.ConsultaSQLView_UsrModificacion, T1.ConsultaSQLView_FechaModificacion, T1.ConsultaSQLView_Dato1, T1.ConsultaSQLView_Dato2, T1.ConsultaSQLView_Dato3, T1.ConsultaSQLView_Dato4, T1.ConsultaSQLView_Dato5, T1.ConsultaSQLView_Dato6, T1.ConsultaSQLView_RowVersion, T1.ConsultaSQLView_IDInternoR2B)
    FROM (
        SELECT 
            T.ID_Consulta_SQL_View AS ConsultaSQLView_IDConsultaSQLView, 
            T.Nombre AS ConsultaSQLView_Nombre, 
            T.Tipo_Vista AS ConsultaSQLView_tTipoVista, 
            T.Layout AS ConsultaSQLView_Layout, 
            T.ID_Consulta_SQL AS ConsultaSQLView_IDConsultaSQL, 
            T.Usr_Creacion AS ConsultaSQLView_UsrCreacion, 
            T.Fecha_Creacion AS ConsultaSQLView_FechaCreacion, 
            T.Usr_Modificacion AS ConsultaSQLView_UsrModificacion, 
            T.Fecha_Modificacion AS ConsultaSQLView_FechaModificacion, 
            T.Dato1 AS ConsultaSQLView_Dato1, 
            T.Dato2 AS ConsultaSQLView_Dato2, 
            T.Dato3 AS ConsultaSQLView_Dato3, 
            T.Dato4 AS ConsultaSQLView_Dato4, 
            T.Dato5 AS ConsultaSQLView_Dato5, 
            T.Dato6 AS ConsultaSQLView_Dato6, 
            T.Row_Version AS ConsultaSQLView_RowVersion, 
            T.ID_INTERNO_R2B AS ConsultaSQLView_IDInternoR2B, 
            True AS _from0
        FROM IPointModelStoreContainer.Consulta_SQL_View AS T
    ) AS T1");
        }
    }
}
