/*
 * Business operations on the server facade for web category data and several maintenance actions.
 * Per-SKU web category rows are upserted and looked up, and web category attributes are inserted
 * or updated inside a transaction that must touch exactly one row. Merging category values or
 * clients, recomputing invoice costs and generating coupons are handed to stored procedures,
 * context functions or a manager. Each method opens its own context with CreateNewContext,
 * disposes it on exit, and rethrows whatever BLExceptionHandler.HandleException returns for a
 * caught exception. Company-scoped calls read Empresa from the facade instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Net.Mail;
using System.Web.Security;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data;
using MileLio.Entities.Utils;
using MileLio.Entities;
using MileLio.Common.BL;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Common;
using MileLio.Commons;


using MileLio.Commons.Interfaces;


namespace MileLio.Server.BL
{
   public partial class ServerFacade : CommonFacade
    {
        /// <summary>
        /// Stores the site name, enabled flag, two priorities, safety stock, variant code and ten
        /// category values for one SKU on one web, keyed by the pair (Id_SKU, web). Returns true
        /// when the SQL batch reports at least one affected row.
        /// </summary>
        public bool SaveCategoriasSKUWeb(string Id_SKU, String web, bool HABILITADO, string NOMBRE_PRODUCTO, int Prioridad_SKU_1, int Prioridad_SKU_2, int Stock_Seguridad, string CodeECommerce_Variante, string cat1, string cat2, string cat3, string cat4, string cat5, string cat6, string cat7, string cat8, string cat9, string cat10)
       {
           try
           {
               using (var ctx = this.CreateNewContext())
               {
                   using (var conn = ctx.GetSqlConnection())
                   {
                       int rows;
                       conn.Open();

                       var command = conn.CreateCommand();
                       // On a new key, the batch inserts the row and then runs the UPDATE, which
                       // writes the same values again. On an existing key only the UPDATE runs.
                       // The UPDATE follows the closing parenthesis of VALUES with no separator,
                       // which T-SQL accepts as a statement boundary.
                       command.CommandText = "IF NOT EXISTS(SELECT 1 FROM CATEGORIAS_WEB_SKU WHERE Id_Sku = @Id_SKU AND WEB = @web) INSERT INTO CATEGORIAS_WEB_SKU (Id_Sku,web,HABILITADO, NOMBRE_SKU, Prioridad_SKU_1, Prioridad_SKU_2, Stock_Seguridad,CodeECommerce_Variante,VAL_cat_1,VAL_cat_2,VAL_cat_3,VAL_cat_4,VAL_cat_5,VAL_cat_6,VAL_cat_7,VAL_cat_8,VAL_cat_9,VAL_cat_10) " +
                                              "VALUES (@Id_SKU,@web,@HABILITADO, @NOMBRE_PRODUCTO, @Prioridad_HOME, @Prioridad_CATEGORIA, @Stock_Seguridad, @CodeECommerce, @cat1,@cat2,@cat3,@cat4,@cat5,@cat6,@cat7,@cat8,@cat9,@cat10)" +

                                                "UPDATE CATEGORIAS_WEB_SKU " +
                                                    "SET WEB = @web, HABILITADO=@HABILITADO,NOMBRE_SKU=@NOMBRE_PRODUCTO,Prioridad_SKU_1=@Prioridad_HOME,Prioridad_SKU_2=@Prioridad_CATEGORIA,Stock_Seguridad=@Stock_Seguridad,CodeECommerce_Variante=@CodeECommerce," +
                                                        "VAL_CAT_1=@cat1, VAL_CAT_2=@cat2, VAL_CAT_3=@cat3, VAL_CAT_4=@cat4, VAL_CAT_5=@cat5, VAL_CAT_6=@cat6, VAL_CAT_7=@cat7, VAL_CAT_8=@cat8,VAL_CAT_9=@cat9,VAL_CAT_10=@cat10 " +
                                                     "WHERE Id_SKU=@Id_SKU AND WEB = @web";
                       command.Parameters.AddWithValue("@Id_SKU", Id_SKU);
                       command.Parameters.AddWithValue("@web", web);
                       command.Parameters.AddWithValue("@HABILITADO", HABILITADO);
                       // AddWithValue with a null value leaves the parameter unsupplied, so a null
                       // name is mapped to DBNull to store SQL NULL. The variant code below gets
                       // the same mapping.
                       command.Parameters.AddWithValue("@NOMBRE_PRODUCTO", NOMBRE_PRODUCTO == null ? DBNull.Value : (object)NOMBRE_PRODUCTO);
                       // The parameter names differ from the columns: @Prioridad_HOME fills
                       // Prioridad_SKU_1 and @Prioridad_CATEGORIA fills Prioridad_SKU_2.
                       command.Parameters.AddWithValue("@Prioridad_HOME", Prioridad_SKU_1);
                       command.Parameters.AddWithValue("@Prioridad_CATEGORIA", Prioridad_SKU_2);                       
                       command.Parameters.AddWithValue("@Stock_Seguridad", Stock_Seguridad);
                       command.Parameters.AddWithValue("@CodeECommerce", CodeECommerce_Variante == null ? DBNull.Value : (object)CodeECommerce_Variante);

                       command.Parameters.AddWithValue("@cat1", cat1);
                       command.Parameters.AddWithValue("@cat2", cat2);
                       command.Parameters.AddWithValue("@cat3", cat3);
                       command.Parameters.AddWithValue("@cat4", cat4);
                       command.Parameters.AddWithValue("@cat5", cat5);
                       command.Parameters.AddWithValue("@cat6", cat6);
                       command.Parameters.AddWithValue("@cat7", cat7);
                       command.Parameters.AddWithValue("@cat8", cat8);
                       command.Parameters.AddWithValue("@cat9", cat9);
                       command.Parameters.AddWithValue("@cat10", cat10);
                       // No explicit transaction is used, so the insert and the update each commit
                       // on their own.
                       rows = command.ExecuteNonQuery();

                       conn.Close();

                       return (rows > 0);
                   }
               }
           }
           catch (Exception Ex)
           {
               throw BLExceptionHandler.HandleException(Ex);
           }
       }

        /// <summary>
        /// Reads every Id_SKU registered for the given web and checks in memory whether the
        /// requested SKU is among them. Matching by SKU happens in the list, not in the SQL.
        /// </summary>
        public bool ExistsSKUinCategoriasWebSKU(EntityID<SKU> idsku, string WEB)
        {
            try
            {
                List<long?> listaskus = new List<long?>();
                using (var ctx = this.CreateNewContext())
                {

                    var cmdText = "SELECT Id_SKU " +
                               "FROM CATEGORIAS_WEB_SKU " +
                               "WHERE WEB = @web";

                    var parametrosProcedure = new[]
                    {
                        new StoredProcedureParameter("web", WEB),
                    };
                    var result = ctx.ExecuteQuery(cmdText, parametrosProcedure);
                    // A missing result table and an empty one both mean the SKU is not registered
                    // for that web.
                    if (result == null)
                    {
                        return false;
                    }
                    if (result.Rows == null || result?.Rows?.Count == 0)
                    {
                        return false;
                    }
                    foreach (DataRow row in result.Rows)
                    {
                        // A NULL id is stored as 0. A value that is not boxed as a long becomes
                        // null through the as cast. For example, rows 5 and NULL give the list {5,
                        // 0}, so an idsku of 5 returns true.
                        listaskus.Add(row["Id_SKU"] == DBNull.Value ? 0 : row["Id_SKU"] as long?);
                    }
                    // The comparison uses the value returned by GetIDOrMenos1IfNull on idsku.
                    return listaskus.Contains(idsku.GetIDOrMenos1IfNull());
                }
            }
            catch (Exception Ex)
            {
                throw BLExceptionHandler.HandleException(Ex);
            }
        }

        /// <summary>
        /// Rewrites web, attribute code, name, data type and query on the attribute row found by
        /// oldweb, oldatribute and category type. The sku flag picks type SKU, otherwise PRODUCTO.
        /// The change is committed only if exactly one row matched. Otherwise it is rolled back and
        /// an ErrorDeProgramacionException is raised.
        /// </summary>
        public bool UpdateCategoriasWebAtributos(string oldweb, string oldatribute, string web, string atributo, string nombre, string tipo_dato, string query, bool sku)
        {
            try
            {
                bool returnValue = false;
                string tipo_cat = "PRODUCTO";
                if (sku) tipo_cat = "SKU";
                using (var ctx = this.CreateNewContext())
                {
                    using (var conn = ctx.GetSqlConnection())
                    {
                        int rows;
                        conn.Open();

                        using (SqlTransaction sqlTransaction = conn.BeginTransaction())
                        {
                            var command = conn.CreateCommand();
                            // tipo_cat is always one of two fixed literals chosen from the sku
                            // flag, so it is concatenated into the text rather than passed as a
                            // parameter.
                            command.CommandText = "UPDATE CATEGORIAS_WEB_ATRIBUTOS SET WEB = @WEB, Atributo=@ATRIBUTO,Nombre=@Nombre,Tipo_Dato=@TipoDato,Query=@query WHERE WEB=@OLD_WEB AND Atributo = @OLD_ATRIBUTE AND TIPO_CATEGORIA='" + tipo_cat + "'";
                            // A command made with CreateCommand is not enlisted in the open local
                            // transaction automatically, and SqlClient refuses to execute it on
                            // that connection until Transaction is assigned.
                            command.Transaction = sqlTransaction;
                            command.Parameters.AddWithValue("@WEB", web);
                            command.Parameters.AddWithValue("@Atributo", atributo);
                            command.Parameters.AddWithValue("@Nombre", nombre);
                            command.Parameters.AddWithValue("@TipoDato", tipo_dato);
                            command.Parameters.AddWithValue("@query", query == null ? DBNull.Value : (object)query);
                            command.Parameters.AddWithValue("@OLD_WEB", oldweb);
                            command.Parameters.AddWithValue("@OLD_ATRIBUTE", oldatribute);
                            rows = command.ExecuteNonQuery();
                            // Exactly one row must change. Zero matches, or several rows sharing
                            // the old key and type, both fall through to the rollback.
                            if (rows == 1)
                            {
                                sqlTransaction.Commit();
                                returnValue = true;
                            }
                            else
                            {
                                sqlTransaction.Rollback();
                            }

                        }
                        conn.Close();
                        // The exception is raised after the transaction is disposed and the
                        // connection closed. It is raised for any count other than one, including
                        // zero, even though its message speaks of more than one row. The catch
                        // below passes it through HandleException.
                        if (!returnValue)
                        {
                            throw new ErrorDeProgramacionException("Se afecto más de una fila, no se actualizaron los datos");
                        }
                        return returnValue;

                    }
                }

            }
            catch (Exception Ex)
            {
                throw BLExceptionHandler.HandleException(Ex);
            }
        }

        /// <summary>
        /// Inserts one attribute row for a web with the category type derived from the sku flag,
        /// mirroring UpdateCategoriasWebAtributos. A null query is stored as NULL.
        /// </summary>
        public bool SaveCategoriasWebAtributos(string web, string atributo, string nombre, string tipo_dato, string query, bool sku)
        {
            try
            {
                bool returnValue = false;
                string tipo_cat = "PRODUCTO";
                if (sku) tipo_cat = "SKU";
                using (var ctx = this.CreateNewContext())
                {
                    using (var conn = ctx.GetSqlConnection())
                    {
                        int rows;
                        conn.Open();

                        using (SqlTransaction sqlTransaction = conn.BeginTransaction())
                        {
                            var command = conn.CreateCommand();
                            command.CommandText = "INSERT INTO CATEGORIAS_WEB_ATRIBUTOS (WEB,Atributo,Nombre,Tipo_Dato,Query,TIPO_CATEGORIA) VALUES (@WEB,@ATRIBUTO,@Nombre,@TipoDato,@query,'" + tipo_cat + "') ";
                            command.Transaction = sqlTransaction;
                            command.Parameters.AddWithValue("@WEB", web);
                            command.Parameters.AddWithValue("@Atributo", atributo);
                            command.Parameters.AddWithValue("@Nombre", nombre);
                            command.Parameters.AddWithValue("@TipoDato", tipo_dato);
                            command.Parameters.AddWithValue("@query", query == null ? DBNull.Value : (object)query);
                            rows = command.ExecuteNonQuery();
                            // A single-row INSERT normally reports 1. The same commit-or-rollback
                            // rule as the update is kept, so any other count rolls back and raises
                            // ErrorDeProgramacionException.
                            if (rows == 1)
                            {
                                sqlTransaction.Commit();
                                returnValue = true;
                            }
                            else
                            {
                                sqlTransaction.Rollback();
                            }

                        }
                        conn.Close();
                        if (!returnValue)
                        {
                            throw new ErrorDeProgramacionException("Se afecto más de una fila, no se actualizaron los datos");
                        }
                        return returnValue;

                    }
                }
            }
            catch (Exception Ex)
            {
                throw BLExceptionHandler.HandleException(Ex);
            }
        }

        /// <summary>
        /// Forces the exchange rate's country to the current company's country before saving,
        /// overwriting any value set by the caller. After SaveChanges, AcceptChanges resets the
        /// entity's tracked state. The entity is also passed to the exception handler on failure.
        /// </summary>
        public void SaveCotizacionIntercancaria(CotizacionInterbancaria c)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    c.IDPais = this.Empresa.IDPais;
                    ctx.ApplyChanges(c);
                    ctx.SaveChanges();
                    c.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, c);
            }
        }

        /// <summary>
        /// Returns the supplier replenishment rows for the current company (Empresa.ID), using
        /// sales from ventaATomarDesde onward. A null idProveedor is passed through unchanged.
        /// </summary>
        public List<GET_REPOSICION_PROVEEDOR_Result> GetReposicionProveedor(DateTime ventaATomarDesde, long? idProveedor)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // ToList materializes the rows while the context is still open, so the
                    // returned list does not depend on the disposed context.
                    return ctx.GET_REPOSICION_PROVEEDOR(ventaATomarDesde, Empresa.ID, idProveedor).ToList();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Merges two category values by running UNIFICAR_VALORES_CATEGORIA_PRODUCTO with the id to
        /// keep and the id to remove. All the merge logic lives in the procedure.
        /// </summary>
        public void UnificarValroresCategorias(long idValorDejar, long idValorEliminar)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var parametrosProcedure = new[]{
                        new StoredProcedureParameter("ID_VALOR_DEJAR", idValorDejar),
                        new StoredProcedureParameter("ID_VALOR_ELIMINAR", idValorEliminar),
                    };

                    ctx.ExecuteStoreProcedure("UNIFICAR_VALORES_CATEGORIA_PRODUCTO", 10, parametrosProcedure);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Merges two clients through the context's UNIFICAR_CLIENTES function, passing the client
        /// to keep first and the one to remove second.
        /// </summary>
        public void UnificarClientes(long idClienteDejar, long idClienteEliminar)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.UNIFICAR_CLIENTES(idClienteDejar, idClienteEliminar);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Runs ACTUALIZAR_COSTOS_FACTURAS for the current company (Empresa.IDEmpresa) from
        /// fechaDesde onward. soloFacturasSinCosto sets the procedure's
        /// ACTUALIZAR_SOLO_LOS_QUE_SON_CERO flag. When ID_PRODUCTO_EMPRESA is left out, null is
        /// sent to the procedure.
        /// </summary>
        public void ActualizarCostosFacturas(DateTime fechaDesde, bool soloFacturasSinCosto,
                    long? ID_PRODUCTO_EMPRESA = null)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var parametrosProcedure = new[]{
                        new StoredProcedureParameter("ID_EMPRESA", this.Empresa.IDEmpresa),
                        new StoredProcedureParameter("FECHA_DESDE", fechaDesde),
                        new StoredProcedureParameter("ACTUALIZAR_SOLO_LOS_QUE_SON_CERO", soloFacturasSinCosto),
                        new StoredProcedureParameter("ID_PRODUCTO_EMPRESA", ID_PRODUCTO_EMPRESA),
                    };

                    ctx.ExecuteStoreProcedure("ACTUALIZAR_COSTOS_FACTURAS", 60, parametrosProcedure);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Builds a CuponesMgr on this call's context with the caller user, company and branch, and
        /// hands it all coupon arguments unchanged. The method is declared new, so it does not
        /// override: a call made through a CommonFacade-typed reference binds to any base member
        /// with this signature instead.
        /// </summary>
        public new void GenerarCupononesPorMonto(string TextoCupon,DateTime FechaVencimiento , MileLio.Commons.Utils.EntityID<MileLio.Entities.Moneda> idMoneda, decimal montoCupon, MileLio.Commons.Utils.EntityID<MileLio.Entities.ReporteLayout> idReporteImpresion)
        {

            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new CuponesMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.GenerarCupononesPorMonto(TextoCupon,FechaVencimiento, idMoneda, montoCupon, idReporteImpresion);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);

            }


        }    








    }
}
