/*
 * Prints sales documents and merchandise-loan slips, either through a stored report layout loaded
 * into a DevExpress XtraReport or through a pluggable printing implementation, producing one
 * printout per copy ("via") that the document type requires. RealPrintDocument picks the path from
 * the printer mapping's flags. The Documento overloads take the document type from the document
 * itself, while the IDocumentoSelectionData overloads receive it as a separate argument. The
 * layout paths build a single report and then re-render and print it once per copy, changing the
 * copy number and copy label parameters between renders. PrintPrestamo merges a list of loan lines
 * into its first item and prints or previews that single record.
 */
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Reports;
using MileLio.Reports.Documentos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using MileLio.Common.BL.Model;
using MileLio.Commons.Interfaces;
using System.Linq.Expressions;

namespace MileLio.Common.BL
{
    public partial class DocumentoCommonMgr : BLManager
    {
        /// <summary>
        /// The first copy is always printed, even when CantViasImprimir is zero or less. Copies 2
        /// and up are printed only while the counter stays within CantViasImprimir.
        /// </summary>
        private void PrintDocumentWithReporteLayout(ReporteLayout reporteLayout, IDocumentoSelectionData documento, TipoDocumento tipoDoc, MapeoImpresoraLocal mapeoImpresora)
        {
            if (mapeoImpresora == null)
                throw new ArgumentNullException("mapeoImpresora");

            // Example: TextoVias "Original;Duplicado" with CantViasImprimir 3 prints "Original",
            // then "Duplicado", and the third copy keeps "Duplicado" because the length check
            // below skips the update.
            var vias = tipoDoc.TextoVias?.Split(';');

            if (vias == null || vias.Length == 0)
                vias = new string[] { "Original" };

            LogHelper.LogFacturacionMessage("     Inicio: CreateDocumentReport");
            // The report is created already set up for copy 1, so the loop below only has to
            // change the parameters for the later copies.
            var report = CreateDocumentReport(reporteLayout, documento, tipoDoc, vias[0]);
            LogHelper.LogFacturacionMessage("     Fin: CreateDocumentReport");

            report.ShowPrintMarginsWarning = false;

            LogHelper.LogFacturacionMessage(StringUtils.FormatString("       Inicio: CreateDocument Via {0}", 1));
            report.CreateDocument();
            LogHelper.LogFacturacionMessage(StringUtils.FormatString("       Fin: CreateDocument Via {0}", 1));
            LogHelper.LogFacturacionMessage("     Inicio: Print Via 1");
            report.Print(mapeoImpresora.NombreImpresoraSistema);
            LogHelper.LogFacturacionMessage("     Fin: Print Via 1");
            for (var i = 2; i <= tipoDoc.CantViasImprimir; i++)
            {
                // The same report instance is reused for every copy. Parameters are null-checked
                // because a layout need not define them.
                if (report.Parameters["NroVia"] != null)
                    report.Parameters["NroVia"].Value = i;

                try
                {
                    if (report.Parameters["TextoVia"] != null && vias.Length >= i)
                        report.Parameters["TextoVia"].Value = vias[i - 1];
                }
                catch { }

                LogHelper.LogFacturacionMessage(StringUtils.FormatString("       Inicio: CreateDocument Via {0}", i));
                // The report has to be regenerated after the parameters change, or the printed
                // pages would still show the previous copy's number and label.
                report.CreateDocument();
                LogHelper.LogFacturacionMessage(StringUtils.FormatString("       Fin: CreateDocument Via {0}", i));

                LogHelper.LogFacturacionMessage(StringUtils.FormatString("       Inicio: Print Via {0}", i));
                report.Print(mapeoImpresora.NombreImpresoraSistema);
                LogHelper.LogFacturacionMessage(StringUtils.FormatString("       Fin: Print Via {0}", i));
            }
        }

        /// <summary>
        /// The document is wrapped in a one-item list so the layout binds to it as its only data
        /// row. Turning off RequestParameters stops the parameter prompt so the report can print
        /// without anyone at the screen.
        /// </summary>
        public XtraReport CreateDocumentReport(ReporteLayout reporteLayout, IDocumentoSelectionData documento, TipoDocumento tipoDoc, string textoVia1)
        {
            XtraReport report = null;

            report = new XtraReport();
            ReportsUtils.LoadLayout(reporteLayout.Layout, report);

            IList documentos = new ArrayList();
            documentos.Add(documento);
            report.DataSource = documentos;

            report.RequestParameters = false;

            if (report.Parameters["NroVia"] != null)
                report.Parameters["NroVia"].Value = 1;

            if (report.Parameters["TextoVia"] != null)
                report.Parameters["TextoVia"].Value = textoVia1;
            return report;
        }

