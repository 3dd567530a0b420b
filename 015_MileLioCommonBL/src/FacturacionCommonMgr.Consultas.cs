using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /// <summary>
        /// Loyalty-point movements of a customer (optionally of one card), oldest first, each with
        /// the running balance of its card.
        /// </summary>
        public List<MovimientoFidelizacionSelectionData> GetMovimientosFidelizacionByCliente(EntityID<Cliente> cliente, EntityID<TarjetaFidelizacion> tarjetaFidelizacion, DateTime? fechaDesde)
        {
            long? tarjeta = tarjetaFidelizacion.GetIDOrNull();
            var movimientos = Context.EmptyMovimientoFidelizacionSet
                .Where(x => x.IDCliente == cliente.ID && (tarjeta == null || x.FidelizacionCliente.IDTarjetaFidelizacion == tarjeta))
                .OrderBy(x => x.Fecha)
                .Select(x => new
                {
                    x.IDMovimientoFidelizacion, x.IDCliente, x.Fecha, x.Puntos, x.IDSucursal, x.ImporteConversion, x.Observaciones, x.IDDocumento,
                    x.FidelizacionCliente.Vencimiento, x.FidelizacionCliente.IDTarjetaFidelizacion, x.FidelizacionCliente.Numero,
                    Tarjeta = x.FidelizacionCliente.TarjetaFidelizacion.Nombre, Empresa = x.Empresa.Nombre, Sucursal = x.Sucursal.Nombre,
                    Moneda = x.Moneda.Nombre, MonedaSimbolo = x.Moneda.Simbolo,
                    TipoDocumento = x.Factura.TipoDocumento.Nombre, x.Factura.SerieInterna, NumeroInterno = (long?)x.Factura.NumeroInterno
                }).ToList();

            var saldos = new Dictionary<long, decimal>();
            var result = new List<MovimientoFidelizacionSelectionData>();
            foreach (var x in movimientos)
            {
                saldos[x.IDTarjetaFidelizacion] = (saldos.ContainsKey(x.IDTarjetaFidelizacion) ? saldos[x.IDTarjetaFidelizacion] : 0) + x.Puntos;
                if (fechaDesde != null && x.Fecha < fechaDesde)
                    continue;
                result.Add(new MovimientoFidelizacionSelectionData()
                {
                    ID = x.IDMovimientoFidelizacion, IDCliente = x.IDCliente, Fecha = x.Fecha, FechaVencimiento = x.Vencimiento, Puntos = x.Puntos,
                    Saldo = saldos[x.IDTarjetaFidelizacion], IDSucursal = x.IDSucursal, Sucursal = x.Sucursal, EmpresaNombre = x.Empresa,
                    Moneda = x.Moneda, MonedaSimbolo = x.MonedaSimbolo, ImporteConversion = x.ImporteConversion, Observaciones = x.Observaciones,
                    IDDocumento = x.IDDocumento, TipoDocumento = x.TipoDocumento, SerieDocumento = x.SerieInterna, NroDocumento = x.NumeroInterno,
                    IDTarjetaFidelizacion = x.IDTarjetaFidelizacion, NroTarjetaFidelizacion = x.Numero, NombreTarjetaFidelizacion = x.Tarjeta
                });
            }
            return result;
        }

        /// <summary>
        /// Cash counts (openings, closings) by id, branch, cash desk, dates, user and kind; for
        /// handing in (isForEntregaCaja) only closings not yet handed in.
        /// </summary>
        public List<ArqueoCajaSelectionData> GetArqueosCaja(EntityID<ArqueoCaja> id, Sucursal sucursal, Caja caja, DateTime fechaDesde, DateTime fechaHasta, Usuario usuario, TipoArqueo? tipo, bool isForEntregaCaja)
        {
            long? idArqueo = id.GetIDOrNull();
            long? idSucursal = sucursal?.IDSucursal, idCaja = caja?.IDCaja, idUsuario = usuario?.IDUsuario;
            int? tTipo = isForEntregaCaja ? (int)TipoArqueo.Cierre : (int?)tipo;
            return Context.EmptyArqueoCajaSet.Where(x =>
                    (idArqueo == null || x.IDArqueoCaja == idArqueo)
                    && (idSucursal == null || x.Caja.IDSucursal == idSucursal) && (idCaja == null || x.IDCaja == idCaja)
                    && x.Fecha >= fechaDesde && x.Fecha <= fechaHasta
                    && (idUsuario == null || x.IDUsuarioResponsable == idUsuario) && (tTipo == null || x.tTipoArqueo == tTipo)
                    && (!isForEntregaCaja || x.FechaEntrega == null))
                .OrderByDescending(x => x.Fecha)
                .Select(x => new
                {
                    x.IDArqueoCaja, x.IDCaja, x.Caja.IDSucursal, NombreSucursal = x.Caja.Sucursal.Nombre, x.Caja.NombreCaja, x.Fecha, x.tTipoArqueo, x.tEstadoAuditoria,
                    NombreUsuario = x.Usuario.NombreUsuario, x.MontoDiferencia, x.FechaEntrega, x.ComentariosEntrega, x.Comentarios, x.IDAperturaCaja,
                    x.TotalVentasML, x.FechaPasajeContabilidad, x.SerieInterna, x.NumeroInterno
                }).ToList()
                .Select(x => new ArqueoCajaSelectionData()
                {
                    ID = x.IDArqueoCaja, IDCaja = x.IDCaja, IDSucursal = x.IDSucursal, NombreSucursal = x.NombreSucursal, NombreCaja = x.NombreCaja, Fecha = x.Fecha,
                    TipoArqueo = (TipoArqueo)x.tTipoArqueo, EstadoAuditoria = (EstadoAuditoria)x.tEstadoAuditoria, NombreUsuario = x.NombreUsuario,
                    MontoDiferencia = x.MontoDiferencia, FechaEntrega = x.FechaEntrega, ComentariosEntrega = x.ComentariosEntrega, Comentarios = x.Comentarios,
                    IDAperturaCaja = x.IDAperturaCaja, TotalVentasML = x.TotalVentasML, FechaPasajeContabilidad = x.FechaPasajeContabilidad,
                    SerieInterna = x.SerieInterna, NumeroInterno = x.NumeroInterno
                }).ToList();
        }
    }
}
