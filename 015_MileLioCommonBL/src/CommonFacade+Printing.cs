/*
 * Prints vales, remitos and pedidos through a local printer mapping, and loads the extra data a
 * pedido needs to be printed. Each public print method builds its own context, opens the
 * connection explicitly, and begins a transaction on it. It then loads the document and checks
 * that its TipoDocumento allows printing. DocumentoCommonMgr.PreparePrintDocument supplies the
 * printer mapping, after which the method saves, calls RealPrintDocument and commits. Remitos of
 * CFE types are signed instead of prepared. Exceptions from the public methods, except
 * FirmarRecibo, are passed to BLExceptionHandler and its result is rethrown.
 */
namespace MileLio.Common.BL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.Objects;
    using System.Linq.Expressions;
    
    using Commons.Utils;
    using Utils;
    using Entities;

    using exceptions = Commons.Exceptions;
    using PRs = Commons.Properties;
    using utils = MileLio.Common.BL.Utils;

    using Model;

    using InvalidOperationException = System.InvalidOperationException;

    using System.Data.Common;
    
    public partial class CommonFacade
    {

        #region PrintVale
        public void PrintVale(long idVale, long idPos)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Opening the connection by hand keeps the ObjectContext on one connection, so
                    // the transaction begun on it covers SaveChanges and the queries that follow.
                    if (ctx.Connection.State != System.Data.ConnectionState.Open) ctx.Connection.Open();
                    using (var trans = ctx.Connection.BeginTransaction())
                    {
                        MapeoImpresoraLocal mapeo = null;

                        if (idVale == 0)
                            throw new ArgumentNullException("idVale");

                        DocumentoCommonMgr documentoMgr = new DocumentoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);

                        // Single throws unless exactly one vale has this id.
                        Vale vale = ctx.EmptyValeSet
                            .Single(x => x.IDDocumento == idVale);

                        if (vale == null)
                            throw new exceptions.EntityNotFoundException(typeof(Vale), idVale);

                        LoadDocumentoPropertiesForImpresion<Vale>(ctx, vale); 

                        vale.IsValeVendido = vale.FacturasVendido.Any();
                        vale.IsValeAutoGenerado = !vale.IsValeVendido;

                        TipoDocumento tdoc = vale.TipoDocumento;

                        // Only types in Automatica mode print here; any other mode raises an
                        // Information-level BusinessException naming the type.
                        if (tdoc.ModoImpresion != ModoImpresion.Automatica)
                            throw new exceptions.BusinessException(String.Format(PRs.Messages.ConfiguracionImpresoras_TipoDocNotConfiguredForPrinting, tdoc.Nombre), exceptions.ExceptionType.Information);

                        // The returned mapping chooses the printer for this type and POS, and the
                        // line count of the vale is passed along with it.
                        mapeo = documentoMgr.PreparePrintDocument(new EntityID<Documento>(idVale), IDsHelper.GetEntityID<TipoDocumento>(tdoc), new EntityID<POS>(idPos), vale.CantLineas);

                        ctx.SaveChanges(); //guardar cambios antes de aceptar cambios en la entidad ya que si no se pierden los cambios
                                           //Hay que ponerla antes de mapeo == null para que el SaveChanges esté igual que en CreateDocument!!
                        vale.AcceptChanges();
                        // StoreWins reloads the vale's values from the database over the in-memory
                        // ones, so the vale sent to the printer reflects what the save stored.
                        ctx.Refresh(RefreshMode.StoreWins, vale);

                        // A null mapping at this point is treated as a programming error; throwing
                        // here leaves the transaction uncommitted.
                        if (mapeo == null)
                            throw new exceptions.ErrorDeProgramacionException("Mapeo de Impresora es NULL");

                        documentoMgr.RealPrintDocument(vale, mapeo);

                        // The commit runs only after RealPrintDocument returns, so a failed print
                        // leaves the saved changes uncommitted.
                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Business exceptions thrown above also go through the handler, and whatever it
                // returns is thrown.
                throw utils.BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        #region PrintRemito
        /// <summary>
        /// A mapeo passed in overrides the one found for the remito. With useMainServerConnection
        /// false, connectionString stays null when passed to CreateNewContext.
        /// </summary>
        public void PrintRemito(long idRemito, long idPos, MapeoImpresoraLocal mapeo = null, bool useMainServerConnection = false)
        {
            try
            {
                String connectionString = null;
                if (useMainServerConnection)
                {
                    connectionString = GetMainServerConnectionString();
                }
                using (MileLioEntities ctx = CreateNewContext(connectionString))
                {
                    if (ctx.Connection.State != System.Data.ConnectionState.Open) ctx.Connection.Open();
                    LogHelper.LogFacturacionMessage("Conectando a la base de datos para obtener el Remito a Imprimir");
                    using (var trans = ctx.Connection.BeginTransaction())
                    {
                        // The private method saves but never commits; the transaction here decides
                        // whether its changes and the print are kept.
                        PrintRemitoPrivate(ctx, idRemito, idPos, mapeo);
                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                throw utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Expects a context whose connection is open and already in a transaction owned by the
        /// caller. It raises business exceptions for a missing remito, a type that may not print,
        /// or a missing printer mapping.
        /// </summary>
        private void PrintRemitoPrivate(MileLioEntities ctx, long idRemito, long idPos, MapeoImpresoraLocal mapeo = null)
        {
            MapeoImpresoraLocal mapeoLocalTemp = null;

            if (idRemito == 0)
                throw new ArgumentNullException("idRemito");

            DocumentoCommonMgr documentoMgr = new DocumentoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
            // GetRemitoByID yields a sequence; only its first element is used, and null means the
            // remito was not found.
            RemitoSelectionData remitoSel = new DocumentoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)
                .GetRemitoByID(new EntityID<Remito>(idRemito)).FirstOrDefault();
            TipoDocumento tdoc = null;

            if (remitoSel == null)
                throw new exceptions.EntityNotFoundException(typeof(Remito), idRemito);

            LogHelper.LogFacturacionMessage("Remito Obtenido");

           // Consulto por el logo de la sucursal (ya que ahora lo manejo junto a los reportes)
            if (this.Sucursal != null && remitoSel.LogoSucursal == null)
                remitoSel.LogoSucursal = ctx.SucursalSet.Where(x => x.IDSucursal == this.Sucursal.IDSucursal).Select(x => x.ImagenReportes.Img).FirstOrDefault();

            // The type is looked up by the IDTipoDocumento carried on the selection data.
            tdoc = ctx.EmptyTipoDocumentoSet.SingleOrDefault(x => x.IDTipoDocumento == remitoSel.IDTipoDocumento);

            // Unlike vales and pedidos, CFE types pass even when not Automatica. For example, a
            // CFE type in manual mode continues, but a non-CFE manual type throws.
            if (tdoc.ModoImpresion != ModoImpresion.Automatica && !tdoc.EsCFE)
                throw new exceptions.BusinessException(String.Format(PRs.Messages.ConfiguracionImpresoras_TipoDocNotConfiguredForPrinting, tdoc.Nombre), exceptions.ExceptionType.Information);

            ConfiguracionCommonMgr configuracionMgr = new ConfiguracionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);

            // The mapping is required for both CFE and non-CFE remitos, because it is looked up
            // before the branch; a missing one raises a Warning-level exception naming the type.
            mapeoLocalTemp = configuracionMgr.FindMapeoImpresoraLocal(IDsHelper.GetEntityID<TipoDocumento>(tdoc), new EntityID<POS>(idPos));

            if (mapeoLocalTemp == null)
                throw new exceptions.BusinessException(String.Format(PRs.Messages.BadPrinterConfiguration_MapeoNotFound, tdoc.Nombre), exceptions.ExceptionType.Warning);

            // CFE remitos are signed only while FechaImpresion is null; a remito that already has
            // a print date skips GenerarFirmaDocumento.
            if (tdoc.EsCFE)
            {
                if (remitoSel.FechaImpresion == null)
                {
                    remitoSel.CFEData = GenerarFirmaDocumento(ctx, remitoSel, new EntityID<POS>(idPos), documentoMgr, configuracionMgr, tdoc);
                }
            }
            else
            {
                LogHelper.LogFacturacionMessage(StringUtils.FormatString("Invocando a: PreparePrintDocument {0}", tdoc.Nombre));
                // For non-CFE types, the mapping returned by the preparation replaces the one
                // found above.
                mapeoLocalTemp = documentoMgr.PreparePrintDocument(new EntityID<Documento>(idRemito), IDsHelper.GetEntityID<TipoDocumento>(tdoc), new EntityID<POS>(idPos), remitoSel.CantLineas);
                LogHelper.LogFacturacionMessage(StringUtils.FormatString("Fin: PreparePrintDocument {0}", tdoc.Nombre));

            }
            LogHelper.LogFacturacionMessage("Inicio: Save Changes");
            // The save runs in both branches, before the series are read back from the database.
            ctx.SaveChanges();
            LogHelper.LogFacturacionMessage("FIN: SaveChanges");

            // When the first-via pre-printed series is missing, the internal series and number,
            // both dates, and the first Formulario's pre-printed series and number are read again
            // from the Documento row, so values stored by the save above reach the print.
            if (remitoSel.SeriePreImpresaFormVia1 == null)
            {
                var tempSeries = ctx.EmptyDocumentoSet.Include(x => x.Formularios)
                        .Where(x => x.IDDocumento == idRemito).Select(x => new
                        {
                            x.SerieInterna,
                            x.NumeroInterno,
                            x.FechaDocumento,
                            x.FechaImpresion,
                            SeriePreImp = x.Formularios.Select(f => f.SeriePreImp).FirstOrDefault(),
                            NumeroPreImp = x.Formularios.Select(f => f.NumeroPreImp).FirstOrDefault()
                        })
                        .FirstOrDefault();

                remitoSel.SerieInterna = tempSeries.SerieInterna;
                remitoSel.NumeroInterno = tempSeries.NumeroInterno;
                remitoSel.SeriePreImpresaFormVia1 = tempSeries.SeriePreImp;
                remitoSel.NumeroPreImpresoFormVia1 = tempSeries.NumeroPreImp;
                remitoSel.FechaDocumento = tempSeries.FechaDocumento;
                remitoSel.FechaImpresion = tempSeries.FechaImpresion;
            }

            // A caller-supplied mapping wins. PrintRemito(id, pos) with mapeo null prints with the
            // mapping found or prepared above.
            mapeoLocalTemp = mapeo ?? mapeoLocalTemp;

            // Manual types are still prepared and saved, but they are not sent to the printer.
            if (!tdoc.Manual)
                documentoMgr.RealPrintDocument(remitoSel, tdoc, mapeoLocalTemp);

        }

        #endregion

        #region PedidoPrinting
        /// <summary>
        /// Loads the pedido in a short-lived context with no transaction and returns it after that
        /// context is disposed. Each line gets the non-internal barcodes of its SKU, sorted by
        /// IdCodigoBarra.
        /// </summary>
        public Pedido LoadPedidoPropertiesForImpresion(long idPedido)
        {

            try
            {
                Pedido pedido = null;
                using (MileLioEntities ctx = CreateNewContext())
                {
                    pedido = ctx.EmptyPedidoSet.Single(x => x.IDDocumento == idPedido);

                    LoadDocumentoPropertiesForImpresion<Pedido>(ctx, pedido);

                    //Codigos de Barras Adicionales de ste SKU en el proveedor...

                    List<long> idsSkuEmpresa = pedido.SKUs.Select(x => x.IDSKUEmpresa).Distinct().ToList();

                    // The empty dictionary is replaced at once by the grouped query result.
                    Dictionary<long, List<CodigoBarraSelectionData>> codsBarrasDict = new Dictionary<long, List<CodigoBarraSelectionData>>();
                    // One query fetches the barcodes for all distinct SKUs and groups them by SKU,
                    // instead of one query per line. Two lines with the same SKU each receive
                    // their own sorted copy of that SKU's list.
                    codsBarrasDict = ctx.EmptyCodigoBarraSet
                        .Where(x => idsSkuEmpresa.Contains(x.IDSKUEmpresa) && x.EsInterno == false)
                        .Select(x => new CodigoBarraSelectionData
                        {
                            IdCodigoBarra = x.IDCodigoBarra,
                            CodigoBarras = x.CodigoBarras,
                            IdProveedor = x.IDProveedor,
                            CodigoProveedor = x.Proveedor.Codigo ?? null,
                            IdSkuEmpresa = x.IDSKUEmpresa,
                        })
                        .GroupBy(x => x.IdSkuEmpresa)
                        .ToDictionary(grp => grp.Key, grp => grp.ToList())
                        ;

                    foreach (PedidoSKU sku in pedido.SKUs)
                    {
                        List<CodigoBarraSelectionData> codbarras = null;
                        // Lines whose SKU has no external barcodes keep CodigosBarrasAdicionales
                        // as it was.
                        if (codsBarrasDict.TryGetValue(sku.IDSKUEmpresa, out codbarras))
                            sku.CodigosBarrasAdicionales = codbarras.OrderBy(x => x.IdCodigoBarra).ToList();
                    }
                }
                return pedido;
            }
            catch (Exception ex)
            {
                throw utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Follows the same transaction flow as PrintVale. Before printing it also loads stock for
        /// the lines from the pedido's origin branch and fills in the branch logo if it is missing.
        /// </summary>
        public void PrintPedido(EntityID<Documento> idPedido, EntityID<POS> idPos)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    if (ctx.Connection.State != System.Data.ConnectionState.Open) ctx.Connection.Open();
                    using (var trans = ctx.Connection.BeginTransaction())
                    {
                        MapeoImpresoraLocal mapeo = null;

                        if (idPedido.ID == 0)
                            throw new ArgumentNullException("idPedido");

                        DocumentoCommonMgr documentoMgr = new DocumentoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);

                        // Single throws unless exactly one pedido has this id.
                        Pedido pedido = ctx.EmptyPedidoSet
                            .Single(x => x.IDDocumento == idPedido.ID);

                        if (pedido == null)
                            throw new exceptions.EntityNotFoundException(typeof(Pedido), idPos.ID);

                        LoadDocumentoPropertiesForImpresion<Pedido>(ctx, pedido);

                        //obtengo stock
                        new StockCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).LoadStockIntoLineasPedido(pedido.SKUs, pedido.IDSucursalOrigen);

                        // Consulto por el logo de la sucursal (ya que ahora lo manejo junto a los reportes)
                        if (this.Sucursal != null && pedido.LogoSucursal == null)
                            pedido.LogoSucursal = ctx.SucursalSet.Where(x => x.IDSucursal == this.Sucursal.IDSucursal).Select(x => x.ImagenReportes.Img).FirstOrDefault();

                        TipoDocumento tdoc = pedido.TipoDocumento;

                        // Pedidos must also be in Automatica mode; there is no CFE exception as
                        // there is for remitos.
                        if (tdoc.ModoImpresion != ModoImpresion.Automatica)
                            throw new exceptions.BusinessException(String.Format(PRs.Messages.ConfiguracionImpresoras_TipoDocNotConfiguredForPrinting, tdoc.Nombre), exceptions.ExceptionType.Information);

                        mapeo = documentoMgr.PreparePrintDocument(idPedido, IDsHelper.GetEntityID<TipoDocumento>(tdoc), idPos, pedido.CantLineas);

                        ctx.SaveChanges(); //guardar cambios antes de aceptar cambios en la entidad ya que si no se pierden los cambios
                                           //Hay que ponerla antes de mapeo == null para que el SaveChanges esté igual que en CreateDocument!!
                        pedido.AcceptChanges();
                        // The pedido is reloaded from the store after the save, as with vales, so
                        // the printed copy matches the database.
                        ctx.Refresh(RefreshMode.StoreWins, pedido);

                        if (mapeo == null)
                            throw new exceptions.ErrorDeProgramacionException("Mapeo de Impresora es NULL");

                        // The print runs before the commit, so a printing failure leaves the saved
                        // changes uncommitted.
                        documentoMgr.RealPrintDocument(pedido, mapeo);

                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                throw utils.BLExceptionHandler.HandleException(ex);
            }

        }
        #endregion

        #region LoadStockIntoLineasPedido
        /// <summary>
        /// Runs one stock query for every line's SKU at the single branch idSucursalOrigen, then
        /// copies CantDeposito into StockActual. If CantDeposito carries a fraction, the int cast
        /// drops it, so 12.7 becomes 12.
        /// </summary>
        public void LoadStockIntoLineasPedido(TrackableCollection<PedidoSKU> SKUs, long idSucursalOrigen)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    List<SKUEmpresaSelectionData> skusSel = SKUs.Select(x => new SKUEmpresaSelectionData() { ID = x.IDSKUEmpresa }).ToList();

                    List<ConsultaStock> listStock = new StockCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)
                        .GetConsultaStockSKUsEmpresa(skusSel, new List<long>() { idSucursalOrigen });

                    // ToDictionary throws if the query returns two rows for the same IDSkuEmpresa.
                    Dictionary<long, ConsultaStock> stockPorSKU = listStock.ToDictionary(x => x.IDSkuEmpresa);

                    foreach (PedidoSKU sku in SKUs)
                    {
                        ConsultaStock stock = null;
                        // Lines with no stock row keep their current StockActual.
                        if (stockPorSKU.TryGetValue(sku.IDSKUEmpresa, out stock))
                            sku.StockActual = (int)stock.CantDeposito;
                    }
                }
            }
            catch (Exception ex)
            {
                throw utils.BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        #region FirmarRecibo
        /// <summary>
        /// Only CFE-mode recibos are accepted; any other mode raises an Information-level
        /// BusinessException before a context is created. PrintRecibo runs inside a transaction
        /// begun on this method's own connection, which is committed after it returns. Exceptions
        /// here are not passed through BLExceptionHandler.
        /// </summary>
        public void FirmarRecibo(ReciboSelectionData reciboSel, long idPos)
        {
            if (reciboSel.TipoDocumentoModo != ModoTipoDocumento.CFE)
            {
                throw new exceptions.BusinessException("El tipo de documento debe ser CFE para ser firmado", exceptions.ExceptionType.Information);

            }
            using (MileLioEntities ctx = CreateNewContext())
            {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) ctx.Connection.Open();
                using (var trans = ctx.Connection.BeginTransaction())
                {
                    this.PrintRecibo(reciboSel.GetSelectionEntityID(), idPos);
                    trans.Commit();
                }
            }
        }
        #endregion

    }
}
