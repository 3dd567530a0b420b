/*
 * Branch-level business logic for POS menu configurations, Vale entities and form numbering. All
 * queries and new entities are scoped by the Context, Pos, Sucursal and Empresa held by the base
 * manager. Two lookups pick menu entries for a document type at the current POS. CreateValeManual
 * checks a Factura and passes its client to CreateVale, which fills in expiry and pre-tax amounts
 * from the TipoDocumento and company IVA settings and returns an entity it never saves. The other
 * methods list a client's vales, test an expired vale against a per-branch parameter, find the
 * last document type printed at this POS and store a new book's last printed number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Utils;
using System.Data.Objects;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using System.Diagnostics;

namespace MileLio.Branch.BL
{
    internal class DocumentoMgr : BranchBLManager
    {
        [DebuggerStepThrough]
        internal DocumentoMgr(
            MileLioEntities context,
            Usuario callerUser,
            Sucursal sucursal,
            POS pos)
            : base(context, callerUser, sucursal, pos)
        { }
                
        /// <summary>
        /// Tries three ways, in order: the configuration matching the POS default billing
        /// TipoDocumento and default Moneda; failing that, the first Factura configuration whose
        /// TipoDocumento is EsContado; failing that, any Factura configuration of this POS. It
        /// returns null only when the POS has no Factura configuration at all.
        /// </summary>
        internal ConfiguracionMenuPOS GetTipoDocumentoDefaultForFacturacion()
        {
            var res = Context.ConfiguracionMenuPOSSet.Where(
                    tdu => tdu.POS.IDPOS == this.Pos.IDPOS
                    && tdu.TipoDocumento.tTipo == (int)Commons.Utils.TipoDoc.Factura
                    && tdu.TipoDocumento.IDTipoDocumento == this.Pos.TipoDocumentoFacturacionDefault.IDTipoDocumento
                    && tdu.Moneda.IDMoneda == this.Pos.MonedaFacturacionDefault.IDMoneda)
                    .FirstOrDefault();
            if (res != null)
                return res;

            // Both fallbacks are picked from this one materialized list, so the database is
            // queried only once more.
            var all = Context.ConfiguracionMenuPOSSet.Where(tdu => tdu.POS.IDPOS == this.Pos.IDPOS && tdu.TipoDocumento.tTipo == (int)Commons.Utils.TipoDoc.Factura).ToList();

            var resAux = all.Where(x => x.TipoDocumento.EsContado).FirstOrDefault();
            if (resAux != null)
                return resAux;
            else
                return all.FirstOrDefault();
        }

        /// <summary>
        /// The two branches differ only in eager loading TipoDocumento.ImagenMenu.
        /// onlyTiposDocManual null applies no mode filter, true keeps only Manual types and false
        /// keeps every non-Manual type. Results are always ordered by Orden.
        /// </summary>
        internal List<ConfiguracionMenuPOS> GetConfiguracionMenu(Commons.Utils.TipoDoc tipoDoc, 
            bool includeTipoDocumentoImage, bool? onlyTiposDocManual)
        {
            if (includeTipoDocumentoImage)
            {
                var cfgs = this.Context.ConfiguracionMenuPOSSet.Include(x => x.TipoDocumento.ImagenMenu)
                .Where(x => x.IDPOS == this.Pos.ID && x.TipoDocumento.tTipo == (int)tipoDoc);

                if (onlyTiposDocManual.HasValue)
                {
                    if (onlyTiposDocManual.Value)
                        cfgs = cfgs.Where(x => x.TipoDocumento.tModo == (int)Commons.Utils.TipoDocModo.Manual);
                    else 
                        cfgs = cfgs.Where(x => x.TipoDocumento.tModo != (int)Commons.Utils.TipoDocModo.Manual);
                }

                return cfgs.OrderBy(x => x.Orden).ToList();
            }
            else
            {
                var cfgs = this.Context.ConfiguracionMenuPOSSet
                .Where(x => x.IDPOS == this.Pos.ID && x.TipoDocumento.tTipo == (int)tipoDoc);

                if (onlyTiposDocManual.HasValue)
                {
                    if (onlyTiposDocManual.Value)
                        cfgs = cfgs.Where(x => x.TipoDocumento.tModo == (int)Commons.Utils.TipoDocModo.Manual);
                    else
                        cfgs = cfgs.Where(x => x.TipoDocumento.tModo != (int)Commons.Utils.TipoDocModo.Manual);
                }

                return cfgs.OrderBy(x => x.Orden).ToList();

            }
        }

        /// <summary>
        /// Validates the ids and that the factura has a Cliente, then delegates to CreateVale with
        /// that client and CommonFacade.FechaActual as the document date.
        /// </summary>
        internal Vale CreateValeManual(Factura factura, EntityID<Moneda> idMoneda, 
            EntityID<TipoDocumento> idTipoDoc,
            decimal monto, Common.BL.ParamObjects.SerieNumero numero)
        {     
            if (idMoneda == null)
                throw new ArgumentNullException("idMoneda");

            if (idTipoDoc == null)
                throw new ArgumentNullException("idTipoDoc");

            if (factura.Cliente == null)
                throw new BusinessException(Messages.CreacionVale_ClienteNotSetted, ExceptionType.Validation);

            return this.CreateVale(
                factura.GetReferenceEntityID<Factura, Cliente>(x => x.Cliente),
                idMoneda,
                monto,
                Common.BL.CommonFacade.FechaActual(),
                idTipoDoc,
                numero);
        }

        /// <summary>
        /// Builds a new Vale for the current Empresa, Sucursal and POS and returns it without
        /// calling ApplyChanges or saving. Persisting it is left to the caller.
        /// </summary>
        internal Vale CreateVale(EntityID<Cliente> idCliente, EntityID<Moneda> idMoneda,
            decimal montoIVAInc, DateTime fechaDoc, EntityID<TipoDocumento> idTipoDoc,
            Common.BL.ParamObjects.SerieNumero numero)
        {
            if (idMoneda == null)
                throw new ArgumentNullException("idMoneda");

            if (idTipoDoc == null)
                throw new ArgumentNullException("idTipoDoc");

            var vale = new Vale();
            // A null idCliente leaves the vale without a client instead of failing.
            if (idCliente != null)
                vale.IDCliente = idCliente.ID;
            vale.Empresa = Context.EmpresaSet.Single(x => x.IDEmpresa == this.Sucursal.IDEmpresa);
            vale.IDSucursal = this.Sucursal.ID;
            vale.IDPOS = this.Pos.ID;
            vale.FechaDocumento = fechaDoc;
            vale.IDMoneda = idMoneda.ID;
            vale.MontoIVAInc = montoIVAInc;
            vale.IDTipoDocumento = idTipoDoc.ID;
            // Without numero, the pre-printed serie and number stay unset.
            if (numero != null)
            {
                vale.SeriePreImpresaTemp = numero.Serie;
                vale.NumeroPreImpresoTemp = numero.Numero;
            }

            // First throws if idTipoDoc names no existing TipoDocumento. The expiry counts from
            // DateTime.Today, not from fechaDoc. For example, DiasVencimiento 30 gives today plus
            // 30 days, while 0 or a negative value leaves Vencimiento unset.
            var cantDiasVenc = Context.EmptyTipoDocumentoSet
                    .Where(x => x.IDTipoDocumento == idTipoDoc.ID).Select(x => x.DiasVencimiento).First();
            if (cantDiasVenc > 0)            
                vale.Vencimiento = DateTime.Today.AddDays(cantDiasVenc);

            var calculaImpuestos = Context.EmptyTipoDocumentoSet
                .Where(x => x.IDTipoDocumento == idTipoDoc.ID).Select(x => x.CalculaImpuestos).First();
            if (calculaImpuestos)
            {
                vale.IDImpuestoIVA = this.Empresa.IDImpuestoIVA;
                vale.ImpuestoIVA = Context.EmptyImpuestoSet.Single(x => x.IDImpuesto == this.Empresa.IDImpuestoIVA);
                // Removes IVA from the tax-inclusive amount. For example, Tasa 10 and montoIVAInc
                // 110 give 110 / 1.10 = 100.
                vale.MontoSinIVA = montoIVAInc / (1 + (decimal)vale.ImpuestoIVA.Tasa / 100);
            }
            else
            {
                // When the type computes no taxes, both amounts are equal and the IVA fields stay
                // unset.
                vale.MontoSinIVA = montoIVAInc;
            }

            return vale;
        }

        /// <param name="documentoIdentidad">puede ser el ruc, o nro de cedula</param>
        internal List<ValeSelectionData> GetVales(string documentoIdentidad, bool includeCancelados, bool includeUtilizados)
        {
            // Two spellings of the id are matched: one with hyphens stripped and one with a single
            // hyphen before the last character. For example, "1234567-8" becomes "12345678" and
            // "1234567-8". The hyphenated form is built only when something remains after
            // stripping.
            var docIdConGuion = "";
            if (!StringUtils.IsNullOrWhiteSpace(documentoIdentidad))
            {
                documentoIdentidad = documentoIdentidad.Replace("-", "");

                if (!StringUtils.IsNullOrWhiteSpace(documentoIdentidad))
                {
                    docIdConGuion = documentoIdentidad.Substring(0, documentoIdentidad.Length - 1)
                        + "-" + documentoIdentidad.Substring(documentoIdentidad.Length - 1);
                }
            }

            // Retail clients match on DocumentoIdentidad in either spelling. Any client also
            // matches when NumeroRegistroImpositivo equals the hyphen-free form, but never the
            // hyphenated one.
            var q =
                Context.EmptyValeSet.FilterEmpresaAndBorrados(Empresa)
                .Where(v =>
                         (v.Cliente is ClienteRetail
                            && 
                                (
                                    ((v.Cliente as ClienteRetail).DocumentoIdentidad.Equals(documentoIdentidad))
                                    || ((v.Cliente as ClienteRetail).DocumentoIdentidad.Equals(docIdConGuion))
                                )
                          )
                       || (v.Cliente.NumeroRegistroImpositivo.Equals(documentoIdentidad))
                );
            // Here a vale counts as cancelled when FechaCancelacion is set, and as used when
            // FacturaMedioPagoUso is set.
            if (!includeCancelados)
                q = q.Where(x => x.FechaCancelacion == null);
            if (!includeUtilizados)
                q = q.Where(x => x.FacturaMedioPagoUso == null);

            // The projection runs in the query itself. The emission serie and number come from the
            // first FacturasVendido if there is one, else from the first FacturasAutoGenerado,
            // else null and 0. Apellido is empty for clients that aren't ClienteRetail.
            return q.Select(v => new ValeSelectionData()
            {
                ID = v.IDDocumento,
                TipoDocumentoNombre = v.TipoDocumento.Nombre,
                VersionApp = v.VersionApp,
                Cancelado = v.FechaCancelacion != null,
                ClienteApellido = v.Cliente is ClienteRetail ? (v.Cliente as ClienteRetail).Apellido : "",
                ClienteNombre = v.Cliente.Nombre,
                FechaCancelacion = v.FechaCancelacion,
                FechaUso = v.FechaUso,
                CodigoGiftCard = v.CodigoGiftCard,
                MontoIVAInc = v.MontoIVAInc,
                MontoSinIVA = v.MontoSinIVA,
                Utilizado = v.FechaUso != null,
                Vencimiento = v.Vencimiento,
                Moneda = v.Moneda.Nombre,
                MonedaSimbolo = v.Moneda.Simbolo,
                DocEmisionSerie = v.FacturasVendido.Any() ? v.FacturasVendido.FirstOrDefault().SerieInterna : (
                    v.FacturasAutoGenerado.Any() ? v.FacturasAutoGenerado.FirstOrDefault().SerieInterna : null
                ),
                DocEmisionNumero = v.FacturasVendido.Any() ? v.FacturasVendido.FirstOrDefault().NumeroInterno : (
                    v.FacturasAutoGenerado.Any() ? v.FacturasAutoGenerado.FirstOrDefault().NumeroInterno : 0
                ),
                IsValeAutoGenerado = v.FacturasAutoGenerado.Any(),
                IsValeVendido = v.FacturasVendido.Any()
            }).ToList();
        }

        /// <summary>
        /// Reads DIAS_ACEPT_VALE_VENC for the current Sucursal and throws a Configuration
        /// BusinessException when it is missing. The limit is inclusive: with the parameter at 5,
        /// DiasVencidos 5 returns true and 6 returns false.
        /// </summary>
        internal bool CanUseValeVencidoAutomaticamente(Vale vale)
        {
            var cfgMgr = new Common.BL.ConfiguracionCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal);
            var param = cfgMgr.GetValorParametro(this.Sucursal, ParametrosCodes.DIAS_ACEPT_VALE_VENC, true);
            if (param == null)
                throw new BusinessException(
                    string.Format(ExceptionsMsgs.ParameterNotConfigured, ParametrosCodes.DIAS_ACEPT_VALE_VENC),
                    ExceptionType.Configuration);
            var diasPosiblesVenc = param.GetInt();

            return (vale.DiasVencidos <= diasPosiblesVenc);
        }

        internal TipoDocumento GetLastTipoDocumentoImpreso(List<TipoDocumento> tiposDoc)
        {
            // Only the ids are passed into the query, so Contains can be translated to SQL by LINQ
            // to Entities.
            var tiposDocIDs = tiposDoc.Select(x => x.ID).ToList();
            // Returns the TipoDocumento of the newest document at this POS, by FechaDocumento,
            // that has one of the given types and meets one of three cases: electronic with no
            // Formularios; print mode with zero form lines and no Formularios; or print mode with
            // form lines, whatever its Formularios. It returns null when no document qualifies.
            return Context
                .EmptyDocumentoSet
                .Where(x =>
                    x.IDPOS == Pos.ID
                    && tiposDocIDs.Contains(x.IDTipoDocumento)
                    && (
                            (x.TipoDocumento.tModo == (int)Commons.Utils.TipoDocModo.Electronico && !x.Formularios.Any())
                            || (
                                x.TipoDocumento.tModo == (int)Commons.Utils.TipoDocModo.Impresion
                                && x.TipoDocumento.CantLineasFormulario == 0
                                && !x.Formularios.Any()
                               )
                            || (
                                x.TipoDocumento.tModo == (int)Commons.Utils.TipoDocModo.Impresion
                                && x.TipoDocumento.CantLineasFormulario > 0
                               )
                        )
                )
                .OrderByDescending(x => x.FechaDocumento)
                .Select(x => x.TipoDocumento)
                .FirstOrDefault();
        }

        /// <summary>
        /// Records a new book's serie and last printed number for the form. ApplyChanges is called,
        /// but this method never saves.
        /// </summary>
        internal void CambioLibreta(EntityID<FormularioNumerador> form, string serie, long numero)
        {   
            if (form == null)
                throw new ArgumentNullException("form");

            // The lookup matches IDImpresora against form.ID, and throws EntityNotFoundException
            // when nothing matches.
            var formu = this.Context.EmptyFormularioNumeradorSet.Where(x => x.IDImpresora == form.ID).FirstOrDefault();
            if (formu == null)
                throw new Commons.Exceptions.EntityNotFoundException(typeof(FormularioNumerador), form.ID);

            var cfg = new Common.BL.ConfiguracionCommonMgr(Context, this.CallerUser, Empresa, Sucursal);
            var esImpRollo = cfg.IsImpresionRollo(formu.GetEntityID(), this.Pos.GetEntityID());

            formu.UltimaSerieImpresa = serie;
            // Roll printers store numero as given. Other forms store one less, so numero 501 is
            // stored as 500.
            formu.UltimoNumeroImpreso = esImpRollo ? numero : numero - 1;
            this.Context.ApplyChanges(formu);
        }
    }
}
