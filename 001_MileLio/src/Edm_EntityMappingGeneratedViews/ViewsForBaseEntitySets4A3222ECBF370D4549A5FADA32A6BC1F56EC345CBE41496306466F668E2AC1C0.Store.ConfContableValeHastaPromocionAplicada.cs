/*
 * Supplies Entity Framework with prebuilt mapping views for eight store entity sets. Each private
 * method returns a pair: the qualified store set name, and an Entity SQL query that rebuilds that
 * set's rows from a conceptual entity set. Every query reads the conceptual set under the alias T
 * and gives each property a column alias in an inner SELECT. An outer SELECT VALUE then passes
 * those aliases positionally to the store type's constructor, producing one store row per
 * conceptual row. The methods share no state, can be called in any order, and build a new string
 * on each call.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Linq;
    
    
    /// <summary>
    /// The type representing the set of views used by an instance of Entity Framework.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the store set Conf_Contable_Vale from the conceptual set
        /// ConfiguracionContableValeSet. The key is the store set name and the value is the query
        /// text. The query has no WHERE clause, so every conceptual row yields exactly one store
        /// row. Each of the 18 constructor arguments receives exactly one conceptual property.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView183()
        {
            // The number only sets the buffer's starting capacity. If the appended text grows past
            // it, the StringBuilder enlarges itself, so editing the query text does not require
            // changing this value.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2097);
            // The chunks are joined with no separator, so a split inside a name, as in "Stor"
            // followed by "e", is harmless, but any edit must leave the joined text intact. The
            // "-- Constructing ..." part is an Entity SQL line comment that runs to the end of the
            // line. The \r\n after it is therefore required; without it the rest of the query
            // would be commented out.
            builder.Append("\r\n    SELECT VALUE -- Constructing Conf_Contable_Vale\r\n        [MileLioModel.Stor");
            builder.Append("e.Conf_Contable_Vale](T1.[Conf_Contable_Vale.ID_Conf_Contable_Vale], T1.[Conf_Co");
            builder.Append("ntable_Vale.ID_Tipo_Documento], T1.[Conf_Contable_Vale.ID_Cuenta_Emision], T1.[C");
            builder.Append("onf_Contable_Vale.ID_Cuenta_Cobro], T1.[Conf_Contable_Vale.ID_Empresa], T1.[Conf");
            builder.Append("_Contable_Vale.ID_Moneda], T1.[Conf_Contable_Vale.Usr_Creacion], T1.[Conf_Contab");
            builder.Append("le_Vale.Fecha_Creacion], T1.[Conf_Contable_Vale.Usr_Modificacion], T1.[Conf_Cont");
            builder.Append("able_Vale.Fecha_Modificacion], T1.[Conf_Contable_Vale.Row_Version], T1.[Conf_Con");
            builder.Append("table_Vale.Dato1], T1.[Conf_Contable_Vale.Dato2], T1.[Conf_Contable_Vale.Dato3],");
            builder.Append(" T1.[Conf_Contable_Vale.Dato4], T1.[Conf_Contable_Vale.Dato5], T1.[Conf_Contable");
            // The constructor arguments are positional. Their order must match the property order
            // of the store type, not the order of the aliases in the inner SELECT; otherwise
            // values land in the wrong store columns or fail type checking.
            builder.Append("_Vale.Dato6], T1.[Conf_Contable_Vale.ID_CUENTA_DESCUENTOS])\r\n    FROM (\r\n       ");
            // Each alias is bracketed because it contains a dot. Unbracketed,
            // T1.Conf_Contable_Vale.ID_Conf_Contable_Vale would be read as a chain of member
            // accesses rather than one column name. The outer reference must spell each alias
            // exactly as it is declared here.
            builder.Append(" SELECT \r\n            T.IDConfiguracionContableVale AS [Conf_Contable_Vale.ID_Co");
            builder.Append("nf_Contable_Vale], \r\n            T.IDTipoDocumento AS [Conf_Contable_Vale.ID_Tip");
            // Traced through: conceptual IDCuentaEmision is given the alias
            // [Conf_Contable_Vale.ID_Cuenta_Emision], which is the third argument of the
            // constructor above and so fills the store column ID_Cuenta_Emision.
            builder.Append("o_Documento], \r\n            T.IDCuentaEmision AS [Conf_Contable_Vale.ID_Cuenta_E");
            builder.Append("mision], \r\n            T.IDCuentaCobro AS [Conf_Contable_Vale.ID_Cuenta_Cobro], ");
            builder.Append("\r\n            T.IDEmpresa AS [Conf_Contable_Vale.ID_Empresa], \r\n            T.ID");
            builder.Append("Moneda AS [Conf_Contable_Vale.ID_Moneda], \r\n            T.UsrCreacion AS [Conf_C");
            builder.Append("ontable_Vale.Usr_Creacion], \r\n            T.FechaCreacion AS [Conf_Contable_Vale");
            builder.Append(".Fecha_Creacion], \r\n            T.UsrModificacion AS [Conf_Contable_Vale.Usr_Mod");
            builder.Append("ificacion], \r\n            T.FechaModificacion AS [Conf_Contable_Vale.Fecha_Modif");
            builder.Append("icacion], \r\n            T.RowVersion AS [Conf_Contable_Vale.Row_Version], \r\n    ");
            builder.Append("        T.Dato1 AS [Conf_Contable_Vale.Dato1], \r\n            T.Dato2 AS [Conf_Co");
            builder.Append("ntable_Vale.Dato2], \r\n            T.Dato3 AS [Conf_Contable_Vale.Dato3], \r\n     ");
            builder.Append("       T.Dato4 AS [Conf_Contable_Vale.Dato4], \r\n            T.Dato5 AS [Conf_Con");
            builder.Append("table_Vale.Dato5], \r\n            T.Dato6 AS [Conf_Contable_Vale.Dato6], \r\n      ");
            // Names differ beyond the dropped underscores in places. For example,
            // IDCuentaDescuentos becomes the upper-case ID_CUENTA_DESCUENTOS, so renaming either
            // side means editing both this alias and its use in the constructor call.
            builder.Append("      T.IDCuentaDescuentos AS [Conf_Contable_Vale.ID_CUENTA_DESCUENTOS], \r\n     ");
            // The constant column _from0 is selected here and in every other inner query, but the
            // outer constructor never reads it, so it does not reach the store row.
            builder.Append("       True AS _from0\r\n        FROM MileLioEntities.ConfiguracionContableValeSet ");
            builder.Append("AS T\r\n    ) AS T1");
            // The key names the store set inside MileLioModelStoreContainer and must correspond to
            // the type the query constructs, here MileLioModel.Store.Conf_Contable_Vale.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Conf_Contable_Vale", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for Sucursal_Empleados_Var from SucursalEmpleadosVarSet with 12 columns.
        /// Unlike most views in this class, it carries no Dato1 to Dato6 columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView184()
        {
            // Every piece joined with + is a string literal, so the whole value is one constant
            // expression and is not concatenated again on each call. The same positional,
            // bracketing and line-comment rules as the builder-based views apply to this text.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Sucursal_Empleados_Var", "\r\n    SELECT VALUE -- Constructing Sucursal_Empleados_Var\r\n        [MileLioModel.Sto" +
                    "re.Sucursal_Empleados_Var](T1.[Sucursal_Empleados_Var.ID_Sucursal_Empleados_Var], " +
                    "T1.[Sucursal_Empleados_Var.ID_Empleado], T1.[Sucursal_Empleados_Var.ID_Sucursal], " +
                    "T1.[Sucursal_Empleados_Var.ID_Tipo_Empleado], T1.[Sucursal_Empleados_Var.Comentari" +
                    "os], T1.[Sucursal_Empleados_Var.Vigencia_Desde], T1.[Sucursal_Empleados_Var.Vigenc" +
                    "ia_Hasta], T1.[Sucursal_Empleados_Var.Usr_Creacion], T1.[Sucursal_Empleados_Var.Fe" +
                    "cha_Creacion], T1.[Sucursal_Empleados_Var.Usr_Modificacion], T1.[Sucursal_Empleado" +
                    "s_Var.Fecha_Modificacion], T1.[Sucursal_Empleados_Var.Row_Version])\r\n    FROM (\r\n " +
                    "       SELECT \r\n            T.IDSucursalEmpleadosVar AS [Sucursal_Empleados_Var.ID_" +
                    "Sucursal_Empleados_Var], \r\n            T.IDEmpleado AS [Sucursal_Empleados_Var.I" +
                    "D_Empleado], \r\n            T.IDSucursal AS [Sucursal_Empleados_Var.ID_Sucursal], \r\n" +
                    "            T.IDTipoEmpleado AS [Sucursal_Empleados_Var.ID_Tipo_Empleado], \r\n    " +
                    "        T.Comentarios AS [Sucursal_Empleados_Var.Comentarios], \r\n            T.Vi" +
                    "genciaDesde AS [Sucursal_Empleados_Var.Vigencia_Desde], \r\n            T.Vigencia" +
                    "Hasta AS [Sucursal_Empleados_Var.Vigencia_Hasta], \r\n            T.UsrCreacion AS [" +
                    "Sucursal_Empleados_Var.Usr_Creacion], \r\n            T.FechaCreacion AS [Sucursal_" +
                    "Empleados_Var.Fecha_Creacion], \r\n            T.UsrModificacion AS [Sucursal_Emplea" +
                    "dos_Var.Usr_Modificacion], \r\n            T.FechaModificacion AS [Sucursal_Empleado" +
                    "s_Var.Fecha_Modificacion], \r\n            T.RowVersion AS [Sucursal_Empleados_Var.Ro" +
                    "w_Version], \r\n            True AS _from0\r\n        FROM MileLioEntities.SucursalEmple" +
                    "adosVarSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for Consulta_SQL from ConsultaSQLSet, mapping 21 conceptual properties
        /// one to one onto store columns, with no filtering or conversion.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView185()
        {
            // As in the other builder-based views, this is only a starting capacity; longer text
            // still assembles correctly.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2110);
            builder.Append("\r\n    SELECT VALUE -- Constructing Consulta_SQL\r\n        [MileLioModel.Store.Cons");
            builder.Append("ulta_SQL](T1.[Consulta_SQL.ID_Consulta_SQL], T1.[Consulta_SQL.Nombre], T1.[Consu");
            builder.Append("lta_SQL.Descripcion], T1.[Consulta_SQL.Query], T1.[Consulta_SQL.Usr_Creacion], T");
            builder.Append("1.[Consulta_SQL.Fecha_Creacion], T1.[Consulta_SQL.Usr_Modificacion], T1.[Consult");
            builder.Append("a_SQL.Fecha_Modificacion], T1.[Consulta_SQL.Row_Version], T1.[Consulta_SQL.Dato1");
            builder.Append("], T1.[Consulta_SQL.Dato2], T1.[Consulta_SQL.Dato3], T1.[Consulta_SQL.Dato4], T1");
            builder.Append(".[Consulta_SQL.Dato5], T1.[Consulta_SQL.Dato6], T1.[Consulta_SQL.Habilitada_Sale");
            builder.Append("s], T1.[Consulta_SQL.Grupo], T1.[Consulta_SQL.Sub_Grupo], T1.[Consulta_SQL.Es_Pr");
            builder.Append("incipal], T1.[Consulta_SQL.Es_Readonly], T1.[Consulta_SQL.ID_INTERNO_R2B], T1.[C");
            // The outer list ends with Tipo_Conexion, and the inner SELECT declares its source
            // last as well. Matching positions here is a property of the store type's order, not
            // something the inner list enforces.
            builder.Append("onsulta_SQL.Tipo_Conexion])\r\n    FROM (\r\n        SELECT \r\n            T.IDConsul");
            builder.Append("taSQL AS [Consulta_SQL.ID_Consulta_SQL], \r\n            T.Nombre AS [Consulta_SQL");
            builder.Append(".Nombre], \r\n            T.Descripcion AS [Consulta_SQL.Descripcion], \r\n         ");
            builder.Append("   T.Query AS [Consulta_SQL.Query], \r\n            T.UsrCreacion AS [Consulta_SQL");
            builder.Append(".Usr_Creacion], \r\n            T.FechaCreacion AS [Consulta_SQL.Fecha_Creacion], ");
            builder.Append("\r\n            T.UsrModificacion AS [Consulta_SQL.Usr_Modificacion], \r\n          ");
            builder.Append("  T.FechaModificacion AS [Consulta_SQL.Fecha_Modificacion], \r\n            T.RowV");
            builder.Append("ersion AS [Consulta_SQL.Row_Version], \r\n            T.Dato1 AS [Consulta_SQL.Dat");
            builder.Append("o1], \r\n            T.Dato2 AS [Consulta_SQL.Dato2], \r\n            T.Dato3 AS [Co");
            builder.Append("nsulta_SQL.Dato3], \r\n            T.Dato4 AS [Consulta_SQL.Dato4], \r\n            ");
            builder.Append("T.Dato5 AS [Consulta_SQL.Dato5], \r\n            T.Dato6 AS [Consulta_SQL.Dato6], ");
            builder.Append("\r\n            T.HabilitadaSales AS [Consulta_SQL.Habilitada_Sales], \r\n          ");
            builder.Append("  T.Grupo AS [Consulta_SQL.Grupo], \r\n            T.SubGrupo AS [Consulta_SQL.Sub");
            builder.Append("_Grupo], \r\n            T.EsPrincipal AS [Consulta_SQL.Es_Principal], \r\n         ");
            builder.Append("   T.EsReadonly AS [Consulta_SQL.Es_Readonly], \r\n            T.IDInternoR2B AS [");
            // The store column Tipo_Conexion is fed from the conceptual property
            // TipoConexionServidor, not a property named TipoConexion. A search by either name
            // alone will not find the other side of the mapping.
            builder.Append("Consulta_SQL.ID_INTERNO_R2B], \r\n            T.TipoConexionServidor AS [Consulta_");
            builder.Append("SQL.Tipo_Conexion], \r\n            True AS _from0\r\n        FROM MileLioEntities.Co");
            builder.Append("nsultaSQLSet AS T\r\n    ) AS T1");
            // The key must stay paired with the constructed type MileLioModel.Store.Consulta_SQL.
            // Changing one without the other maps the query to the wrong store set.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Consulta_SQL", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for Consulta_SQL_Param from ConsultaSQLParamSet with 19 columns. Here
        /// Row_Version and Orden come after Dato6 in the constructor call, which shows the argument
        /// order follows each store type rather than a template shared by all views.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView186()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2077);
            builder.Append("\r\n    SELECT VALUE -- Constructing Consulta_SQL_Param\r\n        [MileLioModel.Stor");
            builder.Append("e.Consulta_SQL_Param](T1.[Consulta_SQL_Param.ID_Consulta_SQL_Param], T1.[Consult");
            builder.Append("a_SQL_Param.Nombre], T1.[Consulta_SQL_Param.Tipo], T1.[Consulta_SQL_Param.Valor_");
            builder.Append("Defecto], T1.[Consulta_SQL_Param.Entidad], T1.[Consulta_SQL_Param.ID_Consulta_SQ");
            builder.Append("L], T1.[Consulta_SQL_Param.Usr_Creacion], T1.[Consulta_SQL_Param.Fecha_Creacion]");
            builder.Append(", T1.[Consulta_SQL_Param.Usr_Modificacion], T1.[Consulta_SQL_Param.Fecha_Modific");
            builder.Append("acion], T1.[Consulta_SQL_Param.Is_Nulleable], T1.[Consulta_SQL_Param.Dato1], T1.");
            builder.Append("[Consulta_SQL_Param.Dato2], T1.[Consulta_SQL_Param.Dato3], T1.[Consulta_SQL_Para");
            builder.Append("m.Dato4], T1.[Consulta_SQL_Param.Dato5], T1.[Consulta_SQL_Param.Dato6], T1.[Cons");
            builder.Append("ulta_SQL_Param.Row_Version], T1.[Consulta_SQL_Param.Orden])\r\n    FROM (\r\n       ");
            builder.Append(" SELECT \r\n            T.IDConsultaSQLParam AS [Consulta_SQL_Param.ID_Consulta_SQ");
            builder.Append("L_Param], \r\n            T.Nombre AS [Consulta_SQL_Param.Nombre], \r\n            T");
            // The conceptual property tTipo feeds the store column Tipo. The two names differ by
            // more than the removed underscores, so both must be edited together.
            builder.Append(".tTipo AS [Consulta_SQL_Param.Tipo], \r\n            T.ValorDefecto AS [Consulta_S");
            builder.Append("QL_Param.Valor_Defecto], \r\n            T.Entidad AS [Consulta_SQL_Param.Entidad]");
            builder.Append(", \r\n            T.IDConsultaSQL AS [Consulta_SQL_Param.ID_Consulta_SQL], \r\n     ");
            builder.Append("       T.UsrCreacion AS [Consulta_SQL_Param.Usr_Creacion], \r\n            T.Fecha");
            builder.Append("Creacion AS [Consulta_SQL_Param.Fecha_Creacion], \r\n            T.UsrModificacion");
            builder.Append(" AS [Consulta_SQL_Param.Usr_Modificacion], \r\n            T.FechaModificacion AS ");
            // IsNulleable is copied as-is into Is_Nulleable. The view applies no casts or
            // defaults, so a null or any other value passes straight through to the store row.
            builder.Append("[Consulta_SQL_Param.Fecha_Modificacion], \r\n            T.IsNulleable AS [Consult");
            builder.Append("a_SQL_Param.Is_Nulleable], \r\n            T.Dato1 AS [Consulta_SQL_Param.Dato1], ");
            builder.Append("\r\n            T.Dato2 AS [Consulta_SQL_Param.Dato2], \r\n            T.Dato3 AS [C");
            builder.Append("onsulta_SQL_Param.Dato3], \r\n            T.Dato4 AS [Consulta_SQL_Param.Dato4], \r");
            builder.Append("\n            T.Dato5 AS [Consulta_SQL_Param.Dato5], \r\n            T.Dato6 AS [Co");
            builder.Append("nsulta_SQL_Param.Dato6], \r\n            T.RowVersion AS [Consulta_SQL_Param.Row_V");
            builder.Append("ersion], \r\n            T.Orden AS [Consulta_SQL_Param.Orden], \r\n            True");
            builder.Append(" AS _from0\r\n        FROM MileLioEntities.ConsultaSQLParamSet AS T\r\n    ) AS T1");
            // Returns the Consulta_SQL_Param store set name paired with the assembled query; each
            // call returns a new string built from the same chunks.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Consulta_SQL_Param", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for Consulta_SQL_View from ConsultaSQLViewSet with 17 columns. It uses
        /// the single constant-expression form like the Sucursal_Empleados_Var view.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView187()
        {
            // Tipo_Vista is filled from the conceptual property tTipoVista, and Layout is copied
            // unchanged. All other columns follow the usual pattern of dropping underscores from
            // the store name.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Consulta_SQL_View", "\r\n    SELECT VALUE -- Constructing Consulta_SQL_View\r\n        [MileLioModel.Store" +
                    ".Consulta_SQL_View](T1.[Consulta_SQL_View.ID_Consulta_SQL_View], T1.[Consulta_SQL_" +
                    "View.Nombre], T1.[Consulta_SQL_View.Tipo_Vista], T1.[Consulta_SQL_View.Layout], T1" +
                    ".[Consulta_SQL_View.ID_Consulta_SQL], T1.[Consulta_SQL_View.Usr_Creacion], T1.[Con" +
                    "sulta_SQL_View.Fecha_Creacion], T1.[Consulta_SQL_View.Usr_Modificacion], T1.[Consul" +
                    "ta_SQL_View.Fecha_Modificacion], T1.[Consulta_SQL_View.Row_Version], T1.[Consulta_SQ" +
                    "L_View.Dato1], T1.[Consulta_SQL_View.Dato2], T1.[Consulta_SQL_View.Dato3], T1.[Cons" +
                    "ulta_SQL_View.Dato4], T1.[Consulta_SQL_View.Dato5], T1.[Consulta_SQL_View.Dato6], T1" +
                    ".[Consulta_SQL_View.ID_INTERNO_R2B])\r\n    FROM (\r\n        SELECT \r\n            T.ID" +
                    "ConsultaSQLView AS [Consulta_SQL_View.ID_Consulta_SQL_View], \r\n            T.Nomb" +
                    "re AS [Consulta_SQL_View.Nombre], \r\n            T.tTipoVista AS [Consulta_SQL_View" +
                    ".Tipo_Vista], \r\n            T.Layout AS [Consulta_SQL_View.Layout], \r\n            T" +
                    ".IDConsultaSQL AS [Consulta_SQL_View.ID_Consulta_SQL], \r\n            T.UsrCreacion" +
                    " AS [Consulta_SQL_View.Usr_Creacion], \r\n            T.FechaCreacion AS [Consulta_SQ" +
                    "L_View.Fecha_Creacion], \r\n            T.UsrModificacion AS [Consulta_SQL_View.Usr_" +
                    "Modificacion], \r\n            T.FechaModificacion AS [Consulta_SQL_View.Fecha_Modific" +
                    "acion], \r\n            T.RowVersion AS [Consulta_SQL_View.Row_Version], \r\n          " +
                    "  T.Dato1 AS [Consulta_SQL_View.Dato1], \r\n            T.Dato2 AS [Consulta_SQL_View" +
                    ".Dato2], \r\n            T.Dato3 AS [Consulta_SQL_View.Dato3], \r\n            T.Dato" +
                    "4 AS [Consulta_SQL_View.Dato4], \r\n            T.Dato5 AS [Consulta_SQL_View.Dato5], \r" +
                    "\n            T.Dato6 AS [Consulta_SQL_View.Dato6], \r\n            T.IDInternoR2B AS " +
                    "[Consulta_SQL_View.ID_INTERNO_R2B], \r\n            True AS _from0\r\n        FROM IPo" +
                    "intEntities.ConsultaSQLViewSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for Categoria_Cliente_Retail_Sucursal from
        /// CategoriaClienteRetailSucursalSet with 21 columns. There is no WHERE clause, so rows are
        /// mapped whatever their Borrado value is.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView188()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(3012);
            builder.Append("\r\n    SELECT VALUE -- Constructing Categoria_Cliente_Retail_Sucursal\r\n        [I");
            builder.Append("PointModel.Store.Categoria_Cliente_Retail_Sucursal](T1.[Categoria_Cliente_Retail");
            builder.Append("_Sucursal.ID_Categoria_Cliente_Retail_Sucursal], T1.[Categoria_Cliente_Retail_Su");
            builder.Append("cursal.ID_Categoria_Cliente_Retail], T1.[Categoria_Cliente_Retail_Sucursal.ID_Su");
            builder.Append("cursal], T1.[Categoria_Cliente_Retail_Sucursal.Credito_Maximo], T1.[Categoria_Cl");
            builder.Append("iente_Retail_Sucursal.Descuento], T1.[Categoria_Cliente_Retail_Sucursal.Limite_C");
            builder.Append("ompra_Monto], T1.[Categoria_Cliente_Retail_Sucursal.Limite_Compra_Unidades], T1.");
            builder.Append("[Categoria_Cliente_Retail_Sucursal.ID_Lista_Precio], T1.[Categoria_Cliente_Retai");
            builder.Append("l_Sucursal.Usr_Creacion], T1.[Categoria_Cliente_Retail_Sucursal.Fecha_Creacion],");
            builder.Append(" T1.[Categoria_Cliente_Retail_Sucursal.Usr_Modificacion], T1.[Categoria_Cliente_");
            builder.Append("Retail_Sucursal.Fecha_Modificacion], T1.[Categoria_Cliente_Retail_Sucursal.Row_V");
            builder.Append("ersion], T1.[Categoria_Cliente_Retail_Sucursal.Dato1], T1.[Categoria_Cliente_Ret");
            builder.Append("ail_Sucursal.Dato2], T1.[Categoria_Cliente_Retail_Sucursal.Dato3], T1.[Categoria");
            builder.Append("_Cliente_Retail_Sucursal.Dato4], T1.[Categoria_Cliente_Retail_Sucursal.Dato5], T");
            builder.Append("1.[Categoria_Cliente_Retail_Sucursal.Dato6], T1.[Categoria_Cliente_Retail_Sucurs");
            // Borrado is the last constructor argument and is declared last in the inner SELECT.
            // Adding a column to the store type means placing its argument at the matching
            // position, not simply appending it.
            builder.Append("al.Borrado])\r\n    FROM (\r\n        SELECT \r\n            T.IDCategoriaClienteRetai");
            builder.Append("lSucursal AS [Categoria_Cliente_Retail_Sucursal.ID_Categoria_Cliente_Retail_Sucu");
            builder.Append("rsal], \r\n            T.IDCategoriaClienteRetail AS [Categoria_Cliente_Retail_Suc");
            builder.Append("ursal.ID_Categoria_Cliente_Retail], \r\n            T.IDSucursal AS [Categoria_Cli");
            // CreditoMaximo, Descuento, LimiteCompraMonto and LimiteCompraUnidades are passed
            // through unchanged; the view performs no arithmetic on them.
            builder.Append("ente_Retail_Sucursal.ID_Sucursal], \r\n            T.CreditoMaximo AS [Categoria_C");
            builder.Append("liente_Retail_Sucursal.Credito_Maximo], \r\n            T.Descuento AS [Categoria_");
            builder.Append("Cliente_Retail_Sucursal.Descuento], \r\n            T.LimiteCompraMonto AS [Catego");
            builder.Append("ria_Cliente_Retail_Sucursal.Limite_Compra_Monto], \r\n            T.LimiteCompraUn");
            builder.Append("idades AS [Categoria_Cliente_Retail_Sucursal.Limite_Compra_Unidades], \r\n        ");
            builder.Append("    T.IDListaPrecio AS [Categoria_Cliente_Retail_Sucursal.ID_Lista_Precio], \r\n  ");
            builder.Append("          T.UsrCreacion AS [Categoria_Cliente_Retail_Sucursal.Usr_Creacion], \r\n ");
            builder.Append("           T.FechaCreacion AS [Categoria_Cliente_Retail_Sucursal.Fecha_Creacion]");
            builder.Append(", \r\n            T.UsrModificacion AS [Categoria_Cliente_Retail_Sucursal.Usr_Modi");
            builder.Append("ficacion], \r\n            T.FechaModificacion AS [Categoria_Cliente_Retail_Sucurs");
            builder.Append("al.Fecha_Modificacion], \r\n            T.RowVersion AS [Categoria_Cliente_Retail_");
            builder.Append("Sucursal.Row_Version], \r\n            T.Dato1 AS [Categoria_Cliente_Retail_Sucurs");
            builder.Append("al.Dato1], \r\n            T.Dato2 AS [Categoria_Cliente_Retail_Sucursal.Dato2], \r");
            builder.Append("\n            T.Dato3 AS [Categoria_Cliente_Retail_Sucursal.Dato3], \r\n           ");
            builder.Append(" T.Dato4 AS [Categoria_Cliente_Retail_Sucursal.Dato4], \r\n            T.Dato5 AS ");
            builder.Append("[Categoria_Cliente_Retail_Sucursal.Dato5], \r\n            T.Dato6 AS [Categoria_C");
            builder.Append("liente_Retail_Sucursal.Dato6], \r\n            T.Borrado AS [Categoria_Cliente_Ret");
            builder.Append("ail_Sucursal.Borrado], \r\n            True AS _from0\r\n        FROM MileLioEntities");
            builder.Append(".CategoriaClienteRetailSucursalSet AS T\r\n    ) AS T1");
            // The key names the store set Categoria_Cliente_Retail_Sucursal in
            // MileLioModelStoreContainer; the value is the fully assembled query text.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Categoria_Cliente_Retail_Sucursal", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for Promocion from PromocionSet with 25 columns, copying every property
        /// without filtering.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView189()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2207);
            builder.Append("\r\n    SELECT VALUE -- Constructing Promocion\r\n        [MileLioModel.Store.Promoci");
            // Some aliases, such as Promocion_Nombre, contain no dot and appear without brackets,
            // while dotted ones like [Promocion.ID_Promocion] need them. Both styles can be mixed
            // as long as each outer reference matches its inner alias exactly.
            builder.Append("on](T1.[Promocion.ID_Promocion], T1.[Promocion.ID_EMPRESA], T1.Promocion_Nombre,");
            builder.Append(" T1.Promocion_Descripcion, T1.Promocion_Habilitada, T1.[Promocion.Mensaje_Pantal");
            builder.Append("la], T1.[Promocion.Texto_Accion], T1.[Promocion.Texto_CADA], T1.[Promocion.Texto");
            builder.Append("_Condicion], T1.Promocion_Tipo, T1.[Promocion.Usr_Creacion], T1.[Promocion.Fecha");
            builder.Append("_Creacion], T1.[Promocion.Usr_Modificacion], T1.[Promocion.Fecha_Modificacion], ");
            builder.Append("T1.[Promocion.Row_Version], T1.Promocion_Dato1, T1.Promocion_Dato2, T1.Promocion");
            builder.Append("_Dato3, T1.Promocion_Dato4, T1.Promocion_Dato5, T1.Promocion_Dato6, T1.Promocion");
            builder.Append("_Color, T1.[Promocion.Tipo_Promocion_Comision], T1.[Promocion.Vigencia_Desde], T");
            builder.Append("1.[Promocion.Vigencia_Hasta])\r\n    FROM (\r\n        SELECT \r\n            T.IDProm");
            // IDEmpresa feeds the upper-case store column ID_EMPRESA, so the store name cannot be
            // derived from the conceptual one by inserting underscores alone.
            builder.Append("ocion AS [Promocion.ID_Promocion], \r\n            T.IDEmpresa AS [Promocion.ID_EM");
            builder.Append("PRESA], \r\n            T.Nombre AS Promocion_Nombre, \r\n            T.Descripcion ");
            builder.Append("AS Promocion_Descripcion, \r\n            T.Habilitada AS Promocion_Habilitada, \r\n");
            builder.Append("            T.MensajePantalla AS [Promocion.Mensaje_Pantalla], \r\n            T.T");
            builder.Append("extoAccion AS [Promocion.Texto_Accion], \r\n            T.TextoCADA AS [Promocion.");
            builder.Append("Texto_CADA], \r\n            T.TextoCondicion AS [Promocion.Texto_Condicion], \r\n  ");
            // tTipo feeds Promocion_Tipo and, further down, tTipoPromocionComision feeds
            // Tipo_Promocion_Comision. The leading t appears only on the conceptual side.
            builder.Append("          T.tTipo AS Promocion_Tipo, \r\n            T.UsrCreacion AS [Promocion.U");
            builder.Append("sr_Creacion], \r\n            T.FechaCreacion AS [Promocion.Fecha_Creacion], \r\n   ");
            builder.Append("         T.UsrModificacion AS [Promocion.Usr_Modificacion], \r\n            T.Fech");
            builder.Append("aModificacion AS [Promocion.Fecha_Modificacion], \r\n            T.RowVersion AS [");
            builder.Append("Promocion.Row_Version], \r\n            T.Dato1 AS Promocion_Dato1, \r\n            ");
            builder.Append("T.Dato2 AS Promocion_Dato2, \r\n            T.Dato3 AS Promocion_Dato3, \r\n        ");
            builder.Append("    T.Dato4 AS Promocion_Dato4, \r\n            T.Dato5 AS Promocion_Dato5, \r\n    ");
            // Color is the only property here with no counterpart in the other views of this
            // class. It travels under the plain alias Promocion_Color to the store column Color.
            builder.Append("        T.Dato6 AS Promocion_Dato6, \r\n            T.Color AS Promocion_Color, \r\n");
            builder.Append("            T.tTipoPromocionComision AS [Promocion.Tipo_Promocion_Comision], \r\n ");
            builder.Append("           T.VigenciaDesde AS [Promocion.Vigencia_Desde], \r\n            T.Vigenc");
            builder.Append("iaHasta AS [Promocion.Vigencia_Hasta], \r\n            True AS _from0\r\n        FRO");
            builder.Append("M MileLioEntities.PromocionSet AS T\r\n    ) AS T1");
            // The key pairs the Promocion store set with the query that constructs
            // MileLioModel.Store.Promocion.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Promocion", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for Promocion_Aplicada from PromocionAplicadaSet with 20 columns. These
        /// include the reference columns ID_Promocion, ID_Promociones_Grupo, ID_Factura,
        /// ID_Factura_Linea and ID_Tipo_Empleado.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView190()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2351);
            builder.Append("\r\n    SELECT VALUE -- Constructing Promocion_Aplicada\r\n        [MileLioModel.Stor");
            builder.Append("e.Promocion_Aplicada](T1.[Promocion_Aplicada.ID_Promocion_Aplicada], T1.[Promoci");
            // Descuento_Aplicado, Factor_Puntos_Generados and Ptaje_Paga_Tercero are copied as-is.
            // The view does no arithmetic or casting, so each value reaches the store row exactly
            // as the conceptual property holds it.
            builder.Append("on_Aplicada.Descuento_Aplicado], T1.[Promocion_Aplicada.Factor_Puntos_Generados]");
            builder.Append(", T1.[Promocion_Aplicada.ID_Promociones_Grupo], T1.[Promocion_Aplicada.ID_Promoc");
            builder.Append("ion], T1.[Promocion_Aplicada.ID_Factura], T1.[Promocion_Aplicada.ID_Factura_Line");
            builder.Append("a], T1.[Promocion_Aplicada.Ptaje_Paga_Tercero], T1.[Promocion_Aplicada.ID_Tipo_E");
            builder.Append("mpleado], T1.[Promocion_Aplicada.Usr_Creacion], T1.[Promocion_Aplicada.Fecha_Cre");
            builder.Append("acion], T1.[Promocion_Aplicada.Usr_Modificacion], T1.[Promocion_Aplicada.Fecha_M");
            builder.Append("odificacion], T1.[Promocion_Aplicada.Row_Version], T1.[Promocion_Aplicada.Dato1]");
            builder.Append(", T1.[Promocion_Aplicada.Dato2], T1.[Promocion_Aplicada.Dato3], T1.[Promocion_Ap");
            builder.Append("licada.Dato4], T1.[Promocion_Aplicada.Dato5], T1.[Promocion_Aplicada.Dato6])\r\n  ");
            builder.Append("  FROM (\r\n        SELECT \r\n            T.IDPromocionAplicada AS [Promocion_Aplic");
            builder.Append("ada.ID_Promocion_Aplicada], \r\n            T.DescuentoAplicado AS [Promocion_Apli");
            builder.Append("cada.Descuento_Aplicado], \r\n            T.FactorPuntosGenerados AS [Promocion_Ap");
            // Note the plural in IDPromocionesGrupo, which feeds ID_Promociones_Grupo. It is a
            // different column from ID_Promocion, which is fed from IDPromocion two lines below.
            builder.Append("licada.Factor_Puntos_Generados], \r\n            T.IDPromocionesGrupo AS [Promocio");
            builder.Append("n_Aplicada.ID_Promociones_Grupo], \r\n            T.IDPromocion AS [Promocion_Apli");
            builder.Append("cada.ID_Promocion], \r\n            T.IDFactura AS [Promocion_Aplicada.ID_Factura]");
            builder.Append(", \r\n            T.IDFacturaLinea AS [Promocion_Aplicada.ID_Factura_Linea], \r\n   ");
            builder.Append("         T.PtajePagaTercero AS [Promocion_Aplicada.Ptaje_Paga_Tercero], \r\n      ");
            builder.Append("      T.IDTipoEmpleado AS [Promocion_Aplicada.ID_Tipo_Empleado], \r\n            T");
            builder.Append(".UsrCreacion AS [Promocion_Aplicada.Usr_Creacion], \r\n            T.FechaCreacion");
            builder.Append(" AS [Promocion_Aplicada.Fecha_Creacion], \r\n            T.UsrModificacion AS [Pro");
            builder.Append("mocion_Aplicada.Usr_Modificacion], \r\n            T.FechaModificacion AS [Promoci");
            builder.Append("on_Aplicada.Fecha_Modificacion], \r\n            T.RowVersion AS [Promocion_Aplica");
            builder.Append("da.Row_Version], \r\n            T.Dato1 AS [Promocion_Aplicada.Dato1], \r\n        ");
            builder.Append("    T.Dato2 AS [Promocion_Aplicada.Dato2], \r\n            T.Dato3 AS [Promocion_A");
            builder.Append("plicada.Dato3], \r\n            T.Dato4 AS [Promocion_Aplicada.Dato4], \r\n         ");
            builder.Append("   T.Dato5 AS [Promocion_Aplicada.Dato5], \r\n            T.Dato6 AS [Promocion_Ap");
            builder.Append("licada.Dato6], \r\n            True AS _from0\r\n        FROM MileLioEntities.Promoci");
            builder.Append("onAplicadaSet AS T\r\n    ) AS T1");
            // The key names the Promocion_Aplicada store set, matching the type built by the
            // query's outer SELECT VALUE.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Promocion_Aplicada", builder.ToString());
        }
    }
}