        private void PrintDocumentWithCustomDll(IDocumentoSelectionData documento, TipoDocumento tipoDoc, MapeoImpresoraLocal mapeoImpresora)
        {
            if (mapeoImpresora == null)
                throw new ArgumentNullException("mapeoImpresora");

            // A missing implementation is reported as a business warning naming the document type
            // and the configured implementation value.
            var imprimible = GetImprimible(mapeoImpresora.ImplImprimible.Value);

            if (imprimible == null)
                throw new BusinessException(string.Format(Messages.ImpresionDocs_DLLNotFound, tipoDoc.Nombre, mapeoImpresora.ImplImprimible.Value), ExceptionType.Warning);

            var customProperties = new List<Tuple<string, string>>();

            if (!StringUtils.IsNullOrWhiteSpace(mapeoImpresora.ImprimibleOpciones))
            {
                // Options are "name=value" pairs separated by ';' and split at the first '='. For
                // example, "Ancho=40;Modo=a=b" yields ("Ancho","40") and ("Modo","a=b").
                var customOptions = mapeoImpresora.ImprimibleOpciones.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var customOption in customOptions)
                {
                    var option = customOption.Substring(0, customOption.IndexOf('='));
                    var optionValue = customOption.Substring(customOption.IndexOf('=') + 1);
                    customProperties.Add(new Tuple<string, string>(option, optionValue));
                }
            }

            // In this overload the properties are always set, with an empty list when there are no
            // options.
            imprimible.SetCustomizableProperties(customProperties);

            //Obtener Lineas Pie de Facturacion
            var footerLines = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetFacturaFooterLines();

            // Unlike the layout path, there is no "Original" default here. A null TextoVias passes
            // an empty label to every copy, while a non-null one with fewer than
            // CantViasImprimir labels reuses its last label for the remaining copies.
            var vias = tipoDoc.TextoVias?.Split(';');

            for (var i = 1; i <= tipoDoc.CantViasImprimir; i++)
            {
                if (documento is IFactura)
                    imprimible.PrintFactura(documento as IFactura, i, vias != null ? vias[Math.Min(i, vias.Length) - 1] : "", footerLines, 1, mapeoImpresora.GetParamsImpresora());
                else if (documento is IRemito)
                    imprimible.PrintRemito(documento as IRemito, i, vias != null ? vias[Math.Min(i, vias.Length) - 1] : "", mapeoImpresora.GetParamsImpresora());
                else if (documento is IVale)
                    imprimible.PrintVale(documento as IVale, mapeoImpresora.GetParamsImpresora());
            }
        }


        public void RealPrintDocument(Documento documento, MapeoImpresoraLocal mapeoImpresora)
        {
            // The report path takes precedence when both flags are set. A mapping with neither
            // flag set is rejected with a warning naming the document type.
            if (mapeoImpresora.IsImpresionReporte)
            {
                // The layout is looked up by the ID stored on the printer mapping.
                var reporteLayout = Context.EmptyReporteLayoutSet.Where(x => x.IDReporteLayout == mapeoImpresora.IDReporteLayout).FirstOrDefault();
                PrintDocumentWithReporteLayout(reporteLayout, documento, mapeoImpresora);

            }
            else if (mapeoImpresora.IsImpresionCustomizada)
                PrintDocumentWithCustomDll(documento, mapeoImpresora);
            else
                throw new BusinessException(string.Format(Messages.ConfiguracionImpresoras_TipoDocNotConfiguredForPrinting, documento.TipoDocumento.Nombre), ExceptionType.Warning);
        }

        /// <summary>
        /// Unlike the other CreateDocumentReport, this one clears a TextoLinea parameter and leaves
        /// the copy label for the caller to set.
        /// </summary>
        public XtraReport CreateDocumentReport(ReporteLayout reporteLayout, Documento documento)
        {
            XtraReport report = null;

            report = new XtraReport();
            ReportsUtils.LoadLayout(reporteLayout.Layout, report);

            IList documentos = new ArrayList();
            documentos.Add(documento);
            report.DataSource = documentos;

            report.RequestParameters = false;

            if (report.Parameters["NroVia"] != null)
                report.Parameters["NroVia"].Value = 1;

            if (report.Parameters["TextoLinea"] != null)
                report.Parameters["TextoLinea"].Value = "";
            return report;
        }

        /// <summary>
        /// Nothing is printed when CantViasImprimir is zero or less.
        /// </summary>
        private void PrintDocumentWithReporteLayout(ReporteLayout reporteLayout, Documento documento, MapeoImpresoraLocal mapeoImpresora)
        {
            if (mapeoImpresora == null)
                throw new ArgumentNullException("mapeoImpresora");

            var report = CreateDocumentReport(reporteLayout, documento);
            var vias = documento.TipoDocumento.TextoVias?.Split(';');

            for (var i = 1; i <= documento.TipoDocumento.CantViasImprimir; i++)
            {
                if (report.Parameters["NroVia"] != null)
                    report.Parameters["NroVia"].Value = i;

                try
                {
                    // If TextoVias has fewer labels than copies, the index throws and the empty
                    // catch swallows it, so the parameter keeps the last label assigned.
                    if (report.Parameters["TextoVia"] != null)
                        report.Parameters["TextoVia"].Value = vias != null ? vias[i - 1] : "";
                }
                catch { }
                report.CreateDocument();
                report.ShowPrintMarginsWarning = false;
                report.Print(mapeoImpresora.NombreImpresoraSistema);
            }
        }

