/*
 * Tests how EfacturaDataSetGenerator.CreateDataSet turns an invoice, delivery note or receipt into
 * the electronic-document dataset. The dataset has a header row in FEFactura, detail rows, item
 * codes, subdiscounts and references. Doc fills the fields every document shares, and Crear passes
 * fixed issuer settings plus the summarize flag. A selection-data type without a generator is
 * expected to throw ErrorDeProgramacionException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using Xunit;
using ZaltaRio;

namespace MileLio.Tests
{
    public class ZaltaRioTests
    {
        /// <summary>
        /// The timestamp carries a time of day, so the header's FEFechaAlta check shows that only
        /// the date is kept.
        /// </summary>
        static readonly DateTime Fecha = new DateTime(2026, 3, 5, 14, 30, 0);

        /// <summary>
        /// The id set here shows up after the '#' of the header's unique id, for example R2B#345.
        /// </summary>
        static T Doc<T>(T d, long id) where T : IDocumentoSelectionData
        {
            d.ID = id; d.FechaDocumento = Fecha; d.TipoDocumentoModo = ModoTipoDocumento.CFE;
            d.NroRegImpositivoSucursal = "214000000015"; d.EmpresaNombre = "Zalta S.A."; d.SucursalNombre = "Centro";
            return d;
        }

        /// <summary>
        /// Only resumidas varies between tests. The registration number passed here is the same one
        /// Doc puts on the branch.
        /// </summary>
        static IxdeNix_DataSet Crear(IDocumentoSelectionData d, bool resumidas = false) =>
            EfacturaDataSetGenerator.CreateDataSet(7, "fe@zalta.example", 3, "", "", "", "214000000015", false, resumidas, false, d);

        [Fact]
        public void FacturaConDescuentoDaETicketConTotalesLineasYSubdescuento()
        {
            var f = Doc(new FacturaSelectionData { POSNumero = 2, MonedaCodigo = "UYU", ImpuestoEmpresaTasa = 22, TotalFinalIVAIncl = 274.60M, TotalImpuestos = 44.60M,
                AllMediosPago = new List<FacturaSelectionData.FacturaMedioPagoSelectionData>(),
                Lineas = new List<FacturaSelectionData.FacturaLineaSelectionData> {
                    new FacturaSelectionData.FacturaLineaSelectionData { TextoLinea = "Camisa", CodigoSKU = "SKU1", Cantidad = 2, PrecioUnitario = 100, Impuesto = 22, Descuento = 10, TotalLinea = 219.60M },
                    new FacturaSelectionData.FacturaLineaSelectionData { TextoLinea = "Media", CodigoSKU = "SKU2", Cantidad = 1, PrecioUnitario = 50, Impuesto = 10, TotalLinea = 55 } } }, 345);

            var ds = Crear(f);

            var cab = ds.FEFactura.Single();
            Assert.Equal((short)101, cab.FEIDDocTipoCFE);
            Assert.Equal("R2B#345", cab.FEFacturaIdUnico);
            Assert.Equal(Fecha.Date, cab.FEFechaAlta);
            // The 22% line feeds the basic-rate totals and the 10% line feeds the minimum-rate
            // totals.
            Assert.Equal(new[] { 39.60M, 5M, 180M, 50M, 274.60M }, new[] { cab.FETOTMntIVATasaBasica, cab.FETOTMntIVATasaMin, cab.FETOTMntNetoIVATasaBasica, cab.FETOTMntNetoIvaTasaMin, cab.FETOTMntTotal });
            Assert.Equal((short)2, cab.FETOTCantLinDet);
            Assert.Contains("<POS>2</POS>", cab.FEAdenda);
            // The indicator follows each line's tax rate: 3 for the 22% line, 2 for the 10% line.
            Assert.Equal(new short[] { 3, 2 }, ds.FEDetalle.Select(x => x.DETIndFact));
            var l1 = ds.FEDetalle.First();
            // Unit price including tax is 100 × 1.22 = 122. The discount amount is 10% of 2 × 122
            // = 24.40.
            Assert.Equal(new[] { 122M, 219.60M, 10M, 24.40M }, new[] { l1.DETPrecioUnitario, l1.DETMontoItem, l1.DETDescuentoPct, l1.DETDescuentoMonto });
            Assert.Equal(new[] { "SKU1", "SKU2" }, ds.FEDetalleDETCodItems.Select(x => x.DETCod));
            var sub = ds.FEDetalleDetSubDescuentos.Single();
            Assert.Equal(((short)1, 10M), (sub.DETNroLinDet, sub.DETDescVal));
            Assert.Empty(ds.FEReferencia);
        }

        [Fact]
        public void FacturaAUnClienteConDocumentoExtranjeroDaElPaisDeSuDireccion()
        {
            // The customer's country is taken from the address's Pais, and the test expects
            // Argentina to become code AR.
            var f = Doc(new FacturaSelectionData { POSNumero = 2, MonedaCodigo = "UYU", ImpuestoEmpresaTasa = 22, TotalFinalIVAIncl = 122M, TotalImpuestos = 22M,
                ClienteTipoDocIdentidad = "DNI", ClienteNroDocumento = "30111222", Direccion = "Av. Corrientes 1234",
                ClienteFullDireccion = new DireccionSelectionData { Calle = "Av. Corrientes", Numero = "1234", Ciudad = "Buenos Aires", Pais = "Argentina" },
                AllMediosPago = new List<FacturaSelectionData.FacturaMedioPagoSelectionData>(),
                Lineas = new List<FacturaSelectionData.FacturaLineaSelectionData> {
                    new FacturaSelectionData.FacturaLineaSelectionData { TextoLinea = "Camisa", CodigoSKU = "SKU1", Cantidad = 1, PrecioUnitario = 100, Impuesto = 22, TotalLinea = 122M } } }, 346);

            var cab = Crear(f).FEFactura.Single();
            Assert.Equal(((short)4, "AR", "Argentina"), (cab.FERECTipoDocRecep, cab.FERECCodPaisRecep, cab.FERECPaisRecep));
        }

        [Fact]
        public void RemitoASucursalDaERemitoDeTrasladoConLineasResumidas()
        {
            var r = Doc(new RemitoSelectionData { SucursalDestino = "Punta Carretas", DireccionCalle = "Rincón", DireccionNumero = "487", DireccionCiudad = "Montevideo", DireccionPais = "Uruguay",
                Lineas = new List<RemitoSelectionData.RemitoLineaSelectionData> {
                    new RemitoSelectionData.RemitoLineaSelectionData { CodigoProducto = "CAM", CodigoSKU = "CAM-M", Cantidad = 2, PrecioUnitario = 100 },
                    new RemitoSelectionData.RemitoLineaSelectionData { CodigoProducto = "MED", CodigoSKU = "MED-U", Cantidad = 5, PrecioUnitario = 50 },
                    new RemitoSelectionData.RemitoLineaSelectionData { CodigoProducto = "CAM", CodigoSKU = "CAM-L", Cantidad = 1, PrecioUnitario = 100 } } }, 500);

            // With resumidas set, lines are grouped by product code: CAM gives 2 + 1 = 3 and MED
            // gives 5. Each group keeps the SKU code of its first line.
            var ds = Crear(r, resumidas: true);

            var cab = ds.FEFactura.Single();
            Assert.Equal((short)181, cab.FEIDDocTipoCFE);
            Assert.Equal((short)2, cab.FEIDDocTipoTraslado);
            // The receiver is the company's own registration number from Doc, with country UY.
            Assert.Equal(((short)2, "214000000015", "UY"), (cab.FERECTipoDocRecep, cab.FERECDocRecep, cab.FERECCodPaisRecep));
            Assert.Equal(new[] { ("CAM", 3M), ("MED", 5M) }, ds.FEDetalle.Select(x => (x.DETNomItem, x.DETCantidad)));
            Assert.Equal((short)2, cab.FETOTCantLinDet);
            Assert.Equal(new[] { "CAM-M", "MED-U" }, ds.FEDetalleDETCodItems.Select(x => x.DETCod));
            Assert.Empty(ds.FEReferencia);
        }

        [Fact]
        public void ReciboDeClienteConRUTDaUnaLineaDePagoYReferenciaLosDocumentosPagos()
        {
            // The receipt of 150 pays a document of 200 and one of -50.
            var r = Doc(new ReciboSelectionData { ClienteRUT = "211234560018", ClienteEmpresa = "Cliente S.A.", MonedaCodigo = "USD", MontoTotal = 150 }, 900);
            r.DocumentosPagos.Add(new ReciboSelectionData.ReciboDocumentoPagoSelectionData { MontoTotal = 200, SerieInterna = "AB", NumeroInterno = 41, FechaDocumento = Fecha });
            r.DocumentosPagos.Add(new ReciboSelectionData.ReciboDocumentoPagoSelectionData { MontoTotal = -50, SerieInterna = "A", NumeroInterno = 7, FechaDocumento = Fecha });

            var ds = Crear(r);

            var cab = ds.FEFactura.Single();
            Assert.Equal((short)111, cab.FEIDDocTipoCFE);
            // The paid amount goes to the non-billed amount and the amount to pay, while the
            // billed total stays 0.
            Assert.Equal((40M, 150M, 150M, 0M, (short)1), (cab.FETOTTpoCambio, cab.FETOTMontoNF, cab.FETOTMntPagar, cab.FETOTMntTotal, cab.FEIDDOCIndCobPropia));
            var det = ds.FEDetalle.Single();
            Assert.Equal(("PAGO", (short)6, 150M), (det.DETNomItem, det.DETIndFact, det.DETMontoItem));
            // The positive amount is referenced as 111 and the negative one as 112. Series AB is
            // expected to be cut to its first character, A.
            Assert.Equal(new[] { ((short)111, "A", 41), ((short)112, "A", 7) }, ds.FEReferencia.Select(x => (x.REFTpoDocRef, x.REFSerie, x.REFNroCFERef)));
        }

        /// <summary>
        /// This type overrides only the abstract members, and no generator exists for it.
        /// </summary>
        class OtroDocumento : DocumentoSelectionData<Pedido>
        {
            public override int CantLineas => 0;
            public override string ClienteDireccion => "";
        }

        [Fact]
        public void DocumentoSinGeneradorEsRechazado()
        {
            Assert.Throws<ErrorDeProgramacionException>(() => Crear(new OtroDocumento()));
        }
    }
}
