/*
 * Runs stored SQL queries (ConsultaSQL) and finds the ones the current user may see.
 * ExecuteConsulta builds typed parameters from the caller's values and strips "--" line comments.
 * It rewrites {name} placeholders and bracket tokens into @parameters, splices in category column
 * lists, appends session parameters and runs the text on a new context.
 * GetAllConsultasSQLHabilitadasUsuario keeps the queries whose authorized roles the caller holds
 * at the current management unit. The lookups by name or IDInternoR2B eager-load Parametros. The
 * category value column list is built once and kept in the static
 * _ValoresColumnsStringForConsultaSQL.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Utils;
using MileLio.Commons;
using MileLio.Entities;
using MileLio.Common.BL.Utils;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using MileLio.Entities.Utils;
using MileLio.Commons.Interfaces;
using System.Linq.Expressions;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Esta clase solo se utiliza para agrupar metodos base y utilidades comunes para migrarlos a otras
    /// BL en caso de ser necesario
    /// </summary>
    public partial class CommonFacade
    {
        #region Metodos de consultas SQL (queries)

        /// <summary>
        /// Ejecuta una consulta SQL reemplazando los elementos de parametrizacion definidos
        /// </summary>
        public System.Data.DataTable ExecuteConsulta(ConsultaSQL Consulta, List<ConsultaSQLParamInstance> parameters)
        {
            // Declared outside the try so the catch can attach the query text built so far to the
            // error.
            string strQuery = "";
            try
            {
                string cs = null;
                // When TipoConexionServidor is false, cs stays null and CreateNewContext receives
                // null.
                if (Consulta.TipoConexionServidor)
                    cs = GetMainServerConnectionString();

                using (var ctx = CreateNewContext(cs))
                {
                    // Both column strings are fetched before parsing because they replace the
                    // [GetCategoriaValores()] and [GetCategoriaCodigos()] tokens further down.
                    string valores_columns = GetCategoriaValoresColumnsStringForConsultaSQL(ctx);
                    string codigos_columns = GetCategoriaCodigosColumnsStringForConsultaSQL(ctx);

                    List<StoredProcedureParameter> parameterList = new List<StoredProcedureParameter>();

                    // A null list is treated as empty, so only the five session parameters are
                    // sent.
                    if (parameters == null)
                        parameters = new List<ConsultaSQLParamInstance>();

                    foreach (var p in parameters)
                    {
                        string n = p.Parameter.Nombre;
                        object o = null;
                        DbType t = DbType.String;

                        // Maps each declared parameter type to a converted value and a DbType,
                        // keeping a null value as null. For example, an Integer parameter with
                        // Value "42" becomes 42 with DbType.Int32.
                        switch (p.Parameter.Tipo)
                        {
                            case TipoParametroConsultaSQL.UnidadGestionAnyNivel:
                            case TipoParametroConsultaSQL.UnidadGestionHastaNivel:
                            case TipoParametroConsultaSQL.Texto:
                                // Both management unit types are passed through unconverted as
                                // strings.
                                o = p.Value != null ? p.Value : null;
                                t = DbType.String;
                                break;
                            case TipoParametroConsultaSQL.Integer:
                                o = p.Value != null ? Convert.ToInt32(p.Value) : (int?)null;
                                t = DbType.Int32;
                                break;
                            case TipoParametroConsultaSQL.LongInt:
                                o = p.Value != null ? Convert.ToInt64(p.Value) : (long?)null;
                                t = DbType.Int64;
                                break;
                            case TipoParametroConsultaSQL.Fecha:
                            case TipoParametroConsultaSQL.FechaHora:
                                o = p.Value != null ? Convert.ToDateTime(p.Value) : (DateTime?)null;
                                t = DbType.DateTime;
                                break;
                            case TipoParametroConsultaSQL.Decimal:
                                o = p.Value != null ? Convert.ToDecimal(p.Value) : (decimal?)null;
                                t = DbType.Decimal;
                                break;
                            case TipoParametroConsultaSQL.Logico:
                                o = p.Value != null ? Convert.ToBoolean(p.Value) : (bool?)null;
                                t = DbType.Boolean;
                                break;
                            case TipoParametroConsultaSQL.EntidadMileLio:
                                // An entity parameter takes the ID of an EntitySelectionData or
                                // ISTEntity, or else converts the value to Int64. It is always
                                // sent as Int64.
                                if (p.Value == null)
                                    o = null;
                                else if (p.Value is EntitySelectionData)
                                    o = (p.Value as EntitySelectionData).ID;
                                else if (p.Value is ISTEntity)
                                    o = (p.Value as ISTEntity).ID;
                                else
                                    o = Convert.ToInt64(p.Value);
                                t = DbType.Int64;
                                break;
                            default:
                                // Any type without a case throws, so a new
                                // TipoParametroConsultaSQL value needs its own case here.
                                throw new Exception(StringUtils.FormatString("No se definió el CASE para el tipo de parámetro {0}", p.Parameter.Tipo));
                        }
                        // The parameter name is Nombre without "@", so a placeholder {Nombre} in
                        // the query, rewritten below to @Nombre, binds to it.
                        parameterList.Add(new StoredProcedureParameter(n, o, t, p.Parameter.IsNulleable));
                    }

                    // Each line keeps only the text before its first "--", and the lines are
                    // joined with spaces. For example, "SELECT a -- x\nFROM t" becomes "SELECT a
                    // FROM t ".
                    var query = Consulta.Query.Split(new string[] { "\n" }, StringSplitOptions.None);
                    foreach (var item in query)
                    {
                        if (item.Contains("--")) // Comment
                        {
                            strQuery += item.Substring(0, item.IndexOf("--")) + " ";
                        }
                        else
                        {
                            strQuery += item + " ";
                        }
                    }

                    // Turns the \r left over from \r\n line endings into spaces.
                    strQuery = strQuery.Replace("\n", " ");
                    strQuery = strQuery.Replace("\r", " ");
                    // Turns {Desde} into @Desde, matching the parameter named Desde that was built
                    // above.
                    strQuery = strQuery.Replace("{", "@");
                    strQuery = strQuery.Replace("}", "");

                    // These fixed tokens map to the session parameters added below, so the names
                    // here and there must match letter for letter, including LOGED_EMPRESA.
                    strQuery = strQuery.Replace("[NOW]", "@NOW");
                    strQuery = strQuery.Replace("[IDUsuario]", "@CALLER_USER");
                    strQuery = strQuery.Replace("[IDEmpresa]", "@LOGED_EMPRESA");
                    strQuery = strQuery.Replace("[IDSucursal]", "@LOGGED_SUCURSAL");
                    strQuery = strQuery.Replace("[IDPOS]", "@LOGGED_POS");

                    // These replacements come after the brace rewrite, so the inserted column text
                    // is never altered by it.
                    strQuery = strQuery.Replace("[GetCategoriaCodigos()]", codigos_columns);
                    strQuery = strQuery.Replace("[GetCategoriaValores()]", valores_columns);

                    // Session parameters are appended whether or not the query uses them.
                    // CallerUser is dereferenced and must be set. Empresa, Sucursal and Pos may be
                    // null and are sent as nullable values.
                    parameterList.Add(new StoredProcedureParameter("NOW", DateTime.Now, DbType.DateTime, false));
                    parameterList.Add(new StoredProcedureParameter("CALLER_USER", CallerUser.ID, DbType.Int64, false));
                    parameterList.Add(new StoredProcedureParameter("LOGED_EMPRESA", Empresa?.ID, DbType.Int64, true));
                    parameterList.Add(new StoredProcedureParameter("LOGGED_SUCURSAL", Sucursal?.ID, DbType.Int64, true));
                    parameterList.Add(new StoredProcedureParameter("LOGGED_POS", Pos?.ID, DbType.Int64, true));

                    return ctx.ExecuteQuery(strQuery, parameterList.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, including conversion errors from the switch, together with
                // the rewritten query text.
                throw BLExceptionHandler.HandleExceptionInfo(ex, "Query = " + strQuery);
            }
        }

        /// <summary>
        /// Obtiene todas las queries habilitadas para el usuario
        /// </summary>
        public List<ConsultaSQLSeleccionData> GetAllConsultasSQLHabilitadasUsuario()
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // The security manager shares this context with the caller's empresa and
                    // sucursal for the role checks below.
                    SeguridadCommonMgr _SeguridadCommonMgr = new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // Loads the caller's permission rows once, and every role check reuses them.
                    var userrols = ctx.EmptyPermisoSeguridadSet.Where(x => x.IDUsuario == CallerUser.ID).ToList();
                    // Projects every query into selection data and materializes the list before
                    // filtering in memory.
                    var querias = ctx.ConsultaSQLSet.Select(x => new ConsultaSQLSeleccionData()
                    {
                        Nombre = x.Nombre,
                        RolesAutorizados = x.RolesAutorizados.Select(y => y.IDRol),
                        Grupo = x.Grupo,
                        SubGrupo = x.SubGrupo,
                        HabilitadaSales = x.HabilitadaSales,
                        Descripcion = x.Descripcion,
                        EsPrincipal = x.EsPrincipal,
                        EsReadonly = x.EsReadonly,
                        ID = x.IDConsultaSQL,
                        Views = x.Views.Select(y => new ConsultaSQLViewSelectionData() { ID = y.IDConsultaSQLView, Nombre = y.Nombre }),
                        FechaCreacion = x.FechaCreacion,
                        IDInternoR2B = x.IDInternoR2B
                    }).ToList();

                    List<ConsultaSQLSeleccionData> result = new List<ConsultaSQLSeleccionData>(querias.Count);

                    // Picks the unit for role checks: Sucursal, else Empresa, and GrupoComercial
                    // whenever Empresa is null. For example, with Sucursal set and Empresa null,
                    // GrupoComercial is used.
                    ISTEntity unidadgestion = Sucursal;

                    if (Sucursal == null)
                        unidadgestion = Empresa;
                    if (Empresa == null)
                        unidadgestion = GrupoComercial;

                    foreach (var q in querias)
                    {
                        // A query without authorized roles is visible to everyone. Otherwise the
                        // first role the user holds adds it, and the break keeps it from being
                        // added twice.
                        if (q.RolesAutorizados.Any())
                        {
                            foreach (var r in q.RolesAutorizados)
                            {
                                if (_SeguridadCommonMgr.UsuarioTieneRol(new EntityID<Rol>(r), unidadgestion, userrols))
                                {
                                    result.Add(q);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            result.Add(q);
                        }
                    }

                    // Keeps the order of the projected list.
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Obtiene una query por su nombre
        /// </summary>
        public ConsultaSQL GetConsultaSQLByName(string queryName)
        {
            try
            {
                using (var tx = CreateNewContext())
                {
                    // The match ignores case through ToUpper, returns the first hit, or null if
                    // none. Parametros is included so it can be read after the context is
                    // disposed.
                    var c = tx.ConsultaSQLSet.Include(x => x.Parametros).Where(x => x.Nombre.ToUpper().Equals(queryName.ToUpper())).FirstOrDefault();
                    return c;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public ConsultaSQL GetConsultaSQLByIDInternoR2B(long idInterno)
        {
            try
            {
                using (var tx = CreateNewContext())
                {
                    // Same as the name lookup but keyed on IDInternoR2B: the first match or null,
                    // with Parametros loaded.
                    var c = tx.ConsultaSQLSet.Include(x => x.Parametros).Where(x => x.IDInternoR2B == idInterno).FirstOrDefault();
                    return c;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// The result is cached in a static field shared by all instances, so ctx is only queried
        /// on the first call. Categories added later are not reflected while the process runs.
        /// </summary>
        private static string GetCategoriaValoresColumnsStringForConsultaSQL(MileLioEntities ctx)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (_ValoresColumnsStringForConsultaSQL == null)
            {
                // Distinct removes repeats of the same category across several management unit
                // structures.
                var categorias = ctx.EmptyEstructuraUnidadGestionSet.Select(x => new
                {
                    IDCategoria = x.IDCategoria,
                    Nombre = x.Categoria.Nombre,
                    DefineSKU = x.DefineSKU
                }).Distinct().ToList();

                foreach (var c in categorias)
                {
                    // Each category yields one aliased column line, with "]" doubled so the name
                    // is a valid bracketed alias. For example, IDCategoria 5, Nombre "Color",
                    // DefineSKU false gives "Producto_All_Categorias.NOM_CAT_5 [Color],\r\n".
                    sb.Append(StringUtils.FormatString("{0}.NOM_CAT_{1} [{2}],\r\n", (c.DefineSKU) ? "SKU_All_Categorias" : "Producto_All_Categorias", c.IDCategoria, c.Nombre?.Replace("]", "]]")));
                }

                // Removes the trailing ",\r\n" (three characters) of the last line. With no
                // categories, the empty string is cached.
                if (sb.Length > 1)
                    _ValoresColumnsStringForConsultaSQL = sb.ToString().Remove(sb.Length - 3, 3);
                else
                    _ValoresColumnsStringForConsultaSQL = "";
            }
            return _ValoresColumnsStringForConsultaSQL;
        }
        #endregion

    }
}
