/*
 * Server-side billing operations covering several areas: currency rate history per company and
 * branch, price lists with per-SKU prices, a sales summary by management unit converted to one
 * currency, a file-backed store of simulated invoices, card-coupon reconciliation, and salesperson
 * commission listings. Every method works on the Context inherited from ServerBLManager, together
 * with the caller user, company and branch given at construction, and several methods build common
 * managers on that same context. Database changes are registered through ApplyChanges or
 * DeleteObject, directly or through those managers, and no method here calls a save. Simulated
 * invoices never go to the database: CreateSimulacionFactura appends them to an XML file, and
 * GetFacturasSimulacion reads that file back and filters it. Many filters turn a missing argument
 * into -1, which disables that filter in the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Server.BL.Model.ReportsDTO;
using System.Linq.Expressions;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;

namespace MileLio.Server.BL
{
    /// <summary>
    /// Holds no state of its own; each call reads Empresa, Sucursal, CallerUser and Context from
    /// the base manager.
    /// </summary>
    internal class FacturacionMgr : ServerBLManager
    {
        /// <summary>
        /// Forwards the context, user, company and branch to the base. Empresa may be null:
        /// GetLastCotizaciones and GetListaPrecioByNombre reject that case, while
        /// GetResumenVentasPorUnidadGestion falls back to all companies.
        /// </summary>
        internal FacturacionMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        /// <summary>
        /// Returns every rate of the currency, across all branches of the current company, whose
        /// date is among the maxItemsToTake most recent distinct dates. Example: rows dated 10, 10,
        /// 9 and 8 with maxItemsToTake 2 give the dates {10, 9} and three rows back, newest first.
        /// All matching rows are loaded before the date cut, so the cut happens in memory.
        /// </summary>
        internal List<MonedaCotizacion> GetLastCotizaciones(EntityID<Moneda> idMoneda, int maxItemsToTake)
        {
            if (idMoneda == null) throw new ArgumentNullException("idMoneda");
            // The company filter in the query needs Empresa, so a null company here is reported as
            // a calling error rather than a business error.
            if (Empresa == null) throw new ErrorDeProgramacionException("No se puede llamar a GetLastCotizaciones con Empresa==NULL");

            // Descending date order matters: the distinct-date step below keeps the first dates it
            // meets, and this ordering makes those the newest ones.
            var list = Context.MonedaCotizacionSet
                   .Where(m => m.IDMoneda == idMoneda.ID && m.Sucursal.IDEmpresa == Empresa.IDEmpresa)
                    .OrderByDescending(m => m.Fecha)
                    .ToList();

            //Obtenemos las últimas fechas 
            var lastDates = list.Select(x => x.Fecha).Distinct().Take(maxItemsToTake).ToList();

           // Filtering the already sorted list keeps the newest-first order in the result. With
           // maxItemsToTake 0 the date list is empty, and so is the result.
           return  list.Where(x => lastDates.Contains(x.Fecha)).ToList();
        }

        /// <summary>
        /// Stages one rate row per target branch, each with the same date, buy and sell values.
        /// When idGrupoSucursales is given it takes precedence and idSucursal is ignored; otherwise
        /// idSucursal is required. Example: a group of three branches yields three rows that differ
        /// only in IDSucursal.
        /// </summary>
        internal void SaveMonedaCotizacion(EntityID<Moneda> idMoneda, DateTime fecha, decimal compra, decimal venta, 
            EntityID<Sucursal> idSucursal, EntityID<GrupoSucursales> idGrupoSucursales)
        {
            // The currency is checked first, so a call missing both currency and branch reports
            // the missing currency.
            if (idMoneda == null) throw new BusinessException(ExceptionsMsgs.Cotizaciones_EmptyMoneda);
            var elements = new List<MonedaCotizacion>();
            if (idGrupoSucursales == null)
            {
                if (idSucursal == null) throw new BusinessException(ExceptionsMsgs.Cotizaciones_EmptySucursal);
                elements.Add(new MonedaCotizacion
                {
                    IDMoneda = idMoneda.ID,
                    Fecha = fecha,
                    IDSucursal = idSucursal.ID,
                    Compra = compra,
                    Venta = venta
                });
            }
            else
            {
                // Single throws if the group ID does not exist. Sucursales is included so the loop
                // below reads the branches from the same query. A group with no branches stages
                // nothing and raises no error.
                var grup = Context.EmptyGrupoSucursalesSet
                               .Include(x=> x.Sucursales)
                               .Single(x => x.IDGrupoSucursales == idGrupoSucursales.ID);
                foreach (var s in grup.Sucursales)
                {
                    elements.Add(new MonedaCotizacion
                    {
                        IDMoneda = idMoneda.ID,
                        Fecha = fecha,
                        IDSucursal = s.ID,
                        Compra = compra,
                        Venta = venta
                    });
                }
            }
            // Each new row is registered with the context; this method performs no save.
            elements.ForEach(x => Context.ApplyChanges(x));
        }

        /// <summary>
        /// Refuses deletion while any invoice payment refers to the rate. Otherwise it delegates
        /// the removal to the generic common manager, built on the same context.
        /// </summary>
        internal void DeleteMonedaCotizacion(MonedaCotizacion e)
        {
            if (e.FacturasMediosPago.Count > 0)
                throw new BusinessException(ResourceHelper.GetExceptionMsg("CannotDeleteMonedaCotizacionWithMediosPago") );

            new MileLio.Common.BL.GenericCommonMgr(Context, CallerUser, Empresa, Sucursal).DeleteObject(e);
        }

        /// <summary>
        /// Finds a price list of the current company by name, ignoring case, and eagerly loads its
        /// currency and its base list's price list. Returns null when nothing matches, and one of
        /// the matches when names repeat.
        /// </summary>
        internal ListaPrecio GetListaPrecioByNombre(string nombre)
        {
            // Without a logged company the lookup cannot be scoped, so it fails as an unavailable
            // functionality instead of searching every company.
            if (Empresa == null) throw new BusinessException(Messages.Seguridad_GetListaPreciosRequiresLoggedEmpresa, ExceptionType.FunctionalityNotAvailable);
            return Context.EmptyListaPrecioSet.Include(x=>x.Moneda).Include( x=> x.ListaBase.ListaPrecio)
                .Where(l => l.Nombre.Equals(nombre, StringComparison.InvariantCultureIgnoreCase) && l.IDEmpresa == Empresa.IDEmpresa)
                .FirstOrDefault();
        }

        /// <summary>
        /// Saves a price list in stages. First it validates every incoming price. Then it stages
        /// inserts or updates for prices that are modified or have ID 0. Next it deletes the stored
        /// prices whose IDs are in preciosDeleted. The list entity itself is applied last, after
        /// all its price rows.
        /// </summary>
        internal void SaveListaPrecios(ListaPrecio e, List<PrecioSKUObject> precios, List<long> preciosDeleted)
        {
            if (e.ReferenceNulleableID(x => x.Empresa) == null) throw new BusinessException(ResourceHelper.GetExceptionMsg("ListaPrecios_EmptyEmpresa"));
            if (e.ListaBase == null && e.TipoPreciosLista == TipoPreciosLista.Porcentaje)
                throw new BusinessException(ResourceHelper.GetExceptionMsg("ListaPrecios_FirstLevel_TipoPorcentaje"));

            //Validar
            foreach (var precio in precios)
            {
                // Percentage lists carry no absolute price, so every incoming price is reset to 0,
                // and the negative check below never applies to them.
                if (e.TipoPreciosLista == TipoPreciosLista.Porcentaje)
                    precio.Precio.Precio = 0;
                if(e.TipoPreciosLista == TipoPreciosLista.Precios)
                {
                    // Only explicit-price lists reject negatives; a price of 0 is accepted.
                    if (precio.Precio.Precio < 0)
                        throw new BusinessException(ResourceHelper.GetExceptionMsg("ListaPrecios_PrecioNegativo"));
                }
            }

            // Only prices flagged as modified are looked up in the database, and their IDs drive
            // the query below.
            var modified = precios.Where(x => x.IsModified).ToList();
            var modifiedPreciosIDs = modified.Select(x => x.Precio.ID).ToList();//Todos los Sku Modificados

            var preciesMPreciosSKU = new List<PrecioSKU>();
            // A new list has no stored prices yet, so the lookup is skipped. Every modified or
            // unsaved price is then created fresh.
            if (!e.IsNewEntity())
                preciesMPreciosSKU = Context.EmptyPrecioSKUSet.Where(x => x.IDListaPrecio == e.ID && modifiedPreciosIDs.Contains(x.IDPrecioSKU)).ToList(); //* Buscamos los precios modificados y agregados */

            // Rows with ID 0 are included even when they are not flagged as modified, so a newly
            // added price is always saved.
            var modifiedPrecioSKU = precios.Where(x => x.IsModified || x.Precio.ID == 0);
            foreach (PrecioSKUObject precioObj in modifiedPrecioSKU)
            {
                //busco el precioSKU que coincida con el precio
                PrecioSKU precioSKU = null;
                // An ID of 0 marks a price not yet stored. A positive ID that is not among the
                // loaded rows, as happens for every price when the list is new, also falls through
                // to creating a new row.
                if (precioObj.Precio.ID > 0)  //Si es nuevo no se verifica previamente
                    precioSKU = preciesMPreciosSKU.SingleOrDefault(x => x.IDPrecioSKU == precioObj.Precio.ID);
                if (precioSKU != null)
                {
                    // The two field changes are made between StartTracking and StopTracking, so
                    // they are recorded on the entity before ApplyChanges.
                    precioSKU.StartTracking();
                    precioSKU.Precio = precioObj.Precio.Precio;
                    precioSKU.Porcentaje = precioObj.Precio.Porcentaje;
                    precioSKU.StopTracking();
                }
                else
                {
                    // A new row links to the list through e.ID and copies the SKU, price and
                    // percentage from the incoming object.
                    precioSKU = new PrecioSKU()
                    {
                        IDListaPrecio = e.ID,
                        IDSKUEmpresa = precioObj.Precio.IDSKUEmpresa,
                        Precio = precioObj.Precio.Precio,
                        Porcentaje=precioObj.Precio.Porcentaje
                    };
                }
                // Called in both branches, so updates and inserts are registered the same way.
                Context.ApplyChanges(precioSKU);
            }
            
            //Borrado
            preciosDeleted = preciosDeleted.Where(x => x > 0).ToList();
            // Non-positive IDs were dropped just above, since those prices never reached the
            // database. Rows are looked up by ID only, without checking that they belong to list
            // e.
            preciesMPreciosSKU = Context.EmptyPrecioSKUSet.Where(x => preciosDeleted.Contains(x.IDPrecioSKU)).ToList();
            foreach (long deleted in preciosDeleted)
            {
                //busco el precioSKU que coincida con el precio
                if (deleted > 0)
                {
                    // Single throws when a requested ID is not in the database. The
                    // greater-than-zero check repeats the earlier filter, so every remaining ID
                    // reaches this delete.
                    PrecioSKU pe = preciesMPreciosSKU.Single(x => x.IDPrecioSKU == deleted);
                    Context.DeleteObject(pe);
                }
            }

            //Aplicar cambios en Lista Precios
            Context.ApplyChanges(e);            
        }

        /// <summary>
        /// Chooses the company scope for the sales summary: with no logged company, every company's
        /// ID is passed; otherwise only the current one. The current branch, when set, narrows the
        /// result further.
        /// </summary>
        internal List<RptVentasPorAtributo> GetResumenVentasPorUnidadGestion(DateTime fechaDesde, EntityID<UnidadGestion> idUnidadGestionPadre, Moneda moneda)
        {
            if (Empresa == null)
            {
                //Cargo el la lista de ids de empresa
                return GetResumenVentasPorUnidadGestion(Context.EmptyEmpresaSet.Select(x => x.IDEmpresa).ToList(),
                                                    Sucursal == null ? null : Sucursal.GetEntityID(), fechaDesde, idUnidadGestionPadre, moneda);
            }
            else
            {
                return GetResumenVentasPorUnidadGestion(new List<long> { Empresa.IDEmpresa },
                                    Sucursal == null ? null : Sucursal.GetEntityID(), fechaDesde, idUnidadGestionPadre, moneda);
            }
        }
        /// <summary>
        /// Builds one result row per direct child of the requested management unit. It then adds
        /// each sales group to the first row whose unit contains the group's unit. Example: with no
        /// parent given, the rows are the level-1 units, and a sale of a product in a level-3 unit
        /// is credited to the level-1 row it descends from. The amount is converted to the target
        /// currency using the rates of the branch where it was sold.
        /// </summary>
        private List<RptVentasPorAtributo> GetResumenVentasPorUnidadGestion(List<long> idsEmpresa, EntityID<Sucursal> idSucursal, DateTime fechaDesde, EntityID<UnidadGestion> idUnidadGestionPadre, Moneda moneda)
        {
            // A null ID and a non-positive ID both mean no parent, which switches to the synthetic
            // root below.
            if (idUnidadGestionPadre.GetIDOrMenos1IfNull() <= 0) idUnidadGestionPadre = null;

            // The start date is floored to its day, and the query keeps documents strictly after
            // that moment.
            fechaDesde = DateTimeUtil.GetDateFloor(fechaDesde);
            // All management units are loaded once, so the hierarchy checks and lookups below run
            // in memory.
            var uniGestions = Context.EmptyUnidadGestionSet.ToList();

            UnidadGestion unidad = null;
            if (idUnidadGestionPadre != null)
            {
                // The parent's own children become the result rows.
                unidad = uniGestions.SingleOrDefault(x => x.ID == idUnidadGestionPadre.ID);
            }
            else
            {
                // The unsaved root named "Todas" adopts every level-1 unit as a child, so the
                // summary then covers the whole hierarchy.
                unidad = new UnidadGestion() { Nombre = "Todas" };
                uniGestions.Where(x => x.Nivel == 1).ToList().ForEach(x => unidad.SubUnidadesGestion.Add(x));
            }

            //Obtiene en una consulta las ventas del perríodo, filtradas por empresa, sucursal
            long idSucursalLong = idSucursal.GetIDOrMenos1IfNull();

            var retorno = new List<RptVentasPorAtributo>();
            // Every row starts at zero in the target currency, so units without sales still appear
            // with Importe and Unidades of 0.
            unidad.SubUnidadesGestion.ToList().ForEach(x => retorno.Add(new RptVentasPorAtributo() { IdValor = x.IDUnidadGestion, NombreValor = x.Nombre, MonedaID = moneda.ID, MonedaNombre = moneda.Nombre, MonedaSimbolo = moneda.Simbolo, Importe = 0, Unidades = 0 }));

            // Suspended invoices are excluded. A branch value of -1 disables the branch filter,
            // and the companies come from idsEmpresa.
            var ventas = Context.EmptyFacturaLineaSet.Where(fl => fl.Factura.FechaDocumento > fechaDesde && idsEmpresa.Contains(fl.Factura.IDEmpresa) && (idSucursalLong == -1 || fl.Factura.IDSucursal == idSucursalLong) && fl.Factura.Suspendida == false);
            // Grouping by unit, currency and branch allows one conversion per group later, since
            // rates depend on currency and branch. Each line amount has the invoice-wide discount
            // percentage taken off, and is negated when the cash movement sign is non-zero.
            // Example: TotalLinea 200 with a 10% discount gives 180, or -180 for a document whose
            // tSigno is not 0. Quantities get the same sign.
            var vtaUG = ventas.GroupBy(fl => new { IDUnidadGestion = fl.SKUEmpresa.SKU.Producto.IDUnidadGestion, idMoneda = fl.Factura.Moneda.IDMoneda, IDSucursal = fl.Factura.IDSucursal })
                .Select(vtaUG => new { vtaUG.Key.IDUnidadGestion, vtaUG.Key.idMoneda, vtaUG.Key.IDSucursal, Importe = vtaUG.Sum(f => (double)f.TotalLinea * (1 - f.Factura.DescuentoTotalPorcentaje / 100) * (f.Factura.TipoDocumento.TipoMovimientoCaja.tSigno == 0 ? 1 : -1)), Unidades = vtaUG.Sum(f => f.Cantidad * (f.Factura.TipoDocumento.TipoMovimientoCaja.tSigno == 0 ? 1 : -1)) })
                .ToList();

            // One product manager serves all the conversions below and shares this context.
            ProductoCommonMgr productoMgr = new MileLio.Common.BL.ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);
            // Groups are matched against the rows one by one; a group whose unit lies under none
            // of the rows adds nothing.
            foreach (var UGSucursal in vtaUG)
            {
                // Single assumes that every product's unit is among the loaded units.
                var ug = uniGestions.Single(x => x.ID == UGSucursal.IDUnidadGestion);
                foreach (var itemRetorno in retorno)
                {
                    var ugRetorno = uniGestions.Single(x => x.ID == itemRetorno.IdValor);
                    // EsHijaOIgual tests the group's unit against the row's unit, counting the
                    // unit itself as a match. On a match, the amount is converted from the group's
                    // currency to the target currency using the group's branch.
                    if (ug.EsHijaOIgual(ugRetorno))
                    {
                        //Convierto el Importe a la moneda de destino
                        itemRetorno.Importe += productoMgr.ConvertPrecio((decimal)UGSucursal.Importe, new EntityID<Moneda>(UGSucursal.idMoneda), moneda.GetEntityID(), false, new EntityID<Sucursal>(UGSucursal.IDSucursal));
                        // Units are added without conversion, because quantities carry no
                        // currency.
                        itemRetorno.Unidades += UGSucursal.Unidades;
                        // Stopping at the first match credits each group to one row only.
                        break;
                    }
                }
            }
            return retorno;
        }     
        
        private List<RptVentasPorAtributo> GetResumenVentasPorCategoria(List<long> idsEmpresa, DateTime fechaDesde, long idCategoria)
        {
            
            return new List<RptVentasPorAtributo>();
        }
        
        /// <summary>
        /// Completes a simulated invoice in memory and appends it as a Factura element to the
        /// simulation XML file, creating the file on first use. The company comes from the
        /// invoice's branch, the type is forced to CreditoConFactura, and the cashier is the
        /// caller. Each line gets its sale unit from its SKU and a text built from the
        /// TXT_LIN_FACTURA parameter template.
        /// </summary>
        internal void CreateSimulacionFactura(Factura factura)
        {
            // The branch must have its company loaded, because that company becomes the invoice's
            // company.
            if (factura.Sucursal.Empresa == null) throw new ErrorDeProgramacionException("factura.Sucursal.Empresa es null");
            factura.Empresa = factura.Sucursal.Empresa;
            factura.TipoFactura = TipoFactura.CreditoConFactura;
            factura.Cajero = CallerUser;
            //Traer el TXT_LIN_FACTURA
            ParametroInst param = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetValorParametro(Sucursal, ParametrosCodes.TXT_LIN_FACTURA, true);
            // The line template is required. Without it the simulation fails before any line is
            // touched or the file is read.
            if (param == null) throw new BusinessException(ExceptionsMsgs.TXT_LIN_FACTURA_NotDefinedException, ExceptionType.FunctionalityNotAvailable);
            string texto = param.GetString();
            
            foreach (var l in factura.Lineas)
            {
                // The sale unit is taken from the SKU and replaces whatever the line had before.
                l.UnidadVenta = l.SKUEmpresa.UnidadVentas;
                // A new common manager is built for each line; each one produces the line's text
                // from the shared template.
                l.TextoLinea = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).CreateTextoLineaFactura(l, texto);
            }


            //Adicionar a XML
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // A missing file is the only load failure handled here: it starts a new document whose
            // root is Facturas. Any other read or parse error propagates.
            try
            {
                xmlDoc.Load(SIMULACION_FACTURAS_FILE_NAME);
            }
            catch (System.IO.FileNotFoundException)
            {
                //Si no existe el XML lo crea
                xmlDoc.AppendChild(xmlDoc.CreateElement("Facturas"));
            }
            //Crear factura
            System.Xml.XmlElement xmlFactura = xmlDoc.CreateElement("Factura");
            // The new invoice is attached under the root, so each call adds one more invoice
            // alongside the existing ones.
            xmlDoc.DocumentElement.AppendChild(xmlFactura);
            // Cliente and ListaPrecios are written only when present, and the reader checks for
            // these attributes before using them.
            if(factura.Cliente!=null)
                xmlFactura.SetAttribute("Cliente", factura.Cliente.IDCliente.ToString());
            xmlFactura.SetAttribute("TipoDocumento", factura.IDTipoDocumento.ToString());
            xmlFactura.SetAttribute("Moneda", factura.IDMoneda.ToString());
            xmlFactura.SetAttribute("Vendedor", factura.IDVendedor.ToString());
            xmlFactura.SetAttribute("Cajero", factura.IDCajero.ToString());
            xmlFactura.SetAttribute("SerieInterna", factura.SerieInterna);
            xmlFactura.SetAttribute("NumeroInterno", factura.NumeroInterno.ToString());
            xmlFactura.SetAttribute("Empresa", factura.IDEmpresa.ToString());
            xmlFactura.SetAttribute("Sucursal", factura.IDSucursal.ToString());
            xmlFactura.SetAttribute("TipoFactura", ((int) factura.TipoFactura).ToString());
            // Numbers are written with their default ToString, and the reader parses them back
            // with Convert; both use the current culture.
            xmlFactura.SetAttribute("TotalDescuentos", factura.TotalDescuentos.ToString());
            xmlFactura.SetAttribute("TotalImpuestos", factura.TotalImpuestos.ToString());
            xmlFactura.SetAttribute("TotalFinalIVAIncl", factura.TotalFinalIVAIncl.ToString());
            xmlFactura.SetAttribute("TotalDescuentosSinIVA", factura.TotalDescuentosSinIVA.ToString());
            xmlFactura.SetAttribute("Redondeo", factura.Redondeo.ToString());
            xmlFactura.SetAttribute("Descuento", factura.Descuento.ToString());
            xmlFactura.SetAttribute("Monto", factura.Monto.ToString());
            // The date is stored as ticks, so it round-trips exactly regardless of format.
            xmlFactura.SetAttribute("FechaDocumento", factura.FechaDocumento.Ticks.ToString());
            if(factura.ListaPrecio!=null)
                xmlFactura.SetAttribute("ListaPrecios", factura.IDListaPrecio.ToString());

            foreach (FacturaLinea fl in factura.Lineas)
            {
                System.Xml.XmlElement xmlLinea = xmlDoc.CreateElement("Linea");
                xmlLinea.SetAttribute("SKUEmpresa", fl.IDSKUEmpresa.ToString());
                xmlLinea.SetAttribute("Cantidad", fl.Cantidad.ToString());
                xmlLinea.SetAttribute("PrecioUnitario", fl.PrecioUnitario.ToString());
                // Descuento is written only when positive. On reading, a missing attribute leaves
                // the line's default discount in place.
                if(fl.Descuento>0)
                    xmlLinea.SetAttribute("Descuento", fl.Descuento.ToString());
                xmlLinea.SetAttribute("Impuesto", fl.Impuesto.ToString());
                // The reader treats an empty value here as a line without a VAT tax.
                xmlLinea.SetAttribute("ImpuestoIVA", fl.ReferenceNulleableID(x => x.ImpuestoIVA).ToString());
                xmlLinea.SetAttribute("TextoLinea", fl.TextoLinea);
                xmlLinea.SetAttribute("UnidadVenta", fl.IDUnidadVenta.ToString());
                xmlLinea.SetAttribute("TotalLinea", fl.TotalLinea.ToString());
                xmlLinea.SetAttribute("EsSaldo", fl.EsSaldo.ToString());
                xmlFactura.AppendChild(xmlLinea);
            }
            // The whole document is rewritten on every call.
            xmlDoc.Save(SIMULACION_FACTURAS_FILE_NAME);
        }

        /// <summary>
        /// A relative name, so the file is resolved against the process's current directory; both
        /// the writer and the reader use it.
        /// </summary>
        private const string SIMULACION_FACTURAS_FILE_NAME = "SimulacionFacturas.xml";

        /// <summary>
        /// Rebuilds every simulated invoice in the XML file as a detached entity and loads its
        /// referenced records by ID. It then keeps the invoices dated within the whole-day range
        /// that match the optional series and number. Example: fechaDesde and fechaHasta on the
        /// same day cover that day from its start to its end; an empty serie and a null numero skip
        /// those filters. An invoice that fails to rebuild is logged and left out, and a missing
        /// file yields an empty list.
        /// </summary>
        internal List<FacturaSimulacionSelectionData> GetFacturasSimulacion(DateTime fechaDesde, DateTime fechaHasta, string serie, long? numero)
        {
            fechaDesde = DateTimeUtil.GetDateFloor(fechaDesde);
            fechaHasta = DateTimeUtil.GetDateCeiling(fechaHasta);
            bool emptySerie = string.IsNullOrEmpty(serie);

            var dataResultTemp = new List<FacturaSimulacionSelectionData>();
            var xmlDoc = new System.Xml.XmlDocument();
            try
            {
                //Abrir y convertir Factura
                xmlDoc.Load(SIMULACION_FACTURAS_FILE_NAME);
                // The root's children are the Factura elements written by CreateSimulacionFactura.
                // The category query right after this line is materialized and its result
                // discarded, so its only effect is loading the categories into the context before
                // the invoices are rebuilt.
                var xmlFacturas = xmlDoc.DocumentElement;

                //Cargar maestros
                var factGM = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal);
                //Productoss
                Context.CategoriaProductoSet.ToList();
                foreach (System.Xml.XmlNode xmlFactura in xmlFacturas.ChildNodes)
                {
                    // Errors are caught per invoice. One bad element, such as one with a missing
                    // attribute or an unparsable number, is logged and skipped while the rest
                    // still load.
                    try
                    {
                        Factura f = new Factura();
                        // The reads mirror the attributes written by CreateSimulacionFactura, and
                        // each ID is resolved to an entity through the generic manager.
                        if (xmlFactura.Attributes["Cliente"] != null)
                            f.Cliente = factGM.GetObjectByID<Cliente>(Convert.ToInt64(xmlFactura.Attributes["Cliente"].Value), true);
                        f.TipoDocumento = factGM.GetObjectByID<TipoDocumento>(Convert.ToInt64(xmlFactura.Attributes["TipoDocumento"].Value), true);
                        f.Moneda = factGM.GetObjectByID<Moneda>(Convert.ToInt64(xmlFactura.Attributes["Moneda"].Value), true);
                        f.Vendedor = factGM.GetObjectByID<Usuario>(Convert.ToInt64(xmlFactura.Attributes["Vendedor"].Value), true);
                        f.Cajero = factGM.GetObjectByID<Usuario>(Convert.ToInt64(xmlFactura.Attributes["Cajero"].Value), true);
                        f.SerieInterna = xmlFactura.Attributes["SerieInterna"].Value;
                        f.NumeroInterno = Convert.ToInt64(xmlFactura.Attributes["NumeroInterno"].Value);
                        f.Empresa = factGM.GetObjectByID<Empresa>(Convert.ToInt64(xmlFactura.Attributes["Empresa"].Value), true);
                        f.Sucursal = factGM.GetObjectByID<Sucursal>(Convert.ToInt64(xmlFactura.Attributes["Sucursal"].Value), true);
                        f.TipoFactura = (TipoFactura)Convert.ToInt32(xmlFactura.Attributes["TipoFactura"].Value);
                        f.TotalImpuestos = Convert.ToDecimal(xmlFactura.Attributes["TotalImpuestos"].Value);
                        f.TotalDescuentos = Convert.ToDecimal(xmlFactura.Attributes["TotalDescuentos"].Value);
                        f.TotalFinalIVAIncl = Convert.ToDecimal(xmlFactura.Attributes["TotalFinalIVAIncl"].Value);
                        f.TotalDescuentosSinIVA = Convert.ToDecimal(xmlFactura.Attributes["TotalDescuentosSinIVA"].Value);
                        f.Redondeo = Convert.ToDecimal(xmlFactura.Attributes["Redondeo"].Value);
                        f.Descuento = Convert.ToDouble(xmlFactura.Attributes["Descuento"].Value);
                        f.Monto = Convert.ToDecimal(xmlFactura.Attributes["Monto"].Value);
                        // The ticks are turned back into the exact stored DateTime.
                        f.FechaDocumento = new DateTime(Convert.ToInt64(xmlFactura.Attributes["FechaDocumento"].Value));
                        if (xmlFactura.Attributes["ListaPrecios"] != null)
                            f.ListaPrecio = factGM.GetObjectByID<ListaPrecio>(Convert.ToInt64(xmlFactura.Attributes["ListaPrecios"].Value), true);
                        // Every child element is read as a Linea. The SKU is loaded together with
                        // its size, values, product category values and barcodes.
                        foreach (System.Xml.XmlNode xmlLinea in xmlFactura.ChildNodes)
                        {
                            FacturaLinea fl = new FacturaLinea();
                            fl.SKUEmpresa = factGM.GetObjectByID<SKUEmpresa>(Convert.ToInt64(xmlLinea.Attributes["SKUEmpresa"].Value), true, x=> x.SKU.Talle, x=> x.SKU.Valores, x=> x.SKU.Producto.ValoresCategoria, x=> x.CodigosBarras);
                            fl.Cantidad = Convert.ToDouble(xmlLinea.Attributes["Cantidad"].Value);
                            fl.PrecioUnitario = Convert.ToDecimal(xmlLinea.Attributes["PrecioUnitario"].Value);
                            if (xmlLinea.Attributes["Descuento"] != null)
                                fl.Descuento = Convert.ToDecimal(xmlLinea.Attributes["Descuento"].Value);
                            fl.Impuesto = Convert.ToDecimal(xmlLinea.Attributes["Impuesto"].Value);
                            string impuestoIVA = xmlLinea.Attributes["ImpuestoIVA"].Value;
                            // An empty ImpuestoIVA value becomes a null tax ID.
                            fl.IDImpuestoIVA = string.IsNullOrEmpty(impuestoIVA) ? (long?)null : Convert.ToInt64(impuestoIVA);
                            fl.TextoLinea = xmlLinea.Attributes["TextoLinea"].Value;
                            fl.UnidadVenta = factGM.GetObjectByID<Unidad>(Convert.ToInt64(xmlLinea.Attributes["UnidadVenta"].Value), true);
                            fl.TotalLinea = Convert.ToDecimal(xmlLinea.Attributes["TotalLinea"].Value);
                            fl.EsSaldo = Convert.ToBoolean(xmlLinea.Attributes["EsSaldo"].Value);
                            f.Lineas.Add(fl);
                        }
                        dataResultTemp.Add(new FacturaSimulacionSelectionData { ID = f.IDDocumento, Factura = f });
                    }
                    catch (Exception e)
                    {
                        // Logging the error instead of rethrowing keeps the rest of the file
                        // usable.
                        LogHelper.LogUnhandledException(e);
                    }
                }

                // Filtering happens only after all invoices are rebuilt. Both date bounds are
                // inclusive, and a null numero or an empty serie matches everything.
                var dataResultFiltered = dataResultTemp.Where(d => d.Factura.FechaDocumento >= fechaDesde &&
                                                                d.Factura.FechaDocumento <= fechaHasta &&
                                                                (emptySerie || d.Factura.SerieInterna == serie) &&
                                                                (!numero.HasValue || d.Factura.NumeroInterno == numero)).Select(d => new FacturaSimulacionSelectionData { ID = d.Factura.IDDocumento, Factura = d.Factura});

                return dataResultFiltered.ToList();
            }
            catch (System.IO.FileNotFoundException)
            {
                //Si aun no se han creado registros devuelve vacio
                return dataResultTemp;
            }
        }

        /// <summary>
        /// Returns two lists for card reconciliation. Item1 holds the stored coupons, except Otros
        /// coupons tied to an invoice or receipt payment. Item2 holds one coupon per credit-card
        /// payment of invoices and receipts in range, carrying the saved type and comments of any
        /// stored coupon on the same payment. Null moneda, sucursal or pos become -1 and disable
        /// that filter. Null tipos or tarjetas become empty lists, which match nothing wherever
        /// they are required.
        /// </summary>
        public Tuple<List<CuponesConciliacion>, List<CuponesConciliacion>> GetCuponesConciliacion(List<Commons.Utils.TipoConciliacion> tiposConciliacion, DateTime? fechaDesde, DateTime? fechaHasta, Moneda moneda, List<TarjetaCredito> tarjetas, Sucursal sucursal, MileLio.Entities.POS pos)
        {
          
            // Null dates become the earliest or latest possible date, so an open bound covers all
            // history; given dates are widened to whole days.
            fechaDesde = fechaDesde.GetDateFloorOrMinDate();
            fechaHasta = fechaHasta.GetDateCeilingOrMaxDate();

            var tipos = tiposConciliacion != null ? tiposConciliacion.Select(x => (int)x).ToList() : new List<int>(); 
            List<long> idsTarjetas = tarjetas != null ?tarjetas.Select(x => x.ID).ToList() : new List<long>();
            var idMoneda = moneda.IdOrMenos1IfNull();
            var idSucursal = sucursal.IdOrMenos1IfNull();
            var idPos = pos.IdOrMenos1IfNull(); 
            var tarjetasCredito = Context.EmptyTarjetaCreditoSet.ToList();
            
            var monedas = Context.EmptyMonedaSet.ToList();
            var cuponesDBFactura = Context.EmptyCuponesConciliacionSet;

            // Stored coupons come in two ways. Every Otros coupon linked to an invoice payment is
            // included regardless of the filters. So is any coupon within the date range whose
            // type was requested, whose currency matches, and whose card is either unset or among
            // the given cards.
            var cuponesDB = cuponesDBFactura
                        .Where(x => (x.IDFacturaMedioPago != null && x.tTipoConciliacion == (int)TipoConciliacion.Otros)
                                    || (x.Fecha >= fechaDesde && x.Fecha <= fechaHasta
                                        && tipos.Contains(x.tTipoConciliacion)
                                        && (idMoneda == -1 || x.IDMoneda == idMoneda)
                                        && (x.IDTarjetaCredito == null || idsTarjetas.Contains(x.IDTarjetaCredito.Value))))
                        .ToList();

            var idsUsuarios = cuponesDB.Select(x => x.IDUsuarioConciliacion).Distinct();
            // The user list is materialized only to load the reconciling users into the context;
            // the result is discarded.
            Context.UsuarioSet.Where(x => idsUsuarios.Contains((long?)x.IDUsuario)).ToList();

            // An invoice payment qualifies when it is paid by credit card and dated in range. It
            // must also pass the currency, branch and POS filters and use a card in the given
            // list. Finally, it must have either no coupon yet or a first coupon whose type was
            // requested. Returns are negated, so a refund of 100 shows as -100.
            var conciliaciones =  Context.EmptyFacturaMedioPagoSet
                        .Where(x => x.TipoMedioPago.tMedioPago == (int)TipoMPago.TarjCredito
                                    && x.Factura.FechaDocumento >= fechaDesde && x.Factura.FechaDocumento <= fechaHasta
                                    && (idMoneda == -1 || x.IDMoneda == idMoneda)
                                    && idsTarjetas.Contains(x.TarjetaCreditoPlanPagos.IDTarjetaCredito)
                                    && (idSucursal == -1 || x.Factura.IDSucursal == idSucursal)
                                    && (idPos == -1 || x.Factura.IDPOS == idPos)
                                    && (!x.CuponesConciliacion.Any() || tipos.Contains(x.CuponesConciliacion.FirstOrDefault().tTipoConciliacion)))
                        .Select(x => new { x.IDFacturaMediopago, x.Factura.FechaDocumento, x.TarjetaCreditoAutorizacion, x.TarjetaCreditoPlanPagos.Cuotas, x.TarjetaCreditoPlanPagos.TarjetaCredito, x.Moneda, Manual = (x.TarjetaCreditoAutorizacionManual ?? true), Externa = (x.TarjetaCreditoAutorizacionExterna ?? true), Monto = x.Monto * (x.Factura.TipoDocumento.EsDevolucion ? -1 : 1), NroTarjeta = x.TarjetaCreditoNumero, TarjetaBin = x.TarjetaCreditoBIN, x.Factura.Sucursal.Nombre })
                        .ToList();

            // Stored coupons are marked unmodified and given their card and currency codes; a
            // coupon without a card gets a null card code.
            cuponesDB.ForEach(x =>
                {
                    x.Modified = false;
                    x.TarjetaCodigo = x.TarjetaCredito != null ? x.TarjetaCredito.Codigo : null;
                    x.MonedaCodigo = x.Moneda.Codigo;
                });

            // Externa and Manual default to true when the payment leaves them null. Example:
            // Externa true and Manual null gives ExternoManual; Externa false and Manual false
            // gives Credito.
            var conciliacionesFactura = conciliaciones.Select(x => new CuponesConciliacion
                {
                    Modified = false, 
                    IDFacturaMedioPago = x.IDFacturaMediopago,
                    IDReciboMedioPago = null,
                    Autorizacion = x.TarjetaCreditoAutorizacion,
                    Cuotas = x.Cuotas,
                    Fecha= x.FechaDocumento,
                    IDMoneda = x.Moneda.ID,
                    IDTarjetaCredito =x.TarjetaCredito.ID,
                    TipoCupon = x.Externa ?(x.Manual ?  TipoCuponCredito.ExternoManual : TipoCuponCredito.Externo) : (x.Manual ? TipoCuponCredito.Manual : TipoCuponCredito.Credito),
                    MonedaCodigo = x.Moneda.Codigo,
                    Monto = x.Monto,
                    NroTarjeta = x.NroTarjeta.ToStringOrEmpty(),
                    TarjetaBin =x.TarjetaBin,
                    TarjetaCodigo =  x.TarjetaCredito.Codigo,
                    Sucursal = x.Nombre
                }).ToList();

            // Receipt payments use the same filters as invoice payments but keep their amount sign
            // unchanged.
            var conciliacionesRecibo = Context.EmptyReciboMedioPagoSet
                                    .Where(x => x.TipoMedioPago.tMedioPago == (int)TipoMPago.TarjCredito
                                                && x.Recibo.FechaDocumento >= fechaDesde && x.Recibo.FechaDocumento <= fechaHasta
                                    && (idMoneda == -1 || x.IDMoneda == idMoneda)
                                    && idsTarjetas.Contains(x.TarjetaCreditoPlanPagos.IDTarjetaCredito)
                                    && (idSucursal == -1 || x.Recibo.IDSucursal == idSucursal)
                                    && (idPos == -1 || x.Recibo.IDPOS == idPos)
                                    && (!x.CuponesConciliacion.Any() || tipos.Contains(x.CuponesConciliacion.FirstOrDefault().tTipoConciliacion)))
                        .Select(x => new {x.IDReciboMedioPago, x.Recibo.FechaDocumento, x.TarjetaCreditoAutorizacion, x.TarjetaCreditoPlanPagos.Cuotas, x.TarjetaCreditoPlanPagos.TarjetaCredito, x.Moneda, Manual = (x.TarjetaCreditoAutorizacionManual ?? true), Externa = (x.TarjetaCreditoAutorizacionExterna ?? true), x.Monto, NroTarjeta = x.TarjetaCreditoNumero, TarjetaBin = x.TarjetaCreditoBIN, x.Recibo.Sucursal.Nombre })
                        .ToList();

            var conciliacionesRecAux = conciliacionesRecibo.Select(x => new CuponesConciliacion
            {
                Modified = false,
                IDFacturaMedioPago = null,
                IDReciboMedioPago = x.IDReciboMedioPago,
                Autorizacion = x.TarjetaCreditoAutorizacion,
                Cuotas = x.Cuotas,
                Fecha = x.FechaDocumento,
                IDMoneda = x.Moneda.ID,
                IDTarjetaCredito = x.TarjetaCredito.ID,
                TipoCupon = x.Externa ? (x.Manual ? TipoCuponCredito.ExternoManual : TipoCuponCredito.Externo) : (x.Manual ? TipoCuponCredito.Manual : TipoCuponCredito.Credito),
                MonedaCodigo = x.Moneda.Codigo,
                Monto = x.Monto,
                NroTarjeta = x.NroTarjeta.ToStringOrEmpty(),
                TarjetaBin = x.TarjetaBin,
                TarjetaCodigo = x.TarjetaCredito.Codigo,
                Sucursal = x.Nombre
            }).ToList();

            // From here on, conciliacionesFactura holds both the invoice coupons and the receipt
            // coupons.
            conciliacionesFactura.AddRange(conciliacionesRecAux);

            // Each built coupon takes the type of the first stored coupon on the same payment and
            // appends that coupon's comments. Payments with no stored coupon keep their defaults.
            foreach (var pago in conciliacionesFactura)
            {
                if(pago.IDFacturaMedioPago != null)
                {
                    var conc = cuponesDB.Where(x => x.IDFacturaMedioPago == pago.IDFacturaMedioPago).FirstOrDefault();
                    if (conc != null)
                    {
                        pago.TipoConciliacion = conc.TipoConciliacion;
                        pago.Comentarios += conc.Comentarios;
                    }
                }
                if(pago.IDReciboMedioPago != null)
                {
                    var conc = cuponesDB.Where(x => x.IDReciboMedioPago == pago.IDReciboMedioPago).FirstOrDefault();
                    if (conc != null)
                    {
                        pago.TipoConciliacion = conc.TipoConciliacion;
                        pago.Comentarios += conc.Comentarios;
                    }
                }
            }

            // A stored Otros coupon goes to Item1 only when IDFacturaOReciboMP is null; stored
            // coupons of every other type always do.
            List<CuponesConciliacion> listCuponesAOtros = cuponesDB.Where(x => x.tTipoConciliacion != (int)TipoConciliacion.Otros || ((x.tTipoConciliacion == (int)TipoConciliacion.Otros) && (x.IDFacturaOReciboMP == null))).ToList();
            
            var tuplas = new Tuple<List<CuponesConciliacion>, List<CuponesConciliacion>>(listCuponesAOtros, conciliacionesFactura);

            return tuplas;

        }

        /// <summary>
        /// Applies reconciliation edits in three passes. First, it copies changes onto stored
        /// coupons. Second, it replaces the Otros coupons of payments that receive a new Otros
        /// coupon. Third, it deletes the coupons listed in toDelete. New coupons are staged only
        /// when their type is Otros.
        /// </summary>
        public void SaveConciliacion(List<CuponesConciliacion> changes, List<CuponesConciliacion> toDelete)
        {
            //Primero busco los cupones que estan persistidos en la DB
            List<long> ids = changes.Where(x=> !x.IsNewEntity()).Select(x => x.ID).ToList();
            // Stored coupons are fetched by ID, so the incoming values are copied onto database
            // entities rather than the client objects being applied directly.
            var cuponesFromDB = Context.EmptyCuponesConciliacionSet.Where(x=> ids.Contains(x.IDCuponesConciliacion)).ToList();

            foreach (var item in changes)
            {
                // Items without a matching stored coupon, including new ones, are skipped in this
                // pass.
                var cuponAUpdatear = cuponesFromDB.Where(x => x.ID == item.ID).FirstOrDefault();
                if(cuponAUpdatear != null)
                {
                    // Tracking starts before CopyTo, so every copied field is recorded as a
                    // change.
                    cuponAUpdatear.StartTracking();
                    item.CopyTo(cuponAUpdatear);
                    Context.ApplyChanges(cuponAUpdatear);
                }
            }

            // New coupons are those with ID 0.
            var nuevos =changes.Where(x => x.ID == 0).ToList();
            var facturaMPgosIds = nuevos.Where(x=> x.IDFacturaMedioPago.HasValue).Select(X => X.IDFacturaMedioPago).ToList();
            var reciboMPgosIds = nuevos.Where(x=> x.IDReciboMedioPago.HasValue).Select(X => X.IDReciboMedioPago).ToList();
            // Any stored Otros coupon on the same invoice or receipt payment as a new coupon is
            // deleted, so the new Otros coupon takes its place.
            var cuponesDBFactura = Context.EmptyCuponesConciliacionSet.Where(x => (facturaMPgosIds.Contains(x.IDFacturaMedioPago) || reciboMPgosIds.Contains(x.IDReciboMedioPago)) && x.tTipoConciliacion == (int)TipoConciliacion.Otros).ToList();
            
            cuponesDBFactura.ForEach(x => Context.DeleteObject(x));

            // Each new Otros coupon is copied into a fresh entity before being applied, so the
            // incoming object itself is not attached.
            nuevos.Where(x => x.TipoConciliacion.Equals(TipoConciliacion.Otros))
                 .ToList()
                 .ForEach(pago => {
                     var e = new CuponesConciliacion();
                     pago.CopyTo(e);
                     Context.ApplyChanges(e);
                 });

            // toDelete may be null. Its coupons are removed by ID, and IDs not found in the
            // database are ignored.
            if (toDelete != null)
            {
                var idsToDelete = toDelete.Select(x => x.ID);
                var cuponesADeletear = Context.EmptyCuponesConciliacionSet.Where(x => idsToDelete.Contains(x.IDCuponesConciliacion));
                foreach (var cupon in cuponesADeletear)
                {
                    Context.DeleteObject(cupon);
                }
            }
           
        }

        /// <summary>
        /// Sets both the manual-authorization flag and the manual-reading flag of one card payment
        /// to the same value. The payment must belong to the given invoice; a payment ID from
        /// another invoice is reported as not found.
        /// </summary>
        internal void ChangeTipoAutorizacionTCExterna(FacturaSelectionData factura, FacturaSelectionData.FacturaMedioPagoSelectionData medioPago, bool autorizacionManual)
        {
            if (factura == null) throw new ArgumentNullException("factura");
            if (medioPago == null) throw new ArgumentNullException("medioPago");
            var dbMedioPago = Context.EmptyFacturaMedioPagoSet.Where(x => x.IDFacturaMediopago == medioPago.ID && x.IDFactura == factura.ID).FirstOrDefault();
            if (dbMedioPago == null) throw new EntityNotFoundException(typeof(FacturaMedioPago), medioPago.ID);
            dbMedioPago.StartTracking();
            dbMedioPago.TarjetaCreditoAutorizacionManual = dbMedioPago.TarjetaCreditoLecturaManual = autorizacionManual;
            Context.ApplyChanges(dbMedioPago);
        }

        /// <summary>
        /// Lists non-suspended invoices in a whole-day date range, with the data needed to review
        /// salesperson commissions. The list can be narrowed by optional branch, seller and
        /// employee type. When comisionesRecalculadas is true, it keeps only invoices that had a
        /// commission recalculation. The recalculating user's name is filled in afterwards with a
        /// second query, since only that user's ID is projected.
        /// </summary>
        public List<ParamObjects.ComisionGeneradas> GetComisionesGeneradas(EntityID<Sucursal> sucursalID, DateTime? fechaDesde, DateTime? fechaHasta, EntityID<Usuario> usuarioVendedorID, long? idTipoEmpleado, bool comisionesRecalculadas)
        {
            fechaDesde = fechaDesde.GetDateFloorOrMinDate();
            fechaHasta = fechaHasta.GetDateCeilingOrMaxDate();

            // Filters are added to the same query one at a time, so each null argument simply
            // leaves the query wider. Everything runs as one database query at ToList.
            IQueryable<Factura> result = Context.EmptyFacturaSet.Where(x => x.Suspendida == false && x.FechaDocumento >= fechaDesde && x.FechaDocumento <= fechaHasta);
            if (sucursalID != null)
                result = result.Where(x => x.IDSucursal == sucursalID.ID);

            if (usuarioVendedorID != null)
                result = result.Where(x => x.IDVendedor == usuarioVendedorID.ID);

            if (idTipoEmpleado.HasValue)
                result = result.Where(x => x.IDTipoEmpleadoVendedor == idTipoEmpleado);

            if(comisionesRecalculadas)
                result = result.Where(x => x.IDRecalculoComision != null);
            
            // Client name: retail clients give first name and last name joined by a space,
            // wholesale clients give their company name, and other clients give Nombre. The client
            // category appears only when it is set and enabled. ImporteProductosSinDto adds up,
            // per line, the unit price plus its tax percentage, times the quantity; for example,
            // price 100, tax 21 and quantity 2 give 242. DtoTotal is the discount percentage
            // rounded to two decimals.
            var retorno = result.Select(x => new ParamObjects.ComisionGeneradas
            {
                IDDocumento = x.IDDocumento,
                FechaDocumento = x.FechaDocumento,
                CategoriaCliente = (x.Cliente != null) && (x.Cliente.CategoriaCliente != null)&&(x.Cliente.CategoriaCliente.Habilitado)
                ? x.Cliente.CategoriaCliente.Nombre
                : null,
                
                Cliente = (x.Cliente is ClienteRetail) ?
                    ((x.Cliente as ClienteRetail).Nombre) + " " + (x.Cliente as ClienteRetail).Apellido
                    : x.Cliente is ClienteMayorista
                    ? (x.Cliente as ClienteMayorista).EmpresaCliente
                    : x.Cliente.Nombre,

                Comentarios = x.Observaciones,
                DtoPromociones = x.DescuentoPromoReglas,
                MontoDtoTarjetas = x.DescuentoTotalPromoFinancierasIVAInc,
                TotalFinalIVAInc = x.TotalFinalIVAIncl,
                TotalImpuestos = x.TotalImpuestos,                                
                TotalDescuentosDocumentoYArticulos = x.TotalDescuentos,
                EsDevolucion = x.TipoDocumento.EsDevolucion,                
                DtoUsuario = x.Descuento,
                DtoTotal = (double)Math.Round((double)x.DescuentoTotalPorcentaje, 2),
                Numero = x.NumeroInterno,
                Serie = x.SerieInterna,
                Recargo = x.Recargo,
                Redondeo = x.Redondeo,
                Sucursal = x.Sucursal.Nombre,                
                UsuarioAudiatado = x.UsuarioDtoAuditado != null? x.UsuarioDtoAuditado.NombreUsuario : null,
                IDUsuarioAuditado = x.IDUsuarioDtoAuditado,
                TotalArticulos = (double?)x.Lineas.Sum(y => y.Cantidad),
                ImporteProductosSinDto = (double?)x.Lineas.Sum(y => (double)y.PrecioUnitario * (1 + (double)y.Impuesto / 100) * y.Cantidad),
                Vendedor = x.Vendedor.NombreUsuario,
                ComisionVendedor = x.ComisionVendedor,
                ComisionVendedorColor = x.ComisionVendedorColor,
                TipoEmpleado = x.TipoEmpleadoVendedor.Nombre,
                IDRecalculo = x.IDRecalculoComision,
                IDUsuarioRecalculo = x.RecalculoComision.UsrCreacion,
                PuestoRecalculo = x.RecalculoComision.TipoEmpleado.Nombre,
            }).ToList();

            // These are the distinct recalculation user IDs, including null when some invoices had
            // no recalculation.
            var idsUsuariosRecalculo = retorno.Select(x => x.IDUsuarioRecalculo).Distinct().ToList();
            // One query maps each user ID to its user name.
            var usuariosRecaculo = Context.EmptyUsuarioSet.Where(x => idsUsuariosRecalculo.Contains(x.IDUsuario)).Select(x => new { x.IDUsuario, x.NombreUsuario }).ToDictionary(x => x.IDUsuario, x => x.NombreUsuario);
            // Only invoices with a recalculation user look up a name; the dictionary indexer
            // throws if that user was not returned.
            foreach (var item in retorno)
                if (item.IDUsuarioRecalculo.HasValue)
                    item.UsuarioRecalculo = usuariosRecaculo[item.IDUsuarioRecalculo.Value];
            return retorno;
        }
    }
}