        private void PrintDocumentWithCustomDll(Documento documento, MapeoImpresoraLocal mapeoImpresora)
        {
            if (mapeoImpresora == null)
                throw new ArgumentNullException("mapeoImpresora");

            var imprimible = GetImprimible(mapeoImpresora.ImplImprimible.Value);

            if (imprimible == null)
                throw new BusinessException(string.Format(Messages.ImpresionDocs_DLLNotFound, documento.TipoDocumento.Nombre, mapeoImpresora.ImplImprimible.Value), ExceptionType.Warning);

            // Here SetCustomizableProperties is called only when options are configured.
            if (!StringUtils.IsNullOrWhiteSpace(mapeoImpresora.ImprimibleOpciones))
            {
                var customOptions = mapeoImpresora.ImprimibleOpciones.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var customProperties = new List<Tuple<string, string>>();
                foreach (var customOption in customOptions)
                {
                    var option = customOption.Substring(0, customOption.IndexOf('='));
                    var optionValue = customOption.Substring(customOption.IndexOf('=') + 1);
                    customProperties.Add(new Tuple<string, string>(option, optionValue));
                }

                imprimible.SetCustomizableProperties(customProperties);
            }


            // The labels are chosen the same way as in the IDocumentoSelectionData overload,
            // reusing the last label once the list runs out.
            var vias = documento.TipoDocumento.TextoVias?.Split(';');
            for (var i = 1; i <= documento.TipoDocumento.CantViasImprimir; i++)
            {
                if (documento is IFactura)
                {
                    // The footer lines are fetched again for each invoice copy.
                    var footerLines = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetFacturaFooterLines();
                    imprimible.PrintFactura(documento as IFactura, i, vias != null ? vias[Math.Min(i, vias.Length) - 1] : "", footerLines, 1, mapeoImpresora.GetParamsImpresora());
                }
                else if (documento is IRemito)
                    imprimible.PrintRemito(documento as IRemito, i, vias != null ? vias[Math.Min(i, vias.Length) - 1] : "", mapeoImpresora.GetParamsImpresora());
                else if (documento is IVale)
                    imprimible.PrintVale(documento as IVale, mapeoImpresora.GetParamsImpresora());
            }
        }

        /// <summary>
        /// An empty list is rejected with the same exception as a null list.
        /// </summary>
        public void PrintPrestamo(List<PrestamoMercaderiaSelectionData> LstPrestamo, long? idPos, bool printCopy)
        {
            if (LstPrestamo == null || LstPrestamo.Count() == 0)
                throw new ArgumentNullException("LstPrestamo");
            // The first loan line serves as the report's single data row. Its logo and item list
            // collect data for the whole loan.
            var doc = LstPrestamo.First() as PrestamoMercaderiaSelectionData;
            // The branch image is loaded only when there is a current branch and the first line
            // has no logo yet.
            if (Sucursal != null && doc.LogoSucursal == null)
                doc.LogoSucursal = Context.SucursalSet
                          .Where(x => x.IDSucursal == Sucursal.IDSucursal)
                          .Select(x => x.ImagenReportes.Img)
                          .FirstOrDefault();
            if (doc.LstSKUEmpresa == null) doc.LstSKUEmpresa = new List<SKUEmpresaSelectionData>();
            // Each line's SKU description is overwritten with that line's comments before the SKU
            // is added, and this includes the first line's own SKU. Any entries already in the
            // list are kept.
            foreach (var item in LstPrestamo)
            {
                item.SKUEmpresa.Descripcion = item.Comentarios;
                doc.LstSKUEmpresa.Add(item.SKUEmpresa);
            }
            MapeoImpresoraLocal mapeo = null;
            // The loan-specific printer mapping can only be found when a point of sale is given.
            if (idPos != null)
                mapeo = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetMapeoImpresoraPrestamos((long)idPos);
            XtraReport report;
            if (mapeo != null)
            {
                // First throws when the mapping points to a layout ID that does not exist.
                var layout = Context.EmptyReporteLayoutSet.Where(x => x.IDReporteLayout == mapeo.IDReporteLayout).First();
                report = new XtraReport();
                ReportsUtils.LoadLayout(layout.Layout, report);
            }
            else
            {
                // Without a loan mapping, the built-in loan report is used, and it prints to the
                // point of sale's exchange-ticket printer when one is mapped.
                report = new PrestamoReport();
                if (idPos != null)
                    mapeo = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetMapeoImpresoraTicketCambio((long)idPos);
            }
            report.DataSource = new List<PrestamoMercaderiaSelectionData> { doc };
            report.CreateDocument();
            // When a printer is resolved, the report prints once, or twice when printCopy is set.
            // Otherwise it opens an interactive preview.
            if (mapeo != null)
            {
                report.Print(mapeo.NombreImpresoraSistema);
                if (printCopy)
                    report.Print(mapeo.NombreImpresoraSistema);
            }
            else
            {
                report.ShowPreviewDialog();
            }
                
        }
    }
}
