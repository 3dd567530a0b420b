/*
 * Supplies Entity Framework with ready-made query mapping views for eight store-side entity sets.
 * Each view is a pair of the set's qualified name and an Entity SQL text. Each GetView method
 * stands alone and shares no state: it builds its text from constant literals, either returned
 * directly or passed through a StringBuilder, and pairs it with the key. Every query reads one
 * conceptual set under IPointEntities and renames each property to its store column in an inner
 * SELECT. An outer SELECT VALUE then feeds those aliases, in order, to the store type's
 * constructor. No query filters or joins, so each entity in a set yields exactly one store row.
 */
namespace Edm_EntityMappingGeneratedViews {
    using System.Data.Mapping;
    using System.Text;
    
    
    /// <summary>
    /// Representa un contenedor de conjuntos de entidades en el modelo relacional subyacente.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer {
        
        /// <summary>
        /// Returns the view for the Motivo_Reimpresion_Documento store set. The key must match the
        /// store container and set name exactly, because that string, not the method name, says
        /// which set the text describes. The query passes 15 constructor arguments, and their order
        /// must follow the store type's property order. Adding a column therefore means editing
        /// both the inner alias list and the outer argument list at matching positions.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView91() {
            // The literal pieces joined by + are all constants, so they form one string at compile
            // time with no concatenation at run time. Tracing one column: an entity with
            // IDMotivoReimpDoc = 7 passes through the inner SELECT as
            // [Motivo_Reimpresion_Documento.ID_Motivo_Reimp_Doc] = 7. The outer constructor takes
            // that alias as its first argument, giving a store row whose ID_Motivo_Reimp_Doc is 7.
            // Borrado is the last argument, after the six Dato columns.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Motivo_Reimpresion_Documento", "\r\n    SELECT VALUE -- Constructing Motivo_Reimpresion_Documento\r\n" +
                    "        [IPointModel.Store.Motivo_Reimpresion_Documento](T1.[Motivo_Reimpresion_Documento.ID_Motivo_Reimp_Doc], " +
                    "T1.[Motivo_Reimpresion_Documento.Motivo], T1.[Motivo_Reimpresion_Documento.Descripcion], " +
                    "T1.[Motivo_Reimpresion_Documento.Usr_Creacion], T1.[Motivo_Reimpresion_Documento.Fecha_Creacion], " +
                    "T1.[Motivo_Reimpresion_Documento.Usr_Modificacion], T1.[Motivo_Reimpresion_Documento.Fecha_Modificacion], " +
                    "T1.[Motivo_Reimpresion_Documento.Row_Version], T1.[Motivo_Reimpresion_Documento.Dato1], " +
                    "T1.[Motivo_Reimpresion_Documento.Dato2], T1.[Motivo_Reimpresion_Documento.Dato3], " +
                    "T1.[Motivo_Reimpresion_Documento.Dato4], T1.[Motivo_Reimpresion_Documento.Dato5], " +
                    "T1.[Motivo_Reimpresion_Documento.Dato6], T1.[Motivo_Reimpresion_Documento.Borrado])\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.IDMotivoReimpDoc AS [Motivo_Reimpresion_Documento.ID_Motivo_Reimp_Doc], \r\n" +
                    "            T.Motivo AS [Motivo_Reimpresion_Documento.Motivo], \r\n" +
                    "            T.Descripcion AS [Motivo_Reimpresion_Documento.Descripcion], \r\n" +
                    "            T.UsrCreacion AS [Motivo_Reimpresion_Documento.Usr_Creacion], \r\n" +
                    "            T.FechaCreacion AS [Motivo_Reimpresion_Documento.Fecha_Creacion], \r\n" +
                    "            T.UsrModificacion AS [Motivo_Reimpresion_Documento.Usr_Modificacion], \r\n" +
                    "            T.FechaModificacion AS [Motivo_Reimpresion_Documento.Fecha_Modificacion], \r\n" +
                    "            T.RowVersion AS [Motivo_Reimpresion_Documento.Row_Version], \r\n" +
                    "            T.Dato1 AS [Motivo_Reimpresion_Documento.Dato1], \r\n" +
                    "            T.Dato2 AS [Motivo_Reimpresion_Documento.Dato2], \r\n" +
                    "            T.Dato3 AS [Motivo_Reimpresion_Documento.Dato3], \r\n" +
                    "            T.Dato4 AS [Motivo_Reimpresion_Documento.Dato4], \r\n" +
                    "            T.Dato5 AS [Motivo_Reimpresion_Documento.Dato5], \r\n" +
                    "            T.Dato6 AS [Motivo_Reimpresion_Documento.Dato6], \r\n" +
                    "            T.Borrado AS [Motivo_Reimpresion_Documento.Borrado], \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointEntities.MotivoReimpresionDocumentoSet AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Returns the view for the Movimiento_Caja store set, the widest of the views here with 29
        /// constructor arguments. Most inner aliases only reinsert underscores into the property
        /// name, but not all: BatchID is aliased to [Movimiento_Caja.Bach_ID], so the store side
        /// keeps the name Bach_ID. Renaming either the alias or the constructor argument that reads
        /// it, without the other, breaks the match.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView92() {
            // The 3003 is only the initial buffer capacity. StringBuilder grows on its own if the
            // text is longer, so an outdated number after a column is added changes allocation,
            // not the resulting query.
            StringBuilder builder = new StringBuilder(3003);
            // A single Append of one compile-time constant. The source breaks split words
            // mid-token, as in "M" + "ovimiento_Caja", which has no effect because adjacent pieces
            // are joined with nothing between them. The order of the T1 arguments fixes the store
            // column order; for example, Bach_ID sits 18th, just before Row_Version.
            builder.Append("\r\n    SELECT VALUE -- Constructing Movimiento_Caja\r\n        [IPointModel.Store.M" +
                    "ovimiento_Caja](T1.[Movimiento_Caja.ID_Movimiento_Caja], T1.[Movimiento_Caja.Des" +
                    "cripcion], T1.[Movimiento_Caja.Fecha_Hora], T1.[Movimiento_Caja.Monto], T1.[Movi" +
                    "miento_Caja.ID_Caja], T1.[Movimiento_Caja.ID_Tipo_Movimiento_Caja], T1.[Movimien" +
                    "to_Caja.ID_Tipo_Medio_Pago], T1.[Movimiento_Caja.ID_Moneda], T1.[Movimiento_Caja" +
                    ".ID_Documento], T1.[Movimiento_Caja.Manual], T1.[Movimiento_Caja.Extornado], T1." +
                    "[Movimiento_Caja.Cotizacion], T1.[Movimiento_Caja.Nro_Comprobante], T1.[Movimien" +
                    "to_Caja.ID_Arqueo_Apertura], T1.[Movimiento_Caja.ID_Plan_Pagos], T1.[Movimiento_" +
                    "Caja.ID_Tipo_Doc_Vale], T1.[Movimiento_Caja.ID_Factura_Medio_Pago], T1.[Movimien" +
                    "to_Caja.Bach_ID], T1.[Movimiento_Caja.Row_Version], T1.[Movimiento_Caja.Usr_Crea" +
                    "cion], T1.[Movimiento_Caja.Fecha_Creacion], T1.[Movimiento_Caja.Usr_Modificacion" +
                    "], T1.[Movimiento_Caja.Fecha_Modificacion], T1.[Movimiento_Caja.Dato1], T1.[Movi" +
                    "miento_Caja.Dato2], T1.[Movimiento_Caja.Dato3], T1.[Movimiento_Caja.Dato4], T1.[" +
                    "Movimiento_Caja.Dato5], T1.[Movimiento_Caja.Dato6])\r\n    FROM (\r\n        SELECT " +
                    "\r\n            T.IDMovimientoCaja AS [Movimiento_Caja.ID_Movimiento_Caja], \r\n    " +
                    "        T.Descripcion AS [Movimiento_Caja.Descripcion], \r\n            T.FechaHor" +
                    "a AS [Movimiento_Caja.Fecha_Hora], \r\n            T.Monto AS [Movimiento_Caja.Mon" +
                    "to], \r\n            T.IDCaja AS [Movimiento_Caja.ID_Caja], \r\n            T.IDTipo" +
                    "MovimientoCaja AS [Movimiento_Caja.ID_Tipo_Movimiento_Caja], \r\n            T.IDT" +
                    "ipoMedioPago AS [Movimiento_Caja.ID_Tipo_Medio_Pago], \r\n            T.IDMoneda A" +
                    "S [Movimiento_Caja.ID_Moneda], \r\n            T.IDDocumento AS [Movimiento_Caja.I" +
                    "D_Documento], \r\n            T.Manual AS [Movimiento_Caja.Manual], \r\n            " +
                    "T.Extornado AS [Movimiento_Caja.Extornado], \r\n            T.Cotizacion AS [Movim" +
                    "iento_Caja.Cotizacion], \r\n            T.NroComprobante AS [Movimiento_Caja.Nro_C" +
                    "omprobante], \r\n            T.IDArqueoApertura AS [Movimiento_Caja.ID_Arqueo_Aper" +
                    "tura], \r\n            T.IDPlanPagos AS [Movimiento_Caja.ID_Plan_Pagos], \r\n       " +
                    "     T.IDTipoDocVale AS [Movimiento_Caja.ID_Tipo_Doc_Vale], \r\n            T.IDFa" +
                    "cturaMedioPago AS [Movimiento_Caja.ID_Factura_Medio_Pago], \r\n            T.Batch" +
                    "ID AS [Movimiento_Caja.Bach_ID], \r\n            T.RowVersion AS [Movimiento_Caja." +
                    "Row_Version], \r\n            T.UsrCreacion AS [Movimiento_Caja.Usr_Creacion], \r\n " +
                    "           T.FechaCreacion AS [Movimiento_Caja.Fecha_Creacion], \r\n            T." +
                    "UsrModificacion AS [Movimiento_Caja.Usr_Modificacion], \r\n            T.FechaModi" +
                    "ficacion AS [Movimiento_Caja.Fecha_Modificacion], \r\n            T.Dato1 AS [Movi" +
                    "miento_Caja.Dato1], \r\n            T.Dato2 AS [Movimiento_Caja.Dato2], \r\n        " +
                    "    T.Dato3 AS [Movimiento_Caja.Dato3], \r\n            T.Dato4 AS [Movimiento_Caj" +
                    "a.Dato4], \r\n            T.Dato5 AS [Movimiento_Caja.Dato5], \r\n            T.Dato" +
                    "6 AS [Movimiento_Caja.Dato6], \r\n            True AS _from0\r\n        FROM IPointE" +
                    "ntities.MovimientoCajaSet AS T\r\n    ) AS T1");
            // Pairs the built text with the store set key. The key uses the container name
            // IPointModelStoreContainer, while the text's constructor uses the type name
            // IPointModel.Store.Movimiento_Caja. ToString produces an immutable string, so the
            // builder is not needed after this return.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Movimiento_Caja", builder.ToString());
        }
        
        /// <summary>
        /// Returns the view for Movimiento_Stock with 25 constructor arguments. Several store
        /// columns differ from their conceptual property by more than underscores. IDUbicacion
        /// feeds ID_Deposito_Ubicacion, IDTipoMovimiento feeds ID_Tipo_Movimiento_Stock, and
        /// IDSucursal feeds the upper-case ID_SUCURSAL. The names on either side of each AS
        /// therefore cannot be derived from one another and must be checked one by one.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView93() {
            // Sets an initial capacity of 2697 characters. As with the other builders, this only
            // affects how the buffer is first sized.
            StringBuilder builder = new StringBuilder(2697);
            // The inner SELECT reads MovimientoStockSet once per entity. The outer constructor
            // consumes the aliases in the same order they are listed, starting with
            // ID_Movimiento_Stock and ending with Dato6. Observaciones and Auditado come before
            // the audit columns.
            builder.Append("\r\n    SELECT VALUE -- Constructing Movimiento_Stock\r\n        [IPointModel.Store." +
                    "Movimiento_Stock](T1.[Movimiento_Stock.ID_Movimiento_Stock], T1.[Movimiento_Stoc" +
                    "k.Fecha], T1.[Movimiento_Stock.ID_SKU_Empresa], T1.[Movimiento_Stock.Cantidad], " +
                    "T1.[Movimiento_Stock.ID_Deposito_Ubicacion], T1.[Movimiento_Stock.ID_SUCURSAL], " +
                    "T1.[Movimiento_Stock.ID_Tipo_Movimiento_Stock], T1.[Movimiento_Stock.ID_Usr_Resp" +
                    "onsable], T1.[Movimiento_Stock.ID_Remito_Linea], T1.[Movimiento_Stock.ID_Documen" +
                    "to], T1.[Movimiento_Stock.ID_Carton], T1.[Movimiento_Stock.ID_Entrega_Parcial], " +
                    "T1.[Movimiento_Stock.Observaciones], T1.[Movimiento_Stock.Auditado], T1.[Movimie" +
                    "nto_Stock.Usr_Creacion], T1.[Movimiento_Stock.Fecha_Creacion], T1.[Movimiento_St" +
                    "ock.Usr_Modificacion], T1.[Movimiento_Stock.Fecha_Modificacion], T1.[Movimiento_" +
                    "Stock.Row_Version], T1.[Movimiento_Stock.Dato1], T1.[Movimiento_Stock.Dato2], T1" +
                    ".[Movimiento_Stock.Dato3], T1.[Movimiento_Stock.Dato4], T1.[Movimiento_Stock.Dat" +
                    "o5], T1.[Movimiento_Stock.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.ID" +
                    "MovimientoStock AS [Movimiento_Stock.ID_Movimiento_Stock], \r\n            T.Fecha" +
                    " AS [Movimiento_Stock.Fecha], \r\n            T.IDSKUEmpresa AS [Movimiento_Stock." +
                    "ID_SKU_Empresa], \r\n            T.Cantidad AS [Movimiento_Stock.Cantidad], \r\n    " +
                    "        T.IDUbicacion AS [Movimiento_Stock.ID_Deposito_Ubicacion], \r\n           " +
                    " T.IDSucursal AS [Movimiento_Stock.ID_SUCURSAL], \r\n            T.IDTipoMovimient" +
                    "o AS [Movimiento_Stock.ID_Tipo_Movimiento_Stock], \r\n            T.IDUsrResponsab" +
                    "le AS [Movimiento_Stock.ID_Usr_Responsable], \r\n            T.IDRemitoLinea AS [M" +
                    "ovimiento_Stock.ID_Remito_Linea], \r\n            T.IDDocumento AS [Movimiento_Sto" +
                    "ck.ID_Documento], \r\n            T.IDCarton AS [Movimiento_Stock.ID_Carton], \r\n  " +
                    "          T.IDEntregaParcial AS [Movimiento_Stock.ID_Entrega_Parcial], \r\n       " +
                    "     T.Observaciones AS [Movimiento_Stock.Observaciones], \r\n            T.Audita" +
                    "do AS [Movimiento_Stock.Auditado], \r\n            T.UsrCreacion AS [Movimiento_St" +
                    "ock.Usr_Creacion], \r\n            T.FechaCreacion AS [Movimiento_Stock.Fecha_Crea" +
                    "cion], \r\n            T.UsrModificacion AS [Movimiento_Stock.Usr_Modificacion], \r" +
                    "\n            T.FechaModificacion AS [Movimiento_Stock.Fecha_Modificacion], \r\n   " +
                    "         T.RowVersion AS [Movimiento_Stock.Row_Version], \r\n            T.Dato1 A" +
                    "S [Movimiento_Stock.Dato1], \r\n            T.Dato2 AS [Movimiento_Stock.Dato2], \r" +
                    "\n            T.Dato3 AS [Movimiento_Stock.Dato3], \r\n            T.Dato4 AS [Movi" +
                    "miento_Stock.Dato4], \r\n            T.Dato5 AS [Movimiento_Stock.Dato5], \r\n      " +
                    "      T.Dato6 AS [Movimiento_Stock.Dato6], \r\n            True AS _from0\r\n       " +
                    " FROM IPointEntities.MovimientoStockSet AS T\r\n    ) AS T1");
            // The key names the store-container set, while the constructor inside the text names
            // the type IPointModel.Store.Movimiento_Stock. Both use the underscored store
            // spelling, unlike the conceptual set MovimientoStockSet read in the FROM clause.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Movimiento_Stock", builder.ToString());
        }
        
        /// <summary>
        /// Returns the view for Movimineto_Stock_UF. That name appears identically in the key, the
        /// constructor type, every alias and the conceptual set MoviminetoStockUFSet, so any rename
        /// must change all of them together.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView94() {
            // Only eight columns are mapped, with no Dato columns. The store row gets
            // ID_Movimiento_Stock and ID_Unidad_Fisica from IDMovimientoStock and IDUnidadFisica,
            // plus CantidadUF as Cantidad_UF and the audit and Row_Version fields. For instance,
            // an entity with IDMovimientoStock = 12 and IDUnidadFisica = 3 yields one store row
            // with those values in the first two constructor positions.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Movimineto_Stock_UF", "\r\n    SELECT VALUE -- Constructing Movimineto_Stock_UF\r\n" +
                    "        [IPointModel.Store.Movimineto_Stock_UF](T1.[Movimineto_Stock_UF.ID_Movimiento_Stock], " +
                    "T1.[Movimineto_Stock_UF.ID_Unidad_Fisica], T1.[Movimineto_Stock_UF.Cantidad_UF], " +
                    "T1.[Movimineto_Stock_UF.Usr_Creacion], T1.[Movimineto_Stock_UF.Fecha_Creacion], " +
                    "T1.[Movimineto_Stock_UF.Usr_Modificacion], T1.[Movimineto_Stock_UF.Fecha_Modificacion], " +
                    "T1.[Movimineto_Stock_UF.Row_Version])\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.IDMovimientoStock AS [Movimineto_Stock_UF.ID_Movimiento_Stock], \r\n" +
                    "            T.IDUnidadFisica AS [Movimineto_Stock_UF.ID_Unidad_Fisica], \r\n" +
                    "            T.CantidadUF AS [Movimineto_Stock_UF.Cantidad_UF], \r\n" +
                    "            T.UsrCreacion AS [Movimineto_Stock_UF.Usr_Creacion], \r\n" +
                    "            T.FechaCreacion AS [Movimineto_Stock_UF.Fecha_Creacion], \r\n" +
                    "            T.UsrModificacion AS [Movimineto_Stock_UF.Usr_Modificacion], \r\n" +
                    "            T.FechaModificacion AS [Movimineto_Stock_UF.Fecha_Modificacion], \r\n" +
                    "            T.RowVersion AS [Movimineto_Stock_UF.Row_Version], \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointEntities.MoviminetoStockUFSet AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Returns the view for Notificacion with 27 constructor arguments. Unlike the other views
        /// here, some inner aliases are plain identifiers such as Notificacion_Titulo rather than
        /// bracketed dotted names. The outer constructor refers to each alias exactly as declared,
        /// so the two forms can coexist as long as each alias and its reference agree.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView95() {
            // Sets an initial capacity of 2626 characters for the single Append below.
            StringBuilder builder = new StringBuilder(2626);
            // Conceptual properties prefixed with t lose that prefix on the store side:
            // tTipoNotificacion becomes Tipo_Notificacion, tEstado becomes Estado, and tEntidad
            // becomes Entidad. The constructor matches by position, not by name:
            // Notificacion_Titulo is the second argument and Notificacion_Mensaje the third.
            // Swapping two aliases in the outer list would, if their types agree, swap those store
            // columns.
            builder.Append("\r\n    SELECT VALUE -- Constructing Notificacion\r\n        [IPointModel.Store.Noti" +
                    "ficacion](T1.[Notificacion.ID_Notificacion], T1.Notificacion_Titulo, T1.Notifica" +
                    "cion_Mensaje, T1.[Notificacion.Tipo_Notificacion], T1.Notificacion_Estado, T1.[N" +
                    "otificacion.Fecha_Notificacion], T1.[Notificacion.Fecha_Limite], T1.[Notificacio" +
                    "n.Fecha_Cerrado], T1.[Notificacion.ID_Usuario_Asignado], T1.[Notificacion.ID_Emp" +
                    "resa], T1.[Notificacion.ID_Sucursal_Origen], T1.[Notificacion.ID_Sucursal_Destin" +
                    "o], T1.[Notificacion.ID_Area], T1.Notificacion_Entidad, T1.[Notificacion.ID_Enti" +
                    "dad], T1.[Notificacion.ID_Notificacion_Relacionada], T1.[Notificacion.Usr_Creaci" +
                    "on], T1.[Notificacion.Fecha_Creacion], T1.[Notificacion.Usr_Modificacion], T1.[N" +
                    "otificacion.Fecha_Modificacion], T1.[Notificacion.Row_Version], T1.Notificacion_" +
                    "Dato1, T1.Notificacion_Dato2, T1.Notificacion_Dato3, T1.Notificacion_Dato4, T1.N" +
                    "otificacion_Dato5, T1.Notificacion_Dato6)\r\n    FROM (\r\n        SELECT \r\n        " +
                    "    T.IDNotificacion AS [Notificacion.ID_Notificacion], \r\n            T.Titulo A" +
                    "S Notificacion_Titulo, \r\n            T.Mensaje AS Notificacion_Mensaje, \r\n      " +
                    "      T.tTipoNotificacion AS [Notificacion.Tipo_Notificacion], \r\n            T.t" +
                    "Estado AS Notificacion_Estado, \r\n            T.FechaNotificacion AS [Notificacio" +
                    "n.Fecha_Notificacion], \r\n            T.FechaLimite AS [Notificacion.Fecha_Limite" +
                    "], \r\n            T.FechaCerrado AS [Notificacion.Fecha_Cerrado], \r\n            T" +
                    ".IDUsuarioAsignado AS [Notificacion.ID_Usuario_Asignado], \r\n            T.IDEmpr" +
                    "esa AS [Notificacion.ID_Empresa], \r\n            T.IDSucursalOrigen AS [Notificac" +
                    "ion.ID_Sucursal_Origen], \r\n            T.IDSucursalDestino AS [Notificacion.ID_S" +
                    "ucursal_Destino], \r\n            T.IDArea AS [Notificacion.ID_Area], \r\n          " +
                    "  T.tEntidad AS Notificacion_Entidad, \r\n            T.IDEntidad AS [Notificacion" +
                    ".ID_Entidad], \r\n            T.IDNotificacionRelacionada AS [Notificacion.ID_Noti" +
                    "ficacion_Relacionada], \r\n            T.UsrCreacion AS [Notificacion.Usr_Creacion" +
                    "], \r\n            T.FechaCreacion AS [Notificacion.Fecha_Creacion], \r\n           " +
                    " T.UsrModificacion AS [Notificacion.Usr_Modificacion], \r\n            T.FechaModi" +
                    "ficacion AS [Notificacion.Fecha_Modificacion], \r\n            T.RowVersion AS [No" +
                    "tificacion.Row_Version], \r\n            T.Dato1 AS Notificacion_Dato1, \r\n        " +
                    "    T.Dato2 AS Notificacion_Dato2, \r\n            T.Dato3 AS Notificacion_Dato3, " +
                    "\r\n            T.Dato4 AS Notificacion_Dato4, \r\n            T.Dato5 AS Notificaci" +
                    "on_Dato5, \r\n            T.Dato6 AS Notificacion_Dato6, \r\n            True AS _fr" +
                    "om0\r\n        FROM IPointEntities.NotificacionSet AS T\r\n    ) AS T1");
            // Pairs the built text with the key for the Notificacion store set. The key, not the
            // method, ties the text to its set.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Notificacion", builder.ToString());
        }
        
        /// <summary>
        /// Returns the view for Notificacion_Accion with 17 constructor arguments, all read through
        /// bracketed aliases. tTipoAccion maps to Tipo_Accion and CerrarNotificacion to
        /// Cerrar_Notificacion. IDNotificacion is copied into ID_Notificacion unchanged, the same
        /// column name that opens the Notificacion view.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView96() {
            // Returned without a StringBuilder, because the concatenated literals form one
            // constant; the result is the same kind of string the builder-based methods produce.
            // For example, an entity with IDNotificacionAccion = 5 and IDNotificacion = 40
            // produces a store row with 5 as the first argument and 40 as the third, following the
            // alias order of the inner SELECT.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Notificacion_Accion", "\r\n    SELECT VALUE -- Constructing Notificacion_Accion\r\n" +
                    "        [IPointModel.Store.Notificacion_Accion](T1.[Notificacion_Accion.ID_Notificacion_Accion], " +
                    "T1.[Notificacion_Accion.Tipo_Accion], T1.[Notificacion_Accion.ID_Notificacion], " +
                    "T1.[Notificacion_Accion.ID_Usuario], T1.[Notificacion_Accion.Comentarios], " +
                    "T1.[Notificacion_Accion.Cerrar_Notificacion], T1.[Notificacion_Accion.Usr_Creacion], " +
                    "T1.[Notificacion_Accion.Fecha_Creacion], T1.[Notificacion_Accion.Usr_Modificacion], " +
                    "T1.[Notificacion_Accion.Fecha_Modificacion], T1.[Notificacion_Accion.Row_Version], " +
                    "T1.[Notificacion_Accion.Dato1], T1.[Notificacion_Accion.Dato2], T1.[Notificacion_Accion.Dato3], " +
                    "T1.[Notificacion_Accion.Dato4], T1.[Notificacion_Accion.Dato5], T1.[Notificacion_Accion.Dato6])\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.IDNotificacionAccion AS [Notificacion_Accion.ID_Notificacion_Accion], \r\n" +
                    "            T.tTipoAccion AS [Notificacion_Accion.Tipo_Accion], \r\n" +
                    "            T.IDNotificacion AS [Notificacion_Accion.ID_Notificacion], \r\n" +
                    "            T.IDUsuario AS [Notificacion_Accion.ID_Usuario], \r\n" +
                    "            T.Comentarios AS [Notificacion_Accion.Comentarios], \r\n" +
                    "            T.CerrarNotificacion AS [Notificacion_Accion.Cerrar_Notificacion], \r\n" +
                    "            T.UsrCreacion AS [Notificacion_Accion.Usr_Creacion], \r\n" +
                    "            T.FechaCreacion AS [Notificacion_Accion.Fecha_Creacion], \r\n" +
                    "            T.UsrModificacion AS [Notificacion_Accion.Usr_Modificacion], \r\n" +
                    "            T.FechaModificacion AS [Notificacion_Accion.Fecha_Modificacion], \r\n" +
                    "            T.RowVersion AS [Notificacion_Accion.Row_Version], \r\n" +
                    "            T.Dato1 AS [Notificacion_Accion.Dato1], \r\n" +
                    "            T.Dato2 AS [Notificacion_Accion.Dato2], \r\n" +
                    "            T.Dato3 AS [Notificacion_Accion.Dato3], \r\n" +
                    "            T.Dato4 AS [Notificacion_Accion.Dato4], \r\n" +
                    "            T.Dato5 AS [Notificacion_Accion.Dato5], \r\n" +
                    "            T.Dato6 AS [Notificacion_Accion.Dato6], \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointEntities.NotificacionAccionSet AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Returns the view for Objetivo_Sucursal with 21 constructor arguments. Two columns follow
        /// the six Dato columns here: tTipo is exposed as Tipo, and CantidadDiasVenta as the
        /// shortened Can_Dias_Venta. The store type's constructor must therefore list them in those
        /// trailing positions.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView97() {
            // Sets an initial capacity of 2300 characters; this sizes the buffer only and has no
            // effect on the query text.
            StringBuilder builder = new StringBuilder(2300);
            // VigenciaDesde and VigenciaHasta become Vigencia_Desde and Vigencia_Hasta with no
            // check that one comes before the other. The view only copies values and applies no
            // filter, so an entity whose Desde is later than its Hasta still yields a store row.
            builder.Append("\r\n    SELECT VALUE -- Constructing Objetivo_Sucursal\r\n        [IPointModel.Store" +
                    ".Objetivo_Sucursal](T1.[Objetivo_Sucursal.ID_Objetivo_Sucursal], T1.[Objetivo_Su" +
                    "cursal.Descripcion], T1.[Objetivo_Sucursal.Objetivo_Monto], T1.[Objetivo_Sucursa" +
                    "l.Objetivo_Unidades], T1.[Objetivo_Sucursal.Vigencia_Desde], T1.[Objetivo_Sucurs" +
                    "al.Vigencia_Hasta], T1.[Objetivo_Sucursal.ID_Sucursal], T1.[Objetivo_Sucursal.Co" +
                    "digo], T1.[Objetivo_Sucursal.Usr_Creacion], T1.[Objetivo_Sucursal.Fecha_Creacion" +
                    "], T1.[Objetivo_Sucursal.Usr_Modificacion], T1.[Objetivo_Sucursal.Fecha_Modifica" +
                    "cion], T1.[Objetivo_Sucursal.Row_Version], T1.[Objetivo_Sucursal.Dato1], T1.[Obj" +
                    "etivo_Sucursal.Dato2], T1.[Objetivo_Sucursal.Dato3], T1.[Objetivo_Sucursal.Dato4" +
                    "], T1.[Objetivo_Sucursal.Dato5], T1.[Objetivo_Sucursal.Dato6], T1.[Objetivo_Sucu" +
                    "rsal.Tipo], T1.[Objetivo_Sucursal.Can_Dias_Venta])\r\n    FROM (\r\n        SELECT \r" +
                    "\n            T.IDObjetivoSucursal AS [Objetivo_Sucursal.ID_Objetivo_Sucursal], \r" +
                    "\n            T.Descripcion AS [Objetivo_Sucursal.Descripcion], \r\n            T.O" +
                    "bjetivoMonto AS [Objetivo_Sucursal.Objetivo_Monto], \r\n            T.ObjetivoUnid" +
                    "ades AS [Objetivo_Sucursal.Objetivo_Unidades], \r\n            T.VigenciaDesde AS " +
                    "[Objetivo_Sucursal.Vigencia_Desde], \r\n            T.VigenciaHasta AS [Objetivo_S" +
                    "ucursal.Vigencia_Hasta], \r\n            T.IDSucursal AS [Objetivo_Sucursal.ID_Suc" +
                    "ursal], \r\n            T.Codigo AS [Objetivo_Sucursal.Codigo], \r\n            T.Us" +
                    "rCreacion AS [Objetivo_Sucursal.Usr_Creacion], \r\n            T.FechaCreacion AS " +
                    "[Objetivo_Sucursal.Fecha_Creacion], \r\n            T.UsrModificacion AS [Objetivo" +
                    "_Sucursal.Usr_Modificacion], \r\n            T.FechaModificacion AS [Objetivo_Sucu" +
                    "rsal.Fecha_Modificacion], \r\n            T.RowVersion AS [Objetivo_Sucursal.Row_V" +
                    "ersion], \r\n            T.Dato1 AS [Objetivo_Sucursal.Dato1], \r\n            T.Dat" +
                    "o2 AS [Objetivo_Sucursal.Dato2], \r\n            T.Dato3 AS [Objetivo_Sucursal.Dat" +
                    "o3], \r\n            T.Dato4 AS [Objetivo_Sucursal.Dato4], \r\n            T.Dato5 A" +
                    "S [Objetivo_Sucursal.Dato5], \r\n            T.Dato6 AS [Objetivo_Sucursal.Dato6]," +
                    " \r\n            T.tTipo AS [Objetivo_Sucursal.Tipo], \r\n            T.CantidadDias" +
                    "Venta AS [Objetivo_Sucursal.Can_Dias_Venta], \r\n            True AS _from0\r\n     " +
                    "   FROM IPointEntities.ObjetivoSucursalSet AS T\r\n    ) AS T1");
            // Pairs the built text with the Objetivo_Sucursal store set key.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Objetivo_Sucursal", builder.ToString());
        }
        
        /// <summary>
        /// Returns the view for Objetivo_Usuario with 17 constructor arguments. It has the same
        /// shape as the Objetivo_Sucursal view, but uses ID_Usuario, Objetivo_Cantidad and
        /// Periodo_Desde/Periodo_Hasta where that view uses ID_Sucursal, Objetivo_Unidades and
        /// Vigencia_Desde/Vigencia_Hasta.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView98() {
            // As in the other methods that return a literal directly, the text is a single
            // constant and PeriodoDesde and PeriodoHasta are copied as they are. For instance, an
            // entity with ObjetivoMonto = 1500 and IDUsuario = 9 yields a store row with 1500 in
            // the third constructor position and 9 in the sixth.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Objetivo_Usuario", "\r\n    SELECT VALUE -- Constructing Objetivo_Usuario\r\n" +
                    "        [IPointModel.Store.Objetivo_Usuario](T1.[Objetivo_Usuario.ID_Objetivo_Usuario], " +
                    "T1.[Objetivo_Usuario.Objetivo_Cantidad], T1.[Objetivo_Usuario.Objetivo_Monto], " +
                    "T1.[Objetivo_Usuario.Periodo_Desde], T1.[Objetivo_Usuario.Periodo_Hasta], " +
                    "T1.[Objetivo_Usuario.ID_Usuario], T1.[Objetivo_Usuario.Usr_Creacion], " +
                    "T1.[Objetivo_Usuario.Fecha_Creacion], T1.[Objetivo_Usuario.Usr_Modificacion], " +
                    "T1.[Objetivo_Usuario.Fecha_Modificacion], T1.[Objetivo_Usuario.Row_Version], " +
                    "T1.[Objetivo_Usuario.Dato1], T1.[Objetivo_Usuario.Dato2], T1.[Objetivo_Usuario.Dato3], " +
                    "T1.[Objetivo_Usuario.Dato4], T1.[Objetivo_Usuario.Dato5], T1.[Objetivo_Usuario.Dato6])\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.IDObjetivoUsuario AS [Objetivo_Usuario.ID_Objetivo_Usuario], \r\n" +
                    "            T.ObjetivoCantidad AS [Objetivo_Usuario.Objetivo_Cantidad], \r\n" +
                    "            T.ObjetivoMonto AS [Objetivo_Usuario.Objetivo_Monto], \r\n" +
                    "            T.PeriodoDesde AS [Objetivo_Usuario.Periodo_Desde], \r\n" +
                    "            T.PeriodoHasta AS [Objetivo_Usuario.Periodo_Hasta], \r\n" +
                    "            T.IDUsuario AS [Objetivo_Usuario.ID_Usuario], \r\n" +
                    "            T.UsrCreacion AS [Objetivo_Usuario.Usr_Creacion], \r\n" +
                    "            T.FechaCreacion AS [Objetivo_Usuario.Fecha_Creacion], \r\n" +
                    "            T.UsrModificacion AS [Objetivo_Usuario.Usr_Modificacion], \r\n" +
                    "            T.FechaModificacion AS [Objetivo_Usuario.Fecha_Modificacion], \r\n" +
                    "            T.RowVersion AS [Objetivo_Usuario.Row_Version], \r\n" +
                    "            T.Dato1 AS [Objetivo_Usuario.Dato1], \r\n" +
                    "            T.Dato2 AS [Objetivo_Usuario.Dato2], \r\n" +
                    "            T.Dato3 AS [Objetivo_Usuario.Dato3], \r\n" +
                    "            T.Dato4 AS [Objetivo_Usuario.Dato4], \r\n" +
                    "            T.Dato5 AS [Objetivo_Usuario.Dato5], \r\n" +
                    "            T.Dato6 AS [Objetivo_Usuario.Dato6], \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointEntities.ObjetivoUsuarioSet AS T\r\n" +
                    "    ) AS T1");
        }
    }
}
