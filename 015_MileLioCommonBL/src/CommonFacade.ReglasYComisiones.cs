/*
 * Builds and serves the pieces of the promotion and commission rule engine that this facade
 * exposes. Two methods build ReglaPropiedad trees of the properties a rule may reference: one from
 * fixed paths plus the current product categories and product properties in the database, the
 * other entirely from fixed entries. The commission methods compile, save, generate and regenerate
 * commissions by delegating to ComisionesCommonMgr, and the product lookups delegate to
 * ProductoCommonMgr. Every public method sends any exception through
 * BLExceptionHandler.HandleException and throws what it returns. GetFacebookClient lazily builds
 * one FacebookClient held in class fields and clears it on any failure.
 */
using System.Collections.Generic;
using MileLio.Entities;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Utils;
using System;
using System.Diagnostics;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using System.Linq;
using Brilania.PromocionesCommons.Exceptions;
using MileLio.Commons.Utils;
using System.Data.Entity;
using Brilania.PromocionesCommons;
using MileLio.Commons.ClassExplorerUtils;
using Facebook;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region Promociones


        #region Reglas
        /// <summary>
        /// Returns a single root node named Linea whose children are rule properties of an invoice
        /// line; each node's first argument is its dotted path from Linea and its second is the
        /// text shown for it. In this method the third argument is true on every leaf and false on
        /// every node that is given children.
        /// </summary>
        public ReglaPropiedad GetPromocionesPorpiedadesArticulo()
        {
            List<PropiedadProductoLOV> propsConValoresIngresados;
            try
            {
                // The context lives only for this call, so the category names and property values
                // are read fresh each time the tree is requested.
                using (var ctx = CreateNewContext())
                {

                    #region Listar las Propiedades de Productos actuales
                    // obtengo todos las propiedades que tengan por lo menos un valor ingresado.
                    propsConValoresIngresados = new ProductoCommonMgr(ctx, CallerUser,Empresa,Sucursal).GetPropiedadesProductos();
                    // obtengo todas las categorias
                    var nombresCategorias = ctx.EmptyCategoriaProductoSet.Select(x => x.Nombre).ToList();
                    #endregion
                    #region Armar la Jerarquía de Reglas
                    // The fixed part of the tree mirrors the navigation path from a line through
                    // SKUEmpresa to Calidad, ProductoEmpresa, Producto and SKU, so each child path
                    // extends its parent's path by one segment.
                    var propLinea = new ReglaPropiedad("Linea", "Linea", false)
                    {
                        Hijos = new List<ReglaPropiedad>
                        {
                            new ReglaPropiedad("Linea.CodigoProducto", "Código Producto", true),
                            new ReglaPropiedad("Linea.CodigoSKU", "Código SKU", true),
                            new ReglaPropiedad("Linea.Descuento", "Descuento", true),
                            new ReglaPropiedad("Linea.ImporteLinea", "Importe de Línea", true),
                            new ReglaPropiedad("Linea.Impuesto", "Impuesto", true),
                            new ReglaPropiedad("Linea.NombreProducto", "Nombre Producto", true),
                            new ReglaPropiedad("Linea.PrecioLineaImpuestoInc", "Precio Línea IVA Inc", true),
                            new ReglaPropiedad("Linea.PrecioUnitario", "Precio Unitario", true),
                            new ReglaPropiedad("Linea.PrecioUnitarioImpuestoInc", "Precio Unitario IVA Inc", true),
                            new ReglaPropiedad("Linea.PrecioUnitarioLista", "Precio Unitario Lista", true),
                            new ReglaPropiedad("Linea.PrecioUnitarioMasDescuentos", "Precio Unitario más Descuentos", true),
                            new ReglaPropiedad("Linea.SKUEmpresa", "Artículo", false)
                            {
                                Hijos = new List<ReglaPropiedad>
                                {
                                    new ReglaPropiedad("Linea.SKUEmpresa.Calidad", "Calidad", false)
                                    {
                                        // Nested Hijos lists are filled in object initializers, so
                                        // the whole fixed subtree exists before the loops below
                                        // append to propLinea.Hijos.
                                        Hijos = new List<ReglaPropiedad>
                                        {
                                            new ReglaPropiedad("Linea.SKUEmpresa.Calidad.Codigo", "Código", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.Calidad.Descuento", "Descuento", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.Calidad.EsVendible", "Es Vendible", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.Calidad.Nombre", "Nombre", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.Calidad.Orden", "Orden", true),
                                        }
                                    },
                                    new ReglaPropiedad("Linea.SKUEmpresa.CodigoInterno", "Código Interno", true),
                                    new ReglaPropiedad("Linea.SKUEmpresa.EsSaldo", "Es Saldo", true),
                                    new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa", "Prodcuto", false)
                                    {
                                        Hijos = new List<ReglaPropiedad>
                                        {
                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Activo", "Activo", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.ALiquidar", "A Liquidar", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.EdadRequeridaVTA", "Edad Requerida Venta", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.GarantiaDias", "Garantía Días", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.HabilitadoVenta", "Habilitado Venta", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Importado", "Importado", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto", "Producto", false)
                                            {
                                                Hijos = new List<ReglaPropiedad>
                                                {
                                                    new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto.CodigoInterno", "Código Interno", true),
                                                    new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto.Nombre", "Nombre", true),
                                                    new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto.Temporalidad", GetEnumToolTipForRules<TemporalidadProducto,TemporalidadProductoLabelConverter>(), true),

                                                    new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto.Temporada", "Temporada", false)
                                                    {
                                                        Hijos = new List<ReglaPropiedad>
                                                        {
                                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto.Temporada.Activo", "Activa", true),
                                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto.Temporada.Codigo", "Código", true),
                                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto.Temporada.Nombre", "Nombre", true),
                                                        }
                                                    },
                                                    new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto.UnidadGestion", "Temporada", false)
                                                    {
                                                        Hijos = new List<ReglaPropiedad>
                                                        {
                                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto.UnidadGestion.Codigo", "Código", true),
                                                            new ReglaPropiedad("Linea.SKUEmpresa.ProductoEmpresa.Producto.UnidadGestion.Nombre", "Nombre", true),
                                                        }
                                                    },
                                                }
                                            },
                                        }
                                    },
                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU", "Artículo", false)
                                    {
                                        Hijos = new List<ReglaPropiedad>
                                        {
                                            new ReglaPropiedad("Linea.SKUEmpresa.SKU.ContabilizaStock", "Contabiliza Stock", true),
                                            new ReglaPropiedad("Linea.SKUEmpresa.SKU.Talle", "Talle", false)
                                            {
                                                Hijos = new List<ReglaPropiedad>
                                                {
                                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU.Talle.CantValores", "Cantidad Valores", true),
                                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU.Talle.Codigo", "Código", true),
                                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU.Talle.Nombre", "Nombre", true),
                                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU.Talle.Orden", "Orden", true),
                                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU.Talle.Valor1", "Valor 1", true),
                                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU.Talle.Valor2", "Valor 2", true),
                                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU.Talle.Valor3", "Valor 3", true),
                                                }
                                            },
                                            new ReglaPropiedad("Linea.SKUEmpresa.SKU.Temporada", "Temporada", false)
                                            {
                                                Hijos = new List<ReglaPropiedad>
                                                {
                                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU.Temporada.Activo", "Activa", true),
                                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU.Temporada.Codigo", "Código", true),
                                                    new ReglaPropiedad("Linea.SKUEmpresa.SKU.Temporada.Nombre", "Nombre", true),
                                                }
                                            },
                                        }
                                    },
                                }
                            },
                            new ReglaPropiedad("Linea.TotalImpuesto", "Total Impuestos", true),
                            new ReglaPropiedad("Linea.TotalLinea", "Total Línea", true)

                        }
                    };


                    // agrego los grupos (los código y los valores serán agregados en la regla de la línea) ya que no dependen del conjunto de válidos
                    foreach (var nombreCategoria in nombresCategorias)
                    {
                        // Each category adds two leaves directly under Linea, one with a _Codigo
                        // suffix and one with _Valor, built from the category name after
                        // StringUtils.QuitSpaces_Dots_Dash; their labels use the raw name plus "
                        // código" or " valor".
                        propLinea.Hijos.Add(new ReglaPropiedad("Linea." + StringUtils.QuitSpaces_Dots_Dash(nombreCategoria) + "_Codigo", nombreCategoria + " código", true));
                        // Because both paths come from the same normalized name, two categories
                        // that normalize to the same text would produce duplicate paths; nothing
                        // here filters them.
                        propLinea.Hijos.Add(new ReglaPropiedad("Linea." + StringUtils.QuitSpaces_Dots_Dash(nombreCategoria) + "_Valor", nombreCategoria + " valor", true));
                    }

                    // Linea.<nombre_propiedad_sin_espacios> es el valor actual de la propiedad del producto cuyo nombre se indica.
                    foreach (var propiedad in propsConValoresIngresados)
                    {
                        // The label of a product-property leaf is not its name but its current
                        // values joined with commas by StringUtils.Flatten, so the rule editor
                        // shows which values exist.
                        propLinea.Hijos.Add(new ReglaPropiedad("Linea." + StringUtils.QuitSpaces_Dots_Dash(propiedad.Nombre), StringUtils.Flatten(propiedad.ValoresActuales, ","/*separator*/), true));
                    }
                    #endregion


                    // Returning inside the using block disposes the context only after the tree is
                    // fully built; the tree itself holds only strings.
                    return propLinea;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including creating the context or reading categories, reaches the
                // handler, and the exception it returns is what the caller sees.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Builds a fixed tree of external-system conditions without touching the database, so it
        /// cannot fail on data and has no exception handling.
        /// </summary>
        public List<ReglaPropiedad> GetPromocionesPropiedadesSistemasExternos()
        {
            // Top level holds two groups, social networks and agreements; the agreements group is
            // given an empty label.
            List<ReglaPropiedad> ret = new List<ReglaPropiedad>
                {
                    new ReglaPropiedad("Redes Sociales", "Redes Sociales", false)
                    {
                        Hijos = new List<ReglaPropiedad>
                        {
                            new ReglaPropiedad("Facebook", "Facebook", false)
                            {
                                // Leaf keys hold a system name and a code joined by a comma, in
                                // most entries each quoted as a string literal, so they can be
                                // inserted as call arguments in a rule text.
                                Hijos = new List<ReglaPropiedad>
                                {
                                    new ReglaPropiedad("\"Facebook\",\"Page_Fan\"", "Like en Página", true)
                                }
                            },
                        }
                    },
                    new ReglaPropiedad("Convenios", "", false)
                    {
                        Hijos = new List<ReglaPropiedad>
                        {
                            new ReglaPropiedad("Groupon", "Groupon", false)
                            {
                                // Each agreement has its own group node whose children are the
                                // specific codes it accepts; adding a new code means adding a leaf
                                // in the same key format.
                                Hijos = new List<ReglaPropiedad>
                                {
                                    new ReglaPropiedad("Groupon,PROMO_LV_65", "Promoción PROMO_LV_65", true)
                                }
                            },

                            new ReglaPropiedad("ElPais", "El País", false)
                            {
                                Hijos = new List<ReglaPropiedad>
                                {
                                    new ReglaPropiedad("\"ElPais\",\"TarjetaValida\"", "Tarjeta Válida", true)
                                }
                            },
                            new ReglaPropiedad("LaNacion", "La Nación", false)
                            {
                                Hijos = new List<ReglaPropiedad>
                                {
                                    new ReglaPropiedad("\"LaNacion\", \"Tarj_Celeste\"", "Tarjeta Celeste", true),
                                    new ReglaPropiedad("\"LaNacion\", \"Tarj_Azul\"", "Tarjeta Azul", true)
                                }
                            },
                            new ReglaPropiedad("mileLio", "mileLio", false)
                            {
                                Hijos = new List<ReglaPropiedad>
                                {
                                    new ReglaPropiedad("\"mileLio\", \"CUPON_DTO\"", "Cupón de Descuento", true),
                                }
                            },
                        }
                    },

                };
            return ret;
        }
        #endregion

        /// <summary>
        /// Removes a product property by name through ProductoCommonMgr and persists it in the same
        /// context.
        /// </summary>
        public void DeletePopiedadesProducto(string NombrePropiedad)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).DeletePopiedadProducto(NombrePropiedad);
                    // SaveChanges runs only after the manager returns, so a failure in the manager
                    // leaves nothing written.
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The handler is also given the Orden type name as context for the error.
                throw BLExceptionHandler.HandleException(ex, typeof(Orden).Name);
            }
        }


        #endregion
        #region util

        /// <summary>
        /// Builds a tooltip text listing each value of enum E, one per line, using converter C to
        /// get each value's label.
        /// </summary>
        private string GetEnumToolTipForRules<E,C>()
             where E : struct, IConvertible
            where C : EnumLabelConverter
        {
            // The generic constraint only limits E to value types implementing IConvertible, so
            // enum-ness is checked at run time.
            if (!typeof(E).IsEnum)
                throw new ArgumentException("E debe ser un Enum. Es un " + typeof(E).Name);
            string msgValues = "";
            // Activator.CreateInstance needs C to have a public parameterless constructor; a new
            // converter is created on each call.
            var converter = Activator.CreateInstance(typeof(C)) as EnumLabelConverter;
            // Enum.GetValues returns values in ascending order of their underlying numbers, which
            // sets the order of the lines.
            foreach (E acValue in Enum.GetValues(typeof(E)))
            {
                var acValueStr = acValue.ToString();
                // The converter is called with only the value, the target type, parameter and
                // culture all null.
                var acStrLabel = converter.Convert(acValue, null, null, null) as string;
                // The assertion only runs in debug builds; it flags a converter that has no label
                // for some value.
                Debug.Assert(acStrLabel != null, "el Converter '"+typeof(C).Name+"' debe llenar el valor del EnumLabel para el item '"+acValueStr+"'");
                // When name and label match ignoring case and surrounding spaces, only the label
                // is shown, uppercased and trimmed; otherwise the line is "Name (Label)". For
                // example a value Alta labelled alta gives ALTA, while a value Alta labelled
                // Temporada alta gives Alta (Temporada alta).
                var acItemMsg = StringUtils.EqualsIgnoreCaseTrimmed(acValueStr, acStrLabel)
                                     ? StringUtils.TrimOrEmpty(acStrLabel.ToUpper())
                                     : string.Format("{0} ({1})", acValueStr, acStrLabel);
                // Every item, including the last, gets a trailing newline here.
                msgValues += acItemMsg + "\n";
            }
            // Cuts the final character, the newline added after the last item, so the text ends on
            // the last value.
            return msgValues.Substring(0, msgValues.Length - 1);
        }
        #endregion

        #region comisiones
        public List<ReglaFuncion> GetPromocionesFunciones()
        {
            // Passes null to ReglasUtil; no context or facade state is used.
            return ReglasUtil.GetPromocionesFunciones(null);
        }
        public List<ReglaFuncion> GetPromocionesAcciones()
        {
            return ReglasUtil.GetPromocionesAcciones(null);
        }

        /// <summary>
        /// Returns the commission rule group effective on the given date for the facade's current
        /// branch.
        /// </summary>
        public PromocionesGrupo GetGrupoComisionesSucursal(DateTime fecha, QueryHelper qHelper = null)
        {
            // The context comes from GetContext with the caller's QueryHelper, and the same pair
            // is passed to DisposeIfNeeded in finally, so release runs on both success and
            // failure.
            var ctx = GetContext(qHelper);
            try
            {
                var grupoDeReglas = new ComisionesCommonMgr(ctx, CallerUser,Empresa,Sucursal).GetEffectiveComsGrupoReglas(fecha, Sucursal.GetEntityID());
                return grupoDeReglas;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Expands the function tree below topNode by cantNiveles levels through
        /// ComisionesCommonMgr, in a context that lives only for this call.
        /// </summary>
        public CallabeRuleMethod GetArbolFuncionesHijos(CallabeRuleMethod topNode, int cantNiveles)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    return new ComisionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetArbolFuncionesHijos(topNode, cantNiveles);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Compiles a commission rule and, only if compilation succeeds, saves the Promocion.
        /// </summary>
        public void SaveReglaComsion(Promocion e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    #region RULE COMPILE - Compilación de reglas de Comisiones
// En las reglas de Cliente, acá se tildan todas las funciones válidas para 
                    // que no se manden a evaluar en todas las facturas: ver TAREA #44527 en defect.
                    try
                    {
                        // Compilation runs before any save with the valid-functions check turned
                        // on, so a rule that fails to parse is never written.
                        new ComisionesCommonMgr(ctx,  CallerUser, Empresa, Sucursal).CompileComsRegla(e, true);
                    }
                    catch (RulesParserMainException ex)
                    {
                        // Parser errors become a BusinessException keeping the parser's message
                        // and the original as inner exception; the outer catch then passes it to
                        // the handler with the entity.
                        throw new BusinessException(ex.Message, ex);
                    }
                    #endregion

                    // When IDEmpresa is 0 and an Empresa object is attached, the key is copied
                    // from it; for example IDEmpresa 0 with Empresa.ID 7 becomes 7, while a
                    // non-zero IDEmpresa is kept as is.
                    e.IDEmpresa = e.IDEmpresa == 0 && e.Empresa != null
                                      ? e.Empresa.ID
                                      : e.IDEmpresa;
                    // The Empresa object is removed after its key is copied, so only the foreign
                    // key goes into the graph given to ApplyChanges.
                    e.Empresa = null;
                    // ApplyChanges takes the entity's own tracked state (added or modified) into
                    // this fresh context before saving.
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    // After a successful save the entity's tracked changes are accepted so the
                    // caller's copy no longer reports pending changes.
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// Compiles a rule without saving it; the caller decides whether valid functions are
        /// checked, and this method calls no SaveChanges.
        /// </summary>
        public void CompilarComision(Promocion e, bool chequearFuncionesValidas)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    #region RULE COMPILE - Compilación de reglas de Comisiones
                    // En las reglas de Cliente, acá se tildan todas las funciones válidas para 
                    // que no se manden a evaluar en todas las facturas: ver TAREA #44527 en defect.
                    try
                    {
                        new ComisionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).CompileComsRegla(e, chequearFuncionesValidas);
                    }
                    catch (RulesParserMainException ex)
                    {
                        // Same translation as in SaveReglaComsion: parser errors are rethrown as
                        // BusinessException before the outer handler sees them.
                        throw new BusinessException(ex.Message, ex);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// Computes the seller commission for one invoice with the given rule group and business
        /// variables, delegating fully to ComisionesCommonMgr.
        /// </summary>
        public PromocionAplicada GenerateComisionVendedor(Factura factura, EntityID<TipoEmpleado> tipoEmpleadoVendedor, PromocionesGrupo grupoReglas, List<VariableNegocio> variablesNegocio, bool forTesting)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // No SaveChanges is called here, so anything the manager adds to this context
                    // is dropped when it is disposed; the result is only returned.
                    return new ComisionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).
                        GenerateComisionVendedor(factura, tipoEmpleadoVendedor, grupoReglas, variablesNegocio, forTesting);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Recomputes commissions for one seller and branch over a date range with a new employee
        /// type.
        /// </summary>
        public List<PromocionAplicada> ReGenerateComisionVendedor(DateTime fechaDesde, DateTime fechaHasta, EntityID<Usuario> idUsuarioVendedor,
                                                            EntityID<Sucursal> sucursal, EntityID<TipoEmpleado> nuevoTipoEmpleadoVendedor)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var ret = new ComisionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).
                                ReGenerateComisiones(fechaDesde, fechaHasta, idUsuarioVendedor, sucursal, nuevoTipoEmpleadoVendedor);
                    // Unlike GenerateComisionVendedor, changes made by the manager are saved
                    // before the list is returned.
                    ctx.SaveChanges();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns all business variables effective on the given date, using the same QueryHelper
        /// context pattern as GetGrupoComisionesSucursal.
        /// </summary>
        public List<VariableNegocio> GetEffectiveVariablesNegocio(DateTime fecha, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                return new ComisionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetAllEffectiveVariablesNegocioForDate(fecha);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Passes the optional recalculation id straight to the manager; what null selects is
        /// decided there.
        /// </summary>
        public List<RecalculoComisionSelectionData> GetRecalculoComisiones(long? idRecalculoComision, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                return new ComisionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetRecalculoComisiones(idRecalculoComision);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        #endregion comisiones


        #region rules params
        /// <summary>
        /// The qHelper argument is not used; a new context is created and disposed within the call.
        /// </summary>
        public List<Calidad> GetAllCalidadesHabilitadas(QueryHelper qHelper = null)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    return new ProductoCommonMgr(ctx, CallerUser,Empresa,Sucursal).GetAllCalidadesHabilitadas();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the manager's tuple of two UnidadGestion lists unchanged, in its own fresh
        /// context.
        /// </summary>
        public Tuple<List<UnidadGestion>, List<UnidadGestion>> GetAllUnidadGestionYHabilitadas(QueryHelper qHelper = null)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    return new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetAllUnidadGestionHabilitadas();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion rules params

        #region facebook
        /// <summary>
        /// Returns the shared FacebookClient, building it on first use; facebookClientInstance,
        /// appID, appSecret and pageID are fields of the class, so all calls share one client.
        /// </summary>
        private FacebookClient GetFacebookClient()
        {
            try
            {
                // The client is built only when the field is null; once set, later calls return it
                // without contacting Facebook or the database.
                if (facebookClientInstance == null)
                {
                    facebookClientInstance = new FacebookClient();
                    // Asks the Graph API for an app access token with the client-credentials
                    // grant, using the app id and secret fields.
                    dynamic appToken = facebookClientInstance.Get("oauth/access_token", new
                    {
                        client_id = appID,
                        client_secret = appSecret,
                        grant_type = "client_credentials"
                    });
                    // Replaces the anonymous client with one that carries the app token, which is
                    // the token used for the page lookup below.
                    facebookClientInstance = new FacebookClient(appToken.access_token);

                    using (var ctx = CreateNewContext())
                    {
                        // Reads the external-system row for Facebook; only the first match is
                        // used.
                        var sistemaExterno = ctx.SistemaExternoSet.Where(x => x.Implementacion.ToUpper().StartsWith("facebook")).FirstOrDefault();
                        // A missing row is reported as a warning, not an error, and the catch
                        // below resets the client so the next call starts over.
                        if (sistemaExterno == null)
                            throw new BusinessException("No está configurado el acceso a Facebook", ExceptionType.Warning);

                        // ConexionDatos is read as comma-separated key=value entries, and the
                        // first entry whose key starts with USR_TK (case-insensitive) supplies the
                        // user token; PAGE_ID is found the same way.
                        var tokenParam = sistemaExterno.ConexionDatos.Split(',').Where(x => x.ToUpper().StartsWith("USR_TK")).FirstOrDefault();
                        var pageIdParam = sistemaExterno.ConexionDatos.Split(',').Where(x => x.ToUpper().StartsWith("PAGE_ID")).FirstOrDefault();
                        if (tokenParam == null)
                            throw new BusinessException("Conexión a facebook mal configurada. Falta el Token", ExceptionType.Error);
                        if (pageIdParam == null)
                            throw new BusinessException("Conexión a facebook mal configurada. Falta el PAGE_ID", ExceptionType.Error);

                        // Takes the text between the first and second '='; for example the entry
                        // USR_TK=abc gives abc.
                        var userToken = tokenParam.Split('=')[1];
                        var pageIdValue = pageIdParam.Split('=')[1];

                        // The page is looked up while the client still uses the app token, and its
                        // id is kept in the pageID field.
                        dynamic page = facebookClientInstance.Get(pageIdValue + "?fields=id");
                        pageID = (string)page.id;
                        // The user token is set only after the page lookup, so all later calls
                        // through the shared client use the user token.
                        facebookClientInstance.AccessToken = userToken;
                    }
                }
                return facebookClientInstance;
            }
            catch (FacebookOAuthException ex)
            {
                // Any OAuth failure clears the field so a half-built client is never reused; error
                // code 803 is turned into a BusinessException with its own message.
                facebookClientInstance = null;
                if (ex.ErrorCode == 803)
                    throw new BusinessException("Usuario no encontrado en Facebook", ExceptionType.Error);
                throw BLExceptionHandler.HandleException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure also clears the field before going to the handler, so the next
                // call retries the whole setup.
                facebookClientInstance = null;
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion facebook
    }
}
