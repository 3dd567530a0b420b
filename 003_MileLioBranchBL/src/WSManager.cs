/*
 * Builds the SOAP client for the central web service and maps invoices and their lines into
 * MyFacturaDTO_V1, either from the local Factura entity or from the service's FacturaDTO_V1
 * contract. The client's endpoint URL comes from a branch configuration parameter, and its
 * per-call timeout comes from the caller. Each mapper that produces My types returns null for null
 * input. Each of these maps the invoice header first and then converts every line through the
 * matching line mapper. Lines coming from the service carry some amounts as double and the SKU ID
 * as a string, which are cast to decimal and parsed to long on the way in.
 */
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.Utils;
using MileLio.Branch.BL.MilelioWS;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace MileLio.Branch.BL
{
    public class WSManager
    {
        /// <summary>
        /// Reads the URL parameter for this branch and fails with a plain Exception when it is
        /// missing or blank; the client uses a BasicHttpBinding with default settings.
        /// </summary>
        public static MileLio.Branch.BL.MilelioWS.PointWSSoapClient GetMilelioWebServiceInstance(MileLio.Entities.MileLioEntities Context, MileLio.Entities.Usuario CallerUser, MileLio.Entities.Empresa Empresa, MileLio.Entities.Sucursal Sucursal, int timeOut = 5)
        {
            PointWSSoapClient client = null;

            var wsURL = new MileLio.Common.BL.ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetValorParametro(Sucursal, MileLio.Commons.Properties.ParametrosCodes.WS_URL, true).GetString();
            if (string.IsNullOrWhiteSpace(wsURL))
                throw new Exception("No se ha configurado el Parámetro de URL del Web Service");

            var address = new EndpointAddress(wsURL);
            client = new PointWSSoapClient(new BasicHttpBinding(), address);
            // timeOut is in seconds: the default 5 limits each service call to five seconds, and
            // passing 30 would allow 30 seconds.
            client.InnerChannel.OperationTimeout = new TimeSpan(0, 0, timeOut);

            return client;
        }

        public static FacturaDTO_V1 GetFacturaDTOFromFactura(MileLio.Entities.Factura factura)
        {
            FacturaDTO_V1 facturaDTO_V1 = new FacturaDTO_V1()
            {

            };
            return facturaDTO_V1;
        }

        public static FacturaLineaDTO_V1 GetFacturaLineaDTOFromFacturaLinea(MileLio.Entities.FacturaLinea facturaLinea)
        {
            FacturaLineaDTO_V1 facturaLineaDTO = new FacturaLineaDTO_V1()
            {

            };

            return facturaLineaDTO;
        }


        //Pasa una factura a MyFacturaDTO_V1
        public static MyFacturaDTO_V1 GetMyFacturaDTOFromFactura(Factura factura)
        {
            MyFacturaDTO_V1 myFacturaDTO_V1 = null;
            if (factura != null)
            {
                // IDMoneda.Value throws when the invoice has no currency, so such an invoice
                // cannot be mapped; FacturaLineas starts empty and is filled by the loop below.
                myFacturaDTO_V1 = new MyFacturaDTO_V1()
                {
                    IDFacturaDTO = factura.ID,
                    Fecha = factura.FechaDocumento,
                    IDVendedor = factura.IDVendedor,
                    IDMoneda = factura.IDMoneda.Value,
                    IDSucursal = factura.IDSucursal,
                    SerieNumero = factura.SerieYNroInterno,
                    FacturaLineas = new List<MyFacturaLineaDTO_V1>()
                };

                // Lines keep the order of factura.Lineas, and a null line would be added as null
                // because the line mapper returns null for it.
                foreach (var item in factura.Lineas) { myFacturaDTO_V1.FacturaLineas.Add(GetMyFacturaLineaDTOFromFacturaLinea(item)); }
            }
            return myFacturaDTO_V1;
        }

        //Pasa una FacturaLinea a MyFacturaLineaDTO_V1
        public static MyFacturaLineaDTO_V1 GetMyFacturaLineaDTOFromFacturaLinea(FacturaLinea facturaLinea)
        {
            MyFacturaLineaDTO_V1 myFacturaLineaDTO_V1 = null;
            if (facturaLinea != null)
            {
                // Tax-inclusive amounts multiply by (1 + Impuesto / 100): with a decimal Impuesto
                // of 21, ImporteLineaDescIncludios 100 gives TotalLineaConDtoFactura 121, and
                // PrecioUnitarioMasDescuentos 50 gives PrecioUnitarioPagadoIVAInc 60.5, while
                // TotalLineaConDtoFacturaSINIVA keeps the pre-tax 100.
                myFacturaLineaDTO_V1 = new MyFacturaLineaDTO_V1()
                {
                    IDFacturaLineaDTO = facturaLinea.IDFacturaLinea,
                    IDSKUEmpresa = facturaLinea.IDSKUEmpresa,
                    PrecioUnitario = facturaLinea.PrecioUnitario,
                    Descuento = facturaLinea.Descuento,
                    DescuentoPromoReglas = facturaLinea.DescuentoPromoReglas,
                    Cantidad = facturaLinea.Cantidad,
                    TotalLinea = facturaLinea.TotalLinea,
                    PrecioUnitarioIVAINC = facturaLinea.PrecioUnitarioListaImpuestoInc,
                    TotalLineaConDtoFactura = facturaLinea.ImporteLineaDescIncludios * (1 + (facturaLinea.Impuesto / 100)),
                    TotalLineaConDtoFacturaSINIVA = facturaLinea.ImporteLineaDescIncludios,
                    PrecioUnitarioPagadoIVAInc = facturaLinea.PrecioUnitarioMasDescuentos * (1 + (facturaLinea.Impuesto / 100)),
                };
            }
            return myFacturaLineaDTO_V1;
        }

        public static MyFacturaDTO_V1 GetMyFacturaDTOFromFacturaDTO_V1(FacturaDTO_V1 facturaDTO_V1)
        {
            MyFacturaDTO_V1 myFacturaDTO_V1 = null;
            if (facturaDTO_V1 != null)
            {
                myFacturaDTO_V1 = new MyFacturaDTO_V1()
                {
                    IDFacturaDTO = facturaDTO_V1.IDFacturaDTO,
                    Fecha = facturaDTO_V1.Fecha,
                    IDVendedor = facturaDTO_V1.IDVendedor,
                    IDMoneda = facturaDTO_V1.IDMoneda,
                    IDSucursal = facturaDTO_V1.IDSucursal,
                    SerieNumero = facturaDTO_V1.SerieNumero,
                    FacturaLineas = new List<MyFacturaLineaDTO_V1>()
                };

                // Requires FacturaLineas to be set, since the loop reads it directly; lines are
                // converted in array order.
                foreach (var item in facturaDTO_V1.FacturaLineas) { myFacturaDTO_V1.FacturaLineas.Add(GetMyFacturaDTOFromFacturaLineaDTO_V1(item)); }
            }
            return myFacturaDTO_V1;
        }

        public static MyFacturaLineaDTO_V1 GetMyFacturaDTOFromFacturaLineaDTO_V1(FacturaLineaDTO_V1 facturaLineaDTO_V1)
        {
            MyFacturaLineaDTO_V1 myFacturaLineaDTO_V1 = null;
            if (facturaLineaDTO_V1 != null)
            {
                myFacturaLineaDTO_V1 = new MyFacturaLineaDTO_V1()
                {
                    IDFacturaLineaDTO = facturaLineaDTO_V1.IDFacturaLineaDTO,
                };

                // A blank SKU ID leaves IDSKUEmpresa at its default, and a non-numeric one makes
                // long.Parse throw FormatException.
                if (!string.IsNullOrWhiteSpace(facturaLineaDTO_V1.IDSKUEmpresa))
                    myFacturaLineaDTO_V1.IDSKUEmpresa = long.Parse(facturaLineaDTO_V1.IDSKUEmpresa);

                // The base line contract sends PrecioUnitario, Descuento and TotalLinea as double,
                // so they are cast to decimal; DescuentoPromoReglas is assigned without a cast.
                myFacturaLineaDTO_V1.PrecioUnitario = (decimal)facturaLineaDTO_V1.PrecioUnitario;
                myFacturaLineaDTO_V1.Descuento = (decimal)facturaLineaDTO_V1.Descuento;
                myFacturaLineaDTO_V1.DescuentoPromoReglas = facturaLineaDTO_V1.DescuentoPromoReglas;
                myFacturaLineaDTO_V1.Cantidad = facturaLineaDTO_V1.Cantidad;
                myFacturaLineaDTO_V1.TotalLinea = (decimal)facturaLineaDTO_V1.TotalLinea;

                // The V1 amounts already arrive as decimal and are copied as received, without
                // recomputing tax from the base fields.
                myFacturaLineaDTO_V1.PrecioUnitarioIVAINC = facturaLineaDTO_V1.PrecioUnitarioIVAINC;
                myFacturaLineaDTO_V1.TotalLineaConDtoFactura = facturaLineaDTO_V1.TotalLineaConDtoFactura;
                myFacturaLineaDTO_V1.TotalLineaConDtoFacturaSINIVA = facturaLineaDTO_V1.TotalLineaConDtoFacturaSINIVA;
                myFacturaLineaDTO_V1.PrecioUnitarioPagadoIVAInc = facturaLineaDTO_V1.PrecioUnitarioPagadoIVAInc;
            }
            return myFacturaLineaDTO_V1;
        }
    }
}
