using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

namespace MileLio.Branch.BL.MilelioWS
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContract(IsWrapped = false)]
	public class RecepcionarRemitoResponse
	{
		[MessageBodyMember(Name = "RecepcionarRemitoResponse", Namespace = "http://tempuri.org/", Order = 0)]
		public RecepcionarRemitoResponseBody Body;
	}
}
