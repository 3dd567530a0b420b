using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace MileLio.Branch.BL.MilelioWS
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[ServiceContract(ConfigurationName = "MilelioWS.MileLioWSSoap")]
	public interface MileLioWSSoap
	{
		[OperationContract(Action = "http://tempuri.org/GetFechaActualServidor", ReplyAction = "*")]
		DateTime GetFechaActualServidor();

		[OperationContract(Action = "http://tempuri.org/GetFacturaByID", ReplyAction = "*")]
		GetFacturaByIDResponse GetFacturaByID(GetFacturaByIDRequest request);

		[OperationContract(Action = "http://tempuri.org/GetFacturaByID_V1", ReplyAction = "*")]
		GetFacturaByID_V1Response GetFacturaByID_V1(GetFacturaByID_V1Request request);

		[OperationContract(Action = "http://tempuri.org/UpdatePrice", ReplyAction = "*")]
		UpdatePriceResponse UpdatePrice(UpdatePriceRequest request);

		[OperationContract(Action = "http://tempuri.org/CrearRemito", ReplyAction = "*")]
		CrearRemitoResponse CrearRemito(CrearRemitoRequest request);

		[OperationContract(Action = "http://tempuri.org/EnviarRemito", ReplyAction = "*")]
		EnviarRemitoResponse EnviarRemito(EnviarRemitoRequest request);

		[OperationContract(Action = "http://tempuri.org/RecepcionarRemito", ReplyAction = "*")]
		RecepcionarRemitoResponse RecepcionarRemito(RecepcionarRemitoRequest request);
	}
}
