/*
 * Fills the electronic-invoice header and detail rows for a delivery note (remito) by overriding
 * the EfacturaDataSetGenerator hooks, each of which casts the document to RemitoSelectionData. The
 * header step chooses the receiver: the client when no destination branch is given, or the
 * company's own branch identified by its tax number when one is. It then requires a delivery
 * address and derives city, department, postal code and country from it. The step throws
 * BusinessException warnings when the address, or for exports the country code, is missing. Detail
 * lines become one detail row plus one item-code row each. The adenda is an escaped Observaciones
 * fragment.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Text;

namespace ZaltaRio
{
    class RemitoDataSetGenerator : EfacturaDataSetGenerator
    {
        protected override void AddCabezalCustomData(IxdeNix_DataSet.FEFacturaRow FEcabezal, IDocumentoSelectionData documento)
        {
            RemitoSelectionData remito = (RemitoSelectionData)documento;
            // The transfer type is 1 when there is no destination branch and 2 for a transfer to
            // another branch, and the same test picks the receiver branch below.
            FEcabezal.FEIDDocTipoTraslado = StringUtils.IsNullOrWhiteSpace(remito.SucursalDestino) ? (short)1 : (short)2;
            //tipo de documento receptor
            bool exportacion = documento.TipoDocumentoModo == ModoTipoDocumento.Exportacion || documento.TipoDocumentoModo == ModoTipoDocumento.Ticket;
            // Client receiver: the type is 2 for a RUT outside export or ticket mode, 3 or 4 from
            // the identity document type, or 4 for exports, and it otherwise stays null.
            if (StringUtils.IsNullOrWhiteSpace(remito.SucursalDestino))
            {
                if (!StringUtils.IsNullOrWhiteSpace(remito.ClienteRUT) && !exportacion)
                    FEcabezal.FERECTipoDocRecep = 2; //RUT
                else if (remito.ClienteTipoDocIdentidad != null)
                    FEcabezal.FERECTipoDocRecep = remito.ClienteTipoDocIdentidad.ToUpper().Equals("CI-UY") ? (short)3 : (short)4; //CI-UY
                else
                    if (exportacion)
                    FEcabezal.FERECTipoDocRecep = 4; //otros, es obligatorio para exportaciones

                // Padding mutates remito.ClienteRUT so the padded value is the one copied into
                // FERECDocRecep next.
                if (!FEcabezal.IsFERECTipoDocRecepNull() && FEcabezal.FERECTipoDocRecep == 2)
                    remito.ClienteRUT = remito.ClienteRUT.PadLeft(12, '0');

                FEcabezal.FERECDocRecep = StringUtils.IsNullOrWhiteSpace(remito.ClienteRUT) ? remito.ClienteNroDocumentoAsNumber : remito.ClienteRUT;
                if (exportacion && (FEcabezal.IsFERECDocRecepNull() || StringUtils.IsNullOrWhiteSpace(FEcabezal.FERECDocRecep)))
                    FEcabezal.FERECDocRecep = remito.ClienteMayCodigo;

                if (!StringUtils.IsNullOrWhiteSpace(remito.ClienteRUT)) //Si es empresa, pone razon social, sino concat nombre/apellido
                    FEcabezal.FERECRznSocRecep = remito.ClienteEmpresa; //Cuando es empresa, manda empresa el nombre de la empresa
                else
                {
                    if (exportacion)
                        FEcabezal.FERECRznSocRecep = StringUtils.IsNullOrWhiteSpace(remito.ClienteEmpresa) ? remito.ClienteNombre + " " + remito.ClienteApellido : remito.ClienteEmpresa;
                    else
                        FEcabezal.FERECRznSocRecep = remito.ClienteNombre + " " + remito.ClienteApellido;
                }                    
            }
            else
            {
                // The branch's tax number is parsed as decimal and reprinted, so "0211" is sent as
                // "211", and a non-numeric value throws FormatException.
                FEcabezal.FERECTipoDocRecep = 2;
                FEcabezal.FERECDocRecep = decimal.Parse(documento.NroRegImpositivoSucursal).ToString() ?? "";
                FEcabezal.FERECRznSocRecep = remito.EmpresaNombre;
            }
            
            // The address is written before it is validated, so a blank address leaves a partly
            // filled header when the exception is thrown.
            FEcabezal.FERECDirRecep = StringUtils.LimitMaxLength(remito.Direccion, 70, true);
            if (StringUtils.IsNullOrWhiteSpace(remito.Direccion))
                throw new BusinessException("Debe indicar la dirección del Cliente a partir del 01/10/21", ExceptionType.Warning);
            if (exportacion && StringUtils.IsNullOrWhiteSpace(remito.Direccion))
                throw new BusinessException("Debe indicar la dirección del Cliente para remitos de Exportación.", ExceptionType.Warning);

            // Country is set from the receiver type before the address lookup; GetCodigoPais may
            // then replace the generic "99".
            if (!FEcabezal.IsFERECTipoDocRecepNull())
            {
                if (FEcabezal.FERECTipoDocRecep == 2 || FEcabezal.FERECTipoDocRecep == 3)
                    FEcabezal.FERECCodPaisRecep = "UY";
                else
                    FEcabezal.FERECCodPaisRecep = "99";
            }

            // Execution reaches this block only with a non-blank Direccion, because the check
            // above throws otherwise.
            if (!StringUtils.IsNullOrWhiteSpace(remito.Direccion))
            {
                FEcabezal.FERECCiudadRecep = StringUtils.IsNullOrWhiteSpace(remito.DireccionCiudad) ? "SIN DATOS" : remito.DireccionCiudad;
                FEcabezal.FERECDeptoRecep = StringUtils.IsNullOrWhiteSpace(remito.DireccionEstado) ? "SIN DATOS" : remito.DireccionEstado;
                try
                {
                    if (!StringUtils.IsNullOrWhiteSpace(remito.DireccionCP))
                    {
                        try
                        {
                            FEcabezal.FERECCP = Int32.Parse(remito.DireccionCP);
                        }
                        catch { }
                    }
                }
                catch { }
                if (!FEcabezal.IsFERECTipoDocRecepNull() && !StringUtils.IsNullOrWhiteSpace(remito.DireccionPais))
                {
                        // Only a null or "99" code is replaced by the lookup, so receivers typed 2
                        // or 3 stay "UY" whatever the address country.
                        if (FEcabezal.IsFERECCodPaisRecepNull() || FEcabezal.FERECCodPaisRecep == "99")
                        FEcabezal.FERECCodPaisRecep = IxdeNix.GetCodigoPais(remito.DireccionPais);
                    FEcabezal.FERECPaisRecep = StringUtils.LimitMaxLength(remito.DireccionPais, 30, true);
                }
            }
            // When the client has an address and a name was set, any city or department still
            // blank is forced to "SIN DATOS".
            if (!StringUtils.IsNullOrWhiteSpace(remito.ClienteDireccion) && !FEcabezal.IsFERECRznSocRecepNull())
            {
                if (FEcabezal.IsFERECCiudadRecepNull() || StringUtils.IsNullOrWhiteSpace(FEcabezal.FERECCiudadRecep))
                    FEcabezal.FERECCiudadRecep = "SIN DATOS";
                if (FEcabezal.IsFERECDeptoRecepNull() || StringUtils.IsNullOrWhiteSpace(FEcabezal.FERECDeptoRecep))
                    FEcabezal.FERECDeptoRecep = "SIN DATOS";
            }
            // Exports must end with a country code, and the message tells the user to edit the
            // client record.
            if (FEcabezal.IsFERECCodPaisRecepNull() && exportacion)
                throw new BusinessException("Debe indicar el País en la dirección del Cliente para las facturas de Exportación. Modifique la ficha del cliente", ExceptionType.Warning);
        }

        protected override short AddLineasDetalle(IxdeNix_DataSet ds, IDocumentoSelectionData documento, long FECabId, DateTime FEFechaAlta, int EmpresaId)
        {
            RemitoSelectionData remito = (RemitoSelectionData)documento;
            short NroLinea = 0;
            // EnviarLineasResumidas chooses lines grouped by product instead of the raw lines, and
            // this changes how many rows are numbered.
            var lineas = EnviarLineasResumidas ? remito.LineasRealesAgrupadasPorProducto : remito.Lineas;
            foreach (var linea in lineas)
            {
                NroLinea++;
                IxdeNix_DataSet.FEDetalleRow FEDetalle = ds.FEDetalle.NewFEDetalleRow();
                FEDetalle.FECabId = FECabId;
                FEDetalle.FEFechaAlta = FEFechaAlta;
                FEDetalle.EmpresaId = EmpresaId;
                FEDetalle.DETNroLinDet = NroLinea;
                // Returns get item indicator 8, and any other remito leaves DETIndFact unset.
                if (documento.TipoDocumentoEsDevolucion)
                    FEDetalle.DETIndFact = 8;

                // The item name is the trimmed product code capped at 80 characters, and the
                // quantity is converted to decimal.
                FEDetalle.DETNomItem = StringUtils.LimitMaxLength(linea.CodigoProducto.Trim(), 80, true);
                FEDetalle.DETCantidad = (decimal)linea.Cantidad;
                FEDetalle.DETUniMed = "EA";
                ds.FEDetalle.AddFEDetalleRow(FEDetalle);

                // Each detail row gets a matching code row with the same key and line number, a
                // code index of 1, code type "INT1" and the SKU as the code.
                IxdeNix_DataSet.FEDetalleDETCodItemsRow DetalleCodigoItem = ds.FEDetalleDETCodItems.NewFEDetalleDETCodItemsRow();
                DetalleCodigoItem.FECabId = FECabId;
                DetalleCodigoItem.FEFechaAlta = FEFechaAlta;
                DetalleCodigoItem.EmpresaId = EmpresaId;
                DetalleCodigoItem.DETNroLinDet = NroLinea;
                DetalleCodigoItem.DETCodItemId = 1;

                DetalleCodigoItem.DETTpoCod = "INT1";
                DetalleCodigoItem.DETCod = linea.CodigoSKU;

                ds.FEDetalleDETCodItems.AddFEDetalleDETCodItemsRow(DetalleCodigoItem);
            }
            // The returned count is the number of rows added and is 0 when the remito has no
            // lines.
            return NroLinea;
        }
        protected override string GenerarAdenda(IDocumentoSelectionData documento)
        {
            RemitoSelectionData remito = (RemitoSelectionData)documento;
            StringBuilder AdendaXml = new StringBuilder();            
            // A blank description yields an empty adenda, and a filled one is followed by two line
            // breaks because AppendLine also adds one.
            if (!StringUtils.IsNullOrWhiteSpace(remito.Descripcion))
                AdendaXml.AppendLine("<Observaciones>" + remito.Descripcion.Replace('<', '-').Replace('>', '-') + "</Observaciones>" + Environment.NewLine);
            // Every '&' is replaced with '-' so the text does not break the XML; '<' and '>'
            // in the description are replaced with '-' the same way.
            AdendaXml.Replace('&', '-');
            return AdendaXml.ToString();
        }
    }
}
