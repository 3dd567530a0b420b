/*
 * Builds an electronic-invoice data set from a selected document: one header row in FEFactura,
 * detail rows and, for some documents, reference rows in FEReferencia. CreateDataSet picks a
 * concrete generator from the document's runtime type, copies the configuration into that
 * instance's protected fields, then calls CreateMainDataSet. That method fills the common header,
 * then calls the subclass hooks in a fixed order: AddCabezalCustomData, AddLineasDetalle and
 * GenerarAdenda. In between it adds reference rows for returns and receipts, and it adds the
 * header row to the table last.
 */
using System;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;

namespace ZaltaRio
{
    /// <summary>
    /// Base for the factura, remito and recibo generators. CreateDataSet sets the configuration
    /// fields after construction and before any hook runs, so subclasses can read them inside hooks
    /// but not in their constructors.
    /// </summary>
    internal abstract class EfacturaDataSetGenerator
    {
        #region Constantes
        protected int IDEmpresaFE;
        protected string MailEmisor;
        protected short CodSucursalDGI;
        protected string ConnectionString;
        protected string PathFirmador;
        protected string PathInstalador;
        protected string RUTEmpresa;
        protected bool UsarDemonioFirmador;
        protected bool EnviarLineasResumidas;
        protected bool EnviarRedondeoConIVA;
        /// <summary>
        /// Fixed city and department, written into the issuer fields of every header.
        /// </summary>
        protected string ciudad = "Montevideo";
        protected string departamento = "Montevideo";
        /// <summary>
        /// Rates are whole percentages (22 and 10), not fractions such as 0.22.
        /// </summary>
        protected decimal IVA_BASICO = 22;
        protected decimal IVA_MINIMO = 10;

        protected string CODIGO_NO_FACTURABLE = "NO_FACTURABLE";
        #endregion


        /// <param name="documento">Documento recibido del API</param>
        public static IxdeNix_DataSet CreateDataSet(int IDEmpresaFE, string MailEmisor, short CodSucursalDGI, string ConnectionString, string PathFirmador, string PathInstalador, string RUTEmpresa, bool UsarDemonioFirmador, bool EnviarLineasResumidas, bool EnviarRedondeoConIVA, IDocumentoSelectionData documento)
        {
            // Stays null until one of the type tests below matches.
            EfacturaDataSetGenerator generator = null;
            if (documento == null) throw new ArgumentNullException("documento");
            // The tests are independent ifs rather than else-ifs, so if several matched, the last
            // assignment would win.
            if (documento is FacturaSelectionData)
                generator = new FacturaDataSetGenerator();
            if (documento is RemitoSelectionData)
                generator = new RemitoDataSetGenerator();
            if (documento is ReciboSelectionData)
                generator = new ReciboDataSetGenerator();
            // Any document type without a generator is reported as a programming error, not as a
            // business error.
            if (generator == null)
                throw new ErrorDeProgramacionException("No existe el Generador de Data Set para " + documento.GetType());

            // Copied before CreateMainDataSet because it and the subclass hooks read these fields.
            generator.IDEmpresaFE = IDEmpresaFE;
            generator.MailEmisor = MailEmisor;
            generator.CodSucursalDGI = CodSucursalDGI;
            generator.ConnectionString = ConnectionString;
            generator.PathFirmador = PathFirmador;
            generator.PathInstalador = PathInstalador;
            generator.RUTEmpresa = RUTEmpresa;
            generator.UsarDemonioFirmador = UsarDemonioFirmador;
            generator.EnviarLineasResumidas = EnviarLineasResumidas;
            generator.EnviarRedondeoConIVA = EnviarRedondeoConIVA;

            return generator.CreateMainDataSet(documento);
        }

