/*
 * Supplies Entity Framework with ready-made Entity SQL query views that build each store-side
 * entity set of the IPoint model from a conceptual entity set. Each private method returns one
 * pair whose key names a store entity set in IPointModelStoreContainer and whose value is the
 * Entity SQL text for it. Every query reads a single conceptual set with no filter or join,
 * renames each property to its store column in an inner SELECT, and passes the renamed columns to
 * the store type's constructor. The methods share no state and can be called in any order.
 */
namespace Edm_EntityMappingGeneratedViews
{ 
    using System.Data.Mapping;
    using System.Collections.Generic;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for SKU_Componente as a straight one-to-one projection of
        /// SKUComponenteSet, so each conceptual entity yields exactly one store row and nothing is
        /// filtered out.
        /// </summary>
        private KeyValuePair<string,string> GetView131()
        {
            // The key has to stay the full store set name, because views are looked up by extent
            // name. Arguments to an Entity SQL type constructor are positional, so the T1 list
            // must follow the store type's property order. The inner aliases only pair each
            // conceptual property with its column, for example IDCompuesto becomes ID_Compuesto.
            // The _from0 column is always True and is never passed to the constructor, so it adds
            // no condition.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.SKU_Componente", 
                @"
    SELECT VALUE -- Constructing SKU_Componente
        [IPointModel.Store.SKU_Componente](T1.[SKU_Componente.ID_SKU_Empresa_Componente], T1.[SKU_Componente.ID_Compuesto], T1.[SKU_Componente.ID_Componente], T1.[SKU_Componente.Cantidad], T1.[SKU_Componente.Usr_Creacion], T1.[SKU_Componente.Fecha_Creacion], T1.[SKU_Componente.Usr_Modificacion], T1.[SKU_Componente.Fecha_Modificacion], T1.[SKU_Componente.Row_Version], T1.[SKU_Componente.Dato1], T1.[SKU_Componente.Dato2], T1.[SKU_Componente.Dato3], T1.[SKU_Componente.Dato4], T1.[SKU_Componente.Dato5], T1.[SKU_Componente.Dato6])
    FROM (
        SELECT 
            T.IDSKUEmpresaComponente AS [SKU_Componente.ID_SKU_Empresa_Componente], 
            T.IDCompuesto AS [SKU_Componente.ID_Compuesto], 
            T.IDComponente AS [SKU_Componente.ID_Componente], 
            T.Cantidad AS [SKU_Componente.Cantidad], 
            T.UsrCreacion AS [SKU_Componente.Usr_Creacion], 
            T.FechaCreacion AS [SKU_Componente.Fecha_Creacion], 
            T.UsrModificacion AS [SKU_Componente.Usr_Modificacion], 
            T.FechaModificacion AS [SKU_Componente.Fecha_Modificacion], 
            T.RowVersion AS [SKU_Componente.Row_Version], 
            T.Dato1 AS [SKU_Componente.Dato1], 
            T.Dato2 AS [SKU_Componente.Dato2], 
            T.Dato3 AS [SKU_Componente.Dato3], 
            T.Dato4 AS [SKU_Componente.Dato4], 
            T.Dato5 AS [SKU_Componente.Dato5], 
            T.Dato6 AS [SKU_Componente.Dato6], 
            True AS _from0
        FROM IPointEntities.SKUComponenteSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the SKU_Empresa view, the widest in this class with 27 columns in both the inner
        /// SELECT and the constructor call. Adding a column means editing both lists in the same
        /// position.
        /// </summary>
        private KeyValuePair<string,string> GetView132()
        {
            // Several names here do not follow the simple underscore pattern. tEstado feeds
            // Estado, IDUnidadVentas feeds ID_Unidad_Venta, IDCosto feeds ID_Costo_SKU, and
            // UltimaFechaPasajeASaldo feeds ULTIMA_FECHA_PASAJE_SALDO. Renaming any of these
            // conceptual properties must be mirrored in its alias, or the view no longer matches
            // the model.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.SKU_Empresa", 
                @"
    SELECT VALUE -- Constructing SKU_Empresa
        [IPointModel.Store.SKU_Empresa](T1.[SKU_Empresa.ID_SKU_Empresa], T1.[SKU_Empresa.ID_SKU], T1.[SKU_Empresa.Es_Saldo], T1.[SKU_Empresa.ULTIMA_FECHA_PASAJE_SALDO], T1.[SKU_Empresa.Estado], T1.[SKU_Empresa.ID_Producto_Empresa], T1.[SKU_Empresa.ID_Empresa], T1.[SKU_Empresa.ID_Unidad_Stock], T1.[SKU_Empresa.ID_Unidad_Venta], T1.[SKU_Empresa.ID_Costo_SKU], T1.[SKU_Empresa.ID_Calidad], T1.[SKU_Empresa.ID_Lote], T1.[SKU_Empresa.ACTIVE_FOR_REPLICATION], T1.[SKU_Empresa.Usr_Creacion], T1.[SKU_Empresa.Fecha_Creacion], T1.[SKU_Empresa.Usr_Modificacion], T1.[SKU_Empresa.Fecha_Modificacion], T1.[SKU_Empresa.Row_Version], T1.[SKU_Empresa.Dato1], T1.[SKU_Empresa.Dato2], T1.[SKU_Empresa.Dato3], T1.[SKU_Empresa.Dato4], T1.[SKU_Empresa.Dato5], T1.[SKU_Empresa.Dato6], T1.[SKU_Empresa.Borrado], T1.[SKU_Empresa.MOTIVO_CAMBIO_ESTADO], T1.[SKU_Empresa.Packs_Mayorista])
    FROM (
        SELECT 
            T.IDSKUEmpresa AS [SKU_Empresa.ID_SKU_Empresa], 
            T.IDSKU AS [SKU_Empresa.ID_SKU], 
            T.EsSaldo AS [SKU_Empresa.Es_Saldo], 
            T.UltimaFechaPasajeASaldo AS [SKU_Empresa.ULTIMA_FECHA_PASAJE_SALDO], 
            T.tEstado AS [SKU_Empresa.Estado], 
            T.IDProductoEmpresa AS [SKU_Empresa.ID_Producto_Empresa], 
            T.IDEmpresa AS [SKU_Empresa.ID_Empresa], 
            T.IDUnidadStock AS [SKU_Empresa.ID_Unidad_Stock], 
            T.IDUnidadVentas AS [SKU_Empresa.ID_Unidad_Venta], 
            T.IDCosto AS [SKU_Empresa.ID_Costo_SKU], 
            T.IDCalidad AS [SKU_Empresa.ID_Calidad], 
            T.IDLote AS [SKU_Empresa.ID_Lote], 
            T.ActiveForReplication AS [SKU_Empresa.ACTIVE_FOR_REPLICATION], 
            T.UsrCreacion AS [SKU_Empresa.Usr_Creacion], 
            T.FechaCreacion AS [SKU_Empresa.Fecha_Creacion], 
            T.UsrModificacion AS [SKU_Empresa.Usr_Modificacion], 
            T.FechaModificacion AS [SKU_Empresa.Fecha_Modificacion], 
            T.RowVersion AS [SKU_Empresa.Row_Version], 
            T.Dato1 AS [SKU_Empresa.Dato1], 
            T.Dato2 AS [SKU_Empresa.Dato2], 
            T.Dato3 AS [SKU_Empresa.Dato3], 
            T.Dato4 AS [SKU_Empresa.Dato4], 
            T.Dato5 AS [SKU_Empresa.Dato5], 
            T.Dato6 AS [SKU_Empresa.Dato6], 
            T.Borrado AS [SKU_Empresa.Borrado], 
            T.MotivoCambioEstado AS [SKU_Empresa.MOTIVO_CAMBIO_ESTADO], 
            T.PacksMayorista AS [SKU_Empresa.Packs_Mayorista], 
            True AS _from0
        FROM IPointEntities.SKUEmpresaSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the SKU_Empresa_Falla view. Unlike its neighbours, its column list starts with
        /// Cantidad instead of an identifier of its own, followed by the ID_Falla_Mercaderia and
        /// ID_SKU_Empresa references.
        /// </summary>
        private KeyValuePair<string,string> GetView133()
        {
            // The constructor arguments keep that same order, Cantidad first. Reordering them to
            // put the IDs first would send each value into the wrong store property, or make the
            // view fail to compile against the store type.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.SKU_Empresa_Falla", 
                @"
    SELECT VALUE -- Constructing SKU_Empresa_Falla
        [IPointModel.Store.SKU_Empresa_Falla](T1.[SKU_Empresa_Falla.Cantidad], T1.[SKU_Empresa_Falla.ID_Falla_Mercaderia], T1.[SKU_Empresa_Falla.ID_SKU_Empresa], T1.[SKU_Empresa_Falla.Usr_Creacion], T1.[SKU_Empresa_Falla.Fecha_Creacion], T1.[SKU_Empresa_Falla.Usr_Modificacion], T1.[SKU_Empresa_Falla.Fecha_Modificacion], T1.[SKU_Empresa_Falla.Row_Version], T1.[SKU_Empresa_Falla.Dato1], T1.[SKU_Empresa_Falla.Dato2], T1.[SKU_Empresa_Falla.Dato3], T1.[SKU_Empresa_Falla.Dato4], T1.[SKU_Empresa_Falla.Dato5], T1.[SKU_Empresa_Falla.Dato6])
    FROM (
        SELECT 
            T.Cantidad AS [SKU_Empresa_Falla.Cantidad], 
            T.IDFallaMercaderia AS [SKU_Empresa_Falla.ID_Falla_Mercaderia], 
            T.IDSKUEmpresa AS [SKU_Empresa_Falla.ID_SKU_Empresa], 
            T.UsrCreacion AS [SKU_Empresa_Falla.Usr_Creacion], 
            T.FechaCreacion AS [SKU_Empresa_Falla.Fecha_Creacion], 
            T.UsrModificacion AS [SKU_Empresa_Falla.Usr_Modificacion], 
            T.FechaModificacion AS [SKU_Empresa_Falla.Fecha_Modificacion], 
            T.RowVersion AS [SKU_Empresa_Falla.Row_Version], 
            T.Dato1 AS [SKU_Empresa_Falla.Dato1], 
            T.Dato2 AS [SKU_Empresa_Falla.Dato2], 
            T.Dato3 AS [SKU_Empresa_Falla.Dato3], 
            T.Dato4 AS [SKU_Empresa_Falla.Dato4], 
            T.Dato5 AS [SKU_Empresa_Falla.Dato5], 
            T.Dato6 AS [SKU_Empresa_Falla.Dato6], 
            True AS _from0
        FROM IPointEntities.SKUEmpresaFallaSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the SKU_Empresa_Ubicacion view, which copies every SKUEmpresaUbicacionSet entity
        /// into one store row.
        /// </summary>
        private KeyValuePair<string,string> GetView134()
        {
            // One property changes its name more than cosmetically: IDUbicacion on the conceptual
            // side becomes ID_Deposito_Ubicacion in the store. A search by the store column name
            // will not find the conceptual property directly. The remaining columns follow the
            // usual pattern of an ID, a quantity, the owning SKU_Empresa key, audit fields,
            // RowVersion and Dato1 to Dato6.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.SKU_Empresa_Ubicacion", 
                @"
    SELECT VALUE -- Constructing SKU_Empresa_Ubicacion
        [IPointModel.Store.SKU_Empresa_Ubicacion](T1.[SKU_Empresa_Ubicacion.ID_SKU_Empresa_Ubicacion], T1.[SKU_Empresa_Ubicacion.ID_Deposito_Ubicacion], T1.[SKU_Empresa_Ubicacion.Cantidad], T1.[SKU_Empresa_Ubicacion.ID_SKU_Empresa], T1.[SKU_Empresa_Ubicacion.Usr_Creacion], T1.[SKU_Empresa_Ubicacion.Fecha_Creacion], T1.[SKU_Empresa_Ubicacion.Usr_Modificacion], T1.[SKU_Empresa_Ubicacion.Fecha_Modificacion], T1.[SKU_Empresa_Ubicacion.Row_Version], T1.[SKU_Empresa_Ubicacion.Dato1], T1.[SKU_Empresa_Ubicacion.Dato2], T1.[SKU_Empresa_Ubicacion.Dato3], T1.[SKU_Empresa_Ubicacion.Dato4], T1.[SKU_Empresa_Ubicacion.Dato5], T1.[SKU_Empresa_Ubicacion.Dato6])
    FROM (
        SELECT 
            T.IDSKUEmpresaUbicacion AS [SKU_Empresa_Ubicacion.ID_SKU_Empresa_Ubicacion], 
            T.IDUbicacion AS [SKU_Empresa_Ubicacion.ID_Deposito_Ubicacion], 
            T.Cantidad AS [SKU_Empresa_Ubicacion.Cantidad], 
            T.IDSKUEmpresa AS [SKU_Empresa_Ubicacion.ID_SKU_Empresa], 
            T.UsrCreacion AS [SKU_Empresa_Ubicacion.Usr_Creacion], 
            T.FechaCreacion AS [SKU_Empresa_Ubicacion.Fecha_Creacion], 
            T.UsrModificacion AS [SKU_Empresa_Ubicacion.Usr_Modificacion], 
            T.FechaModificacion AS [SKU_Empresa_Ubicacion.Fecha_Modificacion], 
            T.RowVersion AS [SKU_Empresa_Ubicacion.Row_Version], 
            T.Dato1 AS [SKU_Empresa_Ubicacion.Dato1], 
            T.Dato2 AS [SKU_Empresa_Ubicacion.Dato2], 
            T.Dato3 AS [SKU_Empresa_Ubicacion.Dato3], 
            T.Dato4 AS [SKU_Empresa_Ubicacion.Dato4], 
            T.Dato5 AS [SKU_Empresa_Ubicacion.Dato5], 
            T.Dato6 AS [SKU_Empresa_Ubicacion.Dato6], 
            True AS _from0
        FROM IPointEntities.SKUEmpresaUbicacionSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the SKU_Suc_Lugar_Exhib view from SKUSucLugarExhibSet. The conceptual and store
        /// names are both abbreviated, but in different ways.
        /// </summary>
        private KeyValuePair<string,string> GetView135()
        {
            // IDSKUSucLugExhi maps to ID_SKU_Suc_Lug_Exhi, while FechaDesde and FechaHasta pass
            // through unchanged apart from the underscore. The row is tied to a SKU_Sucursal row
            // through ID_SKU_Sucursal rather than to SKU_Empresa.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.SKU_Suc_Lugar_Exhib", 
                @"
    SELECT VALUE -- Constructing SKU_Suc_Lugar_Exhib
        [IPointModel.Store.SKU_Suc_Lugar_Exhib](T1.[SKU_Suc_Lugar_Exhib.ID_SKU_Suc_Lug_Exhi], T1.[SKU_Suc_Lugar_Exhib.Fecha_Desde], T1.[SKU_Suc_Lugar_Exhib.Fecha_Hasta], T1.[SKU_Suc_Lugar_Exhib.ID_Lugar_Exhibicion], T1.[SKU_Suc_Lugar_Exhib.ID_SKU_Sucursal], T1.[SKU_Suc_Lugar_Exhib.Usr_Creacion], T1.[SKU_Suc_Lugar_Exhib.Fecha_Creacion], T1.[SKU_Suc_Lugar_Exhib.Usr_Modificacion], T1.[SKU_Suc_Lugar_Exhib.Fecha_Modificacion], T1.[SKU_Suc_Lugar_Exhib.Row_Version], T1.[SKU_Suc_Lugar_Exhib.Dato1], T1.[SKU_Suc_Lugar_Exhib.Dato2], T1.[SKU_Suc_Lugar_Exhib.Dato3], T1.[SKU_Suc_Lugar_Exhib.Dato4], T1.[SKU_Suc_Lugar_Exhib.Dato5], T1.[SKU_Suc_Lugar_Exhib.Dato6])
    FROM (
        SELECT 
            T.IDSKUSucLugExhi AS [SKU_Suc_Lugar_Exhib.ID_SKU_Suc_Lug_Exhi], 
            T.FechaDesde AS [SKU_Suc_Lugar_Exhib.Fecha_Desde], 
            T.FechaHasta AS [SKU_Suc_Lugar_Exhib.Fecha_Hasta], 
            T.IDLugarExhibicion AS [SKU_Suc_Lugar_Exhib.ID_Lugar_Exhibicion], 
            T.IDSKUSucursal AS [SKU_Suc_Lugar_Exhib.ID_SKU_Sucursal], 
            T.UsrCreacion AS [SKU_Suc_Lugar_Exhib.Usr_Creacion], 
            T.FechaCreacion AS [SKU_Suc_Lugar_Exhib.Fecha_Creacion], 
            T.UsrModificacion AS [SKU_Suc_Lugar_Exhib.Usr_Modificacion], 
            T.FechaModificacion AS [SKU_Suc_Lugar_Exhib.Fecha_Modificacion], 
            T.RowVersion AS [SKU_Suc_Lugar_Exhib.Row_Version], 
            T.Dato1 AS [SKU_Suc_Lugar_Exhib.Dato1], 
            T.Dato2 AS [SKU_Suc_Lugar_Exhib.Dato2], 
            T.Dato3 AS [SKU_Suc_Lugar_Exhib.Dato3], 
            T.Dato4 AS [SKU_Suc_Lugar_Exhib.Dato4], 
            T.Dato5 AS [SKU_Suc_Lugar_Exhib.Dato5], 
            T.Dato6 AS [SKU_Suc_Lugar_Exhib.Dato6], 
            True AS _from0
        FROM IPointEntities.SKUSucLugarExhibSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the SKU_Sucursal view, which carries 23 columns: 11 business fields, five audit
        /// fields, six Dato columns and Borrado.
        /// </summary>
        private KeyValuePair<string,string> GetView136()
        {
            // Borrado comes last in both lists, after Dato6, matching the store type's property
            // order. The ordering fields CantidadPedir, PuntoPedido, StockMaximo and StockMinimo,
            // together with the Cuota pair, are copied verbatim with no computation. Any
            // defaulting or validation therefore has to happen before the entity is saved.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.SKU_Sucursal", 
                @"
    SELECT VALUE -- Constructing SKU_Sucursal
        [IPointModel.Store.SKU_Sucursal](T1.[SKU_Sucursal.ID_SKU_Sucursal], T1.[SKU_Sucursal.Cantidad_Pedir], T1.[SKU_Sucursal.Cuota_Pedir_Unidades], T1.[SKU_Sucursal.Cuota_Pedir_Monto], T1.[SKU_Sucursal.Nota_Cliente], T1.[SKU_Sucursal.Nota_Vendedor], T1.[SKU_Sucursal.Punto_Pedido], T1.[SKU_Sucursal.Stock_Maximo], T1.[SKU_Sucursal.Stock_Minimo], T1.[SKU_Sucursal.ID_SKU_Empresa], T1.[SKU_Sucursal.ID_Sucursal], T1.[SKU_Sucursal.Usr_Creacion], T1.[SKU_Sucursal.Fecha_Creacion], T1.[SKU_Sucursal.Usr_Modificacion], T1.[SKU_Sucursal.Fecha_Modificacion], T1.[SKU_Sucursal.Row_Version], T1.[SKU_Sucursal.Dato1], T1.[SKU_Sucursal.Dato2], T1.[SKU_Sucursal.Dato3], T1.[SKU_Sucursal.Dato4], T1.[SKU_Sucursal.Dato5], T1.[SKU_Sucursal.Dato6], T1.[SKU_Sucursal.Borrado])
    FROM (
        SELECT 
            T.IDSKUSucursal AS [SKU_Sucursal.ID_SKU_Sucursal], 
            T.CantidadPedir AS [SKU_Sucursal.Cantidad_Pedir], 
            T.CuotaPedirUnidades AS [SKU_Sucursal.Cuota_Pedir_Unidades], 
            T.CuotaPedirMonto AS [SKU_Sucursal.Cuota_Pedir_Monto], 
            T.NotaCliente AS [SKU_Sucursal.Nota_Cliente], 
            T.NotaVendedor AS [SKU_Sucursal.Nota_Vendedor], 
            T.PuntoPedido AS [SKU_Sucursal.Punto_Pedido], 
            T.StockMaximo AS [SKU_Sucursal.Stock_Maximo], 
            T.StockMinimo AS [SKU_Sucursal.Stock_Minimo], 
            T.IDSKUEmpresa AS [SKU_Sucursal.ID_SKU_Empresa], 
            T.IDSucursal AS [SKU_Sucursal.ID_Sucursal], 
            T.UsrCreacion AS [SKU_Sucursal.Usr_Creacion], 
            T.FechaCreacion AS [SKU_Sucursal.Fecha_Creacion], 
            T.UsrModificacion AS [SKU_Sucursal.Usr_Modificacion], 
            T.FechaModificacion AS [SKU_Sucursal.Fecha_Modificacion], 
            T.RowVersion AS [SKU_Sucursal.Row_Version], 
            T.Dato1 AS [SKU_Sucursal.Dato1], 
            T.Dato2 AS [SKU_Sucursal.Dato2], 
            T.Dato3 AS [SKU_Sucursal.Dato3], 
            T.Dato4 AS [SKU_Sucursal.Dato4], 
            T.Dato5 AS [SKU_Sucursal.Dato5], 
            T.Dato6 AS [SKU_Sucursal.Dato6], 
            T.Borrado AS [SKU_Sucursal.Borrado], 
            True AS _from0
        FROM IPointEntities.SKUSucursalSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the Stock_Cierre view, one store row per StockCierreSet entity, keyed by
        /// ID_Stock_Cierre and tied to a deposit through ID_Deposito.
        /// </summary>
        private KeyValuePair<string,string> GetView137()
        {
            // Comentarios and FechaCierre are passed straight through. Because the view has no
            // filter, every closing entity in the conceptual set produces a store row.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Stock_Cierre", 
                @"
    SELECT VALUE -- Constructing Stock_Cierre
        [IPointModel.Store.Stock_Cierre](T1.[Stock_Cierre.ID_Stock_Cierre], T1.[Stock_Cierre.Fecha_Cierre], T1.[Stock_Cierre.ID_Deposito], T1.[Stock_Cierre.Comentarios], T1.[Stock_Cierre.Usr_Creacion], T1.[Stock_Cierre.Fecha_Creacion], T1.[Stock_Cierre.Usr_Modificacion], T1.[Stock_Cierre.Fecha_Modificacion], T1.[Stock_Cierre.Row_Version], T1.[Stock_Cierre.Dato1], T1.[Stock_Cierre.Dato2], T1.[Stock_Cierre.Dato3], T1.[Stock_Cierre.Dato4], T1.[Stock_Cierre.Dato5], T1.[Stock_Cierre.Dato6])
    FROM (
        SELECT 
            T.IDStockCierre AS [Stock_Cierre.ID_Stock_Cierre], 
            T.FechaCierre AS [Stock_Cierre.Fecha_Cierre], 
            T.IDDeposito AS [Stock_Cierre.ID_Deposito], 
            T.Comentarios AS [Stock_Cierre.Comentarios], 
            T.UsrCreacion AS [Stock_Cierre.Usr_Creacion], 
            T.FechaCreacion AS [Stock_Cierre.Fecha_Creacion], 
            T.UsrModificacion AS [Stock_Cierre.Usr_Modificacion], 
            T.FechaModificacion AS [Stock_Cierre.Fecha_Modificacion], 
            T.RowVersion AS [Stock_Cierre.Row_Version], 
            T.Dato1 AS [Stock_Cierre.Dato1], 
            T.Dato2 AS [Stock_Cierre.Dato2], 
            T.Dato3 AS [Stock_Cierre.Dato3], 
            T.Dato4 AS [Stock_Cierre.Dato4], 
            T.Dato5 AS [Stock_Cierre.Dato5], 
            T.Dato6 AS [Stock_Cierre.Dato6], 
            True AS _from0
        FROM IPointEntities.StockCierreSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the Stock_Cierre_SKU view. It repeats FechaCierre at the line level alongside the
        /// ID_Stock_Cierre reference, so both values are stored per row.
        /// </summary>
        private KeyValuePair<string,string> GetView138()
        {
            // The row's own identifier, ID_Stock_Cierre_SKU, is the last constructor argument,
            // after Dato6, rather than the first. This mirrors the store type's property order,
            // which must be respected because the arguments are positional. Moving
            // IDStockCierreSKU up in the inner SELECT alone changes nothing, since T1 columns are
            // referenced by alias.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Stock_Cierre_SKU", 
                @"
    SELECT VALUE -- Constructing Stock_Cierre_SKU
        [IPointModel.Store.Stock_Cierre_SKU](T1.[Stock_Cierre_SKU.ID_SKU_Empresa], T1.[Stock_Cierre_SKU.Fecha_Cierre], T1.[Stock_Cierre_SKU.Cantidad], T1.[Stock_Cierre_SKU.ID_Stock_Cierre], T1.[Stock_Cierre_SKU.Usr_Creacion], T1.[Stock_Cierre_SKU.Fecha_Creacion], T1.[Stock_Cierre_SKU.Usr_Modificacion], T1.[Stock_Cierre_SKU.Fecha_Modificacion], T1.[Stock_Cierre_SKU.Row_Version], T1.[Stock_Cierre_SKU.Dato1], T1.[Stock_Cierre_SKU.Dato2], T1.[Stock_Cierre_SKU.Dato3], T1.[Stock_Cierre_SKU.Dato4], T1.[Stock_Cierre_SKU.Dato5], T1.[Stock_Cierre_SKU.Dato6], T1.[Stock_Cierre_SKU.ID_Stock_Cierre_SKU])
    FROM (
        SELECT 
            T.IDSKUEmpresa AS [Stock_Cierre_SKU.ID_SKU_Empresa], 
            T.FechaCierre AS [Stock_Cierre_SKU.Fecha_Cierre], 
            T.Cantidad AS [Stock_Cierre_SKU.Cantidad], 
            T.IDStockCierre AS [Stock_Cierre_SKU.ID_Stock_Cierre], 
            T.UsrCreacion AS [Stock_Cierre_SKU.Usr_Creacion], 
            T.FechaCreacion AS [Stock_Cierre_SKU.Fecha_Creacion], 
            T.UsrModificacion AS [Stock_Cierre_SKU.Usr_Modificacion], 
            T.FechaModificacion AS [Stock_Cierre_SKU.Fecha_Modificacion], 
            T.RowVersion AS [Stock_Cierre_SKU.Row_Version], 
            T.Dato1 AS [Stock_Cierre_SKU.Dato1], 
            T.Dato2 AS [Stock_Cierre_SKU.Dato2], 
            T.Dato3 AS [Stock_Cierre_SKU.Dato3], 
            T.Dato4 AS [Stock_Cierre_SKU.Dato4], 
            T.Dato5 AS [Stock_Cierre_SKU.Dato5], 
            T.Dato6 AS [Stock_Cierre_SKU.Dato6], 
            T.IDStockCierreSKU AS [Stock_Cierre_SKU.ID_Stock_Cierre_SKU], 
            True AS _from0
        FROM IPointEntities.StockCierreSKUSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the Suc_Costo_Fijo view from SucursalCostoFijoSet. The conceptual set name is not
        /// derived from the store name, so the pairing is defined only by this key and FROM clause.
        /// </summary>
        private KeyValuePair<string,string> GetView139()
        {
            // Nombre and Valor are copied unchanged, and the row is attached to branch data
            // through IDSucursalDatos, which feeds ID_Sucursal_Datos. As with every view here, the
            // inner aliases and the constructor list must be kept in step whenever the store table
            // gains or loses a column.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Suc_Costo_Fijo", 
                @"
    SELECT VALUE -- Constructing Suc_Costo_Fijo
        [IPointModel.Store.Suc_Costo_Fijo](T1.[Suc_Costo_Fijo.ID_Costo_Fijo], T1.[Suc_Costo_Fijo.Nombre], T1.[Suc_Costo_Fijo.Valor], T1.[Suc_Costo_Fijo.ID_Sucursal_Datos], T1.[Suc_Costo_Fijo.Usr_Creacion], T1.[Suc_Costo_Fijo.Fecha_Creacion], T1.[Suc_Costo_Fijo.Usr_Modificacion], T1.[Suc_Costo_Fijo.Fecha_Modificacion], T1.[Suc_Costo_Fijo.Row_Version], T1.[Suc_Costo_Fijo.Dato1], T1.[Suc_Costo_Fijo.Dato2], T1.[Suc_Costo_Fijo.Dato3], T1.[Suc_Costo_Fijo.Dato4], T1.[Suc_Costo_Fijo.Dato5], T1.[Suc_Costo_Fijo.Dato6])
    FROM (
        SELECT 
            T.IDCostoFijo AS [Suc_Costo_Fijo.ID_Costo_Fijo], 
            T.Nombre AS [Suc_Costo_Fijo.Nombre], 
            T.Valor AS [Suc_Costo_Fijo.Valor], 
            T.IDSucursalDatos AS [Suc_Costo_Fijo.ID_Sucursal_Datos], 
            T.UsrCreacion AS [Suc_Costo_Fijo.Usr_Creacion], 
            T.FechaCreacion AS [Suc_Costo_Fijo.Fecha_Creacion], 
            T.UsrModificacion AS [Suc_Costo_Fijo.Usr_Modificacion], 
            T.FechaModificacion AS [Suc_Costo_Fijo.Fecha_Modificacion], 
            T.RowVersion AS [Suc_Costo_Fijo.Row_Version], 
            T.Dato1 AS [Suc_Costo_Fijo.Dato1], 
            T.Dato2 AS [Suc_Costo_Fijo.Dato2], 
            T.Dato3 AS [Suc_Costo_Fijo.Dato3], 
            T.Dato4 AS [Suc_Costo_Fijo.Dato4], 
            T.Dato5 AS [Suc_Costo_Fijo.Dato5], 
            T.Dato6 AS [Suc_Costo_Fijo.Dato6], 
            True AS _from0
        FROM IPointEntities.SucursalCostoFijoSet AS T
    ) AS T1");
        }
    }
}
