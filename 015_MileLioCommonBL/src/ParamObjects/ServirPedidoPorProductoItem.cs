/*
 * Groups the pending quantities of one order item for one destination, with one entry per size
 * (Talle). AddSubItem takes one ServirPedidoPorProductoItemAux row per SKU. It fills size-keyed
 * dictionaries for sizes, stock, original pending quantity and working quantity, plus a map from
 * SKU ID to order-SKU ID. The working quantities in Cantidades can be changed and later restored
 * from CantidadesOriginales with ResetCantidad. Destino and Prioridad combine client and branch
 * fields, and Remitido raises PropertyChanged for binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    public class ServirPedidoPorProductoItem : INotifyPropertyChanged
    {
        public long? SucursalDestinoID { get; set; }
        public string SucursalDestinoNombre { get; set; }

        public bool SucursalDestinoEsConsignacion { get; set; }
        public int? SucursalDestinoPrioridad { get; set; }

        public long? ClienteDestinoID { get; set; }
        public string ClienteDestinoNombre { get; set; }
        public int? ClienteDestinoPrioridad { get; set; }
        public bool ClienteDestinoSuspendido { get; set; }
        public string ClienteSucursal { get; set; }

        public string DepositoDestinoNombre { get; set; }
        public long? TipoDocumentoRemitoClienteID { get; set; }

        public long IDPedido { get; set; }
        public DateTime? FechaPedido { get; set; }
        public DateTime? FechaLimitePedido { get; set; }
        public long IDProducto { get; set; }
        public string Item { get; set; }
        public long IDCalidad { get; set; }
        public string SuPedido { get; set; }

        public string Destino
        {
            get
            {
                // Uses the client name when a client ID is set, otherwise the branch name. It then
                // appends the client branch and the deposit, each after " | ", when present.
                // Example: client "Norte" with branch "Centro" and no deposit gives "Norte |
                // Centro".
                string s = ClienteDestinoID.HasValue ? ClienteDestinoNombre : SucursalDestinoNombre;

                if (!String.IsNullOrWhiteSpace(ClienteSucursal))
                    s += " | " + ClienteSucursal;

                if (!String.IsNullOrWhiteSpace(DepositoDestinoNombre))
                    s += " | " + DepositoDestinoNombre;

                return s;
            }
        }

        public int Prioridad
        {
            get
            {
                // The destination branch priority wins when both priorities are set. With neither
                // set the result is 0.
                if (SucursalDestinoPrioridad != null) return SucursalDestinoPrioridad.Value;
                else if (ClienteDestinoPrioridad != null) return ClienteDestinoPrioridad.Value;
                else return 0;
            }
        }

        public Dictionary<long, Talle> Talles { get; set; }
        public List<TuplaCategoriaValor> ValoresCategoria { get; set; }

        /// <summary>
        /// Not created by the constructor; it must be assigned before GroupStock is read.
        /// </summary>
        public List<ServirPedidoPorProductoItem> Group { get; set; }
        /// <summary>
        /// Builds a new dictionary of stock per size across all Group items. When several items
        /// have the same size, the first item's stock is kept. Each item's Stock must hold every
        /// size in its Talles, or the lookup throws KeyNotFoundException.
        /// </summary>
        public Dictionary<long, double> GroupStock
        {
            get
            {
                Dictionary<long, double> d = new Dictionary<long, double>();
                foreach (var c in Group)
                {
                    foreach (var t in c.Talles)
                    {
                        if (!d.ContainsKey(t.Key)) d.Add(t.Key, c.Stock[t.Key]);
                    }
                }
                return d;
            }
        }

        /// <summary>
        /// Acá se guardan las cantidades que el pedido pide del equipo/item por cada talle.
        /// </summary>
        public Dictionary<long, double> CantidadesOriginales { get; set; }

        /// <summary>
        /// Acá se guardan las cantidades que usará esta appform. La idea es poder reservar un stock input y restarlo a partir del pendiente de pedido.
        /// </summary>
        public Dictionary<long, double> Cantidades { get; set; }
        /// <summary>
        /// Stock per size ID, as last given to AddSubItem.
        /// </summary>
        public Dictionary<long, double> Stock { get; set; }
        /// <summary>
        /// Keyed by SKU ID, not size ID, and maps to the order-SKU ID.
        /// </summary>
        public Dictionary<long, long> IDsPedidoSKU { get; set; }

        /// <summary>
        /// The dictionaries start empty so AddSubItem can fill them. Group and ValoresCategoria
        /// stay null.
        /// </summary>
        public ServirPedidoPorProductoItem()
        {
            CantidadesOriginales = new Dictionary<long, double>();
            Cantidades = new Dictionary<long, double>();
            Talles = new Dictionary<long, Talle>();
            Stock = new Dictionary<long, double>();
            IDsPedidoSKU = new Dictionary<long, long>();
        }

        /// <summary>
        /// For a size already seen, the stock and both quantities are overwritten, not added.
        /// Example: two rows for the same size with pending 3 and then 2 leave 2 in both
        /// CantidadesOriginales and Cantidades. sku.SKUEmpresa and its Talle must be set.
        /// </summary>
        internal void AddSubItem(ServirPedidoPorProductoItemAux sku)
        {
            long idTalle = sku.SKUEmpresa.Talle.ID;
            double stock = sku.Stock;
            double cant = sku.CantidadPendiente;

            if (!Talles.ContainsKey(idTalle)) Talles.Add(idTalle, sku.SKUEmpresa.Talle);

            if (!Stock.ContainsKey(idTalle)) Stock.Add(idTalle, stock);
            else Stock[idTalle] = stock;

            if (!CantidadesOriginales.ContainsKey(idTalle)) CantidadesOriginales.Add(idTalle, cant);
            else CantidadesOriginales[idTalle] = cant;

            if (!Cantidades.ContainsKey(idTalle)) Cantidades.Add(idTalle, cant);
            else Cantidades[idTalle] = cant;

            if (!IDsPedidoSKU.ContainsKey(sku.SKUEmpresa.ID)) IDsPedidoSKU.Add(sku.SKUEmpresa.ID, sku.IDPedidoSKU);
            else IDsPedidoSKU[sku.SKUEmpresa.ID] = sku.IDPedidoSKU;
        }

        /// <summary>
        /// Does nothing when the size is missing from either dictionary.
        /// </summary>
        public void ResetCantidad(long idTalle)
        {
            //Esto acutaliza las cantidades de la app form para que contengan el pendiente del pedido.
            if (Cantidades.ContainsKey(idTalle) && CantidadesOriginales.ContainsKey(idTalle))
                Cantidades[idTalle] = CantidadesOriginales[idTalle];
        }

        private bool _Remitido;
        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool Remitido
        {
            get { return _Remitido; }
            set
            {
                _Remitido = value;
                RaisePropertyChanged("Remitido");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }

}
