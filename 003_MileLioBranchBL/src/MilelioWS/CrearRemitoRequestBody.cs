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
	public class CrearRemitoRequestBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string IDCliente;

		[DataMember(Order = 1)]
		public long IdEmpresa;

		[DataMember(EmitDefaultValue = false, Order = 2)]
		public RemitoWS remito;

		[DataMember(Order = 3)]
		public long idTipoDocumento;
	}
}
