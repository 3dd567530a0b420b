/*
 * Collects the options for a FacturaCompra: the chosen supplier, three discounts, a hand-typed
 * supplier name, address and RUT, RatioCostoPlaza and a Deposito. The constructor sets the
 * discounts to zero and the three manual strings to empty, so RatioCostoPlaza and Deposito are the
 * only ones that start null.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.PresentationModelDefinitions {
    public class FacturaCompraParams {

		private Proveedor _proveedorActual;

		/// <summary>
		/// Setting the supplier also sets IDProveedor to its ID, or to null when the supplier is
		/// cleared; IDProveedor has a private setter, so this is the only place it changes.
		/// </summary>
		public Proveedor ProveedorActual {
			get { return _proveedorActual; }
			set 
			{
				_proveedorActual = value;

				if (_proveedorActual != null)
				{
					IDProveedor = _proveedorActual.ID;
				}
				else
				{
					IDProveedor =  null;
				}
				
			}
		}

		public decimal Descuento1 { get; set; }
        public decimal Descuento2 { get; set; }
        public decimal Descuento3 { get; set; }
		public long? IDProveedor { get; private set; }

		public FacturaCompraParams() {
            Descuento1 = 0M;
            Descuento2 = 0M;
            Descuento3 = 0M;
			DireccionProveedorManual = string.Empty;
			NombreEmpresaProveedorManual = string.Empty;
			RUTProveedorManual = string.Empty;
		}

		public string DireccionProveedorManual { get; set; }
		public string NombreEmpresaProveedorManual { get; set; }
		public string RUTProveedorManual { get; set; }
		public string RatioCostoPlaza { get; set; }
		public Deposito Deposito { get; set; }
	}
}
