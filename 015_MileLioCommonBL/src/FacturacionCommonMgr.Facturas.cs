using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        public FacturaSelectionData GetFactura(EntityID<Factura> facturaID)
        {
            return GetFacturas(false, null, new List<long>() { facturaID.ID }, null, null).FirstOrDefault();
        }

        /// <summary>
        /// Sales invoices by the given filters (null or empty: no filter), newest first; top > 0
        /// keeps that many, pageSize > 0 returns page pageNumber.
        /// </summary>
        public List<FacturaSelectionData> GetFacturas(bool esInstalacionMultiEmpresa, TipoFactura? tipo, List<long> facturasID, EntityID<ArqueoCaja> aperturaID, bool? suspendidas,
            TipoDocumento tipoDoc = null, Moneda moneda = null, DateTime? fechaDesde = null, DateTime? fechaHasta = null,
            string serieInterna = null, long? numeroInterno = null, string seriePreImpresa = null, long? numeroPreImpreso = null,
            POS pos = null, EntityID<Sucursal> sucursal = null, Cliente cliente = null, EntityID<Cliente> idCliente = null, Caja caja = null, int top = 0,
            TipoIncluirImagen incluirImagenProductos = TipoIncluirImagen.NINGUNO, TipoIncluirImagen incluirImagenVendedores = TipoIncluirImagen.NINGUNO,
            EntityID<Usuario> idUsuarioVendedor = null, bool soloPendendientesDePago = false, string numeroSerie_Lote = null, long? idFacturaQueAnula = null,
            bool? intervenidaShopping = null, int pageNumber = 0, int pageSize = 0)
        {
            IQueryable<Factura> q = Context.FacturaSet
                .Include(x => x.TipoDocumento).Include(x => x.Moneda).Include(x => x.Cliente).Include(x => x.Sucursal.Direccion).Include(x => x.Empresa)
                .Include(x => x.POS.CajaAcumula).Include(x => x.Cajero.Empleado).Include(x => x.Vendedor.Empleado).Include(x => x.FacturaAnulacion)
                .Include(x => x.ValeAutoGenerado.Moneda).Include(x => x.ValeAutoGenerado.TipoDocumento).Include(x => x.ValeVendido.Moneda)
                .Include(x => x.ValeVendido.TipoDocumento).Include(x => x.FidelizacionCliente.TarjetaFidelizacion);

            long? idEmpresa = esInstalacionMultiEmpresa && Empresa != null ? Empresa.IDEmpresa : (long?)null;
            long? cli = cliente != null ? cliente.IDCliente : idCliente.GetIDOrNull();
            long? apertura = aperturaID.GetIDOrNull(), suc = sucursal.GetIDOrNull(), vendedor = idUsuarioVendedor.GetIDOrNull();
            long? idTipoDoc = tipoDoc?.IDTipoDocumento, idMoneda = moneda?.IDMoneda, idPos = pos?.IDPOS, idCaja = caja?.IDCaja;
            if (StringUtils.IsNullOrWhiteSpace(serieInterna)) serieInterna = null;
            if (StringUtils.IsNullOrWhiteSpace(seriePreImpresa)) seriePreImpresa = null;
            if (StringUtils.IsNullOrWhiteSpace(numeroSerie_Lote)) numeroSerie_Lote = null;

            if (facturasID != null) q = q.Where(x => facturasID.Contains(x.IDDocumento));
            q = q.Where(x => (idEmpresa == null || x.IDEmpresa == idEmpresa)
                && (apertura == null || x.IDArqueoApertura == apertura) && (suspendidas == null || x.Suspendida == suspendidas)
                && (idTipoDoc == null || x.IDTipoDocumento == idTipoDoc) && (idMoneda == null || x.IDMoneda == idMoneda)
                && (fechaDesde == null || x.FechaDocumento >= fechaDesde) && (fechaHasta == null || x.FechaDocumento <= fechaHasta)
                && (serieInterna == null || x.SerieInterna == serieInterna) && (numeroInterno == null || x.NumeroInterno == numeroInterno)
                && (seriePreImpresa == null || x.Formularios.Any(f => f.SeriePreImp == seriePreImpresa))
                && (numeroPreImpreso == null || x.Formularios.Any(f => f.NumeroPreImp == numeroPreImpreso))
                && (idPos == null || x.IDPOS == idPos) && (suc == null || x.IDSucursal == suc) && (cli == null || x.IDCliente == cli)
                && (idCaja == null || x.ArqueoApertura.IDCaja == idCaja) && (vendedor == null || x.IDVendedor == vendedor)
                && (!soloPendendientesDePago || x.ImportePendiente > 0)
                && (numeroSerie_Lote == null || x.Lineas.Any(l => l.TextoLote == numeroSerie_Lote))
                && (idFacturaQueAnula == null || x.IDFacturaAnulacion == idFacturaQueAnula)
                && (intervenidaShopping == null || (x.IntervencionInterfaz != null) == intervenidaShopping));
            if (tipo == TipoFactura.MAYORISTA) q = q.Where(x => x.Cliente is ClienteMayorista);
            if (tipo == TipoFactura.RETAIL) q = q.Where(x => !(x.Cliente is ClienteMayorista));

            q = q.OrderByDescending(x => x.FechaDocumento).ThenByDescending(x => x.IDDocumento);
            if (top > 0) q = q.Take(top);
            if (pageSize > 0) q = q.Skip(pageNumber * pageSize).Take(pageSize);

            var facturas = q.ToList();
            // Each collection in a query of its own (the context joins them to the invoices): all of them in one query
            // make a union of every row shape that takes minutes to build and to plan.
            var ids = facturas.Select(x => x.IDDocumento).ToList();
            if (ids.Any())
                foreach (var coleccion in new[] { new[] { "Formularios" }, new[] { "Vencimientos" }, new[] { "ReimpresionesDocumentos" },
                    new[] { "Lineas.SKUEmpresa.ProductoEmpresa.Producto", "Lineas.SKUEmpresa.SKU.Talle", "Lineas.SKUEmpresa.Calidad", "Lineas.SKUEmpresa.CodigosBarras" },
                    new[] { "MediosPago.TipoMedioPago", "MediosPago.Moneda", "MediosPago.TarjetaCreditoPlanPagos.TarjetaCredito", "MediosPago.Vale" }, new[] { "TerminosPago.Moneda", "TerminosPago.TerminoPago" } })
                    coleccion.Aggregate(Context.FacturaSet, (q1, path) => q1.Include(path)).Where(x => ids.Contains(x.IDDocumento)).ToList();
            if (facturas.Any(f => f.Cliente is ClienteRetail))
                Context.EmptyTipoDocumentoIdentidadSet.ToList();
            return facturas.Select(f => (FacturaSelectionData)new FacturaSelectionData().CreateSelectionDataFromEntity(f)).ToList();
        }

        /// <summary>
        /// Suspended invoices of this branch, of that document type and currency, to resume.
        /// </summary>
        public List<FacturaSelectionData> GetFacturasForReaundacion(TipoDocumento tipoDocumento, Moneda moneda)
        {
            return GetFacturas(false, null, null, null, true, tipoDocumento, moneda, sucursal: Sucursal.GetEntityID());
        }

        /// <summary>
        /// The call shape of GetUltimasFacturasCliente: only the client, dates, ids, kind and count
        /// narrow the search.
        /// </summary>
        public List<FacturaSelectionData> GetFacturas(bool prescindirFacturasAbortadas, TipoFactura? tipoFactura, List<long> idsFacturaPadre, List<long> idsCxc, bool incluirFacturasEliminadas,
            List<long> idsFacturasAdmitidas, List<long> notIdsFacturasAdmitidas, DateTime? fechaInicio, DateTime? fechaFin, bool? incluirFacturasAperturaInicial, long? idAlmacen,
            long? idEmpresa, long? idCliente, List<long> idsOrdenDetalle, List<long> facturasPadre, Cliente cliente, bool? incluirFacturasConSaldo, bool? facturasPadreConSaldo,
            int lastNfacturas, TipoIncluirImagen incluirImagenProductos, TipoIncluirImagen incluirImagenVendedores)
        {
            return GetFacturas(false, tipoFactura, idsFacturasAdmitidas, null, null, fechaDesde: fechaInicio, fechaHasta: fechaFin, cliente: cliente,
                idCliente: idCliente == null ? null : new EntityID<Cliente>(idCliente.Value), top: lastNfacturas,
                incluirImagenProductos: incluirImagenProductos, incluirImagenVendedores: incluirImagenVendedores,
                soloPendendientesDePago: incluirFacturasConSaldo == true);
        }
    }
}
