/*
 * Entity tests that run without a database. Importar builds a comma-separated import format from a
 * small file's header line, then turns the remaining lines into selection rows through the
 * format's import data. The import facts check row counts, parsed fields and errors that name the
 * failing line. The other facts check validation and unique keys, self-tracking state across an
 * entity graph, and DataContract serialization. The last few cover management-unit filters,
 * payment plans and promotion cloning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;
using MileLio.Entities;
using Xunit;

namespace MileLio.Tests
{
    public class EntitiesTests
    {
        // Un archivo chico de cada formato: cabecera (el orden de campos del formato) y sus líneas,
        // separadas por coma como las parte CommonFacade.ParseDataFile.
        static List<EntitySelectionData> Importar(DataImportType tipo, string archivo)
        {
            var lineas = archivo.Split('\n');
            // Fields takes the header, so each case's field order comes from its own first line,
            // and FieldSeparator is the comma those lines use.
            var formato = new DataImportFormat { Type = tipo, Fields = lineas[0], FieldSeparator = "," };
            var categorias = new List<CategoriaProducto>();
            // The caller's culture is saved and the thread moved to the invariant culture, so
            // values such as 1.5 or 1500.25 are parsed under a fixed culture whatever machine runs
            // the tests.
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            // Field names come from splitting the header, and each data line is split on commas.
            // The same category list goes to both calls. The finally restores the saved culture
            // even when GetData throws, as the malformed-line test makes it do.
            try { return formato.GetImportData(categorias).GetData(formato.Fields.Split(',').ToList(), lineas.Skip(1).Select(l => l.Split(',')).ToList(), categorias); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
        }

        /// <summary>
        /// Each case gives a format, a tiny file and the number of rows expected. Most formats give
        /// one row per data line, but RemitoCompleto groups its lines by NumeroDocumento, so A-1,
        /// A-1 and A-2 yield 2 rows.
        /// </summary>
        [Theory]
        [InlineData(DataImportType.Inventario, "Sector,CodigoBarras,CantidadContada\nA1,7790001,3\nA2,7790002,1.5", 2)]
        [InlineData(DataImportType.RemitoLineas, "CodigoBarras,Cantidad\n7790001,2", 1)]
        [InlineData(DataImportType.OrdenPedido, "CodigoBarras,Cantidad\n7790001,5\n7790002,1", 2)]
        [InlineData(DataImportType.FacturaLineas, "CodigoBarras,Cantidad,Descripcion,Precio\n7790001,1,Remera,100.50", 1)]
        [InlineData(DataImportType.ImportChequesTxt, "FechaEmision,Serie,Numero,Importe,MonedaCod,BancoNombre\n01/02/2024,A,123,1500.00,UYU,Banco Uno", 1)]
        [InlineData(DataImportType.ValesClientes, "DocIdentidad,SucursalCodigo,Monto,FechaVencimiento,Comentarios\n12345678,S01,500,31/12/2025,Regalo", 1)]
        [InlineData(DataImportType.Empleados, "NroEmpleado,Nombre,Apellido,CodigoTipoDocumento,NroDocumento\n7,Ana,Pérez,1,12345678", 1)]
        [InlineData(DataImportType.LimitesCreditoEmpleados, "NroEmpleado,LimiteMesMonto,LimiteMesUnidades\n7,1000,10", 1)]
        [InlineData(DataImportType.PlanDiario, "CodigoSucursal,Fecha,VentaIVAIncl,Ganancia\nS01,15/03/2024,25000,8000", 1)]
        [InlineData(DataImportType.PropiedadesProductos, "CodigoProducto,NombrePropiedad,ValorPropiedad\nP1,Color,Rojo", 1)]
        [InlineData(DataImportType.FormatoCSVPreciosSKU, "CodigoInternoSKU,Costo,PrecioLista1\nSKU1,50,100", 1)]
        [InlineData(DataImportType.ListaPrecios, "ProductoCodigo,Costo,PrecioLista1\nP1,50,100", 1)]
        [InlineData(DataImportType.ProductosCategoriasWeb, "ID_PRODUCTO,WEB,STOCK_SEGURIDAD,NOMBRE_PRODUCTO,HABILITADO\n10,web1,2,Remera,true", 1)]
        [InlineData(DataImportType.RemitoCompleto, "NumeroDocumento,SucursalOrigen,DepositoOrigen,SucursalDestino,FechaDocumento,CodigoBarras,Cantidad\n" +
            "A-1,S01,D1,S02,01/02/2024,7790001,2\nA-1,S01,D1,S02,01/02/2024,7790002,3\nA-2,S01,D1,S03,02/02/2024,7790001,1", 2)]
        public void DataImport_CadaFormatoDaUnaFilaPorRegistro(DataImportType tipo, string archivo, int filas)
        {
            Assert.Equal(filas, Importar(tipo, archivo).Count);
        }

        [Fact]
        public void DataImport_LeeLosCamposDeCadaLinea()
        {
            // Dates are read day first, so 01/02/2024 is 1 February and 15/03/2024 is 15 March.
            // The amount 1500.25 keeps its decimals.
            var cheque = (ChequeEmitidoSelectionData)Importar(DataImportType.ImportChequesTxt,
                "FechaEmision,FechaPagoDiferido,Serie,Numero,Importe,MonedaCod,BancoNombre\n01/02/2024,15/03/2024,A,123,1500.25,UYU,Banco Uno").Single();
            Assert.Equal(new DateTime(2024, 2, 1), cheque.FechaEmision);
            Assert.Equal(new DateTime(2024, 3, 15), cheque.FechaPagoDiferido);
            Assert.Equal(123, cheque.Numero);
            Assert.Equal(1500.25m, cheque.Importe);
            // Two lines of document A-1 merge into one remito with series A, and its lines hold
            // both quantities, 2 + 3 = 5.
            var remito = (RemitoSelectionData)Importar(DataImportType.RemitoCompleto, "NumeroDocumento,SucursalOrigen,DepositoOrigen,SucursalDestino,FechaDocumento,CodigoBarras,Cantidad\n" +
                "A-1,S01,D1,S02,01/02/2024,7790001,2\nA-1,S01,D1,S02,01/02/2024,7790002,3").Single();
            Assert.Equal("A", remito.SerieInterna);
            Assert.Equal(5, remito.Lineas.Sum(x => x.Cantidad));
        }

        [Fact]
        public void DataImport_OrdenCompletaLeeLasLineas()
        {
            // Both lines share Referencia 7 and become one order. Each line keeps its own
            // CodigoInterno and Talle on its SKU, in file order, and the quantities add up to 2 +
            // 3 = 5.
            var orden = (OrdenSelectionData)Importar(DataImportType.OrdenCompleta, "Referencia,Sucursal,FechaCreacion,NroOrdenProveedor,CantidadTotalEnviada,CodigoInterno,Talle,Cantidad\n" +
                "7,S01,01/02/2024,N1,5,7790001,38,2\n7,S01,01/02/2024,N1,5,7790002,40,3").Single();
            Assert.Equal(new[] { "7790001", "7790002" }, orden.Lineas.Select(x => x.SKUEmpresa.CodigoInterno).ToArray());
            Assert.Equal(new[] { "38", "40" }, orden.Lineas.Select(x => x.SKUEmpresa.TalleCodeAux).ToArray());
            Assert.Equal(5, orden.Lineas.Sum(x => x.Cantidad));
        }

        [Fact]
        public void DataImport_LineaMalFormadaSeRechazaConSuNumero()
        {
            var ex = Assert.Throws<BusinessException>(() => Importar(DataImportType.Inventario, "Sector,CodigoBarras,CantidadContada\nA1,7790001,3\nA1,7790002,tres"));
            Assert.StartsWith("Error en línea 2", ex.Message);
            ex = Assert.Throws<BusinessException>(() => Importar(DataImportType.ImportChequesTxt, "FechaEmision,Serie,Numero,Importe,MonedaCod,BancoNombre\n01/02/2024,A,,1500,UYU,Banco Uno"));
            Assert.StartsWith("Error en línea 1", ex.Message);
        }

        [Fact]
        public void Entidad_ValidateYClavesUnicas()
        {
            // Codigo arrives with spaces around it, and Validate leaves it trimmed to C1.
            var calidad = new Calidad { Codigo = " C1 ", Nombre = "Primera", Orden = 1, Descuento = 10 };
            calidad.Validate();
            Assert.Equal("C1", calidad.Codigo);
            // Three unique-key groups are reported; the first two hold one property each, Codigo
            // and then Nombre.
            var claves = calidad.GetUniqueKeyProperties();
            Assert.Equal(3, claves.Count);
            Assert.Equal(new[] { "Codigo", "Nombre" }, claves.Take(2).SelectMany(u => u.Unique).ToArray());
            // Validate throws for a blank Nombre, for a Descuento of 100.5 and for an Orden of 0,
            // each with the other fields valid.
            Assert.Throws<InvalidPropertyValueException>(() => new Calidad { Codigo = "C", Nombre = " ", Orden = 1 }.Validate());
            Assert.Throws<InvalidPropertyValueException>(() => new Calidad { Codigo = "C", Nombre = "N", Orden = 1, Descuento = 100.5 }.Validate());
            Assert.Throws<InvalidPropertyValueException>(() => new Calidad { Codigo = "C", Nombre = "N", Orden = 0 }.Validate());
        }

        [Fact]
        public void SelfTracking_EstadosEnUnGrafo()
        {
            // A new entity starts as Added; AcceptChanges makes it Unchanged, which is the
            // baseline for the edits that follow.
            var calidad = new Calidad { Codigo = "C1", Nombre = "Primera", Orden = 1 };
            Assert.Equal(ObjectState.Added, calidad.ChangeTracker.State);
            calidad.AcceptChanges();
            Assert.Equal(ObjectState.Unchanged, calidad.ChangeTracker.State);

            // After two edits the entity is Modified, and OriginalValues keeps Primera, the value
            // from before the first edit, not Segunda.
            calidad.Nombre = "Segunda";
            calidad.Nombre = "Tercera";
            Assert.Equal(ObjectState.Modified, calidad.ChangeTracker.State);
            Assert.Equal("Primera", calidad.ChangeTracker.OriginalValues["Nombre"]);

            // Adding the SKU sets its Calidad back-reference and turns on its tracking as Added.
            // It is also recorded under SKUsEmpresa in the parent's added-objects map.
            var sku = new SKUEmpresa { IDSKU = 1, IDEmpresa = 1 };
            calidad.SKUsEmpresa.Add(sku);
            Assert.Same(calidad, sku.Calidad);
            Assert.True(sku.ChangeTracker.ChangeTrackingEnabled);
            Assert.Equal(ObjectState.Added, sku.ChangeTracker.State);
            Assert.Contains(sku, calidad.ChangeTracker.ObjectsAddedToCollectionProperties["SKUsEmpresa"]);

            // Removing an object added in the same unaccepted session drops its entry from the
            // added map instead of recording a removal. It also clears the child's back-reference.
            calidad.SKUsEmpresa.Remove(sku);
            Assert.False(calidad.ChangeTracker.ObjectsAddedToCollectionProperties.ContainsKey("SKUsEmpresa"));
            Assert.Null(sku.Calidad);

            // This SKU joins through its Calidad property, and both sides accept changes, so it
            // counts as an existing child before the delete.
            var existente = new SKUEmpresa { IDSKU = 2, IDEmpresa = 1, Calidad = calidad };
            existente.AcceptChanges();
            calidad.AcceptChanges();
            // MarkAsDeleted sets the parent to Deleted, empties its collection, nulls the child's
            // Calidad and lists the child among the removed objects.
            calidad.MarkAsDeleted();
            Assert.Equal(ObjectState.Deleted, calidad.ChangeTracker.State);
            Assert.Empty(calidad.SKUsEmpresa);
            Assert.Null(existente.Calidad);
            Assert.Contains(existente, calidad.ChangeTracker.ObjectsRemovedFromCollectionProperties["SKUsEmpresa"]);

            // Accepting after the delete returns the parent to Unchanged and clears both the
            // removed-objects map and the original values.
            calidad.AcceptChanges();
            Assert.Equal(ObjectState.Unchanged, calidad.ChangeTracker.State);
            Assert.Empty(calidad.ChangeTracker.ObjectsRemovedFromCollectionProperties);
            Assert.Empty(calidad.ChangeTracker.OriginalValues);
        }

        [Fact]
        public void Entidad_SeSerializaConDataContract()
        {
            // Los alias de solo lectura (ID, IDPropertyName, HasOnePropertyID) no viajan; la clave sí.
            foreach (var entidad in new MileLio.Commons.Interfaces.ISTEntity[] { new CuponPromo { IDCuponPromo = 5 }, new ReciboMedioPago { IDReciboMedioPago = 5 } })
            {
                // Each entity round-trips through a serializer of its runtime type. The stream is
                // rewound to 0 before reading, and the ID read through ISTEntity must come back as
                // the key 5.
                var serializer = new System.Runtime.Serialization.DataContractSerializer(entidad.GetType());
                var stream = new System.IO.MemoryStream();
                serializer.WriteObject(stream, entidad);
                stream.Position = 0;
                Assert.Equal(5, ((MileLio.Commons.Interfaces.ISTEntity)serializer.ReadObject(stream)).ID);
            }
        }

        [Fact]
        public void Pagos_SinMonedaOSinValeNoValidan()
        {
            var efectivo = new TipoMedioPago { TipoMPago = TipoMPago.Efectivo };
            var vale = new TipoMedioPago { TipoMPago = TipoMPago.Vale };
            // The cash payment lacks IDMoneda, and the voucher payment has a currency but no
            // voucher; both must fail Validate.
            Assert.Throws<InvalidPropertyValueException>(() => new FacturaMedioPago { IDFactura = 1, TipoMedioPago = efectivo, ValorCotizacion = 1, Monto = 100 }.Validate());
            Assert.Throws<InvalidPropertyValueException>(() => new FacturaMedioPago { IDFactura = 1, TipoMedioPago = vale, IDMoneda = 1, ValorCotizacion = 1, Monto = 100 }.Validate());
            // The term payment has an invoice, a term and an amount but no currency; Validate is
            // called through the ISTEntity interface.
            Assert.Throws<InvalidPropertyValueException>(() => ((MileLio.Commons.Interfaces.ISTEntity)new FacturaTerminoPago { IDFactura = 1, IDTerminoPago = 1, Monto = 100 }).Validate());
        }

        [Fact]
        public void Validate_DocumentoSinDestinoNiClienteSeRechaza()
        {
            // Las claves nulas de destino y cliente (o proveedor) cuentan como faltantes, igual que un 0.
            Assert.Throws<InvalidPropertyValueException>(() => new Pedido { IDEmpresa = 1, IDSucursal = 1, SerieInterna = "A", FechaDocumento = DateTime.Today,
                IDTipoDocumento = 1, IDSucursalOrigen = 1, IDDireccion = 1 }.Validate());
            // A remito with an origin warehouse but no destination is rejected, like the order
            // above. So is a receipt with currency, opening count and total but no customer or
            // supplier.
            Assert.Throws<InvalidPropertyValueException>(() => new Remito { IDEmpresa = 1, IDSucursal = 1, SerieInterna = "A", FechaDocumento = DateTime.Today,
                IDTipoDocumento = 1, IDDepositoOrigen = 1 }.Validate());
            Assert.Throws<InvalidPropertyValueException>(() => new Recibo { IDEmpresa = 1, IDSucursal = 1, SerieInterna = "A", FechaDocumento = DateTime.Today,
                IDTipoDocumento = 1, IDMoneda = 1, IDArqueoApertura = 1, MontoTotal = 100 }.Validate());
        }

        [Fact]
        public void ReciboMedioPago_SinTipoOSinPlanDeTarjetaSeRechaza()
        {
            // A receipt payment without TipoMedioPago fails, and so does a credit-card payment
            // that has no card plan.
            Assert.Throws<InvalidPropertyValueException>(() => new ReciboMedioPago { IDRecibo = 1, IDMoneda = 1, ValorCotizacion = 1 }.Validate());
            Assert.Throws<InvalidPropertyValueException>(() => new ReciboMedioPago { IDRecibo = 1, IDMoneda = 1, ValorCotizacion = 1,
                TipoMedioPago = new TipoMedioPago { TipoMPago = TipoMPago.TarjetaCredito } }.Validate());
        }

        [Fact]
        public void UnidadGestion_FiltroSKUMuestraLaHabilitadaYSusPadres()
        {
            // Habilitadas: medio y hoja; raiz e hijo se muestran deshabilitadas para llegar a ellas.
            var ugs = Enumerable.Range(1, 4).Select(i => new UnidadGestion { IDUnidadGestion = i }).ToList();
            // Each unit gets the next one as its only sub-unit, building the chain 1 > 2 > 3 > 4
            // with ugs[0] as the root.
            for (int i = 1; i < 4; i++) ugs[i - 1].SubUnidadesGestion.Add(ugs[i]);
            // Units 2 and 4 form the enabled set, and both passes start from the root. All four
            // end up visible, 1 and 3 as ancestors on the way, while only 2 and 4 are enabled.
            ugs[0].SetVisibilityForSKUFilter(new List<UnidadGestion> { ugs[1], ugs[3] });
            ugs[0].SetEnabledForSKUFilter();
            Assert.True(ugs.All(x => x.VisibleForSKUFilter));
            Assert.Equal(new[] { false, true, false, true }, ugs.Select(x => x.EnabledForSKUFilter).ToArray());
        }

        [Fact]
        public void PlanPagos_SinImporteHastaAceptaDesdeElMinimo()
        {
            // Only ImporteDesde is set, so 5000 is accepted with no upper bound, while 99 falls
            // below the minimum of 100.
            var plan = new PlanPagos { ImporteDesde = 100 };
            Assert.True(plan.IsEnableForPay(5000));
            Assert.False(plan.IsEnableForPay(99));
        }

        [Fact]
        public void PromocionAplicada_CloneCopiaElPorcentajeQuePagaElTercero()
        {
            // The 30 set on the source must read back as 30 on the clone.
            Assert.Equal(30d, new PromocionAplicada { PtajePagaTercero = 30 }.Clone().PtajePagaTercero);
        }
    }
}
