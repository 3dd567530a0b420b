using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MileLio.Branch.BL.MilelioWS
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[DataContract(Namespace = "http://tempuri.org/")]
	public class UpdatePriceRequestBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string IDCliente;

		[DataMember(EmitDefaultValue = false, Order = 1)]
		public string IdEmpresa;

		[DataMember(Order = 2)]
		public long IdListaPrecio;

		[DataMember(EmitDefaultValue = false, Order = 3)]
		public string IdProductoEmpresa;

		[DataMember(Order = 4)]
		public long IdCalidadProducto;

		[DataMember(Order = 5)]
		public double PrecioSinIVA;
	}
}
