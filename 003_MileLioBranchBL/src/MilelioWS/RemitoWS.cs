using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MileLio.Branch.BL.MilelioWS
{
	// The contract names this type but no caller fills it: the service's fields travel in ExtensionData.
	[DebuggerStepThrough]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name = "RemitoWS", Namespace = "http://tempuri.org/")]
	public class RemitoWS : IExtensibleDataObject
	{
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
