/*
 * Wraps one PedidoSKU order line for data binding. Setting the quantity or the VAT-inclusive price
 * writes through to the line, asks the line to recalculate its totals, and raises PropertyChanged
 * for the line, its TotalLinea path and TotalLinea so bound views refresh. IsAddingCant is a
 * short-lived flag: setting it starts a DispatcherTimer that clears it five seconds later, and the
 * timer runs on the dispatcher of the thread that constructs the instance.
 */
using System;
using MileLio.Entities;
using MileLio.Commons.Utils;
using System.ComponentModel;
using System.Windows.Threading;

namespace MileLio.Common.BL.Model
{
    public class ArticuloPedido : INotifyPropertyChanged
    {
        private double _stockActual;

        public ArticuloPedido(PedidoSKU p)
        {
            this.LineaPedidoSKU = p;
            cantHighlight.Interval = TimeSpan.FromSeconds(5);
            cantHighlight.Tick += new EventHandler(cantHighlight_Tick);
        }

        public PedidoSKU LineaPedidoSKU { get; set; }
        public double CantidadPedida
        {
            get
            {
                return this.LineaPedidoSKU.CantidadPedida;
            }
            set
            {
                LineaPedidoSKU.CantidadPedida = value;
                CalularTotales();
                Notify("LineaPedidoSKU");
                Notify("LineaPedidoSKU.TotalLinea");
                Notify("TotalLinea");
            }
        }

        public decimal TotalLinea
        {
            get
            {
                return LineaPedidoSKU.Total_Linea;
            }
        }

        public decimal PrecioIvaInc
        {
            get
            {
                // Precondition: SKUEmpresa.ProductoEmpresa.Impuesto must be non-null. Tasa is a
                // percentage: PrecioUnitario 100 with Tasa 21 gives 100 * 1.21 = 121.
                return LineaPedidoSKU.PrecioUnitario * (1 + (decimal)LineaPedidoSKU.SKUEmpresa.ProductoEmpresa.Impuesto.Tasa / 100);
            }
            set
            {
                // Inverse of the getter: entering 121 with Tasa 21 stores 121 / 1.21 = 100 as the
                // net unit price.
                LineaPedidoSKU.PrecioUnitario = value / (1 + (decimal)LineaPedidoSKU.SKUEmpresa.ProductoEmpresa.Impuesto.Tasa / 100);
                CalularTotales();
                Notify("LineaPedidoSKU");
                Notify("LineaPedidoSKU.TotalLinea");
                Notify("TotalLinea");
            }
        }

        /// <summary>
        /// Delegates to the line, which does the total calculation; TotalLinea then reads the
        /// result back from Total_Linea.
        /// </summary>
        public void CalularTotales()
        {
            this.LineaPedidoSKU.CalularTotales();
        }
        public double StockActual
        {
            get
            {
                return _stockActual;
            }

            set
            {
                _stockActual = value;
                Notify("StockActual");
            }
        }

        /// <summary>
        /// Plain stored value, unrelated to LineaPedidoSKU.PrecioUnitario, and it raises no change
        /// notification.
        /// </summary>
        public decimal Precio
        {
            get;
            set;
        }

        

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void Notify(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        #endregion


        bool _IsAddingCant = false;
        DispatcherTimer cantHighlight = new DispatcherTimer();
        public bool IsAddingCant
        {
            get
            {
                return _IsAddingCant;
            }
            set
            {
                _IsAddingCant = value;
                Notify("IsAddingCant");
                // Starts the timer on every set, including setting false; the tick then clears the
                // flag again.
                cantHighlight.Start();
            }
        }

        void cantHighlight_Tick(object sender, EventArgs e)
        {
            cantHighlight.Stop();
            // Writes the field instead of the property so clearing the flag does not restart the
            // timer.
            _IsAddingCant = false;
            Notify("IsAddingCant");
        }
    }
}
