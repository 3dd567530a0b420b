/*
 * Lists the configured document types, finds an existing document that already uses a manual or
 * contingency series and number, works out a line's tax through a pluggable implementation, and
 * gets a document ready to print and then prints it. PreparePrintDocument checks the printer
 * configuration, can store a caller-given series and number, and runs the PrepareForPrint stored
 * procedure. It returns the local printer mapping that RealPrintDocument then takes to choose
 * between a report layout and a custom DLL. All queries go through the shared Context and are
 * limited by the manager's Empresa, Sucursal and CallerUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.Utils;
using DevExpress.XtraPrinting;
using System.Drawing;
using System.Drawing.Printing;
using MileLio.Common.BL.Model;
using Image = System.Drawing.Image;
using Font = System.Drawing.Font;
using MileLio.Common;
using MileLio.Commons;
using static MileLio.Commons.Utils.LogHelper;

namespace MileLio.Common.BL {
    /// <summary>
    /// Manager de documentos, contiene todas funcinoalidades de documentos
    /// </summary>
    public partial class DocumentoCommonMgr : BLManager {
        
        /// <summary>
        /// Busca todos los Tipos de documentos configurados en la DB
        /// </summary>
        /// <returns>Lista de tipos de documento</returns>
        public List<TipoDocumentoSelectionData> GetTiposDocumento() {
            // The projection runs in the query, so Thumbnail comes through the ImagenMenu
            // navigation. MueveCaja is true whenever the type has a cash movement type set.
            return Context.EmptyTipoDocumentoSet
                .Select(x => new TipoDocumentoSelectionData() {
                    ID = x.IDTipoDocumento,
                    Codigo = x.Codigo,
                    Nombre = x.Nombre,
                    InternoSistema = x.InternoSistema,
                    AdmiteCancelacion = x.AdmiteCancelacion,
                    CalculaImpuestos = x.CalculaImpuestos,
                    EsContado = x.EsContado,
                    EsDevolucion = x.EsDevolucion,
                    GeneraAsiento = x.GeneraAsiento,
                    Modo = (ModoTipoDocumento)x.tModo,
                    MueveStock = x.MueveStock,
                    MueveCaja = x.IDTipoMovimientoCaja.HasValue,
                    PreImpresoCorrelativo = x.PreImpresoCorrelativo,
                    RequiereFactura = x.RequiereFactura,
                    Tipo = (TipoDoc)x.tTipo,
                    IDImagenMenu = x.IDImagenMenu,
                    Thumbnail = x.ImagenMenu.Thumbnail
                }).ToList();
        }

        /// <summary>
        /// Verifica si el documento dado ya existe creado en algún otro documento
        /// modo manual. Si existe otro documento se retorna su ID.  
        /// </summary>
        public long? CheckDocumentoManualExistente(Documento doc) {
            // Works out the document's mode. A loaded type counts only if its Manual flag is set.
            // With no loaded type, the mode is read by ID, and First() throws if that ID doesn't
            // exist. Any other case gives null, which skips both duplicate checks.
            ModoTipoDocumento? modoDoc;
            if (doc.TipoDocumento != null && doc.TipoDocumento.Manual)
                modoDoc = doc.TipoDocumento.Modo;
            else if (doc.TipoDocumento == null && doc.IDTipoDocumento != default(long))
                modoDoc = (ModoTipoDocumento)Context.GetEmptyTipoDocumentoSet().Where(x => x.IDTipoDocumento == doc.IDTipoDocumento).Select(x => x.tModo).First();
            else
                modoDoc = null;

            // In Manual mode a duplicate is a document in the same company with the same type,
            // series, number and branch.
            if (modoDoc == ModoTipoDocumento.Manual) {
                // The type and branch IDs come from IDsHelper.ReferenceID instead of the
                // navigation properties directly.
                var idReferenceDoc = IDsHelper.ReferenceID(doc, x => x.TipoDocumento);
                var idReferenceSucursal = IDsHelper.ReferenceID(doc, x => x.Sucursal);
                var existingID = Context
                                    .EmptyDocumentoSet.FilterEmpresa<Documento>(Empresa)
                                    .Where(x => x.IDTipoDocumento == idReferenceDoc
                                             && x.SerieInterna == doc.SerieInterna
                                             && x.NumeroInterno == doc.NumeroInterno
                                             && x.IDSucursal == idReferenceSucursal)
                                    .Select(x => x.IDDocumento)
                                    .FirstOrDefault();

                // FirstOrDefault gives 0 when nothing matches. Leaving out doc.ID keeps a saved
                // document from matching itself. For example, if doc 15 is being checked and the
                // query returns 15, the method returns null.
                if (existingID > 0 && existingID != doc.ID)
                    return existingID;
            } else if (modoDoc == ModoTipoDocumento.ManualContingencia || modoDoc == ModoTipoDocumento.Contingencia) {
                // Both contingency modes share one numbering. The match ignores type and branch,
                // so a ManualContingencia A/7 clashes with a Contingencia A/7 anywhere in the
                // company.
                int[] modosContingencia = new int[] { (int)ModoTipoDocumento.ManualContingencia, (int)ModoTipoDocumento.Contingencia };

                var existingID = Context.EmptyDocumentoSet.FilterEmpresa<Documento>(Empresa)
                                    .Where(x => modosContingencia.Contains(x.TipoDocumento.tModo) && x.SerieInterna == doc.SerieInterna && x.NumeroInterno == doc.NumeroInterno)
                                    .Select(x => x.IDDocumento)
                                    .FirstOrDefault();

                if (existingID > 0 && existingID != doc.ID)
                    return existingID;
            }

            return null;
        }

        
        /// <summary>
        /// Finds the tax implementation for the product's tax and throws with its implementation ID
        /// if none is found. The line's Impuesto value is passed as a double together with the
        /// price.
        /// </summary>
        public decimal CalcularImpuesto(Factura factura, FacturaLinea linea, decimal precio) {
            IImpuesto impuestoInterface = GetImpuestoInterface(linea.SKUEmpresa.ProductoEmpresa.Impuesto);
            if (impuestoInterface == null)
                throw new BusinessException(string.Format(Messages.Impuestos_ImplementacionNotFound,
                    linea.SKUEmpresa.ProductoEmpresa.Impuesto.IDImpuestoImplementacion), ExceptionType.BUSINESS);

            return impuestoInterface.CalcluarImpuesto(factura, linea, Convert.ToDouble(linea.Impuesto), precio);
            
        }

        #region Private
        /// <summary>
        /// Each registered IImpuesto extension type is built through its parameterless constructor,
        /// on every call. The first one whose GetImpuestoID equals the tax's implementation ID is
        /// returned. Any failure while listing, building or asking a type is wrapped in a
        /// BusinessException. The method returns null when nothing matches.
        /// </summary>
        private IImpuesto GetImpuestoInterface(Impuesto impuesto) {
            try {
                List<Type> factoryTypes = new ConfiguracionCommonMgr(Context, CallerUser, Empresa,Sucursal)
                    .GetExtensionesTypes(typeof(IImpuesto));

                foreach (var type in factoryTypes) {
                    var factoryInstance = (IImpuesto)type.GetConstructor(Type.EmptyTypes).Invoke(null);

                    if (factoryInstance.GetImpuestoID() == impuesto.IDImpuestoImplementacion)
                        return factoryInstance;
                }
            } catch (Exception e) {
                var msg = ResourceHelper.GetExceptionMsg("GetImpuestoException");
                throw new BusinessException(msg, e, ExceptionType.BUSINESS);
            }

            return null;
        }
        #endregion

        #region Print Preparation

        public MapeoImpresoraLocal PreparePrintDocument(EntityID<Documento> documentoID, EntityID<TipoDocumento> tipoDocID, EntityID<POS> posID,
                                                            int cantLineas, DateTime? fechaDocumento = null,
                                                            string serieInterna = null, long? nroInterno = null, bool doNotUpdateNumerador = false, bool saveChanges = true, bool isReimpresion = false) {
            // A reprint keeps the document's series and number.
            var documento = documentoID; var tipoDocumento = tipoDocID; var idPos = posID; var fechaDocumentoManual = fechaDocumento;
            var serieInternaManual = serieInterna; var numeroInternoManual = nroInterno; doNotUpdateNumerador |= isReimpresion;
            LogFacturacionMessage("Inicio: PreparePrintDocument");
            if (documento == null) throw new ArgumentNullException("documento");
            if (tipoDocumento == null) throw new ArgumentNullException("tipoDocumento");

            // The mapping may be null here. It is required only when the type prints (mode not
            // None) or when a manual series and number are applied.
            var mapeoImpresora = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).FindMapeoImpresoraLocal(tipoDocumento, idPos);
            // Single() throws if the document type ID doesn't exist.
            var modoImpresion = (ModoImpresion)Context.EmptyTipoDocumentoSet.Where(x => x.IDTipoDocumento == tipoDocumento.ID).Select(x => x.tModoImpresion).Single();

            if (modoImpresion != ModoImpresion.None) {
                if (mapeoImpresora == null) {
                    var tipoDocNombre = Context.EmptyTipoDocumentoSet
                                                .Where(x => x.IDTipoDocumento == tipoDocumento.ID)
                                                .Select(x => x.Nombre)
                                                .FirstOrDefault();
                    throw new BusinessException(string.Format(Messages.ConfiguracionImpresoras_MapeoImpresoraNotFound, tipoDocNombre), ExceptionType.CONFIGURATION);
                }

                // This only checks that the virtual printer has a numerator form. The manual
                // branch below later loads that same form with First().
                FormularioNumerador formNum = Context.EmptyFormularioNumeradorSet.Where(x => x.IDImpresora == mapeoImpresora.IDImpresoraVirtual).FirstOrDefault();
                if (formNum == null)
                    throw new BusinessException(Messages.ConfiguracionImpresoras_Error, ExceptionType.CONFIGURATION);
            }


            // By default the print date is the local clock and the document date comes from
            // CommonFacade.FechaActual. A manual date replaces both.
            var fechaImpresion = DateTime.Now;
            var fechaActual = CommonFacade.FechaActual();
            if (fechaDocumentoManual.HasValue) {
                fechaImpresion = fechaDocumentoManual.Value;
                fechaActual = fechaDocumentoManual.Value;
            }

            // Needs a non-blank series, a number, and numerator updates left on. For example, a
            // reprint with series "A" and number 10 still gives false, because isReimpresion
            // turned on doNotUpdateNumerador.
            var manualPrinting = !doNotUpdateNumerador && !StringUtils.IsNullOrWhiteSpace(serieInternaManual) && numeroInternoManual.HasValue;

            //si llega serie y numero interno por parametro (Ej. Antes de chequear DGI, necesito ver cual es el proximo numero que va a dar impresora)
            if (manualPrinting && mapeoImpresora == null) {
                var tipoDocNombre = Context.EmptyTipoDocumentoSet
                                            .Where(x => x.IDTipoDocumento == tipoDocumento.ID)
                                            .Select(x => x.Nombre)
                                            .FirstOrDefault();
                throw new BusinessException(string.Format(Messages.ConfiguracionImpresoras_MapeoImpresoraNotFound, tipoDocNombre), ExceptionType.CONFIGURATION);
            }
            // The given series and number are written to the document before PrepareForPrint runs,
            // so the procedure prepares those values. They are saved only when saveChanges is
            // true. The procedure gets -1 as ID_Impresora when there is no mapping.
            if (manualPrinting) {
                //primero guardo en el doc los dos datos que llegaron para asegurar que se van a preparar para imprimir los que llegaron
                var doc = Context.EmptyDocumentoSet.Where(x => x.IDDocumento == documento.ID).First();
                doc.StartTracking();
                doc.SerieInterna = serieInternaManual;
                doc.NumeroInterno = numeroInternoManual.Value;
                Context.ApplyChanges(doc);
                if (saveChanges) Context.SaveChanges();
            }
            //Preparo los datos del doc como para imprimir
            Context.ExecuteStoreProcedure("PrepareForPrint", 30, new StoredProcedureParameter[] {
                new StoredProcedureParameter("ID_Documento", documento.ID, DbType.Int64, false, ParameterDirection.Input),
                new StoredProcedureParameter("ID_POS", idPos.ID, DbType.Int64, false, ParameterDirection.Input),
                new StoredProcedureParameter("Fecha_Impresion", fechaImpresion , DbType.DateTime, false, ParameterDirection.Input),
                new StoredProcedureParameter("Fecha_Documento", fechaActual, DbType.DateTime, false, ParameterDirection.Input),
                new StoredProcedureParameter("ID_Impresora", mapeoImpresora != null ? mapeoImpresora.IDImpresoraVirtual : -1L, DbType.Int64, false, ParameterDirection.Input),                
                new StoredProcedureParameter("ID_Usuario_Creacion", CallerUser.ID, DbType.Int64, false, ParameterDirection.Input),
                new StoredProcedureParameter("Fecha_Creacion", DateTime.Now, DbType.DateTime, false, ParameterDirection.Input),
                new StoredProcedureParameter("Cant_Lineas_Doc", cantLineas, DbType.Int32, false, ParameterDirection.Input)
            });
            //si llega serie y numero interno por parametro
            if (manualPrinting) {
                //si el PrepareForPrint se ejecuto OK, actualizo el formulario numerador con los datos que llegaron por parametro
                var form = Context.FormularioNumeradorSet.Where(x => x.IDImpresora == mapeoImpresora.IDImpresoraVirtual).First();
                form.StartTracking();
                form.UltimaSerieImpresa = serieInternaManual;
                form.UltimoNumeroImpreso = numeroInternoManual;
                Context.ApplyChanges(form);
            }
            // The result is null only when the print mode is None and no mapping was found.
            // Callers pass this mapping on to RealPrintDocument.
            LogFacturacionMessage("Fin: PreparePrintDocument");
            return mapeoImpresora;
        }

        #endregion

        #region Real Print

        /// <summary>
        /// Movimientos-mode types print nothing. Otherwise the report layout is tried first, so it
        /// wins when both flags are set. Next comes the custom DLL, and if neither flag is set a
        /// configuration error is thrown.
        /// </summary>
        public void RealPrintDocument(IDocumentoSelectionData documento, TipoDocumento tipoDoc, MapeoImpresoraLocal mapeoImpresora) {
            LogFacturacionMessage("INICIANDO: RealPrintDocument");
            if (tipoDoc == null) throw new ArgumentNullException("tipoDoc");
            if (documento == null) throw new ArgumentNullException("documento");

            if (tipoDoc.ModoImpresion != default(ModoImpresion))
                throw new BusinessException(string.Format(Messages.ConfiguracionImpresoras_TipoDocNotConfiguredForPrinting, tipoDoc.Nombre), ExceptionType.BUSINESS);

            if (tipoDoc.Modo != ModoTipoDocumento.Movimientos) {
                if (mapeoImpresora.IsImpresionReporte) {
                    LogFacturacionMessage("  OBTENIENDO REPORTE");
                    ReporteLayout reporteLayout = Context.EmptyReporteLayoutSet.Where(x => x.IDReporteLayout == mapeoImpresora.IDReporteLayout.Value).FirstOrDefault();
                    LogFacturacionMessage("  REPORTE OBTENIDO");
                    // A layout ID that points to no row stops printing with a message that names
                    // the missing layout ID.
                    if (reporteLayout == null)
                        throw new BusinessException($"!!! Error al Imprimir el Documento. No se encontró el Reporte {mapeoImpresora.IDReporteLayout}. Vaya a la configuración de Impresoras y configure el reporte de impresión correspondiente.", ExceptionType.BUSINESS);

                    PrintDocumentWithReporteLayout(reporteLayout, documento, tipoDoc, mapeoImpresora);
                } else if (mapeoImpresora.IsImpresionCustomizada) {
                    // A custom print uses the same document, type and mapping, with no report
                    // layout lookup.
                    PrintDocumentWithCustomDll(documento, tipoDoc, mapeoImpresora);
                } else
                    throw new BusinessException(string.Format(Messages.ConfiguracionImpresoras_TipoDocNotConfiguredForPrinting, tipoDoc.Nombre), ExceptionType.BUSINESS);
            }
        }

        #endregion


    }
}
