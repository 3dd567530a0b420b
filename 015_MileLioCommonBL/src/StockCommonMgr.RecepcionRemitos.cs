/*
 * Receives transfer delivery notes (remitos) into their destination warehouse and later settles
 * any gap between the quantities sent and received. RecepcionarRemito checks the state and the
 * location, records who received the remito and when, posts stock-entry movements per line and
 * marks the remito as received, with or without differences. RecepcionarRemitoCompleto loads a
 * remito, marks every line as fully received and runs it through RecepcionarRemito at the
 * destination's default location. ResolverDiferenciasRemito applies one chosen action per
 * differing line, either creating return or resend remitos through GenerarAbonoFaltaRemito and
 * GenerarRemitoDeSobra or queueing adjustment movements. The resolution path needs an open
 * transaction on Context and calls SaveChanges between saving and confirming each new remito.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using System.Data;
using System.Data.SqlClient;
using MileLio.Commons.Properties;
using MileLio.Commons;
using MileLio.Common.BL.Model;

namespace MileLio.Common.BL
{
  public partial class StockCommonMgr : BLManager
  {
    /// <param name="paraOMS">Los remitos que vienen de OMS al aceptarlos ya vienen con estado Recibido por lo que se pide que esto no se valide</param>
    public void RecepcionarRemito(Remito remito, EntityID<DepositoUbicacion> idDepositoUbicacion, EntityID<Usuario> idUsuarioRecepcion, bool paraOMS = false)
    {
      // The location is mandatory because every stock movement below is posted to it and its
      // deposit is compared with the remito's destination.
      if (idDepositoUbicacion == null)
        throw new ArgumentNullException("idDepositoUbicacion");
      // Reception updates an existing document: the current state is read back from the database
      // by IDDocumento, which a new entity does not have yet.
      if (remito.IsNewEntity())
        throw new ErrorDeProgramacionException("No se puede llamar a RecepcionarRemito con un remito nuevo.");
      var depositoUbicacion = Context.DepositoUbicacionSet.Where(x => x.IDDepositoUbicacion == idDepositoUbicacion.ID).FirstOrDefault();
      
      //no lo hago con un linq paraque incluya el deposito
      Context.LoadPropertiesIfNull(remito, x => x.Lineas);
      // Lineas, Pedido, DepositoOrigen, DepositoDestino and TipoDocumento are each loaded only if
      // not yet loaded; DepositoDestino and TipoDocumento are read further down to build the
      // movements.
      Context.LoadPropertiesIfNull(remito, x => x.Pedido);
      Context.LoadPropertiesIfNull(remito, x => x.DepositoOrigen);
      Context.LoadPropertiesIfNull(remito, x => x.DepositoDestino);
      Context.LoadPropertiesIfNull(remito, x => x.TipoDocumento);

      //Es necesario cargar el estado actual del remito en la base de datos para ver si estaba en progreso la recepcion.
      int currentEstadoRemito = Context.EmptyRemitoSet.Where(x => x.IDDocumento == remito.IDDocumento).Select(x => x.tEstado).First();

      // Both the in-memory state and the stored state must be ENVIADO. This rejects a remito whose
      // reception already began or finished in the database even if the object passed in still
      // says ENVIADO. Setting paraOMS skips this check completely.
      if ((remito.EstadoRemito != EstadoRemito.ENVIADO || currentEstadoRemito != (int)EstadoRemito.ENVIADO) 
        && !paraOMS)
        throw new BusinessException(String.Format(Messages.Remito_Recepcion_InvalidEstado, (EstadoRemito)currentEstadoRemito), ExceptionType.Business);
      
      // The chosen location must belong to the destination deposit, otherwise stock would be
      // entered into a different warehouse.
      if (!depositoUbicacion.Deposito.Equals(remito.DepositoDestino))
        throw new BusinessException(String.Format(Messages.Remito_Recepcion_UbicacionNoPerteneceADeposito, depositoUbicacion, remito.DepositoDestino), ExceptionType.Business);

      // The same timestamp is used as the reception date and as the date of every movement created
      // below, so they all match.
      DateTime ahora = CommonFacade.FechaActual();
      remito.FechaRecibido = ahora;
      // An explicit receiving user wins; when idUsuarioRecepcion is null or has no ID, the calling
      // user is recorded instead.
      remito.IDUsuarioRecepcion = IDsHelper.GetIDOrNull(idUsuarioRecepcion) ?? CallerUser.ID;

      // Collects lines whose received quantity differs from the sent quantity; a non-empty list
      // decides the final state.
      var lineasConDiferencia = new List<RemitoLinea>();
      
      //Mantengo el ingreso de movimientos de stock salvo para depositos externos
      var movimientos = new List<MovimientoStock>(remito.Lineas.Count);
      // Deposits with their own stock interface get no movements here. The loop is skipped, so
      // lineasConDiferencia stays empty and such a remito always ends as RECIBIDO.
      if (!remito.DepositoDestino.DepositoConInterfazStock)
      {
        foreach (RemitoLinea linea in remito.Lineas)
        {
          // Each line enters the received quantity, not the sent one, at the chosen location,
          // using the entry movement type configured on the document type (read with .Value, so
          // that type must have one).
          MovimientoStock movimiento = new MovimientoStock()
                                         {
                                           Cantidad = (decimal)linea.CantidadRecibida,
                                           IDSKUEmpresa = linea.IDSKUEmpresa,
                                           IDTipoMovimiento = remito.TipoDocumento.IDTipoMovimientoStockEntrada.Value,
                                           IDDocumento = remito.ID,
                                           Fecha = ahora,
                                           IDRemitoLinea = linea.ID,
                                           IDUbicacion = depositoUbicacion.ID,
                                           IDUsrResponsable = CallerUser.ID,
                                           IDSucursal = remito.DepositoDestino.IDSucursal
                                         };
          // A line that has no database ID yet is linked by its navigation property instead, so
          // the movement points at the line once both are saved.
          if (!movimiento.IDRemitoLinea.HasValue || movimiento.IDRemitoLinea == 0)
            movimiento.RemitoLinea = linea;

          if (depositoUbicacion.Deposito != remito.DepositoDestino)
            throw new ErrorDeProgramacionException("Las ubicaciones de las líneas deben pertenecer al deposito de destino");

          movimientos.Add(movimiento);


          // Example: sent 10, received 8, so the line is flagged; received 10 against sent 10 is
          // not.
          if (linea.CantidadRecibida != linea.CantidadEnviada)
            lineasConDiferencia.Add(linea);
        }
      }
      // Called even when the list is empty, for example for deposits with a stock interface.
      CreateMovimientosStock(movimientos);

      // The pending notification linked to this document through
      // TipoNotificacion.NumeroSecuenciaComprobante is closed, if one exists, now that the remito
      // has been received.
      var mgrNotif = new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal);
      //Codigo para quitar la notificacion de recepcionar el remito
      var notif = mgrNotif
                    .FindNotificaciones(TipoNotificacion.NumeroSecuenciaComprobante, EntidadNotificacion.DOCUMENTO, remito.ID)
                    .FirstOrDefault();
      if (notif != null)
        mgrNotif.CerrarNotificacion(notif.ID);

      //Codigo para Generar una notificacion si el remito que se recepciona tiene diferencias
      if (lineasConDiferencia.Count > 0)
      {
        // A new notification is raised for the differences, and the state is set so that
        // ResolverDiferenciasRemito will accept this remito later.
        mgrNotif.CreateNotificacionRemitoRecepcionadoConDiferencias(remito);
        remito.EstadoRemito = EstadoRemito.RECIBIDO_CON_DIFEENCIAS;
      }
      else
      {
        remito.EstadoRemito = EstadoRemito.RECIBIDO;
      }
    }

    /// <summary>
    /// Receives a remito as if every unit arrived. The caller passes only its ID; this method loads
    /// it, sets each line's received quantity to the sent quantity, and receives it at the
    /// destination deposit's default location. It then persists the remito with ApplyChanges.
    /// Because quantities are equalised first, a deposit without a stock interface always ends up
    /// RECIBIDO here.
    /// </summary>
    internal void RecepcionarRemitoCompleto(EntityID<Remito> remitoID, EntityID<Usuario> idUsuarioRecepcion, bool paraOMS = false)
    {
      if (remitoID == null)
        throw new ArgumentNullException("remitoID");

      // Lineas is loaded eagerly because the loop below rewrites every line before reception.
      var remito = Context.EmptyRemitoSet.Include(x => x.Lineas).Where(x => x.IDDocumento == remitoID.ID).FirstOrDefault();
      if (remito == null)
        throw new EntityNotFoundException(typeof(Remito), remitoID.ID);

      // Example: a line sent with 5 is recorded as received 5, so no line is flagged as different.
      foreach (RemitoLinea linea in remito.Lineas)
        linea.CantidadRecibida = linea.CantidadEnviada;

      // Yields null both when the deposit has no default location and when no deposit row matches,
      // and either case raises the exception below.
      long? ubicDefault = Context.EmptyDepositoSet
        .Where(x => x.IDDeposito == remito.IDDepositoDestino)
        .Select(x => x.IDUbicacionDefault)
        .FirstOrDefault();

      if (!ubicDefault.HasValue)
        throw new BusinessException("No se definió la ubicación DEFAULT para el Depósito {0}".FormatString(remito.IDDepositoDestino), ExceptionType.DataValidation);

      // RecepcionarRemito changes only the entities in memory; the following ApplyChanges is what
      // records the result.
      RecepcionarRemito(remito, new EntityID<DepositoUbicacion>(ubicDefault.Value), idUsuarioRecepcion, paraOMS);
      Context.ApplyChanges(remito);
    }

    /// <summary>
    /// Settles a shortage by sending the missing units back on paper. A positive adjustment enters
    /// the missing quantity at the destination's default location. An abono remito with origin and
    /// destination swapped is then created, confirmed and delivered out of that same location.
    /// Example: sent 10, received 7 gives an adjustment of 3 and an abono line of 3. Requires an
    /// open transaction and a default location on the destination deposit.
    /// </summary>
    private void GenerarAbonoFaltaRemito(DateTime fechaActual, Remito remito, TipoMovimientoStock movAjustePositivo, RemitoLinea linea)
    {
      //Movimiento de ajuste positivo en deposito destino
      CreateMovimientosStock(new MovimientoStock()
      {
        Cantidad = (decimal)(linea.CantidadEnviada - linea.CantidadRecibida),
        IDSKUEmpresa = linea.IDSKUEmpresa,
        IDTipoMovimiento = movAjustePositivo.ID,
        IDDocumento = remito.ID,
        Fecha = fechaActual,
        IDRemitoLinea = linea.ID,
        IDUbicacion = remito.DepositoDestino.IDUbicacionDefault.Value,
        IDSucursal = remito.DepositoDestino.IDSucursal,
        IDUsrResponsable = CallerUser.ID,
        Observaciones = String.Format(Messages.Dif_Remito_Generarcion_Abono, linea.Remito.SerieYNroInterno)
      }, true);
      //Remito de Abono (tiene los depositos cruzados y solo se modifico la linea)
      Remito remitoParaAbono = new Remito()
      {
        Cliente = remito.Cliente,
        DepositoDestino = remito.DepositoOrigen,
        DepositoOrigen = remito.DepositoDestino,
        Descripcion = String.Format(Messages.Dif_Remito_Generarcion_Abono, linea.Remito.SerieYNroInterno),
        IDEmpresa = remito.DepositoDestino.Sucursal.IDEmpresa,
        Sucursal = remito.DepositoDestino.Sucursal,
        TipoDocumento = remito.TipoDocumento
      };
      // The abono carries a single line, so Lineas.First() below always refers to it when the
      // delivery is built.
      remitoParaAbono.Lineas.Add(new RemitoLinea()
                                   {
                                     CantidadEnviar = Math.Abs(linea.CantidadEnviada - linea.CantidadRecibida),
                                     SKUEmpresa = linea.SKUEmpresa,
                                     RemitoLineaUnidadFisica = linea.RemitoLineaUnidadFisica,
                                     EsSaldo = linea.EsSaldo
                                   });

      // The adjustment movement above is created before this check; the check itself runs before
      // the first SaveChanges of the new remito.
      if (!Context.IsTransactionStarted())
        throw new ErrorDeProgramacionException("Se debió iniciar una transacción antes de llamar a GenerarAbonoFaltaRemito");

      //Creo el remito de abono
      DocumentoCommonMgr documentoMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);

      //Al cancelar el documento por errores desde la aceptacion del remito por proceso no se puede cambiar el estado desde el objeto del parametro por que estaba caido.
      //Paso guardar para que reciba el ID del remito 
      documentoMgr.SaveRemito(remitoParaAbono);
      // Saving here gives the abono remito and its line their IDs, which ConfirmarRemito and the
      // delivery tuple need.
      Context.SaveChanges();      
      //Confirmar el remito de abono
      ConfirmarRemito(remitoParaAbono, true);
      // Each pair passed to EntregarRemito is the destination's default location ID and the ID of
      // the abono's only line, so the units leave from where the adjustment put them.
      Context.SaveChanges();
      //Enviar el remito de abono
      EntregarRemito(remitoParaAbono, new List<Tuple<long, long>>() { new Tuple<long, long>(remito.DepositoDestino.IDUbicacionDefault.Value, remitoParaAbono.Lineas.First().ID) }, null);
    }

    /// <summary>
    /// Creates and confirms a second remito in the original direction, from origin to destination,
    /// for a surplus. Example: sent 10, received 12 gives a line of 2. No stock movement is posted
    /// and the new remito is not delivered here. It must run inside a transaction.
    /// </summary>
    private void GenerarRemitoDeSobra(Remito remito, RemitoLinea linea)
    {
      //No genero movimiento de stock por nada

      Remito remitoParaReenvio = new Remito()
      {
        Cliente = remito.Cliente,
        DepositoDestino = remito.DepositoDestino,
        DepositoOrigen = remito.DepositoOrigen,
        Descripcion = String.Format(Messages.Dif_Remito_Reenvio, linea.Remito.SerieYNroInterno),
        IDEmpresa = remito.DepositoOrigen.Sucursal.IDEmpresa,
        Sucursal = remito.DepositoOrigen.Sucursal,
        TipoDocumento = remito.TipoDocumento
      };
      remitoParaReenvio.Lineas.Add(new RemitoLinea()
      {
        CantidadEnviar = Math.Abs(linea.CantidadRecibida - linea.CantidadEnviada),
        SKUEmpresa = linea.SKUEmpresa,
        RemitoLineaUnidadFisica = linea.RemitoLineaUnidadFisica,
        EsSaldo = linea.EsSaldo
      });
      // The new remito is saved before the transaction check, but nothing is written with
      // SaveChanges until the check has passed.
      DocumentoCommonMgr documentoMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
      documentoMgr.SaveRemito(remitoParaReenvio);
      if (!Context.IsTransactionStarted())
        throw new ErrorDeProgramacionException("Se debió iniciar una transacción antes de llamar a GenerarRemitoDeSobra");
      
      //Guardar el remito de devolucion para poder cancelarlo si falla la aceptacion del remito
      Context.SaveChanges();

      //Confirmar el remito de vuelta
      ConfirmarRemito(remitoParaReenvio, true);
      // Persists the confirmed state so the surrounding resolution can continue on saved data.
      Context.SaveChanges();
    }

    /// <summary>
    /// Applies one resolution action per differing line of a remito in RECIBIDO_CON_DIFEENCIAS.
    /// Each line needs a matching entry in acciones. Movements from the reject actions are
    /// collected and posted together after the loop. The remito then becomes DIFERENCIA_RESUELTA,
    /// its difference notification is closed and a summary notification is raised, and the remito
    /// is persisted with ApplyChanges. An open transaction is required because helper calls save
    /// several times.
    /// </summary>
    public void ResolverDiferenciasRemito(Remito remito, List<ArticuloRemito> acciones)
    {
      if (remito == null)
        throw new ArgumentNullException("remito");
      if (remito.IsNewEntity())
        throw new ErrorDeProgramacionException("No se pueden resolver diferencias de un remito nuevo");

      if(!Context.IsTransactionStarted())
        throw new ErrorDeProgramacionException("Se debió iniciar una transacción antes de llamar a ResolverDiferenciasRemito");

      
      // A single timestamp is shared by all adjustment movements created in this call.
      DateTime fechaActual = CommonFacade.FechaActual();

      Context.LoadPropertiesIfNull(remito, x => x.Lineas);
      var skuIDs = remito.Lineas.Select(x => x.IDSKUEmpresa).ToList();
      // The result is discarded; the query only brings the SKUs of every line into the context,
      // since later branches read linea.SKUEmpresa.
      Context.EmptySKUEmpresaSet.Where(x => skuIDs.Contains(x.IDSKUEmpresa)).ToList();
      Context.LoadPropertiesIfNull(remito, x => x.Pedido);
      // The sucursal of both deposits is needed to fill IDEmpresa and IDSucursal on the remitos
      // created below.
      Context.LoadPropertiesIfNull(remito, x => x.DepositoOrigen.Sucursal);
      Context.LoadPropertiesIfNull(remito, x => x.DepositoDestino.Sucursal);
      Context.LoadPropertiesIfNull(remito, x => x.TipoDocumento);

      // Only a remito that RecepcionarRemito left with differences can be resolved, and each
      // remito is resolved once, since it leaves this state at the end.
      if (remito.EstadoRemito !=  EstadoRemito.RECIBIDO_CON_DIFEENCIAS)
        throw new BusinessException(String.Format(Messages.Remito_ResolucionDiferencias_InvalidEstado, EstadoRemito.RECIBIDO), ExceptionType.Business);

      // The flag chooses the adjustment type: false gives the one used to reject a surplus, true
      // the one used for shortages.
      TipoMovimientoStock movSalidaSobre = GetTipoMovimientoAjusteDeStockDifRemito(false);
      TipoMovimientoStock movEntradaFalta = GetTipoMovimientoAjusteDeStockDifRemito(true);

      var genericMgr = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal);

      // Movements from RECHAZAR_FALTA and RECHAZAR_SOBRANTE are gathered here and created in a
      // single call after the loop.
      var movsEntradaRemitoReenvio = new List<MovimientoStock>();
      foreach (RemitoLinea linea in remito.Lineas)
      {
        // Lines are matched by Equals, so every remito line needs an entry in acciones, even one
        // without a difference.
        ArticuloRemito.AccionesDiferenciasRemito? accion = acciones.Find(x => x.Linea.Equals(linea)).AccionDiferencia;

        // A null action is allowed only for lines whose sent and received quantities are equal;
        // those lines reach neither branch below.
        if (linea.Diferencia != 0d && accion == null)
          throw new ErrorDeProgramacionException("La acción no puede ser null cuando la diferencia es " + linea.Diferencia);

        // Shortage. Example: sent 10, received 6 gives a difference of 4 handled by the chosen
        // action.
        if (linea.CantidadEnviada > linea.CantidadRecibida) //falta
        {
          //Los resultados se analizan desde el punto de vista del depósito destino que es el que envió el remito
          switch (accion)
          {
            case ArticuloRemito.AccionesDiferenciasRemito.GENERAR_ABONO_FALTA:
              GenerarAbonoFaltaRemito(fechaActual, remito, movEntradaFalta, linea);
              break;
            case ArticuloRemito.AccionesDiferenciasRemito.GENERAR_ABONO_Y_ENVIAR:
              // Besides the abono, a fresh remito from origin to destination is created so the
              // missing units are shipped again.
              GenerarAbonoFaltaRemito(fechaActual, remito, movEntradaFalta, linea);

              //Crear remito de salida (con pedido=SOBRE)
              Remito remitoParaReenvio = new Remito()
              {
                IDCliente = remito.IDCliente,
                IDDepositoDestino = remito.IDDepositoDestino,
                IDDepositoOrigen = remito.IDDepositoOrigen,
                Descripcion = String.Format(Messages.Dif_Remito_Reenvio, linea.Remito.SerieYNroInterno),
                IDEmpresa = remito.DepositoOrigen.Sucursal.IDEmpresa,
                IDSucursal = remito.DepositoOrigen.IDSucursal,
                IDTipoDocumento = remito.IDTipoDocumento
              };
              // The resend line asks for the absolute shortage, for example 4 when 10 were sent
              // and 6 received.
              remitoParaReenvio.Lineas.Add(new RemitoLinea()
              {
                CantidadEnviar = Math.Abs(linea.CantidadEnviada - linea.CantidadRecibida),
                IDSKUEmpresa = linea.IDSKUEmpresa,
                RemitoLineaUnidadFisica = linea.RemitoLineaUnidadFisica,
                EsSaldo = linea.EsSaldo
              });
              
              //Guardo y confirmo el remito de salida
              DocumentoCommonMgr documentoMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
              documentoMgr.SaveRemito(remitoParaReenvio);
              //Guardar el remito de reenvio en una sola transacción.
              Context.SaveChanges();

              // Only confirmed here; unlike the helpers, no SaveChanges follows, so the final
              // ApplyChanges and transaction carry the confirmed state.
              ConfirmarRemito(remitoParaReenvio, true);

              break;
            case ArticuloRemito.AccionesDiferenciasRemito.RECHAZAR_FALTA:
              // Rejecting a shortage records an entry movement for the missing quantity at the
              // destination's default location, which must exist because .Value is read.
              movsEntradaRemitoReenvio.Add(new MovimientoStock()
              {
                Cantidad = (decimal)(linea.CantidadEnviada - linea.CantidadRecibida),
                IDSKUEmpresa = linea.IDSKUEmpresa,
                IDTipoMovimiento = movEntradaFalta.ID,
                IDDocumento = remito.ID,
                Fecha = fechaActual,
                IDRemitoLinea = linea.ID,
                IDUbicacion = remito.DepositoDestino.IDUbicacionDefault.Value,
                IDSucursal = remito.DepositoDestino.IDSucursal,
                IDUsrResponsable = CallerUser.ID,
                Observaciones = Messages.Dif_Remito_Rechazo_Falta
              });
              break;
            // Any other action, including null, is invalid for a shortage.
            default:
              throw new ErrorDeProgramacionException("ACCION: " + accion + " en ID_Remito_Linea " + linea.ID);
          }
        }
        else if (linea.CantidadEnviada < linea.CantidadRecibida) //Sobrante
        {
          //Los resultados se analizan desde el punto de vista del depósito destino que es el que envió el remito
          switch (accion)
          {
            case ArticuloRemito.AccionesDiferenciasRemito.GENERAR_REMITO_SOBRA:
              GenerarRemitoDeSobra(remito, linea);
              break;
            case ArticuloRemito.AccionesDiferenciasRemito.DEVOLVER_MERCADERIA:
              // The surplus remito is created first, and then a return remito from the destination
              // back to the origin for the same quantity.
              GenerarRemitoDeSobra(remito, linea);

              Remito remitoDevCli = new Remito()
                                    {
                                      IDCliente = remito.IDCliente, 
                                      IDDepositoDestino = remito.IDDepositoOrigen,  //Envio los depositos cruzados porque envio TODO LO ENVIADO ORIGINALMENTE
                                      IDDepositoOrigen = IDsHelper.CeroIfNull(remito.IDDepositoDestino), 
                                      Descripcion = String.Format(Messages.Dif_Remito_Devolucion_Mercaderia, linea.Remito.SerieYNroInterno),
                                      IDEmpresa = remito.DepositoDestino.Sucursal.IDEmpresa,
                                      IDSucursal = remito.DepositoDestino.IDSucursal,
                                      TipoDocumento = remito.TipoDocumento
                                    };
              // Math.Abs turns the negative difference into a positive quantity, for example 10
              // minus 13 gives 3.
              remitoDevCli.Lineas.Add(new RemitoLinea()
                                      {
                                        CantidadEnviar = Math.Abs(linea.CantidadEnviada - linea.CantidadRecibida),
                                        IDSKUEmpresa = linea.SKUEmpresa.ID,
                                        RemitoLineaUnidadFisica = linea.RemitoLineaUnidadFisica,
                                        EsSaldo = linea.EsSaldo
                                      });
              DocumentoCommonMgr dcMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
              dcMgr.SaveRemito(remitoDevCli);
              //Guardar el remito de devolucion en una sola transacción.
              Context.SaveChanges();
              ConfirmarRemito(remitoDevCli, true);
              
              break;
            case ArticuloRemito.AccionesDiferenciasRemito.RECHAZAR_SOBRANTE:
              // Rejecting a surplus records an adjustment of received minus sent. A missing
              // default location turns into 0 here rather than throwing.
              movsEntradaRemitoReenvio.Add(new MovimientoStock()
              {
                Cantidad = (decimal)(linea.CantidadRecibida - linea.CantidadEnviada),
                IDSKUEmpresa = linea.SKUEmpresa.ID,
                IDTipoMovimiento = movSalidaSobre.ID,
                IDDocumento = remito.ID,
                Fecha = fechaActual,
                IDRemitoLinea = linea.ID,
                IDUbicacion = remito.DepositoDestino.IDUbicacionDefault.GetValueOrDefault(),
                IDSucursal = remito.DepositoDestino.IDSucursal,
                IDUsrResponsable = CallerUser.ID,
                Observaciones = Messages.Dif_Remito_Rechazo_Sobrante
              });
              break;
            // Any other action, including null, is invalid for a surplus.
            default:
              throw new ErrorDeProgramacionException("ACCION: " + accion + " en ID_Remito_Linea " + linea.ID);
          }
        }
      }
      
      //Registro todos los movimientos de stock necesarios
      CreateMovimientosStock(movsEntradaRemitoReenvio);

      // Set before the notifications so the summary below is raised for an already resolved
      // remito.
      remito.EstadoRemito = EstadoRemito.DIFERENCIA_RESUELTA;

      //Cerrar la notificacion de remito con diferencias
      var mgrNotif = new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal);
      // Closes the difference notification found under ErrorEnEnvioDeRemitos for this document, if
      // one exists.
      var notif = mgrNotif
        .FindNotificaciones(TipoNotificacion.ErrorEnEnvioDeRemitos, EntidadNotificacion.DOCUMENTO, remito.ID)
        .FirstOrDefault();
      if (notif != null)
        new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal).CerrarNotificacion(notif.ID);

      //Generar una notificacion con los resultados de las acciones
      string accionesStr = "";
      var converter = new AccionesDiferenciasRemitoLabelConverter();
      // Each action with a non-zero difference becomes "label(quantity) | "; example: two entries
      // give "A(3) | B(2) | ".
      acciones.Where(x => x.Linea.Diferencia != 0).ToList()
        .ForEach(x => accionesStr += (converter.Convert(x.AccionDiferencia, null, null, null)) + "(" + Math.Abs(x.Linea.Diferencia) + ") | ");
      var lastIdx = accionesStr.LastIndexOf('|');
      // Removes only the last pipe, leaving its spaces; for an empty string LastIndexOf returns -1
      // and nothing changes.
      if (lastIdx > 0)
        accionesStr = accionesStr.Remove(lastIdx, 1);
      
      mgrNotif.CreateNotificacionDiferenciasRemitoResultas(remito, accionesStr);

      // Persists the new state of the remito; the helper remitos were already saved on their own
      // along the way.
      Context.ApplyChanges(remito);
    }
  }
}
