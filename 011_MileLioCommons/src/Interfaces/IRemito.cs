/*
 * Get-only contract for a remito document. It exposes dates, client data, origin and destination
 * branch and warehouse, state, price lists and totals. Its lines come as IRemitoLinea items.
 */
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace MileLio.Commons.Interfaces
{
    public interface IRemito
    {
        long ID { get; }
        DateTime FechaDocumento { get; }
        string TipoDocumentoNombre { get; }
        string SerieYNroInterno { get; }
        string Moneda { get; }
        string MonedaSimbolo { get; }
        string ClienteRUT {get;}
        string ClienteNombre { get; }
        string ClienteApellido { get; }
        string ClienteEmpresa { get; }
        string PedidoSerieYNroInterno { get; }
        string Descripcion { get; }
        string Direccion { get; }
        string SucursalOrigen { get; }
        string SucursalDestinoRUT { get; }
        string SucursalDestino { get; }
        string DepositoOrigen { get; }
        string DepositoDestino { get; }
        /// <summary>
        /// Nullable, so a document can have no send date.
        /// </summary>
        DateTime? FechaEnviar { get; }
        EstadoRemito EstadoRemito  { get; }
        string ListaPreciosCategoriaClienteNombre { get; }
        string ListaPreciosSucursalNombre { get; }
        double CantidadTotalEnviada { get; }
        decimal Monto { get; }

        decimal TotalNeto { get; }

        decimal TotalImpuestos { get; }

        decimal TotalFinalIVAIncl { get; }

        /// <summary>
        /// Exposed only as IEnumerable, so callers get no count or indexer and cannot add lines
        /// through this contract.
        /// </summary>
        IEnumerable<IRemitoLinea> Lineas { get; }
    }
}
