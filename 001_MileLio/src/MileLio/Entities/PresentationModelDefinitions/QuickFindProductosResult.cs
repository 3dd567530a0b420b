/*
 * Product quick-find row with price, currency text, name, code, two ids, and an image held both as
 * raw bytes and as a URL; every property is a plain auto-property.
 */
using MileLio.Commons.Utils;

namespace MileLio.Entities.PresentationModelDefinitions {
	public class QuickFindProductosResult {

		public decimal Precio {
			get;
			set;
		}

		public string Nombre {
			get;
			set;
		}

		public string Codigo {
			get;
			set;
		}

		public string PrecioMoneda {
			get;
			set;
		}

		public long IDProductoEmpresa {
			get;
			set;
		}

		public byte[] Imagen {
			get;
			set;
		}

		public string ImageURL {
			get;
			set;
		}

		public long IDProducto {
			get;
			set;
		}

	}
}
