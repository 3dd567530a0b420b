/*
 * Holds query helpers for this billing manager, all of which read through the shared Context and
 * are scoped by the manager's Empresa (and, for sales, Sucursal). One helper totals sales per
 * seller from a sales view. The other methods load payment-method types. Each single-type getter
 * looks up the type for one fixed TipoMPago code and throws if the initial configuration lacks it.
 * The list methods merge types linked to the current company with types linked to no company at
 * all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Server.BL.Model.ReportsDTO;


namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {

        #region RptVentasEmpleado ok
        /// <summary>
        /// Returns one row per seller covering documents dated from fechaDesde onward for the
        /// current company. An idSucursal of -1 turns off the branch condition in the where clause,
        /// so every branch is included.
        /// </summary>
        internal List<RptVentasEmpleado> GetVentasEmpleados(DateTime fechaDesde)
        {
            var idSucursal = Sucursal.IdOrMenos1IfNull();
            fechaDesde = fechaDesde.GetDateFloor();
            var query = 
                from f in Context.VW_VENTAS_POR_DOCUMENTO
                join vendedor in Context.EmptyEmpleadoSet
                    on f.ID_Empleado_Vendedor equals vendedor.IDCliente
                where
                    f.Fecha_Documento >= fechaDesde 
                    && f.id_Empresa == Empresa.ID 
                    && (idSucursal == -1 || f.id_sucursal == idSucursal)
                
                group f by new
                {
                    // Rows are grouped by these four seller fields, not by an id. Two sellers with
                    // identical name, surname, number and username would therefore be merged into
                    // one row.
                    vendedor.Nombre, 
                    vendedor.Apellido, 
                    vendedor.NumeroEmpleado, 
                    vendedor.User.NombreUsuario 
                } into resumen
                select new RptVentasEmpleado
                {
                    NombreApellidoEmpleado = resumen.Key.Nombre + " " + resumen.Key.Apellido,
                    NombreUsuarioEmpleado = resumen.Key.NombreUsuario,
                    NumeroEmpleado = resumen.Key.NumeroEmpleado,
                    VentaMonto = (decimal)resumen.Sum(x=>x.Total_Final_Iva_Incl_ML??0),
                    VentaMontoSinIVA = (decimal)resumen.Sum(x => x.Total_Sin_IVA_ML ?? 0),
                    VentaUnidades = (long)resumen.Sum(x => x.Unidades ?? 0),
                };
            // The query runs against the database only at this ToList call.
            var res = query.ToList();
            return res;
        }
        #endregion

        #region GetTipoMedioPago

        public TipoMedioPago GetTipoMedioPagoAjusteNCAutomatica()
        {
            // FirstOrDefault takes the first matching row if several share the code. Getting none
            // is treated as a setup error, so callers always receive a non-null type with its
            // company links loaded.
            var res = Context.TipoMedioPagoSet.Include(x => x.TiposMediosPagoEmpresa).Where(x => x.tMedioPago == (decimal)TipoMPago.CN_AUTO).FirstOrDefault();
            if (res == null) throw new ErrorDeProgramacionException("No se definió el Tipo de Medio de Pago AUTO en la configuración INICIAL");
            return res;
        }

        public TipoMedioPago GetTipoMedioPagoEfectivo()
        {
            var res = Context.TipoMedioPagoSet.Include(x => x.TiposMediosPagoEmpresa).Where(x => x.tMedioPago == (decimal)TipoMPago.EFECTIVO).FirstOrDefault();
            if (res == null) throw new ErrorDeProgramacionException("No se definió el Tipo de Medio de Pago EFECTIVO en la configuración INICIAL");
            return res;
        }

        public TipoMedioPago GetTipoMedioPagoTarjetaCredito()
        {
            var res = Context.TipoMedioPagoSet.Include(x => x.TiposMediosPagoEmpresa).Where(x => x.tMedioPago == (decimal)TipoMPago.TARJETA_CREDITO).FirstOrDefault();
            if (res == null) throw new ErrorDeProgramacionException("No se definió el Tipo de Medio de Pago TARJETA en la configuración INICIAL");
            return res;
        }

        public TipoMedioPago GetTipoMedioPagoCheque()
        {
            var res = Context.TipoMedioPagoSet.Include(x => x.TiposMediosPagoEmpresa).Where(x => x.tMedioPago == (decimal)TipoMPago.CHEQUE).FirstOrDefault();
            if (res == null) throw new ErrorDeProgramacionException("No se definió el Tipo de Medio de Pago CHEQUE en la configuración INICIAL");
            return res;
        }

        public TipoMedioPago GetTipoMedioPagoVale()
        {
            var res = Context.TipoMedioPagoSet.Include(x => x.TiposMediosPagoEmpresa).Where(x => x.tMedioPago == (decimal)TipoMPago.VALE).FirstOrDefault();
            if (res == null) throw new ErrorDeProgramacionException("No se definió el Tipo de Medio de Pago VALE en la configuración INICIAL");
            return res;
        }

        public TipoMedioPago GetTipoMedioPagoTarjetaFidelizacion()
        {
            var res = Context.TipoMedioPagoSet.Include(x => x.TiposMediosPagoEmpresa).Where(x => x.tMedioPago == (decimal)TipoMPago.TARJETA_FIDELIZACION).FirstOrDefault();
            if (res == null) throw new ErrorDeProgramacionException("No se definió el Tipo de Medio de Pago TARJETA_FIDELIZACION en la configuración INICIAL");
            return res;
        }


        public List<TipoMedioPago> GetTiposMediosPagoExternos()
        {
            // Unlike the single getters, this returns every EXTERNO type visible to the company.
            // It gives an empty list instead of throwing when none exist.
            var res = GetAllTiposMedioPago().Where(x => x.tMedioPago == (decimal)TipoMPago.EXTERNO).ToList();
            return res;
        }



        public List<TipoMedioPago> GetAllTiposMedioPago()
        {
            // FilterEmpresa restricts the rows to the current company's payment-method links. The
            // related type, company and currency are loaded along with each link.
            var all = this.Context.TipoMedioPagoEmpresaSet
                .FilterEmpresa(Empresa)
                .Include(x => x.TipoMedioPago)
                .Include(x => x.Empresa)
                .Include(x => x.Moneda)
                .ToList();

            // One type may be linked by several company rows, so Distinct leaves each type in the
            // list once.
            var listMedioPago = all.Select(x => x.TipoMedioPago).Distinct().ToList();

            // These are the types with no company link at all. Every type in the first list has at
            // least one link, so appending these cannot add a duplicate.
            var medioPagoSinEmpresa = this.Context.TipoMedioPagoSet
               .Where(x => !x.TiposMediosPagoEmpresa.Any()).ToList();

            listMedioPago.AddRange(medioPagoSinEmpresa);

            return listMedioPago;
        }


        #endregion
    }
}
