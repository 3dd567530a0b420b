/*
 * Fills the header and detail rows of an electronic-invoice dataset, and the addenda text, from a
 * FacturaSelectionData by overriding three hooks of EfacturaDataSetGenerator. The header step sets
 * the payment form, tax totals by rate, grand totals, currency and the receiver's identity and
 * address. It throws BusinessException when export data is missing or a RUT or CI check fails. The
 * detail step writes one row per invoice line, with child item-code and sub-discount rows keyed by
 * the header id, date, company and line number, and then an optional rounding line. The addenda
 * step joins tag-like fragments into one string.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZaltaRio
{
    internal class FacturaDataSetGenerator : EfacturaDataSetGenerator
    {
        public FacturaDataSetGenerator() : base() { }

        protected override void AddCabezalCustomData(IxdeNix_DataSet.FEFacturaRow FEcabezal, IDocumentoSelectionData documento)
        {
            // The cast throws InvalidCastException if the document is not a FacturaSelectionData,
            // so only invoices may reach this generator.
            FacturaSelectionData factura = (FacturaSelectionData)documento;

            // Payment form is 1 when IFacturaMediosPagoSinVales has any element and 2 when it is
            // empty.
            FEcabezal.FEIDDocFmaPago = factura.IFacturaMediosPagoSinVales.Any() ? (short)1 : (short)2;
            FEcabezal.FEIDDocMntBruto = 1;

            // The same two-mode export test is repeated in AddLineasDetalle; both copies must
            // match or header totals and line tax indicators will disagree.
            bool esFacturaDeExportacion = documento.TipoDocumentoModo == ModoTipoDocumento.ConstanciaEConocimientoEmbarqueEnExpo
                                    || documento.TipoDocumentoModo == ModoTipoDocumento.FacturaDeExportacionElectronica;

            if (esFacturaDeExportacion)
            {
                // Each of the three export fields is required; the first one missing throws and
                // stops the header from being filled any further.
                if (factura.ExpoClausulaVenta.IsNullOrWhiteSpace()) throw new BusinessException(StringUtils.FormatString("Debe indicar {0} para Facturas de Exportación", EntitiesFields.Factura_ExpoClausulaVenta));
                FEcabezal.FEIDDocClauVenta = factura.ExpoClausulaVenta.ToUpper();

                if (factura.ExpoViaTransporte == null) throw new BusinessException(StringUtils.FormatString("Debe indicar {0} para Facturas de Exportación", EntitiesFields.Factura_ExpoViaTransporte));
                FEcabezal.FEIDDocViaTransp = factura.ExpoViaTransporte.Value;

                if (factura.ExpoModoVenta == null) throw new BusinessException(StringUtils.FormatString("Debe indicar {0} para Facturas de Exportación", EntitiesFields.Factura_ExpoModoVenta));
                FEcabezal.FEIDDocModVenta = (short)factura.ExpoModoVenta.Value;
            }

            // Starting at zero gives the rounding addition further down a base in the export
            // branch, which does not set this field otherwise.
            FEcabezal.FETOTMontoNF = 0;

            if (esFacturaDeExportacion)
            {
                // Export invoices report the zero-rate taxed total as the export amount and leave
                // every per-rate IVA field unset.
                FEcabezal.FETOTMntExpoyAsim = factura.GetTotalMontoGravado(0);
            }
            else
            {
                FEcabezal.FETOTMntIVATasaBasica = Math.Round(factura.GetTotalIVA(IVA_BASICO), 2);
                FEcabezal.FETOTMntIVATasaMin = Math.Round(factura.GetTotalIVA(IVA_MINIMO), 2);
                FEcabezal.FETOTMntNetoIVATasaBasica = Math.Round(factura.GetTotalMontoGravado(IVA_BASICO), 2);
                FEcabezal.FETOTMntNetoIvaTasaMin = Math.Round(factura.GetTotalMontoGravado(IVA_MINIMO), 2);
                FEcabezal.FETOTMontoNF = Math.Round(GetTotalMontoNoFacturable(factura), 2);
                // The first term is rounded but the non-billable sum is not; for example a
                // zero-rate total of 150.00 with non-billable lines summing 50.00 gives MntNoGrv
                // 100.00 and MontoNF 50.00.
                FEcabezal.FETOTMntNoGrv = Math.Round(factura.GetTotalMontoGravado(0), 2) - GetTotalMontoNoFacturable(factura);
                FEcabezal.FETOTIVATasaBasica = IVA_BASICO;
                FEcabezal.FETOTIVATasaMin = IVA_MINIMO;
            }

            // When rounding is not sent as a taxed line, it is counted as non-billable; this pairs
            // with the total below and with the 6/7 indicator on the rounding detail line.
            if (!EnviarRedondeoConIVA) FEcabezal.FETOTMontoNF += factura.Redondeo;

            if (!factura.OrdenCompraCliente.IsNullOrWhiteSpace()) FEcabezal.FERECCompraId = factura.OrdenCompraCliente;

            // For example TotalFinalIVAIncl 1000.00, Redondeo 0.40 sent without IVA and
            // non-billable 50.00 give 949.60; a negative result is clamped to zero, while MntPagar
            // keeps the full amount.
            FEcabezal.FETOTMntTotal = factura.TotalFinalIVAIncl - (EnviarRedondeoConIVA ? 0 : factura.Redondeo) - GetTotalMontoNoFacturable(factura);
            if (FEcabezal.FETOTMntTotal < 0) FEcabezal.FETOTMntTotal = 0;

            FEcabezal.FETOTMntPagar = factura.TotalFinalIVAIncl;

            FEcabezal.FETOTTpoMoneda = factura.MonedaCodigo;
            // The currency check ignores case; the exchange rate prefers CotizacionUSD and falls
            // back to ValorCotizacion only when that is null, and is left unset for UYU.
            if (!factura.MonedaCodigo.ToUpper().Equals("UYU"))
                FEcabezal.FETOTTpoCambio = (factura.CotizacionUSD ?? factura.ValorCotizacion);

            // A tax registration number gives type 2 except on export; otherwise a "CI-UY"
            // identity type, matched in any case, gives 3 and any other identity type gives 4.
            // With no identity type, only export receives 4, and other receivers stay null.
            if (!factura.NumRegImpositivo.IsNullOrWhiteSpace() && !esFacturaDeExportacion)
                FEcabezal.FERECTipoDocRecep = 2;
            else if (factura.ClienteTipoDocIdentidad != null)
                /*
                    RUT= 2,
                    CI_UY= 3,
                    Otro = 4
                */
                FEcabezal.FERECTipoDocRecep = factura.ClienteTipoDocIdentidad.ToUpper().Equals("CI-UY") ? (short)3 : (short)4;
            else
            {
                if (esFacturaDeExportacion) FEcabezal.FERECTipoDocRecep = 4;
            }

            // Padding changes factura.ClienteRUT itself, before validation and before DocRecep is
            // built from it; for example a 10-character RUT gains two leading zeros to reach 12.
            if (!FEcabezal.IsFERECTipoDocRecepNull() && FEcabezal.FERECTipoDocRecep == 2) factura.ClienteRUT = factura.ClienteRUT.PadLeft(12, '0');

            if (!FEcabezal.IsFERECTipoDocRecepNull())
            {
                if (FEcabezal.FERECTipoDocRecep == 3)
                {
                    // The CI check reads ClienteNroDocumento while the RUT check reads ClienteRUT,
                    // and the validator's message becomes the exception text.
                    NumRegImpositivoResult result = NumRegImpositivoUtils.ValidarCI(factura.ClienteNroDocumento);
                    if (!result.IsValid)
                    {
                        throw new BusinessException(result.Message);
                    }
                }

                if (FEcabezal.FERECTipoDocRecep == 2)
                {
                    NumRegImpositivoResult result = NumRegImpositivoUtils.ValidarRUT(factura.ClienteRUT);
                    if (!result.IsValid)
                    {
                        throw new BusinessException(result.Message);
                    }
                }
            }

            // A non-blank RUT wins, with spaces, dots and dashes removed; otherwise the numeric
            // document number is used.
            FEcabezal.FERECDocRecep = factura.ClienteRUT.IsNullOrWhiteSpace() ? factura.ClienteNroDocumentoAsNumber : factura.ClienteRUT.QuitSpaces_Dots_Dash();
            // Para exportación siempre se manda el ID_Cliente en DocRecep
            if (esFacturaDeExportacion && (FEcabezal.IsFERECDocRecepNull() || FEcabezal.FERECDocRecep.IsNullOrWhiteSpace())) FEcabezal.FERECDocRecep = factura.ClienteMayCodigo;

            // The legal name is set only with a RUT or on export, and the address defaults further
            // down depend on it being set.
            if (!factura.ClienteRUT.IsNullOrWhiteSpace() || esFacturaDeExportacion)
                FEcabezal.FERECRznSocRecep = factura.ClienteString;
            
            FEcabezal.FERECDirRecep = factura.ClienteDireccion.LimitMaxLength(70);
            // Comprobamos que el Cliente tenga una direccion cuando es una factura de exportación
            if (esFacturaDeExportacion && factura.ClienteDireccion.IsNullOrWhiteSpace()) throw new BusinessException("Debe indicar la dirección del Cliente para las facturas de Exportación. Modifique la ficha del cliente");

            // A receiver with no tax number, a customer code, zero taxes and no document type yet
            // is sent as type 4 with that code and name; running before the country block lets it
            // receive "99".
            if (factura.NumRegImpositivo.IsNullOrEmpty() && !factura.ClienteMayCodigo.IsNullOrEmpty()
                && factura.TotalImpuestos == 0 && FEcabezal.IsFERECTipoDocRecepNull())
            {
                FEcabezal.FERECTipoDocRecep = 4;
                FEcabezal.FERECDocRecep = factura.ClienteMayCodigo;
                FEcabezal.FERECRznSocRecep = factura.ClienteString;
            }

            // This runs before the address block, so for any receiver with a document type the
            // country code is already set. GetCodigoPais may then replace the generic "99"
            // below.
            if (!FEcabezal.IsFERECTipoDocRecepNull())
            {
                // RUT and CI are domestic documents, so they force "UY". Any other type gets "99"
                // here, and the address country below replaces it when the address names one.
                if (FEcabezal.FERECTipoDocRecep == 2 || FEcabezal.FERECTipoDocRecep == 3)
                    FEcabezal.FERECCodPaisRecep = "UY";
                else
                    FEcabezal.FERECCodPaisRecep = "99";
            }

            // City and department come only from the structured address, and only when a plain
            // address text also exists; blanks become "SIN DATOS".
            if (!factura.ClienteDireccion.IsNullOrWhiteSpace() && factura.ClienteFullDireccion != null)
            {

                FEcabezal.FERECCiudadRecep = factura.ClienteFullDireccion.Ciudad.IsNullOrWhiteSpace() ? "SIN DATOS" : factura.ClienteFullDireccion.Ciudad;
                FEcabezal.FERECDeptoRecep = factura.ClienteFullDireccion.Estado.IsNullOrWhiteSpace() ? "SIN DATOS" : factura.ClienteFullDireccion.Estado;

                // The postal code goes through int.Parse, and any value it rejects leaves FERECCP
                // unset because the exception is swallowed.
                if (!(factura.ClienteFullDireccion.CodigoPostal == null || factura.ClienteFullDireccion.CodigoPostal.IsNullOrEmpty()))
                    try { FEcabezal.FERECCP = int.Parse(factura.ClienteFullDireccion.CodigoPostal); } catch { }

                // The country name is written even when the code stays "UY", and it is cut to 30
                // characters.
                if (!FEcabezal.IsFERECTipoDocRecepNull() && !factura.ClienteFullDireccion.Pais.IsNullOrWhiteSpace())
                {
                    if (FEcabezal.IsFERECCodPaisRecepNull() || FEcabezal.FERECCodPaisRecep == "99")
                        FEcabezal.FERECCodPaisRecep = IxdeNix.GetCodigoPais(factura.ClienteFullDireccion.Pais);
                    FEcabezal.FERECPaisRecep = factura.ClienteFullDireccion.Pais.LimitMaxLength(30);

                }
            }
            // Fills city and department when ClienteFullDireccion was null but a named receiver
            // has an address text.
            if (!factura.ClienteDireccion.IsNullOrWhiteSpace() && !FEcabezal.IsFERECRznSocRecepNull())
            {
                if (FEcabezal.IsFERECCiudadRecepNull() || FEcabezal.FERECCiudadRecep.IsNullOrWhiteSpace()) FEcabezal.FERECCiudadRecep = "SIN DATOS";
                if (FEcabezal.IsFERECDeptoRecepNull() || FEcabezal.FERECDeptoRecep.IsNullOrWhiteSpace()) FEcabezal.FERECDeptoRecep = "SIN DATOS";
            }

            // The country name is filled only from ClienteFullDireccion.Pais above, so export
            // needs that structured field to be present.
            if (FEcabezal.IsFERECCodPaisRecepNull() && esFacturaDeExportacion) throw new BusinessException("Debe indicar el País en la dirección del Cliente para las facturas de Exportación. Modifique la ficha del cliente");
            if (FEcabezal.IsFERECPaisRecepNull() && esFacturaDeExportacion) throw new BusinessException("Debe indicar el País en la dirección del Cliente para las facturas de Exportación. Modifique la ficha del cliente");

            // The delivery place is copied only when DatosSecundarios exists and LugarEntrega has
            // text.
            if (factura.DatosSecundarios != null)
            {
                if (!factura.DatosSecundarios.LugarEntrega.IsNullOrWhiteSpace())
                    FEcabezal.FERECLugarDestEnt = factura.DatosSecundarios.LugarEntrega;
            }
        }

        /// <summary>
        /// Sums TotalLinea over LineasReales whose tax code is CODIGO_NO_FACTURABLE;
        /// AddCabezalCustomData calls it three times and each call filters the lines again.
        /// </summary>
        private decimal GetTotalMontoNoFacturable(FacturaSelectionData factura)
        {
            return factura.LineasReales.Where(x => x.CodigoImpuesto == CODIGO_NO_FACTURABLE).SumIfAny(x => x.TotalLinea);
        }

        /// <summary>
        /// Each child row repeats FECabId, FEFechaAlta, EmpresaId and the line's DETNroLinDet to
        /// link it to its detail row. The returned value is the last line number written, one per
        /// invoice line plus one when there is rounding.
        /// </summary>
        protected override short AddLineasDetalle(IxdeNix_DataSet ds, IDocumentoSelectionData documento, long FECabId, DateTime FEFechaAlta, int EmpresaId)
        {
            FacturaSelectionData factura = (FacturaSelectionData)documento;

            bool esFacturaDeExportacion = documento.TipoDocumentoModo == ModoTipoDocumento.ConstanciaEConocimientoEmbarqueEnExpo
                                    || documento.TipoDocumentoModo == ModoTipoDocumento.FacturaDeExportacionElectronica;

            short DETNroLinDet = 0;

            // Summarized lines are used only here; the header's non-billable total always reads
            // LineasReales.
            List<IFacturaLinea> lineasFacturaADetallar = EnviarLineasResumidas ? factura.LineasRealesAgrupadasPorProducto : factura.LineasReales;

            foreach (IFacturaLinea FacturaLinea in lineasFacturaADetallar)
            {
                // Numbering starts at 1 and is incremented before use; the rounding line continues
                // the same sequence.
                DETNroLinDet += 1;
                IxdeNix_DataSet.FEDetalleRow FEdetalle = ds.FEDetalle.NewFEDetalleRow();

                FEdetalle.FECabId = FECabId;
                FEdetalle.FEFechaAlta = FEFechaAlta;
                FEdetalle.EmpresaId = EmpresaId;
                FEdetalle.DETNroLinDet = DETNroLinDet;

                short NroImpuestoMapeado = 0;

                // Export maps every line to 10. Otherwise the non-billable code is tested before
                // the rates, so a zero-rate non-billable line gets 6 rather than 1; basic gives 3,
                // minimum 2 and zero 1.
                if (esFacturaDeExportacion)
                {
                    NroImpuestoMapeado = 10;
                }
                else
                {
                    if (FacturaLinea.CodigoImpuesto == CODIGO_NO_FACTURABLE) NroImpuestoMapeado = 6;
                    else if (FacturaLinea.Impuesto == IVA_BASICO) NroImpuestoMapeado = 3;
                    else if (FacturaLinea.Impuesto == IVA_MINIMO) NroImpuestoMapeado = 2;
                    else if (FacturaLinea.Impuesto == 0) NroImpuestoMapeado = 1;
                }

                // Any other rate leaves the value at 0 and aborts the whole dataset.
                if (NroImpuestoMapeado == 0) throw new BusinessException(StringUtils.FormatString("No se encontró el Mapeo de Tasa para la Tasa {0}", FacturaLinea.Impuesto));

                FEdetalle.DETIndFact = NroImpuestoMapeado;
                FEdetalle.DETNomItem = FacturaLinea.TextoLinea.Trim().LimitMaxLength(80);
                FEdetalle.DETCantidad = (decimal)FacturaLinea.Cantidad;
                FEdetalle.DETUniMed = "EA";
                FEdetalle.DETPrecioUnitario = Math.Round(FacturaLinea.PrecioUnitarioImpuestoInc, 2);

                // Voucher lines keep their total as-is with no discount fields; the other lines
                // have the global percentage applied.
                if (FacturaLinea.IsValeAutoGenerado || FacturaLinea.IsValeMedioPago)
                {
                    FEdetalle.DETMontoItem = Math.Round(FacturaLinea.TotalLinea, 2);
                    FEdetalle.DETDescuentoPct = 0;
                    FEdetalle.DETDescuentoMonto = 0;
                }
                else
                {
                    // For example TotalLinea 200 with a global discount of 10 gives 180.00.
                    FEdetalle.DETMontoItem = Math.Round(FacturaLinea.TotalLinea * (1 - ((decimal)factura.DescuentoTotalPorcentajeSinConsiderarVales / 100)), 2);
                    FEdetalle.DETDescuentoPct = Math.Round(MileLio.Entities.Factura.MultipicarDescuentos(FacturaLinea.DescuentoUsuarioYPromoReglas, (decimal)factura.DescuentoTotalPorcentajeSinConsiderarVales), 2);
                    // The discount amount is the absolute item amount minus the rounded unit price
                    // times the absolute quantity, negated for positive quantities. For example
                    // price 100, quantity 2 and item amount 180 give (180 - 200) × -1 = 20.
                    FEdetalle.DETDescuentoMonto = Math.Round(((Math.Abs(FEdetalle.DETMontoItem) - (Math.Round(FacturaLinea.PrecioUnitarioImpuestoInc, 2) * (decimal)Math.Abs(FacturaLinea.Cantidad)))) * (FacturaLinea.Cantidad > 0 ? -1 : 1), 2);
                    // A zero discount amount clears the percentage so the two fields never
                    // contradict each other.
                    if(FEdetalle.DETDescuentoMonto == 0)
                        FEdetalle.DETDescuentoPct = 0;
                }


                // This runs after the mapping check, so a zero-priced line still needs a mappable
                // rate before its indicator is overridden to 5, even on export.
                if (FEdetalle.DETPrecioUnitario == 0)
                {
                    FEdetalle.DETIndFact = 5;
                }

                ds.FEDetalle.AddFEDetalleRow(FEdetalle);

                // Each detail line gets exactly one item-code row, with id 1, type "INT1" and the
                // SKU.
                IxdeNix_DataSet.FEDetalleDETCodItemsRow FEdetalleDETCodItems = ds.FEDetalleDETCodItems.NewFEDetalleDETCodItemsRow();
                FEdetalleDETCodItems.FECabId = FECabId;
                FEdetalleDETCodItems.FEFechaAlta = FEFechaAlta;
                FEdetalleDETCodItems.EmpresaId = EmpresaId;
                FEdetalleDETCodItems.DETNroLinDet = DETNroLinDet;
                FEdetalleDETCodItems.DETCodItemId = 1;
                FEdetalleDETCodItems.DETTpoCod = "INT1";
                FEdetalleDETCodItems.DETCod = FacturaLinea.CodigoSKU;
                ds.FEDetalleDETCodItems.AddFEDetalleDETCodItemsRow(FEdetalleDETCodItems);

                // The counter restarts for each line, so the line discount, promo-rule discount
                // and global percentage rows are numbered 1 to 3 in that order, skipping any that
                // are zero.
                short DETDescId = 0;

                if (FacturaLinea.Descuento != 0)
                {
                    DETDescId += 1;

                    IxdeNix_DataSet.FEDetalleDetSubDescuentosRow FEdetalleDetSubDescuentos = ds.FEDetalleDetSubDescuentos.NewFEDetalleDetSubDescuentosRow();
                    FEdetalleDetSubDescuentos.FECabId = FECabId;
                    FEdetalleDetSubDescuentos.FEFechaAlta = FEFechaAlta;
                    FEdetalleDetSubDescuentos.EmpresaId = EmpresaId;
                    // The item-code row holds the same line number, so all child rows share the
                    // current DETNroLinDet.
                    FEdetalleDetSubDescuentos.DETNroLinDet = FEdetalleDETCodItems.DETNroLinDet;
                    FEdetalleDetSubDescuentos.DETDescId = DETDescId;
                    FEdetalleDetSubDescuentos.DETDescTipo = 2;
                    FEdetalleDetSubDescuentos.DETDescVal = FacturaLinea.Descuento;
                    ds.FEDetalleDetSubDescuentos.AddFEDetalleDetSubDescuentosRow(FEdetalleDetSubDescuentos);
                }

                if (FacturaLinea.DescuentoPromoReglas != 0)
                {
                    DETDescId += 1;

                    IxdeNix_DataSet.FEDetalleDetSubDescuentosRow FEdetalleDetSubDescuentos = ds.FEDetalleDetSubDescuentos.NewFEDetalleDetSubDescuentosRow();
                    FEdetalleDetSubDescuentos.FECabId = FECabId;
                    FEdetalleDetSubDescuentos.FEFechaAlta = FEFechaAlta;
                    FEdetalleDetSubDescuentos.EmpresaId = EmpresaId;
                    FEdetalleDetSubDescuentos.DETNroLinDet = FEdetalleDETCodItems.DETNroLinDet;
                    FEdetalleDetSubDescuentos.DETDescId = DETDescId;
                    FEdetalleDetSubDescuentos.DETDescTipo = 2;
                    FEdetalleDetSubDescuentos.DETDescVal = (decimal)FacturaLinea.DescuentoPromoReglas;
                    ds.FEDetalleDetSubDescuentos.AddFEDetalleDetSubDescuentosRow(FEdetalleDetSubDescuentos);
                }

                if (factura.DescuentoTotalPorcentajeSinConsiderarVales != 0)
                {
                    DETDescId += 1;
                    IxdeNix_DataSet.FEDetalleDetSubDescuentosRow FEdetalleDetSubDescuentos = ds.FEDetalleDetSubDescuentos.NewFEDetalleDetSubDescuentosRow();
                    FEdetalleDetSubDescuentos.FECabId = FECabId;
                    FEdetalleDetSubDescuentos.FEFechaAlta = FEFechaAlta;
                    FEdetalleDetSubDescuentos.EmpresaId = EmpresaId;
                    FEdetalleDetSubDescuentos.DETNroLinDet = FEdetalleDETCodItems.DETNroLinDet;
                    FEdetalleDetSubDescuentos.DETDescId = DETDescId;
                    FEdetalleDetSubDescuentos.DETDescTipo = 2;
                    FEdetalleDetSubDescuentos.DETDescVal = (decimal)Math.Round(factura.DescuentoTotalPorcentajeSinConsiderarVales,2);
                    ds.FEDetalleDetSubDescuentos.AddFEDetalleDetSubDescuentosRow(FEdetalleDetSubDescuentos);
                }
            }

            // The rounding line comes after every invoice line and must agree with how the header
            // treated Redondeo.
            if (factura.Redondeo != 0)
            {
                DETNroLinDet += 1;
                IxdeNix_DataSet.FEDetalleRow FEdetalle = ds.FEDetalle.NewFEDetalleRow();

                FEdetalle.FECabId = FECabId;
                FEdetalle.FEFechaAlta = FEFechaAlta;
                FEdetalle.EmpresaId = EmpresaId;
                FEdetalle.DETNroLinDet = DETNroLinDet;

                // With IVA the line is taxed, 10 on export and 3 otherwise, and carries its sign
                // in quantity and amount; for example Redondeo -0.30 gives quantity -1, price 0.30
                // and amount -0.30.
                if (EnviarRedondeoConIVA)
                {
                    short taxMapeado = 0;
                    if (esFacturaDeExportacion) taxMapeado = 10;
                    else taxMapeado = 3;
                    FEdetalle.DETIndFact = taxMapeado;
                }
                else
                    FEdetalle.DETIndFact = factura.Redondeo > 0 ? (short)6 : (short)7;

                FEdetalle.DETNomItem = "REDONDEO " + (factura.Redondeo > 0 ? "POSITIVO" : "NEGATIVO");

                if (EnviarRedondeoConIVA)
                    FEdetalle.DETCantidad = factura.Redondeo > 0 ? 1 : -1;
                else
                    FEdetalle.DETCantidad = 1;

                FEdetalle.DETUniMed = "N/A";
                FEdetalle.DETPrecioUnitario = Math.Abs(factura.Redondeo);

                if (EnviarRedondeoConIVA)
                    FEdetalle.DETMontoItem = factura.Redondeo;
                else
                    FEdetalle.DETMontoItem = Math.Abs(factura.Redondeo);

                ds.FEDetalle.AddFEDetalleRow(FEdetalle);
            }
            return DETNroLinDet;
        }

        /// <summary>
        /// Each present field becomes one tag, and AppendLine plus Environment.NewLine leaves a
        /// blank line after it; POS is always included. Angle brackets are blanked in the order
        /// number, and the message also loses quotes, apostrophes and ampersands.
        /// </summary>
        protected override string GenerarAdenda(IDocumentoSelectionData documento)
        {
            FacturaSelectionData factura = (FacturaSelectionData)documento;

            StringBuilder sbAdenda = new StringBuilder();

            if (!factura.OrdenCompraCliente.IsNullOrWhiteSpace())
                sbAdenda.AppendLine("<OrdenCompra>" + factura.OrdenCompraCliente.Replace('<', ' ').Replace('>', ' ') + "</OrdenCompra>" + Environment.NewLine);

            if (!factura.Mensaje.IsNullOrWhiteSpace())
                sbAdenda.AppendLine("<Observaciones>" + factura.Mensaje.Replace('<', ' ').Replace('>', ' ').Replace('\"', ' ').Replace('\'', ' ').Replace('&', ' ') + "</Observaciones>" + Environment.NewLine);

            if (!factura.FormaPago.IsNullOrWhiteSpace())
                sbAdenda.AppendLine("<FormaPago>" + factura.FormaPago + "</FormaPago>" + Environment.NewLine);

            sbAdenda.AppendLine("<POS>" + factura.POSNumero.ToString() + "</POS>" + Environment.NewLine);

            // FormaPago gets no per-field replacement, so this final pass turns any remaining '&'
            // in the whole text into '-'.
            sbAdenda.Replace('&', '-');

            return sbAdenda.ToString();
        }
    }
}
