/*
 * Gives Entity Framework ready-made query views that map tables of the IPointModelStoreContainer
 * storage schema onto entity sets of the IPointEntities container. Each private GetView method
 * returns a pair: the key is the container-qualified entity set name and the value is Entity SQL
 * text. Every query has the same shape. An inner SELECT renames each store column to an alias
 * prefixed with the entity name, and an outer SELECT VALUE passes those aliases by position to the
 * entity type's constructor. The methods keep no state, so they can be called in any order, and
 * each call returns a complete view.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System;
    
    /// <summary>
    /// Las vistas para la jerarquía de tipo de entidad y EntitySet base han sido precompiladas para mejorar el rendimiento al ejecutar comandos de búsqueda.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the TipoMovimientoCajaSet view from the Tipo_Movimiento_Caja table with a
        /// StringBuilder instead of one literal. The three appended chunks form one query only when
        /// joined in this order, so none of them may be moved or dropped.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView404()
        {
            // The initial capacity reserves room for the query up front. If edits make the text
            // longer the builder grows, so this number affects only allocation, never the text
            // that is returned.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2519);
            // Constructor arguments are positional: Entity SQL binds them to the entity type's
            // properties in declaration order. T1.TipoMovimientoCaja_tSigno is the sixth argument
            // and so fills the sixth property, and reordering this list without the model breaks
            // the view. The text after -- is an Entity SQL comment that runs to the next line
            // break, so the \r\n after it must stay or the constructor would be commented out.
            builder.Append("\r\n    SELECT VALUE -- Constructing TipoMovimientoCajaSet\r\n " +
                    "       [IPointModel.TipoMovimientoCaja](T1.TipoMovimientoCaj" +
                    "a_IDTipoMovimientoCaja, T1.TipoMovimientoCaja_Codigo, T1" +
                    ".TipoMovimientoCaja_Nombre, T1.TipoMovimientoCaja_Intern" +
                    "oSistema, T1.TipoMovimientoCaja_RequiereDescripcion, T1." +
                    "TipoMovimientoCaja_tSigno, T1.TipoMovimientoCaja_IDUsuar" +
                    "ioAutoriza, T1.TipoMovimientoCaja_IDRolAutoriza, T1.Tipo" +
                    "MovimientoCaja_UsrCreacion, T1.TipoMovimientoCaja_FechaC" +
                    "reacion, T1.TipoMovimientoCaja_UsrModificacion, T1.TipoM" +
                    "ovimientoCaja_FechaModificacion, T1.TipoMovimientoCaja_D" +
                    "ato1, T1.TipoMovimientoCaja_Dato2, T1.TipoMovimientoCaja" +
                    "_Dato3, T1.TipoMovimientoCaja_Dato4, T1.TipoMovimientoCa" +
                    "ja_Dato5, T1.TipoMovimientoCaja_Dato6, T1.TipoMovimiento" +
                    "Caja_RowVersion, T1.TipoMovimientoCaja_Borrado, T1.TipoM");
            // This chunk starts in the middle of an identifier. The previous chunk ends with
            // T1.TipoM and this one continues with ovimientoCaja_HabilitadoMovimientoManual, so
            // trimming either side changes the column name. In the inner SELECT, store column
            // Signo becomes TipoMovimientoCaja_tSigno, which is the name the outer constructor
            // reads.
            builder.Append("ovimientoCaja_HabilitadoMovimientoManual, T1.TipoMovimientoC" +
                    "aja_EsDeposito, T1.TipoMovimientoCaja_RequiereAutorizaci" +
                    "on)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Tipo_Movimie" +
                    "nto_Caja AS TipoMovimientoCaja_IDTipoMovimientoCaja, \r\n" +
                    "            T.Codigo AS TipoMovimientoCaja_Codigo, \r\n   " +
                    "         T.Nombre AS TipoMovimientoCaja_Nombre, \r\n       " +
                    "     T.Interno_Sistema AS TipoMovimientoCaja_InternoSistema" +
                    ", \r\n            T.Requiere_Descripcion AS TipoMovimientoCaja" +
                    "_RequiereDescripcion, \r\n            T.Signo AS TipoMovimiento" +
                    "Caja_tSigno, \r\n            T.ID_Usuario_Autoriza AS TipoMov" +
                    "imientoCaja_IDUsuarioAutoriza, \r\n            T.ID_Rol_Autor" +
                    "iza AS TipoMovimientoCaja_IDRolAutoriza, \r\n            T.U" +
                    "sr_Creacion AS TipoMovimientoCaja_UsrCreacion, \r\n        " +
                    "    T.Fecha_Creacion AS TipoMovimientoCaja_FechaCreacion, \r" +
                    "\n            T.Usr_Modificacion AS TipoMovimientoCaja_UsrModifi" +
                    "cacion, \r\n            T.Fecha_Modificacion AS TipoMovimient" +
                    "oCaja_FechaModificacion, \r\n            T.Dato1 AS TipoMovimi" +
                    "entoCaja_Dato1, \r\n            T.Dato2 AS TipoMovimientoCaja_Dat" +
                    "o2, \r\n            T.Dato3 AS TipoMovimientoCaja_Dato3, \r\n   " +
                    "         T.Dato4 AS TipoMovimientoCaja_Dato4, \r\n            T.D" +
                    "ato5 AS TipoMovimientoCaja_Dato5, \r\n            T.Dato6 AS Tip" +
                    "oMovimientoCaja_Dato6, \r\n            T.Row_Version AS TipoMovimie" +
                    "ntoCaja_RowVersion, \r\n            T.Borrado AS TipoMovimientoCaja_");
            // Closes the inner projection and names the source table. There is no WHERE clause, so
            // every row of Tipo_Movimiento_Caja becomes an entity, whatever its Borrado value.
            builder.Append("Borrado, \r\n            T.Habilitado_Mov_Manual AS TipoMovimientoC" +
                    "aja_HabilitadoMovimientoManual, \r\n            T.Es_Deposito" +
                    " AS TipoMovimientoCaja_EsDeposito, \r\n            T.Requiere_A" +
                    "utorizacion AS TipoMovimientoCaja_RequiereAutorizacion, \r" +
                    "\n            True AS _from0\r\n        FROM IPointModelStoreCont" +
                    "ainer.Tipo_Movimiento_Caja AS T\r\n    ) AS T1");
            // The key names the entity set as qualified by the IPointEntities container, and the
            // value is the joined query text from the three chunks above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.TipoMovimientoCajaSet", builder.ToString());
        }
        
        /// <summary>
        /// Returns the TipoMovimientoStockSet view as a single expression. Every piece joined by +
        /// is a string constant, so the whole value is one constant string and nothing is built at
        /// run time.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView405()
        {
            // Store column Signo is aliased TipoMovimientoStock_tSigno and passed fourth, right
            // after Nombre. In the TipoMovimientoCaja view it is sixth, which shows that each
            // constructor list follows its own entity's property order and cannot be copied from a
            // neighbouring view.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.TipoMovimientoStockSet", "\r\n    SELECT VALUE -- Constructing TipoMovimientoStockSet\r\n  " +
                    "      [IPointModel.TipoMovimientoStock](T1.TipoMovimientoStoc" +
                    "k_IDTipoMovimientoStock, T1.TipoMovimientoStock_Codigo, T" +
                    "1.TipoMovimientoStock_Nombre, T1.TipoMovimientoStock_tSig" +
                    "no, T1.TipoMovimientoStock_InternoSistema, T1.TipoMovimie" +
                    "ntoStock_RequiereDocumento, T1.TipoMovimientoStock_UsrCre" +
                    "acion, T1.TipoMovimientoStock_FechaCreacion, T1.TipoMovim" +
                    "ientoStock_UsrModificacion, T1.TipoMovimientoStock_FechaM" +
                    "odificacion, T1.TipoMovimientoStock_Dato1, T1.TipoMovimie" +
                    "ntoStock_Dato2, T1.TipoMovimientoStock_Dato3, T1.TipoMovi" +
                    "mientoStock_Dato4, T1.TipoMovimientoStock_Dato5, T1.TipoM" +
                    "ovimientoStock_Dato6, T1.TipoMovimientoStock_RowVersion, " +
                    "T1.TipoMovimientoStock_Borrado)\r\n    FROM (\r\n        SELECT " +
                    "\r\n            T.ID_Tipo_Movimiento_Stock AS TipoMovimientoS" +
                    "tock_IDTipoMovimientoStock, \r\n            T.Codigo AS TipoMo" +
                    "vimientoStock_Codigo, \r\n            T.Nombre AS TipoMovimient" +
                    "oStock_Nombre, \r\n            T.Signo AS TipoMovimientoStock_t" +
                    "Signo, \r\n            T.Interno_Sistema AS TipoMovimientoStoc" +
                    "k_InternoSistema, \r\n            T.Requiere_Documento AS Tipo" +
                    "MovimientoStock_RequiereDocumento, \r\n            T.Usr_Crea" +
                    "cion AS TipoMovimientoStock_UsrCreacion, \r\n            T.F" +
                    "echa_Creacion AS TipoMovimientoStock_FechaCreacion, \r\n     " +
                    "       T.Usr_Modificacion AS TipoMovimientoStock_UsrModifica" +
                    "cion, \r\n            T.Fecha_Modificacion AS TipoMovimientoSto" +
                    "ck_FechaModificacion, \r\n            T.Dato1 AS TipoMovimiento" +
                    "Stock_Dato1, \r\n            T.Dato2 AS TipoMovimientoStock_Dato2, \r" +
                    "\n            T.Dato3 AS TipoMovimientoStock_Dato3, \r\n        " +
                    "    T.Dato4 AS TipoMovimientoStock_Dato4, \r\n            T.Dato" +
                    "5 AS TipoMovimientoStock_Dato5, \r\n            T.Dato6 AS TipoMov" +
                    "imientoStock_Dato6, \r\n            T.Row_Version AS TipoMovimientoSt" +
                    "ock_RowVersion, \r\n            T.Borrado AS TipoMovimientoStock_Borrado" +
                    ", \r\n            True AS _from0\r\n        FROM IPointModelStoreCon" +
                    "tainer.Tipo_Movimiento_Stock AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Maps the Tipo_Producto table onto TipoProductoSet with the same two-level query and no
        /// filter on Borrado or any other column.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView406()
        {
            // Here Nombre comes before Codigo, both in the constructor list and in the inner
            // select, the reverse of TipoMovimientoCaja, TipoMovimientoStock and Unidad. Because
            // arguments bind by position, swapping the two would put names into codes and codes
            // into names wherever both properties share a type.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.TipoProductoSet", "\r\n    SELECT VALUE -- Constructing TipoProductoSet\r\n        [IPoi" +
                    "ntModel.TipoProducto](T1.TipoProducto_IDTipoProducto, T1." +
                    "TipoProducto_Nombre, T1.TipoProducto_Codigo, T1.TipoProdu" +
                    "cto_UsrCreacion, T1.TipoProducto_FechaCreacion, T1.TipoPr" +
                    "oducto_UsrModificacion, T1.TipoProducto_FechaModificacion" +
                    ", T1.TipoProducto_Dato1, T1.TipoProducto_Dato2, T1.TipoPr" +
                    "oducto_Dato3, T1.TipoProducto_Dato4, T1.TipoProducto_Dato" +
                    "5, T1.TipoProducto_Dato6, T1.TipoProducto_RowVersion, T1." +
                    "TipoProducto_Borrado)\r\n    FROM (\r\n        SELECT \r\n          " +
                    "  T.ID_Tipo_Producto AS TipoProducto_IDTipoProducto, \r\n    " +
                    "        T.Nombre AS TipoProducto_Nombre, \r\n            T." +
                    "Codigo AS TipoProducto_Codigo, \r\n            T.Usr_Creacion" +
                    " AS TipoProducto_UsrCreacion, \r\n            T.Fecha_Creacion" +
                    " AS TipoProducto_FechaCreacion, \r\n            T.Usr_Modificac" +
                    "ion AS TipoProducto_UsrModificacion, \r\n            T.Fecha_" +
                    "Modificacion AS TipoProducto_FechaModificacion, \r\n          " +
                    "  T.Dato1 AS TipoProducto_Dato1, \r\n            T.Dato2 AS Tipo" +
                    "Producto_Dato2, \r\n            T.Dato3 AS TipoProducto_Dato3, " +
                    "\r\n            T.Dato4 AS TipoProducto_Dato4, \r\n            T" +
                    ".Dato5 AS TipoProducto_Dato5, \r\n            T.Dato6 AS TipoProd" +
                    "ucto_Dato6, \r\n            T.Row_Version AS TipoProducto_RowVersi" +
                    "on, \r\n            T.Borrado AS TipoProducto_Borrado, \r\n      " +
                    "      True AS _from0\r\n        FROM IPointModelStoreContainer.Tipo_P" +
                    "roducto AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Maps the Transporte table onto TransporteSet. IDProveedor is passed as an ordinary
        /// scalar argument and the view has no RELATIONSHIP clause, so this view sets no
        /// association from that column.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView407()
        {
            // Store names with underscores, such as Importe_Max_Autorizado, are aliased to forms
            // like Transporte_ImporteMaxAutorizado. The constructor list must refer to the alias,
            // not the store name, and the aliases are joined here by each AS pair in the inner
            // SELECT.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.TransporteSet", "\r\n    SELECT VALUE -- Constructing TransporteSet\r\n        [IP" +
                    "ointModel.Transporte](T1.Transporte_IDTransporte, T1.Tran" +
                    "sporte_Capacidad, T1.Transporte_Conductor, T1.Transporte_" +
                    "Matricula, T1.Transporte_Tipo, T1.Transporte_IDProveedor," +
                    " T1.Transporte_ImporteMaxAutorizado, T1.Transporte_UsrCre" +
                    "acion, T1.Transporte_FechaCreacion, T1.Transporte_UsrModi" +
                    "ficacion, T1.Transporte_FechaModificacion, T1.Transporte_" +
                    "Dato1, T1.Transporte_Dato2, T1.Transporte_Dato3, T1.Trans" +
                    "porte_Dato4, T1.Transporte_Dato5, T1.Transporte_Dato6, T1" +
                    ".Transporte_RowVersion, T1.Transporte_Borrado)\r\n    FROM (\r\n" +
                    "        SELECT \r\n            T.ID_Transporte AS Transporte_I" +
                    "DTransporte, \r\n            T.Capacidad AS Transporte_Capacida" +
                    "d, \r\n            T.Conductor AS Transporte_Conductor, \r\n     " +
                    "       T.Matricula AS Transporte_Matricula, \r\n            T.T" +
                    "ipo AS Transporte_Tipo, \r\n            T.ID_Proveedor AS Tran" +
                    "sporte_IDProveedor, \r\n            T.Importe_Max_Autorizado A" +
                    "S Transporte_ImporteMaxAutorizado, \r\n            T.Usr_Crea" +
                    "cion AS Transporte_UsrCreacion, \r\n            T.Fecha_Creacio" +
                    "n AS Transporte_FechaCreacion, \r\n            T.Usr_Modificacio" +
                    "n AS Transporte_UsrModificacion, \r\n            T.Fecha_Modifica" +
                    "cion AS Transporte_FechaModificacion, \r\n            T.Dato1" +
                    " AS Transporte_Dato1, \r\n            T.Dato2 AS Transporte_Dato" +
                    "2, \r\n            T.Dato3 AS Transporte_Dato3, \r\n            T.Da" +
                    "to4 AS Transporte_Dato4, \r\n            T.Dato5 AS Transporte_Dato5, " +
                    "\r\n            T.Dato6 AS Transporte_Dato6, \r\n            T.Row_Ve" +
                    "rsion AS Transporte_RowVersion, \r\n            T.Borrado AS Transp" +
                    "orte_Borrado, \r\n            True AS _from0\r\n        FROM IPointModelS" +
                    "toreContainer.Transporte AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Maps the Unidad table onto UnidadSet. Unlike most neighbouring views it reads no Borrado
        /// column, and Cant_Decimales comes after RowVersion as the last argument.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView408()
        {
            // Since binding is positional, adding a property to Unidad needs two edits: add its
            // alias to the inner select, and insert the alias at the matching position in this
            // constructor list.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.UnidadSet", "\r\n    SELECT VALUE -- Constructing UnidadSet\r\n        [IPointModel.Uni" +
                    "dad](T1.Unidad_IDUnidad, T1.Unidad_Codigo, T1.Unidad_Nombr" +
                    "e, T1.Unidad_UsrCreacion, T1.Unidad_FechaCreacion, T1.Unid" +
                    "ad_UsrModificacion, T1.Unidad_FechaModificacion, T1.Unidad" +
                    "_Dato1, T1.Unidad_Dato2, T1.Unidad_Dato3, T1.Unidad_Dato4," +
                    " T1.Unidad_Dato5, T1.Unidad_Dato6, T1.Unidad_RowVersion, T" +
                    "1.Unidad_CantDecimales)\r\n    FROM (\r\n        SELECT \r\n          " +
                    "  T.ID_Unidad AS Unidad_IDUnidad, \r\n            T.Codigo AS " +
                    "Unidad_Codigo, \r\n            T.Nombre AS Unidad_Nombre, \r\n   " +
                    "         T.Usr_Creacion AS Unidad_UsrCreacion, \r\n            T" +
                    ".Fecha_Creacion AS Unidad_FechaCreacion, \r\n            T.Usr_" +
                    "Modificacion AS Unidad_UsrModificacion, \r\n            T.Fec" +
                    "ha_Modificacion AS Unidad_FechaModificacion, \r\n            T" +
                    ".Dato1 AS Unidad_Dato1, \r\n            T.Dato2 AS Unidad_Dato2, " +
                    "\r\n            T.Dato3 AS Unidad_Dato3, \r\n            T.Dato4 A" +
                    "S Unidad_Dato4, \r\n            T.Dato5 AS Unidad_Dato5, \r\n     " +
                    "       T.Dato6 AS Unidad_Dato6, \r\n            T.Row_Version AS " +
                    "Unidad_RowVersion, \r\n            T.Cant_Decimales AS Unidad_C" +
                    "antDecimales, \r\n            True AS _from0\r\n        FROM IPointModelS" +
                    "toreContainer.Unidad AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Maps the Unidad_Fisica table onto UnidadFisicaSet. The four identifier columns
        /// IDSKUEmpresa, IDProveedor, IDDepositoUbicacion and IDLote are all read as plain scalar
        /// values, with no RELATIONSHIP clause.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView409()
        {
            // StockRestante is the fourth argument and StockInicial the fifth. If either moves in
            // the model, this list must change with it, or the two stock values end up in each
            // other's properties.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.UnidadFisicaSet", "\r\n    SELECT VALUE -- Constructing UnidadFisicaSet\r\n  " +
                    "      [IPointModel.UnidadFisica](T1.UnidadFisica_IDUnidadFisic" +
                    "a, T1.UnidadFisica_NumeroSerie, T1.UnidadFisica_RFID, T1.U" +
                    "nidadFisica_StockRestante, T1.UnidadFisica_StockInicial, " +
                    "T1.UnidadFisica_IDSKUEmpresa, T1.UnidadFisica_IDProveedor," +
                    " T1.UnidadFisica_IDDepositoUbicacion, T1.UnidadFisica_IDLo" +
                    "te, T1.UnidadFisica_UsrCreacion, T1.UnidadFisica_FechaCrea" +
                    "cion, T1.UnidadFisica_UsrModificacion, T1.UnidadFisica_Fec" +
                    "haModificacion, T1.UnidadFisica_Dato1, T1.UnidadFisica_Dat" +
                    "o2, T1.UnidadFisica_Dato3, T1.UnidadFisica_Dato4, T1.Unida" +
                    "dFisica_Dato5, T1.UnidadFisica_Dato6, T1.UnidadFisica_RowV" +
                    "ersion, T1.UnidadFisica_Borrado)\r\n    FROM (\r\n        SELECT " +
                    "\r\n            T.ID_Unidad_Fisica AS UnidadFisica_IDUnidadFisic" +
                    "a, \r\n            T.Numero_Serie AS UnidadFisica_NumeroSerie, " +
                    "\r\n            T.RFID AS UnidadFisica_RFID, \r\n            T.St" +
                    "ock_Restante AS UnidadFisica_StockRestante, \r\n            T" +
                    ".Stock_Inicial AS UnidadFisica_StockInicial, \r\n            T.I" +
                    "D_SKU_Empresa AS UnidadFisica_IDSKUEmpresa, \r\n            T.ID_" +
                    "Proveedor AS UnidadFisica_IDProveedor, \r\n            T.ID_Dep" +
                    "osito_Ubicacion AS UnidadFisica_IDDepositoUbicacion, \r\n    " +
                    "        T.ID_Lote AS UnidadFisica_IDLote, \r\n            T.Usr" +
                    "_Creacion AS UnidadFisica_UsrCreacion, \r\n            T.Fecha_" +
                    "Creacion AS UnidadFisica_FechaCreacion, \r\n            T.Usr_M" +
                    "odificacion AS UnidadFisica_UsrModificacion, \r\n            T" +
                    ".Fecha_Modificacion AS UnidadFisica_FechaModificacion, \r\n   " +
                    "         T.Dato1 AS UnidadFisica_Dato1, \r\n            T.Dato2" +
                    " AS UnidadFisica_Dato2, \r\n            T.Dato3 AS UnidadFisica_D" +
                    "ato3, \r\n            T.Dato4 AS UnidadFisica_Dato4, \r\n         " +
                    "   T.Dato5 AS UnidadFisica_Dato5, \r\n            T.Dato6 AS Unida" +
                    "dFisica_Dato6, \r\n            T.Row_Version AS UnidadFisica_RowV" +
                    "ersion, \r\n            T.Borrado AS UnidadFisica_Borrado, \r\n   " +
                    "         True AS _from0\r\n        FROM IPointModelStoreContainer.Un" +
                    "idad_Fisica AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the UnidadGestionSet view with a StringBuilder, appending one long chunk that
        /// holds nearly the whole query and a short chunk that closes it.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView410()
        {
            // The capacity only sizes the buffer for the expected text. It does not limit,
            // truncate or pad what ToString returns.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2701);
            // IDUnidadGestionPadre comes from ID_Unidad_Gestion_Padre in the same table and is
            // passed as a plain value, so in this view the parent link is just a stored key. Store
            // column Cod_Prod_Automatico is aliased UnidadGestion_CodigoProducoAutomatico, and the
            // constructor list must use that exact spelling for the names to match.
            builder.Append("\r\n    SELECT VALUE -- Constructing UnidadGestionSet\r\n        [IPointMo" +
                    "del.UnidadGestion](T1.UnidadGestion_IDUnidadGestion, T1.Uni" +
                    "dadGestion_Nivel, T1.UnidadGestion_Nombre, T1.UnidadGestio" +
                    "n_Codigo, T1.UnidadGestion_Descripcion, T1.UnidadGestion_U" +
                    "saTalles, T1.UnidadGestion_EsAbstracta, T1.UnidadGestion_L" +
                    "argoMaxCodProd, T1.UnidadGestion_LargoMaxTalle, T1.Unidad" +
                    "Gestion_LargoMaxCalidad, T1.UnidadGestion_LargoMaxCodTempo" +
                    "rada, T1.UnidadGestion_IDUnidadGestionPadre, T1.UnidadGest" +
                    "ion_IDUnidadMedidaDefault, T1.UnidadGestion_IDTipoProductoD" +
                    "efault, T1.UnidadGestion_UsrCreacion, T1.UnidadGestion_Fec" +
                    "haCreacion, T1.UnidadGestion_UsrModificacion, T1.UnidadGes" +
                    "tion_FechaModificacion, T1.UnidadGestion_Dato1, T1.UnidadG" +
                    "estion_Dato2, T1.UnidadGestion_Dato3, T1.UnidadGestion_Dat" +
                    "o4, T1.UnidadGestion_Dato5, T1.UnidadGestion_Dato6, T1.Unid" +
                    "adGestion_RowVersion, T1.UnidadGestion_CodigoProducoAutomat" +
                    "ico, T1.UnidadGestion_IDImpuestoDefault)\r\n    FROM (\r\n        SE" +
                    "LECT \r\n            T.ID_Unidad_Gestion AS UnidadGestion_IDUnida" +
                    "dGestion, \r\n            T.Nivel AS UnidadGestion_Nivel, \r\n     " +
                    "       T.Nombre AS UnidadGestion_Nombre, \r\n            T.Codi" +
                    "go AS UnidadGestion_Codigo, \r\n            T.Descripcion AS Uni" +
                    "dadGestion_Descripcion, \r\n            T.Usa_Talles AS UnidadGe" +
                    "stion_UsaTalles, \r\n            T.Es_Abstracta AS UnidadGestion_" +
                    "EsAbstracta, \r\n            T.Largo_Max_Cod_Prod AS UnidadGestio" +
                    "n_LargoMaxCodProd, \r\n            T.Largo_Max_Talle AS UnidadG" +
                    "estion_LargoMaxTalle, \r\n            T.Largo_Max_Calidad AS Unida" +
                    "dGestion_LargoMaxCalidad, \r\n            T.Largo_Max_Cod_Tempor" +
                    "ada AS UnidadGestion_LargoMaxCodTemporada, \r\n            T.ID_" +
                    "Unidad_Gestion_Padre AS UnidadGestion_IDUnidadGestionPadre, \r" +
                    "\n            T.ID_Unidad_Medida_Default AS UnidadGestion_IDUnida" +
                    "dMedidaDefault, \r\n            T.ID_Tipo_Producto_Default AS Unida" +
                    "dGestion_IDTipoProductoDefault, \r\n            T.Usr_Creacion AS" +
                    " UnidadGestion_UsrCreacion, \r\n            T.Fecha_Creacion AS Uni" +
                    "dadGestion_FechaCreacion, \r\n            T.Usr_Modificacion AS Uni" +
                    "dadGestion_UsrModificacion, \r\n            T.Fecha_Modificacion A" +
                    "S UnidadGestion_FechaModificacion, \r\n            T.Dato1 AS Unid" +
                    "adGestion_Dato1, \r\n            T.Dato2 AS UnidadGestion_Dato2, \r\n" +
                    "            T.Dato3 AS UnidadGestion_Dato3, \r\n            T.Dato4 " +
                    "AS UnidadGestion_Dato4, \r\n            T.Dato5 AS UnidadGestion_D" +
                    "ato5, \r\n            T.Dato6 AS UnidadGestion_Dato6, \r\n        " +
                    "    T.Row_Version AS UnidadGestion_RowVersion, \r\n            T." +
                    "Cod_Prod_Automatico AS UnidadGestion_CodigoProducoAutomatico," +
                    " \r\n            T.ID_Impuesto_Default AS UnidadGestion_IDImpuestoDefault");
            // The second chunk begins with the comma that separates the IDImpuestoDefault alias
            // from the constant _from0 column. The first chunk must therefore end exactly after
            // that alias, with no comma of its own.
            builder.Append(", \r\n            True AS _from0\r\n        FROM IPointModelStoreContai" +
                    "ner.Unidad_Gestion AS T\r\n    ) AS T1");
            // Pairs the finished text with the UnidadGestionSet name. The builder is local and
            // ToString runs once per call, so each call yields an independent string.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.UnidadGestionSet", builder.ToString());
        }
        
        /// <summary>
        /// Maps the Usuario table onto UsuarioSet. Unlike the other views here, it also fills an
        /// association end on each constructed entity instead of passing only scalar columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView411()
        {
            // WITH RELATIONSHIP attaches a reference to each Usuario. CREATEREF builds it into
            // ClienteSet, typed as IPointModel.Empleado and keyed by that row's ID_Cliente, under
            // association Usuario_Empledado_FK with ends named Usuario and Empleado. The alias
            // [Usuario_Empledado_FK.Empleado.IDCliente] is bracketed because its dots would
            // otherwise be read as member access. ROW(...) wraps the single key value because
            // CREATEREF takes a row of key values. ID_Cliente is not a constructor argument, so
            // the entity gets it only through this relationship.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.UsuarioSet", "\r\n    SELECT VALUE -- Constructing UsuarioSet\r\n        [IPointMode" +
                    "l.Usuario](T1.Usuario_IDUsuario, T1.Usuario_NombreUsuario, " +
                    "T1.Usuario_Password, T1.Usuario_IDFoto, T1.Usuario_TopeDes" +
                    "contoLineaFactura, T1.Usuario_TopeDescuentoTotalFactura, T" +
                    "1.Usuario_UsrCreacion, T1.Usuario_FechaCreacion, T1.Usuari" +
                    "o_UsrModificacion, T1.Usuario_FechaModificacion, T1.Usuari" +
                    "o_Dato1, T1.Usuario_Dato2, T1.Usuario_Dato3, T1.Usuario_Da" +
                    "to4, T1.Usuario_Dato5, T1.Usuario_Dato6, T1.Usuario_RowVers" +
                    "ion, T1.Usuario_Borrado, T1.Usuario_CodigoBarras) WITH \r\n " +
                    "       RELATIONSHIP(CREATEREF(IPointEntities.ClienteSet, ROW(" +
                    "T1.[Usuario_Empledado_FK.Empleado.IDCliente]),[IPointModel." +
                    "Empleado]),[IPointModel.Usuario_Empledado_FK],Usuario,Emple" +
                    "ado) \r\n    FROM (\r\n        SELECT \r\n            T.ID_Usuario" +
                    " AS Usuario_IDUsuario, \r\n            T.Nombre_Usuario AS Usua" +
                    "rio_NombreUsuario, \r\n            T.Password AS Usuario_Passwo" +
                    "rd, \r\n            T.ID_Foto AS Usuario_IDFoto, \r\n            T" +
                    ".Tope_Descuento_Linea_Factura AS Usuario_TopeDescuentoLineaF" +
                    "actura, \r\n            T.Tope_Descuento_Total_Factura AS Usua" +
                    "rio_TopeDescuentoTotalFactura, \r\n            T.Usr_Creacion A" +
                    "S Usuario_UsrCreacion, \r\n            T.Fecha_Creacion AS Usuar" +
                    "io_FechaCreacion, \r\n            T.Usr_Modificacion AS Usuario_" +
                    "UsrModificacion, \r\n            T.Fecha_Modificacion AS Usuario" +
                    "_FechaModificacion, \r\n            T.Dato1 AS Usuario_Dato1, \r\n "
                    +
                    "           T.Dato2 AS Usuario_Dato2, \r\n            T.Dato3 AS U" +
                    "suario_Dato3, \r\n            T.Dato4 AS Usuario_Dato4, \r\n       " +
                    "     T.Dato5 AS Usuario_Dato5, \r\n            T.Dato6 AS Usuario_" +
                    "Dato6, \r\n            T.Row_Version AS Usuario_RowVersion, \r\n  " +
                    "          T.Borrado AS Usuario_Borrado, \r\n            T.Codigo" +
                    "_Barras AS Usuario_CodigoBarras, \r\n            True AS _from0, " +
                    "\r\n            T.ID_Cliente AS [Usuario_Empledado_FK.Empleado.ID" +
                    "Cliente]\r\n        FROM IPointModelStoreContainer.Usuario AS T\r\n    ) " +
                    "AS T1");
        }
        
        /// <summary>
        /// Maps the Usuario_Minutiae table onto UsuarioMinutiaeSet. ID_Usuario is read as a scalar
        /// column, and this view has no RELATIONSHIP clause tying it to UsuarioSet.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView412()
        {
            // The constructor list starts with IDUsuario and ends with IDUsuarioMinutiae, after
            // NroDedo. Argument order follows the entity's property order, whatever the column
            // names suggest. This entity takes no Dato1 to Dato6 or Borrado values.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.UsuarioMinutiaeSet", "\r\n    SELECT VALUE -- Constructing UsuarioMinutiaeSet\r\n   " +
                    "     [IPointModel.UsuarioMinutiae](T1.UsuarioMinutiae_IDUsuari" +
                    "o, T1.UsuarioMinutiae_Valor, T1.UsuarioMinutiae_Version, T" +
                    "1.UsuarioMinutiae_UsrCreacion, T1.UsuarioMinutiae_FechaCre" +
                    "acion, T1.UsuarioMinutiae_UsrModificacion, T1.UsuarioMinut" +
                    "iae_FechaModificacion, T1.UsuarioMinutiae_RowVersion, T1.U" +
                    "suarioMinutiae_NroDedo, T1.UsuarioMinutiae_IDUsuarioMinuti" +
                    "ae)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Usuario AS" +
                    " UsuarioMinutiae_IDUsuario, \r\n            T.Valor AS UsuarioMi" +
                    "nutiae_Valor, \r\n            T.Version AS UsuarioMinutiae_Versi" +
                    "on, \r\n            T.Usr_Creacion AS UsuarioMinutiae_UsrCreacion, \r" +
                    "\n            T.Fecha_Creacion AS UsuarioMinutiae_FechaCreacion, " +
                    "\r\n            T.Usr_Modificacion AS UsuarioMinutiae_UsrModific" +
                    "acion, \r\n            T.Fecha_Modificacion AS UsuarioMinutiae_F" +
                    "echaModificacion, \r\n            T.Row_Version AS UsuarioMinutia" +
                    "e_RowVersion, \r\n            T.NroDedo AS UsuarioMinutiae_NroDedo," +
                    " \r\n            T.ID_Usuario_Minutiae AS UsuarioMinutiae_IDUsua" +
                    "rioMinutiae, \r\n            True AS _from0\r\n        FROM IPointModel" +
                    "StoreContainer.Usuario_Minutiae AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Maps the Valor_Categoria table onto ValorCategoriaSet with the same unfiltered two-level
        /// query as the other views.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView413()
        {
            // Several aliases differ from their store names. ID_Categoria_Producto becomes
            // ValorCategoria_IDCategoria, ID_Valor_Categoria_Padre becomes
            // ValorCategoria_IDValorPadre, and the upper-case COLOR_RGB becomes
            // ValorCategoria_ColorRGB. A renamed store column therefore needs only the left side
            // of its AS changed. A renamed alias must be changed both here and in the constructor
            // list above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ValorCategoriaSet", "\r\n    SELECT VALUE -- Constructing ValorCategoriaSet\r\n       " +
                    " [IPointModel.ValorCategoria](T1.ValorCategoria_IDValorCate" +
                    "goria, T1.ValorCategoria_Codigo, T1.ValorCategoria_ColorR" +
                    "GB, T1.ValorCategoria_Valor, T1.ValorCategoria_IDCategoria" +
                    ", T1.ValorCategoria_IDValorPadre, T1.ValorCategoria_UsrCre" +
                    "acion, T1.ValorCategoria_FechaCreacion, T1.ValorCategoria_" +
                    "UsrModificacion, T1.ValorCategoria_FechaModificacion, T1.V" +
                    "alorCategoria_Dato1, T1.ValorCategoria_Dato2, T1.ValorCate" +
                    "goria_Dato3, T1.ValorCategoria_Dato4, T1.ValorCategoria_Da" +
                    "to5, T1.ValorCategoria_Dato6, T1.ValorCategoria_RowVersion" +
                    ", T1.ValorCategoria_Borrado)\r\n    FROM (\r\n        SELECT \r\n   " +
                    "         T.ID_Valor_Categoria AS ValorCategoria_IDValorCatego" +
                    "ria, \r\n            T.Codigo AS ValorCategoria_Codigo, \r\n      " +
                    "      T.COLOR_RGB AS ValorCategoria_ColorRGB, \r\n            T" +
                    ".Valor AS ValorCategoria_Valor, \r\n            T.ID_Categoria" +
                    "_Producto AS ValorCategoria_IDCategoria, \r\n            T.ID_V" +
                    "alor_Categoria_Padre AS ValorCategoria_IDValorPadre, \r\n     " +
                    "       T.Usr_Creacion AS ValorCategoria_UsrCreacion, \r\n       " +
                    "     T.Fecha_Creacion AS ValorCategoria_FechaCreacion, \r\n     " +
                    "       T.Usr_Modificacion AS ValorCategoria_UsrModificacion, \r\n" +
                    "            T.Fecha_Modificacion AS ValorCategoria_FechaModific" +
                    "acion, \r\n            T.Dato1 AS ValorCategoria_Dato1, \r\n     " +
                    "       T.Dato2 AS ValorCategoria_Dato2, \r\n            T.Dato3" +
                    " AS ValorCategoria_Dato3, \r\n            T.Dato4 AS ValorCategor" +
                    "ia_Dato4, \r\n            T.Dato5 AS ValorCategoria_Dato5, \r\n    " +
                    "        T.Dato6 AS ValorCategoria_Dato6, \r\n            T.Row" +
                    "_Version AS ValorCategoria_RowVersion, \r\n            T.Borrad" +
                    "o AS ValorCategoria_Borrado, \r\n            True AS _from0\r\n     " +
                    "   FROM IPointModelStoreContainer.Valor_Categoria AS T\r\n    ) AS T1");
        }
    }
}
