/*
 * Reads and writes configuration held in the database through the shared entity context. Parameter
 * values are resolved by GetValorParametro, which walks from a POS or warehouse up through branch
 * and company to the commercial group. Most other lookups here (invoice footer, extension folder,
 * e-invoice signer) go through it, starting from the session branch or company. Printer mappings
 * per POS are XML-serialized lists stored as a branch property, and they are read and deserialized
 * again on every lookup. Extension types are found by loading every DLL of a configured folder on
 * each call, and the rest are table filters, image and gadget queries and raw SQL maintenance
 * commands.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using MileLio.Common.BL.Model;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Configuration kept in the database: parameters, printer mappings per POS, currencies and
    /// other tables, gadgets, images and the extension DLLs (printables, shopping interfaces,
    /// e-invoice signers).
    /// </summary>
    public class ConfiguracionCommonMgr : BLManager
    {
        /// <summary>
        /// The session user, company and branch given here feed EntidadSesion, GetIDGrupoComercial,
        /// the gadget queries and the managers this class creates. Company or branch may be null,
        /// but GetMonedaLocal needs one of them.
        /// </summary>
        public ConfiguracionCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal) : base(context, callerUser, empresa, sucursal)
        {
        }

        #region Parámetros
        /// <summary>
        /// The value set for the entity; with recursivo, the first one up the chain POS, branch,
        /// company, commercial group. Null when the parameter or any value is missing.
        /// </summary>
        public ParametroInst GetValorParametro(ISTEntity entity, string codParametro, bool recursivo = true)
        {
            // Loads the parameter with its instantiations in one query; a code with no parameter
            // row gives null rather than an exception.
            Parametro param = GetParametros(codParametro).FirstOrDefault();
            return param == null ? null : GetValorParametro(param, entity, recursivo);
        }

        /// <summary>
        /// The call shape of 003's FacturacionMgr.FacturarRemito (third argument by that name): the same lookup.
        /// </summary>
        public ParametroInst GetValorParametro(ISTEntity entity, string codParametro, bool? wrapUnChangedVariable)
        {
            // A null third argument counts as recursive, so null and true behave alike.
            return GetValorParametro(entity, codParametro, wrapUnChangedVariable ?? true);
        }

        public ParametroInst GetValorParametro(ISTEntity entity, string codParametro, bool recursivo, List<Parametro> parametros)
        {
            // Searches an already loaded list instead of the database, so callers can fetch
            // several parameters once with GetParametros and resolve each here; the lookup reads
            // each parameter's Instanciaciones as loaded, which GetParametros includes.
            Parametro param = parametros.FirstOrDefault(x => x.Codigo == codParametro);
            return param == null ? null : GetValorParametro(param, entity, recursivo);
        }

        public ParametroInst GetValorParametro(Parametro param, ISTEntity entity, bool recursivo)
        {
            // Trace for a POS with recursivo true: look for an instantiation of type POS with the
            // POS's ID, then Padre gives its branch (type SUCURSAL, branch ID), then the company,
            // then null, which maps to GRUPO_COMERCIAL with the session's group ID. The first
            // match wins and a miss at group level returns null. With recursivo false only the
            // starting level is checked.
            ISTEntity actual = entity;
            do
            {
                Entidad tipo = EstructuraToEntidad(actual);
                // A null level stands for the commercial group: EstructuraToEntidad(null) falls
                // through to GRUPO_COMERCIAL and the ID comes from the session, so a null entity
                // starts the search at group level.
                long id = actual == null ? GetIDGrupoComercial() : actual.ID;
                // Both type and ID are compared, so a branch and a company with the same numeric
                // ID never pick up each other's values.
                ParametroInst inst = param.Instanciaciones.FirstOrDefault(x => x.tEntidad == (int)tipo && x.IDEntidadSistema == id);
                if (inst != null)
                    return inst;
                // The group level is the last one; returning here keeps Padre from being called
                // with null.
                if (actual == null)
                    return null;
                actual = Padre(actual);
            } while (recursivo);
            return null;
        }

        public List<Parametro> GetParametros(params string[] paramCodes)
        {
            // Instanciaciones and ValoresPosibles are eager-loaded because GetValorParametro and
            // the value getters read them after the query; an empty code list gives an empty
            // result.
            return Context.ParametroSet.Include(x => x.Instanciaciones).Include(x => x.ValoresPosibles)
                .Where(x => paramCodes.Contains(x.Codigo)).ToList();
        }

        public static Entidad EstructuraToEntidad(ISTEntity entity)
        {
            // The type decides the level; anything not one of these four, null included, counts as
            // the commercial group.
            if (entity is POS) return Entidad.POS;
            if (entity is Deposito) return Entidad.DEPOSITO;
            if (entity is Sucursal) return Entidad.SUCURSAL;
            if (entity is Empresa) return Entidad.EMPRESA;
            return Entidad.GRUPO_COMERCIAL;
        }

        /// <summary>
        /// The structure above a POS or warehouse is its branch, above a branch its company; a
        /// company has none.
        /// </summary>
        public static ISTEntity GetParentEstructura(ISTEntity entity)
        {
            if (entity is POS pos) return pos.Sucursal;
            if (entity is Deposito deposito) return deposito.Sucursal;
            if (entity is Sucursal sucursal) return sucursal.Empresa;
            return null;
        }

        /// <summary>
        /// Next level up, read when not loaded; null stands for the commercial group.
        /// </summary>
        private ISTEntity Padre(ISTEntity entity)
        {
            // Uses the loaded navigation property first, then the session branch when its ID
            // matches, and only then queries; First throws when the branch row is missing.
            if (entity is POS pos)
                return pos.Sucursal ?? (Sucursal?.IDSucursal == pos.IDSucursal ? Sucursal : Context.SucursalSet.First(x => x.IDSucursal == pos.IDSucursal));
            if (entity is Deposito deposito)
                return deposito.Sucursal ?? Context.SucursalSet.First(x => x.IDSucursal == deposito.IDSucursal);
            // Same order for a branch's company; a company falls through to null, which
            // GetValorParametro treats as the commercial group.
            if (entity is Sucursal sucursal)
                return sucursal.Empresa ?? (Empresa?.IDEmpresa == sucursal.IDEmpresa ? Empresa : Context.EmpresaSet.First(x => x.IDEmpresa == sucursal.IDEmpresa));
            return null;
        }

        private long GetIDGrupoComercial()
        {
            // Takes the group from the session company, or else the branch's company; with
            // neither, the first commercial group row is used, and First throws if that table is
            // empty.
            Empresa empresa = Empresa ?? Sucursal?.Empresa;
            return empresa != null ? empresa.IDGrupoComercial : Context.GrupoComercialSet.First().IDGrupoComercial;
        }

        private ISTEntity EntidadSesion
        {
            // Branch wins over company, so session lookups start at the branch level; with neither
            // set they start at the commercial group.
            get { return (ISTEntity)Sucursal ?? Empresa; }
        }

        public List<string> GetFacturaFooterLines()
        {
            // A missing parameter or value gives null here and an empty list below.
            string footer = GetValorParametro(EntidadSesion, ParametrosCodes.FACTURA_FOOTER, true)?.GetString();
            // Carriage returns are dropped before splitting so CRLF and LF text both work:
            // "A\r\nB" gives ["A", "B"]; blank middle lines stay as empty strings.
            return StringUtils.IsNullOrWhiteSpace(footer) ? new List<string>() : footer.Replace("\r", "").Split('\n').ToList();
        }
        #endregion

        #region Impresoras
        /// <summary>
        /// The printers of a POS, kept as a branch property of that POS.
        /// </summary>
        public List<MapeoImpresoraLocal> GetMapeoImpresoraLocal(EntityID<POS> idPos, EntityID<Sucursal> idSucursal = null)
        {
            // Without a branch ID the POS's branch is read; First throws when the POS does not
            // exist.
            long sucursalID = idSucursal != null ? idSucursal.ID : Context.EmptyPOSSet.Where(x => x.IDPOS == idPos.ID).Select(x => x.IDSucursal).First();
            // The mapping lives as XML text in a branch property keyed by branch and POS.
            string xml = Context.GetPropiedadSucursal(MileLioEntities.PROPIEDAD_SUCURSAL_MAPEO_IMPRESORAS, sucursalID, idPos.ID, false);
            // No stored text means no printers, not an error.
            if (StringUtils.IsNullOrWhiteSpace(xml))
                return new List<MapeoImpresoraLocal>();
            using (var reader = new StringReader(xml))
                return (List<MapeoImpresoraLocal>)new XmlSerializer(typeof(List<MapeoImpresoraLocal>)).Deserialize(reader);
        }

        public void SaveMapeoImpresoraLocal(List<MapeoImpresoraLocal> mapa, EntityID<POS> idPos)
        {
            // Validation runs before anything is written, so a mapping with repeated documents or
            // a normal document without printer throws and the stored XML stays as it was.
            CheckConfiguracionImpresoras(idPos, mapa);
            // The branch always comes from the POS row here, while GetMapeoImpresoraLocal can also
            // take it as an argument.
            long sucursalID = Context.EmptyPOSSet.Where(x => x.IDPOS == idPos.ID).Select(x => x.IDSucursal).First();
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(List<MapeoImpresoraLocal>)).Serialize(writer, mapa);
                Context.SavePropiedadSucursal(MileLioEntities.PROPIEDAD_SUCURSAL_MAPEO_IMPRESORAS, writer.ToString(), sucursalID, idPos.ID);
            }
        }

        /// <summary>
        /// Checks the given mapping (the stored one when null): each document once, each normal
        /// document with a printer, a printable or a report.
        /// </summary>
        public List<MapeoImpresoraLocal> CheckConfiguracionImpresoras(EntityID<POS> idPos, List<MapeoImpresoraLocal> mapa = null)
        {
            mapa = mapa ?? GetMapeoImpresoraLocal(idPos);
            // Entries are grouped by IDTipoDocumento; the special printers (change ticket, card
            // vouchers, labels, loans) are stored under reserved IDs in that same field, so each
            // of them may also appear only once. Example: two entries with the same document ID
            // throw the repeated-documents error.
            if (mapa.GroupBy(x => x.IDTipoDocumento).Any(g => g.Count() > 1))
                throw new BusinessException(Messages.ConfiguracionImpresoras_DocumentosRepetidos, ExceptionType.Configuration);
            // A normal entry is one with neither custom nor report printing; such an entry with a
            // blank system printer name throws, while custom or report entries may leave the name
            // empty.
            if (mapa.Any(x => !x.IsImpresionCustomizada && !x.IsImpresionReporte && StringUtils.IsNullOrWhiteSpace(x.NombreImpresoraSistema)))
                throw new BusinessException(Messages.BadPrinterConfiguration_Normal_NoImpresora, ExceptionType.Configuration);
            // Returns the checked list, which is the stored one when none was passed.
            return mapa;
        }

        public MapeoImpresoraLocal FindMapeoImpresoraLocal(EntityID<TipoDocumento> idTipoDocumento, EntityID<POS> idPos)
        {
            // Relies on the one-entry-per-document rule that CheckConfiguracionImpresoras
            // enforces; each call re-reads and deserializes the stored XML.
            return GetMapeoImpresoraLocal(idPos).FirstOrDefault(x => x.IDTipoDocumento == idTipoDocumento.ID);
        }

        public MapeoImpresoraLocal FindMapeoImpresoraLocal(EntityID<FormularioNumerador> formulario, EntityID<POS> idPos)
        {
            // Matches on the form (virtual printer) instead of the document type; several document
            // types can share a form, and the first entry found is returned.
            return GetMapeoImpresoraLocal(idPos).FirstOrDefault(x => x.IDImpresoraVirtual == formulario.ID);
        }

        public MapeoImpresoraLocal FindMapeoImpresoraLocal(long idTipoDocumento, POS pos)
        {
            return FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(idTipoDocumento), pos.GetEntityID());
        }

        /// <summary>
        /// True when a document type printed on this form at this POS prints on a roll.
        /// </summary>
        public bool IsImpresionRollo(EntityID<FormularioNumerador> formulario, EntityID<POS> idPos)
        {
            // Collects every document type mapped to this form; the form counts as roll printing
            // when any of them has ImpresionEnRollo, and an empty list gives false.
            var tipos = GetMapeoImpresoraLocal(idPos).Where(x => x.IDImpresoraVirtual == formulario.ID).Select(x => x.IDTipoDocumento).ToList();
            return Context.EmptyTipoDocumentoSet.Any(x => tipos.Contains(x.IDTipoDocumento) && x.ImpresionEnRollo);
        }

        /// <summary>
        /// Forms (virtual printers) mapped at this POS, for the document type of that code when given.
        /// </summary>
        public List<FormularioNumerador> GetFormulariosDeDocumentosPOS(EntityID<POS> idPos, string codigoTipoDocumento)
        {
            var mapa = GetMapeoImpresoraLocal(idPos);
            if (!StringUtils.IsNullOrWhiteSpace(codigoTipoDocumento))
            {
                // A code can match several document type rows, so all their IDs are kept.
                var tipos = Context.EmptyTipoDocumentoSet.Where(x => x.Codigo == codigoTipoDocumento).Select(x => x.IDTipoDocumento).ToList();
                mapa = mapa.Where(x => tipos.Contains(x.IDTipoDocumento)).ToList();
            }
            // Entries without a form are skipped and repeated forms are taken once; forms are
            // matched by their IDImpresora.
            var impresoras = mapa.Where(x => x.IDImpresoraVirtual.HasValue).Select(x => x.IDImpresoraVirtual.Value).Distinct().ToList();
            return Context.FormularioNumeradorSet.Where(x => impresoras.Contains(x.IDImpresora)).ToList();
        }

        private MapeoImpresoraLocal FindMapeoImpresoraEspecial(long idImpresoraEspecial, long idPos)
        {
            // Special printers are entries whose IDTipoDocumento holds a reserved constant instead
            // of a real document type ID.
            return GetMapeoImpresoraLocal(new EntityID<POS>(idPos)).FirstOrDefault(x => x.IDTipoDocumento == idImpresoraEspecial);
        }

        public MapeoImpresoraLocal GetMapeoImpresoraTicketCambio(long idPos)
        {
            return FindMapeoImpresoraEspecial(MapeoImpresoraLocal.ID_IMPRESORA_TICKET_CAMBIO, idPos);
        }

        public MapeoImpresoraLocal GetMapeoImpresoraVouchersTC(long idPos)
        {
            return FindMapeoImpresoraEspecial(MapeoImpresoraLocal.ID_IMPRESORA_VOUCHER_TC, idPos);
        }

        public MapeoImpresoraLocal GetMapeoImpresoraEtiquetas(long idPos)
        {
            return FindMapeoImpresoraEspecial(MapeoImpresoraLocal.ID_IMPRESORA_ETIQUETAS, idPos);
        }

        public MapeoImpresoraLocal GetMapeoImpresoraPrestamos(long idPos)
        {
            return FindMapeoImpresoraEspecial(MapeoImpresoraLocal.ID_IMPRESORA_PRESTAMOS, idPos);
        }

        public bool CanPrint(TipoDocumento tipoDocumento, out string reason, EntityID<POS> idPos)
        {
            bool puede = FindMapeoImpresoraLocal(tipoDocumento.GetEntityID(), idPos) != null;
            // reason is null when printing is possible, otherwise the missing-mapping message with
            // the document's name.
            reason = puede ? null : string.Format(Messages.BadPrinterConfiguration_MapeoNotFound, tipoDocumento.Nombre);
            return puede;
        }

        public bool CanPrintTicketCambio(long idPos)
        {
            return GetMapeoImpresoraTicketCambio(idPos) != null;
        }

        public bool CanPrintVoucherTC(long idPos)
        {
            return GetMapeoImpresoraVouchersTC(idPos) != null;
        }
        #endregion

        #region Tablas
        public Moneda GetMonedaLocal()
        {
            // Needs a session company or branch; First throws when the company's local currency
            // row is missing.
            Empresa empresa = Empresa ?? Sucursal.Empresa;
            return Context.MonedaSet.First(x => x.IDMoneda == empresa.IDMonedaLocal);
        }

        public List<MonedaSelectionData> GetMonedasByFilters(string codigo, string nombre)
        {
            // A null filter drops its condition, non-null ones match as substrings, and deleted
            // currencies are always left out.
            return Context.EmptyMonedaSet.Where(x => !x.Borrado && (codigo == null || x.Codigo.Contains(codigo)) && (nombre == null || x.Nombre.Contains(nombre)))
                .Select(x => new MonedaSelectionData() { ID = x.IDMoneda, Codigo = x.Codigo, Nombre = x.Nombre, Simbolo = x.Simbolo }).ToList();
        }

        public List<Banco> GetBancos(bool includeBorrados)
        {
            // includeBorrados true returns deleted rows too; results are sorted by name.
            return Context.BancoSet.Where(x => includeBorrados || !x.Borrado).OrderBy(x => x.Nombre).ToList();
        }

        public List<TipoMovimientoCaja> GetAllTipoMovimientoCaja(bool includeBorrados)
        {
            return Context.TipoMovimientoCajaSet.Where(x => includeBorrados || !x.Borrado).OrderBy(x => x.Nombre).ToList();
        }

        public List<TipoEmpleado> GetAllTipoEmpleadosHabilitadosParaControlHorario()
        {
            return Context.TipoEmpleadoSet.Where(x => x.HabilitadoControlHorario && !x.Borrado).ToList();
        }

        public List<AreaSelectionData> GetAreasByFilters(string codigo, string nombre)
        {
            // Same filter rules as GetMonedasByFilters.
            return Context.EmptyAreaSet.Where(x => !x.Borrado && (codigo == null || x.Codigo.Contains(codigo)) && (nombre == null || x.Nombre.Contains(nombre)))
                .Select(x => new AreaSelectionData() { ID = x.IDArea, Codigo = x.Codigo, Nombre = x.Nombre }).ToList();
        }

        public List<FallaMercaderiaSelectionData> GetFallasByFilters(string falla)
        {
            return Context.EmptyFallaMercaderiaSet.Where(x => !x.Borrado && (falla == null || x.Falla.Contains(falla)))
                .Select(x => new FallaMercaderiaSelectionData() { ID = x.IDFallaSKU, Falla = x.Falla, Tipo = x.TipoFalla.Nombre }).ToList();
        }

        public List<TemporadaSelectionData> GetTemporadasByFilters(string nombreOCodigo)
        {
            // Deleted seasons are not excluded here, and one text matches either name or code.
            return Context.EmptyTemporadaSet.Where(x => nombreOCodigo == null || x.Nombre.Contains(nombreOCodigo) || x.Codigo.Contains(nombreOCodigo))
                .Select(x => new TemporadaSelectionData() { ID = x.IDTemporada, Codigo = x.Codigo, Nombre = x.Nombre }).ToList();
        }

        public List<ProveedorSelectionData> GetProveedoresByFilters(string codigo, string nombre, string numRegImpositivo, bool filtrarPorEmpresa)
        {
            // The company filter applies only when asked for and when the session has a company.
            long? idEmpresa = filtrarPorEmpresa && Empresa != null ? Empresa.IDEmpresa : (long?)null;
            // With a company filter, suppliers without a company are kept along with those of that
            // company; the name text matches either name or business name.
            return Context.EmptyProveedorSet.Where(x => !x.Borrado
                    && (codigo == null || x.Codigo.Contains(codigo))
                    && (nombre == null || x.Nombre.Contains(nombre) || x.RazonSocial.Contains(nombre))
                    && (numRegImpositivo == null || x.NumRegImpositivo.Contains(numRegImpositivo))
                    && (idEmpresa == null || x.IDEmpresa == null || x.IDEmpresa == idEmpresa))
                .Select(x => new ProveedorSelectionData() { ID = x.IDProveedor, Codigo = x.Codigo, Nombre = x.Nombre, NumRegImpositivo = x.NumRegImpositivo, NroContabilidad = x.NroContabilidad, RazonSocial = x.RazonSocial, IDEmpresa = x.IDEmpresa })
                .ToList();
        }

        public void DeleteProveedor(EntityID<Proveedor> idProveedor)
        {
            // Deletion goes through GenericCommonMgr on the same context and session.
            new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal).DeleteObjectByID<Proveedor>(idProveedor.ID);
        }

        public List<TalleriaSelectionData> GetTalleriasByFilters(string nombre)
        {
            // Materialized before the projection so each result carries the loaded Talles
            // collection of its entity.
            return Context.TalleriaProductoSet.Include(x => x.Talles).Where(x => nombre == null || x.Nombre.Contains(nombre)).ToList()
                .Select(x => new TalleriaSelectionData() { ID = x.IDTalleria, Nombre = x.Nombre, Talles = x.Talles }).ToList();
        }

        public List<CuentaContableSelectionData> GetCuentasContablesByFilter(string codigo)
        {
            long? idEmpresa = Empresa?.IDEmpresa;
            // Codes match by prefix, so "41" finds 41, 4101 and 4102; with a session company only
            // its accounts are returned, ordered by code.
            return Context.EmptyCuentaContableSet.Where(x => !x.Borrado && (codigo == null || x.Codigo.StartsWith(codigo)) && (idEmpresa == null || x.IDEmpresa == idEmpresa))
                .OrderBy(x => x.Codigo)
                .Select(x => new CuentaContableSelectionData() { ID = x.IDCuentaContable, Codigo = x.Codigo, Nombre = x.Nombre, Descripcion = x.Descripcion, IDEmpresa = x.IDEmpresa }).ToList();
        }

        public List<VariableNegocioSelectionData> GetVariablesNegocioByFilters(string nombre)
        {
            // No deletion filter here; each row carries its company's name.
            return Context.EmptyVariableNegocioSet.Where(x => nombre == null || x.Nombre.Contains(nombre))
                .Select(x => new VariableNegocioSelectionData() { ID = x.IDVariableNegocio, Nombre = x.Nombre, IDEmpresa = x.IDEmpresa, Empresa = x.Empresa.Nombre }).ToList();
        }
        #endregion

        #region Imágenes
        public Dictionary<long, string> GetURLImages(List<EntityID<Imagen>> idsImagen)
        {
            // Null IDs are skipped and repeats removed; IDs with no image are simply absent from
            // the dictionary.
            var ids = idsImagen.Where(x => x != null).Select(x => x.ID).Distinct().ToList();
            return Context.EmptyImagenSet.Where(x => ids.Contains(x.IDImagen)).Select(x => new { x.IDImagen, x.Imagen_URL })
                .ToDictionary(x => x.IDImagen, x => x.Imagen_URL);
        }

        public Dictionary<long, byte[]> GetThumbnailImages(List<long> imageIDs)
        {
            // IDs without an image row are absent from the result.
            return Context.EmptyImagenSet.Where(x => imageIDs.Contains(x.IDImagen)).Select(x => new { x.IDImagen, x.Thumbnail })
                .ToDictionary(x => x.IDImagen, x => x.Thumbnail);
        }

        public byte[] GetFullSizeImage(long imageID)
        {
            // Null when the ID has no image; only the full image column is read.
            return Context.EmptyImagenSet.Where(x => x.IDImagen == imageID).Select(x => x.Img).FirstOrDefault();
        }

        public List<ImagenSelectionData> GetImagenesByNombre(CategoriaImagen categoria, string nombre)
        {
            // The category is stored by its enum name in Dato4, so the match depends on that name.
            string cat = categoria.ToString();
            // The enum cast and the fixed category string are applied after ToList, in memory.
            return Context.EmptyImagenSet.Where(x => x.Dato4 == cat && (nombre == null || x.Nombre.Contains(nombre)))
                .Select(x => new { x.IDImagen, x.Nombre, x.Descripcion, x.tFormato, x.Imagen_URL }).ToList()
                .Select(x => new ImagenSelectionData() { ID = x.IDImagen, Nombre = x.Nombre, Descripcion = x.Descripcion, Formato = (FormatoImagen)x.tFormato, CategoriaStr = cat, ImageURL = x.Imagen_URL }).ToList();
        }
        #endregion

        #region Gadgets
        public List<GadgetUsuario> GetUserGadgets(GadgetType type, int? pagina)
        {
            // Only the caller's gadgets of that type; a null page returns every page.
            return Context.GadgetUsuarioSet.Where(x => x.IDUsuario == CallerUser.IDUsuario && x.tGadgetType == (int)type && (pagina == null || x.Pagina == pagina)).ToList();
        }

        /// <summary>
        /// The user's gadget with its new settings, ready to save; null when it does not exist.
        /// </summary>
        public GadgetUsuario SaveGadgetSettings(Empresa empresa, Usuario usuario, long gadgetID, long gadgetUsuarioID, string settings, GadgetType type)
        {
            // The lookup is limited to the given user and type, so the ID of another user's gadget
            // gives null.
            GadgetUsuario gadget = Context.GadgetUsuarioSet.FirstOrDefault(x => x.IDGadgetUsuario == gadgetUsuarioID && x.IDUsuario == usuario.IDUsuario && x.tGadgetType == (int)type);
            if (gadget == null)
                return null;
            // Tracking starts before the change so the new settings are recorded; saving is left
            // to the caller.
            gadget.StartTracking();
            gadget.Settings = settings;
            return gadget;
        }

        public void SaveUserGadget(GadgetUsuario gadgetUI, GadgetType type)
        {
            // Type and owner are always overwritten with the given type and the caller, whatever
            // the UI object held.
            gadgetUI.tGadgetType = (int)type;
            gadgetUI.IDUsuario = CallerUser.IDUsuario;
            // ApplyChanges stages the object's tracked state on the context; nothing is saved
            // here.
            Context.ApplyChanges(gadgetUI);
        }

        public List<GadgetWindowUsuario> GetUserGadegtWindows()
        {
            return Context.GadgetWindowUsuarioSet.Include(x => x.ImagenMenu).Where(x => x.IDUsuario == CallerUser.IDUsuario).OrderBy(x => x.Numero).ToList();
        }

        public void DeleteUserGadegtWindow(GadgetWindowUsuario window)
        {
            // The window is reloaded with its gadgets so they can be deleted with it.
            GadgetWindowUsuario ventana = Context.GadgetWindowUsuarioSet.Include(x => x.GadgetsUsuario).First(x => x.IDGadgetWindowUsuario == window.IDGadgetWindowUsuario);
            // ToList copies the collection because deleting gadgets changes it during the loop;
            // the gadgets go before their window.
            foreach (GadgetUsuario gadget in ventana.GadgetsUsuario.ToList())
                Context.DeleteObject(gadget);
            Context.DeleteObject(ventana);
        }

        public GadgetWindowUsuario CreateNewGadgetWindow()
        {
            // The next number is the caller's highest plus one: windows 1, 2 and 4 give 5 and the
            // name "Ventana 5"; with no windows it is 1. The new window is not added to the
            // context.
            int numero = Context.GadgetWindowUsuarioSet.Where(x => x.IDUsuario == CallerUser.IDUsuario).Select(x => (int?)x.Numero).Max() ?? 0;
            return new GadgetWindowUsuario() { IDUsuario = CallerUser.IDUsuario, Numero = numero + 1, Nombre = "Ventana " + (numero + 1) };
        }
        #endregion

        #region Extensiones
        /// <summary>
        /// Concrete types of the given kind in the extension DLLs (folder in DIR_DLLS_EXTENSION).
        /// </summary>
        public List<Type> GetExtensionesTypes(Type tipo)
        {
            // Resolved from the session branch or company upward.
            string dir = GetValorParametro(EntidadSesion, ParametrosCodes.DIR_DLLS_EXTENSION, true)?.GetString();
            var result = new List<Type>();
            // No folder configured, or a folder that does not exist, gives an empty list rather
            // than an error.
            if (StringUtils.IsNullOrWhiteSpace(dir) || !Directory.Exists(dir))
                return result;
            foreach (string dll in Directory.GetFiles(dir, "*.dll"))
            {
                Type[] types;
                try
                {
                    // Every call loads and scans every DLL of the folder.
                    types = Assembly.LoadFrom(dll).GetTypes();
                }
                catch (Exception ex)
                {
                    // A DLL that fails to load or to list its types is logged and skipped, so one
                    // bad file does not hide the others.
                    LogHelper.LogUnhandledException(ex);
                    continue;
                }
                // Only concrete classes assignable to the requested type are kept; interfaces and
                // abstract classes are excluded.
                result.AddRange(types.Where(t => t.IsClass && !t.IsAbstract && tipo.IsAssignableFrom(t)));
            }
            return result;
        }

        public IShopping GetInterfazShopping(string codeName)
        {
            // Every IShopping type is instantiated through its parameterless constructor before
            // matching, so a type without one makes Activator throw; the first with the given
            // CodeName wins, and none gives null.
            return GetExtensionesTypes(typeof(IShopping)).Select(t => (IShopping)Activator.CreateInstance(t))
                .FirstOrDefault(x => x.CodeName == codeName);
        }

        /// <summary>
        /// The e-invoice signer named in FE_FIRMADOR_CFE (by its type name); null when none is set.
        /// </summary>
        public IFirmadorElectronico GetFirmador(EntityID<POS> idPos = null)
        {
            // With a POS ID, parameters resolve from that POS upward (First throws if it does not
            // exist); otherwise from the session.
            ISTEntity entidad = idPos != null ? Context.POSSet.First(x => x.IDPOS == idPos.ID) : EntidadSesion;
            // The parameter is a list-of-values entry, and its code names the signer type.
            string codigo = GetValorParametro(entidad, ParametrosCodes.FE_FIRMADOR_CFE, true)?.GetLOV()?.Codigo;
            if (StringUtils.IsNullOrWhiteSpace(codigo))
                return null;
            // The code may be the short or the full type name.
            Type tipo = GetExtensionesTypes(typeof(IFirmadorElectronico)).FirstOrDefault(t => t.Name == codigo || t.FullName == codigo);
            // No matching type gives null; a type with a parameterless constructor is created
            // without arguments.
            if (tipo == null || tipo.GetConstructor(Type.EmptyTypes) != null)
                return tipo == null ? null : (IFirmadorElectronico)Activator.CreateInstance(tipo);
            // A signer without a parameterless constructor (ZaltaRio's IxdeNix) takes the e-invoice settings of the
            // POS: company id, issuer mail, DGI branch code, Efactura connection (empty: the signer's own setting),
            // signer program and its folder, company RUT, no daemon (no parameter names one: the program signs at
            // once), summarised lines, rounding with IVA (no parameter names it: off).
            Func<string, ParametroInst> p = c => GetValorParametro(entidad, c, true);
            // Arguments are passed by position, so their order and runtime types must fit the
            // signer's constructor or Activator throws. Missing integer parameters become 0, the
            // DGI branch code is narrowed to short, and the RUT comes from the session company or
            // the branch's company.
            return (IFirmadorElectronico)Activator.CreateInstance(tipo, p(ParametrosCodes.FE_ID_EMPRESA)?.GetInt() ?? 0, p(ParametrosCodes.FE_MAIL_EMISOR)?.GetString(),
                (short)(p(ParametrosCodes.FE_COD_SUCURSAL_DGI)?.GetInt() ?? 0), p(ParametrosCodes.FE_CONNECTION_STRING)?.GetString(), p(ParametrosCodes.FE_PATH_FIRMADOR)?.GetString(),
                p(ParametrosCodes.FE_PATH_INS_FIRMADOR)?.GetString(), (Empresa ?? Sucursal?.Empresa)?.NroRegImpositivo, false,
                p(ParametrosCodes.FE_ENVIAR_DGI_LINEAS_RESUMIDAS)?.GetBoolean() ?? false, false);
        }
        #endregion

        #region Mantenimiento
        /// <summary>
        /// The e-invoice database of the POS (FE_CONNECTION_STRING) and the company id it keeps
        /// there (FE_ID_EMPRESA).
        /// </summary>
        public string GetEFacturaConnectionString(MileLioEntities ctx, out int idEmpresa, POS pos)
        {
            // A manager over the given context keeps the session user, company and branch but runs
            // the lookups on ctx.
            var mgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
            // Both values resolve from the POS up to the group; the results are used directly, so
            // a parameter missing at every level ends in a NullReferenceException.
            idEmpresa = mgr.GetValorParametro(pos, ParametrosCodes.FE_ID_EMPRESA, true).GetInt();
            return mgr.GetValorParametro(pos, ParametrosCodes.FE_CONNECTION_STRING, true).GetString();
        }

        /// <summary>
        /// Rebuilds (force) or reorganizes every index of the database.
        /// </summary>
        public void ReIndex(bool force)
        {
            // sp_MSforeachtable runs the command once per user table with ? replaced by the table
            // name; REBUILD recreates each index, REORGANIZE defragments it in place.
            Context.ExecuteStoreCommand(force ? "EXEC sp_MSforeachtable 'ALTER INDEX ALL ON ? REBUILD'" : "EXEC sp_MSforeachtable 'ALTER INDEX ALL ON ? REORGANIZE'");
        }

        /// <summary>
        /// Rebuilds Producto_All_Categorias and SKU_All_Categorias: one row per product (SKU) with a
        /// NOM_CAT_n column holding its value for each category n.
        /// </summary>
        public void CreateCategoriasTables()
        {
            // One entry per category and DefineSKU flag; categories that define SKUs go to the SKU
            // table, the rest to the product table.
            var categorias = Context.EmptyEstructuraUnidadGestionSet.Select(x => new { x.IDCategoria, x.DefineSKU }).Distinct().ToList();
            foreach (bool defineSKU in new[] { false, true })
            {
                string tabla = defineSKU ? "SKU_All_Categorias" : "Producto_All_Categorias";
                string asignados = defineSKU ? "SKU_Valores_Asignados" : "Producto_Valores_Asignados";
                string id = defineSKU ? "ID_SKU" : "ID_PRODUCTO";
                var ids = categorias.Where(x => x.DefineSKU == defineSKU).Select(x => x.IDCategoria).Distinct().ToList();
                // Each category becomes one pivot column: for categories 3 and 7 the select list
                // gains MAX(CASE ... = @cat3 ...) NOM_CAT_3 and the same for 7, and grouping by
                // the ID leaves one row per product with its value per category, NULL where none
                // is assigned.
                var columnas = ids.Select(c => string.Format(", MAX(CASE WHEN val.ID_CATEGORIA_PRODUCTO = @cat{0} THEN val.VALOR END) NOM_CAT_{0}", c));
                // Any existing table is dropped first and SELECT INTO recreates it with the
                // current columns; with no categories of a kind the table holds only the ID
                // column.
                string sql = string.Format("IF OBJECT_ID('{0}') IS NOT NULL DROP TABLE {0}; SELECT a.{2}{3} INTO {0} FROM {1} a INNER JOIN valor_categoria val ON val.ID_VALOR_CATEGORIA = a.ID_VALOR_CATEGORIA GROUP BY a.{2}",
                    tabla, asignados, id, string.Concat(columnas));
                // Category IDs are passed as @catN parameters, and the column names use the same
                // numeric IDs.
                Context.ExecuteStoreCommand(sql, ids.Select(c => (object)new SqlParameter("@cat" + c, c)).ToArray());
            }
        }

        /// <summary>
        /// Rebuilds the current stock summary from the stock movements: each quantity with the sign of its movement
        /// type (Signo 0 adds, 1 takes away, as GetStocksRealAFecha counts them).
        /// </summary>
        public void RegenerateStock()
        {
            // The summary is emptied and refilled in one command: a SKU with 10 units in a Signo 0
            // movement and 3 in a Signo 1 movement at a branch gets 7. Any Signo other than 0
            // subtracts, and SKU and branch pairs with no movements get no row.
            Context.ExecuteStoreCommand("DELETE FROM Resumen_Stock_Actual; INSERT INTO Resumen_Stock_Actual (ID_SKU_Empresa, ID_Sucursal, Cant_Actual) SELECT m.ID_SKU_Empresa, m.ID_Sucursal, SUM(m.Cantidad * CASE WHEN t.Signo = 0 THEN 1 ELSE -1 END) FROM Movimiento_Stock m INNER JOIN Tipo_Movimiento_Stock t ON t.ID_Tipo_Movimiento_Stock = m.ID_Tipo_Movimiento_Stock GROUP BY m.ID_SKU_Empresa, m.ID_Sucursal");
        }
        #endregion
    }
}
