/*
 * Runs branch-side business operations. Each one opens a fresh data context, hands the work to a
 * manager object, saves, and passes any exception through BLExceptionHandler. The largest piece is
 * a synchronization check. For five tables it counts rows older than half a day on both the branch
 * database and the main server, audits each pair and mails support on any mismatch. It also
 * measures the local database size once and stores it as a branch property.
 * SincroControlSetNextStatus turns that result into an OK or DIFF marker, which
 * CheckSincroControlStatus later reads back. The remaining methods cover coupons, purchase
 * invoices, certificates and pending counts for the route sheet.
 */
using DevExpress.XtraReports.UI;
using MileLio.Commons.Utils;
using MileLio.Common.BL;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.PresentationModelDefinitions;
using MileLio.Entities.Utils;
using MileLio.Common.Utils;
using MileLio.Common.BL.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using DevExpress.XtraReports.UI;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Branch.BL
{
    /// <summary>
    ///     Fachada de BL para la sucursal
    /// </summary>
    public partial class BranchFacade : CommonFacade
    {
        /// <summary>
        /// Reservar Cupon
        /// </summary>
        /// <exception cref="SatCuponesException"/>
        public void ReservarCupon(EntityID<CuponPromo> idCupon)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var mgr = new CuponesMgr(context, CallerUser, Empresa, Sucursal);
                    // The manager works on this same context, so the reservation is only persisted
                    // by the SaveChanges call that follows.
                    mgr.ReservarCupon(idCupon);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Every failure, including one raised by SaveChanges, is rethrown as whatever
                // BLExceptionHandler.HandleException returns.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Generates a gift-check coupon for the given invoice and printer mapping, tagged with the
        /// current POS ID. The pair of coupon and report is returned only after SaveChanges
        /// succeeds.
        /// </summary>
        public Tuple<CuponPromo, XtraReport> GenerarCuponChequeObsequio(FacturaSelectionData facutra, MapeoImpresoraLocal mapeo, decimal montoCupon)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var cuponMgr = new CuponesMgr(context, CallerUser, Empresa, Sucursal);
                    var cuponPromo = cuponMgr.GenerarCuponChequeObsequio(facutra, mapeo, montoCupon, Pos.GetEntityID());
                    context.SaveChanges();
                    return cuponPromo;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void FinishConfigDBIfNeeded()
        {
            try
            {
                // Configuration finishing runs only against a branch database. On any other
                // database the method returns without opening a context.
                if (!EsSucursalDB())
                    return;
                using (var context = CreateEmptyContext())
                {
                    // The command timeout is raised to 500 so the manager's statements on this
                    // empty context are not cut off by the default limit.
                    context.CommandTimeout = 500;
                    var mgr = new ConfiguracionMgr(context, CallerUser, Sucursal, Pos);
                    mgr.FinishConfigDBIfNeeded();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void DoDBMaintenanceIfNeeded()
        {
            try
            {
                // Same branch-only guard as FinishConfigDBIfNeeded.
                if (!EsSucursalDB())
                    return;
                using (var context = CreateEmptyContext())
                {
                    context.CommandTimeout = 500;
                    var mgr = new ConfiguracionMgr(context, CallerUser, Sucursal, Pos);
                    // SincroControl is passed as a method group, which lets the maintenance
                    // manager run the row-count comparison itself.
                    mgr.DoDBMaintenanceIfNeeded(false, SincroControl);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        
        public Dictionary<string, Tuple<string, string>> SincroControl()
        {
            // Off a branch database an empty dictionary is returned, and
            // SincroControlSetNextStatus records nothing for an empty result.
            if (!EsSucursalDB()) return new Dictionary<string, Tuple<string, string>>();

            Dictionary<string, Tuple<string, string>> result = new Dictionary<string, Tuple<string, string>>();
            // The five arrays are parallel: index i of tables, precond, conditions, parameters and
            // paramValues together form one count query. A new table therefore needs an entry in
            // each array.
            string[] tables = new string[] { "Movimiento_Stock", "Movimiento_Caja","SKU_Empresa", "Factura", "Factura_Medio_Pago" };
            string[] precond = new string [] { "", "inner join Caja on Caja.ID_Caja=Movimiento_Caja.ID_Caja", "", "inner join Documento on Documento.ID_Documento=Factura.ID_Documento", "inner join Factura on Factura.ID_Documento=Factura_Medio_Pago.ID_Factura"  };
            // Each condition keeps only rows created more than half a day ago (getdate()-0.5 is
            // twelve hours back), so rows still in transit do not show up as differences.
            string[] conditions = new string[] { "ID_SUCURSAL=@ID_SUCURSAL_LOGUEADA  and Fecha_Creacion < getdate()-0.5", 
                                                 "ID_SUCURSAL=@ID_SUCURSAL_LOGUEADA and Movimiento_Caja.Fecha_Creacion < getdate()-0.5",
                                                 "ID_Empresa= @ID_EMPRESA_LOGUEADA and Fecha_Creacion < getdate()-0.5",
                                                 "ID_Sucursal_Factura=@id_Sucursal_logueada and Factura.ACTIVE_FOR_REPLICATION=1 and Documento.Fecha_Creacion < getdate()-0.5",
                                                 "Factura.ID_Sucursal_Factura=@id_Sucursal_logueada and Factura.ACTIVE_FOR_REPLICATION=1 and Factura_Medio_Pago.Fecha_Creacion < getdate()-0.5" };
            string[] parameters = new string[] { "@ID_SUCURSAL_LOGUEADA", "@ID_SUCURSAL_LOGUEADA", "@ID_EMPRESA_LOGUEADA", "@ID_SUCURSAL_LOGUEADA","@ID_SUCURSAL_LOGUEADA" };
            // Branch-scoped queries bind the branch ID and the SKU_Empresa query binds the company
            // ID, both passed as strings.
            string[] paramValues = new string[] { Sucursal.IDSucursal.ToString(), Sucursal.IDSucursal.ToString(), Empresa.IDEmpresa.ToString(), Sucursal.IDSucursal.ToString(), Sucursal.IDSucursal.ToString() };
            // A value of -1 with avFirst false means the space has not been measured yet. It is
            // measured on the first iteration only and reused for every audit row.
            decimal firstAvSpace = -1;
            bool avFirst = false;
            for (int i = 0; i < tables.Length; i++) 
            {
                var tableName = tables[i];
                var parameter = parameters[i];
                var paramValue = paramValues[i];
                var condition = conditions[i];
                var pre   = precond[i];

                // Both counts run identical SQL, one on the branch connection and one on the main
                // server. Either returns -1 when no integer comes back.
                long localSincroCount = CheckLocalSincroCount(tableName, condition, parameter, paramValue, pre);
                long mainSincroCount = CheckMainSincroCount(tableName, condition, parameter, paramValue, pre);

                Tuple<string, string> currentCount = new Tuple<string, string>(localSincroCount.ToString(), mainSincroCount.ToString());
                // The result maps each table name to its (local, main) counts as strings. Add
                // would throw if a table name appeared twice in the array.
                result.Add(tableName, currentCount);
                if (!avFirst)
                {
                    firstAvSpace = TotalSpaceUsed();
                    avFirst = true;
                }
                AddAuditSincroControl(mainSincroCount, localSincroCount, tableName, firstAvSpace);
                if (localSincroCount != mainSincroCount) 
                {
                    // A support mail is sent per mismatching table, so two differing tables
                    // produce two mails in one run.
                    MailUtils.SendMailToSupport("Se encontraron diferencias en el control de Sincro en "+Empresa.Nombre+" - "+Sucursal.Nombre, "ERROR SINCRO CONTROL", true);
                }
            }
            //set espacio
            result.Add("Espacio", new Tuple<string, string>(string.Format("{0}",firstAvSpace), ""));
            // The Espacio entry added just before holds the size in Item1 and an empty Item2, and
            // SincroControlResult ignores it. The same size, possibly -1, is persisted here.
            UpdateSpaceBranchProperty(firstAvSpace);
            return result;
        }

        /// <summary>
        /// Reads the validation marker for the given branch, such as OK-&lt;timestamp&gt; or
        /// DIFF-&lt;timestamp&gt; as written by SincroControlSetNextStatus. Returns empty when no
        /// row exists, and null when Valor is not a string (for example DBNull).
        /// </summary>
        public string CheckSincroControlStatus(long idSucursal)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    string sql = string.Format("select Valor from Propiedades_Sucursal WHERE ID_Sucursal={0} AND Clave = 'PROPIEDAD_SUCURSAL_VALIDATION'", idSucursal);
                    var dt = context.ExecuteQuery(sql);
                    if (dt.Rows.Count > 0)
                    {
                        return dt.Rows[0]["Valor"] as string;
                    }
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Upserts the branch's space property. IF EXISTS updates the existing row; otherwise a row
        /// is inserted with a null POS and EDITABLE_USUARIO 0. The value is in megabytes as
        /// computed by TotalSpaceUsed, or -1 when measurement failed.
        /// </summary>
        public void UpdateSpaceBranchProperty(decimal sp) 
        {
            using (var context = CreateNewContext())
            {
                long idSucursal = Sucursal.IDSucursal;
                string sql = "IF EXISTS(select * from Propiedades_sucursal where ID_SUCURSAL=@id_sucursal and CLAVE = 'PROPIEDAD_SUCURSAL_ESPACIO')"+
                             "update Propiedades_sucursal set Valor = @sp where ID_SUCURSAL=@id_sucursal and CLAVE = 'PROPIEDAD_SUCURSAL_ESPACIO'"+
                    "ELSE insert into Propiedades_sucursal (ID_SUCURSAL,ID_POS,Clave,Valor,EDITABLE_USUARIO) values (@id_sucursal,NULL,'PROPIEDAD_SUCURSAL_ESPACIO',@sp,0)";
                // A raw SqlConnection from the context runs the statement directly, outside the
                // context's change tracking and SaveChanges.
                using (var cnx = context.GetSqlConnection())
                {
                    var cmd = cnx.CreateCommand();
                    cnx.Open();
                    cmd.CommandText = sql;
                    cmd.Parameters.AddWithValue("@id_sucursal", idSucursal);
                    cmd.Parameters.AddWithValue("@sp", sp);
                    int r = cmd.ExecuteNonQuery();
                }
            }

        }
        /// <summary>
        /// Returns true when every entry other than Espacio has equal local and main strings. For
        /// example, Factura ("10","10") with Espacio ("512","") gives true, while Factura
        /// ("10","9") gives false. An empty dictionary also gives true.
        /// </summary>
        private bool SincroControlResult(Dictionary<string, Tuple<string, string>> result)
        {
            List<string> keys = result.Keys.ToList();
            return !keys.Exists(x => !result[x].Item1.Equals(result[x].Item2) && !x.Equals("Espacio"));
        }

        /// <summary>
        /// Stores OK-&lt;timestamp&gt; or DIFF-&lt;timestamp&gt; in the branch's validation
        /// property. An empty result, as returned off a branch database, writes nothing.
        /// </summary>
        public void SincroControlSetNextStatus(Dictionary<string, Tuple<string, string>> result)
        {
            bool allOk = SincroControlResult(result);
            if (result.Keys.Count == 0)
            {
                return;
            }
            using (var context = CreateNewContext())
            {
                // DateTime.Now.ToString() uses the current culture's format, so the marker text
                // depends on machine settings.
                string timestamp = DateTime.Now.ToString();
                // Only an UPDATE is issued. If the branch has no PROPIEDAD_SUCURSAL_VALIDATION
                // row, nothing changes and no marker is stored.
                string sql = "update Propiedades_sucursal set Valor = 'OK-" + timestamp +"' where ID_SUCURSAL=@id_sucursal and Clave = 'PROPIEDAD_SUCURSAL_VALIDATION'";
                if (!allOk)
                {
                    sql = "update Propiedades_sucursal set Valor = 'DIFF-" + timestamp + "' where ID_SUCURSAL=@id_sucursal and Clave = 'PROPIEDAD_SUCURSAL_VALIDATION'";
                }

                using (var cnx = context.GetSqlConnection())
                {
                    var cmd = cnx.CreateCommand();
                    cnx.Open();
                    cmd.CommandText = sql;
                    // The branch ID is bound as a string here, while UpdateSpaceBranchProperty
                    // binds it as a number.
                    cmd.Parameters.AddWithValue("@id_sucursal", Sucursal.IDSucursal.ToString());
                    int r = cmd.ExecuteNonQuery();
                    cnx.Close();
                }
            }
        }

        private long CheckLocalSincroCount(string tableName, string condition, string parameter, string paramValue, string precond)
        {
            string[] paramList = new string[] { "@ID_SUCURSAL_LOGUEADA", "@ID_EMPRESA_LOGUEADA", "@id_Sucursal_logueada" };
            using (var context = CreateNewContext())
            {
                using (var cnx = context.GetSqlConnection())
                {
                    var cmd = cnx.CreateCommand();
                    cmd.CommandText = "select count(*) from " +tableName + " "+precond+" where " + condition;
                    // The parameter is bound only when its name matches one of the three listed
                    // spellings; otherwise the query runs without it.
                    if (paramList.Contains(parameter))
                    {
                        cmd.Parameters.AddWithValue(parameter, paramValue);
                    }
                    cnx.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            try
                            {
                                // Only the first row is read. If GetInt32 fails, for instance on a
                                // null, the result is -1, and the same holds when no row comes
                                // back.
                                return reader.GetInt32(0);
                            }
                            catch (Exception ex)
                            {
                                return -1;
                            }
                        }
                    }
                    cnx.Close();
                }
                // -1 marks a missing count. If both sides return -1 they compare equal, and no
                // mail is sent.
                return -1;
            }
        }

        /// <summary>
        /// Runs the same query as CheckLocalSincroCount, but on a context opened with the main
        /// server connection string, so the two counts can be compared directly.
        /// </summary>
        private long CheckMainSincroCount(string tableName, string condition, string parameter, string paramValue, string precond)
        {
            string[] paramList = new string[] { "@ID_SUCURSAL_LOGUEADA", "@ID_EMPRESA_LOGUEADA","@id_Sucursal_logueada" };
            using (var mainContext = CreateNewContext(GetMainServerConnectionString()))
            {
                using (var cnx = mainContext.GetSqlConnection())
                {
                    var cmd = cnx.CreateCommand();
                    cmd.CommandText = "select count(*) from " + tableName + " " + precond + " where " + condition;
                    if (paramList.Contains(parameter))
                    {
                        cmd.Parameters.AddWithValue(parameter, paramValue);
                    }
                    cnx.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            try
                            {
                                return reader.GetInt32(0);
                            }
                            catch (Exception ex)
                            {
                                return -1;
                            }
                        }
                    }
                    cnx.Close();
                }
            }
            return -1;
        }

        /// <summary>
        /// Measures the local database size in megabytes with sp_spaceused. The second and third
        /// columns of its second result set lose their " KB" suffix, are parsed, summed and divided
        /// by 1024. For example, "2048 KB" and "1024 KB" give 3.
        /// </summary>
        private decimal TotalSpaceUsed()
        {
            decimal mb = -1;
            using (var context = CreateNewContext())
            {
                using (var cnx = context.GetSqlConnection())
                {
                    var cmd = cnx.CreateCommand();
                    cmd.CommandText = "exec sp_spaceused";
                    cnx.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        // NextResult moves the reader past the first result set onto the second.
                        reader.NextResult();
                        while (reader.Read())
                        {
                            try
                            {
                                string data = reader.GetString(1);
                                string log = reader.GetString(2);
                                data = data.Replace(" KB", "");
                                log  = log.Replace(" KB","");
                                // A parse failure on either value sets mb to -1 through the catch.
                                // decimal.Parse follows the current culture.
                                decimal dataVal = decimal.Parse(data);
                                decimal logVal = decimal.Parse(log);
                                mb = (dataVal + logVal) / 1024;
                            }
                            catch (Exception ex)
                            {
                                mb = -1;
                            }
                        }
                    }
                    cnx.Close();
                }
            }
            return mb;
        }

        /// <summary>
        /// Writes one CONTROL_SINCRO audit entry per table through AddAuiditLog. It passes the
        /// table name, the space, then the main and local counts as strings; the last argument
        /// describes that layout.
        /// </summary>
        private void AddAuditSincroControl(long mainSincroCount, long localSincroCount, string tableName, decimal avSpace) 
        {
            using (var context = CreateNewContext())
            {
                string server = context.GetSqlConnection().DataSource;
                string usrSuc = Sucursal.Nombre;
                AddAuiditLog(context, "CONTROL_SINCRO", tableName, string.Format("{0}", avSpace), string.Format("{0}", mainSincroCount), string.Format("{0}", localSincroCount), false,
                    "Dato1 Servidor - Dato2 Sucursal - Dato4 espacio");
            }
        }
        /// <summary>
        /// Hands due-date generation for a purchase invoice to FacturacionCommonMgr. This method
        /// itself does not call SaveChanges.
        /// </summary>
        public void GenerarVencimientosFacturaCompra(Factura Actual)
        {
            using (var context = CreateNewContext())
            {
                var mgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                mgr.GenerarVencimientosFacturaCompra(Actual);
            }
        }


        /// <summary>
        /// Guarda los datos de una Factura de Compra dada una Factura parametros.
        /// </summary>
        public void SaveFacturaCompra(Factura factura, FacturaCompraParams fCompraParams)
        {
            try
            {
                // Seller and cashier are both set to the calling user, and the POS to the current
                // one, before CreateFromFacturaVenta receives the invoice.
                factura.IDVendedor = CallerUser.ID;
                factura.IDCajero = CallerUser.ID;
                factura.IDPOS = Pos.ID;

                TipoDocumento tipoDoc = factura.TipoDocumento;

                FacturaCompra fcompra = FacturaCompra.CreateFromFacturaVenta(factura, fCompraParams, false);

                using (var context = CreateNewContext())
                {
                    FacturacionMgr mgr = new FacturacionMgr(context, CallerUser, Sucursal, Pos);
                    // The document type is read from the original Factura before conversion, and
                    // the deposit comes from the purchase parameters.
                    mgr.GuardarFacturaCompra(fcompra, tipoDoc, fCompraParams.Deposito);

                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The invoice is passed to the exception handler together with the error.
                throw BLExceptionHandler.HandleException(ex, factura);
            }
        }

		/// <summary>
		/// Applies edits to an existing purchase invoice. It stamps user and POS as
		/// SaveFacturaCompra does and converts the invoice. A changed series/number or changed
		/// observations are saved through their own facade methods, then FacturacionMgr applies the
		/// rest against the previous data.
		/// </summary>
		public void MantenimientoFacturaCompra(Factura factura, FacturaCompraParams fCompraParams, FacturaCompraSelectionData factCompraAnterior)
		{
			
                factura.IDVendedor = CallerUser.ID;
                factura.IDCajero = CallerUser.ID;
                factura.IDPOS = Pos.ID;

                TipoDocumento tipoDoc = factura.TipoDocumento;

                FacturaCompra fcompra = FacturaCompra.CreateFromFacturaVenta(factura, fCompraParams, false);

			using (var context = CreateNewContext())
			{
				// Series and number are compared as one combined text. On a change, the new series
				// and the Factura's internal number are written under the previous document's ID.
				if (factCompraAnterior.SerieYNroInterno != fcompra.SerieYNroInterno)
				{//Si realice cambios en el serieYNro,se guardan
					
					ModificarNroDocumento(new EntityID<Documento>(factCompraAnterior.ID), fcompra.SerieInterna, factura.NumeroInterno);
				}

				if (factCompraAnterior.Observaciones != fcompra.Observaciones)
				{//Si realice cambios en las Observaciones, se guardan
					ModificarObservacionesFacturaCompra(new EntityID<FacturaCompra>(factCompraAnterior.ID), fcompra.Observaciones);
				}

				FacturacionMgr mgr = new FacturacionMgr(context, CallerUser, Sucursal, Pos);
				mgr.MantenimientoFacturaCompra(fcompra, tipoDoc, factCompraAnterior, fCompraParams.Deposito);

				context.SaveChanges();
			}
		}

		/// <summary>
		/// ToList runs before the context is disposed, so the returned lines are already loaded.
		/// </summary>
		public List<FacturaCompraLinea> GetFacturaCompraLinea(long idFacturaCompra)
		{
            using(var context = CreateNewContext())
            {

                return context.EmptyFacturaCompraLineaSet
                    .Where(x => x.IDFacturaCompra == idFacturaCompra)
                    .ToList();
            }

		}

        #region Firma electrónica

        public DataTable GetCertificadosElectronicos()
        {
            try
            {
                IFirmadorElectronico ctrl = GetFirmador();
                // When GetFirmador returns null, the null-conditional call makes the method return
                // null instead of throwing.
                return ctrl?.GetCertificadosElectronicos();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        #region Interfaz para hacer cálculos en la Hoja de ruta

        /// <summary>
        /// Obtiene la información de los Pedidos pendientes a enviar o a recibir en la Sucursal.
        /// </summary>
        /// <param name="aEnviar">Si se obtiene información para los Pedidos a enviar se pasa es parámetro True, de esta manera se segmentan la consulta,
        /// de lo contrario se pasa False.</param>
        /// <param name="estados">Estados de los Pedidos a buscar.</param>
        /// <returns>El número de Pedidos y la sumatoria de la cantidad pendiente a enviar o a recibir en la Sucursal.</returns>
        public Tuple<int, double> GetPedidosPendientes(bool aEnviar, int[] estados)
        {
            try
            {
                using (var context = CreateEmptyContext())
                {
                    // Lines are filtered by state, by direction and by whether the order is
                    // deleted. Sending uses the origin branch and receiving the destination
                    // branch. Per order, pending = CantidadPedida - CantidadNoAbastecer -
                    // CantidadAbastecida, summed over its lines.
                    var pedidos = context.EmptyPedidoSKUSet.Where(x => estados.Contains(x.Pedido.tEstado) && (aEnviar && x.Pedido.IDSucursalOrigen == this.Sucursal.ID || !aEnviar && x.Pedido.IDSucursalDestino == this.Sucursal.ID) && x.Pedido.Borrado == false)
                                                           .GroupBy(x => x.IDPedido)
                                                           .Select(x => new { IDPedido = x.Key, CantidadPendiente = x.Sum(y => y.CantidadPedida - y.CantidadNoAbastecer - y.CantidadAbastecida) })
                                                           .ToList();



                    double cantidadTotalPendiente = pedidos.Sum(x => x.CantidadPendiente);

                    return new Tuple<int, double>(pedidos.Count, cantidadTotalPendiente);
                }
            }
                                                                                                                                    catch (Exception ex)

            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Obtiene la información de los Remitos pendientes a enviar o a recibir en la Sucursal.
        /// </summary>
        /// <param name="aEnviar">Si se obtiene información para los Remitos a enviar se pasa es parámetro True, de esta manera se segmentan la consulta,
        /// de lo contrario se pasa False.</param>
        /// <param name="estados">Estados de los Pedidos a buscar.</param>
        /// <returns>El número de Remitos y la sumatoria de la cantidad pendiente a enviar o a recibir en la Sucursal.</returns>
        public Tuple<int, double> GetRemitosPendientes(bool aEnviar, int[] estados)
        {
            try
            {
                using (var context = CreateEmptyContext())
                {
                    // Sending matches the remito's own branch; receiving matches the branch of its
                    // destination deposit. Pending per line is CantidadEnviar -
                    // CantidadNoEncontrada.
                    var remitos = context.EmptyRemitoLineaSet.Where(x => estados.Contains(x.Remito.tEstado) && (aEnviar && x.Remito.IDSucursal == this.Sucursal.ID || !aEnviar && x.Remito.DepositoDestino.IDSucursal == this.Sucursal.ID) && x.Remito.Borrado == false)
                                                           .GroupBy(x => x.IDRemito)
                                                           .Select(x => new { IDRemito = x.Key, CantidadPendiente = x.Sum(y => y.CantidadEnviar - y.CantidadNoEncontrada) })
                                                           .ToList();



                    // The first tuple value counts remitos with at least one matching line, not
                    // lines. For example, two remitos pending 3 and 4 give (2, 7).
                    double cantidadTotalPendiente = remitos.Sum(x => x.CantidadPendiente);

                    return new Tuple<int, double>(remitos.Count, cantidadTotalPendiente);
                }
        }
                                                                                                                                catch (Exception ex)

            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }



        /// <summary>
        /// Obtiene la cantidad de Facturas Venta suspendidas.
        /// </summary>
        /// <returns>Cantidad de Facturas suspendidas</returns>
        public int GetFacturasSuspendidas()
        {
            try
            {
                using (var context = CreateEmptyContext())
                {

                    // Only document IDs are projected, and Count on the query is evaluated by the
                    // database instead of loading invoices.
                    var idsFacturas =
                         (from fact in context.EmptyFacturaSet
                          where fact.IDSucursal == Sucursal.ID &&
                                fact.Suspendida == true
                          select fact.IDDocumento);

                    return idsFacturas.Count();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Obtiene las facturas suspendidas en la sucursal que están terminadas de guardar cuando se guardo la factura..
        /// </summary>
        /// <returns>Facturas suspendidas terminadas de procesar</returns>
        public List<Factura> GetFacturasSuspendidasFinalizar()
        {
            try
            {
                using (var context = CreateEmptyContext())
                {
                    var facturasFinalizadas = new List<Factura>();

                    // Payments and due dates are included because the filter below reads
                    // MediosPago in memory after ToList.
                    var query =
                       context.EmptyFacturaSet.Include(x => x.MediosPago).Include(x => x.Vencimientos)
                        .Where(x => x.IDSucursal == Sucursal.ID &&
                              x.Suspendida == true).ToList();

                    if (query != null)
                    {
                        // An invoice is kept when it is not manual and either its payments or its
                        // payment terms come within 1 of the VAT-inclusive total. For example, a
                        // total of 100.00 with payments of 99.40 differs by 0.60 and is kept;
                        // payments of 98.50 are dropped unless the terms match.
                        facturasFinalizadas = query.Where(x => !x.TipoDocumentoEsManual && ((Math.Abs(x.MediosPago.SumIfAny(y => y.Monto) - x.TotalFinalIVAIncl) < 1) ||
                                (Math.Abs(x.TerminosPago.Sum(z => z.Monto) - x.TotalFinalIVAIncl) < 1))).ToList();

                        //si hay OMS hjabilitado y no está apagado el parámetro de facturar al inicio del cobro,
                        //esas facturas no pueden mostrarse en suspendidas
                        if (GetModuloDeOMSHabilitado() && !ParametroOMSFacturarAlInicioActivado())
                        {
                            var facturasOMSSuspSinFinalizar = FacturasOMSSuspendidasSinFinalizar(facturasFinalizadas);
                            // RemoveAll matches on IDDocumento, so the helper's result is used as
                            // a set of document IDs to drop from the list.
                            facturasFinalizadas.RemoveAll(x => facturasOMSSuspSinFinalizar.Contains(x.IDDocumento));
                        }
                    }
                    return facturasFinalizadas;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion
    }

}
