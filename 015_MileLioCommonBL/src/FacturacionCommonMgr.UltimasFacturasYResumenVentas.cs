/*
 * Narrows two broader queries of this manager to common cases. GetUltimasFacturasCliente forwards
 * to GetFacturas with only the client, a count and the image options set. GetResumenVentas builds
 * a list of company ids and passes it to a list-taking GetResumenVentas overload, with the final
 * argument left null.
 */
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Server.BL;
using MileLio.Server.BL.Model.ReportsDTO;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Security.Policy;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /// <summary>
        /// Devuelve una lista con las últimas facturas del cliente.
        /// </summary>
        /// <param name="cliente"></param>
        /// <param name="lastNfacturas"></param>
        /// <param name="incluirImagenProductos"></param>
        /// <param name="incluirImagenVendedores"></param>
        /// <returns></returns>
        public List<FacturaSelectionData> GetUltimasFacturasCliente(Entities.Cliente cliente, int lastNfacturas
            , TipoIncluirImagen incluirImagenProductos
            , TipoIncluirImagen incluirImagenVendedores
            )
        {
            // Every filter except cliente, lastNfacturas and the two image options is null, so
            // only the client and the count narrow the result. Aborted invoices are skipped and
            // deleted ones excluded. The client goes in as the entity through cliente, while
            // idCliente stays null. For example, lastNfacturas = 5 asks for that client's five
            // most recent invoices.
            return this.GetFacturas(prescindirFacturasAbortadas: true, tipoFactura: null, idsFacturaPadre: null, idsCxc: null, incluirFacturasEliminadas: false, idsFacturasAdmitidas: null, notIdsFacturasAdmitidas: null, fechaInicio: null, fechaFin: null, incluirFacturasAperturaInicial: null, idAlmacen: null, idEmpresa: null, idCliente: null, idsOrdenDetalle: null, facturasPadre: null, cliente: cliente, incluirFacturasConSaldo: null, facturasPadreConSaldo: null, lastNfacturas: lastNfacturas
                , incluirImagenProductos: incluirImagenProductos
                , incluirImagenVendedores: incluirImagenVendedores
                );
        }

        /// <summary>
        /// Obtiene una lista con los resúmenes de ventas mensuales para la empresa seleccionada.
        /// </summary>
        /// <param name="fechaDesde"></param>
        /// <param name="fechaHasta"></param>
        /// <param name="convertToMonedaLocal"></param>
        /// <returns></returns>
        public List<RptResumenVentas> GetResumenVentas(DateTime fechaDesde, DateTime? fechaHasta, bool convertToMonedaLocal)
        {
            // With no current Empresa, the ids come from every entry of Context.EmptyEmpresaSet,
            // read into a list before the call. Otherwise the list holds only the current
            // company's IDEmpresa. fechaHasta stays nullable and is passed on unchanged.
            if (Empresa == null)
                return this.GetResumenVentas(Context.EmptyEmpresaSet.Select(x=>x.IDEmpresa).ToList(), fechaDesde, fechaHasta, convertToMonedaLocal, null);
            else                
                return this.GetResumenVentas(new List<long> { Empresa.IDEmpresa }, fechaDesde, fechaHasta, convertToMonedaLocal, null);
        }
    }
}
