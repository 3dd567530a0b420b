/*
 * Wraps a delivery-note line (RemitoLinea) for a WPF view. It exposes the line's quantities as
 * change-notifying properties and keeps extra per-row state: a location, stock figures and a
 * chosen difference action. Quantity setters write straight through to the wrapped line and raise
 * PropertyChanged for "Linea", so bindings on the line's own fields refresh. Each row holds a
 * reference to the whole row collection it came with. TotalCantEnviarProducto scans that
 * collection to total the sending quantity of every row with the same product. Setting
 * IsAddingCant starts a five-second DispatcherTimer that clears the flag again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using PuntoVenta = MileLio.Entities.SKUEmpresaSelectionData;
using System.ComponentModel;

namespace MileLio.Common.BL.Model
{
    public class ArticuloRemito : INotifyPropertyChanged
    {
        public enum AccionesDiferenciasRemito
        {
            GENERAR_ABONO_FALTA,
            GENERAR_ABONO_Y_ENVIAR,
            RECHAZAR_FALTA,
            GENERAR_REMITO_SOBRA,
            DEVOLVER_MERCADERIA,
            RECHAZAR_SOBRANTE,
        }

        /// <summary>
        /// The full row collection, kept by reference and shared by every row built from the same
        /// list. Only TotalCantEnviarProducto reads it.
        /// </summary>
        private IEnumerable<ArticuloRemito> Lineas { get; set; }
        public double Control { get; set; }

        /// <summary>
        /// Called last in every constructor. The cantHighlight field initializer has already run by
        /// then, so the timer exists here. Each row also gets its own empty
        /// UbicacionesSinStockAdded list.
        /// </summary>
        private void Init()
        {
            cantHighlight.Interval = TimeSpan.FromSeconds(5);
            cantHighlight.Tick += cantHighlight_Tick;
            UbicacionesSinStockAdded = new List<long>();
        }

        /// <summary>
        /// One timer per row. As a DispatcherTimer, its Tick runs on the dispatcher of the thread
        /// that created the row.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer cantHighlight = new System.Windows.Threading.DispatcherTimer();

        /// <param name="l">Linea remito asociada</param>
        /// <param name="list">Listado completo para buscar en las demas lineas</param>
        public ArticuloRemito(RemitoLinea l, IEnumerable<ArticuloRemito> list)
        {
            // The list is stored by reference, not copied. Rows added to it later are still seen
            // by TotalCantEnviarProducto.
            Lineas = list;
            Linea = l;
            Init();
        }

        /// <param name="l">Linea remito asociada</param>
        /// <param name="list">Listado completo para buscar en las demas lineas</param>
        public ArticuloRemito(RemitoLinea l, DepositoUbicacion u, IEnumerable<ArticuloRemito> list)
        {
            Lineas = list;
            Linea = l;
            Ubicacion = u;
            Init();
        }

        /// <param name="l">Linea remito asociada</param>
        /// <param name="list">Listado completo para buscar en las demas lineas</param>
        public ArticuloRemito(RemitoLinea l, AccionesDiferenciasRemito accion, IEnumerable<ArticuloRemito> list)
        {
            Lineas = list;
            Linea = l;
            AccionDiferencia = accion;
            Init();
        }

        public RemitoLinea Linea { get; set; }
        /// <summary>
        /// Stays null unless the constructor that takes an action was used.
        /// </summary>
        public AccionesDiferenciasRemito? AccionDiferencia { get; set; }

        private DepositoUbicacion _ubicacion;
        public DepositoUbicacion Ubicacion {
            get
            {
                return _ubicacion;
            }
            set
            {
                _ubicacion = value;
                Notify("Ubicacion");
            }
        }

        public double CantidadEnviar
        {
            get
            {
                return Linea.CantidadEnviar;
            }
            set
            {
                // Also raises TotalCantEnviarProducto on this row, because that total includes
                // this row's value.
                Linea.CantidadEnviar = value;
                Notify("Linea");
                Notify("TotalCantEnviarProducto");
            }
        }
        

        private double _cantidadDividir;
        public double CantidadDividir
        {
            get
            {
                return _cantidadDividir;
            }
            set
            {
                _cantidadDividir = value;
            }
        }

        public double CantidadRecibida
        {
            set
            {
                Linea.CantidadRecibida = value;
                Notify("Linea");
            }
            get
            {
                return Linea.CantidadRecibida;
            }
        }

        public double CantidadNoEncontrada
        {
            set
            {
                Linea.CantidadNoEncontrada = value;
                Notify("Linea");
            }
            get
            {
                return Linea.CantidadNoEncontrada;
            }
        }

        private double _stockActual;
        public double StockActual
        {
            set
            {
                _stockActual = value;
                Notify("StockActual");
            }
            get
            {
                return _stockActual;
            }
        }

        private bool _IsAddingCant = false;
        /// <summary>
        /// Any assignment starts the highlight timer, even one setting false.
        /// </summary>
        public bool IsAddingCant
        {
            set
            {
                _IsAddingCant = value;
                Notify("IsAddingCant");
                cantHighlight.Start();
            }
            get
            {
                return _IsAddingCant;
            }
        }

        private void cantHighlight_Tick(object sender, EventArgs e)
        {
            // Stopping makes the timer fire once per start. The backing field is written directly,
            // because going through the setter would start the timer again.
            cantHighlight.Stop();
            _IsAddingCant = false;
            Notify("IsAddingCant");
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void Notify(String prop)
        {
            // Nothing is raised when no handler is attached.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public List<long> UbicacionesSinStockAdded { get; set; }

        public double TotalCantEnviarProducto
        {
            get
            {
                // Returns 0 when no line is wrapped. Otherwise Lineas must be set, and every row
                // in it needs a Linea with a SKUEmpresa.
                if (Linea == null) return 0;
                // Matches rows by IDProductoEmpresa, and includes this row if it is in Lineas.
                // Example: three rows of the same product sending 2, 3 and 0 give 5; rows of other
                // products are ignored.
                return Lineas.Where(x => x.Linea.SKUEmpresa.IDProductoEmpresa == Linea.SKUEmpresa.IDProductoEmpresa).SumIfAny(x => x.CantidadEnviar);
            }
        }

        public long? IDPedidoSKU_UnidadesPendientes { get; set; }

        private double _stockActualReal;
        public double StockActualReal
        {
            get { return _stockActualReal; }
            set { _stockActualReal = value; Notify("StockActualReal"); }
        }

    }
}
