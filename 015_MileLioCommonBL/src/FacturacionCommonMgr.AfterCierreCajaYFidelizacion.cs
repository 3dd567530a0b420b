/*
 * Reports a cash-register closing to an external shopping interface chosen by a branch parameter,
 * and handles loyalty-card point conversion and card lookups. ExecuteAfterCierreCaja reads the
 * branch parameters first. It then either hands the whole closing, with its product and
 * loyalty-card code mappings, to the interface, or re-reports recent invoices one by one and
 * emails support a list of those that failed. The conversion methods share the card's
 * TasaConversionPuntosML rate, so points converted with addBonus false convert back to the same
 * local-currency amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Data.Objects;

using MileLio.Entities;
using MileLio.Entities.Utils;
using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;

using MileLio.Common.Utils;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using MileLio.Reports;
using DevExpress.Drawing;

using System.Transactions;
using System.Drawing.Imaging;
using System.Web.Configuration;
using Facebook;
using static System.Net.Mime.MediaTypeNames;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using Azure.Storage;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        public void ExecuteAfterCierreCaja(EntityID<ArqueoCaja> cierreID)
        {
            // A null ID fails here, even when no interface is configured for the branch.
            if (cierreID == null)
                throw new ArgumentNullException(nameof(cierreID));

            var p = new ConfiguracionCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).GetValorParametro(this.Sucursal, Commons.Properties.ParametrosCodes.EXEC_PROG_AFTER_CIERRE_CAJA);
            // A missing parameter, a parameter without a list value, or the NONE code ends the
            // method silently.
            if (p != null && p.GetLOV() != null && p.GetLOV().Codigo != ParametrosValues.EXEC_PROG_AFTER_CIERRE_NONE)
            {
                var shopping = new ConfiguracionCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).GetInterfazShopping(p.GetLOV().Codigo);
                // An unresolved interface code also returns quietly. The closing is only loaded
                // and checked after this point, so a missing closing throws only when an interface
                // exists.
                if (shopping == null)
                    return;
                var cierre = Context.EmptyArqueoCajaSet.Where(x => x.IDArqueoCaja == cierreID.ID).FirstOrDefault();
                if (cierre == null)
                    throw new EntityNotFoundException(typeof(ArqueoCaja), cierreID.ID);

                var pparams = new ConfiguracionCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).GetValorParametro(this.Sucursal, Commons.Properties.ParametrosCodes.EXEC_PROG_AFTER_CIERRE_CAJA_PARAMS);
                // ToList runs the query before Cast. Mappings are matched by the external system's
                // Nombre equal to the interface CodeName, split into product and loyalty-card
                // kinds.
                var producMapeos = Context.EmptyMapeoCodigosSistemaSet.Where(x => x.SistemaExterno.Nombre == shopping.CodeName && x.tEntidad == (int)MapeCodigosSistemaTipoEntidad.PRODUCTO).ToList().Cast<IMapeoCodigosSistema>().ToList();
                var entityMapeos = Context.EmptyMapeoCodigosSistemaSet.Where(x => x.SistemaExterno.Nombre == shopping.CodeName && x.tEntidad == (int)MapeCodigosSistemaTipoEntidad.TARJETA_FIDELIZACION).ToList().Cast<IMapeoCodigosSistema>().ToList();
                // When the params parameter exists, the interface reports the closing itself using
                // that parameter's string and the context connection. Otherwise each invoice is
                // reported separately below.
                if (pparams != null)
                    shopping.ReportarCierreCaja(cierre,
                        pparams.GetString(),
                        producMapeos,
                        entityMapeos,
                        this.Context.Connection);
                else
                {
                    var facturasNoReportadas = new List<long>();
                    // The two date arguments are midnight 30 days before today and the current
                    // moment, and the filter is this branch only.
                    var fechaCierre = DateTime.Today.AddDays(-30);
                    var fechaDesde = DateTime.Now;
                    var detallado = false;
                    var facturas = this.GetFacturas(
                        detallado,
                        null, null, null, false, null, null,
                        fechaCierre,
                        fechaDesde,
                        "", null, "", null, null,
                        this.Sucursal.GetEntityID(), null, null, null, 0
                        );
                    if (facturas != null)
                    {
                        foreach (var f in facturas)
                        {
                            var result = ExecuteAfterFactura(f, false, true);
                            // A blank result, or one containing "ERROR" in any letter case, counts
                            // as a failure and records the invoice Referencia.
                            if (string.IsNullOrEmpty(result.Trim()) || result.ToUpper().Contains("ERROR"))
                                facturasNoReportadas.Add(f.Referencia);
                        }
                        // Support is emailed only when at least one invoice failed, e.g.
                        // references 101 and 205 produce the line "101, 205".
                        if (facturasNoReportadas.Any())
                        {
                            var sb = new StringBuilder();
                            sb.AppendLine("Las siguientes no fueron reportadas correctamente a la intefaz del shoppping: ");
                            sb.AppendLine(String.Join(", ", facturasNoReportadas.Select(i => i.ToString()).ToArray()));
                            MailUtils.SendMailToSupport(sb.ToString(), "Facturas no reportadas al Shopping", true);
                        }
                    }                   
                }
            }
        }





        /// <summary>
        /// Convierte el monto del precio segun la moneda a PUNTOS
        /// </summary>
        public decimal ConvertMonedaToPuntos(decimal precio, EntityID<Moneda> moneda, TarjetaFidelizacion tarjeta, bool addBonus = true)
        {
            // The price is first converted into the company currency, then divided by a card rate.
            // For example, 1000 at a rate of 10 gives 100 points. A zero rate throws
            // DivideByZeroException.
            var precioML = new ProductoCommonMgr(this.Context, this.CallerUser, Empresa, Sucursal).ConvertPrecio(precio, moneda, Empresa.Moneda.GetEntityID(), false);
            // addBonus picks the TasaConversionMLPuntos rate. Without it, the same rate as
            // ConvertPuntosToMoneda is used.
            if (addBonus)
                return precioML / tarjeta.TasaConversionMLPuntos;

            return precioML / tarjeta.TasaConversionPuntosML;
        }

        public decimal ConvertPuntosToMoneda(decimal puntos, TarjetaFidelizacion tarjeta)
        {
            // 100 points at a rate of 10 give 1000 in local currency, reversing
            // ConvertMonedaToPuntos with addBonus false.
            return puntos * tarjeta.TasaConversionPuntosML;
        }

        public FidelizacionCliente SearchTarjetaFidelizacion(long numero)
        {
            // Returns null when no card has this number, and only the first match when several do.
            return this.Context.FidelizacionClienteSet.
                Where(x => x.Numero == numero)
                .FirstOrDefault();
        }

        /// <summary>
        /// Retorna las tarejas de fidelizacion del cliente
        /// </summary>
        public List<FidelizacionCliente> GetTarjetasFidelizacionByCliente(EntityID<Cliente> IDCliente)
        {
            if (IDCliente == null)
                throw new ArgumentNullException(nameof(IDCliente));

            // An empty list means the client has no cards. A null ID is rejected above instead.
            return this.Context.FidelizacionClienteSet.
                 Where(x => x.IDClienteRetail == IDCliente.ID).ToList();
        }
    }
}
