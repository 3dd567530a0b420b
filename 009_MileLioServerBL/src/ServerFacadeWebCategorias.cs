/*
 * Reads and writes the web-shop category data held in CATEGORIAS_WEB, CATEGORIAS_WEB_SKU and
 * CATEGORIAS_WEB_ATRIBUTOS, using raw SQL on a new context from CreateNewContext for each call.
 * The two large readers join product or SKU rows with their category values, image counts and
 * stock sums from table functions. They return a DataTable that callers read by column name. The
 * smaller readers return distinct values or attribute definitions, and SaveCategoriasProductosWeb
 * inserts or updates one product's row for one web. The methods share no state except
 * this.Empresa, which scopes the product query to a company, and every failure is passed to
 * BLExceptionHandler.HandleException and its result thrown.
 */
using MileLio.Entities;
using MileLio.Entities.Utils;
using MileLio.Common.BL.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace MileLio.Server.BL
{
    public partial class ServerFacade
    {
        /// <summary>
        /// Returns the active products of the current company that have Habilitado_Canales_Web = 1
        /// and a CATEGORIAS_WEB row. Each row carries the product's web settings, its ten category
        /// values, the PRODUCTO_ALL_CATEGORIAS columns, an image count and stock summed over the
        /// company's SKUs. A null, empty or whitespace CodigoProducto or Web is sent as NULL, which
        /// switches off that condition in the WHERE clause. For example, Web = "  " yields a row
        /// for each web the product is configured for.
        /// </summary>
        public DataTable GetCategoriasProductosWeb(string CodigoProducto, string Web)
        {
            try
            {
                
                // A new context is opened for this call alone and disposed when the block ends.
                using (MileLioEntities dbContext = this.CreateNewContext())
                {
                    // Every stock figure comes from a LEFT JOIN on a subquery grouped by product,
                    // so a product with no matching rows still appears and ISNULL turns the
                    // missing sum into 0. Deposit and transit stock count only deposits with
                    // Envio_Web = 1. Stock_Reservado sums lines of invoices with suspendida = 1,
                    // Stock_On_Order sums Cant_Pendiente of unfinished orders, and
                    // Stock_Total_Empresa sums deposit plus transit at GETDATE()+1.
                    // PARAM_ID_EMPRESA comes from this.Empresa.ID; when either is null the
                    // PRODUCTO_EMPRESA join compares with NULL, matches nothing, and the table
                    // comes back empty.
                    return dbContext.ExecuteQuery(
                        @"SELECT distinct
                                    Producto.Id_Producto,
                                    producto.Codigo_Interno Codigo_Interno,
                                    producto.Nombre Nombre, 
                                    Temporada.Nombre Temporada,
                                    Producto_empresa.Fecha_Inicio_Venta,
                                    ISNULL(CONVERT(decimal(14,0),r.Stock_Deposito),0)  as Stock_Depositos_Web,
                                    ISNULL(CONVERT(decimal(14,0),r.Stock_Transito),0)  as Stock_Transito_Depositos_Web,
                                    ISNULL(CONVERT(decimal(14,0),STOK_RESERVADO.Total_Reservado),0) as Stock_Reservado,
                                    ISNULL(CONVERT(decimal(14,0),STOCK_ON_ORDER.Total_On_Order),0) as Stock_On_Order,
                                    ISNULL(CONVERT(decimal(14,0),STOCK_EMPRESA.TOTAL_EMPRESA_CON_TRANSITO),0) as Stock_Total_Empresa,
                                    convert(varchar(100),isnull(Prod_CANT_IMG.IMAGENES,0)) Cant_Imagenes_Producto,
                                    CATEGORIAS_WEB.HABILITADO,
                                    CATEGORIAS_WEB.NOMBRE_PRODUCTO,
                                    CATEGORIAS_WEB.Prioridad_HOME,
                                    CATEGORIAS_WEB.Prioridad_CATEGORIA,
                                    CATEGORIAS_WEB.Stock_Seguridad,
                                    CATEGORIAS_WEB.WEB,
                                    CATEGORIAS_WEB.CodeECommerce,
                                    CATEGORIAS_WEB.VAL_CAT_1,  
                                    CATEGORIAS_WEB.VAL_CAT_2,  
                                    CATEGORIAS_WEB.VAL_CAT_3,  
                                    CATEGORIAS_WEB.VAL_CAT_4,  
                                    CATEGORIAS_WEB.VAL_CAT_5,  
                                    CATEGORIAS_WEB.VAL_CAT_6,  
                                    CATEGORIAS_WEB.VAL_CAT_7,  
                                    CATEGORIAS_WEB.VAL_CAT_8,  
                                    CATEGORIAS_WEB.VAL_CAT_9,  
                                    CATEGORIAS_WEB.VAL_CAT_10,
                                    PRODUCTO_ALL_CATEGORIAS.*

                                from
				                producto
                                INNER JOIN PRODUCTO_EMPRESA ON PRODUCTO_EMPRESA.ID_PRODUCTO= PRODUCTO.id_PRODUCTO and PRODUCTO_EMPRESA.Activo=1 and PRODUCTO_EMPRESA.id_empresa = @PARAM_ID_EMPRESA  --Se agrega Producto empresa para filtrar solo los Activos
                                left outer join Temporada on Temporada.ID_Temporada = Producto.ID_Temporada 
			                    inner join CATEGORIAS_WEB on CATEGORIAS_WEB.Id_Producto = producto.ID_Producto
                                LEFT OUTER JOIN PRODUCTO_ALL_CATEGORIAS ON PRODUCTO_ALL_CATEGORIAS.ID_PRODUCTO= producto.ID_Producto  
                                left outer join 
		                        (select ID_Producto,sum(Stock_deposito) as Stock_Deposito, SUM (stock_transito) Stock_Transito from [GET_STOCK_DEPOSITOS_A_FECHA](getdate(),null,null) stk
			                    inner join Deposito  on Deposito.ID_Deposito=stk.ID_DEPOSITO
				                inner join sku_empresa on sku_empresa.ID_SKU_EMPRESA = stk.id_sku_empresa
                                inner join sku  on sku.ID_SKU = sku_empresa.ID_SKU
			                    where deposito.ENvio_web = 1
                                and sku_empresa.id_Empresa=@PARAM_ID_EMPRESA
			                    group by id_producto
		                        ) r on producto.ID_producto=r.ID_Producto 
                                left outer join (
                                    select id_producto,sum(cantidad) Total_Reservado 
                                    from factura
                                    inner join factura_linea fl on fl.id_facura=id_documento
                                    inner join sku_empresa on sku_empresa.ID_SKU_EMPRESA = fl.id_sku_empresa
                                    inner join sku  on sku.ID_SKU = sku_empresa.ID_SKU
                                    where suspendida=1
                                    and sku_empresa.id_Empresa=@PARAM_ID_EMPRESA
                                    group by id_producto
                                ) STOK_RESERVADO on STOK_RESERVADO.id_producto=producto.ID_Producto
                                left outer join (
                                SELECT ID_Producto,sum(Cant_Pendiente) as Total_On_Order from ORDEN_SKU_CANTIDADES
                                inner join sku_empresa on sku_empresa.ID_SKU_EMPRESA = ORDEN_SKU_CANTIDADES.id_sku_empresa
                                inner join sku  on sku.ID_SKU = sku_empresa.ID_SKU
                                where orden_finalizada=0
                                and sku_empresa.id_Empresa=@PARAM_ID_EMPRESA
                                group by id_producto
                                ) STOCK_ON_ORDER on STOCK_ON_ORDER.id_producto=producto.ID_Producto
                                left outer join (
                                select ID_Producto,SUM(Stock_Deposito + Stock_Transito) as TOTAL_EMPRESA_CON_TRANSITO from [GET_STOCK_SKU_SUCURSALES_A_FECHA](GETDATE()+1) skuSucFecha
                                 inner join sku_empresa on sku_empresa.ID_SKU_EMPRESA = skuSucFecha.id_sku_empresa
                                inner join sku  on sku.ID_SKU = sku_empresa.ID_SKU
                                where sku_empresa.id_Empresa=@PARAM_ID_EMPRESA
                                group by ID_Producto 
                                ) STOCK_EMPRESA on STOCK_EMPRESA.ID_Producto=producto.ID_Producto                            
                                left outer join (SELECT ID_Producto,COUNT(*) IMAGENES FROM VW_IMAGENES_SKU
                                 group by VW_IMAGENES_SKU.ID_Producto) Prod_CANT_IMG on Prod_CANT_IMG .ID_Producto=producto.ID_Producto
			                     WHERE (@PARAM_CodigoProducto IS NULL OR producto.Codigo_Interno = @PARAM_CodigoProducto)
                                    AND PRODUCTO.Habilitado_Canales_Web=1
                                    AND (@PARAM_WEB IS NULL OR @PARAM_WEB=CATEGORIAS_WEB.WEB  )
                            
                        ",
                        new StoredProcedureParameter[]                           
                        {
                            new StoredProcedureParameter("PARAM_CodigoProducto", 
                                !string.IsNullOrWhiteSpace(CodigoProducto) ?
                                     CodigoProducto : (object)DBNull.Value, DbType.String, false, ParameterDirection.Input),
                            new StoredProcedureParameter("PARAM_WEB", 
                                     !string.IsNullOrWhiteSpace(Web) ?
                                     Web : (object)DBNull.Value, DbType.String, false, ParameterDirection.Input),
                             new StoredProcedureParameter("PARAM_ID_EMPRESA", 
                                this.Empresa?.ID != null ?
                                this.Empresa.ID : (object)DBNull.Value,
                                     DbType.Int64, false, ParameterDirection.Input),
                        }
                        );
                }
            }
            catch (Exception ex)
            {
                // Callers receive the exception that HandleException returns, not the one caught
                // here; every method below ends the same way.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the active SKUs with an internal barcode (COD_BARRA_ES_INTERNO = 1), not deleted
        /// for their company, that have a CATEGORIAS_WEB_SKU row. Each row carries the SKU's
        /// SKU_All_Categorias columns, web category values, image count and stock. Unlike the
        /// product query, the stock subqueries are grouped by ID_SKU_EMPRESA and not filtered by
        /// company. Instead idempresa limits the rows, and a null idempresa, like a blank codigoSKU
        /// or Web, is sent as NULL and removes that condition.
        /// </summary>
        public DataTable GetCategoriasSKUWeb(string codigoSKU, string Web, long? idempresa)
        {
            try
            {

                using (MileLioEntities dbContext = this.CreateNewContext())
                {
                    // When the SKU has a row in the pack-stock subquery, Cantidad_Pack replaces
                    // both Stock_Depositos_Web and Stock_Total_Empresa, and Tipo_SKU is 'PACK'.
                    // Otherwise the ordinary sums are used and Tipo_SKU is 'SKU'. For example,
                    // with Cantidad_Pack 12 and ordinary web stock 30, both columns show 12, while
                    // Stock_Transito_Depositos_Web still comes from the ordinary subquery.
                    // codigoSKU is matched against Codigo_Barras, which the result also exposes as
                    // CodigoSKU.
                    return dbContext.ExecuteQuery(
                        @"SELECT
                            ALL_SKU_INFO.ID_SKU
                            ,ALL_SKU_INFO.Nombre_Producto
                            ,ALL_SKU_INFO.Codigo_Barras as CodigoSKU
                            ,ALL_SKU_INFO.Codigo_Interno
                            ,ALL_SKU_INFO.TALLE_COD
                            ,SKU_All_Categorias.* 
                            ,ALL_SKU_INFO.CALIDAD_NOMBRE
                            ,TALLE_VAL1
                            ,(case when STOCK_PACKS.Cantidad_Pack is null then
                                ISNULL(CONVERT(decimal(14,0),r.Stock_Deposito),0)
                                else STOCK_PACKS.Cantidad_Pack end) as Stock_Depositos_Web
                            ,ISNULL(CONVERT(decimal(14,0),r.Stock_Transito),0)  as Stock_Transito_Depositos_Web
                            ,ISNULL(CONVERT(decimal(14,0),STOK_RESERVADO.Total_Reservado),0) as Stock_Reservado
                            ,ISNULL(CONVERT(decimal(14,0),STOCK_ON_ORDER.Total_On_Order),0) as Stock_On_Order
                            ,case when STOCK_PACKS.Cantidad_Pack is null then 'SKU' else 'PACK' end as Tipo_SKU
                            ,(case when STOCK_PACKS.Cantidad_Pack is null then
                                ISNULL(CONVERT(decimal(14,0),STOCK_EMPRESA.TOTAL_EMPRESA_CON_TRANSITO),0)
                                else STOCK_PACKS.Cantidad_Pack end)
                                 as Stock_Total_Empresa
                            ,ISNULL(convert(varchar(100),isnull(Prod_CANT_IMG.IMAGENES,0)),0) Cant_Imagenes_Variante
                            ,CATEGORIAS_WEB_SKU.NOMBRE_SKU
                            ,CATEGORIAS_WEB_SKU.HABILITADO
                            ,CATEGORIAS_WEB_SKU.Prioridad_SKU_1
                            ,CATEGORIAS_WEB_SKU.Prioridad_SKU_2
                            ,CATEGORIAS_WEB_SKU.Stock_Seguridad
                            ,CATEGORIAS_WEB_SKU.WEB
                            ,CATEGORIAS_WEB_SKU.CodeECommerce_Variante
                            ,CATEGORIAS_WEB_SKU.VAL_CAT_1  
                            ,CATEGORIAS_WEB_SKU.VAL_CAT_2  
                            ,CATEGORIAS_WEB_SKU.VAL_CAT_3  
                            ,CATEGORIAS_WEB_SKU.VAL_CAT_4  
                            ,CATEGORIAS_WEB_SKU.VAL_CAT_5  
                            ,CATEGORIAS_WEB_SKU.VAL_CAT_6  
                            ,CATEGORIAS_WEB_SKU.VAL_CAT_7  
                            ,CATEGORIAS_WEB_SKU.VAL_CAT_8  
                            ,CATEGORIAS_WEB_SKU.VAL_CAT_9  
                            ,CATEGORIAS_WEB_SKU.VAL_CAT_10
                            from
                            ALL_SKU_INFO 
                            left outer join SKU_All_Categorias on SKU_All_Categorias.ID_SKU=ALL_SKU_INFO.ID_SKU
			                inner join CATEGORIAS_WEB_SKU on CATEGORIAS_WEB_SKU.Id_SKU = ALL_SKU_INFO.ID_SKU
                            left outer join 
		                    (select ID_SKU_EMPRESA,sum(Stock_deposito) as Stock_Deposito, SUM (stock_transito) Stock_Transito from [GET_STOCK_DEPOSITOS_A_FECHA](getdate(),null,null) stk
			                inner join Deposito  on Deposito.ID_Deposito=stk.ID_DEPOSITO
			                where deposito.ENvio_web = 1
			                group by ID_SKU_EMPRESA
		                    ) r on ALL_SKU_INFO.ID_SKU_Empresa=r.ID_SKU_Empresa 
                            left outer join (
                                select id_sku_empresa,sum(cantidad) Total_Reservado 
                                from factura
                                inner join factura_linea fl on fl.id_facura=id_documento
                                where suspendida=1
                                group by id_sku_empresa
                            ) STOK_RESERVADO on STOK_RESERVADO.id_Sku_empresa=ALL_SKU_INFO.id_sku_empresa
                            left outer join (
                            SELECT ID_SKU_EMPRESA,sum(Cant_Pendiente) as Total_On_Order from ORDEN_SKU_CANTIDADES
                            where orden_finalizada=0
                            group by id_Sku_empresa
                            ) STOCK_ON_ORDER on STOCK_ON_ORDER.id_sku_Empresa=ALL_SKU_INFO.ID_SKU_Empresa
                            left outer join (
                            select ID_SKU_EMPRESA,SUM(Stock_Deposito + Stock_Transito) as TOTAL_EMPRESA_CON_TRANSITO from [GET_STOCK_SKU_SUCURSALES_A_FECHA](GETDATE()+1) 
                            group by ID_SKU_EMPRESA 
                            ) STOCK_EMPRESA on STOCK_EMPRESA.id_sku_Empresa=ALL_SKU_INFO.ID_SKU_Empresa
                            LEFT OUTER JOIN (
	                        select ID_SKU_EMPRESA,SUM(Stock_Deposito) Cantidad_Pack from GET_STOCK_PACKS_DEPOSITOS_A_FECHA(GETDATE(),null ,null)
	                        inner join Deposito on Deposito.ID_Deposito = GET_STOCK_PACKS_DEPOSITOS_A_FECHA.ID_DEPOSITO
	                        where Deposito.Envio_Web = 1
	                        group by ID_SKU_EMPRESA
                            ) STOCK_PACKS on STOCK_PACKS.ID_SKU_EMPRESA = ALL_SKU_INFO.id_sku_Empresa
                            left outer join (
                            SELECT ID_SKU,COUNT(*) IMAGENES FROM VW_IMAGENES_SKU 
                            group by ID_SKU) Prod_CANT_IMG on Prod_CANT_IMG .ID_SKU=ALL_SKU_INFO.ID_SKU
                            WHERE (@PARAM_CodigoSKU IS NULL OR ALL_SKU_INFO.Codigo_Barras = @PARAM_CodigoSKU)
                            AND (@PARAM_WEB IS NULL OR @PARAM_WEB=CATEGORIAS_WEB_SKU.WEB  )
                            AND (@PARAM_EMPRESA IS NULL OR @PARAM_EMPRESA=ALL_SKU_INFO.ID_EMPRESA)
                            and ALL_SKU_INFO.COD_BARRA_ES_INTERNO=1 and Borrado_SKU_EMPRESA=0
                            and ALL_SKU_INFO.Activo=1",
                        new StoredProcedureParameter[]                           
                        {
                            new StoredProcedureParameter("PARAM_CodigoSKU",
                                !string.IsNullOrWhiteSpace(codigoSKU) ?
                                     codigoSKU : (object)DBNull.Value, DbType.String, false, ParameterDirection.Input),
                            new StoredProcedureParameter("PARAM_WEB",
                                     !string.IsNullOrWhiteSpace(Web) ?
                                     Web : (object)DBNull.Value, DbType.String, false, ParameterDirection.Input),
                                     new StoredProcedureParameter("PARAM_EMPRESA",
                                     (!idempresa.HasValue) ?
                                     (object)DBNull.Value :
                                     idempresa, DbType.Int64, false, ParameterDirection.Input)
                        }
                        );
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }



        /// <summary>
        /// Lists each distinct WEB of CATEGORIAS_WEB as a string, in whatever order the database
        /// returns, since the query has no ORDER BY. A NULL WEB would appear as an empty string,
        /// because DBNull.ToString() returns one.
        /// </summary>
        public List<string> GetWebsFromCategoriasWeb()
        {
            try
            {
                using (MileLioEntities dbContext = CreateNewContext())
                {
                    // Select() with no filter returns every row of the DataTable. Each row's
                    // ItemArray is turned into strings and only the first value, the single
                    // selected column, is kept.
                    return dbContext.ExecuteQuery("select distinct WEB from CATEGORIAS_WEB").
                        Select().Select(dr => dr.ItemArray.Select(x => x.ToString()).ToArray().First()).ToList();
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the distinct values of column VAL_CAT_{catNumber} of CATEGORIAS_WEB as strings,
        /// sorted by that column. catNumber is written into the column name, so it has to match one
        /// of the VAL_CAT_1 to VAL_CAT_10 columns the queries above read. A NULL sorts first in SQL
        /// Server's ascending order and becomes an empty string. For example, NULL, 'Azul', 'Rojo'
        /// gives "", "Azul", "Rojo".
        /// </summary>
        public List<string> GetValoresCategoriaWeb(int catNumber)
        {
            try
            {
                using (MileLioEntities dbContext = CreateNewContext())
                {
                    return dbContext.ExecuteQuery($"select distinct VAL_CAT_{catNumber} from CATEGORIAS_WEB order by 1").
                        Select().Select(dr => dr.ItemArray.Select(x => x.ToString()).ToArray().First()).ToList();
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }


        /// <summary>
        /// Works like GetValoresCategoriaWeb but reads CATEGORIAS_WEB_SKU, the table whose VAL_CAT
        /// columns GetCategoriasSKUWeb returns for each SKU.
        /// </summary>
        public List<string> GetValoresCategoriaWebSKU(int catNumber)
        {
            try
            {
                using (MileLioEntities dbContext = CreateNewContext())
                {
                    return dbContext.ExecuteQuery($"select distinct VAL_CAT_{catNumber} from CATEGORIAS_WEB_SKU order by 1").
                        Select().Select(dr => dr.ItemArray.Select(x => x.ToString()).ToArray().First()).ToList();
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the attribute definitions of one web as (Atributo, Nombre, Tipo_Dato, Query)
        /// tuples in row order, across every TIPO_CATEGORIA. GetCategoriasWebProdSKU builds the
        /// same tuples for a single category type.
        /// </summary>
        public List<Tuple<string, string, string, string>> GetCategoriasWeb(string WEB)
        {
            try
            {
                List<Tuple<string, string, string, string>> catAmostrar = new List<Tuple<string, string, string, string>>();
                using (MileLioEntities dbContext = CreateNewContext())
                {
                    string sql = "SELECT Atributo,Nombre,Tipo_Dato, Query FROM CATEGORIAS_WEB_ATRIBUTOS WHERE WEB = @web";
                    DataTable dtRes = dbContext.ExecuteQuery(sql, new StoredProcedureParameter("web", WEB, DbType.String, false, ParameterDirection.Input));
                    foreach (DataRow datarow in dtRes.Rows)
                    {
                        // Atributo and Nombre are cast straight to string, so a NULL in either
                        // throws InvalidCastException, which reaches the catch. Tipo_Dato and
                        // Query may be NULL and become null in the tuple.
                        Tuple<string, string, string, string> cat = Tuple.Create(
                            (string)datarow[0], (string)datarow[1], datarow[2] == DBNull.Value ? null : (string)datarow[2],
                            datarow[3] == DBNull.Value ? null : (string)datarow[3]
                            );
                        catAmostrar.Add(cat);
                    }
                }
                return catAmostrar;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the attribute definitions of every web, with the WEB column included, as a raw
        /// DataTable rather than tuples. It selects category type 'SKU' when sku is true and
        /// 'PRODUCTO' otherwise.
        /// </summary>
        public DataTable GetCategoriasWeb(bool sku)
        {
            try
            {
                using (MileLioEntities dbContext = CreateNewContext())
                {
                    string sql = "SELECT WEB,Atributo,Nombre,Tipo_Dato, Query FROM CATEGORIAS_WEB_ATRIBUTOS WHERE TIPO_CATEGORIA = 'PRODUCTO'";
                    if (sku)
                    {
                        sql = "SELECT WEB,Atributo,Nombre,Tipo_Dato, Query FROM CATEGORIAS_WEB_ATRIBUTOS WHERE TIPO_CATEGORIA = 'SKU'";
                    }
                    DataTable dtRes = dbContext.ExecuteQuery(sql);
                    return dtRes;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the attribute tuples of one web for a single category type: 'SKU' by default, or
        /// 'PRODUCTO' when producto is true. The same NULL rules apply as in
        /// GetCategoriasWeb(string).
        /// </summary>
        public List<Tuple<string, string, string, string>> GetCategoriasWebProdSKU(string WEB, bool producto)
        {
            try
            {
                List<Tuple<string, string, string, string>> catAmostrar = new List<Tuple<string, string, string, string>>();
                using (MileLioEntities dbContext = CreateNewContext())
                {
                    string sql = "SELECT Atributo,Nombre,Tipo_Dato, Query FROM CATEGORIAS_WEB_ATRIBUTOS WHERE WEB = @web AND TIPO_CATEGORIA='SKU'";
                    if (producto)
                    {
                        sql = "SELECT Atributo,Nombre,Tipo_Dato, Query FROM CATEGORIAS_WEB_ATRIBUTOS WHERE WEB = @web AND TIPO_CATEGORIA='PRODUCTO'";
                    }
                    DataTable dtRes = dbContext.ExecuteQuery(sql, new StoredProcedureParameter("web", WEB, DbType.String, false, ParameterDirection.Input));
                    foreach (DataRow datarow in dtRes.Rows)
                    {
                        // Positions 0 to 3 follow the column order of the SELECT, so changing that
                        // list changes which value lands in each tuple item.
                        Tuple<string, string, string, string> cat = Tuple.Create(
                            (string)datarow[0], (string)datarow[1], datarow[2] == DBNull.Value ? null : (string)datarow[2],
                            datarow[3] == DBNull.Value ? null : (string)datarow[3]
                            );
                        catAmostrar.Add(cat);
                    }
                }
                return catAmostrar;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Creates or updates the CATEGORIAS_WEB row keyed by Id_Producto and web with the given
        /// flag, priorities, safety stock, e-commerce code and ten category values. It reports
        /// whether any row was affected. Unlike the readers, it takes a SqlConnection from the
        /// context and runs a SqlCommand itself, reading the affected-row count from
        /// ExecuteNonQuery.
        /// </summary>
        public bool SaveCategoriasProductosWeb(string Id_Producto, string web,bool HABILITADO, string NOMBRE_PRODUCTO, int Prioridad_HOME, int Prioridad_CATEGORIA, int Stock_Seguridad, string CodeECommerce,
            string cat1, string cat2, string cat3, string cat4, string cat5, string cat6, string cat7, string cat8, string cat9, string cat10)
        {
            try
            {
                using(MileLioEntities dbContext = CreateNewContext())
                {
                    // The using block disposes the connection when it ends, also when
                    // ExecuteNonQuery throws and control jumps to the catch.
                    using (SqlConnection con = dbContext.GetSqlConnection())
                    {
                        con.Open();
                        SqlCommand cmd = con.CreateCommand();
                        // The batch first inserts a row when none exists for this Id_Producto and
                        // web, then always runs the UPDATE on the same key. On a new row the
                        // update writes the just-inserted values again. On an existing row it
                        // overwrites every column, so a null argument clears the stored value. SET
                        // WEB = @web leaves the key as it is, because the WHERE already requires
                        // WEB = @web.
                        cmd.CommandText = @"IF NOT EXISTS(SELECT 1 FROM CATEGORIAS_WEB WHERE Id_Producto = @Id_Producto AND WEB = @web) INSERT INTO CATEGORIAS_WEB (Id_Producto,web,HABILITADO, NOMBRE_PRODUCTO, Prioridad_HOME, Prioridad_CATEGORIA, Stock_Seguridad,CodeECommerce,VAL_cat_1,VAL_cat_2,VAL_cat_3,VAL_cat_4,VAL_cat_5,VAL_cat_6,VAL_cat_7,VAL_cat_8,VAL_cat_9,VAL_cat_10) VALUES (@Id_Producto,@web,@HABILITADO, @NOMBRE_PRODUCTO, @Prioridad_HOME, @Prioridad_CATEGORIA, @Stock_Seguridad, @CodeECommerce, @cat1,@cat2,@cat3,@cat4,@cat5,@cat6,@cat7,@cat8,@cat9,@cat10)UPDATE CATEGORIAS_WEB SET WEB = @web, HABILITADO=@HABILITADO,NOMBRE_PRODUCTO=@NOMBRE_PRODUCTO,Prioridad_HOME=@Prioridad_HOME,Prioridad_CATEGORIA=@Prioridad_CATEGORIA,Stock_Seguridad=@Stock_Seguridad,CodeECommerce=@CodeECommerce,VAL_CAT_1=@cat1, VAL_CAT_2=@cat2, VAL_CAT_3=@cat3, VAL_CAT_4=@cat4, VAL_CAT_5=@cat5, VAL_CAT_6=@cat6, VAL_CAT_7=@cat7, VAL_CAT_8=@cat8,VAL_CAT_9=@cat9,VAL_CAT_10=@cat10 WHERE Id_Producto=@Id_Producto AND WEB = @web";
                        // Id_Producto is sent as a string parameter; AddWithValue infers the SQL
                        // type from each .NET value, for example bit for the bool HABILITADO and
                        // int for the priorities.
                        cmd.Parameters.AddWithValue("@Id_Producto", Id_Producto);
                        cmd.Parameters.AddWithValue("@web", web);
                        cmd.Parameters.AddWithValue("@HABILITADO", HABILITADO);
                        cmd.Parameters.AddWithValue("@NOMBRE_PRODUCTO", NOMBRE_PRODUCTO == null ? DBNull.Value : (object)NOMBRE_PRODUCTO);
                        cmd.Parameters.AddWithValue("@Prioridad_HOME", Prioridad_HOME);
                        cmd.Parameters.AddWithValue("@Prioridad_CATEGORIA", Prioridad_CATEGORIA);
                        cmd.Parameters.AddWithValue("@Stock_Seguridad", Stock_Seguridad);
                        cmd.Parameters.AddWithValue("@CodeECommerce", CodeECommerce == null ? DBNull.Value : (object)CodeECommerce);
                        // A null cat value is mapped to DBNull, like NOMBRE_PRODUCTO and
                        // CodeECommerce above, so every parameter is sent with a value.
                        cmd.Parameters.AddWithValue("@cat1", cat1 == null ? DBNull.Value : (object)cat1);
                        cmd.Parameters.AddWithValue("@cat2", cat2 == null ? DBNull.Value : (object)cat2);
                        cmd.Parameters.AddWithValue("@cat3", cat3 == null ? DBNull.Value : (object)cat3);
                        cmd.Parameters.AddWithValue("@cat4", cat4 == null ? DBNull.Value : (object)cat4);
                        cmd.Parameters.AddWithValue("@cat5", cat5 == null ? DBNull.Value : (object)cat5);
                        cmd.Parameters.AddWithValue("@cat6", cat6 == null ? DBNull.Value : (object)cat6);
                        cmd.Parameters.AddWithValue("@cat7", cat7 == null ? DBNull.Value : (object)cat7);
                        cmd.Parameters.AddWithValue("@cat8", cat8 == null ? DBNull.Value : (object)cat8);
                        cmd.Parameters.AddWithValue("@cat9", cat9 == null ? DBNull.Value : (object)cat9);
                        cmd.Parameters.AddWithValue("@cat10", cat10 == null ? DBNull.Value : (object)cat10);
                        // rows is the affected-row count that ExecuteNonQuery reports for the
                        // whole batch, so the method returns true when the insert or the update
                        // touched at least one row.
                        int rows = cmd.ExecuteNonQuery();
                        con.Close();
                        return rows > 0;
                    }
                }
                
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

    }
}
