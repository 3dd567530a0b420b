using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Server.BL;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// The catalogue procedures (001_MileLio/Database/45_procedures_catalogo.sql) through the back-office facade, on
    /// the sample shop (SampleShop) served by the SQL Server stand-in: price list 1 "Precios de venta" in force at the
    /// branch (SKUs 1 and 2 at 500 and 1200), tax IVA 22 %, management unit GEN.
    /// </summary>
    [Collection("Database")]
    public class DbCatalogoTests : IDisposable
    {
        readonly string anterior = CommonFacade.ConnectionString;
        readonly ServerFacade server;
        // Codes of this run, so that the tests don't meet rows of other runs or of each other.
        readonly string id = (DateTime.Now.Ticks / 10000 % 100000000).ToString();

        public DbCatalogoTests()
        {
            EF4Resources.ResourceBridge.Register();
            server = new ServerFacade(SampleShop.Usuario, SampleShop.Empresa, SampleShop.Sucursal, "name=MileLioEntities");
        }

        public void Dispose()
        {
            CommonFacade.ConnectionString = anterior;
        }

        List<ImportProductoSelectionData> LeerArchivo(DataImportType tipo, params string[] lineas)
        {
            var archivo = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(archivo, lineas);
                var formato = new DataImportFormat { Type = tipo, Fields = lineas[0], FieldSeparator = "," };
                return server.ParseDataFile(archivo, formato, true).Cast<ImportProductoSelectionData>().ToList();
            }
            finally { File.Delete(archivo); }
        }

        // Sizes T<id> and U<id>: the import names a SKU's size by its code.
        void NuevosTalles()
        {
            server.SaveTalle(new Talle { Codigo = "T" + id, Valor1 = "S", Orden = 1 });
            server.SaveTalle(new Talle { Codigo = "U" + id, Valor1 = "M", Orden = 2 });
        }

        const string CamposProducto = "ProductoCodigo,NombrePorducto,CodigoUnidadGestion,CodigoTalle,CodigoInternoSKU,PrecioLista1,Costo";

        // Stages the lines and runs LOAD_PRODUCTOS as the back office does (next process id, list 1 as price list 1,
        // prices with VAT); returns the log types of the process.
        List<string> Importar(List<ImportProductoSelectionData> lineas, bool aplicar = true, bool bloquearSKUsInexistentes = false,
            bool ignorarActualizacionPrecio = false, bool ignorarProductosExistentes = false, bool crearValoresCategoria = false)
        {
            long proceso = server.GetImportProductosLastProcessID() + 1;
            server.ImportProductos_CopyToEntryTable(lineas, proceso);
            server.ImporProductosExcecute(proceso, SampleShop.Empresa, true, bloquearSKUsInexistentes, aplicar, null, ignorarActualizacionPrecio,
                ignorarProductosExistentes, crearValoresCategoria, false, SampleShop.ListaPrecio, null, null, null, null, null);
            return server.GetImportProductosLog(proceso).Rows.Cast<DataRow>().Select(x => (string)x["Log_Type"]).ToList();
        }

        // A product A<id> of management unit ug with SKUs A<id>-1 and A<id>-2 (sizes T and U; 1220 and 2440 with VAT in
        // list 1), and the given "Field=value" columns.
        List<ImportProductoSelectionData> ArchivoProducto(string ug = "GEN", params string[] columnasExtra)
        {
            string extra = string.Concat(columnasExtra.Select(x => "," + x.Split('=')[0]));
            string valores = string.Concat(columnasExtra.Select(x => "," + x.Split('=')[1]));
            return LeerArchivo(DataImportType.FormatoCSVProducto, CamposProducto + extra,
                $"A{id},Buzo,{ug},T{id},A{id}-1,1220,300" + valores, $"A{id},Buzo,{ug},U{id},A{id}-2,2440,300" + valores);
        }

        SKUEmpresa SKU(string codigo) => server.GetSKUEmpresaByCodigoBarras(codigo, null, null, true);

        // The price a sale at branch 1 takes from the list (by default the sample list 1, in pesos).
        decimal Precio(long idSKUEmpresa, string lista = "Precios de venta")
        {
            var listaPrecio = server.GetListaPrecioByNombre(lista, null);
            return server.GetPrecioSKUEmpresaRetail(idSKUEmpresa, null, listaPrecio.Moneda, listaPrecio, server.Sucursal);
        }

        [Fact]
        public void ImportProductos_CreaElProductoConSuPrecioYRechazaLaFilaMala()
        {
            NuevosTalles();
            var lineas = LeerArchivo(DataImportType.FormatoCSVProducto, CamposProducto,
                $"A{id},Buzo,GEN,T{id},A{id}-1,1220,300",
                $"B{id},Gorro,NOEXISTE,T{id},B{id}-1,100,10");
            long proceso = server.GetImportProductosLastProcessID() + 1;

            server.ImportProductos_CopyToEntryTable(lineas, proceso);
            server.ImporProductosExcecute(proceso, SampleShop.Empresa, true, false, true, null, false, false, false, false, SampleShop.ListaPrecio,
                null, null, null, null, null);

            var log = server.GetImportProductosLog(proceso).Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "OK", "ERROR", "FIN" }, log.Select(x => (string)x["Log_Type"]));
            Assert.Contains("NOEXISTE", (string)log[1]["Log_Message"]);
            var sku = SKU($"A{id}-1");
            Assert.Equal("Buzo", sku.ProductoEmpresa.Producto.Nombre);
            Assert.Equal(1000m, Precio(sku.ID));
            Assert.Null(SKU($"B{id}-1"));
        }

        [Fact]
        public void ImportProductos_RespetaLasOpcionesDeLaCarga()
        {
            NuevosTalles();
            var categoria = new CategoriaProducto { Codigo = "M" + id, Nombre = "Marca" + id, CantidadDigitos = 0 };
            server.SaveCategoria(categoria);

            // Without APLICAR_ACTUALIZACION the rows are only checked.
            Assert.Equal(new[] { "SIMULACION", "SIMULACION", "FIN" }, Importar(ArchivoProducto(), aplicar: false));
            Assert.Null(SKU($"A{id}-1"));

            // A category value the file names and the category lacks is created (CREAR_VALORES_CATEGORIAS).
            Assert.Equal(new[] { "OK", "OK", "FIN" }, Importar(ArchivoProducto("GEN", $"Codigo_Marca{id}=NUEVA"), crearValoresCategoria: true));
            var producto = server.GetProductoForEdit(SKU($"A{id}-1").ProductoEmpresa.Producto.GetEntityID());
            Assert.Equal("NUEVA", Assert.Single(producto.ValoresCategoria).Codigo);

            // A file that lists only SKU 1: its price is kept (IGNORAR_ACTUALIZACIONES_PRECIO), SKU 2 is blocked
            // (BLOQUEAR_SKUS_INEXISTENTES); then the whole product is skipped (IGNORAR_PRODUCTOS_EXISTENTES).
            var soloUno = LeerArchivo(DataImportType.FormatoCSVProducto, CamposProducto, $"A{id},Buzo,GEN,T{id},A{id}-1,5000,300");
            Assert.Equal(new[] { "OK", "FIN" }, Importar(soloUno, bloquearSKUsInexistentes: true, ignorarActualizacionPrecio: true));
            Assert.Equal(1000m, Precio(SKU($"A{id}-1").ID));
            Assert.Equal(EstadoSKU.BLOQUEADO_VENTA, SKU($"A{id}-2").EstadoSKU);
            Assert.Equal(new[] { "IGNORADO", "FIN" }, Importar(soloUno, ignorarProductosExistentes: true));
        }

        [Fact]
        public void UpdatePrecios_PorProductoYPorSKU()
        {
            NuevosTalles();
            Importar(ArchivoProducto());

            long proceso = server.GetImportProductosLastProcessID() + 1;
            server.UpdatePrecios_CopyToEntryTable(LeerArchivo(DataImportType.ListaPrecios, "ProductoCodigo,CodigoCalidad,Costo,PrecioLista1",
                $"A{id},,350,610", $"X{id},,1,1"), proceso);
            server.UpdatePreciosExcecute(proceso, SampleShop.Empresa, true, true, false, true, false, SampleShop.ListaPrecio, null, null, null, null, null);
            Assert.Equal(new[] { "OK", "ERROR", "FIN" },
                server.GetImportProductosLog(proceso).Rows.Cast<DataRow>().Select(x => (string)x["Log_Type"]));
            Assert.Equal(500m, Precio(SKU($"A{id}-1").ID));
            Assert.Equal(500m, Precio(SKU($"A{id}-2").ID));

            proceso = server.GetImportProductosLastProcessID() + 1;
            server.UpdatePreciosPorSKU_CopyToEntryTable(LeerArchivo(DataImportType.FormatoCSVPreciosSKU, "CodigoInternoSKU,PrecioLista1",
                $"A{id}-2,732"), proceso);
            server.UpdatePreciosExcecute(proceso, SampleShop.Empresa, true, true, false, false, false, SampleShop.ListaPrecio, null, null, null, null, null);
            Assert.Equal(500m, Precio(SKU($"A{id}-1").ID));
            Assert.Equal(600m, Precio(SKU($"A{id}-2").ID));
        }

        [Fact]
        public void AplanarListaPrecios_EscribeLosPreciosHeredados()
        {
            // A list in pesos (currency 1) 10 % over the sample list 1 (SKU 1 at 500, SKU 2 at 1200) with its own percentage
            // for SKU 1, and an empty fixed-price list that also inherits from list 1.
            var hija = new ListaPrecio { Nombre = "Hija " + id, IDEmpresa = SampleShop.Empresa, IDMoneda = 1, TipoPreciosLista = TipoPreciosLista.Porcentaje,
                ListaBase = new ListaPrecioBase { IDListaPrecio = SampleShop.ListaPrecio }, Activa = true };
            var precio = new MileLio.Common.BL.ParamObjects.PrecioSKUObject(new PrecioSKUSelectionData { IDSKUEmpresa = SampleShop.SKUEmpresa1 }, null);
            precio.Porcentaje = 10;
            server.SaveListaPrecios(hija, new List<MileLio.Common.BL.ParamObjects.PrecioSKUObject> { precio }, new List<long>());
            var plana = new ListaPrecio { Nombre = "Plana " + id, IDEmpresa = SampleShop.Empresa, IDMoneda = 1, TipoPreciosLista = TipoPreciosLista.Fijo,
                ListaBase = new ListaPrecioBase { IDListaPrecio = SampleShop.ListaPrecio }, Activa = true };
            server.SaveListaPrecios(plana, new List<MileLio.Common.BL.ParamObjects.PrecioSKUObject>(), new List<long>());

            server.AplanarListaPreciosExcecute(hija.ID, plana.ID, true);

            Assert.Equal(550m, Precio(SampleShop.SKUEmpresa1, plana.Nombre));
            Assert.Equal(1200m, Precio(SampleShop.SKUEmpresa2, plana.Nombre));
            // QUITAR_HERENCIA: the list takes its prices from no other list any more.
            Assert.Null(server.GetListaPreciosByID(plana.ID).ListaBase);
        }

        [Fact]
        public void UnificarValoresCategorias_PasaLosProductosAlValorQueQueda()
        {
            NuevosTalles();
            var categoria = new CategoriaProducto { Codigo = "C" + id, Nombre = "Color" + id, CantidadDigitos = 2 };
            categoria.Valores.Add(new ValorCategoria { Codigo = "1", Valor = "Rojo" });
            categoria.Valores.Add(new ValorCategoria { Codigo = "2", Valor = "Colorado" });
            server.SaveCategoria(categoria);
            long dejar = categoria.Valores.Single(x => x.Codigo == "01").ID, eliminar = categoria.Valores.Single(x => x.Codigo == "02").ID;
            // The file names the value by its code without the zero padding.
            Assert.Equal(new[] { "OK", "OK", "FIN" }, Importar(ArchivoProducto("GEN", $"Codigo_Color{id}=2")));

            server.UnificarValroresCategorias(dejar, eliminar);

            var producto = server.GetProductoForEdit(SKU($"A{id}-1").ProductoEmpresa.Producto.GetEntityID());
            Assert.Equal(dejar, Assert.Single(producto.ValoresCategoria).ID);
            Assert.Equal(dejar, Assert.Single(server.GetValoresCategoria(new List<long> { dejar, eliminar })).ID);
        }

        [Fact]
        public void AsociarImagenesProductos_PorElNombreDelArchivo()
        {
            NuevosTalles();
            Importar(ArchivoProducto());
            var imagenes = new[] { $"A{id}_2.jpg", $"a{id}.png", $"Z{id}.png" }
                .Select(nombre => new ImagenSelectionData { Nombre = nombre, CategoriaStr = "PRODUCTO", Formato = FormatoImagen.RASTER,
                    Img = new byte[] { 1, 2, 3 }, Thumbnail = new byte[] { 1, 2 } }).ToList();
            imagenes.ForEach(server.SaveImagen);

            server.AsociarImagenesProductos();

            var producto = server.GetProductoForFicha(SKU($"A{id}-1").ProductoEmpresa.Producto.GetEntityID());
            // The image without a number comes first and is the main one; the one of another code stays unlinked.
            Assert.Equal(imagenes[1].ID, producto.IDImagenPrincipal);
            Assert.Null(server.CheckDeleteImagen(new EntityID<Imagen>(imagenes[2].ID)));
            Assert.NotNull(server.CheckDeleteImagen(new EntityID<Imagen>(imagenes[0].ID)));
        }

        [Fact]
        public void SaveProducto_RefrescaLasTablasDeCategoriasYLaWeb()
        {
            NuevosTalles();
            var categoria = new CategoriaProducto { Codigo = "R" + id, Nombre = "Rubro" + id, CantidadDigitos = 0 };
            categoria.Valores.Add(new ValorCategoria { Codigo = "CAM", Valor = "Camperas" });
            server.SaveCategoria(categoria);
            // A management unit whose structure has the category: the category tables carry a column for it.
            var ug = new UnidadGestion { Codigo = "G" + id, Nombre = "Abrigos " + id, LargoMaxCodProd = 20, IDUnidadMedidaDefault = 1,
                IDTipoProductoDefault = 1 };
            ug.EstructurasUnidadesGestion.Add(new EstructuraUnidadGestion { IDCategoria = categoria.ID, OrdenDespliegue = 1, TodosValores = true });
            server.SaveUnidadGestion(ug);
            Importar(ArchivoProducto("G" + id, "CodigoImpuestoIVA=IVA"));
            server.SaveCategoriasWebAtributos("web" + id, "VAL_CAT_1", "Rubro", null, null, false);

            var producto = server.GetProductoForEdit(SKU($"A{id}-1").ProductoEmpresa.Producto.GetEntityID());
            producto.ValoresCategoria.Add(categoria.Valores.Single());
            server.SaveProducto(producto);

            var fila = server.ExecuteSelectSQL("select * from Producto_All_Categorias where ID_PRODUCTO = " + producto.ID).Rows.Cast<DataRow>().Single();
            Assert.Equal("Camperas", fila["NOM_CAT_" + categoria.ID]);
            var web = server.ExecuteSelectSQL("select NOMBRE_PRODUCTO from CATEGORIAS_WEB where Id_Producto = " + producto.ID + " and WEB = 'web" + id + "'");
            Assert.Equal("Buzo", Assert.Single(web.Rows.Cast<DataRow>())[0]);
        }
    }
}
