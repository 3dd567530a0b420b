/*
 * Prints a factura for a POS. It loads the factura and can attach the client's pending
 * vencimientos and loyalty-card data. It then checks the document type and printer mapping and
 * takes one route: electronic signing through GenerarFirmaDocumento for CFE types, a custom
 * Imprimible that may return the number itself, or plain PreparePrintDocument numbering. Every
 * change goes through the shared context and is saved by one SaveChanges, after which serie and
 * número are read back if still unset. The post-factura hook and the physical print run only after
 * that save, so a print failure leaves the staged changes already persisted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Model;

using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Returns the factura selection data with numbering, CFE data and voucher numbers filled
        /// in. A supplied vencimientosPendientes list is changed in place; callIShopping runs the
        /// post-factura hook; realPrint false skips only the final physical print, not numbering or
        /// signing.
        /// </summary>
        protected FacturaSelectionData PrintFacturaPrivate(MileLioEntities ctx, long idFactura, EntityID<POS> idPos, bool ShowVencimientosEnFacturas,
             List<PagoFacturaSelectionData> vencimientosPendientes, bool callIShopping = false, bool realPrint = true)


        {
            // A zero id is rejected before any manager is built; a factura id that GetFactura
            // cannot find raises EntityNotFoundException instead.
            if (idFactura == 0) throw new ArgumentNullException("idFactura");
            DocumentoCommonMgr docMgr = new DocumentoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
            ConfiguracionCommonMgr confMgr = new ConfiguracionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
            FacturacionCommonMgr factMgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
            var f = factMgr.GetFactura(new EntityID<Factura>(idFactura));

            if (f == null) throw new EntityNotFoundException(typeof(Factura), idFactura);
            LogHelper.LogFacturacionMessage("Factura Obtenida");

            // Vencimientos are attached only to credit facturas that have a client. A
            // caller-supplied list is merged with the ADMIN-connection lookup; without a list the
            // normal lookup is used, and its failure is not fatal.
            if (ShowVencimientosEnFacturas && f.IDCliente != null && !f.EsContado)
            {

                if (vencimientosPendientes != null)
                {
                    // Entries for the current sucursal are removed from the caller's list, which
                    // mutates it, and the rest is unioned with the ADMIN lookup; Union also drops
                    // items that are equal under the element type's equality.
                    vencimientosPendientes.RemoveAll(x => x.Data.IDSucursal == this.Sucursal.ID);
                    f.FacturasClientePendientesPago = vencimientosPendientes.Union(GetVencimientosFromClienteInernal(f.IDCliente.Value, TipoConexion.ADMIN)).ToList();
                }
                else
                {
                    try
                    {
                        // A failure here does not abort printing: the list is cleared, a note is
                        // appended to f.Mensaje and the error is logged.
                        f.FacturasClientePendientesPago = this.GetVencimientosFromCliente(f.IDCliente.Value);
                    }
                    catch (Exception ex)
                    {
                        f.FacturasClientePendientesPago = null;
                        f.Mensaje += Environment.NewLine + "*** No se pudo obtener los vencimientos ***";
                        LogHelper.LogMessage("Error al obtener los vencimientos  (PrintFactura): " + ex.Message);
                    }

                }

            }
            bool isFidelizado = true;

            if (isFidelizado)
            {
                // TarjetaFidelizacion is loaded eagerly because its Nombre is read below; with no
                // matching record the card fields stay unset.
                FidelizacionCliente clienteFidelizado = ctx.EmptyFidelizacionClienteSet.Include(x => x.TarjetaFidelizacion).Where(x => x.IDClienteRetail == f.IDCliente).FirstOrDefault();


                if (clienteFidelizado != null)
                {
                    f.TarjetaFidelizacionNombre = clienteFidelizado.TarjetaFidelizacion.Nombre;
                    f.TarjetaFidelizacionPuntos = clienteFidelizado.Puntos;
                    f.TarjetaFidelizacionVencimientoPuntos = clienteFidelizado.Vencimiento;
                }

            }

            // SingleOrDefault throws if more than one type matches the id.
            TipoDocumento tipoDoc = ctx.EmptyTipoDocumentoSet.SingleOrDefault(x => x.IDTipoDocumento == f.IDTipoDocumento);

            if (tipoDoc.ModoImpresion != ModoImpresion.Print_None && !tipoDoc.EsCFE)
                throw new BusinessException(string.Format(Messages.ConfiguracionImpresoras_TipoDocNotConfiguredForPrinting, tipoDoc.Nombre), ExceptionType.Data_validation);

            // A fiscal type can be printed only once; a non-fiscal type with FechaImpresion
            // already set can be printed again.
            if (f.FechaImpresion != null && tipoDoc.Fiscal)
            {
                throw new BusinessException(string.Format(Messages.ImpresionDocumento_DocumentoYaImpreso, tipoDoc.Nombre), ExceptionType.Data_validation);
            }


            // The mapping is looked up per document type and POS, and every route needs it, so a
            // missing mapping fails before any signing or numbering.
            MapeoImpresoraLocal mapeoImpresora = confMgr.FindMapeoImpresoraLocal(tipoDoc.GetEntityID<TipoDocumento>(), idPos);
            if (mapeoImpresora == null) throw new BusinessException(string.Format(Messages.BadPrinterConfiguration_MapeoNotFound, tipoDoc.Nombre), ExceptionType.Configuration);

            Imprimible imprimible = null;


            // Exactly one route runs: CFE signing takes precedence over a custom Imprimible, and
            // both take precedence over plain numbering.
            if (tipoDoc.EsCFE)
            {
                f.CFEData = GenerarFirmaDocumento(ctx, f, idPos, docMgr, confMgr, tipoDoc);
            }
            else if (mapeoImpresora.IsImpresionCustomizada)
            {
                imprimible = GetImprimible(mapeoImpresora.ImplImprimible.Value);
                if (imprimible == null) throw new BusinessException(Messages.ImpresionDocumento_Customizada_DLLImplNotFound.FormatString(mapeoImpresora.ImplImprimible.Value), ExceptionType.Data_validation);

                // When the custom printer assigns the number itself, it prints first. The returned
                // serie and number go into PreparePrintDocument and onto the factura, and the
                // later RealPrintDocument call is skipped.
                if (imprimible.PrintFacturaRetornaNroFactura)
                {

                    POS pos = ctx.EmptyPOSSet.Where(x => x.IDPOS == idPos.ID).First();
                    RetornoPrintFactura retPrint = null;

                    List<string> footerFactLines = confMgr.GetFacturaFooterLines();

                    // The POS lookup uses First, so a missing POS throws; the POS must also have
                    // NumeroFiscal set.
                    if (!pos.NumeroFiscal.HasValue)
                    { throw new BusinessException(ExceptionsMsgs.ImpresionFiscal_NumeroFiscalPosNull, ExceptionType.Configuration); }

                    LogHelper.LogFacturacionMessage("Inicio: imprimible.PrintFactura");
                    retPrint = imprimible.PrintFactura(f, 0, "", footerFactLines, pos.NumeroFiscal.Value, mapeoImpresora.GetParamsImpresora());
                    LogHelper.LogFacturacionMessage("Fin: imprimible.PrintFactura");

                    mapeoImpresora = docMgr.PreparePrintDocument(new EntityID<Documento>(idFactura), tipoDoc.GetEntityID<TipoDocumento>(), idPos, f.CantLineas, null, retPrint.Serie, retPrint.NumeroLong);

                    f.NumeroPreImpresoFormVia1 = f.NumeroInterno = retPrint.NumeroLong;
                    f.SeriePreImpresaFormVia1 = f.SerieInterna = retPrint.Serie;

                    f.FechaImpresion = DateTime.Now;
                }
                else
                {
                    // This printer does not number, so PreparePrintDocument numbers with no serie
                    // or number given, and RealPrintDocument prints after the save.
                    mapeoImpresora = docMgr.PreparePrintDocument(new EntityID<Documento>(idFactura), tipoDoc.GetEntityID<TipoDocumento>(), idPos, f.CantLineas, null, null, null);
                }
            }
            else
            {
                LogHelper.LogFacturacionMessage("Invocando a: PreparePrintDocument {0}".FormatString(tipoDoc.Nombre));
                mapeoImpresora = docMgr.PreparePrintDocument(new EntityID<Documento>(idFactura), tipoDoc.GetEntityID<TipoDocumento>(), idPos, f.CantLineas, null, null, null);
                LogHelper.LogFacturacionMessage("Fin: PreparePrintDocument {0}".FormatString(tipoDoc.Nombre));
            }

            LogHelper.LogFacturacionMessage("Inicio: Save Changes");
            // One save persists whatever the chosen route staged, including the CFE record from
            // GenerarFirmaDocumento.
            ctx.SaveChanges();
            LogHelper.LogFacturacionMessage("FIN: SaveChanges");

            // A null SeriePreImpresaFormVia1 means no route copied the numbers in memory, as on
            // the plain route. Serie, numbers and dates are then read back from the saved
            // Documento and its first Formulario.
            if (f.SeriePreImpresaFormVia1 == null)
            {
                //Vuelvo a consultar si luego de grabar no hay error
                var vals2 = ctx.EmptyDocumentoSet.Where(x => x.IDDocumento == idFactura).Select(x => new
                {
                    x.SerieInterna,
                    x.NumeroInterno,
                    x.FechaDocumento,
                    x.FechaImpresion,
                    Formulario = x.Formularios.FirstOrDefault(),
                }).FirstOrDefault();

                f.SerieInterna = vals2.SerieInterna;
                f.NumeroInterno = vals2.NumeroInterno;
                f.SeriePreImpresaFormVia1 = vals2.Formulario?.SeriePreImp;
                f.NumeroPreImpresoFormVia1 = vals2.Formulario?.NumeroPreImp;
                f.FechaDocumento = vals2.FechaDocumento;
                f.FechaImpresion = vals2.FechaImpresion;
            }

            if (f.ValeAutoGenerado != null)
            {
                // Single throws unless exactly one Vale row matches the linked voucher.
                var vals = ctx.EmptyValeSet.Where(x => x.IDDocumento == f.ValeAutoGenerado.ID).Select(x => new SerieNumero { Serie = x.SerieInterna, Numero = x.NumeroInterno }).Single();

                f.ValeAutoGenerado.SerieInternaVale = vals.Serie;
                f.ValeAutoGenerado.NumeroInternoVale = vals.Numero;
            }

            if (f.ValeVendido != null)
            {
                var vals = ctx.EmptyValeSet.Where(x => x.IDDocumento == f.ValeVendido.ID).Select(x => new SerieNumero { Serie = x.SerieInterna, Numero = x.NumeroInterno }).Single();

                f.ValeVendido.SerieInternaVale = vals.Serie;
                f.ValeVendido.NumeroInternoVale = vals.Numero;
            }

            #region IShopping
            // Hook failures are caught so they never stop printing; webCode then holds an error
            // marker.
            if (callIShopping)
            {
                string webCode = null;

                try
                {
                    webCode = factMgr.ExecuteAfterFactura(f);
                }
                catch (Exception)
                {
                    webCode = "ERROR IFAZ";
                }
            }
            #endregion

            try
            {
                // The physical print runs only when requested, for non-manual facturas, and only
                // if the custom printer did not already print while returning the number. For CFE
                // types a print error is rewrapped as a DGI BusinessException; other errors are
                // rethrown unchanged.
                if (realPrint && ! f.Manual && (imprimible == null || !imprimible.PrintFacturaRetornaNroFactura))
                    docMgr.RealPrintDocument(f, tipoDoc, mapeoImpresora);
            }

            catch (Exception ex)
            {
                if (tipoDoc.EsCFE)
                    throw new BusinessException(ex.Message, ex, ExceptionType.DGI);

                throw;
            }

            return f;
        }

        /// <summary>
        /// Signs the document with the POS firmador and stages a CFEData record. For non-manual
        /// types it also assigns serie, number and FechaImpresion from the signature. Nothing is
        /// saved here; the caller's SaveChanges persists it.
        /// </summary>
        private CFEDataSelectionData GenerarFirmaDocumento(MileLioEntities ctx, IDocumentoSelectionData documento,
            EntityID<POS> idPos, DocumentoCommonMgr docMgr, ConfiguracionCommonMgr confMgr, TipoDocumento tipoDoc)
        {
            LogHelper.LogFacturacionMessage(StringUtils.FormatString("Iniciando Firma {0}", tipoDoc.Nombre));


            IFirmadorElectronico firmador = confMgr.GetFirmador(idPos);
            RetornoFirmaFactura firma = new RetornoFirmaFactura();
            if (firmador == null) throw new BusinessException("Firmador no configurado. Revise los parámetros", ExceptionType.Configuration);

            // This firmador type accepts only facturas. GTIN codes are loaded first when the
            // FE_PRODUCTOS_CODIGO_GTIN parameter is true, and after signing, Observaciones from
            // the selection data is copied back to the stored Factura entity.
            if (firmador is FacturacionElectronica_Facturante.EFacturaFacturante)
            {
                FacturaSelectionData facturaSel = documento as FacturaSelectionData;
                if (facturaSel == null) throw new ErrorDeProgramacionException("Facturante está implementado solo para Firma de Facturas. No para " + documento.TipoDocumentoNombre);

                if (new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetValorParametro(this.Pos, ParametrosCodes.FE_PRODUCTOS_CODIGO_GTIN, true).GetBoolean())
                    new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).CargarCodigosGTIN(facturaSel);


                firma = firmador.FirmarFactura(facturaSel);


                //NOTA! Para Facturante hay que actualizar la Factura de la base de datos por la selctionData generada por Firmar
                Factura entFactura = ctx.EmptyFacturaSet.Where(x => x.IDDocumento == documento.ID).First();
                // StartTracking must come before the change so that ApplyChanges records
                // Observaciones as modified.
                entFactura.StartTracking();

                entFactura.Observaciones = ((FacturaSelectionData)documento).Observaciones;

                ctx.ApplyChanges(entFactura);
            }
            else
            {
                firma = firmador.FirmarFactura(documento);
            }

            LogHelper.LogFacturacionMessage(StringUtils.FormatString("Fin Firma {0} {0} ", tipoDoc.Nombre, firma.CodSeguridad));

            CFEData cfeData = new CFEData
            {
                IDDocumento = documento.ID,
                CodSeguridad = firma.CodSeguridad,
                AutorizacionCAE = firma.NumeroAutorizacionCAE,
                VencimientoCAE = firma.Vencimiento_CAE,
                InicioCAE = firma.Inicio_CAE,
                FinCAE = firma.Fin_CAE,
                HoraFirmado = firma.Hora_Firmado,
                Estado = firma.Estado,
                TipoCFE = firma.TipoCFE,
                IDSucursal = Sucursal.ID,
                URLQR = firma.URL_QR,
                XMLGenerado = firma.XML_GENERADO
            };


            bool yaExistia = false;


            // For manual-mode notas de crédito already accepted by or sent to DGI, an existing CFE
            // row for the document is kept: the new record is not staged and PreparePrintDocument
            // is skipped below. In every other case the record is staged.
            if (tipoDoc.Modo == ModoTipoDocumento.Manual && tipoDoc.Tipo == TipoDoc.NotaCredito &&
                (cfeData.Estado == EstadoCFE.AceptadoDGI || cfeData.Estado == EstadoCFE.EnviadoDGI))
            {
                yaExistia = ctx.EmptyCFE_DATA.Any(x => x.IDDocumento == cfeData.IDDocumento);
                if (!yaExistia)
                {
                    ctx.ApplyChanges(cfeData);
                }

            }
            else
            {
                ctx.ApplyChanges(cfeData);
            }



            // tipoDoc.Manual is a separate check from Modo == Manual above. For non-manual types
            // the signature's serie and number become both the internal and the pre-printed
            // numbers, and the signing time becomes FechaImpresion; the caller's read-back then
            // runs only if that serie is null.
            if (!tipoDoc.Manual)
            {
                LogHelper.LogFacturacionMessage("Invocando a: PreparePrintDocument");

                MapeoImpresoraLocal mapeoImpresora;

                if (!yaExistia)
                {
                    mapeoImpresora = docMgr.PreparePrintDocument(new EntityID<Documento>(documento.ID), tipoDoc.GetEntityID<TipoDocumento>(), idPos, documento.CantLineas, null, firma.Serie, firma.NumeroLong, false);
                }

                LogHelper.LogFacturacionMessage("FIN: PreparePrintDocument");

                documento.NumeroPreImpresoFormVia1 = documento.NumeroInterno = firma.NumeroLong;
                documento.SeriePreImpresaFormVia1 = documento.SerieInterna = firma.Serie;
                documento.FechaImpresion = firma.Hora_Firmado.Value;
            }

            // Returns the staged entity converted to selection data, not a row reloaded from the
            // database.
            return (CFEDataSelectionData)new CFEDataSelectionData().CreateSelectionDataFromEntity(cfeData);
        }

    }
}
