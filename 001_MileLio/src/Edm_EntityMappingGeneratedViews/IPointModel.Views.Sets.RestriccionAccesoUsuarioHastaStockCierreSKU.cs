/*
 * Supplies Entity SQL query views for one group of entity sets, inside a partial class derived
 * from the Entity Framework's EntityViewContainer. Each private method returns a pair. The key is
 * the entity set's name in the IPointEntities container. The value is a query that reads a single
 * table of IPointModelStoreContainer, with no join or filter, and builds one IPointModel entity
 * for each row. Every query has the same two layers: an inner SELECT renames each store column to
 * an alias of the form Entity_Property, and an outer SELECT VALUE passes those aliases by position
 * to the entity type's constructor. The methods share no state and can be called in any order;
 * three of them assemble the text through a StringBuilder, and the rest return it as one string
 * constant.
 */
namespace Edm_EntityMappingGeneratedViews {
    /// <summary>
    /// The type contains view generation code for entity sets.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer {
        
        /// <summary>
        /// Gets view 372 for EntitySet RestriccionAccesoUsuarioSet for type IPointEntities.RestriccionAccesoUsuario
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView372() {
            // The initial capacity is only a sizing hint for the buffer. If the query text is
            // edited to be longer, StringBuilder grows on its own and the result is the same, so
            // this number does not have to match the literal's length exactly.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2069);
            // Entity SQL's type constructor takes its arguments by position. The seventeen T1
            // columns must therefore follow the order in which the RestriccionAccesoUsuario type
            // declares its properties, or values would land in the wrong properties or fail type
            // checking. The inner SELECT is the one place where store and model names differ. For
            // example, the table column Dia becomes RestriccionAccesoUsuario_tDia, and
            // Hora_Entrada becomes RestriccionAccesoUsuario_HoraEntrada. So if a table column is
            // renamed, only its left-hand side here needs to change.
            builder.Append("\r\n    SELECT VALUE -- Constructing RestriccionAccesoUsuarioSet\r\n        [IPointM" +
                    "odel.RestriccionAccesoUsuario](T1.RestriccionAccesoUsuario_IDRestriccionAccesoUs" +
                    "uario, T1.RestriccionAccesoUsuario_tDia, T1.RestriccionAccesoUsuario_Habilitado," +
                    " T1.RestriccionAccesoUsuario_HoraEntrada, T1.RestriccionAccesoUsuario_HoraSalida" +
                    ", T1.RestriccionAccesoUsuario_IDUsuario, T1.RestriccionAccesoUsuario_UsrCreacion" +
                    ", T1.RestriccionAccesoUsuario_FechaCreacion, T1.RestriccionAccesoUsuario_UsrModi" +
                    "ficacion, T1.RestriccionAccesoUsuario_FechaModificacion, T1.RestriccionAccesoUsu" +
                    "ario_Dato1, T1.RestriccionAccesoUsuario_Dato2, T1.RestriccionAccesoUsuario_Dato3" +
                    ", T1.RestriccionAccesoUsuario_Dato4, T1.RestriccionAccesoUsuario_Dato5, T1.Restr" +
                    "iccionAccesoUsuario_Dato6, T1.RestriccionAccesoUsuario_RowVersion)\r\n    FROM (\r\n" +
                    "        SELECT \r\n            T.ID_Restriccion_Acceso_Usuario AS RestriccionAcces" +
                    "oUsuario_IDRestriccionAccesoUsuario, \r\n            T.Dia AS RestriccionAccesoUsu" +
                    "ario_tDia, \r\n            T.Habilitado AS RestriccionAccesoUsuario_Habilitado, \r\n" +
                    "            T.Hora_Entrada AS RestriccionAccesoUsuario_HoraEntrada, \r\n          " +
                    "  T.Hora_Salida AS RestriccionAccesoUsuario_HoraSalida, \r\n            T.ID_Usuar" +
                    "io AS RestriccionAccesoUsuario_IDUsuario, \r\n            T.Usr_Creacion AS Restri" +
                    "ccionAccesoUsuario_UsrCreacion, \r\n            T.Fecha_Creacion AS RestriccionAcc" +
                    "esoUsuario_FechaCreacion, \r\n            T.Usr_Modificacion AS RestriccionAccesoU" +
                    "suario_UsrModificacion, \r\n            T.Fecha_Modificacion AS RestriccionAccesoU" +
                    "suario_FechaModificacion, \r\n            T.Dato1 AS RestriccionAccesoUsuario_Dato" +
                    "1, \r\n            T.Dato2 AS RestriccionAccesoUsuario_Dato2, \r\n            T.Dato" +
                    "3 AS RestriccionAccesoUsuario_Dato3, \r\n            T.Dato4 AS RestriccionAccesoU" +
                    "suario_Dato4, \r\n            T.Dato5 AS RestriccionAccesoUsuario_Dato5, \r\n       " +
                    "     T.Dato6 AS RestriccionAccesoUsuario_Dato6, \r\n            T.Row_Version AS R" +
                    "estriccionAccesoUsuario_RowVersion, \r\n            True AS _from0\r\n        FROM I" +
                    "PointModelStoreContainer.Restriccion_Acceso_Usuario AS T\r\n    ) AS T1");
            // ToString runs once, after the single Append, so the pair carries the complete query.
            // The key is the container-qualified set name, which matches the set named in the
            // query's leading comment. The two must name the same set, or the query would describe
            // a different set than the one it is filed under.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.RestriccionAccesoUsuarioSet", builder.ToString());
        }
        
