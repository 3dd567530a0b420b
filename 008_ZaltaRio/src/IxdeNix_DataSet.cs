/*
 * Builds an in-memory schema of five e-invoice tables and exposes their rows through typed
 * properties. The DataSet constructor creates one instance of each table and adds it to Tables.
 * The four child tables get their columns and primary key from InitTabla. The header table takes
 * its columns from the parameters of its AddFEFacturaRow overload. Every row class derives from
 * FERow, whose Get and Set use the calling property's name as the column name, so a typed property
 * works only while its name and type match a column of its table; reading a DBNull value through
 * one throws StrongTypingException.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ZaltaRio
{
    /// <summary>
    /// Rest of the typed DataSet of IxdeNix_DataSet.Designer.cs: the e-invoice interface tables of the Efactura database
    /// (header, detail lines, item codes, sub-discounts, references), with typed row members for the columns the
    /// generators fill; any other column is reached by name.
    /// </summary>
    public partial class IxdeNix_DataSet
    {
        /// <summary>
        /// Each property holds the same instance the constructor adds to Tables, so FEFactura and
        /// Tables["FEFactura"] are one table.
        /// </summary>
        public FEFacturaDataTable FEFactura { get; }
        public FEDetalleDataTable FEDetalle { get; }
        public FEDetalleDETCodItemsDataTable FEDetalleDETCodItems { get; }
        public FEDetalleDetSubDescuentosDataTable FEDetalleDetSubDescuentos { get; }
        public FEReferenciaDataTable FEReferencia { get; }

        /// <summary>
        /// Each table sets its own TableName in its constructor, so the five names differ and
        /// Tables.Add does not throw DuplicateNameException.
        /// </summary>
        public IxdeNix_DataSet()
        {
            DataSetName = "IxdeNix_DataSet";
            Tables.Add(FEFactura = new FEFacturaDataTable());
            Tables.Add(FEDetalle = new FEDetalleDataTable());
            Tables.Add(FEDetalleDETCodItems = new FEDetalleDETCodItemsDataTable());
            Tables.Add(FEDetalleDetSubDescuentos = new FEDetalleDetSubDescuentosDataTable());
            Tables.Add(FEReferencia = new FEReferenciaDataTable());
        }

        /// <summary>
        /// Adds the columns (name, type pairs) to the table; the first <paramref name="claves"/> form its primary key,
        /// which every table starts with the header's (EmpresaId, FEFechaAlta, FECabId).
        /// </summary>
        private static void InitTabla(DataTable tabla, string nombre, int claves, params object[] columnas)
        {
            // The table name set here is the one Get puts in its DBNull message.
            tabla.TableName = nombre;
            // columnas alternates a name at an even index with its Type at the next index, and the
            // loop steps by two, so the array needs an even length; an odd one makes the last name
            // read past the end and throws IndexOutOfRangeException.
            for (int i = 0; i < columnas.Length; i += 2)
                tabla.Columns.Add((string)columnas[i], (Type)columnas[i + 1]);
            // Take keeps declaration order, so the key is the first claves columns: FEDetalle with
            // 4 gets EmpresaId, FEFechaAlta, FECabId, DETNroLinDet. A claves above the column
            // count yields every column. Setting PrimaryKey makes those columns non-nullable and
            // their combination unique.
            tabla.PrimaryKey = tabla.Columns.Cast<DataColumn>().Take(claves).ToArray();
        }

        public delegate void FEFacturaRowChangeEventHandler(object sender, FEFacturaRowChangeEvent e);

        /// <summary>
        /// Carries the row already cast to FEFacturaRow together with the DataRowAction of the base
        /// event, for handlers of the typed FEFactura row events.
        /// </summary>
        public class FEFacturaRowChangeEvent : EventArgs
        {
            public FEFacturaRowChangeEvent(FEFacturaRow row, DataRowAction action) { Row = row; Action = action; }
            public FEFacturaRow Row { get; }
            public DataRowAction Action { get; }
        }

        /// <summary>
        /// Base of the row classes: typed access to the column named as the calling property.
        /// </summary>
        public abstract class FERow : DataRow
        {
            protected FERow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// CallerMemberName fills columna with the calling property's name, so each property
            /// reads the column of the same name; if a property no longer matches a column, IsNull
            /// throws ArgumentException for the unknown column.
            /// </summary>
            protected T Get<T>([CallerMemberName] string columna = null)
            {
                // DBNull is checked before the cast because unboxing it to T would fail; callers
                // test nullable columns first with IsNull or the Is...Null helpers.
                if (IsNull(columna))
                    throw new StrongTypingException("The value for column '" + columna + "' in table '" + Table.TableName + "' is DBNull.");
                // The cast unboxes, so T must be the column's exact DataType: a short column read
                // as int throws InvalidCastException.
                return (T)this[columna];
            }

            /// <summary>
            /// Writes through the DataRow indexer, so the table's column and row change events fire
            /// as for any assignment, and an unknown column name throws ArgumentException.
            /// </summary>
            protected void Set(object valor, [CallerMemberName] string columna = null) => this[columna] = valor;
        }

        public partial class FEFacturaDataTable
        {
            /// <summary>
            /// Of these fields, the constructor's primary key reads columnEmpresaId,
            /// columnFEFechaAlta and columnFECabId, after the InitVars call.
            /// </summary>
            private DataColumn columnEmpresaId, columnFEFechaAlta, columnFECabId, columnFEIDDocTipoCFE, columnFEIDDocSerie, columnFEIDDocNro, columnFEIDDocFchEmis,
                columnFEIDDocTipoTraslado, columnFEIDDocPeriodoDesde, columnFEIDDocPeriodoHasta, columnFEIDDocMntBruto, columnFEIDDocFmaPago, columnFEIDDocFchVenc,
                columnFEIDDocClauVenta, columnFEIDDocModVenta, columnFEIDDocViaTransp, columnFEEMIRUCEmisor, columnFEEMIRznSoc, columnFEEMINomComercial,
                columnFEEMIGiroEmis, columnFEEMICorreoEmisor, columnFEEMIEmiSucursal, columnFEEMICdgDGISucur, columnFEEMIDomFiscal, columnFEEMICiudad,
                columnFEEMIDepartamento, columnFERECTipoDocRecep, columnFERECCodPaisRecep, columnFERECDocRecep, columnFERECRznSocRecep, columnFERECDirRecep,
                columnFERECCiudadRecep, columnFERECDeptoRecep, columnFERECPaisRecep, columnFERECCP, columnFERECInfoAdicional, columnFERECLugarDestEnt,
                columnFERECCompraId, columnFETOTTpoMoneda, columnFETOTTpoCambio, columnFETOTMntNoGrv, columnFETOTMntExpoyAsim, columnFETOTMntImpuestoPerc,
                columnFETOTMntIVaenSusp, columnFETOTMntNetoIvaTasaMin, columnFETOTMntNetoIVATasaBasica, columnFETOTMntNetoIVAOtra, columnFETOTIVATasaMin,
                columnFETOTIVATasaBasica, columnFETOTMntIVATasaMin, columnFETOTMntIVATasaBasica, columnFETOTMntIVAOtra, columnFETOTMntTotal,
                columnFETOTMntTotRetenido, columnFETOTCantLinDet, columnFETOTMontoNF, columnFETOTMntPagar, columnFECabTmstFirma, columnFECabEstadoFactura,
                columnFECabAptaResumen, columnFECabFechaResumen, columnFECabSuperaTope, columnFECAEDnro, columnFECAEHnro, columnFECAENA, columnFECAEFA,
                columnFECAEFVD, columnFEError, columnFEXMLFirmadoSinSobre, columnFEXMLFirmadoSinSobreAdenda, columnSobreId, columnSobreEEId, columnFEAdenda,
                columnFECorreoReceptor, columnFEHash, columnFEQRLink, columnFEEstadoEntreEmpresas, columnFEFacturaEsExterna, columnFEQRImage, columnFEQRImageName,
                columnFEQRImageType, columnFEFacturaIdUnico, columnFEFacturaSincronizada, columnFENroOrdId, columnFENroOrdIdEE, columnFEFinInterfase,
                columnFEIDUnico, columnFERespuestaConfirmada, columnFECFNombreMdte, columnFECFDocMdte, columnFECFPais, columnFECFTipoDocMdte, columnFECFRucEmisor,
                columnFEEMIInfoAdicionalEmisor, columnFEIDDocInfoAdicionalDoc, columnFETOTMntTotCredFisc, columnFECorreoReceptorMailMensajeID,
                columnFECorreoReceptorPDFEnviado, columnFECorreoReceptorPDF, columnFEPDFType, columnFEPDFName, columnFEPDF, columnFEIDDocNro1,
                columnFEIDDOCIndCobPropia;

            public FEFacturaDataTable()
            {
                TableName = "FEFactura";
                // The header's columns and their types are the parameters of the generated AddFEFacturaRow, in order.
                foreach (var p in GetType().GetMethods().First(m => m.Name == nameof(AddFEFacturaRow) && m.GetParameters().Length > 1).GetParameters())
                    Columns.Add(p.Name, p.ParameterType);
                // Runs once every column exists; the key on the next line reads the column fields,
                // so it comes after this call.
                InitVars();
                // The header key is the three columns that every child table's key starts with, so
                // the first three values of a child row name its invoice header.
                PrimaryKey = new[] { columnEmpresaId, columnFEFechaAlta, columnFECabId };
            }

            /// <summary>
            /// The cast holds because NewRow builds rows through NewRowFromBuilder; the new row
            /// stays detached until it is added to Rows.
            /// </summary>
            public FEFacturaRow NewFEFacturaRow() => (FEFacturaRow)NewRow();
            /// <summary>
            /// Makes every row of this table an FEFacturaRow, which the casts in NewFEFacturaRow
            /// and in the four event overrides depend on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FEFacturaRow(builder);
            /// <summary>
            /// The DataTable uses this type when it builds row arrays, such as the result of
            /// Select.
            /// </summary>
            protected override Type GetRowType() => typeof(FEFacturaRow);

            /// <summary>
            /// Each override runs the base handler first, then raises the typed event with the same
            /// row and action; the null-conditional call skips raising when no handler is attached.
            /// </summary>
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); FEFacturaRowChanged?.Invoke(this, new FEFacturaRowChangeEvent((FEFacturaRow)e.Row, e.Action)); }
            /// <summary>
            /// Changing and Deleting fire before the row is changed or removed, Changed and Deleted
            /// after it.
            /// </summary>
            protected override void OnRowChanging(DataRowChangeEventArgs e) { base.OnRowChanging(e); FEFacturaRowChanging?.Invoke(this, new FEFacturaRowChangeEvent((FEFacturaRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); FEFacturaRowDeleted?.Invoke(this, new FEFacturaRowChangeEvent((FEFacturaRow)e.Row, e.Action)); }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) { base.OnRowDeleting(e); FEFacturaRowDeleting?.Invoke(this, new FEFacturaRowChangeEvent((FEFacturaRow)e.Row, e.Action)); }
        }

        public class FEFacturaRow : FERow
        {
            internal FEFacturaRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Key columns: once the row is in the table they cannot hold DBNull, because primary
            /// key columns reject nulls.
            /// </summary>
            public decimal EmpresaId { get => Get<decimal>(); set => Set(value); }
            public DateTime FEFechaAlta { get => Get<DateTime>(); set => Set(value); }
            public decimal FECabId { get => Get<decimal>(); set => Set(value); }
            /// <summary>
            /// Each property type must equal the type of the AddFEFacturaRow parameter with the
            /// same name, since that parameter fixed the column type and Get unboxes exactly.
            /// </summary>
            public short FEIDDocTipoCFE { get => Get<short>(); set => Set(value); }
            public string FEIDDocSerie { get => Get<string>(); set => Set(value); }
            public long FEIDDocNro { get => Get<long>(); set => Set(value); }
            public DateTime FEIDDocFchEmis { get => Get<DateTime>(); set => Set(value); }
            public short FEIDDocTipoTraslado { get => Get<short>(); set => Set(value); }
            public short FEIDDocMntBruto { get => Get<short>(); set => Set(value); }
            public short FEIDDocFmaPago { get => Get<short>(); set => Set(value); }
            public string FEIDDocClauVenta { get => Get<string>(); set => Set(value); }
            public short FEIDDocModVenta { get => Get<short>(); set => Set(value); }
            public short FEIDDocViaTransp { get => Get<short>(); set => Set(value); }
            public decimal FEEMIRUCEmisor { get => Get<decimal>(); set => Set(value); }
            public string FEEMIRznSoc { get => Get<string>(); set => Set(value); }
            public string FEEMICorreoEmisor { get => Get<string>(); set => Set(value); }
            public string FEEMIEmiSucursal { get => Get<string>(); set => Set(value); }
            public short FEEMICdgDGISucur { get => Get<short>(); set => Set(value); }
            public string FEEMIDomFiscal { get => Get<string>(); set => Set(value); }
            public string FEEMICiudad { get => Get<string>(); set => Set(value); }
            public string FEEMIDepartamento { get => Get<string>(); set => Set(value); }
            public short FERECTipoDocRecep { get => Get<short>(); set => Set(value); }
            public string FERECCodPaisRecep { get => Get<string>(); set => Set(value); }
            public string FERECDocRecep { get => Get<string>(); set => Set(value); }
            public string FERECRznSocRecep { get => Get<string>(); set => Set(value); }
            public string FERECDirRecep { get => Get<string>(); set => Set(value); }
            public string FERECCiudadRecep { get => Get<string>(); set => Set(value); }
            public string FERECDeptoRecep { get => Get<string>(); set => Set(value); }
            public string FERECPaisRecep { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// A DBNull postal code throws StrongTypingException on read; test IsNull("FERECCP")
            /// first.
            /// </summary>
            public int FERECCP { get => Get<int>(); set => Set(value); }
            public string FERECInfoAdicional { get => Get<string>(); set => Set(value); }
            public string FERECLugarDestEnt { get => Get<string>(); set => Set(value); }
            public string FERECCompraId { get => Get<string>(); set => Set(value); }
            public string FETOTTpoMoneda { get => Get<string>(); set => Set(value); }
            public decimal FETOTTpoCambio { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntNoGrv { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntExpoyAsim { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntImpuestoPerc { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntIVaenSusp { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntNetoIvaTasaMin { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntNetoIVATasaBasica { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTIVATasaMin { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTIVATasaBasica { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntIVATasaMin { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntIVATasaBasica { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntIVAOtra { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntTotal { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntTotRetenido { get => Get<decimal>(); set => Set(value); }
            public short FETOTCantLinDet { get => Get<short>(); set => Set(value); }
            public decimal FETOTMontoNF { get => Get<decimal>(); set => Set(value); }
            public decimal FETOTMntPagar { get => Get<decimal>(); set => Set(value); }
            public string FEAdenda { get => Get<string>(); set => Set(value); }
            public short FEFacturaEsExterna { get => Get<short>(); set => Set(value); }
            public string FEFacturaIdUnico { get => Get<string>(); set => Set(value); }
            public short FEFacturaSincronizada { get => Get<short>(); set => Set(value); }
            public string FEFinInterfase { get => Get<string>(); set => Set(value); }
            public string FEIDDocInfoAdicionalDoc { get => Get<string>(); set => Set(value); }
            public int FEIDDocNro1 { get => Get<int>(); set => Set(value); }
            public short FEIDDOCIndCobPropia { get => Get<short>(); set => Set(value); }

            /// <summary>
            /// Receiver columns may hold DBNull; these helpers test by column name so callers can
            /// check before a typed read. Other columns are tested with IsNull and the column name.
            /// </summary>
            public bool IsFERECTipoDocRecepNull() => IsNull("FERECTipoDocRecep");
            public bool IsFERECDocRecepNull() => IsNull("FERECDocRecep");
            public bool IsFERECRznSocRecepNull() => IsNull("FERECRznSocRecep");
            public bool IsFERECCodPaisRecepNull() => IsNull("FERECCodPaisRecep");
            public bool IsFERECPaisRecepNull() => IsNull("FERECPaisRecep");
            public bool IsFERECCiudadRecepNull() => IsNull("FERECCiudadRecep");
            public bool IsFERECDeptoRecepNull() => IsNull("FERECDeptoRecep");
        }

        /// <summary>
        /// Detail lines: the key is the header key plus DETNroLinDet, so a line number repeats
        /// across invoices but occurs once within an invoice.
        /// </summary>
        public class FEDetalleDataTable : TypedTableBase<FEDetalleRow>
        {
            public FEDetalleDataTable() => InitTabla(this, "FEDetalle", 4, "EmpresaId", typeof(decimal), "FEFechaAlta", typeof(DateTime), "FECabId", typeof(decimal),
                "DETNroLinDet", typeof(short), "DETIndFact", typeof(short), "DETNomItem", typeof(string), "DETDscItem", typeof(string), "DETCantidad", typeof(decimal),
                "DETUniMed", typeof(string), "DETPrecioUnitario", typeof(decimal), "DETMontoItem", typeof(decimal), "DETDescuentoPct", typeof(decimal),
                "DETDescuentoMonto", typeof(decimal), "DETRecargoPct", typeof(decimal), "DETRecargoMnt", typeof(decimal));
            /// <summary>
            /// The cast holds because NewRowFromBuilder makes every row an FEDetalleRow; the row
            /// stays detached until AddFEDetalleRow.
            /// </summary>
            public FEDetalleRow NewFEDetalleRow() => (FEDetalleRow)NewRow();
            /// <summary>
            /// Rows.Add enforces the key: a repeated line number for the same header throws
            /// ConstraintException, and a DBNull key value throws NoNullAllowedException.
            /// </summary>
            public void AddFEDetalleRow(FEDetalleRow row) => Rows.Add(row);
            /// <summary>
            /// DataTable cloning and copying build the new table through this, so the result is an
            /// FEDetalleDataTable whose constructor has already added the columns and key.
            /// </summary>
            protected override DataTable CreateInstance() => new FEDetalleDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FEDetalleRow(builder);
            protected override Type GetRowType() => typeof(FEDetalleRow);
        }

        /// <summary>
        /// Property names match the names passed to InitTabla exactly; renaming one side makes Get
        /// and Set throw ArgumentException.
        /// </summary>
        public class FEDetalleRow : FERow
        {
            internal FEDetalleRow(DataRowBuilder rb) : base(rb) { }
            public decimal EmpresaId { get => Get<decimal>(); set => Set(value); }
            public DateTime FEFechaAlta { get => Get<DateTime>(); set => Set(value); }
            public decimal FECabId { get => Get<decimal>(); set => Set(value); }
            /// <summary>
            /// Short, matching the short column; the item-code and sub-discount tables carry the
            /// same short column as the fourth part of their key.
            /// </summary>
            public short DETNroLinDet { get => Get<short>(); set => Set(value); }
            public short DETIndFact { get => Get<short>(); set => Set(value); }
            public string DETNomItem { get => Get<string>(); set => Set(value); }
            public string DETDscItem { get => Get<string>(); set => Set(value); }
            public decimal DETCantidad { get => Get<decimal>(); set => Set(value); }
            public string DETUniMed { get => Get<string>(); set => Set(value); }
            public decimal DETPrecioUnitario { get => Get<decimal>(); set => Set(value); }
            public decimal DETMontoItem { get => Get<decimal>(); set => Set(value); }
            public decimal DETDescuentoPct { get => Get<decimal>(); set => Set(value); }
            public decimal DETDescuentoMonto { get => Get<decimal>(); set => Set(value); }
            public decimal DETRecargoPct { get => Get<decimal>(); set => Set(value); }
            public decimal DETRecargoMnt { get => Get<decimal>(); set => Set(value); }
        }

        /// <summary>
        /// Item codes per detail line: a five-column key made of the header key, DETNroLinDet and
        /// DETCodItemId.
        /// </summary>
        public class FEDetalleDETCodItemsDataTable : TypedTableBase<FEDetalleDETCodItemsRow>
        {
            public FEDetalleDETCodItemsDataTable() => InitTabla(this, "FEDetalleDETCodItems", 5, "EmpresaId", typeof(decimal), "FEFechaAlta", typeof(DateTime),
                "FECabId", typeof(decimal), "DETNroLinDet", typeof(short), "DETCodItemId", typeof(short), "DETTpoCod", typeof(string), "DETCod", typeof(string));
            public FEDetalleDETCodItemsRow NewFEDetalleDETCodItemsRow() => (FEDetalleDETCodItemsRow)NewRow();
            public void AddFEDetalleDETCodItemsRow(FEDetalleDETCodItemsRow row) => Rows.Add(row);
            protected override DataTable CreateInstance() => new FEDetalleDETCodItemsDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FEDetalleDETCodItemsRow(builder);
            protected override Type GetRowType() => typeof(FEDetalleDETCodItemsRow);
        }

        /// <summary>
        /// Its properties unbox to the types given in InitTabla above: short for the line and code
        /// ids, string for DETTpoCod and DETCod.
        /// </summary>
        public class FEDetalleDETCodItemsRow : FERow
        {
            internal FEDetalleDETCodItemsRow(DataRowBuilder rb) : base(rb) { }
            public decimal EmpresaId { get => Get<decimal>(); set => Set(value); }
            public DateTime FEFechaAlta { get => Get<DateTime>(); set => Set(value); }
            public decimal FECabId { get => Get<decimal>(); set => Set(value); }
            public short DETNroLinDet { get => Get<short>(); set => Set(value); }
            public short DETCodItemId { get => Get<short>(); set => Set(value); }
            public string DETTpoCod { get => Get<string>(); set => Set(value); }
            public string DETCod { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Sub-discounts per detail line, keyed like the item codes but with DETDescId as the fifth
        /// column.
        /// </summary>
        public class FEDetalleDetSubDescuentosDataTable : TypedTableBase<FEDetalleDetSubDescuentosRow>
        {
            /// <summary>
            /// DETDescTipo is a short column and DETDescVal a decimal one, so the row reads them
            /// with Get&lt;short&gt; and Get&lt;decimal&gt;.
            /// </summary>
            public FEDetalleDetSubDescuentosDataTable() => InitTabla(this, "FEDetalleDetSubDescuentos", 5, "EmpresaId", typeof(decimal), "FEFechaAlta", typeof(DateTime),
                "FECabId", typeof(decimal), "DETNroLinDet", typeof(short), "DETDescId", typeof(short), "DETDescTipo", typeof(short), "DETDescVal", typeof(decimal));
            public FEDetalleDetSubDescuentosRow NewFEDetalleDetSubDescuentosRow() => (FEDetalleDetSubDescuentosRow)NewRow();
            public void AddFEDetalleDetSubDescuentosRow(FEDetalleDetSubDescuentosRow row) => Rows.Add(row);
            protected override DataTable CreateInstance() => new FEDetalleDetSubDescuentosDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FEDetalleDetSubDescuentosRow(builder);
            protected override Type GetRowType() => typeof(FEDetalleDetSubDescuentosRow);
        }

        public class FEDetalleDetSubDescuentosRow : FERow
        {
            internal FEDetalleDetSubDescuentosRow(DataRowBuilder rb) : base(rb) { }
            public decimal EmpresaId { get => Get<decimal>(); set => Set(value); }
            public DateTime FEFechaAlta { get => Get<DateTime>(); set => Set(value); }
            public decimal FECabId { get => Get<decimal>(); set => Set(value); }
            public short DETNroLinDet { get => Get<short>(); set => Set(value); }
            public short DETDescId { get => Get<short>(); set => Set(value); }
            public short DETDescTipo { get => Get<short>(); set => Set(value); }
            public decimal DETDescVal { get => Get<decimal>(); set => Set(value); }
        }

        /// <summary>
        /// References to other documents: the header key plus REFNroLinRef, so each reference line
        /// number occurs once per invoice.
        /// </summary>
        public class FEReferenciaDataTable : TypedTableBase<FEReferenciaRow>
        {
            /// <summary>
            /// Four key columns here, as in FEDetalle; REFIndGlobal, REFTpoDocRef and the other
            /// reference fields are ordinary nullable columns.
            /// </summary>
            public FEReferenciaDataTable() => InitTabla(this, "FEReferencia", 4, "EmpresaId", typeof(decimal), "FEFechaAlta", typeof(DateTime), "FECabId", typeof(decimal),
                "REFNroLinRef", typeof(short), "REFIndGlobal", typeof(short), "REFTpoDocRef", typeof(short), "REFSerie", typeof(string), "REFNroCFERef", typeof(int),
                "REFRazonRef", typeof(string), "REFFechaCFEref", typeof(DateTime));
            public FEReferenciaRow NewFEReferenciaRow() => (FEReferenciaRow)NewRow();
            public void AddFEReferenciaRow(FEReferenciaRow row) => Rows.Add(row);
            /// <summary>
            /// As in the other child tables, these overrides keep clones and new rows of the typed
            /// classes.
            /// </summary>
            protected override DataTable CreateInstance() => new FEReferenciaDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FEReferenciaRow(builder);
            protected override Type GetRowType() => typeof(FEReferenciaRow);
        }

        public class FEReferenciaRow : FERow
        {
            internal FEReferenciaRow(DataRowBuilder rb) : base(rb) { }
            public decimal EmpresaId { get => Get<decimal>(); set => Set(value); }
            public DateTime FEFechaAlta { get => Get<DateTime>(); set => Set(value); }
            public decimal FECabId { get => Get<decimal>(); set => Set(value); }
            public short REFNroLinRef { get => Get<short>(); set => Set(value); }
            public short REFIndGlobal { get => Get<short>(); set => Set(value); }
            public short REFTpoDocRef { get => Get<short>(); set => Set(value); }
            public string REFSerie { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Reads as int to match the int column; a DBNull reference number throws
            /// StrongTypingException, so test IsNull("REFNroCFERef") first.
            /// </summary>
            public int REFNroCFERef { get => Get<int>(); set => Set(value); }
            public string REFRazonRef { get => Get<string>(); set => Set(value); }
            public DateTime REFFechaCFEref { get => Get<DateTime>(); set => Set(value); }
        }
    }
}
