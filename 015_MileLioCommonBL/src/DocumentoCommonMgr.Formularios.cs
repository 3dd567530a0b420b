/*
 * Handles preprinted forms and a few related checks on documents, invoices and vouchers.
 * AnularFormulario voids a range of preprinted numbers once it has confirmed that none was used by
 * a printed or reprinted document. When asked, it then reports each void through
 * ExecuteAfterAnulacionFormulario to an external interface chosen by a configuration parameter.
 * Other methods look up numerators and a document's forms, filter a form-control view, check
 * expired vouchers, create fiscal numerators, and decide whether an electronic invoice may be
 * deleted. All methods share the manager's Context, CallerUser, Empresa and Sucursal, and pass
 * them to the helper managers they create.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using System.Web.Script.Serialization;

using System.Web.Hosting;
using System.Runtime.Remoting.Contexts;
using System.Data.EntityClient;
using MileLio.Commons.Properties;
using MileLio.Common.BL.Model;
using MileLio.Commons;

namespace MileLio.Common.BL
{
    public partial class DocumentoCommonMgr : BLManager
    {
        /// <summary>
        /// Rejects the request when a remito is already voided, invoiced or pending invoicing,
        /// naming its state in the message; other document types pass with no error.
        /// </summary>
        public void AnularDocumento(EntityID<Documento> idDocumento)
        {
            if (idDocumento == null)
                throw new ArgumentNullException("idDocumento");

            // Include loads the document's stock movements in the same query; a missing ID raises
            // EntityNotFoundException instead of returning.
            Documento document = Context.EmptyDocumentoSet.Include(x => x.MovimientosStock).Where(x => x.IDDocumento == idDocumento.ID).FirstOrDefault();
            if (document == null)
                throw new EntityNotFoundException(typeof(Documento), idDocumento.ID);

            if (document is Remito)
            {
                Remito remito = document as Remito;
                if (remito.EstadoRemito == EstadoRemito.ANULADO || remito.EstadoRemito == EstadoRemito.FACTURADO || remito.EstadoRemito == EstadoRemito.PENDIENTE_FACT)
                    throw new BusinessException(StringUtils.FormatString(MileLio.Commons.Properties.ExceptionsMsgs.AnularDocumento_EstadoInvalido, new EstadoRemitoLabelConverter().Convert(remito.EstadoRemito, null, null, null)));
            }
        }

        public void AnularFormulario(DateTime fecha, string seriePreImpresa, long numeroPreImpresoDesde, long numeroImpresoHasta, EntityID<MotivoReimpresionDocumento> motivoID, EntityID<FormularioNumerador> formularioID, EntityID<POS> posID, string comentarios, EntityID<ArqueoCaja> aperturaCaja, bool useGivenApertura, bool llamarInterfazShopping)
        {
            // An equal start and end is allowed and voids a single number.
            if (numeroImpresoHasta < numeroPreImpresoDesde)
                throw new ErrorDeProgramacionException("El numeroPreImpresoDesde no puede ser mayor al numeroImpresoHasta");
            if (motivoID == null)
                throw new ArgumentNullException("motivoID");
            if (formularioID == null)
                throw new ArgumentNullException("formularioID");

            POS pos = Context.EmptyPOSSet.Where(x=>x.IDPOS == posID.ID).FirstOrDefault();
            if (pos == null)
                throw new EntityNotFoundException(typeof(POS), posID.ID);

            // A null apertura is replaced by the POS's currently open cash session unless
            // useGivenApertura is true; in that case the null is kept and the voids are saved
            // without IDArqueoApertura.
            if (aperturaCaja == null && useGivenApertura == false)
            {
                var tuple = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetAperturaCajaActual(pos);
                if (tuple == null)
                    throw new BusinessException(ExceptionsMsgs.Caja_Cerrada);

                aperturaCaja = new EntityID<ArqueoCaja>(tuple.Item1.ID);
            }

            // Both duplicate checks and the saved voids use the uppercased series.
            seriePreImpresa = seriePreImpresa.ToUpper();
            // First throws if no numerator has this ID, so an unknown form fails before any void
            // is created.
            var forumlarioUnicoEmpresa = Context.EmptyFormularioNumeradorSet.Where(x=>x.IDImpresora == formularioID.ID).Select(x=>x.NroUnicoEmpresa).First();

            // When either the stored form or this form is company-unique, a number in the same
            // series on any form counts as used; otherwise only this form's numbers do. Example:
            // range 100–102 in series "A" with a stored form number 101 raises a warning naming
            // that document.
            var documentAlreadyPrinted = Context.EmptyDocumentoFormularioSet
                .Where(x => (x.Formulario.NroUnicoEmpresa || forumlarioUnicoEmpresa || x.IDFormulario == formularioID.ID)
                && x.SeriePreImp == seriePreImpresa
                && x.NumeroPreImp >= numeroPreImpresoDesde
                && x.NumeroPreImp <= numeroImpresoHasta)
                .Select(x => (long?)x.IDDocumento)
                .FirstOrDefault();
            if (documentAlreadyPrinted != null)
                throw new BusinessException(StringUtils.FormatString(Messages.AnularFormulario_DocumentoImpreso, documentAlreadyPrinted), ExceptionType.Warning);

            // Reprint originals are matched by series and number alone, whatever their form.
            var documentAlredyReprinted = Context.EmptyReimpresionDocumentoSet
                .Where(x => x.SeriePreImpOriginal == seriePreImpresa
                    && x.NumeroPreImpOriginal >= numeroPreImpresoDesde
                    && x.NumeroPreImpOriginal <= numeroImpresoHasta)
                .Select(x => (long?)x.IDDocumento)
                .FirstOrDefault();
            if (documentAlredyReprinted != null)
                throw new BusinessException(StringUtils.FormatString(Messages.AnularFormulario_DocumentoReimpreso, documentAlredyReprinted), ExceptionType.Warning);


            List<AnulacionFormularioSelectionData> anulaciones = new List<AnulacionFormularioSelectionData>();
            // One AnulacionFormulario is queued per number, ends included: 100 to 102 queues
            // three. ApplyChanges only stages them in Context.
            for (long current = numeroPreImpresoDesde; current <= numeroImpresoHasta; current++)
            {
                //crear anulacion de formulario
                var tmph = new AnulacionFormulario()
                {
                    IDMotivoReimpresionDocumento = motivoID.ID,
                    IDPOS = posID.ID,
                    FechaHora = fecha,
                    Comentario = comentarios,
                    SeriePreImpOriginal = seriePreImpresa,
                    NumeroPreImpOriginal = current,
                    IDArqueoApertura = aperturaCaja == null ? null : new long?(aperturaCaja.ID),
                    IDFormulario = new long?(formularioID.ID)
                };
                Context.ApplyChanges(tmph);
                anulaciones.Add((AnulacionFormularioSelectionData)new AnulacionFormularioSelectionData().CreateSelectionDataFromEntity(tmph));
            }

            // Reporting begins after every void is queued; an exception from one report stops the
            // remaining ones.
            if (llamarInterfazShopping)
            {
                foreach (var procesarAnulacion in anulaciones)
                {
                    ExecuteAfterAnulacionFormulario(procesarAnulacion);
                }
            }
        }


        /// <summary>
        /// Reports one voided form to the external interface named by the EXEC_PROG_AFTER_FACTURA
        /// parameter and returns that interface's result. It returns null when the parameter is
        /// missing, has no value or is set to NONE, or when no interface matches the code.
        /// </summary>
        internal string ExecuteAfterAnulacionFormulario(AnulacionFormularioSelectionData anulacion)
        {
            ConfiguracionCommonMgr confMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
            // The parameter is read at Sucursal level, or at Empresa level when Sucursal is null.
            var program = confMgr.GetValorParametro((ISTEntity)Sucursal ?? Empresa, ParametrosCodes.EXEC_PROG_AFTER_FACTURA, true);

            if (program != null && program.GetLOV() != null && program.GetLOV().Codigo != ParametrosValues.EXEC_PROG_AFTER_FACTURA_NONE)
            {

                // The local printer mapping for this form and POS supplies the document type whose
                // IVA condition and return flag are reported.
                var mapeoFormulario = confMgr.FindMapeoImpresoraLocal(new EntityID<FormularioNumerador>(anulacion.IDFormulario.Value), new EntityID<POS>(anulacion.IDPos));

                if (mapeoFormulario == null)
                {
                    throw new BusinessException(String.Format(Messages.ConfiguracionImpresoras_MapeoImpresoraNotFound, "Formulario: (" + anulacion.ID.ToString() + ")"), ExceptionType.Info);
                }

                var tipoDocumento = Context.EmptyTipoDocumentoSet.Where(x => x.IDTipoDocumento == mapeoFormulario.IDTipoDocumento).FirstOrDefault();
                if (tipoDocumento == null)
                    throw new ErrorDeProgramacionException(string.Format("No se encontró el tipo de documento {0}", mapeoFormulario.IDTipoDocumento));

                ISTEntity entForParams;
                // The program's extra parameters are read from the POS when it exists, falling
                // back to the Sucursal.
                entForParams = Context.EmptyPOSSet.Where(x => x.IDPOS == anulacion.IDPos).FirstOrDefault();
                if (entForParams == null)
                    entForParams = Sucursal;

                var interfaz = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetInterfazShopping(program.GetLOV().Codigo);
                if (interfaz == null)
                    return null;

                var codeParams = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetValorParametro(entForParams, ParametrosCodes.EXEC_PROG_AFTER_FACTURA_PARAMS, true);

                // Article and currency code mappings are limited to the external system whose name
                // equals the interface's CodeName.
                List<IMapeoCodigosSistema> articulosMapeo = Context.EmptyMapeoCodigosSistemaSet
                    .Where(x => x.SistemaExterno.Nombre == interfaz.CodeName && x.tEntidad == (int)MapeCodigosSistemaTipoEntidad.Articulo).ToList().Cast<IMapeoCodigosSistema>().ToList();

                List<IMapeoCodigosSistema> monedasMapeo = Context.EmptyMapeoCodigosSistemaSet
                    .Where(x => x.SistemaExterno.Nombre == interfaz.CodeName && x.tEntidad == (int)MapeCodigosSistemaTipoEntidad.Moneda).ToList().Cast<IMapeoCodigosSistema>().ToList();


                return interfaz.ReportarAnulacionFormulario(anulacion.SerieOriginal, anulacion.NumeroOriginal, tipoDocumento.CondicionIVA, tipoDocumento.EsDevolucion, anulacion.Fecha,
                    codeParams != null ? codeParams.GetString() : "", articulosMapeo, monedasMapeo, Context.Connection);
            }
            return null;
        }

        /// <summary>
        /// Returns the branch numerator for the series whose last printed number is the highest
        /// that does not exceed the requested number. Example: numerators at 50, 120 and 300,
        /// number 200, returns the 120 one. Returns null when nothing qualifies.
        /// </summary>
        public FormularioNumerador GetFormularioNumerador(string seriePreImpresa, long numeroPreImpreso)
        {
            // Requires a current branch, since the search is limited to it.
            if (Sucursal == null)
                throw new ArgumentNullException("Sucursal");

            var list = Context.FormularioNumeradorSet.Where(x => x.IDSucursal == this.Sucursal.ID && x.UltimaSerieImpresa == seriePreImpresa).OrderBy(x => x.UltimoNumeroImpreso).ToList();
            if (list == null || list.Any() == false)
                return null;

            // ahora busca el que sea mayor a imprimir
            var tmp = list.Where(x => x.UltimoNumeroImpreso <= numeroPreImpreso).OrderBy(x => x.UltimoNumeroImpreso).ToList();
            return tmp.LastOrDefault();
        }

        /// <summary>
        /// Finds the first document matching POS, type, internal series and number, and returns the
        /// series and number of each preprinted form. An unknown document gives an empty list.
        /// </summary>
        public List<SerieNumero> GetFormulariosDocumento(EntityID<TipoDocumento> tipoDoc, String serieInterna, long numeroIntenro, long pos)
        {
            if (tipoDoc == null)
                throw new ArgumentNullException("tipoDoc");

            var list = Context.EmptyDocumentoSet.Where(x => x.IDPOS == pos && x.IDTipoDocumento == tipoDoc.ID && x.SerieInterna == serieInterna && x.NumeroInterno == numeroIntenro).Select(x=>x.Formularios).FirstOrDefault() as IEnumerable<DocumentoFormulario>;
            if (list != null)
                return list.Select(x => new SerieNumero() { Serie = x.SeriePreImp, Numero = x.NumeroPreImp }).ToList();
            else
                return new List<SerieNumero>();

        }

        /// <summary>
        /// Every filter is optional; a null argument adds no condition. Results are ordered by
        /// series and then by number.
        /// </summary>
        internal List<MileLio.Entities.VWControlFormularios> GetControlFormularios(EntityID<Sucursal> sucursal, EntityID<FormularioNumerador> formulario, 
            DateTime? fechaDesde, DateTime? fechaHasta, String seriePreImp, Int64? numeroPreImpDesde, Int64? numeroPreImpHasta)
        {
            // Null dates become the minimum or maximum date, so the later .Value calls cannot
            // fail; given dates are widened to whole days.
            fechaDesde = DateTimeUtil.GetDateFloorOrMinDate(fechaDesde);
            fechaHasta = DateTimeUtil.GetDateCeilingOrMaxDate(fechaHasta);

            // Rows with no print date pass the date range. Rows with an empty series or number 0
            // are always excluded.
            var query = Context.VWControlFormulariosSet.Where(cf => (cf.FechaImpresion == null || cf.FechaImpresion >= fechaDesde.Value) && (cf.FechaImpresion == null || cf.FechaImpresion <= fechaHasta.Value)
                && cf.SeriePreImpresa != null && cf.SeriePreImpresa != "" && cf.NumeroPreImpreso != 0);

            if (sucursal != null)
                query = query.Where(x => x.IDSucursal == sucursal.ID);

            if (formulario != null)
                query = query.Where(x => x.IDFormulario == formulario.ID);

            if (!StringUtils.IsNullOrWhiteSpace(seriePreImp))
                query = query.Where(x => x.SeriePreImpresa == seriePreImp);

            if (numeroPreImpDesde.HasValue)
                query = query.Where(x => x.NumeroPreImpreso >= numeroPreImpDesde.Value);

            if (numeroPreImpHasta.HasValue)
                query = query.Where(x => x.NumeroPreImpreso <= numeroPreImpHasta.Value);

            var data = query.OrderBy(x => new {x.SeriePreImpresa, x.NumeroPreImpreso}).ToList();
            return data;
        }

        /// <summary>
        /// Compares the voucher's days past due with the branch's DIAS_ACEPT_VALE_VENC parameter,
        /// ends included. Example: with 3 allowed, 3 days past due gives true and 4 gives false.
        /// </summary>
        internal bool CanUseValeVencidoAutomaticamente(Vale vale)
        {
            ConfiguracionCommonMgr confMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);

            ParametroInst param = confMgr.GetValorParametro(Sucursal, ParametrosCodes.DIAS_ACEPT_VALE_VENC, true);
            // A missing parameter is raised as a warning, not treated as zero days.
            if (param == null)
                throw new BusinessException(String.Format(MileLio.Commons.Properties.ExceptionsMsgs.ParameterNotConfigured, ParametrosCodes.DIAS_ACEPT_VALE_VENC), ExceptionType.Warning);
            var diasAceptacionVencidos = param.GetInt();

            return vale.DiasVencidos <= diasAceptacionVencidos;
        }

        /// <summary>
        /// Queues four branch numerators (FF-A, FF-B, NCF-A, NCF-B), each starting at number 0 and
        /// not company-unique.
        /// </summary>
        internal void CreateFormulariosFiscales(EntityID<Sucursal> sucursal, int nroFiscal)
        {
            for (int i = 1; i <= 4; i++)
            {
                FormularioNumerador dataFN = new FormularioNumerador()
                {
                    UltimaSerieImpresa = (nroFiscal.ToString() ?? "").PadLeft(4, '0'),
                    UltimoNumeroImpreso = 0,
                    IDSucursal = sucursal.ID,
                    NroUnicoEmpresa = false
                };
                switch (i)
                {
                    case 1:
                        dataFN.Nombre = "FF-A";
                        break;
                    case 2:
                        dataFN.Nombre = "FF-B";
                        break;
                    case 3:
                        dataFN.Nombre = "NCF-A";
                        break;
                    case 4:
                        dataFN.Nombre = "NCF-B";
                        break;
                }

                // The name uses the unpadded number, e.g. "FF-A-7".
                dataFN.Nombre += "-" + nroFiscal;
                Context.ApplyChanges(dataFN);
            }
        }

        /// <summary>
        /// Throws a BusinessException when a CFE invoice may not be deleted and returns quietly
        /// when it may; non-CFE invoices always pass.
        /// </summary>
        public void CheckCanDeleteFacturaCFE(EntityID<Factura> factura, bool markCFEForDelete)
        {
            //verificar si es factura CFE

            TipoDocumento td = Context.EmptyFacturaSet.Where(x => x.IDDocumento == factura.ID).Select(x => x.TipoDocumento).FirstOrDefault();
            // A null type means the invoice was not found.
            if (td == null)
                throw new EntityNotFoundException(typeof(Factura), factura.ID);

            if (td.EsCFE == false)
                return;

            ConfiguracionCommonMgr confMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
            FacturacionCommonMgr facturaMgr = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal);

            FacturaSelectionData factSelectionData = facturaMgr.GetFactura(factura);


            // Stored CFE data not in RECHAZADA, together with a preprinted number on the first
            // copy, means the invoice was already signed.
            if (factSelectionData.CFEData != null && factSelectionData.CFEData.Estado != EstadoCFE.RECHAZADA
                && factSelectionData.NumeroPreImpresoFormVia1 > 0)
                throw new BusinessException(StringUtils.FormatString("La factura {0} ya está firmada, no es posible eliminarla. Si fue rechazada modifique el Estado de CFE", factura.ID));


            IFirmadorElectronico firmadorCFE = confMgr.GetFirmador(null);

            // Without a signer, or when the signer reports no state, deletion is allowed.
            EstadoCFE? estado = firmadorCFE == null ? (EstadoCFE?)null : firmadorCFE.GetEstadoFactura(factura.ID);
            if (estado == null)
                return;

            switch (estado.Value)
            {
                // Rejected invoices may be deleted, while initial, sent or approved ones may not.
                case EstadoCFE.RECHAZADA:
                    break;
                case EstadoCFE.INICIAL:
                case EstadoCFE.ENVIADA:
                case EstadoCFE.APROBADA:
                    throw new BusinessException(StringUtils.FormatString("La factura {0} ya está firmada, no es posible eliminarla", factura.ID));
                case EstadoCFE.NO_DEFINIDA:
                    // An undefined state allows deletion and, when requested, tells the signer not
                    // to sign this invoice.
                    if (markCFEForDelete)
                        firmadorCFE.MarcarFacturaParaNoFirmar(factura.ID);
                    break;
            }

        }
    }
}
