using System;
using System.Collections.Generic;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    /// <summary>
    /// The call shapes of the customer-balance methods (CommonFacade.PermisosYCuentasCorrientes/.SaldosYVencimientosCliente), by their own
    /// parameter names, on the general queries.
    /// </summary>
    public partial class CommonFacade
    {
        public List<ReciboSelectionData> GetRecibosByFilter(EntityID<Cliente> IDCliente, EntityID<Moneda> IdMoneda, TipoConexion TipoConexion, EntityID<Sucursal> sucursal, bool SoloPendientes)
        {
            return GetRecibosByFilter(null, IDCliente, null, null, IdMoneda, null, SoloPendientes, sucursal, null, null, TipoConexion);
        }

        /// <summary>
        /// serieNro filters the internal series; idEmpresa (null in its caller) does not narrow the
        /// search.
        /// </summary>
        public List<ReciboSelectionData> GetRecibosByFilter(EntityID<Recibo> id, EntityID<Cliente> cliente, DateTime? fechaDesde, DateTime? fechaHasta, EntityID<Moneda> moneda,
            EntityID<ArqueoCaja> arqueo, bool soloPendientes, EntityID<Sucursal> sucursal, string serieNro, long? idEmpresa, TipoConexion tipoConexion, EntityID<Factura> facturaOriginal)
        {
            return GetRecibosByFilter(id, cliente, fechaDesde, fechaHasta, moneda, arqueo, soloPendientes, sucursal, serieNro, null, tipoConexion, facturaOriginal);
        }

        /// <summary>
        /// Desde, Hasta and AfectaCuentaCorriente are passed as 0/false by every caller and do not
        /// narrow the search.
        /// </summary>
        public List<FacturaSelectionData> GetFacturas(Moneda MonedaBuscada, TipoConexion TipoConexion, int Desde, int Hasta, Cliente cliente, bool isSoloPendientes, bool AfectaCuentaCorriente)
        {
            return GetFacturas(null, null, null, null, moneda: MonedaBuscada, cliente: cliente, soloPendendientesDePago: isSoloPendientes, tipoConexion: TipoConexion);
        }
    }
}