        /// <summary>
        /// Builds the header, the lines and the references in one pass; the header row goes into
        /// the table only after everything else is filled.
        /// </summary>
        private IxdeNix_DataSet CreateMainDataSet(IDocumentoSelectionData documento)
        {
            if (documento == null) throw new ArgumentNullException("documento");
            
            IxdeNix_DataSet ds = new IxdeNix_DataSet();
            // Created detached; the hooks and the reference logic fill it before it is added at
            // the end.
            IxdeNix_DataSet.FEFacturaRow FEcabezal = ds.FEFactura.NewFEFacturaRow();
            
            FEcabezal.FEFechaAlta = GetFechaAlta(documento);
            FEcabezal.EmpresaId = IDEmpresaFE;
            
            // The document ID becomes the header key; it is later cast to long for the detail rows
            // and reused in every reference row.
            FEcabezal.FECabId = (decimal)documento.ID;
            // For example, ID 1234 gives "R2B#1234".
            FEcabezal.FEFacturaIdUnico = GetIdUnico(documento.ID);

            // Starts as "N" and is switched to "S" after insertion when UsarDemonioFirmador is
            // set.
            FEcabezal.FEFinInterfase = "N";
            FEcabezal.FEFacturaSincronizada = 0;
            FEcabezal.FEFacturaEsExterna = 0;

            // The CFE type comes from the remito flag, the document mode, the return flag and the
            // client RUT.
            FEcabezal.FEIDDocTipoCFE = IxdeNix.GetTipoCFE(
                documento is RemitoSelectionData,
                documento.TipoDocumentoModo,
                documento.TipoDocumentoEsDevolucion,
                documento.ClienteRUT,
                documento);

            // The branch tax number must parse as a decimal. Any failure, such as embedded spaces,
            // letters or null, is rethrown as a warning-level BusinessException that includes the
            // original message.
            try
            {
                FEcabezal.FEEMIRUCEmisor = decimal.Parse(documento.NroRegImpositivoSucursal);
            }
            catch (Exception ex)
            {
                throw new BusinessException(StringUtils.FormatString("No es posible convertir el RUT {0} a Número. Verifique que no tenga espacios. " +
                    "Configuración en: iPointManager --> Empresas\n{1}", 
                    documento.NroRegImpositivoSucursal, 
                    ex.Message),
                    ExceptionType.Warning);
            }

            FEcabezal.FEIDDocFchEmis = DateTimeUtil.GetDateFloor(documento.FechaDocumento);
            // Escape characters and single quotes are stripped from the company name.
            FEcabezal.FEEMIRznSoc = StringUtils.RemoveEscapeCharacters(documento.EmpresaNombre).Replace("'", "");
            FEcabezal.FEEMICorreoEmisor = MailEmisor;
            FEcabezal.FEEMICdgDGISucur = CodSucursalDGI;
            // The branch name is cut to 20 characters and the address to 70.
            FEcabezal.FEEMIEmiSucursal = StringUtils.LimitMaxLength(documento.SucursalNombre, 20, true);
            FEcabezal.FEEMIDomFiscal = StringUtils.LimitMaxLength(documento.SucursalDireccion, 70, true);
            FEcabezal.FEEMICiudad = ciudad;
            FEcabezal.FEEMIDepartamento = departamento;

            FEcabezal.FERECInfoAdicional = string.Empty;
            FEcabezal.FERECLugarDestEnt = string.Empty;

            // Subclass header data is applied before the lines, so AddLineasDetalle sees the
            // header already filled in.
            AddCabezalCustomData(
                FEcabezal,
                documento);

            // The hook returns how many detail lines it added, and that number becomes the
            // header's line count.
            FEcabezal.FETOTCantLinDet = AddLineasDetalle(
                ds,
                documento,
                (long)FEcabezal.FECabId,
                FEcabezal.FEFechaAlta,
                (int)FEcabezal.EmpresaId);

            // Only factura returns get a reference block; returns of other document types get none
            // here.
            if (documento.TipoDocumentoEsDevolucion)
            {
                FacturaSelectionData facturaDevolucion = documento as FacturaSelectionData;
                if (facturaDevolucion != null)
                {
                    IxdeNix_DataSet.FEReferenciaRow REFrow = ds.FEReferencia.NewFEReferenciaRow();
                    REFrow.FECabId = FEcabezal.FECabId;
                    REFrow.FEFechaAlta = FEcabezal.FEFechaAlta;
                    REFrow.EmpresaId = FEcabezal.EmpresaId;
                    // A return carries exactly one reference line.
                    REFrow.REFNroLinRef = 1; 

                    bool agregarReferencia = false;
                    if (facturaDevolucion.FacturaAnulacion != null)
                    {
                        short tipoDocCFERef = (short)facturaDevolucion.FacturaAnulacion.TipoDocCFE;
                        // A TipoDocCFE of 0 means the cancelled invoice has no usable CFE type, so
                        // the code falls through to the global reference.
                        if (tipoDocCFERef != ((short)0))
                        {
                            REFrow.REFTpoDocRef = tipoDocCFERef;
                            REFrow.REFFechaCFEref = DateTimeUtil.GetDateFloor(facturaDevolucion.FacturaAnulacion.FechaDocumento);
                            REFrow.REFSerie = facturaDevolucion.FacturaAnulacion.SerieInterna;
                            REFrow.REFNroCFERef = (int)facturaDevolucion.FacturaAnulacion.NumeroInterno;
                            agregarReferencia = true;
                        }
                    }
                    
                    // With no specific document to point at, the row is marked global (indicator
                    // 1) and given a fixed explanatory reason.
                    if (!agregarReferencia)
                    {
                        REFrow.REFIndGlobal = 1;
                        REFrow.REFRazonRef = "No se dispone de referencias en los documentos. Lo realiza administración posteriormente.";
                    }
                    ds.FEReferencia.AddFEReferenciaRow(REFrow);
                }
            }
            
            // A receipt references each paid document individually, or else gets a single global
            // row.
            if (documento is ReciboSelectionData)
            {
                ReciboSelectionData recibo = documento as ReciboSelectionData;
                short REFNroLinRef = 1;
                // For example, 3 paid documents give rows numbered 1, 2 and 3, while 0 or 40 or
                // more give one global row.
                if (recibo.DocumentosPagos.Any() && recibo.DocumentosPagos.Count < 40) 
                {
                    foreach (ReciboSelectionData.ReciboDocumentoPagoSelectionData docsAsosciado in recibo.DocumentosPagos)
                    {
                        IxdeNix_DataSet.FEReferenciaRow REFrow = ds.FEReferencia.NewFEReferenciaRow();
                        REFrow.FECabId = FEcabezal.FECabId;
                        REFrow.FEFechaAlta = FEcabezal.FEFechaAlta;
                        REFrow.EmpresaId = FEcabezal.EmpresaId;
                        REFrow.REFNroLinRef = REFNroLinRef;
                        var docAsociado = docsAsosciado;
                        // The referenced type depends on the sign of the paid amount and on
                        // whether the receipt's client has a RUT.
                        if (docAsociado.MontoTotal >= 0)
                            REFrow.REFTpoDocRef = (StringUtils.IsNullOrEmpty(recibo.ClienteRUT)) ? (short)101 : (short)111; //E-ticket ó e-factura no válidos para e-recibo
                        else
                            REFrow.REFTpoDocRef = (StringUtils.IsNullOrEmpty(recibo.ClienteRUT)) ? (short)102 : (short)112; //E-nota de crédito ó e-nota de crédito no válidos para e-recibo
                        REFrow.REFFechaCFEref = DateTimeUtil.GetDateFloor(docsAsosciado.FechaDocumento.Value);
                        // Only the first character of the internal series is sent.
                        REFrow.REFSerie = docsAsosciado.SerieInterna.Substring(0, 1);
                        REFrow.REFNroCFERef = (int)docsAsosciado.NumeroInterno;
                        ds.FEReferencia.AddFEReferenciaRow(REFrow);
                        // Keeps line numbers consecutive, starting at 1.
                        REFNroLinRef++;
                    }
                }
                else
                {
                    var REFrow = ds.FEReferencia.NewFEReferenciaRow();
                    REFrow.FECabId = FEcabezal.FECabId;
                    REFrow.FEFechaAlta = FEcabezal.FEFechaAlta;
                    REFrow.EmpresaId = FEcabezal.EmpresaId;
                    REFrow.REFNroLinRef = 1;
                    REFrow.REFIndGlobal = 1;
                    REFrow.REFRazonRef = "Referencia de recibo";
                    ds.FEReferencia.AddFEReferenciaRow(REFrow);
                }
            }
            
            // The adenda is generated after the lines and references exist.
            FEcabezal.FEAdenda = GenerarAdenda(documento);
            
            // Manual documents keep their own series, upper-cased, and their own number; the
            // number is also stored as an int in FEIDDocNro1.
            if (documento.TipoDocumentoEsManual)
            {
                FEcabezal.FEIDDocSerie = documento.SerieInterna.ToUpper();
                FEcabezal.FEIDDocNro = documento.NumeroInterno;
                FEcabezal.FEIDDocNro1 = Convert.ToInt32(documento.NumeroInterno);
            }
            
            // Agregamos el cabezal al data set
            ds.FEFactura.AddFEFacturaRow(FEcabezal);

            // Setear estado si corresponde
            if (UsarDemonioFirmador)
                FEcabezal.FEFinInterfase = "S";

            // The data set holds the header, its detail lines and any reference rows.
            return ds;
        }
        #region Métodos para ser Implementados x HIJOS

