/*
 * Point-of-sale business operations exposed by the branch facade. Each public method either opens
 * a fresh entity context or takes one from a QueryHelper, then passes the work to a manager class
 * or queries entity sets directly. Methods that change data call SaveChanges, and exceptions are
 * converted through HandleException before being rethrown. CAE authorization ranges live in a
 * separate electronic-invoicing database, reached by raw SQL over a connection string from
 * GetEFacturaConnectionString; AutogenerarCAEs rebuilds those rows from issued documents by
 * calling SaveCAE once per group. Payment-API objects are built from POS parameters, receipts are
 * saved one at a time or several in one transaction, coupon calls go to CuponesMgr, and most
 * methods read the facade's CallerUser, Empresa, Sucursal and Pos.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Common.BL.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Linq;
using System.Transactions;
using MileLio.Common.BL.Model;
using MileLio.Common.BL;
using System.Data.Entity;
using MileLio.Commons;
using MileLio.Commons.Properties;
using MileLio.Integrations.MercadoPago;
using MileLio.Integrations.SantanderSoy;
using System.Data.Objects.DataClasses;
using Microsoft.SqlServer.Server;

namespace MileLio.Branch.BL
{
    public partial class BranchFacade : CommonFacade
    {
        /// <summary>
        /// Delegates to DocumentoMgr and then saves. The manager's changes reach the database only
        /// through the SaveChanges that follows, and nothing is saved if the manager throws.
        /// </summary>
        public void CambioLibreta(EntityID<FormularioNumerador> form, string serie, long numero)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new DocumentoMgr(ctx, CallerUser, Sucursal, Pos);
                    mgr.CambioLibreta(form, serie, numero);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Runs FacturacionMgr.PrintTest for the current POS. No SaveChanges is called, so any
        /// entity changes the manager makes in this context are not persisted.
        /// </summary>
        public void PrintTest()
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos);
                    mgr.PrintTest();
                }

            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Builds a payment integration object for the given code, reading its settings from POS
        /// parameters. Codes are compared with case-sensitive Equals, and any other code returns
        /// null. A null code throws NullReferenceException, which passes through HandleException.
        /// </summary>
        public InterfacePagos GetApiPagos(string apiPagos)
        {

            try
            {
                if (apiPagos.Equals("MERCADOPAGO_API"))
                {
                    ApiPagosParams parametros = new ApiPagosParams();
                    string tokenMP = GetValorParametro(Pos, ParametrosCodes.MERCADOPAGO_TOKEN).GetString();
                    parametros.CustomParams = new Dictionary<string, object>();
                    parametros.CustomParams.Add("tokenMP", tokenMP);
                    // user_idMP is the last dash-separated segment of the token: a token
                    // "AB-12-345" yields "345", and a token with no dash yields the whole token.
                    parametros.CustomParams.Add("user_idMP", tokenMP.Split('-').Last());
                    parametros.CustomParams.Add("external_idMP", GetValorParametro(Pos, ParametrosCodes.MERCADOPAGO_IDCAJA).GetString());
                    // The reference combines the branch ID with the current local time in the
                    // default culture's format, so two calls for the same branch within the same
                    // second produce the same reference.
                    parametros.CustomParams.Add("external_referenceMP", String.Format("id-suc:{0}-{1}", Sucursal.ID, DateTime.Now.ToString()));
                    parametros.CustomParams.Add("titleMP", String.Format("Compra {0} - {1}", Empresa.Nombre, Sucursal.Nombre));
                    parametros.CustomParams.Add("descriptionMP", String.Format("Compra {0} - {1}", Empresa.Nombre, Sucursal.Nombre));
                    parametros.CustomParams.Add("picture_urlMP", "");
                    MercadoPago mp = new MercadoPago(parametros);

                    return mp;
                }
                else if (apiPagos.Equals("SOYSANTANDER_QR") || apiPagos.Equals("SOYSANTANDER_VALES"))
                {
                    ApiPagosParams parametros = new ApiPagosParams();
                    parametros.CustomParams = new Dictionary<string, object>();
                    parametros.CustomParams.Add("caja", GetValorParametro(Pos, ParametrosCodes.SOYSANTANDER_CAJA).GetString());
                    parametros.CustomParams.Add("assertion", GetValorParametro(Pos, ParametrosCodes.SOYSANTANDER_ASSERTION).GetString());
                    parametros.CustomParams.Add("santanderClienteId", GetValorParametro(Pos, ParametrosCodes.SOYSANTANDER_CLIENTID).GetString());
                    parametros.CustomParams.Add("URL", GetValorParametro(Pos, ParametrosCodes.SOYSANTANDER_URL).GetString());
                    parametros.CustomParams.Add("URL_AZURE_B2C", GetValorParametro(Pos, ParametrosCodes.SOYSANTANDER_URL_B2C).GetString());

                    // Both SoySantander codes share the same five parameters; only the class
                    // returned differs.
                    if (apiPagos.Equals("SOYSANTANDER_QR"))
                    {
                        SoySantander soy = new SoySantander(parametros);
                        return soy;
                    }
                    else
                    {
                        SoySantanderVales soy = new SoySantanderVales(parametros);
                        return soy;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Returns true if the cheque number and bank match either a received cheque (compared as
        /// text) or an issued cheque (compared as a number). The text is converted first, so a
        /// non-numeric or empty value throws before any query runs. An input of "0012" matches an
        /// issued cheque numbered 12, but only a received cheque stored as "0012".
        /// </summary>
        public bool CheckCheque(string numeroCheeque, long idBanco)
        {
            bool ret = false;

            try
            {
                using (var ctx = CreateNewContext())
                {
                    long chequeNumero = Convert.ToInt64(numeroCheeque);
                    // Buscando si fue emitido por nuestra empresa
                    ret = ctx.ChequesRecibidosSet.Where(x => x.ChequeNumero == numeroCheeque && x.ChequeIDBanco == idBanco).Any() || ctx.ChequeEmitidoSet.Where(x => x.Numero == chequeNumero && x.IDBanco == idBanco).Any();
                }

            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }


            return ret;
        }

        /// <summary>
        /// Returns the document forms configured for this POS under the given parameter code; the
        /// manager returns a List, so the results are loaded before the context is disposed.
        /// </summary>
        public List<FormularioNumerador> GetFormulariosDeDocumentosPOS(string codigoValorParam)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetFormulariosDeDocumentosPOS(Pos.GetEntityID(), codigoValorParam);
                }
            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Lists the deposits of the facade's current branch through SucursalCommonMgr.
        /// </summary>
        public List<DepositoSelectionData> GetAllDepositosSucursal()
        {
            try
            {
                using (var ctx = this.CreateNewContext())
                {
                    SucursalCommonMgr mgr = new SucursalCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return mgr.GetAllDepositos(Sucursal.GetEntityID());
                }
            }
            catch (Exception ex)
            {
                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Takes its context from the QueryHelper instead of creating one. The finally block passes
        /// that context to DisposeIfNeeded on both success and failure.
        /// </summary>
        public List<Moneda> GetMonedasHabilitadasSucursal(QueryHelper qHelper)
        {
            var ctx = GetContext(qHelper);
            try
            {
                FacturacionMgr mgr = new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, Pos);
                return mgr.GetMonedasHabilitadasSucursal();
            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Stores the fiscal memory count on the POS row with the given id. An unknown id throws
        /// EntityNotFoundException, and a value equal to the stored one skips the write entirely.
        /// </summary>
        public void ActualizarMemoriaFiscalDisponible(long idPos, int cierresZPendiente)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var pos = ctx.EmptyPOSSet.FirstOrDefault(x => x.IDPOS == idPos);
                    if (pos == null)
                        throw new EntityNotFoundException(typeof(POS), idPos);

                    if (pos.MemoriaFiscalDisponible != cierresZPendiente)
                    {
                        // StartTracking comes before the assignment so the change is recorded on
                        // the entity; ApplyChanges then carries it into the context before saving.
                        pos.StartTracking();
                        pos.MemoriaFiscalDisponible = cierresZPendiente;
                        ctx.ApplyChanges(pos);

                        ctx.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Copies the tax number and company name onto the client unconditionally. The address is
        /// written only into a street that is empty or whitespace, so an existing street is never
        /// overwritten.
        /// </summary>
        public void SetDatosEmpresaACliente(EntityID<Cliente> idCliente, string numeroRegImpositivo, string nombreEmpresa, string direccion)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var cliente = ctx.EmptyClienteSet.Where(x => x.IDCliente == idCliente.ID).FirstOrDefault();
                    if (cliente == null)
                        throw new EntityNotFoundException(typeof(Cliente), idCliente.ID);

                    cliente.NumeroRegistroImpositivo = numeroRegImpositivo;
                    cliente.EmpresaCliente = nombreEmpresa;

                    if (cliente is ClienteRetail)
                    {
                        var clienteRetail = cliente as ClienteRetail;
                        clienteRetail.LoadPropertiesIfNull(ctx, x => x.Direcciones);
                        var dir = clienteRetail.Direccion;
                        // A retail client with no address gets a new one added to its collection,
                        // which the street assignment below then fills.
                        if (dir == null)
                        {
                            dir = new Direccion();
                            clienteRetail.Direcciones.Add(dir);
                        }

                        if (dir.Calle.IsNullOrWhiteSpace())
                            dir.Calle = direccion;

                        ctx.ApplyChanges(dir);
                    }

                    // A wholesale client's billing address is filled only if it already exists;
                    // none is created here.
                    if (cliente is ClienteMayorista)
                    {
                        var clienteMay = cliente as ClienteMayorista;
                        clienteMay.LoadPropertiesIfNull(ctx, x => x.DatosEmpresa.Direcciones);
                        var dir = clienteMay.FirstDireccionFacturacion;
                        if (dir != null)
                        {
                            if (dir.Calle.IsNullOrWhiteSpace())
                                dir.Calle = direccion;
                        }

                    }

                    // One SaveChanges covers the client fields and whichever address was changed.
                    // An unknown client id throws before anything is modified.
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Writes the given series and number into the annulment fields of the document whose id is
        /// passed. An unknown id throws EntityNotFoundException.
        /// </summary>
        public void UpdateFacturaAnulacionNro(EntityID<Factura> notaDeCredito, string serie, long numero)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var factura = ctx.EmptyFacturaSet.Where(x => x.IDDocumento == notaDeCredito.ID).FirstOrDefault();
                    if (factura == null)
                        throw new EntityNotFoundException(typeof(Factura), notaDeCredito.ID);

                    factura.NumeroFacturaAnulacion = numero;
                    factura.SerieFacturaAnulacion = serie;
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Passes the invoice id and payment lines to FacturacionMgr.ModificarCobranza and persists
        /// whatever it changed in one SaveChanges.
        /// </summary>
        public void ModificarCobranza(EntityID<Factura> facturaID, List<FacturaMedioPago> LstFmp)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos);
                    mgr.ModificarCobranza(facturaID, LstFmp);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// A null result from GetFirmador makes the comparison with true yield false.
        /// </summary>
        public bool FirmadorRangoCAEsPorInstalacion()
        {
            return GetFirmador()?.FirmadorRangoCAEsPorInstalacion() == true;
        }

        /// <summary>
        /// Returns null when GetFirmador returns null. There is no try/catch here, so exceptions
        /// from the signer reach the caller without passing through HandleException.
        /// </summary>
        public List<EstadoCAE> GetEstadoCAEs()
        {
            return GetFirmador()?.GetEstadoCAEs();
        }

        /// <summary>
        /// Returns null when GetFirmador returns null; other exceptions pass through
        /// HandleException.
        /// </summary>
        public DataTable GetCAEs()
        {
            try
            {
                return GetFirmador()?.GetCAEs();
            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Inserts one CAE range for the current company into the CAES table of the
        /// electronic-invoicing database, with the four status columns starting at 0.
        /// </summary>
        public void SaveCAE(string RucE, string TCFE, string Serie, string DNro, string HNro, string NA, DateTime FA, DateTime FVD, long ultimoAsignado)
        {
            try
            {
                // This check sits inside the try, so the ArgumentNullException also passes through
                // HandleException.
                if (RucE.IsNullOrWhiteSpace())
                    throw new ArgumentNullException("RucE");

                // Leading zeros are ignored when matching the company, so "0021" and "21" count as
                // the same number; any other difference rejects the import.
                string rucEsinCeros = RucE.TrimStart(new char[] { '0' });
                string empresaRucsinCeros = Empresa.NroRegImpositivo.TrimStart(new char[] { '0' });

                if (!rucEsinCeros.Equals(empresaRucsinCeros))
                    throw new BusinessException(StringUtils.FormatString("El CAE importado no corresponde a la empresa {0} ({1}). Rut Importado: {2}", Empresa.Nombre, Empresa.NroRegImpositivo, RucE), ExceptionType.BusinessException);

                using (var ctx = CreateNewContext())
                {
                    int _idEmpresa;
                    // Resolves both the connection string and the company id that is written to
                    // EmpresaID.
                    var connectionString = GetEFacturaConnectionString(ctx, out _idEmpresa);

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        connection.Open();
                        var cmd = connection.CreateCommand();
                        cmd.CommandText = "INSERT INTO CAES (EmpresaID,CAERucE,CAETCFE ,CAESerie ,CAEDNro ,CAEHNro ,CAENA ,CAEFA ,CAEFVD ,CAEUAS, CAEEstado, CAEFinalizandoNumerador, CAEProximoVencimiento, CAEAvisoVencido) VALUES(@ID_EMPRESA,@CAERucE,@CAETCFE,@CAESerie,@CAEDNro,@CAEHNro,@CAENA,@CAEFA,@CAEFVD,@CAEUAS,0,0,0,0)";
                        cmd.Parameters.AddWithValue("@ID_EMPRESA", _idEmpresa);
                        cmd.Parameters.AddWithValue("@CAERucE", RucE);
                        cmd.Parameters.AddWithValue("@CAETCFE", TCFE);
                        cmd.Parameters.AddWithValue("@CAESerie", Serie);
                        cmd.Parameters.AddWithValue("@CAEDNro", DNro);
                        cmd.Parameters.AddWithValue("@CAEHNro", HNro);
                        cmd.Parameters.AddWithValue("@CAENA", NA);
                        cmd.Parameters.AddWithValue("@CAEFA", FA);
                        cmd.Parameters.AddWithValue("@CAEFVD", FVD);
                        cmd.Parameters.AddWithValue("@CAEUAS", ultimoAsignado);
                        cmd.ExecuteNonQuery();
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // A duplicate key is recognized by the text "PRIMARY KEY" in the message and
                // turned into an AlreadyExistsException; AutogenerarCAEs collects such errors per
                // row.
                if (ex.Message.Contains("PRIMARY KEY"))
                    throw new BusinessException(ex.Message, ExceptionType.AlreadyExistsException);

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Deletes the CAE row identified by company, RUC, CFE type, series and range start. A key
        /// that matches nothing deletes nothing and raises no error.
        /// </summary>
        public void DeleteCAE(string RucE, string TCFE, string Serie, string DNro)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    int _idEmpresa;
                    var connectionString = GetEFacturaConnectionString(ctx, out _idEmpresa);

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        connection.Open();
                        var cmd = connection.CreateCommand();
                        cmd.CommandText = "DELETE FROM CAES WHERE EmpresaID = @ID_EMPRESA AND CAERucE = @CAERucE AND CAETCFE = @CAETCFE AND CAESerie = @CAESerie AND CAEDNro = @CAEDNro";
                        cmd.Parameters.AddWithValue("@ID_EMPRESA", _idEmpresa);
                        cmd.Parameters.AddWithValue("@CAERucE", RucE);
                        cmd.Parameters.AddWithValue("@CAETCFE", TCFE);
                        cmd.Parameters.AddWithValue("@CAESerie", Serie);
                        cmd.Parameters.AddWithValue("@CAEDNro", DNro);
                        cmd.ExecuteNonQuery();
                        connection.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Sets the last used number of one CAE range, identified by the same five values as
        /// DeleteCAE. The number is passed as a string, and no row changes if the key matches
        /// nothing.
        /// </summary>
        public void SetUltimoNumeroCAEUtilizado(string RucE, string TCFE, string Serie, string DNro, string ultimoNumero)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    int _idEmpresa;
                    var connectionString = GetEFacturaConnectionString(ctx, out _idEmpresa);

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        connection.Open();
                        var cmd = connection.CreateCommand();
                        cmd.CommandText = "UPDATE CAES SET CAEUAS = @UltimoNumero WHERE EmpresaID = @ID_EMPRESA AND CAERucE = @CAERucE AND CAETCFE = @CAETCFE AND CAESerie = @CAESerie AND CAEDNro = @CAEDNro";
                        cmd.Parameters.AddWithValue("@ID_EMPRESA", _idEmpresa);
                        cmd.Parameters.AddWithValue("@CAERucE", RucE);
                        cmd.Parameters.AddWithValue("@CAETCFE", TCFE);
                        cmd.Parameters.AddWithValue("@CAESerie", Serie);
                        cmd.Parameters.AddWithValue("@CAEDNro", DNro);
                        cmd.Parameters.AddWithValue("@UltimoNumero", ultimoNumero);
                        cmd.ExecuteNonQuery();
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Delegates to ConfiguracionCommonMgr with the current POS. The out value is the company
        /// id in the electronic-invoicing database, which every CAES statement here uses.
        /// </summary>
        private string GetEFacturaConnectionString(MileLioEntities ctx, out int _idEmpresa)
        {
            ConfiguracionCommonMgr cccm = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
            return cccm.GetEFacturaConnectionString(ctx, out _idEmpresa, Pos);
        }

        /// <summary>
        /// Recreates CAE rows from documents this branch has already issued and returns the
        /// accumulated per-row errors, which is empty when every row saved.
        /// </summary>
        public string AutogenerarCAEs()
        {
            try
            {
                string errores = "";


                using (var ctx = CreateNewContext())
                {
                    using (var connection = ctx.GetSqlConnection())
                    {
                        // The connection taken from the context may already be open, so it is
                        // opened only when needed.
                        if (connection.State != ConnectionState.Open)
                            connection.Open();

                        var cmd = connection.CreateCommand();

                        // Each group is one CAE authorization per CFE type and internal series,
                        // limited to ranges not yet expired. The highest internal number issued
                        // under a group becomes its last used number.
                        cmd.CommandText = "select TIPO_CFE,Autorizacion_CAE,MAX(Numero_Interno) UltimoCAEUtilizado, Vencimiento_CAE,  Inicio_CAE, Fin_CAE, Documento.Serie_Interna from CFE_DATA " +
                                " inner join Documento on Documento.ID_Documento=CFE_DATA.ID_DOCUMENTO " +
                                " where Documento.ID_Sucursal_Emision = @Sucursal "
                                + " and Vencimiento_CAE> GETDATE() " // sólo VIGENTES
                                + " group by  TIPO_CFE,Autorizacion_CAE, CFE_DATA.Vencimiento_CAE, CFE_DATA.inicio_CAE, CFE_DATA.fin_CAE, " +
                                " documento.serie_Interna";

                        cmd.Parameters.AddWithValue("@Sucursal", Sucursal.ID);

                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                try
                                {
                                    // Columns are read by position in SELECT order. GetInt32 and
                                    // GetInt64 require those exact column types, so a mismatch or
                                    // a NULL throws and is recorded as that row's error.
                                    int TCFE = reader.GetInt32(0);
                                    long autorizacionCAE = reader.GetInt64(1);
                                    long CAEUltimoUtilizado = reader.GetInt64(2);
                                    DateTime vencimiento = reader.GetDateTime(3);
                                    long inicioCAE = reader.GetInt64(4);
                                    long finCAE = reader.GetInt64(5);
                                    string serie = reader.GetString(6);

                                    // The range's start date is not in the query, so it is set two
                                    // years before the expiry: an expiry on day D gives a start on
                                    // the same day two years earlier.
                                    DateTime vencimientoAnterior = vencimiento.AddYears(-2);
                                    string nroRucE = Empresa.NroRegImpositivo;
                                    // SaveCAE opens its own context and connection, so each row is
                                    // inserted independently. A row that already exists fails with
                                    // AlreadyExistsException, which the catch below records.
                                    SaveCAE(nroRucE, TCFE.ToString(), serie, inicioCAE.ToString(), finCAE.ToString(), autorizacionCAE.ToString(), vencimientoAnterior, vencimiento, CAEUltimoUtilizado);

                                }
                                catch (Exception ex)
                                {

                                    // Errors are gathered into the returned string instead of
                                    // stopping the loop. Entries are separated by the literal
                                    // characters "/n", not a newline. This line reads
                                    // InnerException, and uses the error itself when it has none.
                                    errores += (ex.InnerException ?? ex).ToString() + "/n";
                                }
                            }
                        }

                        connection.Close();
                    }
                }
                return errores;
            }
            catch (Exception ex)
            {
                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Saves a new receipt through FacturacionCommonMgr. For an existing receipt, it copies
        /// only the pending amount, the paid documents and the due dates onto the stored receipt.
        /// With TipoConexion.Server the work runs against the main server's database, and the local
        /// database then records the time of that movement.
        /// </summary>
        public void SaveRecibo(Recibo recibo, EntityID<POS> posID,
                                              List<ReciboMedioPago> mediosDePago, TipoConexion tipoConexion)
        {
            try
            {
                string connStr_CA = tipoConexion == TipoConexion.Server ? GetMainServerConnectionString() : null;
                using (var ctx = CreateNewContext(connStr_CA))
                {
                    bool docManual = recibo.TipoDocumento.Manual;
                    var mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                    if (recibo.IsNewEntity())
                    {
                        mgr.SaveRecibo(recibo, posID, mediosDePago);
                    }
                    else //Si no es nuevo solo actualizamos el contenido , ya que lo que se puede editar del recibo es la anulacion de documentos
                    {
                        // Payment methods are accepted only for new receipts; sending any while
                        // editing is rejected.
                        if (mediosDePago != null && mediosDePago.Any())
                            throw new ErrorDeProgramacionException("Al editar un recibo no se deben enviar los medios de pago");

                        // First throws if the receipt id is not found in the database.
                        var reciboEditable = ctx.ReciboSet.Where(x => x.IDDocumento == recibo.IDDocumento).First();
                        reciboEditable.MontoPendienteAsignar = recibo.MontoPendienteAsignar;
                        reciboEditable.DocumentosPagos = recibo.DocumentosPagos;
                        reciboEditable.VencimientosPagos = recibo.VencimientosPagos;
                        mgr.ActualizarConetidoRecibo(reciboEditable, reciboEditable.TipoDocumento);
                    }




                    // A manual receipt on a configured POS is saved first so it has an id.
                    // AcceptChanges then resets the caller's receipt tracking, and the print
                    // mapping is prepared without an extra save; the SaveChanges below persists
                    // both.
                    if (docManual && posID != null && recibo.IsNewEntity())//Si el recibo es manual y el POS esta configurado
                    {
                        ctx.SaveChanges();
                        recibo.AcceptChanges();
                        var mgrDoc = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                        MapeoImpresoraLocal mapeo = mgrDoc.PreparePrintDocument(
                                    new EntityID<Documento>(recibo.ID),
                                    recibo.GetReferenceEntityID(x => x.TipoDocumento),
                                    posID,
                                    recibo.DocumentosPagos.Count,
                                    recibo.FechaDocumento,
                                    recibo.SerieInterna,
                                    recibo.NumeroInterno,
                                    saveChanges: false);
                    }

                    ctx.SaveChanges();
                }

                //actualiza fecha en Server cuando se emitio un movimiento desde otro POS (conexionServer=1)
                if (tipoConexion == TipoConexion.Server && connStr_CA != null)
                {
                    // Runs only after the server save succeeded, and only if the server connection
                    // string was not null. It uses a new context on the default connection, so
                    // this write is separate from the receipt save.
                    using (var ctx = CreateNewContext())
                    {
                        // The key is passed exactly as written, including its trailing space. The
                        // time is stored as text in day/month/year hour:minute form.
                        ctx.SetConfigurationDBValue("ULTIMO_MOV_EN_SERVER ", DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
                        ctx.SaveChanges();
                    }

                }

            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Saves several new receipts in one database transaction on the context's connection,
        /// calling SaveChanges after each. Unlike SaveRecibo, there is no edit path, print
        /// preparation or server timestamp.
        /// </summary>
        public void SaveRecibos(List<Tuple<Recibo, List<ReciboMedioPago>>> recibos, EntityID<POS> posID, TipoConexion tipoConexion)
        {
            try
            {
                string connStr_CA = tipoConexion == TipoConexion.Server ? GetMainServerConnectionString() : null;
                using (var ctx = CreateNewContext(connStr_CA))
                {
                    // The connection must be open before BeginTransaction can be called.
                    if (ctx.Connection.State != ConnectionState.Open)
                        ctx.Connection.Open();
                    using (var t = ctx.Connection.BeginTransaction())
                    {
                        foreach (Tuple<Recibo, List<ReciboMedioPago>> recibo in recibos)
                        {

                            var recReal = recibo.Item1;
                            var mediosDePago = recibo.Item2;
                            var mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                            mgr.SaveRecibo(recReal, posID, mediosDePago);
                            ctx.SaveChanges();

                        }
                        // Commit runs only after every receipt has saved; if any save throws, the
                        // transaction is disposed uncommitted and rolled back. An empty list
                        // commits an empty transaction.
                        t.Commit();
                    }




                }

            }
            catch (Exception ex)
            {

                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Looks up a promotional coupon by code; nothing is saved.
        /// </summary>
        public Entities.CuponPromo ObtenerCuponPromo(string codCupon)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    CuponesMgr mgr = new CuponesMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.ObtenerCuponPromo(codCupon);
                }
            }
            catch (Exception ex)
            {
                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Passes the invoice id to CuponesMgr.MarcarCuponesUsados and saves its changes.
        /// </summary>
        public void MarcarCuponesUsados(EntityID<Factura> IdFactura)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    CuponesMgr mgr = new CuponesMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.MarcarCuponesUsados(IdFactura);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex.HandleException();
            }
        }

        /// <summary>
        /// Calls CuponesMgr.ClearCuponesNoUsados and saves its changes in the same context.
        /// </summary>
        public void ClearCuponesNoUsados()
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    CuponesMgr mgr = new CuponesMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.ClearCuponesNoUsados();
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex.HandleException();
            }
        }
    }
}
