/*
 * Integration tests of the back-office facade on the sample shop database. Each fact logs in the
 * way Login does and builds the master data it needs, with codes suffixed by this run's id. It
 * then drives one group of facade jobs and checks the results through the facade or through raw
 * SQL from SampleShop. The constructor points the static CommonFacade.ConnectionString at the test
 * configuration, and Dispose puts back the value saved when the instance was built. Because that
 * static is shared, the facts run one after another in the Database collection. Some facts sell
 * through a BranchFacade to produce the documents the back office then reads or processes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Branch.BL;
using MileLio.Reports.ReportesLegales;
using MileLio.Entities;
using MileLio.Server.BL;
using MileLio.Server.BL.ParamObjects;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// The back office's jobs (ServerFacade, 009) on the sample shop served by the SQL Server stand-in, one test per
    /// job group, the facade created as the back-office program creates it: the company and branch read as the login
    /// screen reads them, then user and password.
    /// </summary>
    [Collection("Database")]
    public class ServerFacadeTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the connection
        /// string as the previous test or host left it, and Dispose can restore it.
        /// </summary>
        readonly string anterior = CommonFacade.ConnectionString;
        // Codes of this run, so that reruns on the same database don't meet earlier rows.
        readonly string id = (DateTime.Now.Ticks / 10000 % 100000000).ToString();

        /// <summary>
        /// Registers the resource bridge once, before the first instance of this class is built.
        /// </summary>
        static ServerFacadeTests() { EF4Resources.ResourceBridge.Register(); }

        // The back office reads its connection from its settings; here, the test configuration's.
        const string Conexion = "name=MileLioEntities";

        /// <summary>
        /// xUnit builds a new instance for every fact, so each fact sets the shared connection
        /// string here and Dispose undoes it afterwards.
        /// </summary>
        public ServerFacadeTests() { CommonFacade.ConnectionString = Conexion; }

        public void Dispose() { CommonFacade.ConnectionString = anterior; }

        /// <summary>
        /// Reads the commercial group as the login screen does and picks the sample company and
        /// branch by id; Single throws if either is missing. A wrong password or a missing
        /// permission surfaces as a BusinessException from the constructor call below.
        /// </summary>
        static ServerFacade Login(string user = SampleShop.User, string password = SampleShop.Password)
        {
            var grupo = ServerFacade.GetCompleteGrupoComercial(false);
            var empresa = grupo.Empresas.Single(x => x.IDEmpresa == SampleShop.Empresa);
            var sucursal = empresa.Sucursales.Single(x => x.IDSucursal == SampleShop.Sucursal);
            return new ServerFacade(user, password, empresa, sucursal, true, Conexion);
        }

        [Fact]
        public void Login_ManagerEntraConSuClaveYPermiso()
        {
            // The sample login maps to user 2, branch 1 and commercial group 1.
            var server = Login();
            Assert.Equal(SampleShop.Usuario, server.CallerUser.IDUsuario);
            Assert.Equal(SampleShop.Sucursal, server.Sucursal.IDSucursal);
            Assert.Equal(1, server.GrupoComercial.IDGrupoComercial);
        }

        [Fact]
        public void Login_ClaveErroneaEsRechazada()
        {
            // A wrong password is refused, and the message is matched exactly against the facade's
            // invalid-user resource.
            var ex = Assert.Throws<BusinessException>(() => Login(SampleShop.User, "otra"));
            Assert.Equal(MileLio.Commons.Properties.Messages.Facade_UsuarioInvalido, ex.Message);
        }

        [Fact]
        public void Seguridad_UsuarioNuevoEntraAlManagerCuandoTieneUnRolConLoginManagerEnLaSucursal()
        {
            var server = Login();
            // Flattens the functions of every root grouping so LOGIN_MANAGER can be found by name;
            // Single requires exactly one function with that name.
            var funciones = server.GetAllFuncionAgrupadorRoot().SelectMany(x => x.Funciones).ToList();
            var rol = new Rol { Nombre = "Gerente " + id };
            rol.Funciones.Add(funciones.Single(x => x.Nombre == FuncionesSeguridadCodes.LOGIN_MANAGER));
            server.SaveRol(rol);

            // The employee carries a new user named g plus the run id. NumeroEmpleado reuses the
            // id, which parses as a long because it holds only digits, the last eight of the
            // millisecond count.
            var empleado = new Empleado
            {
                Nombre = "Gerente", Apellido = id, IDEmpresa = SampleShop.Empresa, IDTipoDocIdentidad = 1, DocumentoIdentidad = "G" + id,
                NumeroEmpleado = long.Parse(id), EmpleadoHabilitado = true, FechaInicioTrabajo = DateTime.Today,
                TipoEmpleado = server.GetObjectByID<TipoEmpleado>(1),
                User = new Usuario { NombreUsuario = "g" + id, Password = "clave" },
            };
            server.SaveEmpleado(empleado, new EntityID<Sucursal>(SampleShop.Sucursal));
            // Before any permission is granted the new user cannot log in, and the refusal names
            // the branch.
            var sinPermiso = Assert.Throws<BusinessException>(() => Login("g" + id, "clave"));
            Assert.Contains(server.Sucursal.Nombre, sinPermiso.Message);

            // Grants the role for this branch only, through Entidad.SUCURSAL and the branch id.
            server.SavePermisosSeguridad(new List<long>(), new List<PermisoSeguridad>
            {
                new PermisoSeguridad { IDUsuario = empleado.User.IDUsuario, IDRol = rol.IDRol, Entidad = Entidad.SUCURSAL, IDEntidad = SampleShop.Sucursal }
            });
            // The same credentials now log in. The user holds LOGIN_MANAGER at the branch but not
            // MNG_CONFIG_SEGURIDAD, which the role lacks.
            var gerente = Login("g" + id, "clave");
            Assert.Equal(empleado.User.IDUsuario, gerente.CallerUser.IDUsuario);
            Assert.True(gerente.UsuarioTienePermiso(FuncionesSeguridadCodes.LOGIN_MANAGER, gerente.Sucursal, gerente.CallerUser.IDUsuario));
            Assert.False(gerente.UsuarioTienePermiso(FuncionesSeguridadCodes.MNG_CONFIG_SEGURIDAD, gerente.Sucursal, gerente.CallerUser.IDUsuario));
        }

        /// <summary>A branch of the sample company with its sales warehouse: one aisle of two locations, the first the default.</summary>
        static Sucursal NuevaSucursal(ServerFacade server, string codigo)
        {
            // Code, name and address number all derive from the caller's code, so each call needs
            // a code not used before on this database.
            var sucursal = new Sucursal
            {
                Codigo = "S" + codigo, Nombre = "Sucursal " + codigo, DescripcionAbreviada = "Suc " + codigo, IDEmpresa = SampleShop.Empresa, IDZona = 1,
                Direccion = new Direccion { Calle = "Rambla", Numero = codigo },
            };
            var deposito = new Deposito { Codigo = "D" + codigo, Nombre = "Depósito " + codigo, Sucursal = sucursal };
            // Builds aisle P1 on the warehouse; once the aisle is marked active, the tests read
            // back two active locations from it.
            ServerFacade.NewPasillo(deposito, "P1", 1, 1, 0, 2);
            deposito.Pasillos.Single().Activo = true;
            // The first generated location becomes the default, set before saving so the save
            // stores it.
            deposito.UbicacionDefault = deposito.Ubicaciones.First();
            sucursal.DepositoVentas = deposito;
            // Saving the branch also stores its sales warehouse, as the read-back of
            // IDDepositoVentas below shows.
            server.SaveSucursal(sucursal);
            return sucursal;
        }

        [Fact]
        public void DatosMaestros_SucursalConDepositoPOSTipoDocumentoYParametro()
        {
            var server = Login();
            var sucursal = NuevaSucursal(server, id);
            var deposito = sucursal.DepositoVentas;
            // The POS refers to the saved branch by its generated id and brings a new accumulating
            // till.
            var pos = new POS
            {
                Numero = 1, Descripcion = "POS " + id, IDSucursal = sucursal.IDSucursal, IDMonedaFacturacionDefault = 1,
                IDTipoDocumentoFacturacionDefault = SampleShop.TipoDocumentoFactura,
                CajaAcumula = new Caja { NombreCaja = "Caja " + id, IDSucursal = sucursal.IDSucursal },
            };
            server.SavePOS(pos);
            var tipo = new TipoDocumento
            {
                Tipo = TipoDoc.FACTURA, Codigo = "T" + id, Nombre = "Factura " + id, Prefijo = "T" + id, CantViasImprimir = 1, Ventas = true,
                IDTipoMovimientoStockSalida = 100, IDTipoMovimientoStockEntrada = 101,
            };
            server.SaveTipoDocumento(tipo);

            // The invoice-line text parameter is set at branch level, then read through a POS of
            // that branch, which must see the branch's value.
            var param = server.GetParametros(null, ParametrosCodes.TXT_LIN_FACTURA).Single();
            server.SaveParametroInstList(new List<ParametroInst> { new ParametroInst(Entidad.SUCURSAL, sucursal.IDSucursal, param) { ValorPrimitivo = "{0} " + id } },
                new List<ParametroInst>());

            var leida = server.GetObjectByID<Sucursal>(sucursal.IDSucursal);
            Assert.Equal(deposito.IDDeposito, leida.IDDepositoVentas);
            Assert.Equal(deposito.UbicacionDefault.IDDepositoUbicacion, server.GetObjectByID<Deposito>(deposito.IDDeposito).IDUbicacionDefault);
            // The aisle gives two active locations.
            Assert.Equal(2, server.GetAllDepositoUbicacionesActivas(deposito.IDDeposito, null).Count);
            Assert.Equal("{0} " + id, server.GetValorParametro(server.GetObjectByID<POS>(pos.IDPOS), ParametrosCodes.TXT_LIN_FACTURA).ValorPrimitivo);
            Assert.Equal("Factura " + id, server.GetObjectByID<TipoDocumento>(tipo.IDTipoDocumento).Nombre);

            // A second branch reusing code S plus id is refused with UniqueConstraintException.
            var otra = new Sucursal { Codigo = "S" + id, Nombre = "Otra " + id, DescripcionAbreviada = "Otra " + id, IDEmpresa = SampleShop.Empresa, IDZona = 1 };
            Assert.Throws<UniqueConstraintException>(() => server.SaveSucursal(otra));
        }

        [Fact]
        public void DatosMaestros_SucursalConDocumentosNoSeBorraNiPierdeSusPropiedades()
        {
            var server = Login();
            var sucursal = NuevaSucursal(server, "B" + id);
            // A branch property and a document of the branch are inserted in SQL, so the delete
            // finds the branch in use.
            SampleShop.Sql("insert into Propiedades_Sucursal (ID_SUCURSAL, ID_POS, Clave, Valor, EDITABLE_USUARIO) values (@p0, null, 'CLAVE_" + id + "', 'x', 0)", sucursal.IDSucursal);
            SampleShop.Sql("insert into Documento (Fecha_Documento, ID_Tipo_Documento, ID_Empresa, ID_Sucursal_Emision, Numero_Interno, Usr_Creacion, Fecha_Creacion, Borrado, Renumerando, ACTIVE_FOR_REPLICATION) "
                + "values (getdate(), @p1, @p2, @p0, 1, @p3, getdate(), 0, 0, 0)", sucursal.IDSucursal, SampleShop.TipoDocumentoFactura, SampleShop.Empresa, SampleShop.Usuario);

            // A branch with a document is not deleted, and keeps its properties.
            Assert.Throws<BusinessException>(() => server.DeleteSucursal(sucursal.GetEntityID()));
            // The property row is still there after the refused delete.
            Assert.Equal("x", SampleShop.Sql("select Valor from Propiedades_Sucursal where ID_SUCURSAL = @p0", sucursal.IDSucursal));
        }

        [Fact]
        public void Productos_ProductoConSKUCodigosDeBarrasYDatosWeb()
        {
            var server = Login();
            // The internal barcode of the management unit's SKUs: the product code (configured once per database).
            var config = server.GetOrCreateConfiguracionCodBarras(new EntityID<Empresa>(SampleShop.Empresa), new EntityID<UnidadGestion>(1));
            if (config.IsNewEntity())
            {
                var categoria = new CategoriaProducto { Codigo = "L" + id, Nombre = "Línea " + id };
                server.SaveCategoria(categoria);
                // One item covers the product code, ten digits from the first, so a product's own
                // code serves as its SKU's internal barcode.
                config.Items.Add(new ConfiguracionCodBarrasItem
                {
                    Posicion = 1, DigitosDesde = 1, Digitos = 10, TipoItemCodigo = TipoItemCodigo.CODIGO_PRODUCTO, IDCategoriaProducto = categoria.IDCategoriaProducto,
                });
                server.SaveConfiguracionCodBarras(config);
            }
            var producto = new Producto
            {
                CodigoInterno = "W" + id, Nombre = "Campera " + id, IDTipoProducto = 1, UnidadGestion = server.GetObjectByID<UnidadGestion>(1),
                IDUnidadMedida = 1, IDUnidadVtaDefecto = 1, IDUnidadStockDefecto = 1, ContabilizaStockDefecto = true, HabilitadoCanalesWeb = true,
            };
            producto.ProductosEmpresa.Add(new ProductoEmpresa { IDEmpresa = SampleShop.Empresa, IDImpuesto = 1, HabilitadoVenta = true });
            server.SaveProducto(producto);

            // Looking up the barcode W plus id finds the SKU that SaveProducto created.
            var sku = server.GetSKUEmpresaByCodigoBarras("W" + id, null, null, true);
            Assert.Equal("Campera " + id, sku.ProductoEmpresa.Producto.Nombre);

            // An additional barcode, as the barcode screen saves it.
            server.SaveCodigosBarra(new List<SKUEmpresaCodigo>
            {
                new SKUEmpresaCodigo
                {
                    // The new barcode row is flagged IsModified before saving; afterwards the
                    // barcode 779 plus id resolves to the same SKU.
                    IDSKUEmpresa = sku.IDSKUEmpresa,
                    CodigosBarra = { new SKUEmpresaCodigoCodigoBarras { CodigoBarras = "779" + id, IsModified = true } },
                }
            });
            Assert.Equal(sku.IDSKUEmpresa, server.GetSKUEmpresaByCodigoBarras("779" + id, null, null, true).IDSKUEmpresa);

            // The web shop: an attribute of the shop, the product's row, read back.
            string web = "tienda" + id;
            // Both web saves report true. The shop's only attribute reads back with the caption
            // Color as the tuple's second item.
            Assert.True(server.SaveCategoriasWebAtributos(web, "color", "Color", "texto", null, false));
            Assert.Equal("Color", server.GetCategoriasWeb(web).Single().Item2);
            // The product row is keyed by IDProducto as text. Rojo, passed in the first value
            // position, reads back as VAL_CAT_1.
            Assert.True(server.SaveCategoriasProductosWeb(producto.IDProducto.ToString(), web, true, "Campera web", 1, 2, 0, null,
                "Rojo", "", "", "", "", "", "", "", "", ""));
            var fila = server.GetCategoriasProductosWeb("W" + id, web).Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("Campera web", fila["NOMBRE_PRODUCTO"]);
            Assert.Equal("Rojo", fila["VAL_CAT_1"]);
            Assert.Contains(web, server.GetWebsFromCategoriasWeb());
        }

        [Fact]
        public void Productos_CodigoInternoDesdeUnDigitoQueNoAlcanzaLosDigitosSeRellena()
        {
            var server = Login();
            // A management unit of its own, so the barcode configuration below is created fresh on
            // every run.
            var ug = new UnidadGestion { Codigo = "C" + id, Nombre = "Cortes " + id, LargoMaxCodProd = 20, IDUnidadMedidaDefault = 1, IDTipoProductoDefault = 1 };
            server.SaveUnidadGestion(ug);
            var categoria = new CategoriaProducto { Codigo = "K" + id, Nombre = "Corte " + id };
            server.SaveCategoria(categoria);
            var config = server.GetOrCreateConfiguracionCodBarras(new EntityID<Empresa>(SampleShop.Empresa), ug.GetEntityID());
            // Four digits are taken from the second character, filled with 0 at the start when
            // fewer characters remain.
            config.Items.Add(new ConfiguracionCodBarrasItem
            {
                Posicion = 1, DigitosDesde = 2, Digitos = 4, TipoItemCodigo = TipoItemCodigo.CODIGO_PRODUCTO, IDCategoriaProducto = categoria.IDCategoriaProducto,
                CaracterRelleno = "0", TipoRelleno = ConfigCodBarraTipoRelleno.Inicio,
            });
            server.SaveConfiguracionCodBarras(config);

            // Four digits from the second: "AB1" leaves "B1" and "AB12" leaves "B12", both filled in front.
            string Codigo(string codigoProducto) => server.GenerateCodigoInternoSKU(
                new SKU { Producto = new Producto { CodigoInterno = codigoProducto, UnidadGestion = ug } }, new EntityID<Calidad>(1));
            Assert.Equal("00B1", Codigo("AB1"));
            Assert.Equal("0B12", Codigo("AB12"));
        }

        // Parses a file of the given lines with a saved import format, as the import screen does.
        static List<EntitySelectionData> LeerArchivo(ServerFacade server, DataImportFormat formato, params string[] lineas)
        {
            // ParseDataFile takes a path, so the lines go to a temporary file, and the finally
            // deletes it even when parsing throws.
            var archivo = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(archivo, lineas);
                return server.ParseDataFile(archivo, formato);
            }
            finally { File.Delete(archivo); }
        }

        [Fact]
        public void Importacion_ArchivoDeProductosYDePreciosConSusFormatos()
        {
            var server = Login();
            // FieldSeparator ';' splits the file's lines, while the Fields list itself is
            // comma-separated and gives the column order.
            var productos = new DataImportFormat
            {
                Name = "Productos " + id, Type = DataImportType.FormatoCSVProducto, FieldSeparator = ";",
                Fields = "ProductoCodigo,NombrePorducto,CodigoUnidadGestion,CodigoTalle,CodigoInternoSKU,PrecioLista1",
            };
            var precios = new DataImportFormat { Name = "Precios " + id, Type = DataImportType.ListaPrecios, FieldSeparator = ";", Fields = "ProductoCodigo,PrecioLista1" };
            server.SaveDataImportFormat(productos);
            server.SaveDataImportFormat(precios);
            server.SaveTalle(new Talle { Codigo = "T" + id, Valor1 = "Único", Orden = 1 });
            // Re-reads the saved product format, so the parse uses the stored version.
            productos = server.GetAllDataImportFormats(DataImportType.FormatoCSVProducto).Single(x => x.Name == "Productos " + id);

            // A line with a field missing stops the whole file.
            var ex = Assert.Throws<BusinessException>(() => LeerArchivo(server, productos, $"I{id};Gorro;GEN;T{id};I{id}-1;610", $"J{id};Bufanda;GEN;J{id}-1;610"));
            Assert.Contains("línea 2", ex.Message);

            // Each import runs under a process id one past the last one used: the lines are copied
            // to the entry table under that id, then the execute step processes it.
            long proceso = server.GetImportProductosLastProcessID() + 1;
            server.ImportProductos_CopyToEntryTable(LeerArchivo(server, productos, $"I{id};Gorro;GEN;T{id};I{id}-1;610").Cast<ImportProductoSelectionData>().ToList(), proceso);
            server.ImporProductosExcecute(proceso, SampleShop.Empresa, true, false, true, null, false, false, false, false, SampleShop.ListaPrecio, null, null, null, null, null);
            var sku = server.GetSKUEmpresaByCodigoBarras($"I{id}-1", null, null, true);
            Assert.Equal("Gorro", sku.ProductoEmpresa.Producto.Nombre);

            // The price file gives 1220 for the same product; with the flags passed here, the
            // retail price read back in the list's currency is 1000.
            proceso = server.GetImportProductosLastProcessID() + 1;
            server.UpdatePrecios_CopyToEntryTable(LeerArchivo(server, precios, $"I{id};1220").Cast<ImportProductoSelectionData>().ToList(), proceso);
            server.UpdatePreciosExcecute(proceso, SampleShop.Empresa, true, true, false, true, false, SampleShop.ListaPrecio, null, null, null, null, null);
            var lista = server.GetObjectByID<ListaPrecio>(SampleShop.ListaPrecio, null, true, x => x.Moneda);
            Assert.Equal(1000m, server.GetPrecioSKUEmpresaRetail(sku.IDSKUEmpresa, null, lista.Moneda, lista, server.Sucursal));
        }

        [Fact]
        public void ListasPrecios_ListaConPreciosPropiosYEdicionDePrecios()
        {
            var server = Login();
            var moneda = server.GetObjectByID<Moneda>(1);
            // Local helpers: Lista builds an active list of the sample company in currency 1, and
            // Precio wraps a price for the first sample SKU.
            ListaPrecio Lista(string nombre, TipoPreciosLista tipo) =>
                new ListaPrecio { Nombre = nombre + " " + id, IDEmpresa = SampleShop.Empresa, IDMoneda = moneda.IDMoneda, TipoPreciosLista = tipo, Activa = true };
            PrecioSKUObject Precio(decimal precio) => new PrecioSKUObject(new PrecioSKUSelectionData { IDSKUEmpresa = SampleShop.SKUEmpresa1, Precio = precio }, null);

            var lista = Lista("Mayorista", TipoPreciosLista.Precios);
            // A list with its own prices stores 500, and the retail lookup through that list
            // returns it.
            server.SaveListaPrecios(lista, new List<PrecioSKUObject> { Precio(500) }, new List<long>());
            Assert.Equal(500m, server.GetPrecioSKUEmpresaRetail(SampleShop.SKUEmpresa1, null, moneda, lista, server.Sucursal));

            // The price edit screen reads the list's prices and saves the changed one.
            var precio = server.GetPreciosSKU(new List<SKUEmpresaSelectionData> { new SKUEmpresaSelectionData { ID = SampleShop.SKUEmpresa1 } },
                new List<EntityID<ListaPrecio>> { lista.GetEntityID() }).Single(x => x.IDListaPrecio == lista.IDListaPrecio);
            // This list's edit row for the SKU is changed to 600 and saved through the edit path;
            // the lookup then returns 600.
            precio.Precio = 600;
            server.SaveEdicionPrecios(new List<SKUPrecioEdit> { precio });
            Assert.Equal(600m, server.GetPrecioSKUEmpresaRetail(SampleShop.SKUEmpresa1, null, moneda, lista, server.Sucursal));

            // A negative price fails the save, and so does a percentage list given no prices.
            Assert.Throws<BusinessException>(() => server.SaveListaPrecios(Lista("Negativa", TipoPreciosLista.Precios), new List<PrecioSKUObject> { Precio(-1) }, new List<long>()));
            Assert.Throws<BusinessException>(() => server.SaveListaPrecios(Lista("Porcentual", TipoPreciosLista.Porcentaje), new List<PrecioSKUObject>(), new List<long>()));
        }

        [Fact]
        public void Stock_DepositoConUbicacionesMovimientoManualYTransferencia()
        {
            var server = Login();
            // A second warehouse in the sample branch with its own aisle and default location,
            // saved directly rather than through a branch.
            var deposito = new Deposito { Codigo = "E" + id, Nombre = "Reserva " + id, Sucursal = server.GetObjectByID<Sucursal>(SampleShop.Sucursal) };
            ServerFacade.NewPasillo(deposito, "P1", 1, 1, 0, 2);
            deposito.Pasillos.Single().Activo = true;
            deposito.UbicacionDefault = deposito.Ubicaciones.First();
            server.SaveDeposito(deposito);
            // The two active locations are ordered by barcode, so indexes 0 and 1 always name the
            // same locations.
            var ubicaciones = server.GetAllDepositoUbicacionesActivas(deposito.IDDeposito, null).OrderBy(x => x.CodigoBarras).ToList();
            Assert.Equal(2, ubicaciones.Count);
            // A positive movement type, which must then appear among the types offered for manual
            // movements.
            var entrada = new TipoMovimientoStock { Codigo = "AJ" + id, Nombre = "Ajuste " + id, Signo = Signo.POSITIVO };
            server.SaveTipoMovimientoStock(entrada);
            Assert.Contains(server.GetAllTipoMovimientoStockParaMovimientoManual(null), x => x.IDTipoMovimientoStock == entrada.IDTipoMovimientoStock);

            // The second SKU: the first one's stock is the sample branch's sales warehouse's (DbViewsTests).
            var sku = new List<SKUEmpresaSelectionData> { new SKUEmpresaSelectionData { ID = SampleShop.SKUEmpresa2 } };
            // Stock of the second SKU at one location, summed over the rows returned.
            double Stock(DepositoUbicacion u) => server.GetConsultaStockSKUEmpresaEnUbicacion(sku, u.IDDepositoUbicacion).Sum(x => x.CantDeposito);
            // Enters 10 units at the first location with the new type.
            server.CreateMovimientosStock(new Dictionary<long, double> { [SampleShop.SKUEmpresa2] = 10 }, entrada.GetEntityID(), ubicaciones[0].GetEntityID(),
                null, DateTime.Now, "Ingreso " + id);
            Assert.Equal(10, Stock(ubicaciones[0]));

            // A transfer moves the quantity from the origin to the destination: the warehouse keeps its stock.
            server.TransferirStockEntreUbicaciones(new Dictionary<long, double> { [SampleShop.SKUEmpresa2] = 4 }, entrada.GetEntityID(),
                ubicaciones[0].GetEntityID(), ubicaciones[1].GetEntityID(), null, DateTime.Now, "Traslado " + id);
            // After moving 4 units, 10 - 4 = 6 remain at the origin and 4 are at the destination.
            Assert.Equal(6, Stock(ubicaciones[0]));
            Assert.Equal(4, Stock(ubicaciones[1]));
            // A transfer whose origin and destination are the same location is refused.
            Assert.Throws<BusinessException>(() => server.TransferirStockEntreUbicaciones(new Dictionary<long, double> { [SampleShop.SKUEmpresa2] = 1 },
                entrada.GetEntityID(), ubicaciones[0].GetEntityID(), ubicaciones[0].GetEntityID(), null, DateTime.Now, null));
        }

        [Fact]
        public void Stock_DisponiblePorMesHastaMasDeUnAnio()
        {
            var server = Login();
            // A fresh branch, so the only stock of SKU 2 in it is the 3 units entered here.
            var sucursal = NuevaSucursal(server, "F" + id);
            var entrada = new TipoMovimientoStock { Codigo = "AF" + id, Nombre = "Alta " + id, Signo = Signo.POSITIVO };
            server.SaveTipoMovimientoStock(entrada);
            server.CreateMovimientosStock(new Dictionary<long, double> { [SampleShop.SKUEmpresa2] = 3 }, entrada.GetEntityID(),
                sucursal.DepositoVentas.UbicacionDefault.GetEntityID(), null, DateTime.Now, "Alta " + id);

            // Today's (0) and one for each of the next thirteen months: the first twelve by their month, the thirteenth by its month plus 12.
            var disponible = server.GetSKUsEmpresaDisponible(new ProductoFilterParam(new List<long> { SampleShop.SKUEmpresa2 }), sucursal.GetEntityID(), null,
                DateTime.Today.AddMonths(13), null, false).Single();
            // Example: on a day in March the horizon is April of next year, so the keys are 0 to
            // 12 plus 4 + 12 = 16.
            Assert.Equal(Enumerable.Range(0, 13).Concat(new[] { DateTime.Today.AddMonths(13).Month + 12 }), disponible.Disponible.Keys.OrderBy(x => x));
        }

        [Fact]
        public void OrdenesWeb_RemitoFinalDeLaSucursalDeRetiroALaDeFacturacion()
        {
            var server = Login();
            // The new branch plays the billing branch; the sample branch is where the line is
            // picked up.
            var facturacion = NuevaSucursal(server, "W" + id);
            var tipo = new TipoDocumento
            {
                Tipo = TipoDoc.REMITO, Codigo = "R" + id, Nombre = "Remito " + id, Prefijo = "R" + id, CantViasImprimir = 1,
                IDTipoMovimientoStockSalida = 100, IDTipoMovimientoStockEntrada = 101,
            };
            server.SaveTipoDocumento(tipo);
            // The delete comes first, so exactly one ID_REMITO_DEFAULT row remains, pointing at
            // the new remito type.
            SampleShop.Sql("delete from Parametros_OMS where Nombre_Parametro = 'ID_REMITO_DEFAULT'; " +
                "insert into Parametros_OMS (Nombre_Parametro, Valor_Parametro) values ('ID_REMITO_DEFAULT', @p0)", tipo.IDTipoDocumento.ToString());

            // A web order billed at the new branch whose line is picked up at the sample one: the final note goes from there to the
            // billing branch, its lines supply no internal order.
            var factura = SampleShop.Vender(SampleShop.Branch(), SampleShop.SKUEmpresa1, 1);
            // The sale made at the sample POS becomes web order WEB- plus id, and its id is then
            // found by that order number.
            server.AddFacturaToOMS(new EntityID<Factura>(factura.IDDocumento), "WEB-" + id, false);
            var orden = new EntityID<OrdenWeb>(server.GetOrdenesWebByFilter(ordenNumber: "WEB-" + id).Single().ID);
            // The billing branch is switched in SQL and each line's origin set to the sample
            // branch, both before the final remito is generated.
            SampleShop.Sql("update Orden_Web set ID_Sucursal_Facturacion = @p1 where ID_Orden_Web = @p0", orden.ID, facturacion.IDSucursal);
            var lineas = server.GetObjectByID<OrdenWeb>(orden.ID, null, true, x => x.OrdenWebLineas).OrdenWebLineas.ToList();
            lineas.ForEach(x => x.IDSucursalOrigen = SampleShop.Sucursal);
            var remito = server.GenerateRemitoFinalForWebOrder(orden, lineas, new EntityID<Sucursal>(SampleShop.Sucursal), new List<CategoriaProducto>(), null, "WEB-" + id);

            // The order points at the generated remito as its final one, and the remito's single
            // line, the sale's, supplies no internal order.
            Assert.Equal(remito.IDDocumento, Convert.ToInt64(SampleShop.Sql("select ID_Remito_Final from Orden_Web where ID_Orden_Web = @p0", orden.ID)));
            Assert.Equal(1, Convert.ToInt32(SampleShop.Sql("select count(*) from Remito_Linea where ID_Documento = @p0 and ID_Pedido_SKU_Abastece is null", remito.IDDocumento)));
        }

        [Fact]
        public void MediosPago_TipoHabilitadoEnUnaSucursalYBorrado()
        {
            var server = Login();
            // The account is saved first so its id exists for the payment kinds' company rows.
            var cuenta = new CuentaContable { Codigo = "1" + id, Nombre = "Tickets " + id, IDEmpresa = SampleShop.Empresa };
            server.SaveCuentaContable(cuenta);
            TipoMedioPago Tipo(string nombre)
            {
                // Each kind is of type Otro and enabled for collections, with one company row in
                // currency 1 tied to the account.
                var t = new TipoMedioPago { Nombre = nombre + " " + id, Codigo = nombre + id, Descripcion = nombre, TipoMPago = TipoMPago.Otro, HabilitadoCobranza = true };
                t.TiposMediosPagoEmpresa.Add(new TipoMedioPagoEmpresa { IDEmpresa = SampleShop.Empresa, IDMoneda = 1, IDCuentaContable = cuenta.IDCuentaContable });
                server.SaveTipoMedioPago(t);
                return t;
            }
            var ticket = Tipo("Ticket");
            var sucursal = new Sucursal { Codigo = "M" + id, Nombre = "Mercado " + id, DescripcionAbreviada = "Mer " + id, IDEmpresa = SampleShop.Empresa, IDZona = 1, Direccion = new Direccion() };
            server.SaveSucursal(sucursal);
            // The ticket kind is enabled at a new branch, and the branch, read back with its
            // enabled kinds, includes it.
            server.SaveSucursalTiposMedioPago(sucursal, null, new List<TipoMedioPago> { ticket });
            Assert.Contains(server.GetObjectByID<Sucursal>(sucursal.IDSucursal, null, true, x => x.TiposMediosPagoHabilitados).TiposMediosPagoHabilitados,
                x => x.IDTipoMedioPago == ticket.IDTipoMedioPago);

            var bono = Tipo("Bono");
            var bonoEmpresa = bono.TiposMediosPagoEmpresa.Single();
            // A new kind has no till movements, so its company row can be deleted, after which the
            // kind drops out of the full list.
            Assert.False(server.TipoMPagoHasMovCaja(bonoEmpresa));
            server.DeleteTipoMPEmpresa(bonoEmpresa);
            Assert.DoesNotContain(server.GetAllTiposMedioPago(null), x => x.IDTipoMedioPago == bono.IDTipoMedioPago);
        }

        [Fact]
        public void Conciliacion_ElPluginLeeLosCuponesDeLaTarjetaYSeBorranPorArchivo()
        {
            var server = Login();
            // The plug-ins are the DLLs of the branch's extension folder.
            var param = server.GetParametros(null, ParametrosCodes.DIR_DLLS_EXTENSION).Single();
            // Uses the branch's existing value of the plug-in folder parameter when there is one,
            // otherwise a new branch-level instance.
            var dir = server.GetValorParametro(server.Sucursal, ParametrosCodes.DIR_DLLS_EXTENSION, false) ?? new ParametroInst(Entidad.SUCURSAL, SampleShop.Sucursal, param);
            // Tracking starts before the folder is changed, so the change is recorded for the
            // save.
            dir.StartTracking();
            dir.ValorPrimitivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Extensiones");
            server.SaveParametroInstList(new List<ParametroInst> { dir }, new List<ParametroInst>());
            // The Extensiones folder beside the test binaries must hold exactly one reconciliation
            // plug-in.
            var plugin = Assert.Single(server.GetDllsConciliacionTC());

            // A folder per run holds the card file, and the finally removes it with its contents.
            var carpeta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "conciliacion" + id)).FullName;
            try
            {
                // A comment line and two VISA coupons separated by ';'. The coupon numbers end in
                // the run id, so the query below can pick them out.
                File.WriteAllLines(Path.Combine(carpeta, "visa" + id + ".txt"), new[]
                {
                    "# cupones", "2020-03-10;VISA;1;C1" + id + ";A1;4111111111111111;1220.50;UYU", "2020-03-11;VISA;3;C2" + id + ";A2;4111111111111111;300;UYU",
                });
                var visa = server.GetObjectByID<TarjetaCredito>(1);
                // Reading the folder reports 2 coupons for card 1.
                Assert.Equal(2, server.LeerArchivosConciliacion(visa, plugin, carpeta, true));
                var cupones = server.GetCuponesConciliacion(new List<TipoConciliacion> { TipoConciliacion.SIN_CONCILIAR }, new DateTime(2020, 3, 1),
                    new DateTime(2020, 3, 31), null, new List<TarjetaCredito> { visa }, null, null).Item1.Where(x => x.NroCupon.EndsWith(id)).ToList();
                // Ordered by date, the amounts are 1220.50 and then 300, and deleting by the first
                // coupon's import file removes both coupons.
                Assert.Equal(new[] { 1220.50m, 300m }, cupones.OrderBy(x => x.Fecha).Select(x => x.Monto.Value));
                Assert.Equal(2, server.EliminarArchivoConciliacion(cupones[0].ArchivoImportacion));

                // A coupon in a currency the database doesn't know stops the import.
                File.WriteAllLines(Path.Combine(carpeta, "visa" + id + ".txt"), new[] { "2020-03-12;VISA;1;C3" + id + ";A3;4111;10;XXX" });
                // The rewritten file holds one coupon in currency XXX, which the database does not
                // know, so the read throws.
                Assert.Throws<BusinessException>(() => server.LeerArchivosConciliacion(visa, plugin, carpeta, true));
            }
            finally { Directory.Delete(carpeta, true); }
        }

        /// <summary>A cash sale of units of the sample shop's first SKU at its point of sale, the till open.</summary>
        static Factura Vender(int unidades) =>
            SampleShop.Vender(new BranchFacade(SampleShop.User, SampleShop.Password, SampleShop.Sucursal, SampleShop.POS, connectionString: Conexion), SampleShop.SKUEmpresa1, unidades);

        [Fact]
        public void Reportes_ResumenDeVentasSubdiarioDeIVAYExportacionAFIP()
        {
            var server = Login();
            // Today's summary for the sample branch before the sale; Where and Sum let it be
            // empty.
            var antes = server.GetResumenVentas(DateTime.Today, DateTime.Today, true).Where(x => x.SucursalID == SampleShop.Sucursal).ToList();
            var factura = Vender(3);

            // After selling 3 units, the branch's row adds 3 units and the invoice's VAT-inclusive
            // total to the earlier figures.
            var resumen = server.GetResumenVentas(DateTime.Today, DateTime.Today, true).Single(x => x.SucursalID == SampleShop.Sucursal);
            Assert.Equal(antes.Sum(x => x.Unidades) + 3, resumen.Unidades);
            Assert.Equal(antes.Sum(x => x.Importe) + factura.TotalFinalIVAIncl, resumen.Importe);

            // Facturante's invoices: one issued outside MileLio today is listed; one with the series and number of the
            // printed sale, and one of yesterday, are not.
            var impresa = SampleShop.Branch().PrintFactura(factura.ID, new EntityID<POS>(SampleShop.POS), false, null, false, false);
            // Three Facturante rows: today's F plus id number 1, one repeating the printed sale's
            // series and number, and yesterday's F plus id number 2. Each has a total of 122 with
            // VAT 22.
            foreach (var (dias, serie, numero) in new[] { (0, "F" + id, 1L), (0, impresa.SerieInterna, impresa.NumeroInterno), (-1, "F" + id, 2L) })
                SampleShop.Sql("INSERT INTO Facturante_Factura (ID_SUCURSAL, fecha, Serie, Numero, tipo_comprobante_desc, tipo_fac, tasa_iva, iva, total, Es_Devolucion) "
                    + "VALUES (@p0, @p1, @p2, @p3, 'e-Factura', 'A', 22, 22, 122, 0)", SampleShop.Sucursal, DateTime.Today.AddDays(dias).AddHours(10), serie, numero);
            var sucursal = server.GetSucursalesByFilters(new EntityID<Sucursal>(SampleShop.Sucursal)).Single();
            // Today's VAT sub-journal for the sample branch yields one LibroIVAData, which holds
            // the sale at its own total.
            var libro = (LibroIVAData)Assert.Single(server.GenerarSubDiarioIVAReport(DateTime.Today, DateTime.Today, sucursal, 7).DataSource as System.Collections.IList);
            Assert.Equal(factura.TotalFinalIVAIncl, libro.Facturas.Single(x => x.ID == factura.ID).TotalFinalIVAIncl);
            // The external invoice takes its number, total, tax, type description and branch from
            // its Facturante row.
            var externa = libro.Facturas.Single(x => x.SerieInterna == "F" + id);
            Assert.Equal((1L, 122m, 22m, "e-Factura", SampleShop.Sucursal), (externa.NumeroInterno, externa.TotalFinalIVAIncl, externa.TotalImpuestos, externa.TipoDocumentoNombre, externa.IDSucursal));
            // The printed sale appears once, so the Facturante row with its series and number adds
            // no second entry.
            Assert.Single(libro.Facturas, x => x.SerieInterna == impresa.SerieInterna && x.NumeroInterno == impresa.NumeroInterno);

            // The AFIP export (Argentina) wants an AFIP code for each document type: the sample shop's has none.
            var carpeta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "afip" + id)).FullName;
            try
            {
                // Today's range throws and names FAC_CONTADO as a document type without an AFIP
                // code.
                var ex = Assert.Throws<BusinessException>(() => server.GenerateVentasMinoristasReport(DateTime.Today, DateTime.Today.AddDays(1), carpeta));
                Assert.Contains("FAC_CONTADO", ex.Message);
                // A range thirty years back does not throw and leaves five files in the folder.
                server.GenerateVentasMinoristasReport(DateTime.Today.AddYears(-30), DateTime.Today.AddYears(-29), carpeta);
                Assert.Equal(5, Directory.GetFiles(carpeta).Length);
            }
            finally { Directory.Delete(carpeta, true); }
        }

        [Fact]
        public void Mantenimiento_UnificarClientesYValoresReposicionYCostosDeFacturas()
        {
            var server = Login();
            // Saves a retail customer whose name and document are the given letter plus the run
            // id, and returns its id.
            long Cliente(string nombre) => server.SaveClienteFinalRetail(new ClienteFinalRetail
            {
                Nombre = nombre + id, Apellido = "Unificar", IDTipoDocIdentidad = 1, DocumentoIdentidad = nombre + id, IDEmpresa = SampleShop.Empresa,
            });
            long queda = Cliente("Q"), sale = Cliente("S");
            // Merging keeps queda and removes sale; merging a customer with itself throws.
            server.UnificarClientes(queda, sale);
            Assert.Null(server.GetClienteRetailByID(sale));
            Assert.NotNull(server.GetClienteRetailByID(queda));
            Assert.ThrowsAny<Exception>(() => server.UnificarClientes(queda, queda));

            CategoriaProducto Categoria(string codigo, params string[] valores)
            {
                // Each category gets two-digit codes and the given values, whose text ends in the
                // run id.
                var c = new CategoriaProducto { Codigo = codigo + id, Nombre = codigo + id, CantidadDigitos = 2 };
                foreach (var v in valores) c.Valores.Add(new ValorCategoria { Codigo = v, Valor = v + id });
                server.SaveCategoria(c);
                return c;
            }
            var color = Categoria("U", "1", "2");
            long dejar = color.Valores[0].ID, eliminar = color.Valores[1].ID;
            // Values of different categories are not merged.
            Assert.ThrowsAny<Exception>(() => server.UnificarValroresCategorias(dejar, Categoria("V", "1").Valores[0].ID));
            // After merging within one category, asking for both ids returns only the kept value.
            server.UnificarValroresCategorias(dejar, eliminar);
            Assert.Equal(dejar, Assert.Single(server.GetValoresCategoria(new List<long> { dejar, eliminar })).ID);

            // A sale counts in the supplier restocking; the costs update costs its line at the SKU's current cost.
            Func<GET_REPOSICION_PROVEEDOR_Result> reposicion = () => server.GetReposicionProveedor(DateTime.Today, null).Single(x => x.id_sku_empresa == SampleShop.SKUEmpresa1);
            double ventas = reposicion().Ventas ?? 0;
            var factura = Vender(2);
            // Selling 2 units adds 2 to that figure.
            Assert.Equal(ventas + 2, reposicion().Ventas);
            // Inserts a cost of 37.5 and points SKU_Empresa 1 at the highest cost id, which is the
            // row just inserted when no other insert runs at the same time.
            SampleShop.Sql("INSERT INTO Costo_SKU (Costo, Costo_Financiero, ID_EMPRESA, ID_Moneda, Usr_Creacion, Fecha_Creacion) VALUES (37.5, 0, 1, 1, 2, GETDATE()); " +
                "UPDATE SKU_Empresa SET ID_Costo_SKU = (SELECT max(ID_Costo_SKU) FROM Costo_SKU) WHERE ID_SKU_Empresa = 1");
            // Updating today's invoice costs sets the sale line's CostoSKU to that current cost.
            server.ActualizarCostosFacturas(DateTime.Today, false, 1);
            Assert.Equal(37.5m, server.GetObjectByID<Factura>(factura.ID, null, true, x => x.Lineas).Lineas.Single().CostoSKU);
        }

        [Fact]
        public void Sincronizacion_LogsDeInterfacesValidacionDeSucursalYTablasCustom()
        {
            var server = Login();
            // Passing async false writes the log before the call returns, so the reads below find
            // the row at once.
            server.WriteInterfaceLog("SRV" + id, "OK", "Factura", id, "enviada", null, async: false);
            Assert.Contains(server.GetInterfacesLog().Rows.Cast<DataRow>(), r => (string)r["INTERFAZ"] == "SRV" + id);
            Assert.Equal("enviada", Assert.Single(server.GetLogsInterfaz(DateTime.Today, DateTime.Today, "SRV" + id).Rows.Cast<DataRow>())["LOG_MESSAGE"]);
            // Even with a blank interface name, the results include this run's row, found by its
            // Referencia.
            Assert.Contains(server.GetLogsInterfaz(DateTime.Today, DateTime.Today, " ").Rows.Cast<DataRow>(), r => (string)r["Referencia"] == id);

            // A known branch name yields 'Validación Solicitada', which the status map then
            // reports for that branch; an unknown name yields 'ERROR'.
            Assert.Equal("Validación Solicitada", server.SendSincroControlRequest(server.Sucursal.Nombre));
            Assert.Equal("Validación Solicitada", server.GetCurrentSincroControlStatus()[server.Sucursal.Nombre]);
            Assert.Equal("ERROR", server.SendSincroControlRequest("Ninguna " + id));

            // A table of the user's, registered as custom, is read whole and its edited rows written back by its key; another
            // table's name is refused.
            SampleShop.Sql($"SELECT CAST(1 AS int) AS codigo, CAST('uno' AS varchar(20)) AS nombre INTO custom_{id}; " +
                $"ALTER TABLE custom_{id} ADD CONSTRAINT PK_custom_{id} PRIMARY KEY (codigo); INSERT INTO custom_{id} VALUES (2, 'dos')");
            // The table counts as custom once it is registered here; SELECT INTO made it, and the
            // primary key lets the update write rows by codigo.
            SampleShop.Sql($"INSERT INTO TABLAS_CUSTOM_USUARIO (NOMBRE_TABLA) VALUES ('custom_{id}')");
            Assert.Contains(server.GetTablasCustomUsuario().Rows.Cast<DataRow>(), r => (string)r["NOMBRE_TABLA"] == "custom_" + id);
            var tabla = server.GetDataTableCustom("custom_" + id);
            Assert.Equal(new[] { "1 uno", "2 dos" }, tabla.Rows.Cast<DataRow>().Select(r => r["codigo"] + " " + r["nombre"]).OrderBy(x => x));
            // Renames row 1, deletes row 2 and adds row 3, then writes the table back in one
            // update.
            tabla.Select("codigo = 1")[0]["nombre"] = "UNO";
            tabla.Select("codigo = 2")[0].Delete();
            tabla.Rows.Add(3, "tres");
            server.UpdateTableCustom(tabla, "custom_" + id);
            // Read back, the rename and the insert are stored and row 2 is gone.
            Assert.Equal(new[] { "1 UNO", "3 tres" }, server.GetDataTableCustom("custom_" + id).Rows.Cast<DataRow>().Select(r => r["codigo"] + " " + r["nombre"]).OrderBy(x => x));
            // Usuario is not registered, so both reading and writing it fail. ToString includes
            // inner exceptions, so the text may come from any of them.
            Assert.Contains("no es una tabla custom", Assert.ThrowsAny<Exception>(() => server.GetDataTableCustom("Usuario")).ToString());
            Assert.Contains("no es una tabla custom", Assert.ThrowsAny<Exception>(() => server.UpdateTableCustom(tabla, "Usuario")).ToString());
        }

        [Fact]
        public void Sincronizacion_HorarioDeAlertasEditadoEnLaGrillaDiceSiLaSucursalAbreAhora()
        {
            var server = Login();
            string db = "MileLio_" + id;
            // A merge subscription row gives the alerts grid a row identified by this run's
            // db_name.
            SampleShop.Sql("INSERT INTO sysmergesubscriptions (subscriber_server, db_name, description, subscriber_type, last_sync_date) " +
                "VALUES ('SUC1', @p0, 'Sucursal Centro', 2, GETDATE())", db);
            DataRow Fila(DataTable t) => t.Rows.Cast<DataRow>().Single(r => (string)r["db_name"] == db);
            var alertas = server.GetAlertasSincronizacion();
            var fila = Fila(alertas);
            // With no schedule yet, the row reports the branch as closed now.
            Assert.Equal("Cerrada Ahora", fila["Sucursal_Abierta_Ahora"]);      // no schedule yet

            // The grid the back office edits: full hours every day, from an hour ago to an hour from now (only the time of day counts).
            fila["Horario_Completo_Apertura"] = DateTime.Now.AddHours(-1);
            fila["Horario_Completo_Cierre"] = DateTime.Now.AddHours(1);
            foreach (var dia in new[] { "Domingo", "Lunes", "Martes", "Miercoles", "Jueves", "Viernes", "Sabado" })
                fila["Tipo_Horario_" + dia] = true;
            // The alert threshold is set too; then the whole table is saved and read again.
            fila["Tiempo_Sin_Sincronizar_Envio_Alerta"] = 2m;
            server.SaveConfiguracionAlertasSincronizacion(alertas);
            Assert.Equal("Abierta Ahora", Fila(server.GetAlertasSincronizacion())["Sucursal_Abierta_Ahora"]);
        }

        [Fact]
        public void NotificacionesYVales_MensajeBuscadoYValeCanceladoDesdeElManager()
        {
            var server = Login();
            string titulo = "Aviso " + id;
            // A message to the sample user at the sample branch.
            server.CreateNotificacionMensaje(TipoDestinatarioMensaje.USUARIO, titulo, "Revisar precios", SampleShop.Empresa, SampleShop.Sucursal, SampleShop.Sucursal,
                SampleShop.Usuario, null, null);
            // Searching by title and user finds exactly that message, still new; searching the
            // same title among closed ones finds none.
            var aviso = Assert.Single(server.SearchNotificaciones(new NotificacionesFilterParam { TituloMensaje = titulo, IDUsuarioAsignado = SampleShop.Usuario }));
            Assert.Equal(EstadoNotificacion.NUEVA, aviso.EstadoNotificacion);
            Assert.Empty(server.SearchNotificaciones(new NotificacionesFilterParam { TituloMensaje = titulo, Estado = EstadoNotificacion.CERRADO }));

            // A voucher document type that expires after 10 days and moves no stock.
            var tipo = new TipoDocumento { Tipo = TipoDoc.VALE, Codigo = "V" + id, Nombre = "Vale " + id, Prefijo = "V" + id, CantViasImprimir = 1, DiasVencimiento = 10,
                MueveStock = false };
            server.SaveTipoDocumento(tipo);
            var cliente = new EntityID<Cliente>(1);
            // A voucher of 500 in currency 1 for customer 1 at the branch, tagged by its comment
            // so the search can find it.
            server.CrearVale(cliente, new EntityID<Moneda>(1), 500m, tipo.GetEntityID(), "vale " + id, server.Sucursal.Codigo, null, null, SampleShop.Empresa, null);
            // Lists today's vouchers of the branch and customer by cancelled state, keeping only
            // those with this run's comment.
            Func<bool?, List<Vale>> vales = cancelado => server.GetVales(null, server.Sucursal.GetEntityID(), null, cancelado, cliente, DateTime.Today, DateTime.Today,
                null, null, null, null).Where(x => x.Comentarios == "vale " + id).ToList();
            var vale = Assert.Single(vales(false));
            // The expiry is today plus the type's 10 days.
            Assert.Equal(DateTime.Today.AddDays(10), vale.Vencimiento);
            // Tracking starts before the cancel date and user are set, so UpdateVale receives them
            // as changes. The voucher then lists as cancelled and no longer among the open ones.
            vale.StartTracking();
            vale.FechaCancelacion = DateTime.Now;
            vale.IDUsuarioCancelacion = SampleShop.Usuario;
            server.UpdateVale(vale);
            Assert.True(Assert.Single(vales(true)).Cancelado);
            Assert.Empty(vales(false));
        }

        [Fact]
        public void Cotizaciones_LaCotizacionGuardadaConservaSusValoresDeCompraYVenta()
        {
            var server = Login();
            // A new branch, so its last quote of currency 3 is the one saved here.
            var sucursal = new Sucursal { Codigo = "C" + id, Nombre = "Cambio " + id, DescripcionAbreviada = "Cam " + id, IDEmpresa = SampleShop.Empresa, IDZona = 1, Direccion = new Direccion() };
            server.SaveSucursal(sucursal);
            var dolar = new EntityID<Moneda>(3);
            // Saves buying 40 and selling 42 for today at that branch; the branch's last quote of
            // the currency returns the same pair.
            server.SaveMonedaCotizacion(dolar, DateTime.Today, 40m, 42m, new EntityID<Sucursal>(sucursal.IDSucursal), null);
            var cotizacion = Assert.Single(server.GetLastCotizaciones(dolar, 1), x => x.IDSucursal == sucursal.IDSucursal);
            Assert.Equal((40m, 42m), (cotizacion.Compra, cotizacion.Venta));
        }
    }
}
