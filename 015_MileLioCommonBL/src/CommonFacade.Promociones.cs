/*
 * Gives the facade its promotion operations: it loads promotion-group entries with their disable
 * lists, runs promotions against an invoice, compiles and saves promotion rules, saves promotion
 * groups, answers filtered selection queries, and builds the tree of invoice properties a rule may
 * reference. Most methods open their own context with CreateNewContext inside a using block. They
 * build a PromocionesCommonMgr (or a ConfiguracionCommonMgr) from the facade's CallerUser, Empresa
 * and Sucursal, delegate to it, and pass any exception through BLExceptionHandler.HandleException,
 * throwing what that returns. GetPromocionesEnGrupo instead gets its context through the supplied
 * QueryHelper and releases it with DisposeIfNeeded. Both save methods call SaveChanges before
 * AcceptChanges, so the entity's change state is reset only after the database write succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Common.BL.Utils;
using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;
using MileLio.ParserReglas;
using MileLio.Common.BL.ParamObjects;
using Brilania.PromocionesCommons.Exceptions;
using MileLio.Commons.Exceptions;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region PromocionesDeshabilitaGetters

        /// <summary>
        /// Returns the entries of one promotion group that belong to the given promotions, each
        /// with its promotion and its three disable collections already loaded. The context comes
        /// from qHelper, so the caller decides whether it is shared or disposed here.
        /// </summary>
        public List<MileLio.Entities.PromocionEnGrupo> GetPromocionesEnGrupo(EntityID<PromocionesGrupo> promoGrupo, List<EntityID<Promocion>> promociones, QueryHelper qHelper)
        {
            // The context is obtained before the try, so the finally block below only ever sees a
            // context that was actually obtained.
            MileLioEntities ctx = this.GetContext(qHelper);
            try
            {
                // A null group, a null list or an empty list gives an empty result without a
                // query. Because this return is inside the try, the finally block still runs and
                // the context from GetContext is still handed to DisposeIfNeeded.
                if (promoGrupo == null || promociones == null || !promociones.Any())
                {
                    return new List<PromocionEnGrupo>();
                }
                // The IDs are copied into a plain list of long so that the Contains call in the
                // Where clause below works on a simple in-memory collection of values rather than
                // on EntityID objects.
                List<long> listPromociones = promociones.Select(x => x.ID).ToList();
                // The Include calls load the promotion and the three disable lists in the same
                // query. ToList runs the query before the finally block can dispose the context,
                // so callers never get a lazy query bound to a closed context. Example: promotions
                // 5 and 9 in group 2 return only rows with IDPromocion 5 or 9 and
                // IDPromocionesGrupo 2.
                return ctx.EmptyPromocionEnGrupoSet
                .Include(x => x.Promocion)
                .Include(x => x.PlanesPagosDeshabilita)
                .Include(x => x.PromocionesDeshabilita)
                .Include(x => x.PromocionesFinancieraDeshabilita)
                .Where(x => listPromociones.Contains(x.IDPromocion) && x.IDPromocionesGrupo == promoGrupo.ID)
                .ToList();
            }
            catch (Exception exc)
            {
                // HandleException returns the exception to raise, which the throw here raises
                // instead of the original one.
                throw BLExceptionHandler.HandleException(exc);
            }
            finally
            {
                // Runs on success, on the empty-input return and on failure, so a context that
                // qHelper marks as disposable is always released here.
                this.DisposeIfNeeded(qHelper, ctx);
            }
           
        }


        #endregion

        /// <summary>
        /// Runs the given promotion-group entries against an invoice with the supplied business
        /// variables. The result comes entirely from PromocionesCommonMgr.EjecutarPromociones,
        /// which runs on a context created just for this call.
        /// </summary>
        public ParamObjects.EjecucionPromosResult EjecutarPromociones(Factura factura, List<MileLio.Entities.PromocionEnGrupo> promociones,
            List<VariableNegocio> variablesNegocio)
        {
            try
            {
                // The context lives only for this call, and the result is returned from inside the
                // using block before disposal.
                using (var ctx = this.CreateNewContext())
                {
                    // The manager receives the facade's user, company and branch, so rule
                    // evaluation is scoped to the same caller as the facade.
                    var commonMgr = new PromocionesCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return commonMgr.EjecutarPromociones(factura, promociones, variablesNegocio);
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }

        #region Promociones
        /// <summary>
        /// Guarda una promocion.
        /// </summary>
        /// <param name="e"></param>
        public void SaveReglaPromocion(Promocion e)
        {
            // Parser errors are turned into BusinessException in the inner catch. That exception,
            // like any failure from the save itself, then passes through the outer catch and
            // HandleException together with the entity.
            try
            {
                using (MileLioEntities contextObj = this.CreateNewContext())
                {
                    try
                    {
                        // The rule is compiled, with valid-function checking forced on, before
                        // anything is written. A rule that does not compile throws here, and the
                        // save below never runs.
                        ParsedRule prProm = new PromocionesCommonMgr(contextObj, this.CallerUser, this.Empresa, this.Sucursal).CompilarPromocion(e, true);
                    }
                    catch (RulesParserMainException exc)
                    {
                        // Wraps the parser's exception with its message and ExceptionType.ERROR,
                        // so callers see a business error instead of a parser exception.
                        throw new BusinessException(exc.Message, exc, ExceptionType.ERROR);
                    }

                    // Fills the foreign key from the related Empresa only when no ID is set yet.
                    // An ID that is already non-zero is kept even if Empresa points elsewhere.
                    if (e.IDEmpresa == 0 && e.Empresa != null)
                        e.IDEmpresa = e.Empresa.ID;
                    // Clearing the navigation property means only the IDEmpresa key, not the
                    // related Empresa object, goes into ApplyChanges below.
                    e.Empresa = null;

                    // ApplyChanges takes the entity's own tracked state into the new context, and
                    // SaveChanges then writes it.
                    contextObj.ApplyChanges(e);
                    contextObj.SaveChanges();
                    // Resets the entity's change tracking only after SaveChanges has succeeded. If
                    // the save throws, e keeps its pending changes for a retry.
                    e.AcceptChanges();
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc, e);
            }
        }

        /// <summary>
        /// Compiles a promotion rule only to check it, with function checking optional, and saves
        /// nothing. The compiled ParsedRule is not returned, so success is shown only by the
        /// absence of an exception.
        /// </summary>
        public void CompilarPromocion(Promocion e, bool chequearFuncionesValidas)
        {
            try
            {
                // A context is opened just so that the manager, which requires one, can be built.
                using (MileLioEntities contextObj = this.CreateNewContext())
                {
                    try
                    {
                        ParsedRule prProm = new PromocionesCommonMgr(contextObj, this.CallerUser, this.Empresa, this.Sucursal).CompilarPromocion(e, chequearFuncionesValidas);
                    }
                    catch (RulesParserMainException exc)
                    {
                        // Same translation as in SaveReglaPromocion, so both methods report
                        // invalid rules as ERROR-type BusinessException.
                        throw new BusinessException(exc.Message, exc, ExceptionType.ERROR);
                    }

                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc, e);
            }
        }

        #endregion

        #region Grupos promociones

        /// <summary>
        /// Saves a promotion group. Work on the group is left to the manager, and the facade
        /// commits it on the same context.
        /// </summary>
        public void SaveGrupoPromociones(PromocionesGrupo e)
        {
            try
            {
                using (MileLioEntities contextObj = this.CreateNewContext())
                {
                    var mgr = new PromocionesCommonMgr(contextObj, this.CallerUser, this.Empresa, this.Sucursal);
                    // Whatever this call stages on contextObj is written only by the SaveChanges
                    // that follows. Nothing is saved if this call throws.
                    mgr.SaveGrupoPromociones(e);
                    
                    contextObj.SaveChanges();
                    // As in SaveReglaPromocion, tracking is reset on the passed group only after a
                    // successful commit.
                    e.AcceptChanges();
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc, e);
            }
        }

        #endregion Grupos promociones

        #region Selección de Promociones
        /// <summary>
        /// Retorna la promoción que cumplen las condiciones de los parámetros enviados.
        /// </summary>
        /// <param name="nombre"></param>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public List<PromocionSelectionData> GetPromocionesByFilters(string nombre, TipoPromocionComision tipo)
        {
            // The manager returns a materialized List, so the result stays usable after the using
            // block disposes the context.
            try
            {
                using (MileLioEntities contextObj = this.CreateNewContext())
                {
                    var commonMgr = new PromocionesCommonMgr(contextObj, this.CallerUser, this.Empresa, this.Sucursal);
                    // Both filters are passed to the manager unchanged, so it alone decides how a
                    // null name or each type value filters promotions.
                    return commonMgr.GetPromocionesByFilters(nombre, tipo);
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }

        /// <summary>
        /// Retorna la variables de negocio que cumplen las condiciones de los parámetros enviados.
        /// </summary>
        /// <param name="nombre">si es null no lo evalua, si no evalua coincidencia con el nombre.</param>
        /// <returns></returns>
        public List<VariableNegocioSelectionData> GetVariablesNegocioByFilters(string nombre)
        {
            try
            {
                using (MileLioEntities contextObj = this.CreateNewContext())
                {
                    // Business variables are looked up through the configuration manager rather
                    // than the promotions manager, though with the same user, company and branch
                    // scope.
                    var commonMgr = new MileLio.Common.BL.ConfiguracionCommonMgr(contextObj, this.CallerUser, this.Empresa, this.Sucursal);
                    return commonMgr.GetVariablesNegocioByFilters(nombre);
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }

        #endregion Selección de Promociones

        #region ReglaPromociones
        /// <summary>
        /// Returns the operations the rule parser held in the parser field accepts. No context is
        /// opened and there is no try/catch here, so a parser exception reaches the caller
        /// untranslated.
        /// </summary>
        public string[] GetPromocionesOperacionesValidas()
        {
            return parser.GetOperacionesValidas();
        }

        /// <summary>
        /// metodo que retorna la regla con todas las propiedades que se puede setear en la promocion
        /// </summary>         
        public ReglaPropiedad GetPromocionesPorpiedadesFactura()
        {
            // A new tree is built on every call, so a caller may change the returned tree without
            // affecting later calls. reglaIntermedia and reglaHija are reused as cursors for the
            // node currently being filled.
            ReglaPropiedad reglaPrincipal, reglaIntermedia, reglaHija;

            // Each node holds a full dotted path, a display label and a flag. In this method the
            // flag is false on most nodes that get children and true on the selectable properties.
            reglaPrincipal = new ReglaPropiedad("Factura", "Factura", false);
            #region separador y metodos
            // Paths with angle-bracket placeholders such as <Sistema> and <Propiedad> are
            // templates whose arguments are filled in when the rule is written.
            reglaIntermedia = new ReglaPropiedad("Factura.ValorPropiedadExterna(<Sistema>,<Propiedad>)", "Tarjetas externas de descuento", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.ValorPropiedadExterna(<Sistema>,<Propiedad>).Autorizado", "Autorizado", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.ValorPropiedadExterna(<Sistema>,<Propiedad>).Resultado", "Resultado", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);

            // The descriptions of SumaLineas and ExisteArticulo include sample expressions, which
            // show that these methods take bracketed arguments referring to Linea properties.
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.SumaLineas( [ <Propiedad_Suma> ] , [ <Condicion_Suma> ] )", @"Suma de una propiedad de todas las lineas de la factura que cumplen la condición. EJ: Factura.SumaLineas([Linea.TotalLinea] ,[ Linea.Linea_Valor  = ""Hombre"" ])  >= 990", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.ExisteArticulo( [ <Condicion> ] )", @"Retorna VERDADERO si existe una línea que cumpla la condición en la factura. EJ: Factura.ExisteArticulo( [ Linea.Linea_Valor  = ""Hombre"" ])  = TRUE", true));

            #endregion separador y metodos
            #region separador y propiedades escalares de la factura
            // Scalar properties are added straight to the root, so they appear at the first level
            // next to the groups.
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.CantLineas", "Cantidad de Líneas", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.CodigoDescuento", "Código de Descuento", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.CantArticulos", "Total de Artículos", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.SumaPreciosLineasConDtoIvaInc", "Suma de líneas con descuentos e impuestos incluidos.", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.SumaImporteLineasSinDtoSinIVA", "Suma de líneas sin descuentos ni impuestos.", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.FechaDocumento", "Fecha Documento", true));
            #endregion separador y propiedades escalares de la factura

            #region separadorCajero
            // A group node is built, given its children and then appended to the root. Children
            // added to reglaIntermedia before that append still end up in the tree, because the
            // same object is appended.
            reglaIntermedia = new ReglaPropiedad("Factura.Cajero", "Cajero", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cajero.CodigoBarras", "Código Barras", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cajero.NombreUsuario", "Nombre Usuario", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cajero.Empleado.NumeroEmpleado", "Número Empleado", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cajero.Empleado.DiasParaCumpleanos", "Días prox cumpleaños (si el cumpleaños ya pasó este año retorna un valor negativo)", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);
            #endregion separadorCajero

            #region SeparadorCliente
            reglaIntermedia = new ReglaPropiedad("Factura.Cliente", "Cliente", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.ValorPropiedadExterna(<Sistema>,<Propiedad>)", "Redes Sociales", false));
            // Last() returns the node just added, so grandchildren go under it. Example:
            // Factura.Cliente.Direccion.Calle ends up at root → Cliente → Direccion → Calle, three
            // levels deep.
            reglaHija = reglaIntermedia.Hijos.Last();
            // The description text lists, inside braces, the property names accepted for this
            // external-system lookup.
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.ValorPropiedadExterna(<Sistema>,<Propiedad>).Resultado", "Resultado.\nPropiedades: {fan_page,like_comment_ID,like_photo_id}", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.ValorPropiedadExterna(<Sistema>,<Propiedad>).Autorizado", "Autorizado", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.ConectadoSistema(<sistema>)", "Existe Conexión con Sistema Externo (SI/NO)", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.CategoriaClienteReal", "Clasificación de Clientes", false));
            reglaHija = reglaIntermedia.Hijos.Last();
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.CategoriaClienteReal.Nombre", "Nombre", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.CategoriaClienteReal.Descuento", "Descuento", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Direccion", "Dirección", false));
            reglaHija = reglaIntermedia.Hijos.Last();
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Direccion.Calle", "Calle", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Direccion.Numero", "Número", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Direccion.CodigoPostal", "Código Postal", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Direccion.Ciudad", "Ciudad", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Direccion.Localidad", "Localidad", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Direccion.Estado", "Estado", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Direccion.Pais", "País", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.EstadoCivil", "Estado Civil", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.FechaNacimiento", "Fecha Nacimiento", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.DiasParaCumpleanos", "Días prox cumpleaños (si el cumpleaños ya pasó este año retorna un valor negativo)", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Nombre", "Nombre", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Apellido", "Apellido", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.Sexo", "Sexo", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Cliente.TipoDocIdentidad", "TipoDocIdentidad", false));
            reglaHija = reglaIntermedia.Hijos.Last();
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Cliente.TipoDocIdentidad.Nombre", "Nombre", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);
            #endregion SeparadorCliente

            #region separadorDescuento
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.Descuento", "Descuento", true));
            #endregion separadorDescuento

            #region separadorDireccion
            // This address belongs to the invoice itself. It is separate from the client's address
            // added under Factura.Cliente and from the branch's address under Factura.Sucursal.
            reglaIntermedia = new ReglaPropiedad("Factura.Direccion", "Dirección", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Direccion.Calle", "Calle", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Direccion.Numero", "Número", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Direccion.CodigoPostal", "Código Postal", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Direccion.Ciudad", "Ciudad", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Direccion.Localidad", "Localidad", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Direccion.Estado", "Estado", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Direccion.Pais", "País", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);
            #endregion separadorDireccion

            #region separadorListaPrecio
            // The list price group has a nested Moneda node whose paths differ from those of the
            // invoice-level Moneda group added later.
            reglaIntermedia = new ReglaPropiedad("Factura.ListaPrecio", "Lista de Precio", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.ListaPrecio.Moneda", "Moneda", false));
            reglaHija = reglaIntermedia.Hijos.Last();
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.ListaPrecio.Moneda.Codigo", "Código", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.ListaPrecio.Moneda.Nombre", "Nombre", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.ListaPrecio.Moneda.Simbolo", "Símbolo", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.ListaPrecio.Nombre", "Nombre", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);
            #endregion separadorListaPrecio

            #region separadorMensaje
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.Mensaje", "Mensaje", true));
            #endregion separadorMensaje

            #region separadorMoneda
            reglaIntermedia = new ReglaPropiedad("Factura.Moneda", "Moneda", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Moneda.Codigo", "Código", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Moneda.Nombre", "Nombre", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Moneda.Simbolo", "Símbolo", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);
            #endregion separadorMoneda

            #region separadorPOS
            // These labels begin with leading spaces, which will appear as written wherever the
            // label is shown.
            reglaIntermedia = new ReglaPropiedad("Factura.POS", "Pos", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.POS.Descripcion", "    Descripción", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.POS.EsFijo", "    Es Fijo", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.POS.Numero", "    Número", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.POS.PuedeCerrarVta", "    Puede Cerrar Venta", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);
            #endregion separadorPOS

            #region sin separar
            // The remaining invoice scalars are added directly to the root, in this order, without
            // a group node.
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.Recargo", "Recargo IVA Incluido", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.Redondeo", "Redondeo", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.SerieInterna", "Serie Interna", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.SerieYNroInterno", "Serie - Número Interno", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.TotalNeto", "Total Neto", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.TotalFinalIVAIncl", "Total Final IVA Inc", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.TotalImpuestos", "Total Impuestos (IVA)", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.ValorCotizacion", "Cotización", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.ValorCotizacion", "Cotización", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.Monto", "SubTotal", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.NumeroInterno", "Número Interno", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.NumRegImpositivo", "R.U.T.", true));
            reglaPrincipal.Hijos.Add(new ReglaPropiedad("Factura.Observaciones", "Observaciones", true));
            #endregion sin separar

            #region separadorSucursal
            // The branch group mixes leaf properties with a nested address node filled through
            // reglaHija.
            reglaIntermedia = new ReglaPropiedad("Factura.Sucursal", "Sucursal", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Codigo", "Código", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Direccion", "Dirección", false));
            reglaHija = reglaIntermedia.Hijos.Last();
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Direccion.Calle", "Calle", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Direccion.Numero", "Número", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Direccion.CodigoPostal", "Código Postal", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Direccion.Ciudad", "Ciudad", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Direccion.Localidad", "Localidad", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Direccion.Estado", "Estado", true));
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Direccion.Pais", "País", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.EsShopping", "Es Shopping", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Nombre", "Nombre", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Telefono1", "Teléfono 1", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Sucursal.Telefono2", "Teléfono 2", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);
            #endregion separadorSucursal

            #region separadorTipoDocumento
            // Every TipoDocumento child is a leaf, so this group has exactly two levels: the group
            // and its flags or fields.
            reglaIntermedia = new ReglaPropiedad("Factura.TipoDocumento", "Tipo de Documento", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.TipoDocumento.AdmiteCancelacion", "Admite Cancelación", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.TipoDocumento.CalculaImpuestos", "Calcula Impuestos", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.TipoDocumento.Codigo", "Código", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.TipoDocumento.EsContado", "Es Contado", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.TipoDocumento.EsDevolucion", "Es Devolución", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.TipoDocumento.Fiscal", "Fiscal", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.TipoDocumento.GeneraAsiento", "Genera Asiento", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.TipoDocumento.Manual", "Manual", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.TipoDocumento.MueveStock", "Mueve Stock", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.TipoDocumento.Nombre", "Nombre", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);
            #endregion separadorTipoDocumento

            #region separadorVendedor
            reglaIntermedia = new ReglaPropiedad("Factura.Vendedor", "Vendedor", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Vendedor.CodigoBarras", "Código Barras", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Vendedor.NombreUsuario", "Nombre Usuario", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.Vendedor.Empleado", "Empleado", true));
            // reglaHija points at the Empleado node just added, so NumeroEmpleado becomes its
            // child.
            reglaHija = reglaIntermedia.Hijos.Last();
            reglaHija.Hijos.Add(new ReglaPropiedad("Factura.Vendedor.Empleado.NumeroEmpleado", "Número Empleado", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);
            #endregion separadorVendedor

            #region propiedades de ficha de cliente
            // The FidelizacionCliente children include a path that goes one more level down
            // (TarjetaFidelizacion.Nombre) but is added as a direct leaf, without its own
            // intermediate node.
            reglaIntermedia = new ReglaPropiedad("Factura.FidelizacionCliente", "Tarjeta de Fidelización", false);
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.FidelizacionCliente.Numero", @"Número de Tarjeta", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.FidelizacionCliente.DiasRestanteVencimiento", @"Días para el vencimiento de puntos", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.FidelizacionCliente.Puntos", @"Puntos disponibles", true));
            reglaIntermedia.Hijos.Add(new ReglaPropiedad("Factura.FidelizacionCliente.TarjetaFidelizacion.Nombre", @"Nombre de la Tarjeta", true));
            reglaPrincipal.Hijos.Add(reglaIntermedia);
            #endregion propiedades de ficha de cliente
            // The root Factura node is returned holding every group and leaf added above, in the
            // order they were added.
            return reglaPrincipal;
        }

        #endregion (**)  ReglaPromociones
    }
}
