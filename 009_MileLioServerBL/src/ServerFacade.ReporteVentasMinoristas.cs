/*
 * Builds a retail-sales tax export for the logged-in company over a date range. It writes a
 * document file and a per-rate file, each as fixed-width TXT and semicolon CSV, plus a log of
 * failed consistency checks. Exempt invoices, returns and invoices alone in their daily group get
 * one document row each. All other invoices are merged into one row per day, series, document type
 * and currency, covering a range of internal numbers. Each document row is followed by rate rows
 * that repeat its type, series and first number. All rows are built in memory before any file is
 * written.
 */
using MileLio.Common.BL;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using BLExceptionHandler = MileLio.Common.BL.Utils.BLExceptionHandler;
using System.IO;
using System.Globalization;

namespace MileLio.Server.BL
{
    public partial class ServerFacade : CommonFacade
    {
        /// <summary>
        /// desde and hasta are inclusive and compared against the full FechaDocumento value, so a
        /// hasta at midnight leaves out invoices later that day; files of the same names already in
        /// outputDirectory are overwritten.
        /// </summary>
        public void GenerateVentasMinoristasReport(DateTime desde, DateTime hasta, string outputDirectory)
        {
            //Se sacaron los siguientes campos de los ajustes: Pedimos explicitamente la tabla docuemntos completa.
            //    CAMPO CBTE a la derecha de AFTIP_SUCURSAL  8
            //    Estado - NORELACIO - GASTOS - TOTIMDES - TOTCOMER - BASIMPO1 - BASIMPO2 - BASIMPO3 - BASIMPO4 - BASIMPOE - ETIQUETA - EX - AT -BASIMPOE
            int[] documentosFieldLength = new int[]{ 8,3,5,20,20,2,20,30,15,15,15,15,15,15,15,15,3,10,1,1,15,8};
            //    Pedimos explicitamente la tabla alicuotas.
            //    C: son los primeros 3
            int[] alicuotasFieldLength = new int[] { 3, 5, 20, 15, 4, 15  };

            // This check sits before the try, so the BusinessException reaches the caller directly
            // instead of passing through BLExceptionHandler.
            if (Empresa == null)
                throw new BusinessException("Debe estar logueado a una Empresa para poder realizar esta operación", ExceptionType.Normal);

            try
            {
                // These names become file names once ".TXT" or ".CSV" is appended at the end of
                // the method.
                string archivoDocumentosName = "REGINFO_CV_VENTAS_CBTE";
                string archivoAlicuotasName = "REGINFO_CV_VENTAS _ALICUOTAS";
                string errorlogName = "REGINFO_ERRORES_INTERNOS";
                // Selects the external-system mapping rows by the system's Nombre; document type
                // and currency codes are translated through them.
                string mapeoAFIPCode = "AFIP";

                List<object[]> documentosValoresExport = new List<object[]>();
                List<object[]> alicuotasValoresExport = new List<object[]>();
                List<string> errorLog = new List<string>();
                // Used only to format the exchange rate, so the decimal separator is a dot
                // whatever the server culture is.
                CultureInfo culture = new CultureInfo("en-US");
                using (MileLioEntities context = CreateNewContext())
                {
                    // Loaded once into memory, so each GetMapeoSistemaExterno call below searches
                    // this list rather than querying per row.
                    List<MapeoCodigosSistema> mapeosAFIP = context.EmptyMapeoCodigosSistemaSet.Where(x => x.SistemaExterno.Nombre == mapeoAFIPCode).ToList();

                    // First throws when the company row is missing. The rate is a percentage, so
                    // 21 means 21% and is divided by 100 wherever it is applied.
                    decimal alicuotaLocal = (decimal)context._EmptyEmpresaSet.Where(x => x.IDEmpresa == Empresa.IDEmpresa).Select(x => x.ImpuestoIVA.Tasa).First();

                    // Still a deferred query; it only runs when the grouping below calls ToList.
                    var queryVentasMinoristasAgrupadas = context.EmptyFacturaSet
                        .Where(f =>
                            f.TipoDocumento.tCondicionIVA != (int)CondicionIVA.Exento //De momento no se reportan los excentos.
                            && f.TipoDocumento.EsDevolucion == false //De momento no se reportan devoluciones.
                            && f.IDEmpresa == Empresa.IDEmpresa
                            && f.Suspendida == false
                            && f.FechaDocumento >= desde
                            && f.FechaDocumento <= hasta
                            && (f.Sucursal.tTipoSucursal != (int)TipoSucursal.CentroDistribucion) // Excluyo facturas de sucursal centro de distribucion
                        );

                    // Invoices are grouped per calendar day, so the time of day is dropped. Totals
                    // are multiplied by each invoice's own exchange rate before summing.
                    // LineasImpuestos sums lines per rate with the document discount applied
                    // through double arithmetic: a 100 line on an invoice with a 10% discount
                    // counts as 90.
                    var ventasMinoristasUnitariasGruopByQueryResult =
                        queryVentasMinoristasAgrupadas.GroupBy(f => new { f.FechaDocumento.Year, f.FechaDocumento.Month, f.FechaDocumento.Day, f.SerieInterna, 
                            f.TipoDocumento.Codigo, Moneda = f.Moneda.Codigo })
                            .Select(grp => new
                            {
                                grp.Key.Year,
                                grp.Key.Month,
                                grp.Key.Day,
                                grp.Key.SerieInterna,
                                TipoDocumentoCodigo = grp.Key.Codigo,
                                MonedaCodigo = grp.Key.Moneda,
                                MinNumeroInterno = grp.Min(x => x.NumeroInterno),
                                MaxNumeroInterno = grp.Max(x => x.NumeroInterno),
                                MinIDDocumento = grp.Min(x => x.IDDocumento),
                                TotalFinalIVAIncl = grp.Sum(x => x.TotalFinalIVAIncl * x.ValorCotizacion),
                                TotalImpuestos = grp.Sum(x => x.TotalImpuestos * x.ValorCotizacion),
                                MinCotizacion = grp.Min(x=>x.ValorCotizacion),
                                LineasImpuestos = grp.SelectMany(g => g.Lineas, (g, l) => new {g,l}).GroupBy(h=>h.l.Impuesto, h=>h.l).Select(lineasImpuestosGroup =>
                                    new { 
                                        Impuesto = lineasImpuestosGroup.Key, 
                                        TotalLineasConDtoDoc = lineasImpuestosGroup.Sum(l=> (double)l.TotalLinea * (1-(double)l.Factura.DescuentoTotalPorcentaje/100) ) 
                                    })
                            }).ToList();

                    // A group whose lowest and highest internal number are equal cannot be written
                    // as a range, so its invoice ID is sent to the individual path instead.
                    List<Int64> idsdocumentosBAReportarUnitario = ventasMinoristasUnitariasGruopByQueryResult.Where(x => x.MinNumeroInterno == x.MaxNumeroInterno)
                      .Select(x => x.MinIDDocumento).ToList();

                    // The individual path takes exempt types and returns, both excluded from the
                    // grouped query, plus the single-number groups. The other filters repeat the
                    // grouped query's, so both paths see the same company, dates and branches.
                    var queryVentasMinoristasUnitarias = context.EmptyFacturaSet
                        .Where(f => (f.TipoDocumento.tCondicionIVA == (int)CondicionIVA.Exento 
                                || f.TipoDocumento.EsDevolucion == true
                                || idsdocumentosBAReportarUnitario.Contains(f.IDDocumento) // Estos son los documentos que en la informacion agrupada estaban con un solo numero interno, y por tanto no los pude unificar.
                            )
                            && f.IDEmpresa == Empresa.IDEmpresa
                            && f.Suspendida == false
                            && f.FechaDocumento >= desde
                            && f.FechaDocumento <= hasta
                            && (f.Sucursal.tTipoSucursal != (int)TipoSucursal.CentroDistribucion) // Excluyo facturas de sucursal centro de distribucion
                        );

                    // Unlike the grouped projection, the per-rate line sums here have no discount
                    // applied; the discount is applied later through factorDescuentoDoc. The
                    // voucher amounts are nullable and come back null when the invoice has no such
                    // voucher or voucher payment.
                    var ventasMinoristasUnitariasQueryResult = queryVentasMinoristasUnitarias.Select(f=>
                      new
                        {
                            f.FechaDocumento,
                            f.TipoDocumento.Codigo,
                            f.SerieInterna,
                            f.NumeroInterno,
                            f.NumRegImpositivo,
                            f.EmpresaCliente,
                            f.TotalFinalIVAIncl,
                            f.TotalImpuestos,
                            f.Recargo,
                            f.Redondeo,
                            MonedaCodigo = f.Moneda.Codigo,
                            f.ValorCotizacion,
                            f.IDCliente,
                            LineasImpuestos = f.Lineas.GroupBy(x=>x.Impuesto).Select(i=>
                               new { Impuesto=i.Key, TotalLineas = i.Sum(l=>(Decimal?)l.TotalLinea) })
                            ,ValeVendidoTotal = (decimal?)f.ValeVendido.MontoIVAInc
                            ,ValeAutogeneradoTotal = (decimal?)f.ValeAutoGenerado.MontoIVAInc
                            ,ValesCobradosTotal = (decimal?)f.MediosPago.Where(x=>x.ValeIDDocumento != null).Sum(v=>v.Monto)
                            ,f.DescuentoTotalPorcentaje
                        }).ToList();

                    // Only customers referenced by individual invoices are fetched, in one query,
                    // and keyed by ID so the loop below needs no more database calls.
                    var idsClientes = ventasMinoristasUnitariasQueryResult.Where(x => x.IDCliente != null).Select(x => x.IDCliente.Value).Distinct().ToList();

                    var queryClientesFinalRetail = context.EmptyClienteRetailSet.Where(c => idsClientes.Contains(c.IDCliente));

                    var mappedDictionaryClientesFinalRetail = queryClientesFinalRetail.Select(c => new ClienteFinalRetailSelectionData
                    {
                        ID = c.IDCliente,
                        Nombre = c.Nombre,
                        Apellido = c.Apellido,
                        DocumentoIdentidad = c.DocumentoIdentidad
                    }).ToDictionary(x => (long)x.ID);


                    foreach (var doc in ventasMinoristasUnitariasQueryResult)
                    {
                        // Slot order must match documentosFieldLength.
                        object[] documentoValores = new object[22];
                        ClienteFinalRetailSelectionData cliente = null;
                        if (doc.IDCliente != null)
                        {
                            // TryGetValue leaves cliente null when no retail-customer row exists,
                            // so such an invoice follows the same fallbacks as one without a
                            // customer.
                            mappedDictionaryClientesFinalRetail.TryGetValue((long)doc.IDCliente, out cliente);
                        }
                        documentoValores[00] = doc.FechaDocumento;
                        documentoValores[01] = GetMapeoSistemaExterno(mapeosAFIP, MapeCodigosSistemaTipoEntidad.TipoDocumentos, doc.Codigo, true);
                        // int.Parse throws on a non-numeric series, and the outer catch then ends
                        // the whole report before any file is written.
                        documentoValores[02] = int.Parse(doc.SerieInterna);
                        // Slots 3 and 4 hold the first and last number of a range; an individual
                        // invoice uses its own number for both.
                        documentoValores[03] = doc.NumeroInterno;
                        documentoValores[04] = doc.NumeroInterno;
                        // Without a tax registration number, the row gets code "96" and the
                        // customer's identity document. With one, it gets code "80" and that
                        // number.
                        if (StringUtils.IsNullOrWhiteSpace(doc.NumRegImpositivo)) {
                            documentoValores[05] = "96";
                            if (cliente == null || StringUtils.IsNullOrWhiteSpace(cliente.DocumentoIdentidad))
                                documentoValores[06] = 12345678;
                            else
                            {
                                try
                                {
                                    // Separators are stripped before parsing. An identity document
                                    // that still does not parse as a long falls back to 1111111
                                    // instead of ending the report.
                                    documentoValores[06] = long.Parse(StringUtils.QuitSpaces_Dots_Dash(cliente.DocumentoIdentidad));
                                }
                                catch (Exception)
                                {
                                    documentoValores[06] = 1111111;
                                }
                            }
                        }
                        else
                        {
                            documentoValores[05] = "80";
                            // This parse has no local catch, so a registration number with other
                            // characters left after stripping ends the whole report.
                            documentoValores[06] = long.Parse(StringUtils.QuitSpaces_Dots_Dash(doc.NumRegImpositivo));
                        }
                        // The name comes from the invoice's company name first, then the retail
                        // customer's name, and finally the fixed text "CONSUMIDOR FINAL".
                        if (!StringUtils.IsNullOrWhiteSpace(doc.EmpresaCliente))
                            documentoValores[07] = doc.EmpresaCliente.ToUniversalCharacters();
                        else if (cliente != null)
                            documentoValores[07] = cliente.NombreApellido;
                        else 
                            documentoValores[07] = "CONSUMIDOR FINAL";

                        // The total is multiplied by the invoice's exchange rate; the rate rows
                        // built below use amounts that are not multiplied.
                        documentoValores[08] = doc.TotalFinalIVAIncl * doc.ValorCotizacion;
                        // Slot 9 holds the 0% amount. For example, 0% lines of 200 with a 10%
                        // discount at rate 1 give 200 × 0.9 × 1 = 180. An invoice with no 0% lines
                        // gets 0, because the null from FirstOrDefault becomes 0.
                        documentoValores[09] = doc.LineasImpuestos.Where(x => x.Impuesto == 0).Select(x=>(decimal?)x.TotalLineas).FirstOrDefault().GetValueOrDefault() * (1 - (decimal)(doc.DescuentoTotalPorcentaje / 100)) * doc.ValorCotizacion;
                        documentoValores[10] = 0;
                        documentoValores[11] = 0;
                        documentoValores[12] = 0;
                        documentoValores[13] = 0;
                        documentoValores[14] = 0;
                        documentoValores[15] = 0;
                        documentoValores[16] = GetMapeoSistemaExterno(mapeosAFIP, MapeCodigosSistemaTipoEntidad.Monedas, doc.MonedaCodigo, true);
                        // The exchange rate is stored already formatted as a string, so the export
                        // helper receives text for this slot rather than a number.
                        documentoValores[17] = doc.ValorCotizacion.ToExportStringFormat(10, 6, culture: culture);
                        // The local-rate row is always written, so the count is the other rates plus one.
                        documentoValores[18] = doc.LineasImpuestos.Count(x => x.Impuesto != alicuotaLocal) + 1;
                        // Slot 19 starts blank and may be changed to "E" or "C" by the rate checks
                        // below.
                        documentoValores[19] = " "; // EXENTO
                        documentoValores[20] = 0;
                        // Slot 1 holds the mapped type code, so this compares mapped values, not
                        // the internal document codes.
                        if (documentoValores[1].Equals("017") || documentoValores[1].Equals("018"))
                            documentoValores[21] = doc.FechaDocumento;
                        else
                            documentoValores[21] = 0;

                        documentosValoresExport.Add(documentoValores);


                        List<object[]> alicuotasDocumento = new List<object[]>();
                        // The local-rate row is built first but appended after the other-rate
                        // rows, so it comes last for each document.
                        object[] alicuotaValores = new object[6]; //comienza con alicuota minima
                        alicuotaValores[0] = documentoValores[1]; //tipodecomprobante
                        alicuotaValores[1] = documentoValores[2]; // seriedocumentointerna
                        alicuotaValores[2] = documentoValores[3]; // numerointerno
                        // This is null when the invoice has no lines at the local rate, and then
                        // only vouchers, surcharge and rounding make up the local base.
                        var tasaNormal = doc.LineasImpuestos.Where(x => x.Impuesto == alicuotaLocal).FirstOrDefault();

                        decimal importeVales = doc.ValeAutogeneradoTotal.GetValueOrDefault() + doc.ValeVendidoTotal.GetValueOrDefault() - doc.ValesCobradosTotal.GetValueOrDefault();
                        decimal factorDescuentoDoc = 1 - (decimal)(doc.DescuentoTotalPorcentaje / 100);
                        decimal totalImporteNetoGravado = (importeVales + (tasaNormal != null ? tasaNormal.TotalLineas : decimal.Zero)).Value;
                        // Recargo and Redondeo are added after the discount and treated as
                        // VAT-inclusive. For example, at a local rate of 21 with 121 of local
                        // lines and nothing else: 121 / 1.21 = 100 base, and the next line gives
                        // 21 tax.
                        decimal importeSinRecargoFlete = Math.Round((totalImporteNetoGravado * factorDescuentoDoc + doc.Recargo + doc.Redondeo) / (1 + alicuotaLocal/100), 2);
                        decimal impuestos = Math.Round(importeSinRecargoFlete * (alicuotaLocal / 100), 2);

                        alicuotaValores[3] = importeSinRecargoFlete;
                        alicuotaValores[4] = ConvertCodAlicuotaAFIP(alicuotaLocal);
                        alicuotaValores[5] = impuestos;

                        // Every other rate gets its own row. These bases are not rounded here,
                        // while the local row's are rounded to 2 decimals.
                        foreach (var tasa in doc.LineasImpuestos.Where(x=>x.Impuesto != alicuotaLocal) )
                        {
                            object[] otraAlicuotaValores = new object[6]; //comienza con alicuota minima
                            otraAlicuotaValores[0] = documentoValores[1]; //tipodecomprobante
                            otraAlicuotaValores[1] = documentoValores[2]; // seriedocumentointerna
                            otraAlicuotaValores[2] = documentoValores[3]; // numerointerno

                            // A 0% rate gets a zero base because its amount is already reported in
                            // slot 9. For example, a 10.5 rate with 221 of lines and no discount
                            // gives 221 / 1.105 = 200 base and 21 tax.
                            otraAlicuotaValores[3] = tasa.Impuesto == decimal.Zero ? decimal.Zero :
                                (tasa.TotalLineas * factorDescuentoDoc) / (decimal.One + tasa.Impuesto / 100);

                            otraAlicuotaValores[4] = ConvertCodAlicuotaAFIP(tasa.Impuesto);
                            otraAlicuotaValores[5] = (decimal)otraAlicuotaValores[3] * (tasa.Impuesto / 100);

                            alicuotasDocumento.Add(otraAlicuotaValores);

                            //DEJO DE REPORTAR LOS EXENTOS
                            if (tasa.Impuesto == 0)
                            {
                                // A 0% rate marks the document "E". Any other rate whose tax is
                                // under 0.01 marks it "C" and is recoded as the 0% rate. A later
                                // 0% rate can turn "C" into "E", but "E" is never turned back into
                                // "C".
                                documentoValores[19] = "E";
                                }
                            else if (!documentoValores[19].Equals("E") && (decimal)otraAlicuotaValores[5] < 0.01m)
                            {
                                documentoValores[19] = "C";
                                otraAlicuotaValores[4] = ConvertCodAlicuotaAFIP(0);
                            }
                        }

                        //DEJO DE REPORTAR LOS TOTAL GRAVADO = 0
                        if (!documentoValores[19].Equals("E") && (decimal)alicuotaValores[5] < 0.01m)
                        {
                            // The same rule is applied to the local-rate row, checked after every
                            // other rate so that an "E" they set is kept.
                            documentoValores[19] = "C";
                            alicuotaValores[4] = ConvertCodAlicuotaAFIP(0);
                        }
                        alicuotasDocumento.Add(alicuotaValores);

                        // Rate taxes must add up to the invoice's TotalImpuestos within 0.1. A
                        // mismatch is only logged, and the rows are still exported.
                        if (Math.Abs(alicuotasDocumento.Sum(x => (decimal)x[5]) - doc.TotalImpuestos) > 0.1m)
                            errorLog.Add(
                                StringUtils.FormatString("Error al validar Impuestos de Alícuotas. Documento {0}-{1} (Contiene {2} documentos) .TotalImpuestos: {3}, Suma de Alicuotas: {4}. Diferencia: {5} ",
                                doc.SerieInterna, doc.NumeroInterno, 1,
                                doc.TotalImpuestos, alicuotasDocumento.Sum(x=>(decimal)x[5]), Math.Abs(alicuotasDocumento.Sum(x => (decimal)x[5]) - doc.TotalImpuestos)));

                        // Bases plus taxes plus slot 9 should rebuild slot 8 within 0.5. For
                        // example, 100 + 21 + 200 + 21 + 180 = 522 against a total of 522 passes.
                        var importesFinalesSuma = alicuotasDocumento.Sum(x => (decimal)x[5] + (decimal)x[3]);
                        if (Math.Abs(importesFinalesSuma + (decimal)documentoValores[9] - (decimal)documentoValores[8]) > 0.5m)
                            errorLog.Add(
                                StringUtils.FormatString("Error al validar las Alicuotas: Documento {0}-{1} (Contiene {2} documentos), Total Doc Iva Inc: {3}, Suma Lineas Iva Inc {4}, Importes Excentos {5}. Diferencia: {6} ",
                                doc.SerieInterna, doc.NumeroInterno, 1, doc.TotalFinalIVAIncl,
                                importesFinalesSuma, (decimal)documentoValores[9], Math.Abs(importesFinalesSuma + (decimal)documentoValores[9] - (decimal)documentoValores[8])));
                        
                        alicuotasValoresExport.AddRange(alicuotasDocumento);
                    }

                    // Only groups covering more than one internal number are written here;
                    // single-number groups were already written one invoice at a time above.
                    foreach (var doc in ventasMinoristasUnitariasGruopByQueryResult)
                    {
                        if (doc.MinNumeroInterno != doc.MaxNumeroInterno)
                        {
                            //19: responsable inscripto
                            //99: docs que deben ser rechazados por la aduana (No es el caso nunca para el reporte global diario

                            object[] documentoValores = new object[22];
                            // The date is rebuilt from the grouping key, so the row's date has no
                            // time part.
                            var docFecha = new DateTime(doc.Year, doc.Month, doc.Day);
                            documentoValores[00] = docFecha;
                            documentoValores[01] = GetMapeoSistemaExterno(mapeosAFIP, MapeCodigosSistemaTipoEntidad.TipoDocumentos, doc.TipoDocumentoCodigo, true);
                            documentoValores[02] = int.Parse(doc.SerieInterna);
                            documentoValores[03] = doc.MinNumeroInterno;
                            documentoValores[04] = doc.MaxNumeroInterno;
                            documentoValores[05] = "99";
                            documentoValores[06] = 0;
                            documentoValores[07] = "VENTA GLOBAL DIARIA";
                            // This sum was already converted invoice by invoice inside the
                            // grouping, so it is not multiplied again. Slot 9 and slot 17 use the
                            // group's lowest exchange rate instead.
                            documentoValores[08] = doc.TotalFinalIVAIncl;
                            documentoValores[09] = (decimal)doc.LineasImpuestos.Where(x => x.Impuesto == 0).Select(x=>x.TotalLineasConDtoDoc).FirstOrDefault() * doc.MinCotizacion;
                            documentoValores[10] = 0;
                            documentoValores[11] = 0;
                            documentoValores[12] = 0;
                            documentoValores[13] = 0;
                            documentoValores[14] = 0;
                            documentoValores[15] = 0;
                            documentoValores[16] = GetMapeoSistemaExterno(mapeosAFIP, MapeCodigosSistemaTipoEntidad.Monedas, doc.MonedaCodigo, true);
                            documentoValores[17] = doc.MinCotizacion.ToExportStringFormat(10, 6, culture: culture);
                            // This counts every rate in the group, the local one included, and the
                            // next line raises a count of 0 to 1.
                            documentoValores[18] = doc.LineasImpuestos.Count();
                            if ((int)documentoValores[18] == 0) documentoValores[18] = 1;
                            documentoValores[19] = " "; // EXENTO
                            documentoValores[20] = 0;
                            documentoValores[21] = 0;

                            documentosValoresExport.Add(documentoValores);

                            List<object[]> alicuotasDocumento = new List<object[]>();

                            // The group's tax is assigned to the other rates first, and whatever
                            // is left goes to the local rate.
                            decimal impuestosAAsignar = Math.Round(doc.TotalImpuestos,2);
                            foreach (var tasa in doc.LineasImpuestos.Where(x => x.Impuesto != alicuotaLocal))
                            {
                                object[] otraAlicuotaValores = new object[6]; //comienza con alicuota minima
                                otraAlicuotaValores[0] = documentoValores[1]; //tipodecomprobante
                                otraAlicuotaValores[1] = documentoValores[2]; // seriedocumentointerna
                                otraAlicuotaValores[2] = documentoValores[3]; // numerointerno

                                // Unlike the individual path, base and tax are rounded to 2
                                // decimals on each row, and the lines here already carry the
                                // document discount.
                                otraAlicuotaValores[3] = tasa.Impuesto == decimal.Zero ? decimal.Zero : Math.Round((decimal)tasa.TotalLineasConDtoDoc / (decimal.One + tasa.Impuesto / 100), 2);
                                otraAlicuotaValores[4] = ConvertCodAlicuotaAFIP(tasa.Impuesto);
                                otraAlicuotaValores[5] = Math.Round((decimal)otraAlicuotaValores[3] * (tasa.Impuesto / 100), 2);

                                alicuotasDocumento.Add(otraAlicuotaValores);

                                impuestosAAsignar -= (decimal)otraAlicuotaValores[5];

                                //DEJO DE REPORTAR LOS EXENTOS
                                if (tasa.Impuesto == decimal.Zero)
                                {
                                    documentoValores[19] = "E";
                                    }
                                else if (!documentoValores[19].Equals("E") && (decimal)otraAlicuotaValores[5] < 0.01m)
                                {
                                    documentoValores[19] = "C";
                                    otraAlicuotaValores[4] = ConvertCodAlicuotaAFIP(0);
                                }
                            }

                            // A local-rate row is added only when tax remains, positive or
                            // negative, and its base is worked back from that tax. For example,
                            // TotalImpuestos 31.50 with one 10.5 rate on 110.50 of lines gives
                            // base 100 and tax 10.50, leaving 21. At a local rate of 21, the base
                            // is 21 / 0.21 = 100.
                            if (impuestosAAsignar != 0)
                             { 
                                object[] tasaNormal = new object[6]; //comienza con alicuota minima
                                tasaNormal[0] = documentoValores[1]; //tipodecomprobante
                                tasaNormal[1] = documentoValores[2]; // seriedocumentointerna
                                tasaNormal[2] = documentoValores[3]; // numerointerno
                                
                                tasaNormal[3] = Math.Round(impuestosAAsignar/ (alicuotaLocal / 100), 2);
                                tasaNormal[4] = ConvertCodAlicuotaAFIP(alicuotaLocal);
                                tasaNormal[5] = impuestosAAsignar;

                                alicuotasDocumento.Add(tasaNormal);

                                impuestosAAsignar -= (decimal)tasaNormal[5];

                                //DEJO DE REPORTAR LOS TOTAL GRAVADO = 0
                                if (!documentoValores[19].Equals("E") && (decimal)tasaNormal[5] < 0.01m)
                                { 
                                    documentoValores[19] = "C";
                                    tasaNormal[4] = ConvertCodAlicuotaAFIP(0);
                                }
                                // For grouped rows, the total check runs only when a local-rate
                                // row was added. The log gives the range size as max − min + 1, so
                                // numbers 101 to 140 count as 40 documents.
                                var importesFinalesSuma = alicuotasDocumento.Sum(x => (decimal)x[5] + (decimal)x[3]);
                                if (Math.Abs(importesFinalesSuma + (decimal)documentoValores[9] - (decimal)documentoValores[8]) > 0.5m)
                                    errorLog.Add(
                                        StringUtils.FormatString("Error al validar las Alicuotas: Documento {0}-{1} (Contiene {2} documentos), Total Doc Iva Inc: {3}, Suma Lineas Iva Inc {4}, Importes Excentos {5}. Diferencia: {6}",
                                        doc.SerieInterna, doc.MinNumeroInterno, doc.MaxNumeroInterno - doc.MinNumeroInterno + 1, doc.TotalFinalIVAIncl,
                                        importesFinalesSuma, (decimal)documentoValores[9], Math.Abs(importesFinalesSuma + (decimal)documentoValores[9] - (decimal)documentoValores[8])));
                            }
                            if(impuestosAAsignar > (decimal)0.01)
                                { errorLog.Add(
                                        StringUtils.FormatString("Error al validar las Alicuotas: Documento {0}-{1} (Contiene {2} documentos), Importe pendiente de asingar: {3}", 
                                        doc.SerieInterna, doc.MinNumeroInterno, doc.MaxNumeroInterno - doc.MinNumeroInterno + 1, impuestosAAsignar));}
                            // Uses the same 0.1 tolerance on the tax sum as the individual path.
                            if (Math.Abs(alicuotasDocumento.Sum(x => (decimal)x[5]) - doc.TotalImpuestos) > 0.1m)
                                errorLog.Add(
                                    StringUtils.FormatString("Error al validar Impuestos de Alícuotas. Documento {0}-{1} (Contiene {2} documentos) .TotalImpuestos: {3}, Suma de Alicuotas: {4}. Diferencia: {5} ",
                                    doc.SerieInterna, doc.MinNumeroInterno, doc.MaxNumeroInterno - doc.MinNumeroInterno + 1,
                                    doc.TotalImpuestos, alicuotasDocumento.Sum(x => (decimal)x[5]), Math.Abs(alicuotasDocumento.Sum(x => (decimal)x[5]) - doc.TotalImpuestos)));

                            alicuotasValoresExport.AddRange(alicuotasDocumento);
                        }
                    }
                }
                // Once all rows are built, only the first rate row with a code other than 3 and
                // tax under 0.01 is logged. The unboxing casts need slot 4 to hold an int and slot
                // 5 a decimal.
                var excentoNo0 = alicuotasValoresExport.Where(x => (int)x[4] != 3 && (decimal)x[5] < 0.01m).FirstOrDefault();
                if (excentoNo0 != null)
                    errorLog.Add(StringUtils.FormatString("Error al validar el Código de Alicuota: El Documento Documento {0}-{1} Debe tener codigo de alicuota 3",
                                    excentoNo0[1], excentoNo0[2]));

                // Each row becomes one fixed-width line using the width arrays declared at the
                // top, with document dates written as yyyyMMdd.
                var documentosStrings = documentosValoresExport.Select(docValores => StringUtils.ToExportStringFormat(docValores, fieldLengths: documentosFieldLength, headerSize: 2, dateTimeFormat: "yyyyMMdd")).ToList();
                var alicuotasStrings = alicuotasValoresExport.Select(alicuotaValores => StringUtils.ToExportStringFormat(alicuotaValores, fieldLengths: alicuotasFieldLength, headerSize: 2, dateTimeFormat: "dd/MM/yyyy}")).ToList();

                // WriteAllLines creates or overwrites each file. A failure partway through leaves
                // the files written before it in place.
                File.WriteAllLines(Path.Combine(outputDirectory, archivoDocumentosName + ".TXT"), documentosStrings);
                File.WriteAllLines(Path.Combine(outputDirectory, archivoAlicuotasName + ".TXT"), alicuotasStrings);

                // The CSV files hold the same rows as the TXT files, with slots joined by ";"
                // instead of padded to fixed widths.
                var documentosCSV = documentosValoresExport.Select(docValores => StringUtils.Flatten(docValores, ";")).ToList();
                var alicuotasCSV = alicuotasValoresExport.Select(alicuotaValores => StringUtils.Flatten(alicuotaValores, ";")).ToList();

                File.WriteAllLines(Path.Combine(outputDirectory, archivoDocumentosName + ".CSV"), documentosCSV);
                File.WriteAllLines(Path.Combine(outputDirectory, archivoAlicuotasName + ".CSV"), alicuotasCSV);

                // The error log is written even when empty, which replaces any log left by an
                // earlier run.
                File.WriteAllLines(Path.Combine(outputDirectory, errorlogName + ".TXT"), errorLog);

            }
            catch (Exception ex)
            {
                // Every failure inside the try, including the parse errors above and file errors,
                // is passed to BLExceptionHandler.HandleException, and whatever it returns is
                // thrown.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

    }
}
