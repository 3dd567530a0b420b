/*
 * Answers document queries and updates for the manager's company: saving document types, filtering
 * vouchers, and listing invoices or invoice lines that carry discounts so they can be audited.
 * Each query is built as an IQueryable and projected into flat rows in one ToList, so filters,
 * sums and joins run in the data source. Null date bounds become the limits of SQL Server
 * datetime, and end dates are widened to their day's last instant. The methods only apply entity
 * changes to the context and never call a save themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Server.BL.ParamObjects;

namespace MileLio.Server.BL
{
    /// <summary>
    /// Server-side documents: document types, vouchers and the audit of discounts granted.
    /// </summary>
    internal class DocumentoMgr : ServerBLManager
    {
        public DocumentoMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        internal void SaveTipoDocumento(TipoDocumento e)
        {
            // This only applies e's tracked changes to the context; nothing is persisted until the
            // context is saved elsewhere.
            Context.ApplyChanges(e);
        }

        /// <summary>
        /// Every null argument leaves its filter out; a voucher is used when it has a use date and
        /// cancelled when it has a cancellation date.
        /// </summary>
        internal List<Vale> GetVales(long? id, EntityID<Sucursal> idSucursal, bool? utilizado, bool? cancelado, EntityID<Cliente> idCliente, DateTime? emisionDesde, DateTime? emisionHasta, DateTime? vencimientoDesde, DateTime? vencimientoHasta, string formularioSerie, long? formularioNumero)
        {
            // Customer, currency and document type are eager-loaded, and FilterEmpresaAndBorrados
            // with Empresa narrows the set before the optional filters are added.
            IQueryable<Vale> q = Context.EmptyValeSet.Include(x => x.Cliente).Include(x => x.Moneda).Include(x => x.TipoDocumento).FilterEmpresaAndBorrados(Empresa);
            if (id != null) q = q.Where(x => x.IDDocumento == id.Value);
            if (idSucursal != null) q = q.Where(x => x.IDSucursal == idSucursal.ID);
            // A null utilizado adds neither condition, so used and unused vouchers both pass; the
            // same holds for cancelado below.
            if (utilizado == true) q = q.Where(x => x.FechaUso != null);
            if (utilizado == false) q = q.Where(x => x.FechaUso == null);
            if (cancelado == true) q = q.Where(x => x.FechaCancelacion != null);
            if (cancelado == false) q = q.Where(x => x.FechaCancelacion == null);
            if (idCliente != null) q = q.Where(x => x.IDCliente == idCliente.ID);
            if (emisionDesde != null) q = q.Where(x => x.FechaDocumento >= emisionDesde.Value);
            if (emisionHasta != null) q = q.Where(x => x.FechaDocumento <= emisionHasta.Value);
            if (vencimientoDesde != null) q = q.Where(x => x.Vencimiento >= vencimientoDesde.Value);
            if (vencimientoHasta != null) q = q.Where(x => x.Vencimiento <= vencimientoHasta.Value);
            // The series and number filters are checked separately against any form. A voucher
            // with forms A-5 and B-7 therefore matches series A with number 7.
            if (!string.IsNullOrEmpty(formularioSerie)) q = q.Where(x => x.Formularios.Any(f => f.SeriePreImp == formularioSerie));
            if (formularioNumero != null) q = q.Where(x => x.Formularios.Any(f => f.NumeroPreImp == formularioNumero.Value));
            // Vouchers come out in order of issue date, oldest first.
            return q.OrderBy(x => x.FechaDocumento).ToList();
        }

        /// <summary>
        /// Sales documents of the company in the range that carry at least one of the asked kinds of
        /// discount (user, promotion rules, financial card promotions).
        /// </summary>
        internal List<ControlDescuentosPorDocumento> GetDocumentosForControlDescuentos(EntityID<Sucursal> sucursalID, DateTime? fechaDesde, DateTime? fechaHasta, bool soloPendientesAuditar, bool withDescuentoUsuario, bool withDescuentoPromos, bool withDescuentosTarjetas)
        {
            // For example, fechaHasta of 10 March becomes 10 March 23:59:59.997, and a null
            // fechaDesde becomes the SQL datetime minimum.
            DateTime desde = DateTimeUtil.GetDateFloorOrMinDate(fechaDesde);
            DateTime hasta = DateTimeUtil.GetDateCeilingOrMaxDate(fechaHasta);
            // A null branch leaves idSucursal null, and the query's idSucursal == null test then
            // accepts every branch.
            long? idSucursal = sucursalID == null ? (long?)null : sucursalID.ID;
            // Deleted and suspended invoices are excluded. The three discount flags are OR'd, so
            // with all of them false no invoice matches. soloPendientesAuditar keeps only invoices
            // that have no auditing user yet.
            var q = Context.EmptyFacturaSet.Where(f => f.IDEmpresa == Empresa.IDEmpresa && !f.Borrado && !f.Suspendida
                && f.FechaDocumento >= desde && f.FechaDocumento <= hasta
                && (idSucursal == null || f.IDSucursal == idSucursal)
                && (!soloPendientesAuditar || f.IDUsuarioDtoAuditado == null)
                && ((withDescuentoUsuario && (f.Descuento != 0 || f.Lineas.Any(l => l.Descuento != 0)))
                    || (withDescuentoPromos && (f.DescuentoPromoReglas != 0 || f.Lineas.Any(l => l.DescuentoPromoReglas != 0)))
                    || (withDescuentosTarjetas && f.DescuentoTotalPromoFinancierasIVAInc != 0)));

            // The line sums are cast to nullable types, so an invoice with no lines yields null
            // instead of a failed conversion. ImporteProductosSinDto is quantity times unit price
            // summed over the lines, before any discount.
            return q.OrderBy(f => f.FechaDocumento).Select(f => new ControlDescuentosPorDocumento
            {
                IDDocumento = f.IDDocumento,
                Sucursal = f.Sucursal.Nombre,
                FechaDocumento = f.FechaDocumento,
                Serie = f.SerieInterna,
                Numero = f.NumeroInterno,
                ListaPrecios = f.ListaPrecio.Nombre,
                DtoUsuario = f.Descuento,
                DtoPromociones = f.DescuentoPromoReglas,
                MontoDtoTarjetas = f.DescuentoTotalPromoFinancierasIVAInc,
                TotalFinalIVAInc = f.TotalFinalIVAIncl,
                TotalImpuestos = f.TotalImpuestos,
                TotalDescuentosDocumentoYArticulos = f.TotalDescuentos,
                DtoTotal = f.DescuentoTotalPorcentaje,
                Cliente = f.Cliente.Nombre,
                Comentarios = f.Observaciones,
                UsuarioAudiatado = f.UsuarioDtoAuditado.NombreUsuario,
                IDUsuarioAuditado = f.IDUsuarioDtoAuditado,
                EsDevolucion = f.TipoDocumento.EsDevolucion,
                Recargo = f.Recargo,
                Redondeo = f.Redondeo,
                TotalArticulos = f.Lineas.Sum(l => (double?)l.Cantidad),
                ImporteProductosSinDto = f.Lineas.Sum(l => (double?)l.Cantidad * (double?)l.PrecioUnitario),
                ImporteProductosConDtosLineas = f.Lineas.Sum(l => (decimal?)l.TotalLinea),
                CajeroNombreUsuario = f.Cajero.NombreUsuario,
                VendedorNombreUsuario = f.Vendedor.NombreUsuario,
            }).ToList();
        }

        /// <summary>
        /// Marks the document's discounts as audited by idUsuario (the caller when null), or clears
        /// the mark.
        /// </summary>
        internal void AuditarControlDescuento(EntityID<Documento> documento, bool auditar, long? idUsuario)
        {
            // First throws when no invoice has that ID. The lookup is by ID alone, with no company
            // filter.
            Factura f = Context.EmptyFacturaSet.Where(x => x.IDDocumento == documento.ID).First();
            // Tracking must start before the field changes, so that the change is recorded for
            // ApplyChanges.
            f.StartTracking();
            // When auditar is false the mark is cleared and idUsuario is ignored. When it is true,
            // a null idUsuario falls back to the caller.
            f.IDUsuarioDtoAuditado = auditar ? (idUsuario ?? CallerUser.ID) : (long?)null;
            Context.ApplyChanges(f);
        }

        /// <summary>
        /// Invoice lines of the company in the range with a user or a promotion-rule discount.
        /// </summary>
        internal List<ControlDescuentosPorArticulos> GetArticulosForControlArticulos(EntityID<Sucursal> sucursalID, DateTime? fechaDesde, DateTime? fechaHasta, bool withDescuentoUsuario, bool withDescuentoPromos)
        {
            DateTime desde = DateTimeUtil.GetDateFloorOrMinDate(fechaDesde);
            DateTime hasta = DateTimeUtil.GetDateCeilingOrMaxDate(fechaHasta);
            long? idSucursal = sucursalID == null ? (long?)null : sucursalID.ID;
            // Only line-level user and promotion-rule discounts count here. The card-promotion
            // discount lives on the invoice and is not considered.
            var q = Context.EmptyFacturaLineaSet.Where(l => l.Factura.IDEmpresa == Empresa.IDEmpresa && !l.Factura.Borrado && !l.Factura.Suspendida
                && l.Factura.FechaDocumento >= desde && l.Factura.FechaDocumento <= hasta
                && (idSucursal == null || l.Factura.IDSucursal == idSucursal)
                && ((withDescuentoUsuario && l.Descuento != 0) || (withDescuentoPromos && l.DescuentoPromoReglas != 0)));

            // TotalLineaIVAInc applies the tax rate as a percentage, so a line total of 100 at
            // rate 22 gives 122.
            return q.OrderBy(l => l.Factura.FechaDocumento).Select(l => new ControlDescuentosPorArticulos
            {
                IDDocumento = l.IDFacura,
                IDSKUEmpresa = l.IDSKUEmpresa,
                Cliente = l.Factura.Cliente.Nombre,
                Sucursal = l.Factura.Sucursal.Nombre,
                FechaDocumento = l.Factura.FechaDocumento,
                Serie = l.Factura.SerieInterna,
                Numero = l.Factura.NumeroInterno,
                DtoUsuario = (double)l.Descuento,
                DtoPromociones = l.DescuentoPromoReglas,
                Comentarios = l.Comentario,
                TotalLineaIVAInc = l.TotalLinea * (1 + l.Impuesto / 100),
                DocEsDevolucion = l.Factura.TipoDocumento.EsDevolucion,
                _CantArticulosSinSigno = l.Cantidad,
                PrecioUnitario = l.PrecioUnitario,
                ImpuestoTasa = l.Impuesto,
                IDTipoDocumento = l.Factura.IDTipoDocumento,
                TipoDocumento = l.Factura.TipoDocumento.Nombre,
                CajeroNombreUsuario = l.Factura.Cajero.NombreUsuario,
                VendedorNombreUsuario = l.Factura.Vendedor.NombreUsuario,
            }).ToList();
        }
    }
}
