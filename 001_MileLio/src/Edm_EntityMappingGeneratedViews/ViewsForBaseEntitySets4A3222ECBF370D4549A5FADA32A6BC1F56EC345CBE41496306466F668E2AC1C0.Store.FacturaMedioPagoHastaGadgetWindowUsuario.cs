/*
 * Supplies Entity Framework with precomputed Entity SQL views for eight store entity sets of the
 * IPointModelStoreContainer container. Each private GetView method returns a KeyValuePair: the key
 * is the qualified store set name and the value is the query text. Every query reads one
 * conceptual set from IPointEntities, renames each entity property to a store-side alias in an
 * inner SELECT, and builds one IPointModel.Store row from those aliases in an outer SELECT VALUE;
 * there is no WHERE, so each entity yields exactly one row. The methods share no state and need no
 * call order, since each builds a fresh string. Because each view expresses a table in terms of
 * entities, the renames and the argument order must stay in step with both the store and the
 * conceptual models.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;

    /// <summary>
    /// Represents the view container for namespace: IPointModelStoreContainer
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// A view corresponding to "IPointModel.Store" detailed in:
        /// http://msdn.microsoft.com/en-us/library/cc716779.aspx
        /// </summary>
        /// <remarks>
        /// --
        /// SELECT VALUE -- Constructing Factura_Medio_Pago
        /// [IPointModel.Store.Factura_Medio_Pago](T1.[Factura_Medio_Pago.ID_Factura_Medio_pago], T1.[Factura_Medio_Pago.Monto], T1.[Factura_Medio_Pago.ID_Factura], T1.[Factura_Medio_Pago.ID_Moneda_Cotizacion], T1.[Factura_Medio_Pago.ID_Moneda], T1.[Factura_Medio_Pago.Usr_Creacion], T1.[Factura_Medio_Pago.Fecha_Creacion], T1.[Factura_Medio_Pago.Usr_Modificacion], T1.[Factura_Medio_Pago.Fecha_Modificacion], T1.[Factura_Medio_Pago.Row_Version], T1.[Factura_Medio_Pago.Dato1], T1.[Factura_Medio_Pago.Dato2], T1.[Factura_Medio_Pago.Dato3], T1.[Factura_Medio_Pago.Dato4], T1.[Factura_Medio_Pago.Dato5], T1.[Factura_Medio_Pago.Dato6], T1.[Factura_Medio_Pago.Valor_Cotizacion], T1.[Factura_Medio_Pago.ID_Tipo_Medio_Pago], T1.[Factura_Medio_Pago.Descripcion], T1.[Factura_Medio_Pago.Cheque_Titular], T1.[Factura_Medio_Pago.Cheque_Numero], T1.[Factura_Medio_Pago.Cheque_Serie], T1.[Factura_Medio_Pago.Cheque_ID_Banco], T1.[Factura_Medio_Pago.Cheque_Fecha], T1.[Factura_Medio_Pago.Cheque_Codigo_Autorizacion], T1.[Factura_Medio_Pago.Efectivo_Comentarios], T1.[Factura_Medio_Pago.Externo_Numero], T1.[Factura_Medio_Pago.Externo_Vencimiento], T1.[Factura_Medio_Pago.Externo_Comentarios], T1.[Factura_Medio_Pago.Tarjeta_Credito_ID_Plan_Pagos], T1.[Factura_Medio_Pago.Tarjeta_Credito_ID_Banco], T1.[Factura_Medio_Pago.Tarjeta_Credito_Autorizacion], T1.[Factura_Medio_Pago.Tarjeta_Credito_Autorizacion_Externa], T1.[Factura_Medio_Pago.Tarjeta_Credito_Fecha_Cobro], T1.[Factura_Medio_Pago.Tarjeta_Credito_Numero], T1.[Factura_Medio_Pago.Tarjeta_Credito_BIN], T1.[Factura_Medio_Pago.Tarjeta_Credito_ID_Promocion], T1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Interes], T1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Abs_Interes_Empresa], T1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Abs_Interes_Banco], T1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Dto_Factura], T1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Arancel], T1.[Factura_Medio_Pago.Tarjeta_Credito_Lote], T1.[Factura_Medio_Pago.Tarjeta_Credito_Titular], T1.[Factura_Medio_Pago.Tarjeta_Credito_Doc_Identidad], T1.[Factura_Medio_Pago.Tarjeta_Credito_Nro_Ticket], T1.[Factura_Medio_Pago.Tarjeta_Credito_Fecha_Devuelto], T1.[Factura_Medio_Pago.Tarjeta_Credito_Tipo_Tarjeta], T1.[Factura_Medio_Pago.Tarjeta_Credito_Autorizacion_Manual], T1.[Factura_Medio_Pago.Tarjeta_Credito_Lectura_Manual], T1.[Factura_Medio_Pago.Tarjeta_Credito_Vencimiento], T1.[Factura_Medio_Pago.Tarjeta_Credito_ID_Terminal], T1.[Factura_Medio_Pago.Tarjeta_Credito_Es_Devolucion], T1.[Factura_Medio_Pago.Tarjeta_Credito_CodComercio], T1.[Factura_Medio_Pago.Tarjeta_Credito_Doc_Transact], T1.[Factura_Medio_Pago.Tarjeta_Credito_Doc_Dev_IVA], T1.[Factura_Medio_Pago.Tarjeta_Fid_ID_Fidelizacion_Cliente], T1.[Factura_Medio_Pago.Vale_ID_Documento], T1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Dto_Estado_Cta], T1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Reintegro_Imp], T1.[Factura_Medio_Pago.Tarjeta_Credito_Texto_Reintegro_Imp], T1.[Factura_Medio_Pago.Tarjeta_Credito_Dev_IVA_Texto], T1.[Factura_Medio_Pago.Tarjeta_Credito_Tipo_Cuenta])
        /// FROM (
        ///     SELECT 
        ///         T.IDFacturaMediopago AS [Factura_Medio_Pago.ID_Factura_Medio_pago], 
        ///         T.Monto AS [Factura_Medio_Pago.Monto], 
        ///         T.IDFactura AS [Factura_Medio_Pago.ID_Factura], 
        ///         T.IDCotizacion AS [Factura_Medio_Pago.ID_Moneda_Cotizacion], 
        ///         T.IDMoneda AS [Factura_Medio_Pago.ID_Moneda], 
        ///         T.UsrCreacion AS [Factura_Medio_Pago.Usr_Creacion], 
        ///         T.FechaCreacion AS [Factura_Medio_Pago.Fecha_Creacion], 
        ///         T.UsrModificacion AS [Factura_Medio_Pago.Usr_Modificacion], 
        ///         T.FechaModificacion AS [Factura_Medio_Pago.Fecha_Modificacion], 
        ///         T.RowVersion AS [Factura_Medio_Pago.Row_Version], 
        ///         T.Dato1 AS [Factura_Medio_Pago.Dato1], 
        ///         T.Dato2 AS [Factura_Medio_Pago.Dato2], 
        ///         T.Dato3 AS [Factura_Medio_Pago.Dato3], 
        ///         T.Dato4 AS [Factura_Medio_Pago.Dato4], 
        ///         T.Dato5 AS [Factura_Medio_Pago.Dato5], 
        ///         T.Dato6 AS [Factura_Medio_Pago.Dato6], 
        ///         T.ValorCotizacion AS [Factura_Medio_Pago.Valor_Cotizacion], 
        ///         T.IDTipoMedioPago AS [Factura_Medio_Pago.ID_Tipo_Medio_Pago], 
        ///         T.Descripcion AS [Factura_Medio_Pago.Descripcion], 
        ///         T.ChequeTitular AS [Factura_Medio_Pago.Cheque_Titular], 
        ///         T.ChequeNumero AS [Factura_Medio_Pago.Cheque_Numero], 
        ///         T.ChequeSerie AS [Factura_Medio_Pago.Cheque_Serie], 
        ///         T.IDChequeBanco AS [Factura_Medio_Pago.Cheque_ID_Banco], 
        ///         T.ChequeFecha AS [Factura_Medio_Pago.Cheque_Fecha], 
        ///         T.ChequeCodigoAutorizacion AS [Factura_Medio_Pago.Cheque_Codigo_Autorizacion], 
        ///         T.EfectivoComentarios AS [Factura_Medio_Pago.Efectivo_Comentarios], 
        ///         T.ExternoNumero AS [Factura_Medio_Pago.Externo_Numero], 
        ///         T.ExternoVencimiento AS [Factura_Medio_Pago.Externo_Vencimiento], 
        ///         T.ExternoComentarios AS [Factura_Medio_Pago.Externo_Comentarios], 
        ///         T.IDTarjetaCreditoPlanPagos AS [Factura_Medio_Pago.Tarjeta_Credito_ID_Plan_Pagos], 
        ///         T.IDTarjetaCreditoBanco AS [Factura_Medio_Pago.Tarjeta_Credito_ID_Banco], 
        ///         T.TarjetaCreditoAutorizacion AS [Factura_Medio_Pago.Tarjeta_Credito_Autorizacion], 
        ///         T.TarjetaCreditoAutorizacionExterna AS [Factura_Medio_Pago.Tarjeta_Credito_Autorizacion_Externa], 
        ///         T.TarjetaCreditoFechaCobro AS [Factura_Medio_Pago.Tarjeta_Credito_Fecha_Cobro], 
        ///         T.TarjetaCreditoNumero AS [Factura_Medio_Pago.Tarjeta_Credito_Numero], 
        ///         T.TarjetaCreditoBIN AS [Factura_Medio_Pago.Tarjeta_Credito_BIN], 
        ///         T.IDTarjetaCreditoPromocion AS [Factura_Medio_Pago.Tarjeta_Credito_ID_Promocion], 
        ///         T.TarjetaCreditoMontoInteres AS [Factura_Medio_Pago.Tarjeta_Credito_Monto_Interes], 
        ///         T.TarjetaCreditoMontoAbsInteresEmpresa AS [Factura_Medio_Pago.Tarjeta_Credito_Monto_Abs_Interes_Empresa], 
        ///         T.TarjetaCreditoMontoAbsInteresBanco AS [Factura_Medio_Pago.Tarjeta_Credito_Monto_Abs_Interes_Banco], 
        ///         T.TarjetaCreditoMontoDtoFactura AS [Factura_Medio_Pago.Tarjeta_Credito_Monto_Dto_Factura], 
        ///         T.TarjetaCreditoMontoArancel AS [Factura_Medio_Pago.Tarjeta_Credito_Monto_Arancel], 
        ///         T.TarjetaCreditoLote AS [Factura_Medio_Pago.Tarjeta_Credito_Lote], 
        ///         T.TarjetaCreditoTitular AS [Factura_Medio_Pago.Tarjeta_Credito_Titular], 
        ///         T.TarjetaCreditoDocIdentidad AS [Factura_Medio_Pago.Tarjeta_Credito_Doc_Identidad], 
        ///         T.TarjetaCreditoNroTicket AS [Factura_Medio_Pago.Tarjeta_Credito_Nro_Ticket], 
        ///         T.TarjetaCreditoFechaDevuelto AS [Factura_Medio_Pago.Tarjeta_Credito_Fecha_Devuelto], 
        ///         T.tTarjetaCreditoTipoTarjeta AS [Factura_Medio_Pago.Tarjeta_Credito_Tipo_Tarjeta], 
        ///         T.TarjetaCreditoAutorizacionManual AS [Factura_Medio_Pago.Tarjeta_Credito_Autorizacion_Manual], 
        ///         T.TarjetaCreditoLecturaManual AS [Factura_Medio_Pago.Tarjeta_Credito_Lectura_Manual], 
        ///         T.TarjetaCreditoVencimiento AS [Factura_Medio_Pago.Tarjeta_Credito_Vencimiento], 
        ///         T.TarjetaCreditoIDTerminal AS [Factura_Medio_Pago.Tarjeta_Credito_ID_Terminal], 
        ///         T.TarjetaCreditoEsDevolucion AS [Factura_Medio_Pago.Tarjeta_Credito_Es_Devolucion], 
        ///         T.TarjetaCreditoCodComercio AS [Factura_Medio_Pago.Tarjeta_Credito_CodComercio], 
        ///         T.TarjetaCreditoDocTransact AS [Factura_Medio_Pago.Tarjeta_Credito_Doc_Transact], 
        ///         T.TarjetaCreditoIDDocDevIVAPromo AS [Factura_Medio_Pago.Tarjeta_Credito_Doc_Dev_IVA], 
        ///         T.TarjetaFidIDFidelizacionCliente AS [Factura_Medio_Pago.Tarjeta_Fid_ID_Fidelizacion_Cliente], 
        ///         T.ValeIDDocumento AS [Factura_Medio_Pago.Vale_ID_Documento], 
        ///         T.TarjetaCreditoMontoDtoEstadoCta AS [Factura_Medio_Pago.Tarjeta_Credito_Monto_Dto_Estado_Cta], 
        ///         T.TarjetaCreditoMontoReintegroImp AS [Factura_Medio_Pago.Tarjeta_Credito_Monto_Reintegro_Imp], 
        ///         T.TarjetaCreditoTextoReintegroImp AS [Factura_Medio_Pago.Tarjeta_Credito_Texto_Reintegro_Imp], 
        ///         T.TarjetaCreditoDevIVATexto AS [Factura_Medio_Pago.Tarjeta_Credito_Dev_IVA_Texto], 
        ///         T.TarjetaCreditoTipoCuenta AS [Factura_Medio_Pago.Tarjeta_Credito_Tipo_Cuenta], 
        ///         True AS _from0
        ///     FROM IPointEntities.FacturaMedioPagoSet AS T
        /// ) AS T1
        /// </remarks>
        private System.Collections.Generic.KeyValuePair<string, string> GetView60()
        {
            // The initial capacity reserves room for the whole query before the appends start, so
            // the buffer need not be reallocated while the text is assembled. If the query text is
            // ever lengthened beyond this figure, the result is still correct because
            // StringBuilder grows on demand; only the up-front sizing would no longer cover it.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(8516);
            // The chunks are joined with no separator, and their split points ignore token
            // boundaries. This chunk ends in "[IPointModel.Stor" and the next begins with
            // "e.Factura_Medio_Pago]", which together give
            // "[IPointModel.Store.Factura_Medio_Pago]". Both of these chunks are 80 characters
            // long. Any edit must keep each split identifier whole once the pieces are joined. The
            // leading CR LF and spaces only lay out the text, because whitespace between Entity
            // SQL tokens carries no meaning.
            builder.Append("\r\n    SELECT VALUE -- Constructing Factura_Medio_Pago\r\n        [IPointModel.Stor");
            // An Entity SQL type constructor binds its arguments by position, in the order of the
            // IPointModel.Store.Factura_Medio_Pago properties, and not by alias name. This first
            // argument therefore has to feed the first store property, the key column. If two T1
            // references of compatible type were swapped, their values would be silently exchanged
            // in the row rather than raising an error.
            builder.Append("e.Factura_Medio_Pago](T1.[Factura_Medio_Pago.ID_Factura_Medio_pago], T1.[Factura");
            // Here "Factura_Medio_Pago.I" and "D_Moneda_Cotizacion]" rejoin into one bracketed
            // reference. In the inner SELECT, that alias is filled from the entity property
            // IDCotizacion and not from a property of the same name. Tracing a value through both
            // layers therefore means following the alias, not the spelling of the column.
            builder.Append("_Medio_Pago.Monto], T1.[Factura_Medio_Pago.ID_Factura], T1.[Factura_Medio_Pago.I");
            // ID_Moneda, taken from entity property IDMoneda, is the fifth argument. It is
            // followed by the audit columns for creation and modification user and date, which
            // keep the same relative order in both the outer constructor and the inner projection.
            builder.Append("D_Moneda_Cotizacion], T1.[Factura_Medio_Pago.ID_Moneda], T1.[Factura_Medio_Pago.");
            builder.Append("Usr_Creacion], T1.[Factura_Medio_Pago.Fecha_Creacion], T1.[Factura_Medio_Pago.Us");
            // Row_Version is read from the entity's RowVersion property and passed through
            // unchanged, so whatever the entity carries is what the store row receives; this view
            // performs no conversion or comparison on it.
            builder.Append("r_Modificacion], T1.[Factura_Medio_Pago.Fecha_Modificacion], T1.[Factura_Medio_P");
            // This chunk ends with a comma and a space, and the next starts directly with "T1.",
            // so separators as well as identifiers can fall across chunk boundaries. Dato1 and
            // Dato2 begin the run of six generic columns, Dato1 to Dato6, each copied from the
            // entity property of the same name.
            builder.Append("ago.Row_Version], T1.[Factura_Medio_Pago.Dato1], T1.[Factura_Medio_Pago.Dato2], ");
            builder.Append("T1.[Factura_Medio_Pago.Dato3], T1.[Factura_Medio_Pago.Dato4], T1.[Factura_Medio_");
            // "Valor_Cotizac" here and "ion]" at the start of the next chunk form
            // Valor_Cotizacion, the seventeenth argument. It comes straight after Dato6 even
            // though the inner SELECT lists ValorCotizacion in the same position, so both layers
            // keep one order.
            builder.Append("Pago.Dato5], T1.[Factura_Medio_Pago.Dato6], T1.[Factura_Medio_Pago.Valor_Cotizac");
            builder.Append("ion], T1.[Factura_Medio_Pago.ID_Tipo_Medio_Pago], T1.[Factura_Medio_Pago.Descrip");
            // The cheque-related columns begin with Cheque_Titular. The two layers list them in
            // the same sequence: Titular, Numero, Serie, ID_Banco, Fecha and Codigo_Autorizacion.
            // That shared sequence is what the positional constructor relies on.
            builder.Append("cion], T1.[Factura_Medio_Pago.Cheque_Titular], T1.[Factura_Medio_Pago.Cheque_Num");
            // Cheque_ID_Banco is split as "Cheque_ID_Ban" and "co]". Its value comes from the
            // entity property IDChequeBanco, where the ID prefix comes first, unlike the
            // store-side name.
            builder.Append("ero], T1.[Factura_Medio_Pago.Cheque_Serie], T1.[Factura_Medio_Pago.Cheque_ID_Ban");
            builder.Append("co], T1.[Factura_Medio_Pago.Cheque_Fecha], T1.[Factura_Medio_Pago.Cheque_Codigo_");
            // Efectivo_Comentarios is a single column between the cheque group and the three
            // Externo columns (Numero, Vencimiento, Comentarios). Each of these keeps its place in
            // both the argument list and the inner projection.
            builder.Append("Autorizacion], T1.[Factura_Medio_Pago.Efectivo_Comentarios], T1.[Factura_Medio_P");
            builder.Append("ago.Externo_Numero], T1.[Factura_Medio_Pago.Externo_Vencimiento], T1.[Factura_Me");
            // The long Tarjeta_Credito group starts here with Tarjeta_Credito_ID_Plan_Pagos, split
            // as "..._ID_Plan_Pa" and "gos]". Its value is read from the entity property
            // IDTarjetaCreditoPlanPagos.
            builder.Append("dio_Pago.Externo_Comentarios], T1.[Factura_Medio_Pago.Tarjeta_Credito_ID_Plan_Pa");
            builder.Append("gos], T1.[Factura_Medio_Pago.Tarjeta_Credito_ID_Banco], T1.[Factura_Medio_Pago.T");
            // Tarjeta_Credito_Autorizacion and Tarjeta_Credito_Autorizacion_Externa are separate
            // arguments. The second is split as "Autorizacio" and "n_Externa]", so a search for
            // the full name in this source finds only the inner alias and the doc comment, not
            // this outer reference.
            builder.Append("arjeta_Credito_Autorizacion], T1.[Factura_Medio_Pago.Tarjeta_Credito_Autorizacio");
            builder.Append("n_Externa], T1.[Factura_Medio_Pago.Tarjeta_Credito_Fecha_Cobro], T1.[Factura_Med");
            // Tarjeta_Credito_Numero and Tarjeta_Credito_BIN are adjacent arguments, both copied
            // from entity properties of matching spelling without the underscores
            // (TarjetaCreditoNumero, TarjetaCreditoBIN).
            builder.Append("io_Pago.Tarjeta_Credito_Numero], T1.[Factura_Medio_Pago.Tarjeta_Credito_BIN], T1");
            builder.Append(".[Factura_Medio_Pago.Tarjeta_Credito_ID_Promocion], T1.[Factura_Medio_Pago.Tarje");
            // The three interest amounts, Monto_Interes, Monto_Abs_Interes_Empresa and
            // Monto_Abs_Interes_Banco, follow Tarjeta_Credito_ID_Promocion in this order. The
            // inner SELECT lists their sources in the same order.
            builder.Append("ta_Credito_Monto_Interes], T1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Abs_Inte");
            builder.Append("res_Empresa], T1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Abs_Interes_Banco], T");
            builder.Append("1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Dto_Factura], T1.[Factura_Medio_Pago");
            // Monto_Arancel, Lote and Titular follow Monto_Dto_Factura. Like every other column in
            // this view, each is a one-to-one copy of a single entity property, with no computed
            // expression.
            builder.Append(".Tarjeta_Credito_Monto_Arancel], T1.[Factura_Medio_Pago.Tarjeta_Credito_Lote], T");
            builder.Append("1.[Factura_Medio_Pago.Tarjeta_Credito_Titular], T1.[Factura_Medio_Pago.Tarjeta_C");
            // Doc_Identidad and Nro_Ticket are consecutive arguments. Their inner sources are
            // TarjetaCreditoDocIdentidad and TarjetaCreditoNroTicket.
            builder.Append("redito_Doc_Identidad], T1.[Factura_Medio_Pago.Tarjeta_Credito_Nro_Ticket], T1.[F");
            builder.Append("actura_Medio_Pago.Tarjeta_Credito_Fecha_Devuelto], T1.[Factura_Medio_Pago.Tarjet");
            // Tarjeta_Credito_Tipo_Tarjeta is filled from the entity property spelled
            // tTarjetaCreditoTipoTarjeta, with a leading lower-case t. Renaming either side
            // requires changing the matching alias line in the inner SELECT as well.
            builder.Append("a_Credito_Tipo_Tarjeta], T1.[Factura_Medio_Pago.Tarjeta_Credito_Autorizacion_Man");
            builder.Append("ual], T1.[Factura_Medio_Pago.Tarjeta_Credito_Lectura_Manual], T1.[Factura_Medio_");
            // Vencimiento and ID_Terminal sit between Lectura_Manual and Es_Devolucion. "ID_Ter"
            // and "minal]" rejoin across this chunk boundary.
            builder.Append("Pago.Tarjeta_Credito_Vencimiento], T1.[Factura_Medio_Pago.Tarjeta_Credito_ID_Ter");
            builder.Append("minal], T1.[Factura_Medio_Pago.Tarjeta_Credito_Es_Devolucion], T1.[Factura_Medio");
            builder.Append("_Pago.Tarjeta_Credito_CodComercio], T1.[Factura_Medio_Pago.Tarjeta_Credito_Doc_T");
            // Tarjeta_Credito_Doc_Dev_IVA is not named after its source. The inner SELECT fills it
            // from TarjetaCreditoIDDocDevIVAPromo, which is the only link between the two names.
            builder.Append("ransact], T1.[Factura_Medio_Pago.Tarjeta_Credito_Doc_Dev_IVA], T1.[Factura_Medio");
            // Tarjeta_Fid_ID_Fidelizacion_Cliente and Vale_ID_Documento are the only columns in
            // this view outside the Cheque, Efectivo, Externo and Tarjeta_Credito prefixes after
            // the common ones. They sit between Doc_Dev_IVA and the last Tarjeta_Credito columns,
            // in both layers.
            builder.Append("_Pago.Tarjeta_Fid_ID_Fidelizacion_Cliente], T1.[Factura_Medio_Pago.Vale_ID_Docum");
            builder.Append("ento], T1.[Factura_Medio_Pago.Tarjeta_Credito_Monto_Dto_Estado_Cta], T1.[Factura");
            builder.Append("_Medio_Pago.Tarjeta_Credito_Monto_Reintegro_Imp], T1.[Factura_Medio_Pago.Tarjeta");
            builder.Append("_Credito_Texto_Reintegro_Imp], T1.[Factura_Medio_Pago.Tarjeta_Credito_Dev_IVA_Te");
            // The closing parenthesis after Tarjeta_Credito_Tipo_Cuenta ends the constructor with
            // its sixty-third argument. The rest of this chunk opens the FROM clause whose inner
            // SELECT defines every T1 alias referenced above. Adding a store column means adding
            // both an argument here, at the property's position, and an alias in the inner list.
            builder.Append("xto], T1.[Factura_Medio_Pago.Tarjeta_Credito_Tipo_Cuenta])\r\n    FROM (\r\n        ");
            // The inner projection begins. Bracketed aliases are needed because each contains a
            // dot, as in [Factura_Medio_Pago.ID_Factura_Medio_pago]. Without brackets, Entity SQL
            // would read that dot as member access instead of part of one name.
            builder.Append("SELECT \r\n            T.IDFacturaMediopago AS [Factura_Medio_Pago.ID_Factura_Medi");
            builder.Append("o_pago], \r\n            T.Monto AS [Factura_Medio_Pago.Monto], \r\n            T.ID");
            // IDCotizacion is aliased to Factura_Medio_Pago.ID_Moneda_Cotizacion, the fourth
            // argument of the constructor. This is a rename across different words, not just a
            // change of separators.
            builder.Append("Factura AS [Factura_Medio_Pago.ID_Factura], \r\n            T.IDCotizacion AS [Fac");
            builder.Append("tura_Medio_Pago.ID_Moneda_Cotizacion], \r\n            T.IDMoneda AS [Factura_Medi");
            builder.Append("o_Pago.ID_Moneda], \r\n            T.UsrCreacion AS [Factura_Medio_Pago.Usr_Creaci");
            builder.Append("on], \r\n            T.FechaCreacion AS [Factura_Medio_Pago.Fecha_Creacion], \r\n   ");
            builder.Append("         T.UsrModificacion AS [Factura_Medio_Pago.Usr_Modificacion], \r\n         ");
            builder.Append("   T.FechaModificacion AS [Factura_Medio_Pago.Fecha_Modificacion], \r\n           ");
            // RowVersion feeds Row_Version unchanged. The six Dato aliases that follow copy their
            // like-named properties one for one.
            builder.Append(" T.RowVersion AS [Factura_Medio_Pago.Row_Version], \r\n            T.Dato1 AS [Fac");
            builder.Append("tura_Medio_Pago.Dato1], \r\n            T.Dato2 AS [Factura_Medio_Pago.Dato2], \r\n ");
            builder.Append("           T.Dato3 AS [Factura_Medio_Pago.Dato3], \r\n            T.Dato4 AS [Fact");
            builder.Append("ura_Medio_Pago.Dato4], \r\n            T.Dato5 AS [Factura_Medio_Pago.Dato5], \r\n  ");
            // ValorCotizacion is split as "T.ValorCotizacion" and " AS [...Valor_Cotizacion]". The
            // leading space in the next chunk is what keeps the keyword AS separated from the
            // property name.
            builder.Append("          T.Dato6 AS [Factura_Medio_Pago.Dato6], \r\n            T.ValorCotizacion");
            builder.Append(" AS [Factura_Medio_Pago.Valor_Cotizacion], \r\n            T.IDTipoMedioPago AS [F");
            builder.Append("actura_Medio_Pago.ID_Tipo_Medio_Pago], \r\n            T.Descripcion AS [Factura_M");
            builder.Append("edio_Pago.Descripcion], \r\n            T.ChequeTitular AS [Factura_Medio_Pago.Che");
            // ChequeNumero's alias ends with "]" and the comma begins the next chunk, so the
            // separator is carried there. Dropping or doubling it while editing would make the
            // projection unparsable.
            builder.Append("que_Titular], \r\n            T.ChequeNumero AS [Factura_Medio_Pago.Cheque_Numero]");
            builder.Append(", \r\n            T.ChequeSerie AS [Factura_Medio_Pago.Cheque_Serie], \r\n          ");
            // The store column Cheque_ID_Banco is fed from IDChequeBanco. The ID prefix sits at
            // the start of the entity property but in the middle of the store name, and only this
            // alias line connects them.
            builder.Append("  T.IDChequeBanco AS [Factura_Medio_Pago.Cheque_ID_Banco], \r\n            T.Chequ");
            builder.Append("eFecha AS [Factura_Medio_Pago.Cheque_Fecha], \r\n            T.ChequeCodigoAutoriz");
            builder.Append("acion AS [Factura_Medio_Pago.Cheque_Codigo_Autorizacion], \r\n            T.Efecti");
            builder.Append("voComentarios AS [Factura_Medio_Pago.Efectivo_Comentarios], \r\n            T.Exte");
            builder.Append("rnoNumero AS [Factura_Medio_Pago.Externo_Numero], \r\n            T.ExternoVencimi");
            builder.Append("ento AS [Factura_Medio_Pago.Externo_Vencimiento], \r\n            T.ExternoComenta");
            // The entity property IDTarjetaCreditoPlanPagos, split across this chunk and the next
            // as "T.IDTarjetaCredi" plus "toPlanPagos", becomes Tarjeta_Credito_ID_Plan_Pagos.
            builder.Append("rios AS [Factura_Medio_Pago.Externo_Comentarios], \r\n            T.IDTarjetaCredi");
            builder.Append("toPlanPagos AS [Factura_Medio_Pago.Tarjeta_Credito_ID_Plan_Pagos], \r\n           ");
            builder.Append(" T.IDTarjetaCreditoBanco AS [Factura_Medio_Pago.Tarjeta_Credito_ID_Banco], \r\n   ");
            builder.Append("         T.TarjetaCreditoAutorizacion AS [Factura_Medio_Pago.Tarjeta_Credito_Aut");
            builder.Append("orizacion], \r\n            T.TarjetaCreditoAutorizacionExterna AS [Factura_Medio_");
            builder.Append("Pago.Tarjeta_Credito_Autorizacion_Externa], \r\n            T.TarjetaCreditoFechaC");
            builder.Append("obro AS [Factura_Medio_Pago.Tarjeta_Credito_Fecha_Cobro], \r\n            T.Tarjet");
            builder.Append("aCreditoNumero AS [Factura_Medio_Pago.Tarjeta_Credito_Numero], \r\n            T.T");
            // TarjetaCreditoBIN maps to Tarjeta_Credito_BIN, keeping the upper-case BIN. This
            // chunk ends with "T.ID", the start of the source for the promotion column,
            // IDTarjetaCreditoPromocion.
            builder.Append("arjetaCreditoBIN AS [Factura_Medio_Pago.Tarjeta_Credito_BIN], \r\n            T.ID");
            builder.Append("TarjetaCreditoPromocion AS [Factura_Medio_Pago.Tarjeta_Credito_ID_Promocion], \r\n");
            builder.Append("            T.TarjetaCreditoMontoInteres AS [Factura_Medio_Pago.Tarjeta_Credito_");
            builder.Append("Monto_Interes], \r\n            T.TarjetaCreditoMontoAbsInteresEmpresa AS [Factura");
            builder.Append("_Medio_Pago.Tarjeta_Credito_Monto_Abs_Interes_Empresa], \r\n            T.TarjetaC");
            builder.Append("reditoMontoAbsInteresBanco AS [Factura_Medio_Pago.Tarjeta_Credito_Monto_Abs_Inte");
            builder.Append("res_Banco], \r\n            T.TarjetaCreditoMontoDtoFactura AS [Factura_Medio_Pago");
            builder.Append(".Tarjeta_Credito_Monto_Dto_Factura], \r\n            T.TarjetaCreditoMontoArancel ");
            builder.Append("AS [Factura_Medio_Pago.Tarjeta_Credito_Monto_Arancel], \r\n            T.TarjetaCr");
            builder.Append("editoLote AS [Factura_Medio_Pago.Tarjeta_Credito_Lote], \r\n            T.TarjetaC");
            builder.Append("reditoTitular AS [Factura_Medio_Pago.Tarjeta_Credito_Titular], \r\n            T.T");
            builder.Append("arjetaCreditoDocIdentidad AS [Factura_Medio_Pago.Tarjeta_Credito_Doc_Identidad],");
            builder.Append(" \r\n            T.TarjetaCreditoNroTicket AS [Factura_Medio_Pago.Tarjeta_Credito_");
            builder.Append("Nro_Ticket], \r\n            T.TarjetaCreditoFechaDevuelto AS [Factura_Medio_Pago.");
            // The source property tTarjetaCreditoTipoTarjeta starts with a lower-case t and is
            // aliased to Tarjeta_Credito_Tipo_Tarjeta. The entity property must keep exactly this
            // spelling for the view to resolve.
            builder.Append("Tarjeta_Credito_Fecha_Devuelto], \r\n            T.tTarjetaCreditoTipoTarjeta AS [");
            builder.Append("Factura_Medio_Pago.Tarjeta_Credito_Tipo_Tarjeta], \r\n            T.TarjetaCredito");
            builder.Append("AutorizacionManual AS [Factura_Medio_Pago.Tarjeta_Credito_Autorizacion_Manual], ");
            builder.Append("\r\n            T.TarjetaCreditoLecturaManual AS [Factura_Medio_Pago.Tarjeta_Credi");
            builder.Append("to_Lectura_Manual], \r\n            T.TarjetaCreditoVencimiento AS [Factura_Medio_");
            builder.Append("Pago.Tarjeta_Credito_Vencimiento], \r\n            T.TarjetaCreditoIDTerminal AS [");
            builder.Append("Factura_Medio_Pago.Tarjeta_Credito_ID_Terminal], \r\n            T.TarjetaCreditoE");
            builder.Append("sDevolucion AS [Factura_Medio_Pago.Tarjeta_Credito_Es_Devolucion], \r\n           ");
            builder.Append(" T.TarjetaCreditoCodComercio AS [Factura_Medio_Pago.Tarjeta_Credito_CodComercio]");
            builder.Append(", \r\n            T.TarjetaCreditoDocTransact AS [Factura_Medio_Pago.Tarjeta_Credi");
            // TarjetaCreditoIDDocDevIVAPromo is aliased to Tarjeta_Credito_Doc_Dev_IVA, dropping
            // both the ID and the Promo parts of the name. The store column therefore has no
            // spelling relation to its entity property.
            builder.Append("to_Doc_Transact], \r\n            T.TarjetaCreditoIDDocDevIVAPromo AS [Factura_Med");
            // TarjetaFidIDFidelizacionCliente, split as "...Fidelizacion" plus "Cl" and "iente",
            // feeds Tarjeta_Fid_ID_Fidelizacion_Cliente, the fifty-seventh constructor argument.
            builder.Append("io_Pago.Tarjeta_Credito_Doc_Dev_IVA], \r\n            T.TarjetaFidIDFidelizacionCl");
            builder.Append("iente AS [Factura_Medio_Pago.Tarjeta_Fid_ID_Fidelizacion_Cliente], \r\n           ");
            // ValeIDDocumento becomes Vale_ID_Documento. The chunk ends with "T.Ta", the first
            // letters of TarjetaCreditoMontoDtoEstadoCta, which starts the last five
            // Tarjeta_Credito aliases.
            builder.Append(" T.ValeIDDocumento AS [Factura_Medio_Pago.Vale_ID_Documento], \r\n            T.Ta");
            builder.Append("rjetaCreditoMontoDtoEstadoCta AS [Factura_Medio_Pago.Tarjeta_Credito_Monto_Dto_E");
            builder.Append("stado_Cta], \r\n            T.TarjetaCreditoMontoReintegroImp AS [Factura_Medio_Pa");
            builder.Append("go.Tarjeta_Credito_Monto_Reintegro_Imp], \r\n            T.TarjetaCreditoTextoRein");
            builder.Append("tegroImp AS [Factura_Medio_Pago.Tarjeta_Credito_Texto_Reintegro_Imp], \r\n        ");
            builder.Append("    T.TarjetaCreditoDevIVATexto AS [Factura_Medio_Pago.Tarjeta_Credito_Dev_IVA_T");
            builder.Append("exto], \r\n            T.TarjetaCreditoTipoCuenta AS [Factura_Medio_Pago.Tarjeta_C");
            // The constant column _from0 is true for every row, and the outer constructor does not
            // reference it. "IPointEntities.F" here and "acturaMedioPagoSet" in the next chunk
            // form the conceptual set name that the whole view reads.
            builder.Append("redito_Tipo_Cuenta], \r\n            True AS _from0\r\n        FROM IPointEntities.F");
            // This closes the subquery and names it T1, the prefix used by every constructor
            // argument. Without this alias, none of the T1 references in the outer SELECT would
            // resolve.
            builder.Append("acturaMedioPagoSet AS T\r\n    ) AS T1");
            // The key joins the store container name and the store entity set name with a dot. The
            // query reads IPointEntities.FacturaMedioPagoSet, so this pair tells Entity Framework
            // how rows of the Factura_Medio_Pago table are derived from those entities. ToString
            // is called once, after all the appends.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Factura_Medio_Pago", builder.ToString());
        }
        /// <summary>
        /// A view corresponding to "IPointModel.Store" detailed in:
        /// http://msdn.microsoft.com/en-us/library/cc716779.aspx
        /// </summary>
        /// <remarks>
        /// --
        /// SELECT VALUE -- Constructing Falla_Mercaderia
        /// [IPointModel.Store.Falla_Mercaderia](T1.[Falla_Mercaderia.ID_Falla_SKU], T1.[Falla_Mercaderia.Falla], T1.[Falla_Mercaderia.Descripcion], T1.[Falla_Mercaderia.ID_TIPO_FALLA], T1.[Falla_Mercaderia.Usr_Creacion], T1.[Falla_Mercaderia.Fecha_Creacion], T1.[Falla_Mercaderia.Usr_Modificacion], T1.[Falla_Mercaderia.Fecha_Modificacion], T1.[Falla_Mercaderia.Row_Version], T1.[Falla_Mercaderia.Dato1], T1.[Falla_Mercaderia.Dato2], T1.[Falla_Mercaderia.Dato3], T1.[Falla_Mercaderia.Dato4], T1.[Falla_Mercaderia.Dato5], T1.[Falla_Mercaderia.Dato6], T1.[Falla_Mercaderia.Borrado])
        /// FROM (
        ///     SELECT 
        ///         T.IDFallaSKU AS [Falla_Mercaderia.ID_Falla_SKU], 
        ///         T.Falla AS [Falla_Mercaderia.Falla], 
        ///         T.Descripcion AS [Falla_Mercaderia.Descripcion], 
        ///         T.IDTipoFalla AS [Falla_Mercaderia.ID_TIPO_FALLA], 
        ///         T.UsrCreacion AS [Falla_Mercaderia.Usr_Creacion], 
        ///         T.FechaCreacion AS [Falla_Mercaderia.Fecha_Creacion], 
        ///         T.UsrModificacion AS [Falla_Mercaderia.Usr_Modificacion], 
        ///         T.FechaModificacion AS [Falla_Mercaderia.Fecha_Modificacion], 
        ///         T.RowVersion AS [Falla_Mercaderia.Row_Version], 
        ///         T.Dato1 AS [Falla_Mercaderia.Dato1], 
        ///         T.Dato2 AS [Falla_Mercaderia.Dato2], 
        ///         T.Dato3 AS [Falla_Mercaderia.Dato3], 
        ///         T.Dato4 AS [Falla_Mercaderia.Dato4], 
        ///         T.Dato5 AS [Falla_Mercaderia.Dato5], 
        ///         T.Dato6 AS [Falla_Mercaderia.Dato6], 
        ///         T.Borrado AS [Falla_Mercaderia.Borrado], 
        ///         True AS _from0
        ///     FROM IPointEntities.FallaMercaderiaSet AS T
        /// ) AS T1
        /// </remarks>
        private System.Collections.Generic.KeyValuePair<string, string> GetView61()
        {
            // Falla_Mercaderia takes sixteen arguments, built from one literal without a
            // StringBuilder. IDFallaSKU becomes ID_Falla_SKU, and IDTipoFalla becomes the
            // all-capitals ID_TIPO_FALLA. The constructor therefore refers to
            // T1.[Falla_Mercaderia.ID_TIPO_FALLA] with that exact casing. Borrado is the last
            // column and is copied directly from the entity.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Falla_Mercaderia", "\r\n    SELECT VALUE -- Constructing Falla_Mercaderia\r\n        [IPointModel.Store.Falla_Mercaderia](T1.[Falla_Mercaderia.ID_Falla_SKU], T1.[Falla_Mercaderia.Falla], T1.[Falla_Mercaderia.Descripcion], T1.[Falla_Mercaderia.ID_TIPO_FALLA], T1.[Falla_Mercaderia.Usr_Creacion], T1.[Falla_Mercaderia.Fecha_Creacion], T1.[Falla_Mercaderia.Usr_Modificacion], T1.[Falla_Mercaderia.Fecha_Modificacion], T1.[Falla_Mercaderia.Row_Version], T1.[Falla_Mercaderia.Dato1], T1.[Falla_Mercaderia.Dato2], T1.[Falla_Mercaderia.Dato3], T1.[Falla_Mercaderia.Dato4], T1.[Falla_Mercaderia.Dato5], T1.[Falla_Mercaderia.Dato6], T1.[Falla_Mercaderia.Borrado])\r\n    FROM (\r\n        SELECT \r\n            T.IDFallaSKU AS [Falla_Mercaderia.ID_Falla_SKU], \r\n            T.Falla AS [Falla_Mercaderia.Falla], \r\n            T.Descripcion AS [Falla_Mercaderia.Descripcion], \r\n            T.IDTipoFalla AS [Falla_Mercaderia.ID_TIPO_FALLA], \r\n            T.UsrCreacion AS [Falla_Mercaderia.Usr_Creacion], \r\n            T.FechaCreacion AS [Falla_Mercaderia.Fecha_Creacion], \r\n            T.UsrModificacion AS [Falla_Mercaderia.Usr_Modificacion], \r\n            T.FechaModificacion AS [Falla_Mercaderia.Fecha_Modificacion], \r\n            T.RowVersion AS [Falla_Mercaderia.Row_Version], \r\n            T.Dato1 AS [Falla_Mercaderia.Dato1], \r\n            T.Dato2 AS [Falla_Mercaderia.Dato2], \r\n            T.Dato3 AS [Falla_Mercaderia.Dato3], \r\n            T.Dato4 AS [Falla_Mercaderia.Dato4], \r\n            T.Dato5 AS [Falla_Mercaderia.Dato5], \r\n            T.Dato6 AS [Falla_Mercaderia.Dato6], \r\n            T.Borrado AS [Falla_Mercaderia.Borrado], \r\n            True AS _from0\r\n        FROM IPointEntities.FallaMercaderiaSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// A view corresponding to "IPointModel.Store" detailed in:
        /// http://msdn.microsoft.com/en-us/library/cc716779.aspx
        /// </summary>
        /// <remarks>
        /// --
        /// SELECT VALUE -- Constructing Fidelizacion_Cliente
        /// [IPointModel.Store.Fidelizacion_Cliente](T1.[Fidelizacion_Cliente.ID_Fidelizacion_Cliente], T1.[Fidelizacion_Cliente.Numero], T1.[Fidelizacion_Cliente.Puntos], T1.[Fidelizacion_Cliente.ID_Cliente], T1.[Fidelizacion_Cliente.ID_Tarjeta_Fidelizacion], T1.[Fidelizacion_Cliente.Usr_Creacion], T1.[Fidelizacion_Cliente.Fecha_Creacion], T1.[Fidelizacion_Cliente.Usr_Modificacion], T1.[Fidelizacion_Cliente.Fecha_Modificacion], T1.[Fidelizacion_Cliente.Row_Version], T1.[Fidelizacion_Cliente.Dato1], T1.[Fidelizacion_Cliente.Dato2], T1.[Fidelizacion_Cliente.Dato3], T1.[Fidelizacion_Cliente.Dato4], T1.[Fidelizacion_Cliente.Dato5], T1.[Fidelizacion_Cliente.Dato6], T1.[Fidelizacion_Cliente.Borrado], T1.[Fidelizacion_Cliente.Vencimiento])
        /// FROM (
        ///     SELECT 
        ///         T.IDFidelizacionCliente AS [Fidelizacion_Cliente.ID_Fidelizacion_Cliente], 
        ///         T.Numero AS [Fidelizacion_Cliente.Numero], 
        ///         T.Puntos AS [Fidelizacion_Cliente.Puntos], 
        ///         T.IDClienteRetail AS [Fidelizacion_Cliente.ID_Cliente], 
        ///         T.IDTarjetaFidelizacion AS [Fidelizacion_Cliente.ID_Tarjeta_Fidelizacion], 
        ///         T.UsrCreacion AS [Fidelizacion_Cliente.Usr_Creacion], 
        ///         T.FechaCreacion AS [Fidelizacion_Cliente.Fecha_Creacion], 
        ///         T.UsrModificacion AS [Fidelizacion_Cliente.Usr_Modificacion], 
        ///         T.FechaModificacion AS [Fidelizacion_Cliente.Fecha_Modificacion], 
        ///         T.RowVersion AS [Fidelizacion_Cliente.Row_Version], 
        ///         T.Dato1 AS [Fidelizacion_Cliente.Dato1], 
        ///         T.Dato2 AS [Fidelizacion_Cliente.Dato2], 
        ///         T.Dato3 AS [Fidelizacion_Cliente.Dato3], 
        ///         T.Dato4 AS [Fidelizacion_Cliente.Dato4], 
        ///         T.Dato5 AS [Fidelizacion_Cliente.Dato5], 
        ///         T.Dato6 AS [Fidelizacion_Cliente.Dato6], 
        ///         T.Borrado AS [Fidelizacion_Cliente.Borrado], 
        ///         T.Vencimiento AS [Fidelizacion_Cliente.Vencimiento], 
        ///         True AS _from0
        ///     FROM IPointEntities.FidelizacionClienteSet AS T
        /// ) AS T1
        /// </remarks>
        private System.Collections.Generic.KeyValuePair<string, string> GetView62()
        {
            // The smaller capacity matches this view's much shorter text: eighteen columns instead
            // of sixty-three. If the text ever exceeded it, StringBuilder would expand rather than
            // fail.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2103);
            // As in the longer view, the pieces join without separators. "[IPointModel.St" here
            // and "ore.Fidelizacion_Cliente]" in the next chunk form the constructed store type
            // name.
            builder.Append("\r\n    SELECT VALUE -- Constructing Fidelizacion_Cliente\r\n        [IPointModel.St");
            builder.Append("ore.Fidelizacion_Cliente](T1.[Fidelizacion_Cliente.ID_Fidelizacion_Cliente], T1.");
            builder.Append("[Fidelizacion_Cliente.Numero], T1.[Fidelizacion_Cliente.Puntos], T1.[Fidelizacio");
            // ID_Cliente is the fourth argument and ID_Tarjeta_Fidelizacion the fifth. Their inner
            // sources are IDClienteRetail and IDTarjetaFidelizacion, so the store column
            // ID_Cliente comes from a property with a different name.
            builder.Append("n_Cliente.ID_Cliente], T1.[Fidelizacion_Cliente.ID_Tarjeta_Fidelizacion], T1.[Fi");
            builder.Append("delizacion_Cliente.Usr_Creacion], T1.[Fidelizacion_Cliente.Fecha_Creacion], T1.[");
            builder.Append("Fidelizacion_Cliente.Usr_Modificacion], T1.[Fidelizacion_Cliente.Fecha_Modificac");
            builder.Append("ion], T1.[Fidelizacion_Cliente.Row_Version], T1.[Fidelizacion_Cliente.Dato1], T1");
            builder.Append(".[Fidelizacion_Cliente.Dato2], T1.[Fidelizacion_Cliente.Dato3], T1.[Fidelizacion");
            builder.Append("_Cliente.Dato4], T1.[Fidelizacion_Cliente.Dato5], T1.[Fidelizacion_Cliente.Dato6");
            // Borrado and Vencimiento are the last two of the eighteen positional arguments, after
            // Dato6. The closing parenthesis ends the constructor, and FROM starts in the next
            // chunk.
            builder.Append("], T1.[Fidelizacion_Cliente.Borrado], T1.[Fidelizacion_Cliente.Vencimiento])\r\n  ");
            // The inner SELECT begins by aliasing IDFidelizacionCliente to the first constructor
            // argument, ID_Fidelizacion_Cliente.
            builder.Append("  FROM (\r\n        SELECT \r\n            T.IDFidelizacionCliente AS [Fidelizacion_");
            builder.Append("Cliente.ID_Fidelizacion_Cliente], \r\n            T.Numero AS [Fidelizacion_Client");
            builder.Append("e.Numero], \r\n            T.Puntos AS [Fidelizacion_Cliente.Puntos], \r\n          ");
            // IDClienteRetail feeds Fidelizacion_Cliente.ID_Cliente. The Retail part of the entity
            // property name has no counterpart in the store column, so this line is the only place
            // the two are tied together.
            builder.Append("  T.IDClienteRetail AS [Fidelizacion_Cliente.ID_Cliente], \r\n            T.IDTarj");
            builder.Append("etaFidelizacion AS [Fidelizacion_Cliente.ID_Tarjeta_Fidelizacion], \r\n           ");
            builder.Append(" T.UsrCreacion AS [Fidelizacion_Cliente.Usr_Creacion], \r\n            T.FechaCrea");
            builder.Append("cion AS [Fidelizacion_Cliente.Fecha_Creacion], \r\n            T.UsrModificacion A");
            builder.Append("S [Fidelizacion_Cliente.Usr_Modificacion], \r\n            T.FechaModificacion AS ");
            builder.Append("[Fidelizacion_Cliente.Fecha_Modificacion], \r\n            T.RowVersion AS [Fideli");
            builder.Append("zacion_Cliente.Row_Version], \r\n            T.Dato1 AS [Fidelizacion_Cliente.Dato");
            builder.Append("1], \r\n            T.Dato2 AS [Fidelizacion_Cliente.Dato2], \r\n            T.Dato3");
            builder.Append(" AS [Fidelizacion_Cliente.Dato3], \r\n            T.Dato4 AS [Fidelizacion_Cliente");
            builder.Append(".Dato4], \r\n            T.Dato5 AS [Fidelizacion_Cliente.Dato5], \r\n            T.");
            builder.Append("Dato6 AS [Fidelizacion_Cliente.Dato6], \r\n            T.Borrado AS [Fidelizacion_");
            builder.Append("Cliente.Borrado], \r\n            T.Vencimiento AS [Fidelizacion_Cliente.Vencimien");
            // _from0 is again a constant true column. "FidelizacionClien" and "teSet" rejoin into
            // FidelizacionClienteSet, the single conceptual set this view reads without any
            // filter.
            builder.Append("to], \r\n            True AS _from0\r\n        FROM IPointEntities.FidelizacionClien");
            builder.Append("teSet AS T\r\n    ) AS T1");
            // Keyed by the store set Fidelizacion_Cliente in IPointModelStoreContainer, the value
            // is the joined text of the nineteen appends above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Fidelizacion_Cliente", builder.ToString());
        }
        /// <summary>
        /// A view corresponding to "IPointModel.Store" detailed in:
        /// http://msdn.microsoft.com/en-us/library/cc716779.aspx
        /// </summary>
        /// <remarks>
        /// --
        /// SELECT VALUE -- Constructing Financiera
        /// [IPointModel.Store.Financiera](T1.[Financiera.ID_Financiera], T1.Financiera_Codigo, T1.Financiera_Nombre, T1.[Financiera.Usr_Creacion], T1.[Financiera.Fecha_Creacion], T1.[Financiera.Usr_Modificacion], T1.[Financiera.Fecha_Modificacion], T1.[Financiera.Row_Version], T1.Financiera_Dato1, T1.Financiera_Dato2, T1.Financiera_Dato3, T1.Financiera_Dato4, T1.Financiera_Dato5, T1.Financiera_Dato6)
        /// FROM (
        ///     SELECT 
        ///         T.IDFinanciera AS [Financiera.ID_Financiera], 
        ///         T.Codigo AS Financiera_Codigo, 
        ///         T.Nombre AS Financiera_Nombre, 
        ///         T.UsrCreacion AS [Financiera.Usr_Creacion], 
        ///         T.FechaCreacion AS [Financiera.Fecha_Creacion], 
        ///         T.UsrModificacion AS [Financiera.Usr_Modificacion], 
        ///         T.FechaModificacion AS [Financiera.Fecha_Modificacion], 
        ///         T.RowVersion AS [Financiera.Row_Version], 
        ///         T.Dato1 AS Financiera_Dato1, 
        ///         T.Dato2 AS Financiera_Dato2, 
        ///         T.Dato3 AS Financiera_Dato3, 
        ///         T.Dato4 AS Financiera_Dato4, 
        ///         T.Dato5 AS Financiera_Dato5, 
        ///         T.Dato6 AS Financiera_Dato6, 
        ///         True AS _from0
        ///     FROM IPointEntities.FinancieraSet AS T
        /// ) AS T1
        /// </remarks>
        private System.Collections.Generic.KeyValuePair<string, string> GetView63()
        {
            // Financiera mixes two alias styles. Columns whose alias contains a dot, such as
            // [Financiera.ID_Financiera], need brackets. Codigo, Nombre and Dato1 to Dato6 are
            // aliased with underscores, such as Financiera_Codigo, and are referenced without
            // brackets. Renaming an alias means updating its matching T1 reference in whichever
            // style it uses.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Financiera", "\r\n    SELECT VALUE -- Constructing Financiera\r\n        [IPointModel.Store.Financiera](T1.[Financiera.ID_Financiera], T1.Financiera_Codigo, T1.Financiera_Nombre, T1.[Financiera.Usr_Creacion], T1.[Financiera.Fecha_Creacion], T1.[Financiera.Usr_Modificacion], T1.[Financiera.Fecha_Modificacion], T1.[Financiera.Row_Version], T1.Financiera_Dato1, T1.Financiera_Dato2, T1.Financiera_Dato3, T1.Financiera_Dato4, T1.Financiera_Dato5, T1.Financiera_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.IDFinanciera AS [Financiera.ID_Financiera], \r\n            T.Codigo AS Financiera_Codigo, \r\n            T.Nombre AS Financiera_Nombre, \r\n            T.UsrCreacion AS [Financiera.Usr_Creacion], \r\n            T.FechaCreacion AS [Financiera.Fecha_Creacion], \r\n            T.UsrModificacion AS [Financiera.Usr_Modificacion], \r\n            T.FechaModificacion AS [Financiera.Fecha_Modificacion], \r\n            T.RowVersion AS [Financiera.Row_Version], \r\n            T.Dato1 AS Financiera_Dato1, \r\n            T.Dato2 AS Financiera_Dato2, \r\n            T.Dato3 AS Financiera_Dato3, \r\n            T.Dato4 AS Financiera_Dato4, \r\n            T.Dato5 AS Financiera_Dato5, \r\n            T.Dato6 AS Financiera_Dato6, \r\n            True AS _from0\r\n        FROM IPointEntities.FinancieraSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// A view corresponding to "IPointModel.Store" detailed in:
        /// http://msdn.microsoft.com/en-us/library/cc716779.aspx
        /// </summary>
        /// <remarks>
        /// --
        /// SELECT VALUE -- Constructing Funcion
        /// [IPointModel.Store.Funcion](T1.[Funcion.ID_Funcion], T1.Funcion_Nombre, T1.Funcion_Descripcion, T1.[Funcion.Tipo_Funcion], T1.[Funcion.ID_Funcion_Agrupador], T1.[Funcion.Usr_Creacion], T1.[Funcion.Fecha_Creacion], T1.[Funcion.Usr_Modificacion], T1.[Funcion.Fecha_Modificacion], T1.[Funcion.Row_Version], T1.Funcion_Dato1, T1.Funcion_Dato2, T1.Funcion_Dato3, T1.Funcion_Dato4, T1.Funcion_Dato5, T1.Funcion_Dato6)
        /// FROM (
        ///     SELECT 
        ///         T.IDFuncion AS [Funcion.ID_Funcion], 
        ///         T.Nombre AS Funcion_Nombre, 
        ///         T.Descripcion AS Funcion_Descripcion, 
        ///         T.tTipoFuncion AS [Funcion.Tipo_Funcion], 
        ///         T.IDFuncionAgrupador AS [Funcion.ID_Funcion_Agrupador], 
        ///         T.UsrCreacion AS [Funcion.Usr_Creacion], 
        ///         T.FechaCreacion AS [Funcion.Fecha_Creacion], 
        ///         T.UsrModificacion AS [Funcion.Usr_Modificacion], 
        ///         T.FechaModificacion AS [Funcion.Fecha_Modificacion], 
        ///         T.RowVersion AS [Funcion.Row_Version], 
        ///         T.Dato1 AS Funcion_Dato1, 
        ///         T.Dato2 AS Funcion_Dato2, 
        ///         T.Dato3 AS Funcion_Dato3, 
        ///         T.Dato4 AS Funcion_Dato4, 
        ///         T.Dato5 AS Funcion_Dato5, 
        ///         T.Dato6 AS Funcion_Dato6, 
        ///         True AS _from0
        ///     FROM IPointEntities.FuncionSet AS T
        /// ) AS T1
        /// </remarks>
        private System.Collections.Generic.KeyValuePair<string, string> GetView64()
        {
            // Funcion builds sixteen columns and, like Financiera, uses plain underscore aliases
            // for Nombre, Descripcion and the six Dato columns. Tipo_Funcion is read from
            // tTipoFuncion, with its lower-case prefix, and ID_Funcion_Agrupador from
            // IDFuncionAgrupador.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Funcion", "\r\n    SELECT VALUE -- Constructing Funcion\r\n        [IPointModel.Store.Funcion](T1.[Funcion.ID_Funcion], T1.Funcion_Nombre, T1.Funcion_Descripcion, T1.[Funcion.Tipo_Funcion], T1.[Funcion.ID_Funcion_Agrupador], T1.[Funcion.Usr_Creacion], T1.[Funcion.Fecha_Creacion], T1.[Funcion.Usr_Modificacion], T1.[Funcion.Fecha_Modificacion], T1.[Funcion.Row_Version], T1.Funcion_Dato1, T1.Funcion_Dato2, T1.Funcion_Dato3, T1.Funcion_Dato4, T1.Funcion_Dato5, T1.Funcion_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.IDFuncion AS [Funcion.ID_Funcion], \r\n            T.Nombre AS Funcion_Nombre, \r\n            T.Descripcion AS Funcion_Descripcion, \r\n            T.tTipoFuncion AS [Funcion.Tipo_Funcion], \r\n            T.IDFuncionAgrupador AS [Funcion.ID_Funcion_Agrupador], \r\n            T.UsrCreacion AS [Funcion.Usr_Creacion], \r\n            T.FechaCreacion AS [Funcion.Fecha_Creacion], \r\n            T.UsrModificacion AS [Funcion.Usr_Modificacion], \r\n            T.FechaModificacion AS [Funcion.Fecha_Modificacion], \r\n            T.RowVersion AS [Funcion.Row_Version], \r\n            T.Dato1 AS Funcion_Dato1, \r\n            T.Dato2 AS Funcion_Dato2, \r\n            T.Dato3 AS Funcion_Dato3, \r\n            T.Dato4 AS Funcion_Dato4, \r\n            T.Dato5 AS Funcion_Dato5, \r\n            T.Dato6 AS Funcion_Dato6, \r\n            True AS _from0\r\n        FROM IPointEntities.FuncionSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// A view corresponding to "IPointModel.Store" detailed in:
        /// http://msdn.microsoft.com/en-us/library/cc716779.aspx
        /// </summary>
        /// <remarks>
        /// --
        /// SELECT VALUE -- Constructing Funcion_Agrupador
        /// [IPointModel.Store.Funcion_Agrupador](T1.[Funcion_Agrupador.ID_Funcion_Agrupador], T1.[Funcion_Agrupador.Nombre], T1.[Funcion_Agrupador.ID_Func_Agrup_Padre])
        /// FROM (
        ///     SELECT 
        ///         T.IDFuncionAgrupador AS [Funcion_Agrupador.ID_Funcion_Agrupador], 
        ///         T.Nombre AS [Funcion_Agrupador.Nombre], 
        ///         T.IDFuncionAgrupadorPadre AS [Funcion_Agrupador.ID_Func_Agrup_Padre], 
        ///         True AS _from0
        ///     FROM IPointEntities.FuncionAgrupadorSet AS T
        /// ) AS T1
        /// </remarks>
        private System.Collections.Generic.KeyValuePair<string, string> GetView65()
        {
            // Funcion_Agrupador maps just three columns. IDFuncionAgrupadorPadre is shortened to
            // ID_Func_Agrup_Padre, the third positional argument. A store type with more
            // properties than these three arguments would make the constructor call fail to match.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Funcion_Agrupador", "\r\n    SELECT VALUE -- Constructing Funcion_Agrupador\r\n        [IPointModel.Store.Funcion_Agrupador](T1.[Funcion_Agrupador.ID_Funcion_Agrupador], T1.[Funcion_Agrupador.Nombre], T1.[Funcion_Agrupador.ID_Func_Agrup_Padre])\r\n    FROM (\r\n        SELECT \r\n            T.IDFuncionAgrupador AS [Funcion_Agrupador.ID_Funcion_Agrupador], \r\n            T.Nombre AS [Funcion_Agrupador.Nombre], \r\n            T.IDFuncionAgrupadorPadre AS [Funcion_Agrupador.ID_Func_Agrup_Padre], \r\n            True AS _from0\r\n        FROM IPointEntities.FuncionAgrupadorSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// A view corresponding to "IPointModel.Store" detailed in:
        /// http://msdn.microsoft.com/en-us/library/cc716779.aspx
        /// </summary>
        /// <remarks>
        /// --
        /// SELECT VALUE -- Constructing Gadget_Usuario
        /// [IPointModel.Store.Gadget_Usuario](T1.[Gadget_Usuario.ID_Gadget_Usuario], T1.[Gadget_Usuario.ID_Gadget_Window], T1.[Gadget_Usuario.Posicion_X], T1.[Gadget_Usuario.Posicion_Y], T1.[Gadget_Usuario.ID_Usuario], T1.[Gadget_Usuario.Impl_Gadget], T1.[Gadget_Usuario.Width], T1.[Gadget_Usuario.Height], T1.[Gadget_Usuario.Settings], T1.[Gadget_Usuario.Gadget_Type], T1.[Gadget_Usuario.Pagina], T1.[Gadget_Usuario.Usr_Creacion], T1.[Gadget_Usuario.Fecha_Creacion], T1.[Gadget_Usuario.Usr_Modificacion], T1.[Gadget_Usuario.Fecha_Modificacion], T1.[Gadget_Usuario.Row_Version])
        /// FROM (
        ///     SELECT 
        ///         T.IDGadgetUsuario AS [Gadget_Usuario.ID_Gadget_Usuario], 
        ///         T.IDGadgetWindow AS [Gadget_Usuario.ID_Gadget_Window], 
        ///         T.PosicionX AS [Gadget_Usuario.Posicion_X], 
        ///         T.PosicionY AS [Gadget_Usuario.Posicion_Y], 
        ///         T.IDUsuario AS [Gadget_Usuario.ID_Usuario], 
        ///         T.ImplGadget AS [Gadget_Usuario.Impl_Gadget], 
        ///         T.Width AS [Gadget_Usuario.Width], 
        ///         T.Height AS [Gadget_Usuario.Height], 
        ///         T.Settings AS [Gadget_Usuario.Settings], 
        ///         T.tGadgetType AS [Gadget_Usuario.Gadget_Type], 
        ///         T.Pagina AS [Gadget_Usuario.Pagina], 
        ///         T.UsrCreacion AS [Gadget_Usuario.Usr_Creacion], 
        ///         T.FechaCreacion AS [Gadget_Usuario.Fecha_Creacion], 
        ///         T.UsrModificacion AS [Gadget_Usuario.Usr_Modificacion], 
        ///         T.FechaModificacion AS [Gadget_Usuario.Fecha_Modificacion], 
        ///         T.RowVersion AS [Gadget_Usuario.Row_Version], 
        ///         True AS _from0
        ///     FROM IPointEntities.GadgetUsuarioSet AS T
        /// ) AS T1
        /// </remarks>
        private System.Collections.Generic.KeyValuePair<string, string> GetView66()
        {
            // Gadget_Usuario has sixteen columns. PosicionX and PosicionY become Posicion_X and
            // Posicion_Y, and tGadgetType becomes Gadget_Type. Width, Height, Settings and Pagina
            // are copied under unchanged names. Unlike most views here, it has no Dato columns, so
            // the audit columns end the list at Row_Version.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Gadget_Usuario", "\r\n    SELECT VALUE -- Constructing Gadget_Usuario\r\n        [IPointModel.Store.Gadget_Usuario](T1.[Gadget_Usuario.ID_Gadget_Usuario], T1.[Gadget_Usuario.ID_Gadget_Window], T1.[Gadget_Usuario.Posicion_X], T1.[Gadget_Usuario.Posicion_Y], T1.[Gadget_Usuario.ID_Usuario], T1.[Gadget_Usuario.Impl_Gadget], T1.[Gadget_Usuario.Width], T1.[Gadget_Usuario.Height], T1.[Gadget_Usuario.Settings], T1.[Gadget_Usuario.Gadget_Type], T1.[Gadget_Usuario.Pagina], T1.[Gadget_Usuario.Usr_Creacion], T1.[Gadget_Usuario.Fecha_Creacion], T1.[Gadget_Usuario.Usr_Modificacion], T1.[Gadget_Usuario.Fecha_Modificacion], T1.[Gadget_Usuario.Row_Version])\r\n    FROM (\r\n        SELECT \r\n            T.IDGadgetUsuario AS [Gadget_Usuario.ID_Gadget_Usuario], \r\n            T.IDGadgetWindow AS [Gadget_Usuario.ID_Gadget_Window], \r\n            T.PosicionX AS [Gadget_Usuario.Posicion_X], \r\n            T.PosicionY AS [Gadget_Usuario.Posicion_Y], \r\n            T.IDUsuario AS [Gadget_Usuario.ID_Usuario], \r\n            T.ImplGadget AS [Gadget_Usuario.Impl_Gadget], \r\n            T.Width AS [Gadget_Usuario.Width], \r\n            T.Height AS [Gadget_Usuario.Height], \r\n            T.Settings AS [Gadget_Usuario.Settings], \r\n            T.tGadgetType AS [Gadget_Usuario.Gadget_Type], \r\n            T.Pagina AS [Gadget_Usuario.Pagina], \r\n            T.UsrCreacion AS [Gadget_Usuario.Usr_Creacion], \r\n            T.FechaCreacion AS [Gadget_Usuario.Fecha_Creacion], \r\n            T.UsrModificacion AS [Gadget_Usuario.Usr_Modificacion], \r\n            T.FechaModificacion AS [Gadget_Usuario.Fecha_Modificacion], \r\n            T.RowVersion AS [Gadget_Usuario.Row_Version], \r\n            True AS _from0\r\n        FROM IPointEntities.GadgetUsuarioSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// A view corresponding to "IPointModel.Store" detailed in:
        /// http://msdn.microsoft.com/en-us/library/cc716779.aspx
        /// </summary>
        /// <remarks>
        /// --
        /// SELECT VALUE -- Constructing Gadget_Window_Usuario
        /// [IPointModel.Store.Gadget_Window_Usuario](T1.[Gadget_Window_Usuario.ID_Gadget_Window_Usuario], T1.[Gadget_Window_Usuario.Nombre], T1.[Gadget_Window_Usuario.Numero], T1.[Gadget_Window_Usuario.Layout], T1.[Gadget_Window_Usuario.ID_Usuario], T1.[Gadget_Window_Usuario.ID_Imagen_Menu], T1.[Gadget_Window_Usuario.Usr_Creacion], T1.[Gadget_Window_Usuario.Fecha_Creacion], T1.[Gadget_Window_Usuario.Usr_Modificacion], T1.[Gadget_Window_Usuario.Fecha_Modificacion], T1.[Gadget_Window_Usuario.Row_Version])
        /// FROM (
        ///     SELECT 
        ///         T.IDGadgetWindowUsuario AS [Gadget_Window_Usuario.ID_Gadget_Window_Usuario], 
        ///         T.Nombre AS [Gadget_Window_Usuario.Nombre], 
        ///         T.Numero AS [Gadget_Window_Usuario.Numero], 
        ///         T.Layout AS [Gadget_Window_Usuario.Layout], 
        ///         T.IDUsuario AS [Gadget_Window_Usuario.ID_Usuario], 
        ///         T.IDImagenMenu AS [Gadget_Window_Usuario.ID_Imagen_Menu], 
        ///         T.UsrCreacion AS [Gadget_Window_Usuario.Usr_Creacion], 
        ///         T.FechaCreacion AS [Gadget_Window_Usuario.Fecha_Creacion], 
        ///         T.UsrModificacion AS [Gadget_Window_Usuario.Usr_Modificacion], 
        ///         T.FechaModificacion AS [Gadget_Window_Usuario.Fecha_Modificacion], 
        ///         T.RowVersion AS [Gadget_Window_Usuario.Row_Version], 
        ///         True AS _from0
        ///     FROM IPointEntities.GadgetWindowUsuarioSet AS T
        /// ) AS T1
        /// </remarks>
        private System.Collections.Generic.KeyValuePair<string, string> GetView67()
        {
            // Gadget_Window_Usuario has eleven columns and, like Gadget_Usuario, no Dato or
            // Borrado columns. IDImagenMenu becomes ID_Imagen_Menu and IDGadgetWindowUsuario
            // becomes the key column ID_Gadget_Window_Usuario. The five audit columns close the
            // constructor in the same order used by every other view here.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Gadget_Window_Usuario", "\r\n    SELECT VALUE -- Constructing Gadget_Window_Usuario\r\n        [IPointModel.Store.Gadget_Window_Usuario](T1.[Gadget_Window_Usuario.ID_Gadget_Window_Usuario], T1.[Gadget_Window_Usuario.Nombre], T1.[Gadget_Window_Usuario.Numero], T1.[Gadget_Window_Usuario.Layout], T1.[Gadget_Window_Usuario.ID_Usuario], T1.[Gadget_Window_Usuario.ID_Imagen_Menu], T1.[Gadget_Window_Usuario.Usr_Creacion], T1.[Gadget_Window_Usuario.Fecha_Creacion], T1.[Gadget_Window_Usuario.Usr_Modificacion], T1.[Gadget_Window_Usuario.Fecha_Modificacion], T1.[Gadget_Window_Usuario.Row_Version])\r\n    FROM (\r\n        SELECT \r\n            T.IDGadgetWindowUsuario AS [Gadget_Window_Usuario.ID_Gadget_Window_Usuario], \r\n            T.Nombre AS [Gadget_Window_Usuario.Nombre], \r\n            T.Numero AS [Gadget_Window_Usuario.Numero], \r\n            T.Layout AS [Gadget_Window_Usuario.Layout], \r\n            T.IDUsuario AS [Gadget_Window_Usuario.ID_Usuario], \r\n            T.IDImagenMenu AS [Gadget_Window_Usuario.ID_Imagen_Menu], \r\n            T.UsrCreacion AS [Gadget_Window_Usuario.Usr_Creacion], \r\n            T.FechaCreacion AS [Gadget_Window_Usuario.Fecha_Creacion], \r\n            T.UsrModificacion AS [Gadget_Window_Usuario.Usr_Modificacion], \r\n            T.FechaModificacion AS [Gadget_Window_Usuario.Fecha_Modificacion], \r\n            T.RowVersion AS [Gadget_Window_Usuario.Row_Version], \r\n            True AS _from0\r\n        FROM IPointEntities.GadgetWindowUsuarioSet AS T\r\n    ) AS T1");
        }
    }
}