        /// <summary>
        /// Returns the free-text adenda stored in the header.
        /// </summary>
        protected abstract string GenerarAdenda(IDocumentoSelectionData documento);
        /// <summary>
        /// Must add detail rows linked by FECabId, FEFechaAlta and EmpresaId, and return their
        /// count.
        /// </summary>
        protected abstract short AddLineasDetalle(
            IxdeNix_DataSet ds, 
            IDocumentoSelectionData documento, 
            long FECabId, 
            DateTime FEFechaAlta,
            int EmpresaId);
        /// <summary>
        /// Sets subclass-specific header fields before the lines are built.
        /// </summary>
        protected abstract void AddCabezalCustomData(IxdeNix_DataSet.FEFacturaRow FEcabezal, IDocumentoSelectionData documento);

        #endregion

        #region Métodos Helpers
        /// <summary>
        /// Método estático que retorna la fecha de alta de e-Factura en el iPoint, 
        /// que corresponde con la fecha del documento original.
        /// </summary>
        ///<returns>Fecha alta del documento de e-Factura en el iPoint</returns>
        internal static DateTime GetFechaAlta(IDocumentoSelectionData documento)
        {
            // The registration date is the document date passed through GetDateFloor, the same
            // call used for the issue date.
            return DateTimeUtil.GetDateFloor(documento.FechaDocumento);
        }

        internal static string GetIdUnico(long idDocumento)
        {
            // A fixed prefix followed by the decimal ID.
            return "R2B#" + idDocumento.ToString();
        }
        #endregion
    }
}
