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
	public class GetFacturaByID_V1ResponseBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public FacturaDTO_V1 GetFacturaByID_V1Result;
	}
}
