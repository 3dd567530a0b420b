/*
 * Looks up company SKU rows (Sku_Empresa) together with their product, quality, size, management
 * unit, season and supplier data, and flattens them into SKUEmpresaSelectionData objects. Each
 * lookup builds the same prefetch chain and groups rows by a wide composite key, so one group
 * stands for one Sku_Empresa row and its elements supply the barcode columns. After the main
 * query, sizes are resolved from a dictionary of every Talle row, and supplier names come from a
 * second query keyed by the collected supplier IDs. The methods differ only in their filter: a
 * list of IDs, a barcode parsed from a voucher string, a raw barcode, a single ID, or an ID plus a
 * barcode for an existence check.
 */
using AsientosCommon;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using MileLio.Reports;
using MileLio.Entities;
using MileLio.Commons.Properties;
using MileLio.Entities.DataAccess;
using DevExpress.XtraReports.UI;
using Tuple = System.Tuple;
using MileLio.Entities.Helpers;
using Azure.Storage.Blobs;
using MileLio.Commons.Utils;
using MileLio.Commons.Environments;
using MileLio.Commons.Files;
using MileLio.Entities.Database;
using Microsoft.Extensions.Logging;
using OData;

namespace MileLio.Common.BL
{
public partial class ProductoCommonMgr : BLManager
{
    /// <summary>
    /// Returns one SKUEmpresaSelectionData per Sku_Empresa whose ID is in idList, each carrying all
    /// its barcodes. The result is a lazy sequence, so its query runs again every time the caller
    /// enumerates it. Duplicate IDs in idList give no duplicate results, because the filter is a
    /// Contains test.
    /// </summary>
    public IEnumerable< SKUEmpresaSelectionData> ObtenerSkusByListID(List<long> idList)
    {
        // Assigned once near the end of the method, from a deferred projection over q.
        IEnumerable<SKUEmpresaSelectionData> listSKUEmpresa;

        // The prefetch chain loads the related SKU, product, quality, management unit, rounding
        // formula and season rows, so the group key below can read their columns. The Contains
        // filter keeps only the requested IDs.
        var q =
                 from Prod in DataProvider.Sku_EmpresaDataMgr
                                .FilterPrefetchGastoLogistico()
                                .FilterPrefetchCodigoBarra()
                                .Where(p => idList.Contains(p.ID))
                             .ThenPrefetch(p => p.SKU, SKUFields.ID.Equal(p.IDSKU))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa, ProductoEmpresaFields.ID.Equal(p.SKU.IDProductoEmpresa))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa.Producto, ProductoFields.ID.Equal(p.SKU.ProductoEmpresa.IDProducto))
                             .ThenPrefetch(p => p.SKU.Calidad, CalidadFields.ID.Equal(p.SKU.IDCalidad))
                             .ThenPrefetch(p => p.UnidadGestion, UnidadGestionFields.ID.Equal(p.IDUnidadGestion))
                             .ThenPrefetch(p => p.FormulaAjusteRedondeo, FormulaAjusteRedondeoFields.ID.Equal(p.IDFormulaAjusteRedondeo))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa.Producto.Temporada)
                 group Prod by new
                 {
                     // Every column that is constant for one Sku_Empresa row goes into the key, so
                     // rows that differ only in barcode collapse into one group. A column added to
                     // the output must also be added here, or it cannot be read from Prod.Key.
                     ID_SKU_Empresa = Prod.ID,
                     Prod.SKU.ID_Producto_Empresa,
                     Prod.SKU.ProductoEmpresa.ID_Producto,
                     Prod.ID_SKU,
                     Prod.SKU.ID_Calidad,
                     Codigo_Interno = Prod.SKU.ProductoEmpresa.Producto.Codigo,
                     Nombre_Producto = Prod.SKU.ProductoEmpresa.Producto.Nombre,
                     Prod.SKU.ProductoEmpresa.Producto.Descripcion,
                     Calidad_Nombre = Prod.SKU.Calidad.CodCalidad.Nombre,
                     CALIDAD_COD = Prod.SKU.Calidad.CodCalidad.COD,
                     Prod.SKU.ID_Talle,
                     Prod.ID_Unidad_Gestion,
                     Unidad_Gestion_Nombre = Prod.UnidadGestion.Nombre,
                     Prod.Impuesto_Tasa,
                     Prod.ID_Imagen_Principal,
                     Prod.TAG_ON,
                     Prod.Estado,
                     Prod.Es_Saldo,
                     Prod.Saldo_Nivel_Producto,
                     Prod.A_Liquidar,
                     Prod.Importado,
                     Prod.Fecha_Inicio_Venta,
                     TEMPORADA_NOMBRE = Prod.SKU.ProductoEmpresa.Producto.Temporada.Nombre,
                     ID_Temporada = Prod.SKU.ProductoEmpresa.Producto.Temporada.ID,
                     Prod.GastoLogistico.ID_PROVEEDOR
                 } into Prod
                 select Prod;
        // Loads every size (ID and Valor only) into a dictionary keyed by ID, so each result can
        // find its size without a query of its own. Every SKU's ID_Talle must exist in this table,
        // or the indexer in the projection throws KeyNotFoundException.
        var allTalles = DataProvider.TalleDataMgr.GetFields(TalleFields.ID, TalleFields.Valor).Select(t => t.ToEntityData()).ToDictionary(t => t.ID);
        // Enumerating q here runs the grouped query once to collect supplier IDs; a null appears
        // for each group that has no supplier.
        var idsProveedores = (
                                    from Prod in q
                                    select Prod.Key.ID_PROVEEDOR
                                ).ToList();
        // One query fetches all referenced suppliers and keeps only ID and name, keyed by ID, for
        // the name lookup in the projection.
        var proveedores = DataProvider.ProveedorDataMgr.GetEntityCollection(ProveedorFields.ID.In(idsProveedores))
            .ToDictionary(p => p.ID, p => new { p.ID, p.Nombre });

        // q.AsEnumerable() keeps the projection deferred, so allTalles and proveedores are
        // captured and the database query runs again when the caller enumerates the result.
        listSKUEmpresa = from Prod in q.AsEnumerable()
                         select new SKUEmpresaSelectionData
                         {
                             // Most fields are copied straight from the group key. TemporadaNombre
                             // falls back to EntitiesFields.Producto_Basico when the product has
                             // no season. Proveedor is null when there is no supplier ID or the
                             // lookup yields nothing. CodigosBarra turns each element of the group
                             // into a (code, is-internal flag, barcode ID) tuple.
                             ID = Prod.Key.ID_SKU_Empresa,
                             IDSKU = Prod.Key.ID_SKU,
                             IDCalidad = Prod.Key.ID_Calidad,
                             IDUnidadGestion = Prod.Key.ID_Unidad_Gestion,
                             UnidadGestionNombre = Prod.Key.Unidad_Gestion_Nombre,
                             IDProducto = Prod.Key.ID_Producto,
                             IDProductoEmpresa = Prod.Key.ID_Producto_Empresa,
                             Producto = Prod.Key.Nombre_Producto,
                             Descripcion = Prod.Key.Descripcion,
                             ProductoCodigo = Prod.Key.Codigo_Interno,
                             CalidadCod = Prod.Key.CALIDAD_COD,
                             Calidad = Prod.Key.Calidad_Nombre,
                             Talle = allTalles[Prod.Key.ID_Talle],
                             IDTalle = Prod.Key.ID_Talle,
                             TemporadaNombre = Prod.Key.TEMPORADA_NOMBRE ?? EntitiesFields.Producto_Basico,
                             IDTemporada = Prod.Key.ID_Temporada, 
                             EsSaldo = Prod.Key.Es_Saldo,
                             SaldoANivelProducto = Prod.Key.Saldo_Nivel_Producto,
                             ProductoEmpresaALiquedar = Prod.Key.A_Liquidar,
                             ImpuestoTasa = Prod.Key.Impuesto_Tasa,
                             IDImagen = Prod.Key.ID_Imagen_Principal,
                             TagOn = Prod.Key.TAG_ON,
                             EstadoSKU = (EstadoSKU)Prod.Key.Estado,
                             Importado = Prod.Key.Importado,
                             FechaInicioVenta = Prod.Key.Fecha_Inicio_Venta,
                             IDProveedor = Prod.Key.ID_PROVEEDOR,
                             Proveedor = Prod.Key.ID_PROVEEDOR != null ? proveedores.GetValue(Prod.Key.ID_PROVEEDOR.Value )?.Nombre : null,
                             CodigosBarra = Prod.Select(p => new Tuple<string, bool, long>(p.Codigo_Barras, p.COD_BARRA_ES_INTERNO, p.ID_Codigo_Barra))
                         };

        // The returned sequence has not been enumerated yet, so any database or lookup error shows
        // up when the caller iterates it, not here.
        return listSKUEmpresa;
    }

    /// <summary>
    /// Busca artículos de la tabla SKU_Empresa de la sucursal
    /// </summary>
    public virtual SKUEmpresaSelectionData ObtenerCodigoByReComprobante(string CBreComprobante)
    {
        // The barcode is first extracted from the voucher string by ParserRules. Only that
        // extracted value takes part in the comparison below.
        string stringCodigoBarra = ParserRules.ObtenerCodigoBarrasDeString(CBreComprobante);
        // Where(p => true) places no restriction on the base set. Rows are kept only when one of
        // their barcodes exactly equals the extracted code, so the search covers every Sku_Empresa
        // row.
        var q = from SECBR in DataProvider.Sku_EmpresaDataMgr
                                        .FilterPrefetchGastoLogistico()
                                        .FilterPrefetchCodigoBarra()
                                        .Where(p => true)
                             .ThenPrefetch(p => p.SKU, SKUFields.ID.Equal(p.IDSKU))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa, ProductoEmpresaFields.ID.Equal(p.SKU.IDProductoEmpresa))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa.Producto, ProductoFields.ID.Equal(p.SKU.ProductoEmpresa.IDProducto))
                             .ThenPrefetch(p => p.SKU.Calidad, CalidadFields.ID.Equal(p.SKU.IDCalidad))
                             .ThenPrefetch(p => p.SKU.Talle, TalleFields.ID.Equal(p.SKU.ID_Talle))
                             .ThenPrefetch(p => p.SKU.Calidad.CodCalidad, CodCalidadFields.ID.Equal(p.SKU.Calidad.IDCodCalidad))
                             .ThenPrefetch(p => p.UnidadGestion, UnidadGestionFields.ID.Equal(p.IDUnidadGestion))
                             .ThenPrefetch(p => p.FormulaAjusteRedondeo, FormulaAjusteRedondeoFields.ID.Equal(p.IDFormulaAjusteRedondeo))
                            .ThenPrefetch(p => p.SKU.ProductoEmpresa.Producto.Temporada)
                    where SECBR.SKU_EmpresaCodigoBarras.Any(p => p.Codigo_Barras == stringCodigoBarra)
                    group SECBR by new
                    {
                        // This is the same composite key as in ObtenerSkusByListID, so the fields
                        // read below match that method's output.
                        ID_SKU_Empresa = SECBR.ID,
                        SECBR.SKU.ID_Producto_Empresa,
                        SECBR.SKU.ProductoEmpresa.ID_Producto,
                        SECBR.ID_SKU,
                        SECBR.SKU.ID_Calidad,
                        Codigo_Interno = SECBR.SKU.ProductoEmpresa.Producto.Codigo,
                        Nombre_Producto = SECBR.SKU.ProductoEmpresa.Producto.Nombre,
                        SECBR.SKU.ProductoEmpresa.Producto.Descripcion,
                        Calidad_Nombre = SECBR.SKU.Calidad.CodCalidad.Nombre,
                        CALIDAD_COD = SECBR.SKU.Calidad.CodCalidad.COD,
                        SECBR.SKU.ID_Talle,
                        SECBR.ID_Unidad_Gestion,
                        Unidad_Gestion_Nombre = SECBR.UnidadGestion.Nombre,
                        SECBR.Impuesto_Tasa,
                        SECBR.ID_Imagen_Principal,
                        SECBR.TAG_ON,
                        SECBR.Estado,
                        SECBR.Es_Saldo,
                        SECBR.Saldo_Nivel_Producto,
                        SECBR.A_Liquidar,
                        SECBR.Importado,
                        SECBR.Fecha_Inicio_Venta,
                        TEMPORADA_NOMBRE = SECBR.SKU.ProductoEmpresa.Producto.Temporada.Nombre,
                        ID_Temporada = SECBR.SKU.ProductoEmpresa.Producto.Temporada.ID,
                        SECBR.GastoLogistico.ID_PROVEEDOR
                    } into SECBR
                    select SECBR;

        // Stays null when no row matches the barcode, and callers receive that null.
        SKUEmpresaSelectionData rsultDTO = null;
        // Count() runs the grouped query once just to test for a match, and First() below runs it
        // again to read the row.
        if (q.Count() > 0)
        {
            // Every size is loaded only when there is a match, since it is needed just to resolve
            // the one result's Talle. A missing ID_Talle makes the indexer throw.
            var allTalles = DataProvider.TalleDataMgr.GetFields(TalleFields.ID, TalleFields.Valor).Select(t => t.ToEntityData()).ToDictionary(t => t.ID);
            // If the barcode belongs to more than one Sku_Empresa row, only the first group is
            // used. With no ordering in the query, which row that is depends on the database.
            var Prod = q.First();

            // This one-element list may hold null when the row has no supplier. The In filter then
            // has no ID to match.
            var aProveedores = new List<long?> { Prod.Key.ID_PROVEEDOR };
            // Keyed by supplier ID, so the Proveedor assignment below can look up the name.
            var proveedores = DataProvider.ProveedorDataMgr.GetEntityCollection(ProveedorFields.ID.In(aProveedores))
                .ToDictionary(p => p.ID, p => new { p.ID, p.Nombre });

            // The same mapping as the list methods, except CodigosBarra is not set, so this single
            // result carries no barcode tuples.
            rsultDTO = new SKUEmpresaSelectionData
            {
                ID = Prod.Key.ID_SKU_Empresa,
                IDSKU = Prod.Key.ID_SKU,
                IDCalidad = Prod.Key.ID_Calidad,
                IDUnidadGestion = Prod.Key.ID_Unidad_Gestion,
                UnidadGestionNombre = Prod.Key.Unidad_Gestion_Nombre,
                IDProducto = Prod.Key.ID_Producto,
                IDProductoEmpresa = Prod.Key.ID_Producto_Empresa,
                Producto = Prod.Key.Nombre_Producto,
                Descripcion = Prod.Key.Descripcion,
                ProductoCodigo = Prod.Key.Codigo_Interno,
                CalidadCod = Prod.Key.CALIDAD_COD,
                Calidad = Prod.Key.Calidad_Nombre,
                IDTalle = Prod.Key.ID_Talle,
                Talle = allTalles[Prod.Key.ID_Talle],
                TemporadaNombre = Prod.Key.TEMPORADA_NOMBRE ?? EntitiesFields.Producto_Basico,
                IDTemporada = Prod.Key.ID_Temporada,
                EsSaldo = Prod.Key.Es_Saldo,
                SaldoANivelProducto = Prod.Key.Saldo_Nivel_Producto,
                ProductoEmpresaALiquedar = Prod.Key.A_Liquidar,
                ImpuestoTasa = Prod.Key.Impuesto_Tasa,
                IDImagen = Prod.Key.ID_Imagen_Principal,
                TagOn = Prod.Key.TAG_ON,
                EstadoSKU = (EstadoSKU)Prod.Key.Estado,
                Importado = Prod.Key.Importado,
                FechaInicioVenta = Prod.Key.Fecha_Inicio_Venta,
                IDProveedor = Prod.Key.ID_PROVEEDOR,
                Proveedor = Prod.Key.ID_PROVEEDOR != null ? proveedores.GetValue(Prod.Key.ID_PROVEEDOR.Value)?.Nombre : null,
            };
        }
        // Returns null when nothing matched; otherwise the single mapped result.
        return rsultDTO;
    }

    /// <summary>
    /// Busca artículos de la tabla SKU_Empresa de la sucursal
    /// </summary>
    /// <param name="textoBusqueda">Cadena de texto con la que realiza la busqueda de los datos del articulo</param>
    public virtual SKUEmpresaSelectionData ObtenerProductoByCB(string textoBusqueda)
    {
        // Same query as ObtenerCodigoByReComprobante, but textoBusqueda is compared to the stored
        // barcodes exactly as given, with no parsing step. Surrounding spaces or prefixes
        // therefore cause a miss.
        var q = from SECBR in DataProvider.Sku_EmpresaDataMgr
                                        .FilterPrefetchGastoLogistico()
                                        .FilterPrefetchCodigoBarra()
                                        .Where(p => true)
                             .ThenPrefetch(p => p.SKU, SKUFields.ID.Equal(p.IDSKU))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa, ProductoEmpresaFields.ID.Equal(p.SKU.IDProductoEmpresa))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa.Producto, ProductoFields.ID.Equal(p.SKU.ProductoEmpresa.IDProducto))
                             .ThenPrefetch(p => p.SKU.Calidad, CalidadFields.ID.Equal(p.SKU.IDCalidad))
                             .ThenPrefetch(p => p.SKU.Calidad.CodCalidad, CodCalidadFields.ID.Equal(p.SKU.Calidad.IDCodCalidad))
                             .ThenPrefetch(p => p.SKU.Talle, TalleFields.ID.Equal(p.SKU.ID_Talle))
                             .ThenPrefetch(p => p.UnidadGestion, UnidadGestionFields.ID.Equal(p.IDUnidadGestion))
                             .ThenPrefetch(p => p.FormulaAjusteRedondeo, FormulaAjusteRedondeoFields.ID.Equal(p.IDFormulaAjusteRedondeo))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa.Producto.Temporada)
                    where SECBR.SKU_EmpresaCodigoBarras.Any(p => p.Codigo_Barras == textoBusqueda)
                    group SECBR by new
                    {
                        // The key matches the other lookups, so each group is one Sku_Empresa row.
                        ID_SKU_Empresa = SECBR.ID,
                        SECBR.SKU.ID_Producto_Empresa,
                        SECBR.SKU.ProductoEmpresa.ID_Producto,
                        SECBR.ID_SKU,
                        SECBR.SKU.ID_Calidad,
                        Codigo_Interno = SECBR.SKU.ProductoEmpresa.Producto.Codigo,
                        Nombre_Producto = SECBR.SKU.ProductoEmpresa.Producto.Nombre,
                        SECBR.SKU.ProductoEmpresa.Producto.Descripcion,
                        Calidad_Nombre = SECBR.SKU.Calidad.CodCalidad.Nombre,
                        CALIDAD_COD = SECBR.SKU.Calidad.CodCalidad.COD,
                        SECBR.SKU.ID_Talle,
                        SECBR.ID_Unidad_Gestion,
                        Unidad_Gestion_Nombre = SECBR.UnidadGestion.Nombre,
                        SECBR.Impuesto_Tasa,
                        SECBR.ID_Imagen_Principal,
                        SECBR.TAG_ON,
                        SECBR.Estado,
                        SECBR.Es_Saldo,
                        SECBR.Saldo_Nivel_Producto,
                        SECBR.A_Liquidar,
                        SECBR.Importado,
                        SECBR.Fecha_Inicio_Venta,
                        TEMPORADA_NOMBRE = SECBR.SKU.ProductoEmpresa.Producto.Temporada.Nombre,
                        ID_Temporada = SECBR.SKU.ProductoEmpresa.Producto.Temporada.ID,
                        SECBR.GastoLogistico.ID_PROVEEDOR
                    } into SECBR
                    select SECBR;

        // Null is the "not found" result for an unmatched barcode.
        SKUEmpresaSelectionData rsultDTO = null;
        // Count() and First() each run the grouped query, so the database is hit twice on a match.
        if (q.Count() > 0)
        {
            // A full size table is loaded for a single result; the same missing-size rule applies
            // as in the other methods.
            var allTalles = DataProvider.TalleDataMgr.GetFields(TalleFields.ID, TalleFields.Valor).Select(t => t.ToEntityData()).ToDictionary(t => t.ID);
            // When several Sku_Empresa rows share the barcode, only the first group returned is
            // mapped, and the rest are ignored.
            var Prod = q.First();
            // Holds the single supplier ID, possibly null, for the name lookup below.
            var aProveedores = new List<long?> { Prod.Key.ID_PROVEEDOR };
            var proveedores = DataProvider.ProveedorDataMgr.GetEntityCollection(ProveedorFields.ID.In(aProveedores))
                .ToDictionary(p => p.ID, p => new { p.ID, p.Nombre });

            // CodigosBarra is left unset here as well, so callers of this overload get product
            // data but no barcode list.
            rsultDTO = new SKUEmpresaSelectionData
            {
                ID = Prod.Key.ID_SKU_Empresa,
                IDSKU = Prod.Key.ID_SKU,
                IDCalidad = Prod.Key.ID_Calidad,
                IDUnidadGestion = Prod.Key.ID_Unidad_Gestion,
                UnidadGestionNombre = Prod.Key.Unidad_Gestion_Nombre,
                IDProducto = Prod.Key.ID_Producto,
                IDProductoEmpresa = Prod.Key.ID_Producto_Empresa,
                Producto = Prod.Key.Nombre_Producto,
                Descripcion = Prod.Key.Descripcion,
                ProductoCodigo = Prod.Key.Codigo_Interno,
                CalidadCod = Prod.Key.CALIDAD_COD,
                Calidad = Prod.Key.Calidad_Nombre,
                Talle = allTalles[Prod.Key.ID_Talle],
                IDTalle = Prod.Key.ID_Talle,
                TemporadaNombre = Prod.Key.TEMPORADA_NOMBRE ?? EntitiesFields.Producto_Basico,
                IDTemporada = Prod.Key.ID_Temporada, 
                EsSaldo = Prod.Key.Es_Saldo,
                SaldoANivelProducto = Prod.Key.Saldo_Nivel_Producto,
                ProductoEmpresaALiquedar = Prod.Key.A_Liquidar,
                ImpuestoTasa = Prod.Key.Impuesto_Tasa,
                IDImagen = Prod.Key.ID_Imagen_Principal,
                TagOn = Prod.Key.TAG_ON,
                EstadoSKU = (EstadoSKU)Prod.Key.Estado,
                Importado = Prod.Key.Importado,
                FechaInicioVenta = Prod.Key.Fecha_Inicio_Venta,
                IDProveedor = Prod.Key.ID_PROVEEDOR,
                Proveedor = Prod.Key.ID_PROVEEDOR != null ? proveedores.GetValue(Prod.Key.ID_PROVEEDOR.Value)?.Nombre : null,
            };
        }
        // Either the first matching SKU or null.
        return rsultDTO;
    }

    /// <summary>
    /// Busca artículos de la tabla SKU_Empresa de la sucursal
    /// </summary>
    public virtual IEnumerable<SKUEmpresaSelectionData> ObtenerProductoByCB(EntityID<SKUEmpresa> idSkuEmpresa)
    {
        // Filters by the single Sku_Empresa ID and keeps every barcode row of that ID, so the
        // single group carries all its barcodes. The method returns a sequence even though at most
        // one group can match one ID.
        var q = DataProvider.Sku_EmpresaDataMgr.FilterPrefetchCodigoBarra()
                        .Where(p => p.ID == idSkuEmpresa.ID)
                            .ThenPrefetch(p => p.SKU, SKUFields.ID.Equal(p.IDSKU))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa, ProductoEmpresaFields.ID.Equal(p.SKU.IDProductoEmpresa))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa.Producto, ProductoFields.ID.Equal(p.SKU.ProductoEmpresa.IDProducto))
                             .ThenPrefetch(p => p.SKU.Calidad, CalidadFields.ID.Equal(p.SKU.IDCalidad))
                             .ThenPrefetch(p => p.SKU.Calidad.CodCalidad, CodCalidadFields.ID.Equal(p.SKU.Calidad.IDCodCalidad))
                             .ThenPrefetch(p => p.SKU.Talle, TalleFields.ID.Equal(p.SKU.ID_Talle))
                             .ThenPrefetch(p => p.UnidadGestion, UnidadGestionFields.ID.Equal(p.IDUnidadGestion))
                             .ThenPrefetch(p => p.FormulaAjusteRedondeo, FormulaAjusteRedondeoFields.ID.Equal(p.IDFormulaAjusteRedondeo))
                            .ThenPrefetch(p => p.SKU.ProductoEmpresa.Producto.Temporada)
                    .GroupBy(p => new
                    {
                        ID_SKU_Empresa = p.ID,
                        p.SKU.ID_Producto_Empresa,
                        p.SKU.ProductoEmpresa.ID_Producto,
                        p.ID_SKU,
                        p.SKU.ID_Calidad,
                        Codigo_Interno = p.SKU.ProductoEmpresa.Producto.Codigo,
                        Nombre_Producto = p.SKU.ProductoEmpresa.Producto.Nombre,
                        p.SKU.ProductoEmpresa.Producto.Descripcion,
                        Calidad_Nombre = p.SKU.Calidad.CodCalidad.Nombre,
                        CALIDAD_COD = p.SKU.Calidad.CodCalidad.COD,
                        p.SKU.ID_Talle,
                        p.ID_Unidad_Gestion,
                        Unidad_Gestion_Nombre = p.UnidadGestion.Nombre,
                        p.Impuesto_Tasa,
                        p.ID_Imagen_Principal,
                        p.TAG_ON,
                        p.Estado,
                        p.Es_Saldo,
                        p.Saldo_Nivel_Producto,
                        p.A_Liquidar,
                        p.Importado,
                        p.Fecha_Inicio_Venta,
                        TEMPORADA_NOMBRE = p.SKU.ProductoEmpresa.Producto.Temporada.Nombre,
                        ID_Temporada = p.SKU.ProductoEmpresa.Producto.Temporada.ID,
                        p.GastoLogistico.ID_PROVEEDOR
                    });

        // lista is only a deferred view of q. Each enumeration of it, including the later one by
        // the caller, runs the query again.
        var lista = q.AsEnumerable();
        // Stays null, not an empty sequence, when the ID has no row, so callers must check for
        // null before enumerating.
        IEnumerable<SKUEmpresaSelectionData> listSKUEmpresa = null;

        // Count() runs the grouped query once to decide whether to build any result.
        if (q.Count() > 0)
        {
            // A size ID that is not in this dictionary makes the projection throw when it is
            // enumerated.
            var allTalles = DataProvider.TalleDataMgr.GetFields(TalleFields.ID, TalleFields.Valor).Select(t => t.ToEntityData()).ToDictionary(t => t.ID);
            // Runs the query again through lista. The where clause repeats the ID filter already
            // applied in the query, so this collects the supplier ID of that one row.
            var idsProveedores = (
                                    from Prod in lista
                                    where idSkuEmpresa.ID == Prod.Key.ID_SKU_Empresa
                                    select Prod.Key.ID_PROVEEDOR
                                ).ToList();
            // Builds the supplier ID-to-name map used by the Proveedor assignment.
            var proveedores = DataProvider.ProveedorDataMgr.GetEntityCollection(ProveedorFields.ID.In(idsProveedores))
                .ToDictionary(p => p.ID, p => new { p.ID, p.Nombre });

            // This projection is deferred, so nothing is materialised here. The dictionaries are
            // captured, and the database query runs once more when the caller iterates.
            listSKUEmpresa = from Prod in lista
                             select new SKUEmpresaSelectionData
                             {
                                 // Mapping identical to ObtenerSkusByListID, including the
                                 // CodigosBarra tuples of (code, is-internal flag, barcode ID)
                                 // built from the group's elements.
                                 ID = Prod.Key.ID_SKU_Empresa,
                                 IDSKU = Prod.Key.ID_SKU,
                                 IDCalidad = Prod.Key.ID_Calidad,
                                 IDUnidadGestion = Prod.Key.ID_Unidad_Gestion,
                                 UnidadGestionNombre = Prod.Key.Unidad_Gestion_Nombre,
                                 IDProducto = Prod.Key.ID_Producto,
                                 IDProductoEmpresa = Prod.Key.ID_Producto_Empresa,
                                 Producto = Prod.Key.Nombre_Producto,
                                 Descripcion = Prod.Key.Descripcion,
                                 ProductoCodigo = Prod.Key.Codigo_Interno,
                                 CalidadCod = Prod.Key.CALIDAD_COD,
                                 Calidad = Prod.Key.Calidad_Nombre,
                                 IDTalle = Prod.Key.ID_Talle,
                                 Talle = allTalles[Prod.Key.ID_Talle],
                                 TemporadaNombre = Prod.Key.TEMPORADA_NOMBRE ?? EntitiesFields.Producto_Basico,
                                 IDTemporada = Prod.Key.ID_Temporada,
                                 EsSaldo = Prod.Key.Es_Saldo,
                                 SaldoANivelProducto = Prod.Key.Saldo_Nivel_Producto,
                                 ProductoEmpresaALiquedar = Prod.Key.A_Liquidar,
                                 ImpuestoTasa = Prod.Key.Impuesto_Tasa,
                                 IDImagen = Prod.Key.ID_Imagen_Principal,
                                 TagOn = Prod.Key.TAG_ON,
                                 EstadoSKU = (EstadoSKU)Prod.Key.Estado,
                                 Importado = Prod.Key.Importado,
                                 FechaInicioVenta = Prod.Key.Fecha_Inicio_Venta,
                                 IDProveedor = Prod.Key.ID_PROVEEDOR,
                                 Proveedor = Prod.Key.ID_PROVEEDOR != null ? proveedores.GetValue(Prod.Key.ID_PROVEEDOR.Value)?.Nombre : null,
                                 CodigosBarra = Prod.Select(p => new Tuple<string, bool, long>(p.Codigo_Barras, p.COD_BARRA_ES_INTERNO, p.ID_Codigo_Barra))
                             };
        }

        // Either null or a lazy sequence of at most one element.
        return listSKUEmpresa;
    }

    /// <summary>
    /// Busca artículos de la tabla SKU_Empresa de una sucursal especificada por parámetro
    /// </summary>
    /// <param name="textoBusqueda">Cadena de texto con la que realiza la busqueda de los datos del articulo</param>
    public bool ObtenerExistenciaProductoByCBenSucursal(string textoBusqueda, eq<long, long> skuemp)
    {
        // Stays false unless the query below finds a group.
        bool existProducto = false;

        // Narrows to the Sku_Empresa whose ID equals skuemp.T1 and then requires one of its
        // barcodes to equal textoBusqueda exactly. It answers whether that barcode belongs to that
        // specific row.
        var q = from SECBR in DataProvider.Sku_EmpresaDataMgr
                                        .FilterPrefetchGastoLogistico()
                                        .FilterPrefetchCodigoBarra()
                                        .Where(p => p.ID == skuemp.T1)
                             .ThenPrefetch(p => p.SKU, SKUFields.ID.Equal(p.IDSKU))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa, ProductoEmpresaFields.ID.Equal(p.SKU.IDProductoEmpresa))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa.Producto, ProductoFields.ID.Equal(p.SKU.ProductoEmpresa.IDProducto))
                             .ThenPrefetch(p => p.SKU.Calidad, CalidadFields.ID.Equal(p.SKU.IDCalidad))
                             .ThenPrefetch(p => p.SKU.Calidad.CodCalidad, CodCalidadFields.ID.Equal(p.SKU.Calidad.IDCodCalidad))
                             .ThenPrefetch(p => p.SKU.Talle, TalleFields.ID.Equal(p.SKU.ID_Talle))
                             .ThenPrefetch(p => p.UnidadGestion, UnidadGestionFields.ID.Equal(p.IDUnidadGestion))
                             .ThenPrefetch(p => p.FormulaAjusteRedondeo, FormulaAjusteRedondeoFields.ID.Equal(p.IDFormulaAjusteRedondeo))
                             .ThenPrefetch(p => p.SKU.ProductoEmpresa.Producto.Temporada)
                    where SECBR.SKU_EmpresaCodigoBarras.Any(p => p.Codigo_Barras == textoBusqueda)
                    group SECBR by new
                    {
                        // The full grouping and prefetch chain is kept even though only the count
                        // of groups is used below.
                        ID_SKU_Empresa = SECBR.ID,
                        SECBR.SKU.ID_Producto_Empresa,
                        SECBR.SKU.ProductoEmpresa.ID_Producto,
                        SECBR.ID_SKU,
                        SECBR.SKU.ID_Calidad,
                        Codigo_Interno = SECBR.SKU.ProductoEmpresa.Producto.Codigo,
                        Nombre_Producto = SECBR.SKU.ProductoEmpresa.Producto.Nombre,
                        SECBR.SKU.ProductoEmpresa.Producto.Descripcion,
                        Calidad_Nombre = SECBR.SKU.Calidad.CodCalidad.Nombre,
                        CALIDAD_COD = SECBR.SKU.Calidad.CodCalidad.COD,
                        SECBR.SKU.ID_Talle,
                        SECBR.ID_Unidad_Gestion,
                        Unidad_Gestion_Nombre = SECBR.UnidadGestion.Nombre,
                        SECBR.Impuesto_Tasa,
                        SECBR.ID_Imagen_Principal,
                        SECBR.TAG_ON,
                        SECBR.Estado,
                        SECBR.Es_Saldo,
                        SECBR.Saldo_Nivel_Producto,
                        SECBR.A_Liquidar,
                        SECBR.Importado,
                        SECBR.Fecha_Inicio_Venta,
                        TEMPORADA_NOMBRE = SECBR.SKU.ProductoEmpresa.Producto.Temporada.Nombre,
                        ID_Temporada = SECBR.SKU.ProductoEmpresa.Producto.Temporada.ID,
                        SECBR.GastoLogistico.ID_PROVEEDOR
                    } into SECBR
                    select SECBR;

        // True when at least one group exists, that is, when the row with ID skuemp.T1 has the
        // barcode. Otherwise it stays false.
        if (q.Count() > 0)
            existProducto = true;
 
        // Returns false for an unknown ID as well as for a known ID without the barcode; the two
        // cases cannot be told apart.
        return existProducto;
    }
}
}
