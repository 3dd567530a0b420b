using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MileLio.Branch.BL.MilelioWS
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	public class PointWSSoapClient : ClientBase<MileLioWSSoap>, MileLioWSSoap
	{
		public PointWSSoapClient()
		{
		}

		public PointWSSoapClient(string endpointConfigurationName)
			: base(endpointConfigurationName)
		{
		}

		public PointWSSoapClient(string endpointConfigurationName, string remoteAddress)
			: base(endpointConfigurationName, remoteAddress)
		{
		}

		public PointWSSoapClient(string endpointConfigurationName, EndpointAddress remoteAddress)
			: base(endpointConfigurationName, remoteAddress)
		{
		}

		public PointWSSoapClient(Binding binding, EndpointAddress remoteAddress)
			: base(binding, remoteAddress)
		{
		}

		public DateTime GetFechaActualServidor()
		{
			return base.Channel.GetFechaActualServidor();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		GetFacturaByIDResponse MileLioWSSoap.GetFacturaByID(GetFacturaByIDRequest request)
		{
			return base.Channel.GetFacturaByID(request);
		}

		public FacturaDTO GetFacturaByID(string IDCliente, string IdEmpresa, long IdFactura)
		{
			GetFacturaByIDRequest request = new GetFacturaByIDRequest();
			request.Body = new GetFacturaByIDRequestBody();
			request.Body.IDCliente = IDCliente;
			request.Body.IdEmpresa = IdEmpresa;
			request.Body.IdFactura = IdFactura;
			GetFacturaByIDResponse response = ((MileLioWSSoap)this).GetFacturaByID(request);
			return response.Body.GetFacturaByIDResult;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		GetFacturaByID_V1Response MileLioWSSoap.GetFacturaByID_V1(GetFacturaByID_V1Request request)
		{
			return base.Channel.GetFacturaByID_V1(request);
		}

		public FacturaDTO_V1 GetFacturaByID_V1(string IDCliente, string IdEmpresa, long IdFactura)
		{
			GetFacturaByID_V1Request request = new GetFacturaByID_V1Request();
			request.Body = new GetFacturaByID_V1RequestBody();
			request.Body.IDCliente = IDCliente;
			request.Body.IdEmpresa = IdEmpresa;
			request.Body.IdFactura = IdFactura;
			GetFacturaByID_V1Response response = ((MileLioWSSoap)this).GetFacturaByID_V1(request);
			return response.Body.GetFacturaByID_V1Result;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		UpdatePriceResponse MileLioWSSoap.UpdatePrice(UpdatePriceRequest request)
		{
			return base.Channel.UpdatePrice(request);
		}

		public bool UpdatePrice(string IDCliente, string IdEmpresa, long IdListaPrecio, string IdProductoEmpresa, long IdCalidadProducto, double PrecioSinIVA)
		{
			UpdatePriceRequest request = new UpdatePriceRequest();
			request.Body = new UpdatePriceRequestBody();
			request.Body.IDCliente = IDCliente;
			request.Body.IdEmpresa = IdEmpresa;
			request.Body.IdListaPrecio = IdListaPrecio;
			request.Body.IdProductoEmpresa = IdProductoEmpresa;
			request.Body.IdCalidadProducto = IdCalidadProducto;
			request.Body.PrecioSinIVA = PrecioSinIVA;
			UpdatePriceResponse response = ((MileLioWSSoap)this).UpdatePrice(request);
			return response.Body.UpdatePriceResult;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		CrearRemitoResponse MileLioWSSoap.CrearRemito(CrearRemitoRequest request)
		{
			return base.Channel.CrearRemito(request);
		}

		public long CrearRemito(string IDCliente, long IdEmpresa, RemitoWS remito, long idTipoDocumento)
		{
			CrearRemitoRequest request = new CrearRemitoRequest();
			request.Body = new CrearRemitoRequestBody();
			request.Body.IDCliente = IDCliente;
			request.Body.IdEmpresa = IdEmpresa;
			request.Body.remito = remito;
			request.Body.idTipoDocumento = idTipoDocumento;
			CrearRemitoResponse response = ((MileLioWSSoap)this).CrearRemito(request);
			return response.Body.CrearRemitoResult;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		EnviarRemitoResponse MileLioWSSoap.EnviarRemito(EnviarRemitoRequest request)
		{
			return base.Channel.EnviarRemito(request);
		}

		public long EnviarRemito(string IDCliente, long IDEmpresa, long IDRemito, string comentarios)
		{
			EnviarRemitoRequest request = new EnviarRemitoRequest();
			request.Body = new EnviarRemitoRequestBody();
			request.Body.IDCliente = IDCliente;
			request.Body.IDEmpresa = IDEmpresa;
			request.Body.IDRemito = IDRemito;
			request.Body.comentarios = comentarios;
			EnviarRemitoResponse response = ((MileLioWSSoap)this).EnviarRemito(request);
			return response.Body.EnviarRemitoResult;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		RecepcionarRemitoResponse MileLioWSSoap.RecepcionarRemito(RecepcionarRemitoRequest request)
		{
			return base.Channel.RecepcionarRemito(request);
		}

		public long RecepcionarRemito(string IDCliente, string IDEmpresa, long IDRemito, LineaRemito[] LineasRemito)
		{
			RecepcionarRemitoRequest request = new RecepcionarRemitoRequest();
			request.Body = new RecepcionarRemitoRequestBody();
			request.Body.IDCliente = IDCliente;
			request.Body.IDEmpresa = IDEmpresa;
			request.Body.IDRemito = IDRemito;
			request.Body.LineasRemito = LineasRemito;
			RecepcionarRemitoResponse response = ((MileLioWSSoap)this).RecepcionarRemito(request);
			return response.Body.RecepcionarRemitoResult;
		}
	}
}
