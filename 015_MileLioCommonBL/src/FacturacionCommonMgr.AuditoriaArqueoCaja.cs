/*
 * Changes the audit state of cash counts (ArqueoCaja) and reads cash-drawer data. Each audit write
 * loads the record by ID from Context and throws EntityNotFoundException when it is absent. It
 * then calls StartTracking before changing fields and passes the entity to Context.ApplyChanges.
 * AuditarArqueoCaja enforces allowed moves between Pendiente, OK, Diferencias and OK_OP, while the
 * two setter methods write a fixed state without looking at the previous one.
 * GetAperturaCajaActual finds the latest opening for a POS's accumulating drawer, and
 * GetMovimientosCajaByFilter builds a query of cash movements with optional filters.
 */
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {     
        #region AuditarArqueoCaja
        /// <summary>
        /// Checks the requested state against the stored one, then records the new state, the
        /// comments and the calling user. Allowed moves are Pendiente to OK or Diferencias,
        /// Diferencias to OK_OP or Pendiente, OK to Pendiente, and OK_OP to Diferencias. For
        /// example, asking for OK on a record in Diferencias throws BusinessException before any
        /// field is changed.
        /// </summary>
        public void AuditarArqueoCaja(EntityID<ArqueoCaja> arqueoID, EstadoAuditoria nuevoEstado, string comentarios)
        {
            ArqueoCaja arqueo = Context.EmptyArqueoCajaSet.FirstOrDefault(x => x.IDArqueoCaja == arqueoID.ID);
            if (arqueo == null)
                throw new EntityNotFoundException(typeof(ArqueoCaja), arqueoID.ID);
            // Read before any assignment, so the checks compare against the state as loaded.
            EstadoAuditoria estadoAnterior = arqueo.EstadoAuditoria;

            switch (nuevoEstado)
            {
                case EstadoAuditoria.OK:
                    if (estadoAnterior != EstadoAuditoria.Pendiente)
                        throw new BusinessException("Estado Inválido");
                    break;
                case EstadoAuditoria.OK_OP:
                    if (estadoAnterior != EstadoAuditoria.Diferencias)
                        throw new BusinessException("Estado Inválido");
                    break;
                case EstadoAuditoria.Pendiente:
                    if (estadoAnterior != EstadoAuditoria.Diferencias && estadoAnterior != EstadoAuditoria.OK)
                        throw new BusinessException("Estado Inválido");
                    break;
                case EstadoAuditoria.Diferencias:
                    if (estadoAnterior != EstadoAuditoria.Pendiente && estadoAnterior != EstadoAuditoria.OK_OP)
                        throw new BusinessException("Estado Inválido");
                    break;
            }

            // Tracking is turned on before the assignments so that these changes are recorded for
            // Context.ApplyChanges.
            arqueo.StartTracking();
            // The calling user is stored as the auditor on every accepted change.
            arqueo.IDUsuarioAuditoria = CallerUser.ID;
            arqueo.ComentariosAuditoría = comentarios;
            arqueo.EstadoAuditoria = nuevoEstado;
            
            Context.ApplyChanges(arqueo);
            // Compared against the new state, so the open "differences" notification
            // is closed when entering OK_OP (reachable only from Diferencias), not
            // when leaving it.
            if (nuevoEstado == EstadoAuditoria.OK_OP)
            {
               new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal).CerrarNotificacionAperturaCierreCajaconDiferencias(arqueo, comentarios);
            }
        }
        #endregion

        #region ArqueoCajaSetEstadoAuditoriaOK
        /// <summary>
        /// Forces the audit state to OK and records the calling user, with no check of the previous
        /// state and without touching the comments.
        /// </summary>
        public void ArqueoCajaSetEstadoAuditoriaOK(EntityID<ArqueoCaja> arqueoID)
        {
            ArqueoCaja arqueo = Context.EmptyArqueoCajaSet.FirstOrDefault(x => x.IDArqueoCaja == arqueoID.ID);
            if (arqueo == null)
                throw new EntityNotFoundException(typeof(ArqueoCaja), arqueoID.ID);
            
            arqueo.StartTracking();
            arqueo.IDUsuarioAuditoria = CallerUser.ID;
            arqueo.EstadoAuditoria = EstadoAuditoria.OK; 
            Context.ApplyChanges(arqueo);
        }
        #endregion
        #region ArqueoCajaSetEstadoAuditoriaPendiente
        /// <summary>
        /// Resets the state to Pendiente; unlike the other two writers, it leaves
        /// IDUsuarioAuditoria and the comments as they were.
        /// </summary>
        internal void ArqueoCajaSetEstadoAuditoriaPendiente(EntityID<ArqueoCaja> arqueoID)
        {
            ArqueoCaja arqueo = Context.EmptyArqueoCajaSet.FirstOrDefault(x => x.IDArqueoCaja == arqueoID.ID);
            if (arqueo == null)
                throw new EntityNotFoundException(typeof(ArqueoCaja), arqueoID.ID);

            arqueo.StartTracking();
            arqueo.EstadoAuditoria = EstadoAuditoria.Pendiente;
            Context.ApplyChanges(arqueo);
        }
        #endregion

        #region GetAperturaCajaActual
        /// <summary>
        /// Returns the ID and date of the most recent opening record for the POS's accumulating
        /// cash drawer. It returns null when there is no such record or when that record's type
        /// does not qualify.
        /// </summary>
        public Tuple<EntityID<ArqueoCaja>, DateTime> GetAperturaCajaActual(POS pos) {
            // Si el POS no utiliza caja no se crea la Apertura de Caja
            if (!pos.IDCajaAcumula.HasValue)
                throw new ErrorDeProgramacionException("El POS no utiliza CAJA");

            // Both Apertura and AperturaMedioDia records are candidates, so a later
            // AperturaMedioDia record becomes the latest one.
            IQueryable<ArqueoCaja> aperturas = Context.EmptyArqueoCajaSet.Where(x => x.IDCaja == pos.IDCajaAcumula && (x.tTipoArqueo == (short)TipoArqueo.Apertura || x.tTipoArqueo == (short)TipoArqueo.AperturaMedioDia));
            // With no candidates the method returns null here, before First could fail on an empty
            // sequence.
            if (!aperturas.Any()) return null;

            var arqs = aperturas
                .OrderByDescending(x => x.Fecha)
                .Select(x => new { x.tTipoArqueo, x.IDArqueoCaja, x.Fecha })
                .First();
            // Only a latest record whose tTipoArqueo equals 0 yields a result; any other type on
            // the latest record returns null.
            if (arqs.tTipoArqueo == 0)
                return new Tuple<EntityID<ArqueoCaja>, DateTime>(new EntityID<ArqueoCaja>(arqs.IDArqueoCaja), arqs.Fecha);
            else return null;
        }

        #endregion

        #region GetMovimientosCajaByFilter
        /// <summary>
        /// Each missing filter becomes -1, and the query skips any condition whose value is -1, so
        /// passing no filters returns every movement ordered by Fecha_Hora.
        /// </summary>
        public List<VW_Movimientos_Caja> GetMovimientosCajaByFilter(DateTime? fechaDesde, DateTime? fechaHasta,
            EntityID<TipoMovimientoCaja> tipoMovCaja, EntityID<TipoMedioPago> tipoMedioPago, EntityID<Moneda> moneda,
            EntityID<Sucursal> sucursal, EntityID<Caja> caja, EntityID<ArqueoCaja> aperturaID, bool incluirDatosPagoTarjeta)
        {
            // A null EntityID becomes -1, the marker that the Where clause treats as no filter.
            long _ArqueoApertura = aperturaID.GetIDOrMenos1IfNull();
            long idCaja = caja.GetIDOrMenos1IfNull();
            // Missing dates widen to the DateTimeUtil bounds, so an absent limit does not exclude
            // any row.
            fechaDesde = fechaDesde ?? DateTimeUtil.GetMinDate();
            fechaHasta = fechaHasta ?? DateTimeUtil.GetMaxDate();
            long _tipoMovCaja = tipoMovCaja.GetIDOrMenos1IfNull();
            long _tipoMedioPago = tipoMedioPago.GetIDOrMenos1IfNull();
            long _moneda = moneda.GetIDOrMenos1IfNull();
            long _sucursal = sucursal.GetIDOrMenos1IfNull();

            // Si se indica la apertura se ignoran las fechas, la sucursal y la caja
            if (_ArqueoApertura != -1)
            {
                fechaDesde = DateTimeUtil.GetMinDate();
                fechaHasta = DateTimeUtil.GetMaxDate();
                idCaja = _sucursal = -1;
            }

            // The join with the cash-drawer set is used only to reach IDSucursal for the branch
            // filter.
            var q = Context.VW_Movimientos_Caja
                  .Join(Context.EmptyCajaSet,
                      m => m.ID_Caja,
                      c => c.IDCaja,
                      (m, c) => new { m, c })
                  .Where(h => (idCaja == -1 || h.m.ID_Caja == idCaja) &&
                      (_ArqueoApertura == -1 || h.m.ID_Arqueo_Apertura == _ArqueoApertura) &&
                      h.m.Fecha_Hora >= fechaDesde &&
                      h.m.Fecha_Hora <= fechaHasta &&
                      (_tipoMovCaja == -1 || h.m.ID_Tipo_Movimiento_Caja == _tipoMovCaja) &&
                      (_tipoMedioPago == -1 || h.m.ID_Tipo_Medio_Pago == _tipoMedioPago) &&
                      (_moneda == -1 || h.m.ID_Moneda == _moneda) &&
                      (_sucursal == -1 || h.c.IDSucursal == _sucursal))
                  .Select(h => h.m);

            // Card data comes from a left join on FacturaMedioPago, so movements without a
            // matching payment keep null in the four card fields.
            if (incluirDatosPagoTarjeta)
            {
                var sqlfinal = q.GroupJoin(
                    Context.EmptyFacturaMedioPagoSet.DefaultIfEmpty(),
                    m => m.ID_Factura_Medio_Pago,
                    fmp => (long?)fmp.IDFacturaMediopago,
                    (m, grp) => new { m, grp })
                .SelectMany(h => h.grp.DefaultIfEmpty(), (mov, fmp) => new
                {
                    Mov = mov.m,
                    TarjetaCreditoNroTicket = fmp == null ? (string)null : fmp.TarjetaCreditoNroTicket,
                    TarjetaCreditoNumero = fmp == null ? (long?)null : fmp.TarjetaCreditoNumero,
                    TarjetaCreditoAutorizacionManual = fmp == null ? (bool?)null : fmp.TarjetaCreditoAutorizacionManual,
                    TarjetaCreditoAutorizacionExterna = fmp == null ? (bool?)null : fmp.TarjetaCreditoAutorizacionExterna
                });
                // The query runs here, ordered by Fecha_Hora, and the joined card values are then
                // copied onto each loaded movement, so callers receive plain VW_Movimientos_Caja
                // rows.
                var vw = sqlfinal.OrderBy(x => x.Mov.Fecha_Hora).ToList();
                foreach (var item in vw)
                {
                    item.Mov.TarjetaCreditoNroTicket = item.TarjetaCreditoNroTicket;
                    item.Mov.TarjetaCreditoNumero = item.TarjetaCreditoNumero;
                    item.Mov.TarjetaCreditoAutorizacionManual = item.TarjetaCreditoAutorizacionManual;
                    item.Mov.TarjetaCreditoAutorizacionExterna = item.TarjetaCreditoAutorizacionExterna;
                }
                var movCaj = vw.Select(x => x.Mov).ToList();
                return movCaj;
            }
            else
            {
                // Without card data, the filtered movements are returned ordered by Fecha_Hora and
                // the card fields are not set by this method.
                var step1 = q.OrderBy(x => x.Fecha_Hora);
                var movCaj = step1.ToList();
                return movCaj;
            }
        }
        #endregion

    }
}
