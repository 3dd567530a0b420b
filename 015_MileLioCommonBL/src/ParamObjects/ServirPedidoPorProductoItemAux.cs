using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    /// <summary>
    /// Para que el SP me devuelva un listado de los resultados de los pedidos antes de mostrarlos agrupados
    /// </summary>
    public class ServirPedidoPorProductoItemAux
    {
        /// <summary>
        /// One SKU row per order and size; ServirPedidoPorProductoItem.AddSubItem merges these rows
        /// by size.
        /// </summary>
        public SKUEmpresaSelectionData SKUEmpresa { get; set; }
        public Sucursal SucursalDestino { get; set; }
        public ClienteMayorista ClienteDestino { get; set; }

        public string ClienteSucursal { get; set; }
        public string DepositoDestino { get; set; }
        public Pedido Pedido { get; set; }
        public string Item { get; set; }
        public double Stock { get; set; }
        public double CantidadPendiente { get; set; }
        public long IDPedidoSKU { get; set; }

        public List<TuplaCategoriaValor> ValoresCategoria { get; set; }

        public ServirPedidoPorProductoItemAux()
        {
            // Starts empty so callers can add values without a null check.
            ValoresCategoria = new List<TuplaCategoriaValor>();
        }
    }
}
