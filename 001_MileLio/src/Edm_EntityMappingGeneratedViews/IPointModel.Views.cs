/*
 * Supplies Entity SQL views for five store entity sets. Each GetView method builds a query that
 * reads one conceptual entity set of IPointEntities and constructs rows of the matching
 * IPointModel.Store type, renaming each property to its column name. Each result is a
 * KeyValuePair: the Key is the store set's full name in IPointModelStoreContainer, and the Value
 * is the query text, so both halves must change together. The methods take no arguments and share
 * no state, so call order does not matter and every call builds a new string. The class is partial
 * and extends EntityViewContainer from System.Data.Mapping, and the methods are private, so only
 * code inside the class can call them.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the PLAN_VENTA_DIARIA store set from PlanVentaDiariaSet. It reads 25
        /// properties: the keys and figures, the nine ID_CAT_PLAN columns, GANANCIA, and the audit
        /// and Dato1 to Dato6 columns that the other views except GetView207 also carry.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView206()
        {
            // The capacity of 2722 characters only sizes the first buffer. If the appended text is
            // longer, the builder grows on its own, so editing the query never requires changing
            // this number; it only affects how many reallocations happen.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2722);
            // The inner SELECT gives each conceptual property a bracketed alias, and the outer
            // SELECT VALUE passes those aliases by position to the PLAN_VENTA_DIARIA constructor.
            // Argument order must therefore follow the store type's property order, and each alias
            // used outside must exist inside. For example, T.FECHA becomes
            // [PLAN_VENTA_DIARIA.FECHA], the third argument, and T.IDObjetivoVentaDiara feeds
            // ID_OBJETIVO_VENTA_DIARIA, the first. Text after -- on the first line is an Entity
            // SQL comment, so nothing else may be written after it on that line.
            builder.Append(@"
    SELECT VALUE -- Constructing PLAN_VENTA_DIARIA
        [IPointModel.Store.PLAN_VENTA_DIARIA](T1.[PLAN_VENTA_DIARIA.ID_OBJETIVO_VENTA_DIARIA], T1.[PLAN_VENTA_DIARIA.ID_SUCURSAL], T1.[PLAN_VENTA_DIARIA.FECHA], T1.[PLAN_VENTA_DIARIA.VENTA_IVA_INC], T1.[PLAN_VENTA_DIARIA.ID_CAT_PLAN_1], T1.[PLAN_VENTA_DIARIA.ID_CAT_PLAN_2], T1.[PLAN_VENTA_DIARIA.ID_CAT_PLAN_3], T1.[PLAN_VENTA_DIARIA.ID_CAT_PLAN_4], T1.[PLAN_VENTA_DIARIA.ID_CAT_PLAN_5], T1.[PLAN_VENTA_DIARIA.ID_CAT_PLAN_6], T1.[PLAN_VENTA_DIARIA.ID_CAT_PLAN_7], T1.[PLAN_VENTA_DIARIA.ID_CAT_PLAN_8], T1.[PLAN_VENTA_DIARIA.ID_CAT_PLAN_9], T1.[PLAN_VENTA_DIARIA.Usr_Creacion], T1.[PLAN_VENTA_DIARIA.Fecha_Creacion], T1.[PLAN_VENTA_DIARIA.Usr_Modificacion], T1.[PLAN_VENTA_DIARIA.Fecha_Modificacion], T1.[PLAN_VENTA_DIARIA.Row_Version], T1.[PLAN_VENTA_DIARIA.Dato1], T1.[PLAN_VENTA_DIARIA.Dato2], T1.[PLAN_VENTA_DIARIA.Dato3], T1.[PLAN_VENTA_DIARIA.Dato4], T1.[PLAN_VENTA_DIARIA.Dato5], T1.[PLAN_VENTA_DIARIA.Dato6], T1.[PLAN_VENTA_DIARIA.GANANCIA])
    FROM (
        SELECT 
            T.IDObjetivoVentaDiara AS [PLAN_VENTA_DIARIA.ID_OBJETIVO_VENTA_DIARIA], 
            T.IDSucursal AS [PLAN_VENTA_DIARIA.ID_SUCURSAL], 
            T.FECHA AS [PLAN_VENTA_DIARIA.FECHA], 
            T.VentaIVAInc AS [PLAN_VENTA_DIARIA.VENTA_IVA_INC], 
            T.ID_CAT_PLAN_1 AS [PLAN_VENTA_DIARIA.ID_CAT_PLAN_1], 
            T.ID_CAT_PLAN_2 AS [PLAN_VENTA_DIARIA.ID_CAT_PLAN_2], 
            T.ID_CAT_PLAN_3 AS [PLAN_VENTA_DIARIA.ID_CAT_PLAN_3], 
            T.ID_CAT_PLAN_4 AS [PLAN_VENTA_DIARIA.ID_CAT_PLAN_4], 
            T.ID_CAT_PLAN_5 AS [PLAN_VENTA_DIARIA.ID_CAT_PLAN_5], 
            T.ID_CAT_PLAN_6 AS [PLAN_VENTA_DIARIA.ID_CAT_PLAN_6], 
            T.ID_CAT_PLAN_7 AS [PLAN_VENTA_DIARIA.ID_CAT_PLAN_7], 
            T.ID_CAT_PLAN_8 AS [PLAN_VENTA_DIARIA.ID_CAT_PLAN_8], 
            T.ID_CAT_PLAN_9 AS [PLAN_VENTA_DIARIA.ID_CAT_PLAN_9], 
            T.UsrCreacion AS [PLAN_VENTA_DIARIA.Usr_Creacion], 
            T.FechaCreacion AS [PLAN_VENTA_DIARIA.Fecha_Creacion], 
            T.UsrModificacion AS [PLAN_VENTA_DIARIA.Usr_Modificacion], 
            T.FechaModificacion AS [PLAN_VENTA_DIARIA.Fecha_Modificacion], 
            T.RowVersion AS [PLAN_VENTA_DIARIA.Row_Version], 
            T.Dato1 AS [PLAN_VENTA_DIARIA.Dato1], 
            T.Dato2 AS [PLAN_VENTA_DIARIA.Dato2], 
            T.Dato3 AS [PLAN_VENTA_DIARIA.Dato3], 
            T.Dato4 AS [PLAN_VENTA_DIARIA.Dato4], 
            T.Dato5 AS [PLAN_VENTA_DIARIA.Dato5], 
            T.Dato6 AS [PLAN_VENTA_DIARIA.Dato6], 
            T.GANANCIA AS [PLAN_VENTA_DIARIA.GANANCIA], 
            True AS _from0
        FROM IPointEntities.PlanVentaDiariaSet AS T
    ) AS T1");
            // The key names the store set that the query constructs. ToString turns the builder's
            // contents into the returned query string.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.PLAN_VENTA_DIARIA", builder.ToString());
        }
        /// <summary>
        /// Builds the view for PLAN_VENTA_DIARIA_CONFIG, the only one of the five whose query is
        /// short enough to be returned as a literal without a StringBuilder.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView207()
        {
            // Only two columns are mapped, and neither audit nor Dato columns appear. Orden keeps
            // its name, while the property IDCategoriaProducto becomes the column ID_CAT_PLAN, so
            // a rename on either side means editing this alias and the constructor argument that
            // reads it.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.PLAN_VENTA_DIARIA_CONFIG", @"
    SELECT VALUE -- Constructing PLAN_VENTA_DIARIA_CONFIG
        [IPointModel.Store.PLAN_VENTA_DIARIA_CONFIG](T1.[PLAN_VENTA_DIARIA_CONFIG.Orden], T1.[PLAN_VENTA_DIARIA_CONFIG.ID_CAT_PLAN])
    FROM (
        SELECT 
            T.Orden AS [PLAN_VENTA_DIARIA_CONFIG.Orden], 
            T.IDCategoriaProducto AS [PLAN_VENTA_DIARIA_CONFIG.ID_CAT_PLAN], 
            True AS _from0
        FROM IPointEntities.PlanVentaDiariaConfigSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the view for the C_Cheque_Emitido store set from ChequeEmitidoSet, following the
        /// same inner-alias and outer-constructor pattern as GetView206.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView208()
        {
            // As in GetView206, 2602 is only a starting capacity; a longer query still fits
            // because the builder expands.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2602);
            // The 25 constructor arguments follow the store type's property order, so a new column
            // must go at its matching position, not just at the end. Property names and column
            // names differ in several places: T.tEstado supplies Estado, T.PagueseA supplies
            // Paguese_A, and T.FechaImpresion supplies FECHA_Impresion. The alias, not the
            // property name, is what the outer SELECT refers to.
            builder.Append(@"
    SELECT VALUE -- Constructing C_Cheque_Emitido
        [IPointModel.Store.C_Cheque_Emitido](T1.[C_Cheque_Emitido.ID_C_Cheque_Emitido], T1.[C_Cheque_Emitido.INGRESO_MANUAL], T1.[C_Cheque_Emitido.FECHA_EMISION], T1.[C_Cheque_Emitido.IMPORTE], T1.[C_Cheque_Emitido.DIAS_VENCIMIENTO], T1.[C_Cheque_Emitido.ID_MONEDA], T1.[C_Cheque_Emitido.Estado], T1.[C_Cheque_Emitido.Serie], T1.[C_Cheque_Emitido.Numero], T1.[C_Cheque_Emitido.ID_PROVEEDOR], T1.[C_Cheque_Emitido.Paguese_A], T1.[C_Cheque_Emitido.FECHA_PAGO_DIFERIDO], T1.[C_Cheque_Emitido.FECHA_Impresion], T1.[C_Cheque_Emitido.ID_BANCO], T1.[C_Cheque_Emitido.Usr_Creacion], T1.[C_Cheque_Emitido.Fecha_Creacion], T1.[C_Cheque_Emitido.Usr_Modificacion], T1.[C_Cheque_Emitido.Fecha_Modificacion], T1.[C_Cheque_Emitido.Row_Version], T1.[C_Cheque_Emitido.Dato1], T1.[C_Cheque_Emitido.Dato2], T1.[C_Cheque_Emitido.Dato3], T1.[C_Cheque_Emitido.Dato4], T1.[C_Cheque_Emitido.Dato5], T1.[C_Cheque_Emitido.Dato6])
    FROM (
        SELECT 
            T.IDChequeEmitido AS [C_Cheque_Emitido.ID_C_Cheque_Emitido], 
            T.IngresoManual AS [C_Cheque_Emitido.INGRESO_MANUAL], 
            T.FechaEmision AS [C_Cheque_Emitido.FECHA_EMISION], 
            T.Importe AS [C_Cheque_Emitido.IMPORTE], 
            T.DiasVencimiento AS [C_Cheque_Emitido.DIAS_VENCIMIENTO], 
            T.IDMoneda AS [C_Cheque_Emitido.ID_MONEDA], 
            T.tEstado AS [C_Cheque_Emitido.Estado], 
            T.Serie AS [C_Cheque_Emitido.Serie], 
            T.Numero AS [C_Cheque_Emitido.Numero], 
            T.IDProveedor AS [C_Cheque_Emitido.ID_PROVEEDOR], 
            T.PagueseA AS [C_Cheque_Emitido.Paguese_A], 
            T.FechaPagoDiferido AS [C_Cheque_Emitido.FECHA_PAGO_DIFERIDO], 
            T.FechaImpresion AS [C_Cheque_Emitido.FECHA_Impresion], 
            T.IDBanco AS [C_Cheque_Emitido.ID_BANCO], 
            T.UsrCreacion AS [C_Cheque_Emitido.Usr_Creacion], 
            T.FechaCreacion AS [C_Cheque_Emitido.Fecha_Creacion], 
            T.UsrModificacion AS [C_Cheque_Emitido.Usr_Modificacion], 
            T.FechaModificacion AS [C_Cheque_Emitido.Fecha_Modificacion], 
            T.RowVersion AS [C_Cheque_Emitido.Row_Version], 
            T.Dato1 AS [C_Cheque_Emitido.Dato1], 
            T.Dato2 AS [C_Cheque_Emitido.Dato2], 
            T.Dato3 AS [C_Cheque_Emitido.Dato3], 
            T.Dato4 AS [C_Cheque_Emitido.Dato4], 
            T.Dato5 AS [C_Cheque_Emitido.Dato5], 
            T.Dato6 AS [C_Cheque_Emitido.Dato6], 
            True AS _from0
        FROM IPointEntities.ChequeEmitidoSet AS T
    ) AS T1");
            // The key must match the constructed type's set, C_Cheque_Emitido in
            // IPointModelStoreContainer; a key for one table paired with another table's query
            // would map the wrong rows.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.C_Cheque_Emitido", builder.ToString());
        }
        /// <summary>
        /// Builds the view for Conf_Contable_Empresa_Gen from ConfContableEmpresaGenSet, with 16
        /// columns: five business columns, then the audit and Dato columns shared with the other
        /// views.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView209()
        {
            // Starting capacity for the query text; the builder resizes if the appended text is
            // longer, so this value does not limit the query.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2091);
            // Each row of ConfContableEmpresaGenSet yields one store row, since there is no WHERE
            // or join. For example, T.tTipoCuenta is aliased to
            // [Conf_Contable_Empresa_Gen.TIPO_CUENTA] and passed as the third constructor
            // argument, after ID_Conf_Contable_Empresa_Gen and ID_EMPRESA.
            builder.Append(@"
    SELECT VALUE -- Constructing Conf_Contable_Empresa_Gen
        [IPointModel.Store.Conf_Contable_Empresa_Gen](T1.[Conf_Contable_Empresa_Gen.ID_Conf_Contable_Empresa_Gen], T1.[Conf_Contable_Empresa_Gen.ID_EMPRESA], T1.[Conf_Contable_Empresa_Gen.TIPO_CUENTA], T1.[Conf_Contable_Empresa_Gen.ID_MONEDA], T1.[Conf_Contable_Empresa_Gen.ID_CUENTA_CONTABLE], T1.[Conf_Contable_Empresa_Gen.Usr_Creacion], T1.[Conf_Contable_Empresa_Gen.Fecha_Creacion], T1.[Conf_Contable_Empresa_Gen.Usr_Modificacion], T1.[Conf_Contable_Empresa_Gen.Fecha_Modificacion], T1.[Conf_Contable_Empresa_Gen.Row_Version], T1.[Conf_Contable_Empresa_Gen.Dato1], T1.[Conf_Contable_Empresa_Gen.Dato2], T1.[Conf_Contable_Empresa_Gen.Dato3], T1.[Conf_Contable_Empresa_Gen.Dato4], T1.[Conf_Contable_Empresa_Gen.Dato5], T1.[Conf_Contable_Empresa_Gen.Dato6])
    FROM (
        SELECT 
            T.IDConfContableEmpresaGen AS [Conf_Contable_Empresa_Gen.ID_Conf_Contable_Empresa_Gen], 
            T.IDEmpresa AS [Conf_Contable_Empresa_Gen.ID_EMPRESA], 
            T.tTipoCuenta AS [Conf_Contable_Empresa_Gen.TIPO_CUENTA], 
            T.IDMoneda AS [Conf_Contable_Empresa_Gen.ID_MONEDA], 
            T.IDCuentaContable AS [Conf_Contable_Empresa_Gen.ID_CUENTA_CONTABLE], 
            T.UsrCreacion AS [Conf_Contable_Empresa_Gen.Usr_Creacion], 
            T.FechaCreacion AS [Conf_Contable_Empresa_Gen.Fecha_Creacion], 
            T.UsrModificacion AS [Conf_Contable_Empresa_Gen.Usr_Modificacion], 
            T.FechaModificacion AS [Conf_Contable_Empresa_Gen.Fecha_Modificacion], 
            T.RowVersion AS [Conf_Contable_Empresa_Gen.Row_Version], 
            T.Dato1 AS [Conf_Contable_Empresa_Gen.Dato1], 
            T.Dato2 AS [Conf_Contable_Empresa_Gen.Dato2], 
            T.Dato3 AS [Conf_Contable_Empresa_Gen.Dato3], 
            T.Dato4 AS [Conf_Contable_Empresa_Gen.Dato4], 
            T.Dato5 AS [Conf_Contable_Empresa_Gen.Dato5], 
            T.Dato6 AS [Conf_Contable_Empresa_Gen.Dato6], 
            True AS _from0
        FROM IPointEntities.ConfContableEmpresaGenSet AS T
    ) AS T1");
            // Pairs the Conf_Contable_Empresa_Gen store set name with the built query.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Conf_Contable_Empresa_Gen", builder.ToString());
        }
        /// <summary>
        /// Builds the largest view, for Recibo_Medio_Pago from ReciboMedioPagoSet, with 62 columns.
        /// Besides the shared Monto, ID_Recibo, ID_Moneda and Valor_Cotizacion columns, they fall
        /// into groups by prefix: Cheque_, Efectivo_, Externo_, Tarjeta_Credito_, Tarjeta_Fid_ and
        /// Vale_.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView210()
        {
            // An initial capacity of 8269 leaves room for this long query in one buffer; if the
            // text grows past it, the builder still expands.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(8269);
            // Every column is projected for every row, whatever ID_Tipo_Medio_Pago holds, because
            // the query has no condition. Several aliases do not follow the property names
            // directly: T.IDChequeBanco feeds Cheque_ID_Banco, T.tTarjetaCreditoTipoTarjeta feeds
            // Tarjeta_Credito_Tipo_Tarjeta, and T.TarjetaCreditoIDDocDevolucionIVAPromo feeds
            // Tarjeta_Credito_Doc_Dev_IVA. The key alias is spelled ID_Recibo_Medio_pago with a
            // lowercase p, and the outer constructor uses that same spelling. Because arguments
            // are positional, inserting a column in the inner list alone changes nothing; the
            // constructor list must gain it at the matching position.
            builder.Append(@"
    SELECT VALUE -- Constructing Recibo_Medio_Pago
        [IPointModel.Store.Recibo_Medio_Pago](T1.[Recibo_Medio_Pago.ID_Recibo_Medio_pago], T1.[Recibo_Medio_Pago.Monto], T1.[Recibo_Medio_Pago.ID_Recibo], T1.[Recibo_Medio_Pago.ID_Moneda], T1.[Recibo_Medio_Pago.Valor_Cotizacion], T1.[Recibo_Medio_Pago.ID_Tipo_Medio_Pago], T1.[Recibo_Medio_Pago.Descripcion], T1.[Recibo_Medio_Pago.Cheque_Titular], T1.[Recibo_Medio_Pago.Cheque_Numero], T1.[Recibo_Medio_Pago.Cheque_Serie], T1.[Recibo_Medio_Pago.Cheque_ID_Banco], T1.[Recibo_Medio_Pago.Cheque_Fecha], T1.[Recibo_Medio_Pago.Cheque_Codigo_Autorizacion], T1.[Recibo_Medio_Pago.Efectivo_Comentarios], T1.[Recibo_Medio_Pago.Externo_Numero], T1.[Recibo_Medio_Pago.Externo_Vencimiento], T1.[Recibo_Medio_Pago.Externo_Comentarios], T1.[Recibo_Medio_Pago.Tarjeta_Credito_ID_Plan_Pagos], T1.[Recibo_Medio_Pago.Tarjeta_Credito_ID_Banco], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Autorizacion], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Autorizacion_Externa], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Fecha_Cobro], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Numero], T1.[Recibo_Medio_Pago.Tarjeta_Credito_BIN], T1.[Recibo_Medio_Pago.Tarjeta_Credito_ID_Promocion], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Monto_Interes], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Monto_Abs_Interes_Empresa], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Monto_Abs_Interes_Banco], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Monto_Dto_Factura], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Monto_Dto_Estado_Cta], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Monto_Arancel], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Lote], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Titular], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Doc_Identidad], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Nro_Ticket], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Fecha_Devuelto], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Tipo_Tarjeta], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Autorizacion_Manual], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Lectura_Manual], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Vencimiento], T1.[Recibo_Medio_Pago.Tarjeta_Credito_ID_Terminal], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Es_Devolucion], T1.[Recibo_Medio_Pago.Tarjeta_Credito_CodComercio], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Doc_Transact], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Doc_Dev_IVA], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Monto_Reintegro_Imp], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Texto_Reintegro_Imp], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Dev_IVA_Texto], T1.[Recibo_Medio_Pago.Tarjeta_Credito_Tipo_Cuenta], T1.[Recibo_Medio_Pago.Tarjeta_Fid_ID_Fidelizacion_Cliente], T1.[Recibo_Medio_Pago.Vale_ID_Documento], T1.[Recibo_Medio_Pago.Usr_Creacion], T1.[Recibo_Medio_Pago.Fecha_Creacion], T1.[Recibo_Medio_Pago.Usr_Modificacion], T1.[Recibo_Medio_Pago.Fecha_Modificacion], T1.[Recibo_Medio_Pago.Row_Version], T1.[Recibo_Medio_Pago.Dato1], T1.[Recibo_Medio_Pago.Dato2], T1.[Recibo_Medio_Pago.Dato3], T1.[Recibo_Medio_Pago.Dato4], T1.[Recibo_Medio_Pago.Dato5], T1.[Recibo_Medio_Pago.Dato6])
    FROM (
        SELECT 
            T.IDReciboMedioPago AS [Recibo_Medio_Pago.ID_Recibo_Medio_pago], 
            T.Monto AS [Recibo_Medio_Pago.Monto], 
            T.IDRecibo AS [Recibo_Medio_Pago.ID_Recibo], 
            T.IDMoneda AS [Recibo_Medio_Pago.ID_Moneda], 
            T.ValorCotizacion AS [Recibo_Medio_Pago.Valor_Cotizacion], 
            T.IDTipoMedioPago AS [Recibo_Medio_Pago.ID_Tipo_Medio_Pago], 
            T.Descripcion AS [Recibo_Medio_Pago.Descripcion], 
            T.ChequeTitular AS [Recibo_Medio_Pago.Cheque_Titular], 
            T.ChequeNumero AS [Recibo_Medio_Pago.Cheque_Numero], 
            T.ChequeSerie AS [Recibo_Medio_Pago.Cheque_Serie], 
            T.IDChequeBanco AS [Recibo_Medio_Pago.Cheque_ID_Banco], 
            T.ChequeFecha AS [Recibo_Medio_Pago.Cheque_Fecha], 
            T.ChequeCodigoAutorizacion AS [Recibo_Medio_Pago.Cheque_Codigo_Autorizacion], 
            T.EfectivoComentarios AS [Recibo_Medio_Pago.Efectivo_Comentarios], 
            T.ExternoNumero AS [Recibo_Medio_Pago.Externo_Numero], 
            T.ExternoVencimiento AS [Recibo_Medio_Pago.Externo_Vencimiento], 
            T.ExternoComentarios AS [Recibo_Medio_Pago.Externo_Comentarios], 
            T.TarjetaCreditoIDPlanPagos AS [Recibo_Medio_Pago.Tarjeta_Credito_ID_Plan_Pagos], 
            T.TarjetaCreditoIDBanco AS [Recibo_Medio_Pago.Tarjeta_Credito_ID_Banco], 
            T.TarjetaCreditoAutorizacion AS [Recibo_Medio_Pago.Tarjeta_Credito_Autorizacion], 
            T.TarjetaCreditoAutorizacionExterna AS [Recibo_Medio_Pago.Tarjeta_Credito_Autorizacion_Externa], 
            T.TarjetaCreditoFechaCobro AS [Recibo_Medio_Pago.Tarjeta_Credito_Fecha_Cobro], 
            T.TarjetaCreditoNumero AS [Recibo_Medio_Pago.Tarjeta_Credito_Numero], 
            T.TarjetaCreditoBIN AS [Recibo_Medio_Pago.Tarjeta_Credito_BIN], 
            T.TarjetaCreditoIDPromocion AS [Recibo_Medio_Pago.Tarjeta_Credito_ID_Promocion], 
            T.TarjetaCreditoMontoInteres AS [Recibo_Medio_Pago.Tarjeta_Credito_Monto_Interes], 
            T.TarjetaCreditoMontoAbsInteresEmpresa AS [Recibo_Medio_Pago.Tarjeta_Credito_Monto_Abs_Interes_Empresa], 
            T.TarjetaCreditoMontoAbsInteresBanco AS [Recibo_Medio_Pago.Tarjeta_Credito_Monto_Abs_Interes_Banco], 
            T.TarjetaCreditoMontoDtoFactura AS [Recibo_Medio_Pago.Tarjeta_Credito_Monto_Dto_Factura], 
            T.TarjetaCreditoMontoDtoEstadoCta AS [Recibo_Medio_Pago.Tarjeta_Credito_Monto_Dto_Estado_Cta], 
            T.TarjetaCreditoMontoArancel AS [Recibo_Medio_Pago.Tarjeta_Credito_Monto_Arancel], 
            T.TarjetaCreditoLote AS [Recibo_Medio_Pago.Tarjeta_Credito_Lote], 
            T.TarjetaCreditoTitular AS [Recibo_Medio_Pago.Tarjeta_Credito_Titular], 
            T.TarjetaCreditoDocIdentidad AS [Recibo_Medio_Pago.Tarjeta_Credito_Doc_Identidad], 
            T.TarjetaCreditoNroTicket AS [Recibo_Medio_Pago.Tarjeta_Credito_Nro_Ticket], 
            T.TarjetaCreditoFechaDevuelto AS [Recibo_Medio_Pago.Tarjeta_Credito_Fecha_Devuelto], 
            T.tTarjetaCreditoTipoTarjeta AS [Recibo_Medio_Pago.Tarjeta_Credito_Tipo_Tarjeta], 
            T.TarjetaCreditoAutorizacionManual AS [Recibo_Medio_Pago.Tarjeta_Credito_Autorizacion_Manual], 
            T.TarjetaCreditoLecturaManual AS [Recibo_Medio_Pago.Tarjeta_Credito_Lectura_Manual], 
            T.TarjetaCreditoVencimiento AS [Recibo_Medio_Pago.Tarjeta_Credito_Vencimiento], 
            T.TarjetaCreditoIDTerminal AS [Recibo_Medio_Pago.Tarjeta_Credito_ID_Terminal], 
            T.TarjetaCreditoEsDevolucion AS [Recibo_Medio_Pago.Tarjeta_Credito_Es_Devolucion], 
            T.TarjetaCreditoCodComercio AS [Recibo_Medio_Pago.Tarjeta_Credito_CodComercio], 
            T.TarjetaCreditoDocTransact AS [Recibo_Medio_Pago.Tarjeta_Credito_Doc_Transact], 
            T.TarjetaCreditoIDDocDevolucionIVAPromo AS [Recibo_Medio_Pago.Tarjeta_Credito_Doc_Dev_IVA], 
            T.TarjetaCreditoMontoReintegroImp AS [Recibo_Medio_Pago.Tarjeta_Credito_Monto_Reintegro_Imp], 
            T.TarjetaCreditoTextoReintegroImp AS [Recibo_Medio_Pago.Tarjeta_Credito_Texto_Reintegro_Imp], 
            T.TarjetaCreditoDevIVATexto AS [Recibo_Medio_Pago.Tarjeta_Credito_Dev_IVA_Texto], 
            T.TarjetaCreditoTipoCuenta AS [Recibo_Medio_Pago.Tarjeta_Credito_Tipo_Cuenta], 
            T.TarjetaFidIDFidelizacionCliente AS [Recibo_Medio_Pago.Tarjeta_Fid_ID_Fidelizacion_Cliente], 
            T.ValeIDDocumento AS [Recibo_Medio_Pago.Vale_ID_Documento], 
            T.UsrCreacion AS [Recibo_Medio_Pago.Usr_Creacion], 
            T.FechaCreacion AS [Recibo_Medio_Pago.Fecha_Creacion], 
            T.UsrModificacion AS [Recibo_Medio_Pago.Usr_Modificacion], 
            T.FechaModificacion AS [Recibo_Medio_Pago.Fecha_Modificacion], 
            T.RowVersion AS [Recibo_Medio_Pago.Row_Version], 
            T.Dato1 AS [Recibo_Medio_Pago.Dato1], 
            T.Dato2 AS [Recibo_Medio_Pago.Dato2], 
            T.Dato3 AS [Recibo_Medio_Pago.Dato3], 
            T.Dato4 AS [Recibo_Medio_Pago.Dato4], 
            T.Dato5 AS [Recibo_Medio_Pago.Dato5], 
            T.Dato6 AS [Recibo_Medio_Pago.Dato6], 
            True AS _from0
        FROM IPointEntities.ReciboMedioPagoSet AS T
    ) AS T1");
            // Returns the Recibo_Medio_Pago key with the built query, completing the five views.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Recibo_Medio_Pago", builder.ToString());
        }
    }
}
