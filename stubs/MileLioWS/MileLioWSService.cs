// Stand-in for the head-office MileLio web service (MileLioWS, not in the tree): the service side of
// the contract the branch's client proxy holds, for the operations the branch calls. It keeps the
// head office's state: its clock, the invoices it holds by id, and the prices set per price list,
// product and quality; every answer comes from that state.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MileLio.Branch.BL.MilelioWS;

namespace MileLioWS
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class MileLioWSService : MileLioWSSoap
    {
        /// <summary>Invoices held at head office, by id.</summary>
        public readonly Dictionary<long, FacturaDTO_V1> Facturas = new Dictionary<long, FacturaDTO_V1>();

        /// <summary>Prices without VAT by (price list, company product, quality).</summary>
        public readonly Dictionary<Tuple<long, string, long>, double> Precios = new Dictionary<Tuple<long, string, long>, double>();

        public DateTime GetFechaActualServidor()
        {
            return DateTime.Now;
        }

        public GetFacturaByID_V1Response GetFacturaByID_V1(GetFacturaByID_V1Request request)
        {
            FacturaDTO_V1 factura;
            Facturas.TryGetValue(request.Body.IdFactura, out factura);
            return new GetFacturaByID_V1Response { Body = new GetFacturaByID_V1ResponseBody { GetFacturaByID_V1Result = factura } };
        }

        /// <summary>A price needs a customer id and a product; otherwise nothing is stored and the answer is false.</summary>
        public UpdatePriceResponse UpdatePrice(UpdatePriceRequest request)
        {
            var b = request.Body;
            bool ok = !string.IsNullOrWhiteSpace(b.IDCliente) && !string.IsNullOrWhiteSpace(b.IdProductoEmpresa);
            if (ok)
                Precios[Tuple.Create(b.IdListaPrecio, b.IdProductoEmpresa, b.IdCalidadProducto)] = b.PrecioSinIVA;
            return new UpdatePriceResponse { Body = new UpdatePriceResponseBody { UpdatePriceResult = ok } };
        }

        // Operations of the contract that no branch code calls.
        public GetFacturaByIDResponse GetFacturaByID(GetFacturaByIDRequest request) { throw new NotSupportedException(); }
        public CrearRemitoResponse CrearRemito(CrearRemitoRequest request) { throw new NotSupportedException(); }
        public EnviarRemitoResponse EnviarRemito(EnviarRemitoRequest request) { throw new NotSupportedException(); }
        public RecepcionarRemitoResponse RecepcionarRemito(RecepcionarRemitoRequest request) { throw new NotSupportedException(); }
    }
}
