/*
 * Manages cheques issued to suppliers on a context supplied by the caller. It saves cheques from
 * selection rows, reads filtered cheques into selection rows and stamps print dates. Writes go
 * through StartTracking and ApplyChanges, so changes stay pending on that context. Save and read
 * apply matching date rules. The due date is stored as FechaPagoDiferido and as a day count from
 * FechaEmision, and reading returns FechaPagoDiferido only when its day differs from the day of
 * FechaEmision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Purchases: cheques issued to suppliers.
    /// </summary>
    public class ComprasCommonMgr : BLManager
    {
        public ComprasCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal) : base(context, callerUser, empresa, sucursal)
        {
        }

        /// <summary>
        /// New cheques (ID 0) are added, existing ones take the given values; the caller saves.
        /// </summary>
        public void SaveChequesEmitidos(List<ChequeEmitidoSelectionData> list)
        {
            foreach (ChequeEmitidoSelectionData item in list)
            {
                // ID 0 means a new cheque; any other ID must exist, or First throws and the items
                // already applied stay pending on the context.
                ChequeEmitido cheque = item.ID == 0 ? new ChequeEmitido() : Context.ChequeEmitidoSet.First(x => x.IDChequeEmitido == item.ID);
                // Tracking starts before the assignments so that each one is recorded as a change
                // ApplyChanges can push to the context.
                cheque.StartTracking();
                cheque.Serie = item.Serie;
                cheque.Numero = item.Numero;
                cheque.IngresoManual = item.IngresoManual;
                cheque.FechaEmision = item.FechaEmision;
                // Counts whole days with the time of day ignored. Emitted at 18:00 on day 1 and
                // due at 09:00 on day 31 gives 30; a due date before emission gives a negative
                // count.
                cheque.DiasVencimiento = (item.Vencimiento.Date - item.FechaEmision.Date).Days;
                cheque.Importe = item.Importe;
                cheque.IDMoneda = item.IDMoneda.Value;
                cheque.IDProveedor = item.IDProveedor;
                cheque.IDBanco = item.IDBanco;
                cheque.PagueseA = item.PagueseA;
                // Vencimiento is stored as is, time included, even when it falls on the emission
                // day; the reader below maps that case back to null.
                cheque.FechaPagoDiferido = item.Vencimiento;
                cheque.FechaImpresion = item.FechaImpresion;
                cheque.Estado = item.Estado;
                Context.ApplyChanges(cheque);
            }
        }

        public List<ChequeEmitidoSelectionData> GetChequesEmitidosByFilter(string nroSerie, long? numeroChequeDesde, long? numeroChequeHasta,
            EntityID<Moneda> idMoneda, EntityID<Proveedor> idProveedor, EntityID<Banco> idBanco, DateTime? desde, DateTime? hasta,
            string pagueseA, decimal? importeDesde, decimal? importeHasta, EstadoChequeEmitido? estado)
        {
            // Each filter left null switches its clause off, so passing all nulls returns every
            // cheque.
            long? moneda = idMoneda.GetIDOrNull(), proveedor = idProveedor.GetIDOrNull(), banco = idBanco.GetIDOrNull();
            int? tEstado = (int?)estado;
            // Runs in the database, where date bounds compare full timestamps: a hasta at midnight
            // excludes cheques emitted later that day. pagueseA is a substring match. The
            // anonymous projection fetches only the needed columns, ToList ends the query, and the
            // second Select maps in memory, where Date and the enum cast apply. Example: emission
            // and deferred payment on the same day give a null FechaPagoDiferido.
            return Context.ChequeEmitidoSet.Where(x =>
                    (nroSerie == null || x.Serie == nroSerie)
                    && (numeroChequeDesde == null || x.Numero >= numeroChequeDesde) && (numeroChequeHasta == null || x.Numero <= numeroChequeHasta)
                    && (moneda == null || x.IDMoneda == moneda) && (proveedor == null || x.IDProveedor == proveedor) && (banco == null || x.IDBanco == banco)
                    && (desde == null || x.FechaEmision >= desde) && (hasta == null || x.FechaEmision <= hasta)
                    && (pagueseA == null || x.PagueseA.Contains(pagueseA))
                    && (importeDesde == null || x.Importe >= importeDesde) && (importeHasta == null || x.Importe <= importeHasta)
                    && (tEstado == null || x.tEstado == tEstado))
                .Select(x => new
                {
                    x.IDChequeEmitido, x.Serie, x.Numero, x.IngresoManual, x.FechaEmision, x.DiasVencimiento, x.Importe, x.IDMoneda, x.tEstado,
                    x.IDProveedor, x.PagueseA, x.FechaPagoDiferido, x.FechaImpresion, x.IDBanco,
                    BancoNombre = x.Banco.Nombre, Proveedor = x.Proveedor.Nombre, ProveedorCod = x.Proveedor.Codigo
                })
                .ToList()
                .Select(x => new ChequeEmitidoSelectionData()
                {
                    ID = x.IDChequeEmitido, Serie = x.Serie, Numero = x.Numero, IngresoManual = x.IngresoManual, FechaEmision = x.FechaEmision,
                    Importe = x.Importe, IDMoneda = x.IDMoneda, Estado = (EstadoChequeEmitido)x.tEstado, IDProveedor = x.IDProveedor,
                    PagueseA = x.PagueseA, FechaPagoDiferido = x.FechaPagoDiferido.Date != x.FechaEmision.Date ? x.FechaPagoDiferido : (DateTime?)null, FechaImpresion = x.FechaImpresion, IDBanco = x.IDBanco,
                    BancoNombre = x.BancoNombre, Proveedor = x.Proveedor, ProveedorCod = x.ProveedorCod
                })
                .ToList();
        }

        public void SetFechaImpresionCheques(List<long> chequesIDs, DateTime? fechaImpresion)
        {
            // One query takes the IDs as a set. IDs with no cheque are skipped, and duplicates
            // load the cheque once. A null fechaImpresion clears the print date, and nothing is
            // saved here.
            foreach (ChequeEmitido cheque in Context.ChequeEmitidoSet.Where(x => chequesIDs.Contains(x.IDChequeEmitido)).ToList())
            {
                cheque.StartTracking();
                cheque.FechaImpresion = fechaImpresion;
                Context.ApplyChanges(cheque);
            }
        }
    }
}
