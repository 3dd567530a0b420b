// File:    StockCommonMgr.cs
// Purpose: Definition of Class StockCommonMgr

using System;
using System.Collections.Generic;
using System.Linq;

using MileLio.Entities;
using System.Data.Objects;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Common.BL.ParamObjects;



namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {

        #region Remito

        /// <summary>
        /// Borra el remito y revierte los movimientos de stock que haya generado,
        /// para eso crea movimientos con la cantidad negativa
        /// </summary>
        /// <param name="remitoID"></param>
        /// <param name="idUsuarioAutorizacion"></param>
        /// <param name="solosucursalorigen"></param>

        public void BorrarRemito(EntityID<Remito> remitoID, EntityID<Usuario> idUsuarioAutorizacion, bool solosucursalorigen = true)
        {
            // When no authorizing user is given, the calling user is recorded as responsible for
            // the reversal movements created below.
            if (idUsuarioAutorizacion == null)
                idUsuarioAutorizacion = CallerUser.GetEntityID();

            //Buscamos el remito indicado
            Remito remito = Context.GetEmptyRemitoSet().Include(x => x.TipoDocumento).Include(x => x.Sucursal)
                .Include(x => x.Cliente).Include(x => x.Lineas).Include(x => x.Formularios)
                .Where(x => x.IDDocumento == remitoID.ID).FirstOrDefault();

            // The remito is loaded with its document type, branch, client, lines and forms,
            // because the checks and reversal below read all of them; an unknown ID stops here
            // before anything changes.
            if (remito == null)
                throw new EntityNotFoundException(typeof(Remito),remitoID.ID);

            // In the Sales application, by default only the branch that issued the remito may
            // delete it; passing solosucursalorigen as false skips this check.
            if (solosucursalorigen && ApplicationHelper.GetCurrentApplication() == ApplicationID.Sales && remito.IDSucursal != Sucursal.ID)
                throw new BusinessException(StringUtils.FormatString(Messages.RollbackRemito_SucursalOrigenNoCoincide, remito.Sucursal.Nombre), ExceptionType.Error);

            // In Sales, a received remito with no client is rejected whatever its document type.
            if (ApplicationHelper.GetCurrentApplication() == ApplicationID.Sales && remito.Recepcionado && !remito.IDCliente.HasValue)
                throw new BusinessException(Messages.RollbackRemito_Sales_Manual_EstadoRecepcionado, ExceptionType.Error);

            // For a non-manual document type, a received remito without a client is rejected in
            // any application.
            if (!remito.TipoDocumento.Manual && remito.Recepcionado && !remito.IDCliente.HasValue)
                throw new BusinessException(Messages.RollbackRemito_Impreso_EstadoRecepcionado, ExceptionType.Error);


            // Non-manual remitos with forms attached are refused when there is no client; with a
            // POS and a non-zero forms-per-line setting, their forms are voided.
            if (!remito.TipoDocumento.Manual && remito.Formularios.Any())
            {
                if (!remito.IDCliente.HasValue)
                    throw new BusinessException(Messages.RollbackRemito_Impreso_EstadoRecepcionado, ExceptionType.Error);
                else if (remito.IDPOS.HasValue && remito.TipoDocumento.CantLineasFormulario != 0)
                {

                    // Series, number, copy and form ID are copied out first because the form
                    // entities are deleted and cleared from the remito just after.
                    List<SerieNumero> formularios = new List<SerieNumero>();
                    foreach (var formulario in remito.Formularios)
                        formularios.Add(new SerieNumero() { Serie = formulario.SeriePreImp, Numero = formulario.NumeroPreImp, NumeroVia = formulario.NroVia, IDFormulario = formulario.IDFormulario });
                    remito.Formularios.ToList().ForEach(x => Context.DeleteObject(x));
                    remito.Formularios.Clear();

                    // One timestamp is shared by all annulation records.
                    var fecha = DateTime.Now;
                    // Every annulation uses the first ID returned by the reprint-motive set; First
                    // throws if that set is empty.
                    long IDMotReimpOtra = Context.EmptyMotivoReimpresionDocumentoSet.Select(x => x.IDMotivoReimpDoc).First();

                    foreach (var formularioAEliminar in formularios.ToList())
                    {

                        var anulacionFormulario = new AnulacionFormulario()
                        {

                            IDMotivoReimpresionDocumento = IDMotReimpOtra,
                            IDFormulario = formularioAEliminar.IDFormulario,
                            IDPOS = remito.IDPOS.Value,
                            FechaHora = fecha,
                            Comentario = "Eliminación de Remito (" + remito.TipoDocumento.Nombre + " " + remito.SerieYNroInterno + ")",
                            SeriePreImpOriginal = formularioAEliminar.Serie,
                            NumeroPreImpOriginal = formularioAEliminar.Numero,
                        };
                        // Each annulation keeps the original preprinted series and number and is
                        // tied to the remito's POS, which is known to have a value here.
                        Context.ApplyChanges(anulacionFormulario);
                    }

                }
            }

            // Every stock movement linked to this remito is reversed; with none, the code goes
            // straight on to notification cleanup.
            var listaMovimientos = Context.GetEmptyMovimientoStockSet().Where(x => x.IDDocumento == remito.ID).ToList();

            List<MovimientoStock> movimientosStockAGuardar = new List<MovimientoStock>(listaMovimientos.Count);

            listaMovimientos.ForEach(movStock =>
            {
                // The counterpart copies type, SKU, document, location and branch but negates the
                // quantity, so a movement of 5 units gets one of -5 and the net stock effect is
                // zero.
                MovimientoStock newMov = new MovimientoStock()
                {
                    Cantidad = -movStock.Cantidad,
                    IDTipoMovimiento = movStock.IDTipoMovimiento,
                    IDSKUEmpresa = movStock.IDSKUEmpresa,
                    IDDocumento = movStock.IDDocumento,
                    IDUsrResponsable = idUsuarioAutorizacion.ID,
                    IDUbicacion = movStock.IDUbicacion,
                    IDSucursal = movStock.IDSucursal,
                    Fecha = DateTime.Now,
                    Observaciones = string.Format("{0} Extorno Borrado Remito {1} (* {2}).", movStock.Observaciones, remito.TipoDocumento.Manual ? EntitiesFields.Property_Manual : "", remito.ID),
                };

                movimientosStockAGuardar.Add(newMov);

                // Tracking starts before the edits so ApplyChanges picks them up; the original is
                // detached from its remito line, which goes away with the remito, and gets the
                // remito ID appended to its observations.
                movStock.StartTracking();
                movStock.RemitoLinea = null;
                movStock.IDRemitoLinea = null;
                movStock.Observaciones = string.Format("{0} (* {1}).", movStock.Observaciones, remito.ID);
                Context.ApplyChanges(movStock);
            });

            // All reversal movements are created together in one call after the loop.
            CreateMovimientosStock(movimientosStockAGuardar);


            //borramos las notificaciones del remito
            var listaNotifAEliminar = Context.GetEmptyNotificacionSet().Where(x => x.IDEntidad == remito.ID && x.tEntidad == 2).ToList();
            // Notifications whose entity is this remito are removed along with it.
            listaNotifAEliminar.ForEach(notif =>
            {
                Context.DeleteObject(notif);
            });

            //Si el cliente es un empleado, le devuelve las unidades y el monto restantes del mes
            if (remito.Cliente is Empleado)
            {

                // The employee is read through another manager built on the same context, user,
                // company and branch, so its changes join this unit of work.
                Empleado emp = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal).GetEmpleadoByID(remito.Cliente.IDCliente);

                emp.UnidadesRestantesMes += remito.TotalArticulosEnviar;
                // The remito total with VAT is converted from the remito currency to the company
                // currency before being given back to the month's remaining amount.
                emp.MontoRestanteMes += new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).ConvertPrecio(remito.TotalIvaInc,
                    remito.GetReferenceEntityID(x => x.Moneda), Empresa.Moneda.GetEntityID(), false, new EntityID<Sucursal>(remito.IDSucursal));

                Remito rto = remito;
                // Each line's product chain is loaded if missing, because the limit loop reads the
                // product's management unit for every line.
                foreach (var linea in rto.Lineas)
                    Context.LoadPropertiesIfNull(linea, x => x.SKUEmpresa.ProductoEmpresa.Producto);

                foreach (var lim in emp.EMPLEADO_LIMITES_UG)
                {
                    // Lines whose product is in this limit's management unit give back their units
                    // to send; lines of 2 and 3 in the same unit add 5.
                    lim.UnidadesRestantesMes += rto.Lineas.Where(x => x.SKUEmpresa.ProductoEmpresa.Producto.IDUnidadGestion == lim.IDUnidadGestion).Sum(x => x.CantidadEnviar);
                    Context.ApplyChanges(lim);
                }

                Context.ApplyChanges(emp);
            }


            //Se borra el remito
            Context.DeleteObject(remito);
        }


        #endregion
    }


}