        /// <summary>
        /// Gets view 373 for EntitySet ResumenStockActualSet for type IPointEntities.ResumenStockActual
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView373() {
            // Unlike its neighbours, this set maps only three columns, with no audit, Dato or
            // Row_Version columns. The constructor receives IDSKUEmpresa, CantActual and
            // IDSucursal in that order. The one rename is the store's Cant_Actual becoming
            // ResumenStockActual_CantActual. The whole query is a single constant, because every
            // piece joined by + is a string literal.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ResumenStockActualSet", "\r\n    SELECT VALUE -- Constructing ResumenStockActualSet\r\n        [IPointModel.ResumenSt" +
                    "ockActual](T1.ResumenStockActual_IDSKUEmpresa, T1.ResumenStockActual_CantActual," +
                    " T1.ResumenStockActual_IDSucursal)\r\n    FROM (\r\n        SELECT \r\n            " +
                    "T.ID_SKU_Empresa AS ResumenStockActual_IDSKUEmpresa, \r\n            T.Cant_Actual" +
                    " AS ResumenStockActual_CantActual, \r\n            T.ID_Sucursal AS ResumenStockAc" +
                    "tual_IDSucursal, \r\n            True AS _from0\r\n        FROM IPointModelStoreConta" +
                    "iner.Resumen_Stock_Actual AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets view 374 for EntitySet RolSet for type IPointEntities.Rol
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView374() {
            // The store table has the same name as the entity type, but the values still pass
            // through Rol_ aliases before reaching the constructor's fourteen arguments: IDRol,
            // Nombre, Descripcion, four audit fields, Dato1 to Dato6 and RowVersion. Adding a
            // column to Rol means adding both an alias line in the inner SELECT and a T1 argument
            // in the matching constructor position. Adding only one of them leaves an unused alias
            // or an unknown name.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.RolSet", "\r\n    SELECT VALUE -- Constructing RolSet\r\n        [IPointModel.Rol](T1.Rol_IDRol, T1.Rol" +
                    "_Nombre, T1.Rol_Descripcion, T1.Rol_UsrCreacion, T1.Rol_FechaCreacion, T1.Rol_Usr" +
                    "Modificacion, T1.Rol_FechaModificacion, T1.Rol_Dato1, T1.Rol_Dato2, T1.Rol_Dato3" +
                    ", T1.Rol_Dato4, T1.Rol_Dato5, T1.Rol_Dato6, T1.Rol_RowVersion)\r\n    FROM (\r\n   " +
                    "     SELECT \r\n            T.ID_Rol AS Rol_IDRol, \r\n            T.Nombre AS Rol_" +
                    "Nombre, \r\n            T.Descripcion AS Rol_Descripcion, \r\n            T.Usr_Cre" +
                    "acion AS Rol_UsrCreacion, \r\n            T.Fecha_Creacion AS Rol_FechaCreacion" +
                    ", \r\n            T.Usr_Modificacion AS Rol_UsrModificacion, \r\n            T.Fech" +
                    "a_Modificacion AS Rol_FechaModificacion, \r\n            T.Dato1 AS Rol_Dato1, \r\n" +
                    "            T.Dato2 AS Rol_Dato2, \r\n            T.Dato3 AS Rol_Dato3, \r\n            " +
                    "T.Dato4 AS Rol_Dato4, \r\n            T.Dato5 AS Rol_Dato5, \r\n            T.Dato6 AS" +
                    " Rol_Dato6, \r\n            T.Row_Version AS Rol_RowVersion, \r\n            True AS " +
                    "_from0\r\n        FROM IPointModelStoreContainer.Rol AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets view 375 for EntitySet SKUSet for type IPointEntities.SKU
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView375() {
            // Borrado, IDTemporada and Comentarios come after RowVersion, both in the
            // constructor's eighteen arguments and in the inner SELECT. The constructor order
            // follows the SKU type's property order, not a grouping of audit columns last. A new
            // property therefore goes wherever the type declares it, not just before RowVersion.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.SKUSet", "\r\n    SELECT VALUE -- Constructing SKUSet\r\n        [IPointModel.SKU](T1.SKU_IDSKU, " +
                    "T1.SKU_ContabilizaStock, T1.SKU_IDTalle, T1.SKU_IDProducto, T1.SKU_UsrCreacion, T" +
                    "1.SKU_FechaCreacion, T1.SKU_UsrModificacion, T1.SKU_FechaModificacion, T1.SKU_Dat" +
                    "o1, T1.SKU_Dato2, T1.SKU_Dato3, T1.SKU_Dato4, T1.SKU_Dato5, T1.SKU_Dato6, T1.SKU_R" +
                    "owVersion, T1.SKU_Borrado, T1.SKU_IDTemporada, T1.SKU_Comentarios)\r\n    FROM (\r\n  " +
                    "      SELECT \r\n            T.ID_SKU AS SKU_IDSKU, \r\n            T.Contabiliza_" +
                    "Stock AS SKU_ContabilizaStock, \r\n            T.ID_Talle AS SKU_IDTalle, \r\n      " +
                    "      T.ID_Producto AS SKU_IDProducto, \r\n            T.Usr_Creacion AS SKU_Usr" +
                    "Creacion, \r\n            T.Fecha_Creacion AS SKU_FechaCreacion, \r\n            T." +
                    "Usr_Modificacion AS SKU_UsrModificacion, \r\n            T.Fecha_Modificacion AS S" +
                    "KU_FechaModificacion, \r\n            T.Dato1 AS SKU_Dato1, \r\n            T.Dato2 AS" +
                    " SKU_Dato2, \r\n            T.Dato3 AS SKU_Dato3, \r\n            T.Dato4 AS SKU_Dato4, " +
                    "\r\n            T.Dato5 AS SKU_Dato5, \r\n            T.Dato6 AS SKU_Dato6, \r\n        " +
                    "    T.Row_Version AS SKU_RowVersion, \r\n            T.Borrado AS SKU_Borrado, \r\n  " +
                    "          T.ID_Temporada AS SKU_IDTemporada, \r\n            T.Comentarios AS SKU" +
                    "_Comentarios, \r\n            True AS _from0\r\n        FROM IPointModelStoreContain" +
                    "er.SKU AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets view 376 for EntitySet SKUComponenteSet for type IPointEntities.SKUComponente
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView376() {
            // The three identifier columns ID_SKU_Empresa_Componente, ID_Compuesto and
            // ID_Componente each map to their own alias and keep that order among the fifteen
            // constructor arguments. Because IDCompuesto and IDComponente sit side by side,
            // swapping either the aliases or the arguments would exchange the two values. If both
            // properties share a type, that swap raises no error.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.SKUComponenteSet", "\r\n    SELECT VALUE -- Constructing SKUComponenteSet\r\n        [IPointModel.SKUCompon" +
                    "ente](T1.SKUComponente_IDSKUEmpresaComponente, T1.SKUComponente_IDCompuesto, T1." +
                    "SKUComponente_IDComponente, T1.SKUComponente_Cantidad, T1.SKUComponente_UsrCrea" +
                    "cion, T1.SKUComponente_FechaCreacion, T1.SKUComponente_UsrModificacion, T1.SKUCom" +
                    "ponente_FechaModificacion, T1.SKUComponente_Dato1, T1.SKUComponente_Dato2, T1.SK" +
                    "UComponente_Dato3, T1.SKUComponente_Dato4, T1.SKUComponente_Dato5, T1.SKUComponen" +
                    "te_Dato6, T1.SKUComponente_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T" +
                    ".ID_SKU_Empresa_Componente AS SKUComponente_IDSKUEmpresaComponente, \r\n          " +
                    "  T.ID_Compuesto AS SKUComponente_IDCompuesto, \r\n            T.ID_Componente AS" +
                    " SKUComponente_IDComponente, \r\n            T.Cantidad AS SKUComponente_Cantidad, " +
                    "\r\n            T.Usr_Creacion AS SKUComponente_UsrCreacion, \r\n            T.Fecha" +
                    "_Creacion AS SKUComponente_FechaCreacion, \r\n            T.Usr_Modificacion AS SKUC" +
                    "omponente_UsrModificacion, \r\n            T.Fecha_Modificacion AS SKUComponente_F" +
                    "echaModificacion, \r\n            T.Dato1 AS SKUComponente_Dato1, \r\n            T.D" +
                    "ato2 AS SKUComponente_Dato2, \r\n            T.Dato3 AS SKUComponente_Dato3, \r\n    " +
                    "        T.Dato4 AS SKUComponente_Dato4, \r\n            T.Dato5 AS SKUComponente_Da" +
                    "to5, \r\n            T.Dato6 AS SKUComponente_Dato6, \r\n            T.Row_Version AS S" +
                    "KUComponente_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelSto" +
                    "reContainer.SKU_Componente AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets view 377 for EntitySet SKUEmpresaSet for type IPointEntities.SKUEmpresa
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView377() {
            // As in the other builder-based views, the capacity is a hint that only affects the
            // first buffer allocation, not the query that is returned.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2412);
            // This is the widest view here, with twenty-seven constructor arguments, and several
            // store names differ from the model's. Estado becomes tEstado, ID_Unidad_Venta becomes
            // IDUnidadVentas, ID_Costo_SKU becomes IDCosto, and the upper-case
            // ULTIMA_FECHA_PASAJE_SALDO becomes UltimaFechaPasajeASaldo. After the audit, Dato and
            // RowVersion columns come Borrado, IDProductoEmpresa, ActiveForReplication,
            // UltimaFechaPasajeASaldo, MotivoCambioEstado and PacksMayorista, in the order the
            // type declares them.
            builder.Append("\r\n    SELECT VALUE -- Constructing SKUEmpresaSet\r\n        [IPointModel.SKUEmpres" +
                    "a](T1.SKUEmpresa_IDSKUEmpresa, T1.SKUEmpresa_IDSKU, T1.SKUEmpresa_EsSaldo, T1.SK" +
                    "UEmpresa_tEstado, T1.SKUEmpresa_IDEmpresa, T1.SKUEmpresa_IDUnidadStock, T1.SKUEm" +
                    "presa_IDUnidadVentas, T1.SKUEmpresa_IDCosto, T1.SKUEmpresa_IDCalidad, T1.SKUEmpr" +
                    "esa_IDLote, T1.SKUEmpresa_UsrCreacion, T1.SKUEmpresa_FechaCreacion, T1.SKUEmpres" +
                    "a_UsrModificacion, T1.SKUEmpresa_FechaModificacion, T1.SKUEmpresa_Dato1, T1.SKUE" +
                    "mpresa_Dato2, T1.SKUEmpresa_Dato3, T1.SKUEmpresa_Dato4, T1.SKUEmpresa_Dato5, T1." +
                    "SKUEmpresa_Dato6, T1.SKUEmpresa_RowVersion, T1.SKUEmpresa_Borrado, T1.SKUEmpresa" +
                    "_IDProductoEmpresa, T1.SKUEmpresa_ActiveForReplication, T1.SKUEmpresa_UltimaFech" +
                    "aPasajeASaldo, T1.SKUEmpresa_MotivoCambioEstado, T1.SKUEmpresa_PacksMayorista)\r\n" +
                    "    FROM (\r\n        SELECT \r\n            T.ID_SKU_Empresa AS SKUEmpresa_IDSKUEmp" +
                    "resa, \r\n            T.ID_SKU AS SKUEmpresa_IDSKU, \r\n            T.Es_Saldo AS SK" +
                    "UEmpresa_EsSaldo, \r\n            T.Estado AS SKUEmpresa_tEstado, \r\n            T." +
                    "ID_Empresa AS SKUEmpresa_IDEmpresa, \r\n            T.ID_Unidad_Stock AS SKUEmpres" +
                    "a_IDUnidadStock, \r\n            T.ID_Unidad_Venta AS SKUEmpresa_IDUnidadVentas, \r" +
                    "\n            T.ID_Costo_SKU AS SKUEmpresa_IDCosto, \r\n            T.ID_Calidad AS" +
                    " SKUEmpresa_IDCalidad, \r\n            T.ID_Lote AS SKUEmpresa_IDLote, \r\n         " +
                    "   T.Usr_Creacion AS SKUEmpresa_UsrCreacion, \r\n            T.Fecha_Creacion AS S" +
                    "KUEmpresa_FechaCreacion, \r\n            T.Usr_Modificacion AS SKUEmpresa_UsrModif" +
                    "icacion, \r\n            T.Fecha_Modificacion AS SKUEmpresa_FechaModificacion, \r\n " +
                    "           T.Dato1 AS SKUEmpresa_Dato1, \r\n            T.Dato2 AS SKUEmpresa_Dato" +
                    "2, \r\n            T.Dato3 AS SKUEmpresa_Dato3, \r\n            T.Dato4 AS SKUEmpres" +
                    "a_Dato4, \r\n            T.Dato5 AS SKUEmpresa_Dato5, \r\n            T.Dato6 AS SKU" +
                    "Empresa_Dato6, \r\n            T.Row_Version AS SKUEmpresa_RowVersion, \r\n         " +
                    "   T.Borrado AS SKUEmpresa_Borrado, \r\n            T.ID_Producto_Empresa AS SKUEm" +
                    "presa_IDProductoEmpresa, \r\n            T.ACTIVE_FOR_REPLICATION AS SKUEmpresa_Ac" +
                    "tiveForReplication, \r\n            T.ULTIMA_FECHA_PASAJE_SALDO AS SKUEmpresa_Ulti" +
                    "maFechaPasajeASaldo, \r\n            T.MOTIVO_CAMBIO_ESTADO AS SKUEmpresa_MotivoCa" +
                    "mbioEstado, \r\n            T.Packs_Mayorista AS SKUEmpresa_PacksMayorista, \r\n    " +
                    "        True AS _from0\r\n        FROM IPointModelStoreContainer.SKU_Empresa AS T\r" +
                    "\n    ) AS T1");
            // Wraps the built text under the SKUEmpresaSet name. The builder is local to this
            // call, so each call produces a new, independent string.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.SKUEmpresaSet", builder.ToString());
        }
        
        /// <summary>
        /// Gets view 378 for EntitySet SKUEmpresaFallaSet for type IPointEntities.SKUEmpresaFalla
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView378() {
            // The first constructor argument is Cantidad, not an identifier. This type has no ID
            // column named after itself and carries only IDFallaMercaderia and IDSKUEmpresa as
            // references. The fourteen arguments follow the type's declared order: Cantidad, the
            // two IDs, four audit fields, Dato1 to Dato6 and RowVersion.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.SKUEmpresaFallaSet", "\r\n    SELECT VALUE -- Constructing SKUEmpresaFallaSet\r\n        [IPointModel.SKUEmpres" +
                    "aFalla](T1.SKUEmpresaFalla_Cantidad, T1.SKUEmpresaFalla_IDFallaMercaderia, T1.SKU" +
                    "EmpresaFalla_IDSKUEmpresa, T1.SKUEmpresaFalla_UsrCreacion, T1.SKUEmpresaFalla_Fec" +
                    "haCreacion, T1.SKUEmpresaFalla_UsrModificacion, T1.SKUEmpresaFalla_FechaModificac" +
                    "ion, T1.SKUEmpresaFalla_Dato1, T1.SKUEmpresaFalla_Dato2, T1.SKUEmpresaFalla_Dato3" +
                    ", T1.SKUEmpresaFalla_Dato4, T1.SKUEmpresaFalla_Dato5, T1.SKUEmpresaFalla_Dato6, T" +
                    "1.SKUEmpresaFalla_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.Cantid" +
                    "ad AS SKUEmpresaFalla_Cantidad, \r\n            T.ID_Falla_Mercaderia AS SKUEmpres" +
                    "aFalla_IDFallaMercaderia, \r\n            T.ID_SKU_Empresa AS SKUEmpresaFalla_IDSKU" +
                    "Empresa, \r\n            T.Usr_Creacion AS SKUEmpresaFalla_UsrCreacion, \r\n         " +
                    "   T.Fecha_Creacion AS SKUEmpresaFalla_FechaCreacion, \r\n            T.Usr_Modificac" +
                    "ion AS SKUEmpresaFalla_UsrModificacion, \r\n            T.Fecha_Modificacion AS SKU" +
                    "EmpresaFalla_FechaModificacion, \r\n            T.Dato1 AS SKUEmpresaFalla_Dato1, \r" +
                    "\n            T.Dato2 AS SKUEmpresaFalla_Dato2, \r\n            T.Dato3 AS SKUEmpres" +
                    "aFalla_Dato3, \r\n            T.Dato4 AS SKUEmpresaFalla_Dato4, \r\n            T.Dato5 A" +
                    "S SKUEmpresaFalla_Dato5, \r\n            T.Dato6 AS SKUEmpresaFalla_Dato6, \r\n       " +
                    "     T.Row_Version AS SKUEmpresaFalla_RowVersion, \r\n            True AS _from0\r\n  " +
                    "      FROM IPointModelStoreContainer.SKU_Empresa_Falla AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets view 379 for EntitySet SKUEmpresaUbicacionSet for type IPointEntities.SKUEmpresaUbicacion
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView379() {
            // ID_Deposito_Ubicacion is exposed as SKUEmpresaUbicacion_IDUbicacion, so the model
            // property drops the Deposito part of the store name. The remaining columns keep their
            // names apart from the prefix, and the fifteen arguments run ID, IDUbicacion,
            // Cantidad, IDSKUEmpresa, then the audit, Dato and RowVersion columns.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.SKUEmpresaUbicacionSet", "\r\n    SELECT VALUE -- Constructing SKUEmpresaUbicacionSet\r\n        [IPointModel.SKUEmpr" +
                    "esaUbicacion](T1.SKUEmpresaUbicacion_IDSKUEmpresaUbicacion, T1.SKUEmpresaUbicacio" +
                    "n_IDUbicacion, T1.SKUEmpresaUbicacion_Cantidad, T1.SKUEmpresaUbicacion_IDSKUEmpre" +
                    "sa, T1.SKUEmpresaUbicacion_UsrCreacion, T1.SKUEmpresaUbicacion_FechaCreacion, T1." +
                    "SKUEmpresaUbicacion_UsrModificacion, T1.SKUEmpresaUbicacion_FechaModificacion, T1" +
                    ".SKUEmpresaUbicacion_Dato1, T1.SKUEmpresaUbicacion_Dato2, T1.SKUEmpresaUbicacion_" +
                    "Dato3, T1.SKUEmpresaUbicacion_Dato4, T1.SKUEmpresaUbicacion_Dato5, T1.SKUEmpresaU" +
                    "bicacion_Dato6, T1.SKUEmpresaUbicacion_RowVersion)\r\n    FROM (\r\n        SELECT \r\n  " +
                    "          T.ID_SKU_Empresa_Ubicacion AS SKUEmpresaUbicacion_IDSKUEmpresaUbicacio" +
                    "n, \r\n            T.ID_Deposito_Ubicacion AS SKUEmpresaUbicacion_IDUbicacion, \r\n  " +
                    "          T.Cantidad AS SKUEmpresaUbicacion_Cantidad, \r\n            T.ID_SKU_Empre" +
                    "sa AS SKUEmpresaUbicacion_IDSKUEmpresa, \r\n            T.Usr_Creacion AS SKUEmpresa" +
                    "Ubicacion_UsrCreacion, \r\n            T.Fecha_Creacion AS SKUEmpresaUbicacion_Fecha" +
                    "Creacion, \r\n            T.Usr_Modificacion AS SKUEmpresaUbicacion_UsrModificacion," +
                    " \r\n            T.Fecha_Modificacion AS SKUEmpresaUbicacion_FechaModificacion, \r\n " +
                    "           T.Dato1 AS SKUEmpresaUbicacion_Dato1, \r\n            T.Dato2 AS SKUEmpre" +
                    "saUbicacion_Dato2, \r\n            T.Dato3 AS SKUEmpresaUbicacion_Dato3, \r\n        " +
                    "    T.Dato4 AS SKUEmpresaUbicacion_Dato4, \r\n            T.Dato5 AS SKUEmpresaUbica" +
                    "cion_Dato5, \r\n            T.Dato6 AS SKUEmpresaUbicacion_Dato6, \r\n            T.Ro" +
                    "w_Version AS SKUEmpresaUbicacion_RowVersion, \r\n            True AS _from0\r\n        " +
                    "FROM IPointModelStoreContainer.SKU_Empresa_Ubicacion AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets view 380 for EntitySet SKUSucLugarExhibSet for type IPointEntities.SKUSucLugarExhib
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView380() {
            // The shortened store name ID_SKU_Suc_Lug_Exhi maps to IDSKUSucLugExhi. FechaDesde and
            // FechaHasta are copied straight from Fecha_Desde and Fecha_Hasta, and nothing here
            // compares them, so rows are read as stored. The sixteen arguments begin with those
            // date columns and two references, IDLugarExhibicion and IDSKUSucursal, before the
            // audit, Dato and RowVersion columns.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.SKUSucLugarExhibSet", "\r\n    SELECT VALUE -- Constructing SKUSucLugarExhibSet\r\n        [IPointModel.SKUSucLugar" +
                    "Exhib](T1.SKUSucLugarExhib_IDSKUSucLugExhi, T1.SKUSucLugarExhib_FechaDesde, T1.SK" +
                    "USucLugarExhib_FechaHasta, T1.SKUSucLugarExhib_IDLugarExhibicion, T1.SKUSucLugarE" +
                    "xhib_IDSKUSucursal, T1.SKUSucLugarExhib_UsrCreacion, T1.SKUSucLugarExhib_FechaCre" +
                    "acion, T1.SKUSucLugarExhib_UsrModificacion, T1.SKUSucLugarExhib_FechaModificacion" +
                    ", T1.SKUSucLugarExhib_Dato1, T1.SKUSucLugarExhib_Dato2, T1.SKUSucLugarExhib_Dato3" +
                    ", T1.SKUSucLugarExhib_Dato4, T1.SKUSucLugarExhib_Dato5, T1.SKUSucLugarExhib_Dato6" +
                    ", T1.SKUSucLugarExhib_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID" +
                    "_SKU_Suc_Lug_Exhi AS SKUSucLugarExhib_IDSKUSucLugExhi, \r\n            T.Fecha_Desde" +
                    " AS SKUSucLugarExhib_FechaDesde, \r\n            T.Fecha_Hasta AS SKUSucLugarExhib_F" +
                    "echaHasta, \r\n            T.ID_Lugar_Exhibicion AS SKUSucLugarExhib_IDLugarExhibicio" +
                    "n, \r\n            T.ID_SKU_Sucursal AS SKUSucLugarExhib_IDSKUSucursal, \r\n           " +
                    " T.Usr_Creacion AS SKUSucLugarExhib_UsrCreacion, \r\n            T.Fecha_Creacion AS " +
                    "SKUSucLugarExhib_FechaCreacion, \r\n            T.Usr_Modificacion AS SKUSucLugarExhi" +
                    "b_UsrModificacion, \r\n            T.Fecha_Modificacion AS SKUSucLugarExhib_FechaMo" +
                    "dificacion, \r\n            T.Dato1 AS SKUSucLugarExhib_Dato1, \r\n            T.Dato2" +
                    " AS SKUSucLugarExhib_Dato2, \r\n            T.Dato3 AS SKUSucLugarExhib_Dato3, \r\n    " +
                    "        T.Dato4 AS SKUSucLugarExhib_Dato4, \r\n            T.Dato5 AS SKUSucLugarExhi" +
                    "b_Dato5, \r\n            T.Dato6 AS SKUSucLugarExhib_Dato6, \r\n            T.Row_Vers" +
                    "ion AS SKUSucLugarExhib_RowVersion, \r\n            True AS _from0\r\n        FROM IPo" +
                    "intModelStoreContainer.SKU_Suc_Lugar_Exhib AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets view 381 for EntitySet SKUSucursalSet for type IPointEntities.SKUSucursal
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView381() {
            // The initial capacity is only a starting buffer size. A longer edited query still
            // builds correctly because the builder grows.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2125);
            // The twenty-three arguments start with the per-branch ordering settings:
            // CantidadPedir, the two Cuota columns, the two Nota columns, PuntoPedido, StockMaximo
            // and StockMinimo. Next come IDSKUEmpresa and IDSucursal, then the audit, Dato and
            // RowVersion columns, with Borrado last. As in the SKU view, Borrado follows
            // RowVersion because that is the order the type declares it in.
            builder.Append("\r\n    SELECT VALUE -- Constructing SKUSucursalSet\r\n        [IPointModel.SKUSucur" +
                    "sal](T1.SKUSucursal_IDSKUSucursal, T1.SKUSucursal_CantidadPedir, T1.SKUSucursal_" +
                    "CuotaPedirUnidades, T1.SKUSucursal_CuotaPedirMonto, T1.SKUSucursal_NotaCliente, " +
                    "T1.SKUSucursal_NotaVendedor, T1.SKUSucursal_PuntoPedido, T1.SKUSucursal_StockMax" +
                    "imo, T1.SKUSucursal_StockMinimo, T1.SKUSucursal_IDSKUEmpresa, T1.SKUSucursal_IDS" +
                    "ucursal, T1.SKUSucursal_UsrCreacion, T1.SKUSucursal_FechaCreacion, T1.SKUSucursa" +
                    "l_UsrModificacion, T1.SKUSucursal_FechaModificacion, T1.SKUSucursal_Dato1, T1.SK" +
                    "USucursal_Dato2, T1.SKUSucursal_Dato3, T1.SKUSucursal_Dato4, T1.SKUSucursal_Dato" +
                    "5, T1.SKUSucursal_Dato6, T1.SKUSucursal_RowVersion, T1.SKUSucursal_Borrado)\r\n   " +
                    " FROM (\r\n        SELECT \r\n            T.ID_SKU_Sucursal AS SKUSucursal_IDSKUSucu" +
                    "rsal, \r\n            T.Cantidad_Pedir AS SKUSucursal_CantidadPedir, \r\n           " +
                    " T.Cuota_Pedir_Unidades AS SKUSucursal_CuotaPedirUnidades, \r\n            T.Cuota" +
                    "_Pedir_Monto AS SKUSucursal_CuotaPedirMonto, \r\n            T.Nota_Cliente AS SKU" +
                    "Sucursal_NotaCliente, \r\n            T.Nota_Vendedor AS SKUSucursal_NotaVendedor," +
                    " \r\n            T.Punto_Pedido AS SKUSucursal_PuntoPedido, \r\n            T.Stock_" +
                    "Maximo AS SKUSucursal_StockMaximo, \r\n            T.Stock_Minimo AS SKUSucursal_S" +
                    "tockMinimo, \r\n            T.ID_SKU_Empresa AS SKUSucursal_IDSKUEmpresa, \r\n      " +
                    "      T.ID_Sucursal AS SKUSucursal_IDSucursal, \r\n            T.Usr_Creacion AS S" +
                    "KUSucursal_UsrCreacion, \r\n            T.Fecha_Creacion AS SKUSucursal_FechaCreac" +
                    "ion, \r\n            T.Usr_Modificacion AS SKUSucursal_UsrModificacion, \r\n        " +
                    "    T.Fecha_Modificacion AS SKUSucursal_FechaModificacion, \r\n            T.Dato1" +
                    " AS SKUSucursal_Dato1, \r\n            T.Dato2 AS SKUSucursal_Dato2, \r\n           " +
                    " T.Dato3 AS SKUSucursal_Dato3, \r\n            T.Dato4 AS SKUSucursal_Dato4, \r\n   " +
                    "         T.Dato5 AS SKUSucursal_Dato5, \r\n            T.Dato6 AS SKUSucursal_Dato" +
                    "6, \r\n            T.Row_Version AS SKUSucursal_RowVersion, \r\n            T.Borrad" +
                    "o AS SKUSucursal_Borrado, \r\n            True AS _from0\r\n        FROM IPointModel" +
                    "StoreContainer.SKU_Sucursal AS T\r\n    ) AS T1");
            // Returns the assembled query under SKUSucursalSet. ToString is called after the
            // single Append, so no part of the text is left out.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.SKUSucursalSet", builder.ToString());
        }
        
        /// <summary>
        /// Gets view 382 for EntitySet StockCierreSet for type IPointEntities.StockCierre
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView382() {
            // This literal is split at different points from its neighbours, one alias per source
            // line. The joined constant is still one query, and Entity SQL ignores the whitespace
            // and line breaks inside it. The fifteen arguments are IDStockCierre, FechaCierre,
            // IDDeposito and Comentarios, followed by the audit, Dato and RowVersion columns.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.StockCierreSet", "\r\n    SELECT VALUE -- Constructing StockCierreSet\r\n        [IPointModel.StockCierre](" +
                    "T1.StockCierre_IDStockCierre, T1.StockCierre_FechaCierre, T1.StockCierre_IDDeposito, " +
                    "T1.StockCierre_Comentarios, T1.StockCierre_UsrCreacion, T1.StockCierre_FechaCreacion, " +
                    "T1.StockCierre_UsrModificacion, T1.StockCierre_FechaModificacion, T1.StockCierre_Dato1, " +
                    "T1.StockCierre_Dato2, T1.StockCierre_Dato3, T1.StockCierre_Dato4, T1.StockCierre_Dato5, " +
                    "T1.StockCierre_Dato6, T1.StockCierre_RowVersion)\r\n    FROM (\r\n        SELECT \r\n" +
                    "            T.ID_Stock_Cierre AS StockCierre_IDStockCierre, \r\n" +
                    "            T.Fecha_Cierre AS StockCierre_FechaCierre, \r\n" +
                    "            T.ID_Deposito AS StockCierre_IDDeposito, \r\n" +
                    "            T.Comentarios AS StockCierre_Comentarios, \r\n" +
                    "            T.Usr_Creacion AS StockCierre_UsrCreacion, \r\n" +
                    "            T.Fecha_Creacion AS StockCierre_FechaCreacion, \r\n" +
                    "            T.Usr_Modificacion AS StockCierre_UsrModificacion, \r\n" +
                    "            T.Fecha_Modificacion AS StockCierre_FechaModificacion, \r\n" +
                    "            T.Dato1 AS StockCierre_Dato1, \r\n" +
                    "            T.Dato2 AS StockCierre_Dato2, \r\n" +
                    "            T.Dato3 AS StockCierre_Dato3, \r\n" +
                    "            T.Dato4 AS StockCierre_Dato4, \r\n" +
                    "            T.Dato5 AS StockCierre_Dato5, \r\n" +
                    "            T.Dato6 AS StockCierre_Dato6, \r\n" +
                    "            T.Row_Version AS StockCierre_RowVersion, \r\n" +
                    "            True AS _from0\r\n        FROM IPointModelStoreContainer.Stock_Cierre AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Gets view 383 for EntitySet StockCierreSKUSet for type IPointEntities.StockCierreSKU
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView383() {
            // Each row carries its own Fecha_Cierre and ID_Stock_Cierre. This query reads only
            // Stock_Cierre_SKU and never joins Stock_Cierre, so nothing here keeps that date equal
            // to the parent's FechaCierre. The row's own identifier, ID_Stock_Cierre_SKU, is the
            // sixteenth and last constructor argument, after RowVersion. Its position must match
            // the type's declared property order.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.StockCierreSKUSet", "\r\n    SELECT VALUE -- Constructing StockCierreSKUSet\r\n        [IPointModel.StockCierr" +
                    "eSKU](T1.StockCierreSKU_IDSKUEmpresa, T1.StockCierreSKU_FechaCierre, T1.StockCier" +
                    "reSKU_Cantidad, T1.StockCierreSKU_IDStockCierre, T1.StockCierreSKU_UsrCreacion, T" +
                    "1.StockCierreSKU_FechaCreacion, T1.StockCierreSKU_UsrModificacion, T1.StockCierre" +
                    "SKU_FechaModificacion, T1.StockCierreSKU_Dato1, T1.StockCierreSKU_Dato2, T1.Stoc" +
                    "kCierreSKU_Dato3, T1.StockCierreSKU_Dato4, T1.StockCierreSKU_Dato5, T1.StockCierr" +
                    "eSKU_Dato6, T1.StockCierreSKU_RowVersion, T1.StockCierreSKU_IDStockCierreSKU)\r\n   " +
                    " FROM (\r\n        SELECT \r\n            T.ID_SKU_Empresa AS StockCierreSKU_IDSKUEmp" +
                    "resa, \r\n            T.Fecha_Cierre AS StockCierreSKU_FechaCierre, \r\n            T" +
                    ".Cantidad AS StockCierreSKU_Cantidad, \r\n            T.ID_Stock_Cierre AS StockCier" +
                    "reSKU_IDStockCierre, \r\n            T.Usr_Creacion AS StockCierreSKU_UsrCreacion, \r" +
                    "\n            T.Fecha_Creacion AS StockCierreSKU_FechaCreacion, \r\n            T.Usr" +
                    "_Modificacion AS StockCierreSKU_UsrModificacion, \r\n            T.Fecha_Modificacion " +
                    "AS StockCierreSKU_FechaModificacion, \r\n            T.Dato1 AS StockCierreSKU_Dato1" +
                    ", \r\n            T.Dato2 AS StockCierreSKU_Dato2, \r\n            T.Dato3 AS StockCie" +
                    "rreSKU_Dato3, \r\n            T.Dato4 AS StockCierreSKU_Dato4, \r\n            T.Dato5 A" +
                    "S StockCierreSKU_Dato5, \r\n            T.Dato6 AS StockCierreSKU_Dato6, \r\n            T" +
                    ".Row_Version AS StockCierreSKU_RowVersion, \r\n            T.ID_Stock_Cierre_SKU AS" +
                    " StockCierreSKU_IDStockCierreSKU, \r\n            True AS _from0\r\n        FROM IPoint" +
                    "ModelStoreContainer.Stock_Cierre_SKU AS T\r\n    ) AS T1");
        }
    }
}
