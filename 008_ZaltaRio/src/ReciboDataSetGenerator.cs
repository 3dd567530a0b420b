/*
 * Fills the electronic-invoice header and detail rows for a receipt (recibo) by overriding three
 * hooks of EfacturaDataSetGenerator, each of which casts the generic document to
 * ReciboSelectionData. AddCabezalCustomData works out the receiver identity, name, address and
 * country, then writes totals in which every taxed amount is zero and only the non-taxed and
 * payable totals carry the receipt amount. AddLineasDetalle adds one fixed "PAGO" line, which
 * matches the header's line count of 1. GenerarAdenda contributes nothing. The header step pads
 * recibo.ClienteRUT to 12 characters in place, so the document object is changed as well as the
 * row.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Linq;

namespace ZaltaRio
{
    class ReciboDataSetGenerator : EfacturaDataSetGenerator
    {
        protected override void AddCabezalCustomData(IxdeNix_DataSet.FEFacturaRow FEcabezal, IDocumentoSelectionData documento)
        {
            ReciboSelectionData recibo = (ReciboSelectionData)documento;

            // Payment form is 2 when at least one payment method is a credit card and 1 otherwise,
            // which includes an empty list.
            FEcabezal.FEIDDocFmaPago = recibo.MediosPago.Any(x => x.EsTarjetaCredito) ? (short)2 : (short)1;
            
            // Tickets are handled like exports, so a RUT is not used as the receiver type for
            // either, and a document-type fallback of 4 is required for both.
            bool esExportacion = documento.TipoDocumentoModo == ModoTipoDocumento.Exportacion || documento.TipoDocumentoModo == ModoTipoDocumento.Ticket;
            //tipo de documento receptor
            if (!StringUtils.IsNullOrWhiteSpace(recibo.ClienteRUT) && !esExportacion)
                FEcabezal.FERECTipoDocRecep = 2; //RUT
            else if (recibo.ClienteTipoDocIdentidad != null)
                FEcabezal.FERECTipoDocRecep = recibo.ClienteTipoDocIdentidad.ToUpper().Equals("CI-UY") ? (short)3 : (short)4; //CI-UY
            else
                if (esExportacion)
                FEcabezal.FERECTipoDocRecep = 4; //otros, es obligatorio para exportaciones

            // Padding happens only for receiver type 2, so an export with a RUT keeps the RUT
            // unpadded, for example "2134" becomes "000000002134" only when the type is 2.
            if (!FEcabezal.IsFERECTipoDocRecepNull() && FEcabezal.FERECTipoDocRecep == 2)
                recibo.ClienteRUT = recibo.ClienteRUT.PadLeft(12, '0');

            // Receiver types 2 and 3 fix the country as "UY", any other type as "99". This runs
            // before the address block, and the country lookup below replaces the "99".
            if (!FEcabezal.IsFERECTipoDocRecepNull())
            {
                if (FEcabezal.FERECTipoDocRecep == 2 || FEcabezal.FERECTipoDocRecep == 3)
                    FEcabezal.FERECCodPaisRecep = "UY";
                else
                    FEcabezal.FERECCodPaisRecep = "99";
            }                    

            // A non-blank RUT takes priority over the numeric document number, and for exports an
            // empty result falls back to the client's code.
            FEcabezal.FERECDocRecep = StringUtils.IsNullOrWhiteSpace(recibo.ClienteRUT) ? recibo.ClienteNroDocumentoAsNumber : recibo.ClienteRUT;
            if (esExportacion && (FEcabezal.IsFERECDocRecepNull() || StringUtils.IsNullOrWhiteSpace(FEcabezal.FERECDocRecep)))
                FEcabezal.FERECDocRecep = recibo.ClienteMayCodigo;

            // A person's name gets a trailing space appended, so "Ana" is sent as "Ana ".
            if (!StringUtils.IsNullOrWhiteSpace(recibo.ClienteRUT)) //Si es empresa, pone razon social, sino concat nombre/apellido
                FEcabezal.FERECRznSocRecep = recibo.ClienteEmpresa; //Cuando es empresa, manda empresa el nombre de la empresa
            else
            {
                if (esExportacion)
                    FEcabezal.FERECRznSocRecep = StringUtils.IsNullOrWhiteSpace(recibo.ClienteEmpresa) ? recibo.ClienteNombre + " " : recibo.ClienteEmpresa;
                else
                    FEcabezal.FERECRznSocRecep = recibo.ClienteNombre + " ";
            }
            // The street address comes from ClienteDireccion, capped at 70 characters, and
            // "MONTEVIDEO" is used when it ends up empty.
            FEcabezal.FERECDirRecep = StringUtils.LimitMaxLength(recibo.ClienteDireccion, 70, true);

            if (StringUtils.IsNullOrEmpty(FEcabezal.FERECDirRecep))
            {
                FEcabezal.FERECDirRecep = "MONTEVIDEO";
            }
            // City, department, postal code and country are filled only when recibo.Direccion is
            // non-blank, with "SIN DATOS" for a blank city or state.
            if (!StringUtils.IsNullOrWhiteSpace(recibo.Direccion))
            {
                FEcabezal.FERECCiudadRecep = StringUtils.IsNullOrWhiteSpace(recibo.DireccionCiudad) ? "SIN DATOS" : recibo.DireccionCiudad;
                FEcabezal.FERECDeptoRecep = StringUtils.IsNullOrWhiteSpace(recibo.DireccionEstado) ? "SIN DATOS" : recibo.DireccionEstado;                
                try
                {
                    if (!StringUtils.IsNullOrWhiteSpace(recibo.DireccionCP))
                    {
                        try
                        {
                            // A postal code that is not an integer throws, and the empty catch
                            // leaves FERECCP unset instead of failing the document.
                            FEcabezal.FERECCP = Int32.Parse(recibo.DireccionCP);
                        }
                        catch { }
                    }
                }
                catch { }
                if (!FEcabezal.IsFERECTipoDocRecepNull() && !StringUtils.IsNullOrWhiteSpace(recibo.DireccionPais))
                {
                    // The country lookup only replaces a null or "99" code, so the "UY" set for
                    // receiver types 2 and 3 is kept.
                    if (FEcabezal.IsFERECCodPaisRecepNull() || FEcabezal.FERECCodPaisRecep == "99")
                        FEcabezal.FERECCodPaisRecep = IxdeNix.GetCodigoPais(recibo.DireccionPais);
                    FEcabezal.FERECPaisRecep = StringUtils.LimitMaxLength(recibo.DireccionPais, 30, true);
                }
            }
            else
            {
                // With no address, a RUT client still gets "Montevideo" as city and department,
                // and anyone else gets neither.
                if(!StringUtils.IsNullOrWhiteSpace(recibo.ClienteRUT)) //RUT
                {                    
                    FEcabezal.FERECCiudadRecep = "Montevideo";
                    FEcabezal.FERECDeptoRecep = "Montevideo";
                }
            }

            FEcabezal.FETOTTpoMoneda = recibo.MonedaCodigo;
            // Any currency other than UYU, compared case-insensitively, gets a fixed exchange rate
            // of 40, and UYU leaves the rate unset.
            if (!recibo.MonedaCodigo.ToUpper().Equals("UYU"))
            {
                FEcabezal.FETOTTpoCambio = 40;
            }
            // Every taxed and withheld amount is zero because the single detail line is marked as
            // not subject to VAT, and only the rates come from the base constants.
            FEcabezal.FETOTMntNoGrv = 0M;
            FEcabezal.FETOTMntExpoyAsim = 0M;
            FEcabezal.FETOTMntImpuestoPerc = 0M;
            FEcabezal.FETOTMntIVaenSusp = 0M;
            FEcabezal.FETOTMntIVATasaMin = 0M;
            FEcabezal.FETOTMntIVATasaBasica = 0M;
            FEcabezal.FETOTMntIVAOtra = 0M;
            FEcabezal.FETOTIVATasaMin = IVA_MINIMO;
            FEcabezal.FETOTIVATasaBasica = IVA_BASICO;
            FEcabezal.FETOTMntTotal = 0M;
            FEcabezal.FETOTMntTotRetenido = 0M;
            FEcabezal.FETOTCantLinDet = 1;
            // The receipt amount goes into both the non-taxed total and the amount to pay, so for
            // a total of 500 both fields hold 500.
            FEcabezal.FETOTMontoNF = recibo.MontoTotal;
            FEcabezal.FETOTMntPagar = recibo.MontoTotal;
            FEcabezal.FEIDDocInfoAdicionalDoc = "";
            FEcabezal.FEIDDOCIndCobPropia = 1; //indica cobranza por cuenta propia.
        }

        /// <summary>
        /// Builds exactly one detail row keyed by the header id, date and company, and always
        /// returns 1, which is the line count the header already declares.
        /// </summary>
        protected override short AddLineasDetalle(IxdeNix_DataSet ds, IDocumentoSelectionData documento, long FECabId, DateTime FEFechaAlta, int EmpresaId)
        {
            ReciboSelectionData recibo = (ReciboSelectionData)documento;            
            short NroLinea = 0;
            NroLinea++;
            IxdeNix_DataSet.FEDetalleRow FEDetalle = ds.FEDetalle.NewFEDetalleRow();
            FEDetalle.FECabId = FECabId;
            FEDetalle.FEFechaAlta = FEFechaAlta;
            FEDetalle.EmpresaId = EmpresaId;
            FEDetalle.DETNroLinDet = NroLinea;
            FEDetalle.DETIndFact = 6; //No corresponde a una operación gravada a IVA. 

            FEDetalle.DETPrecioUnitario = recibo.MontoTotal;
            FEDetalle.DETMontoItem = recibo.MontoTotal;
            // Whitespace-only observations are still used as the description, and only null or ""
            // fall back to "PAGO".
            if (recibo.Observaciones != null && recibo.Observaciones!="")
            {
                FEDetalle.DETDscItem = recibo.Observaciones;
            }
            else
            {
                FEDetalle.DETDscItem = "PAGO";
            }
            FEDetalle.DETDescuentoMonto = 0M;
            FEDetalle.DETDescuentoPct = 0M;
            FEDetalle.DETRecargoMnt = 0M;
            FEDetalle.DETRecargoPct = 0M;
            FEDetalle.DETNomItem = "PAGO";
            FEDetalle.DETCantidad = 1;
            FEDetalle.DETUniMed = "N/A";
            ds.FEDetalle.AddFEDetalleRow(FEDetalle);
           
            return NroLinea;
        }
        /// <summary>
        /// The cast throws for any document that is not a receipt, and the adenda is always empty.
        /// </summary>
        protected override string GenerarAdenda(IDocumentoSelectionData documento)
        {
            ReciboSelectionData recibo = (ReciboSelectionData)documento;
            return "";
        }
    }
}
