namespace ZaltaRio {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class IxdeNix_DataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FEFacturaDataTable : global::System.Data.TypedTableBase<FEFacturaRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FECorreoReceptorPDFColumn {
                get {
                    return this.columnFECorreoReceptorPDF;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FEPDFTypeColumn {
                get {
                    return this.columnFEPDFType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FEPDFNameColumn {
                get {
                    return this.columnFEPDFName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FEPDFColumn {
                get {
                    return this.columnFEPDF;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FEIDDocNro1Column {
                get {
                    return this.columnFEIDDocNro1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FEIDDOCIndCobPropiaColumn {
                get {
                    return this.columnFEIDDOCIndCobPropia;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEFacturaRow this[int index] {
                get {
                    return ((FEFacturaRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FEFacturaRowChangeEventHandler FEFacturaRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FEFacturaRowChangeEventHandler FEFacturaRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FEFacturaRowChangeEventHandler FEFacturaRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FEFacturaRowChangeEventHandler FEFacturaRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddFEFacturaRow(FEFacturaRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEFacturaRow AddFEFacturaRow(decimal EmpresaId, System.DateTime FEFechaAlta, decimal FECabId, short FEIDDocTipoCFE, string FEIDDocSerie, long FEIDDocNro, System.DateTime FEIDDocFchEmis, short FEIDDocTipoTraslado, System.DateTime FEIDDocPeriodoDesde, System.DateTime FEIDDocPeriodoHasta, short FEIDDocMntBruto, short FEIDDocFmaPago, System.DateTime FEIDDocFchVenc, string FEIDDocClauVenta, short FEIDDocModVenta, short FEIDDocViaTransp, decimal FEEMIRUCEmisor, string FEEMIRznSoc, string FEEMINomComercial, string FEEMIGiroEmis, string FEEMICorreoEmisor, string FEEMIEmiSucursal, short FEEMICdgDGISucur, string FEEMIDomFiscal, string FEEMICiudad, string FEEMIDepartamento, short FERECTipoDocRecep, string FERECCodPaisRecep, string FERECDocRecep, string FERECRznSocRecep, string FERECDirRecep, string FERECCiudadRecep, string FERECDeptoRecep, string FERECPaisRecep, int FERECCP, string FERECInfoAdicional, string FERECLugarDestEnt, string FERECCompraId, string FETOTTpoMoneda, decimal FETOTTpoCambio, decimal FETOTMntNoGrv, decimal FETOTMntExpoyAsim, decimal FETOTMntImpuestoPerc, decimal FETOTMntIVaenSusp, decimal FETOTMntNetoIvaTasaMin, decimal FETOTMntNetoIVATasaBasica, decimal FETOTMntNetoIVAOtra, decimal FETOTIVATasaMin, decimal FETOTIVATasaBasica, decimal FETOTMntIVATasaMin, decimal FETOTMntIVATasaBasica, decimal FETOTMntIVAOtra, decimal FETOTMntTotal, decimal FETOTMntTotRetenido, short FETOTCantLinDet, decimal FETOTMontoNF, decimal FETOTMntPagar, System.DateTime FECabTmstFirma, string FECabEstadoFactura, short FECabAptaResumen, System.DateTime FECabFechaResumen, short FECabSuperaTope, int FECAEDnro, int FECAEHnro, decimal FECAENA, System.DateTime FECAEFA, System.DateTime FECAEFVD, string FEError, string FEXMLFirmadoSinSobre, string FEXMLFirmadoSinSobreAdenda, decimal SobreId, decimal SobreEEId, string FEAdenda, string FECorreoReceptor, string FEHash, string FEQRLink, string FEEstadoEntreEmpresas, short FEFacturaEsExterna, byte[] FEQRImage, string FEQRImageName, string FEQRImageType, string FEFacturaIdUnico, short FEFacturaSincronizada, short FENroOrdId, short FENroOrdIdEE, string FEFinInterfase, string FEIDUnico, bool FERespuestaConfirmada, string FECFNombreMdte, string FECFDocMdte, string FECFPais, short FECFTipoDocMdte, decimal FECFRucEmisor, string FEEMIInfoAdicionalEmisor, string FEIDDocInfoAdicionalDoc, decimal FETOTMntTotCredFisc, decimal FECorreoReceptorMailMensajeID, bool FECorreoReceptorPDFEnviado, string FECorreoReceptorPDF, string FEPDFType, string FEPDFName, byte[] FEPDF, int FEIDDocNro1, short FEIDDOCIndCobPropia) {
                FEFacturaRow rowFEFacturaRow = ((FEFacturaRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        EmpresaId,
                        FEFechaAlta,
                        FECabId,
                        FEIDDocTipoCFE,
                        FEIDDocSerie,
                        FEIDDocNro,
                        FEIDDocFchEmis,
                        FEIDDocTipoTraslado,
                        FEIDDocPeriodoDesde,
                        FEIDDocPeriodoHasta,
                        FEIDDocMntBruto,
                        FEIDDocFmaPago,
                        FEIDDocFchVenc,
                        FEIDDocClauVenta,
                        FEIDDocModVenta,
                        FEIDDocViaTransp,
                        FEEMIRUCEmisor,
                        FEEMIRznSoc,
                        FEEMINomComercial,
                        FEEMIGiroEmis,
                        FEEMICorreoEmisor,
                        FEEMIEmiSucursal,
                        FEEMICdgDGISucur,
                        FEEMIDomFiscal,
                        FEEMICiudad,
                        FEEMIDepartamento,
                        FERECTipoDocRecep,
                        FERECCodPaisRecep,
                        FERECDocRecep,
                        FERECRznSocRecep,
                        FERECDirRecep,
                        FERECCiudadRecep,
                        FERECDeptoRecep,
                        FERECPaisRecep,
                        FERECCP,
                        FERECInfoAdicional,
                        FERECLugarDestEnt,
                        FERECCompraId,
                        FETOTTpoMoneda,
                        FETOTTpoCambio,
                        FETOTMntNoGrv,
                        FETOTMntExpoyAsim,
                        FETOTMntImpuestoPerc,
                        FETOTMntIVaenSusp,
                        FETOTMntNetoIvaTasaMin,
                        FETOTMntNetoIVATasaBasica,
                        FETOTMntNetoIVAOtra,
                        FETOTIVATasaMin,
                        FETOTIVATasaBasica,
                        FETOTMntIVATasaMin,
                        FETOTMntIVATasaBasica,
                        FETOTMntIVAOtra,
                        FETOTMntTotal,
                        FETOTMntTotRetenido,
                        FETOTCantLinDet,
                        FETOTMontoNF,
                        FETOTMntPagar,
                        FECabTmstFirma,
                        FECabEstadoFactura,
                        FECabAptaResumen,
                        FECabFechaResumen,
                        FECabSuperaTope,
                        FECAEDnro,
                        FECAEHnro,
                        FECAENA,
                        FECAEFA,
                        FECAEFVD,
                        FEError,
                        FEXMLFirmadoSinSobre,
                        FEXMLFirmadoSinSobreAdenda,
                        SobreId,
                        SobreEEId,
                        FEAdenda,
                        FECorreoReceptor,
                        FEHash,
                        FEQRLink,
                        FEEstadoEntreEmpresas,
                        FEFacturaEsExterna,
                        FEQRImage,
                        FEQRImageName,
                        FEQRImageType,
                        FEFacturaIdUnico,
                        FEFacturaSincronizada,
                        FENroOrdId,
                        FENroOrdIdEE,
                        FEFinInterfase,
                        FEIDUnico,
                        FERespuestaConfirmada,
                        FECFNombreMdte,
                        FECFDocMdte,
                        FECFPais,
                        FECFTipoDocMdte,
                        FECFRucEmisor,
                        FEEMIInfoAdicionalEmisor,
                        FEIDDocInfoAdicionalDoc,
                        FETOTMntTotCredFisc,
                        FECorreoReceptorMailMensajeID,
                        FECorreoReceptorPDFEnviado,
                        FECorreoReceptorPDF,
                        FEPDFType,
                        FEPDFName,
                        FEPDF,
                        FEIDDocNro1,
                        FEIDDOCIndCobPropia};
                rowFEFacturaRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowFEFacturaRow);
                return rowFEFacturaRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEFacturaRow FindByEmpresaIdFEFechaAltaFECabId(decimal EmpresaId, System.DateTime FEFechaAlta, decimal FECabId) {
                return ((FEFacturaRow)(this.Rows.Find(new object[] {
                            EmpresaId,
                            FEFechaAlta,
                            FECabId})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FEFacturaDataTable cln = ((FEFacturaDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FEFacturaDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmpresaId = base.Columns["EmpresaId"];
                this.columnFEFechaAlta = base.Columns["FEFechaAlta"];
                this.columnFECabId = base.Columns["FECabId"];
                this.columnFEIDDocTipoCFE = base.Columns["FEIDDocTipoCFE"];
                this.columnFEIDDocSerie = base.Columns["FEIDDocSerie"];
                this.columnFEIDDocNro = base.Columns["FEIDDocNro"];
                this.columnFEIDDocFchEmis = base.Columns["FEIDDocFchEmis"];
                this.columnFEIDDocTipoTraslado = base.Columns["FEIDDocTipoTraslado"];
                this.columnFEIDDocPeriodoDesde = base.Columns["FEIDDocPeriodoDesde"];
                this.columnFEIDDocPeriodoHasta = base.Columns["FEIDDocPeriodoHasta"];
                this.columnFEIDDocMntBruto = base.Columns["FEIDDocMntBruto"];
                this.columnFEIDDocFmaPago = base.Columns["FEIDDocFmaPago"];
                this.columnFEIDDocFchVenc = base.Columns["FEIDDocFchVenc"];
                this.columnFEIDDocClauVenta = base.Columns["FEIDDocClauVenta"];
                this.columnFEIDDocModVenta = base.Columns["FEIDDocModVenta"];
                this.columnFEIDDocViaTransp = base.Columns["FEIDDocViaTransp"];
                this.columnFEEMIRUCEmisor = base.Columns["FEEMIRUCEmisor"];
                this.columnFEEMIRznSoc = base.Columns["FEEMIRznSoc"];
                this.columnFEEMINomComercial = base.Columns["FEEMINomComercial"];
                this.columnFEEMIGiroEmis = base.Columns["FEEMIGiroEmis"];
                this.columnFEEMICorreoEmisor = base.Columns["FEEMICorreoEmisor"];
                this.columnFEEMIEmiSucursal = base.Columns["FEEMIEmiSucursal"];
                this.columnFEEMICdgDGISucur = base.Columns["FEEMICdgDGISucur"];
                this.columnFEEMIDomFiscal = base.Columns["FEEMIDomFiscal"];
                this.columnFEEMICiudad = base.Columns["FEEMICiudad"];
                this.columnFEEMIDepartamento = base.Columns["FEEMIDepartamento"];
                this.columnFERECTipoDocRecep = base.Columns["FERECTipoDocRecep"];
                this.columnFERECCodPaisRecep = base.Columns["FERECCodPaisRecep"];
                this.columnFERECDocRecep = base.Columns["FERECDocRecep"];
                this.columnFERECRznSocRecep = base.Columns["FERECRznSocRecep"];
                this.columnFERECDirRecep = base.Columns["FERECDirRecep"];
                this.columnFERECCiudadRecep = base.Columns["FERECCiudadRecep"];
                this.columnFERECDeptoRecep = base.Columns["FERECDeptoRecep"];
                this.columnFERECPaisRecep = base.Columns["FERECPaisRecep"];
                this.columnFERECCP = base.Columns["FERECCP"];
                this.columnFERECInfoAdicional = base.Columns["FERECInfoAdicional"];
                this.columnFERECLugarDestEnt = base.Columns["FERECLugarDestEnt"];
                this.columnFERECCompraId = base.Columns["FERECCompraId"];
                this.columnFETOTTpoMoneda = base.Columns["FETOTTpoMoneda"];
                this.columnFETOTTpoCambio = base.Columns["FETOTTpoCambio"];
                this.columnFETOTMntNoGrv = base.Columns["FETOTMntNoGrv"];
                this.columnFETOTMntExpoyAsim = base.Columns["FETOTMntExpoyAsim"];
                this.columnFETOTMntImpuestoPerc = base.Columns["FETOTMntImpuestoPerc"];
                this.columnFETOTMntIVaenSusp = base.Columns["FETOTMntIVaenSusp"];
                this.columnFETOTMntNetoIvaTasaMin = base.Columns["FETOTMntNetoIvaTasaMin"];
                this.columnFETOTMntNetoIVATasaBasica = base.Columns["FETOTMntNetoIVATasaBasica"];
                this.columnFETOTMntNetoIVAOtra = base.Columns["FETOTMntNetoIVAOtra"];
                this.columnFETOTIVATasaMin = base.Columns["FETOTIVATasaMin"];
                this.columnFETOTIVATasaBasica = base.Columns["FETOTIVATasaBasica"];
                this.columnFETOTMntIVATasaMin = base.Columns["FETOTMntIVATasaMin"];
                this.columnFETOTMntIVATasaBasica = base.Columns["FETOTMntIVATasaBasica"];
                this.columnFETOTMntIVAOtra = base.Columns["FETOTMntIVAOtra"];
                this.columnFETOTMntTotal = base.Columns["FETOTMntTotal"];
                this.columnFETOTMntTotRetenido = base.Columns["FETOTMntTotRetenido"];
                this.columnFETOTCantLinDet = base.Columns["FETOTCantLinDet"];
                this.columnFETOTMontoNF = base.Columns["FETOTMontoNF"];
                this.columnFETOTMntPagar = base.Columns["FETOTMntPagar"];
                this.columnFECabTmstFirma = base.Columns["FECabTmstFirma"];
                this.columnFECabEstadoFactura = base.Columns["FECabEstadoFactura"];
                this.columnFECabAptaResumen = base.Columns["FECabAptaResumen"];
                this.columnFECabFechaResumen = base.Columns["FECabFechaResumen"];
                this.columnFECabSuperaTope = base.Columns["FECabSuperaTope"];
                this.columnFECAEDnro = base.Columns["FECAEDnro"];
                this.columnFECAEHnro = base.Columns["FECAEHnro"];
                this.columnFECAENA = base.Columns["FECAENA"];
                this.columnFECAEFA = base.Columns["FECAEFA"];
                this.columnFECAEFVD = base.Columns["FECAEFVD"];
                this.columnFEError = base.Columns["FEError"];
                this.columnFEXMLFirmadoSinSobre = base.Columns["FEXMLFirmadoSinSobre"];
                this.columnFEXMLFirmadoSinSobreAdenda = base.Columns["FEXMLFirmadoSinSobreAdenda"];
                this.columnSobreId = base.Columns["SobreId"];
                this.columnSobreEEId = base.Columns["SobreEEId"];
                this.columnFEAdenda = base.Columns["FEAdenda"];
                this.columnFECorreoReceptor = base.Columns["FECorreoReceptor"];
                this.columnFEHash = base.Columns["FEHash"];
                this.columnFEQRLink = base.Columns["FEQRLink"];
                this.columnFEEstadoEntreEmpresas = base.Columns["FEEstadoEntreEmpresas"];
                this.columnFEFacturaEsExterna = base.Columns["FEFacturaEsExterna"];
                this.columnFEQRImage = base.Columns["FEQRImage"];
                this.columnFEQRImageName = base.Columns["FEQRImageName"];
                this.columnFEQRImageType = base.Columns["FEQRImageType"];
                this.columnFEFacturaIdUnico = base.Columns["FEFacturaIdUnico"];
                this.columnFEFacturaSincronizada = base.Columns["FEFacturaSincronizada"];
                this.columnFENroOrdId = base.Columns["FENroOrdId"];
                this.columnFENroOrdIdEE = base.Columns["FENroOrdIdEE"];
                this.columnFEFinInterfase = base.Columns["FEFinInterfase"];
                this.columnFEIDUnico = base.Columns["FEIDUnico"];
                this.columnFERespuestaConfirmada = base.Columns["FERespuestaConfirmada"];
                this.columnFECFNombreMdte = base.Columns["FECFNombreMdte"];
                this.columnFECFDocMdte = base.Columns["FECFDocMdte"];
                this.columnFECFPais = base.Columns["FECFPais"];
                this.columnFECFTipoDocMdte = base.Columns["FECFTipoDocMdte"];
                this.columnFECFRucEmisor = base.Columns["FECFRucEmisor"];
                this.columnFEEMIInfoAdicionalEmisor = base.Columns["FEEMIInfoAdicionalEmisor"];
                this.columnFEIDDocInfoAdicionalDoc = base.Columns["FEIDDocInfoAdicionalDoc"];
                this.columnFETOTMntTotCredFisc = base.Columns["FETOTMntTotCredFisc"];
                this.columnFECorreoReceptorMailMensajeID = base.Columns["FECorreoReceptorMailMensajeID"];
                this.columnFECorreoReceptorPDFEnviado = base.Columns["FECorreoReceptorPDFEnviado"];
                this.columnFECorreoReceptorPDF = base.Columns["FECorreoReceptorPDF"];
                this.columnFEPDFType = base.Columns["FEPDFType"];
                this.columnFEPDFName = base.Columns["FEPDFName"];
                this.columnFEPDF = base.Columns["FEPDF"];
                this.columnFEIDDocNro1 = base.Columns["FEIDDocNro1"];
                this.columnFEIDDOCIndCobPropia = base.Columns["FEIDDOCIndCobPropia"];
            }
        }
    }
}
