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
	public class GetFacturaByID_V1RequestBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string IDCliente;

		[DataMember(EmitDefaultValue = false, Order = 1)]
		public string IdEmpresa;

		[DataMember(Order = 2)]
		public long IdFactura;
	}
}
