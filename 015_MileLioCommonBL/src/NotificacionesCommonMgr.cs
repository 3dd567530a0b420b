/*
 * Builds, reads and changes user-facing notifications for the business layer: it creates them when
 * cash counts, delivery notes (Remito) and merchandise orders (Pedido) reach certain states, lists
 * them as an inbox or outbox for the calling user, and closes, reopens, assigns or takes them.
 * Every creator builds a Notificacion entity, resolves its target area through GetAreaNotificacion
 * and passes it to SaveNotificacion, which only applies the changes to the shared Context. Writing
 * to the database is left to whoever saves that Context later. The read methods filter the
 * VWNotificaciones view by user, area, branch and date, project rows into
 * NotificacionSelectionData, and finish with FilterNotificationsByApp, which keeps only the types
 * the running application may show.
 */
#region Using

using MileLio.Commons.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MileLio.Entities;
using System.Data.Objects;
using MileLio.Commons.Properties;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Common.Utils;

#endregion

namespace MileLio.Common.BL
{
  /// <summary>
  /// Notification manager bound to one Context, calling user, company and branch; all queries and
  /// writes go through that Context.
  /// </summary>
  public class NotificacionesCommonMgr : BLManager
  {
    /// <summary>
    /// Area codes looked up against Area.Codigo by GetAreaNotificacion; creators use them to route
    /// a notification to an area, and a code with no matching Area row makes the creating call
    /// throw.
    /// </summary>
    public static string AREA_ADMINISTRACION_CODE = "ADM";
    public static string AREA_AUDITORIA_CAJA_CODE = "AUDIT_CAJA";
    public static string AREA_AUDITORIA_STOCK_CODE = "AUDIT_STOCK";
    public static string AREA_AUDITORIA_FACTURACION_CODE = "AUDIT_FACTURACION";
    public static string AREA_PEDIDOS_CODE = "PEDIDOS";
    public static string AREA_DEPOSITO_CODE = "DEPOSITO";

    /// <summary>
    /// Hands the context, user, company and branch to BLManager; the methods below read Context,
    /// CallerUser, Empresa and Sucursal from there, and a null branch turns off the branch filter
    /// in the inbox queries.
    /// </summary>
    public NotificacionesCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
      : base(context, callerUser, empresa, sucursal)
    {
      
    }

    /// <summary>
    /// Row cap used by GetNotificacionesInboxQuery when the caller gives no count; it is applied
    /// before the application filter, so fewer rows than this can come back.
    /// </summary>
    private const int MAX_NOTIFICATIONS_TO_RETRIVE = 500;

    /// <summary>
    /// Returns the first Area whose Codigo equals the given code and throws
    /// ErrorDeProgramacionException when none exists, so any creator using it fails before it
    /// builds or saves a notification.
    /// </summary>
    private Area GetAreaNotificacion(string areaCode)
    {
      Area eArea = Context.AreaSet.Where(x => x.Codigo == areaCode).FirstOrDefault();
      if (eArea == null)
        throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("No se encontró el área con código " + areaCode);
      return eArea;
    }

    /// <summary>
    /// Filters in memory by the type's destination: SERVER types are always kept, CLIENT types only
    /// when the current application is BackOffice, WIN_CONTROLPRECIOS types only under
    /// WinControlPrecios, and any other destination type is dropped. For example, under
    /// WinControlPrecios a CLIENT-type notification is removed.
    /// </summary>
    public static List<NotificacionSelectionData> FilterNotificationsByApp(List<NotificacionSelectionData> notifications)
    {
      // The application is read once, before the Where runs, so every item is judged against the
      // same value.
      ApplicationID appID = ApplicationHelper.GetCurrentApplication();
      // GetNotificationType is called up to three times per item; the three alternatives are
      // joined by OR, so matching any one of them keeps the item.
      notifications = notifications.Where(n => (TipoNotificacionHelper.GetNotificationType(n.TipoNotificacion) == TipoNotificacionHelper.TipoNotificacionDestinoType.SERVER ||
                       (TipoNotificacionHelper.GetNotificationType(n.TipoNotificacion) == TipoNotificacionHelper.TipoNotificacionDestinoType.CLIENT && appID == ApplicationID.BackOffice) ||
                       (TipoNotificacionHelper.GetNotificationType(n.TipoNotificacion) == TipoNotificacionHelper.TipoNotificacionDestinoType.WIN_CONTROLPRECIOS && appID == ApplicationID.WinControlPrecios)
                     )).ToList();
      return notifications;
    }

    /// <summary>
    /// Shared inbox query: it resolves the date range from the filter type, keeps notifications
    /// visible to the caller, applies the optional closed, new and branch filters, projects each
    /// row with its actions, takes the newest N and then filters by application.
    /// </summary>
    private List<NotificacionSelectionData> GetNotificacionesInboxQuery(NotificationFilterType filterType, DateTime? fechaDesde, DateTime? fechaHasta, bool mostrarCerradas, int? lastNNotificaciones, bool onlyNew)
    {
      // No count means MAX_NOTIFICATIONS_TO_RETRIVE (500); a count that is given is used as is in
      // Take.
      if (!lastNNotificaciones.HasValue)
        lastNNotificaciones = MAX_NOTIFICATIONS_TO_RETRIVE;

      // TODAY uses today for both ends, THIS_WEEK and THIS_MONTH run from the start of the week or
      // month up to today, and ALL clears both ends. PERIOD and any other value keep the dates the
      // caller passed in.
      switch (filterType)
      {
        case NotificationFilterType.TODAY:
          fechaDesde = DateTime.Today;
          fechaHasta = DateTime.Today;
          break;
        case NotificationFilterType.THIS_WEEK:
          fechaDesde = DateTimeUtil.GetStartOfCurrentWeek();
          fechaHasta = DateTime.Today;
          break;
        case NotificationFilterType.THIS_MONTH:
          fechaDesde = DateTimeUtil.GetFirstDayOfCurrentMonth();
          fechaHasta = DateTime.Today;
          break;
        case NotificationFilterType.ALL:
          fechaDesde = null; fechaHasta = null;
          break;
        case NotificationFilterType.PERIOD:
        default:
          break;
      }

      // Both bounds go through DateTimeUtil before the inclusive comparison with
      // FechaNotificacion, so a TODAY filter with both ends set to today has to be widened there
      // to cover the whole day.
      fechaDesde = DateTimeUtil.GetDateFloorOrMinDate(fechaDesde);
      fechaHasta = DateTimeUtil.GetDateCeilingOrMaxDate(fechaHasta);

      // Area IDs of the caller's employee are materialized into a list so that Contains can be
      // translated into the store query.
      List<long> areasUsuario = Context.CallerUser.Empleado.Areas.Select(x => x.IDArea).ToList();
      // A notification is visible when it is assigned to the caller, or when it is unassigned and
      // its area is one of the caller's areas, or when it is unassigned and has no area. Example:
      // unassigned, IDArea 4, caller in areas {2,4} → visible; assigned to another user → hidden,
      // whatever its area.
      var data = Context.VWNotificacionesSet.Where(n =>
           (n.IDUsuarioAsignado != null && n.IDUsuarioAsignado == this.CallerUser.IDUsuario ||
            n.IDUsuarioAsignado == null && n.IDArea != null && areasUsuario.Contains(n.IDArea.Value) ||
            n.IDUsuarioAsignado == null && n.IDArea == null
           ) &&
           n.FechaNotificacion >= fechaDesde &&
           n.FechaNotificacion <= fechaHasta
        );

      // Closed notifications are excluded unless mostrarCerradas is true; every other state
      // passes.
      if (!mostrarCerradas)
        data = data.Where(n => n.tEstado != (int)EstadoNotificacion.CERRADO);

      // With onlyNew set, a notification is kept if it has no actions at all, or if its last
      // modifier (UsrModificacion) is not the caller.
      if (onlyNew)
        data = data.Where(n=>!Context.EmptyNotificacionAccionSet.Any(x=>x.IDNotificacion == n.IDNotificacion) || n.UsrModificacion != CallerUser.ID);

      // With a current branch set, a row stays only if it has no destination branch and is
      // assigned to the caller, or if its destination branch is this branch. An unassigned row
      // with no destination branch is therefore hidden here even when its area matches.
      if (Sucursal != null)
        data = data.Where(n => (n.IDSucursalDestino == null && n.IDUsuarioAsignado != null && n.IDUsuarioAsignado == this.CallerUser.ID) || (n.IDSucursalDestino != null && n.IDSucursalDestino == this.Sucursal.ID));

      // Projects straight from the view; enum fields are cast from their stored ints, and Acciones
      // is a nested query over the action set for the same notification ID.
      var query = data.Select(n => new NotificacionSelectionData()
      {
        TipoNotificacion = (TipoNotificacion)n.tTipoNotificacion,
        ID = n.IDNotificacion,
        Titulo = n.Titulo,
        Mensaje = n.Mensaje,
        EstadoNotificacion = (EstadoNotificacion)n.tEstado,
        Entidad = (EntidadNotificacion)n.tEntidad,
        IDEntidad = n.IDEntidad,
        Empresa = n.Empresa,
        IDSucursalOrigen = n.IDSucursalOrigen,
        SucursalOrigen = n.SucursalOrigenNombre,
        IDSucursalDestino = n.IDSucursalDestino,
        SucursalDestino = n.SucursalDestinoNombre,
        Area = n.Area,
        UsuarioAsignado = n.UsuarioAsignado,
        FechaNotificacion = n.FechaNotificacion,
        FechaLimite = n.FechaLimite,
        Acciones = Context.EmptyNotificacionAccionSet.Where(x => x.IDNotificacion == n.IDNotificacion).Select(ac => new AccionNotificacionSelectionData()
        {
          ID = ac.IDNotificacionAccion,
          TipoAccion = (TipoAccionNotificacion)ac.tTipoAccion,
          Usuario = ac.Usuario.NombreUsuario,
          Comentarios = ac.Comentarios
        })
      });
      // Sorts newest first and takes N before the application filter, so with N = 500 and 30 of
      // those rows of a type the current app may not show, 470 items are returned.
      List<NotificacionSelectionData> list = query.OrderByDescending(n => n.FechaNotificacion).Take(lastNNotificaciones.Value).ToList();
      return FilterNotificationsByApp(list);
    }

    
    /// <summary>
    /// Builds the same selection shape from a loaded Notificacion entity instead of the view; a
    /// null input gives null.
    /// </summary>
    public static NotificacionSelectionData CreateSelectionDataFromNotificacion(Notificacion notificacion)
    {
      // Returning null here lets callers pass a lookup result directly without checking it first.
      if (notificacion == null)
        return null;

      NotificacionSelectionData n = new NotificacionSelectionData();
      n.ID = notificacion.IDNotificacion;
      n.TipoNotificacion = notificacion.TipoNotificacion;
      n.Titulo = notificacion.Titulo;
      n.Mensaje = notificacion.Mensaje;      
      n.EstadoNotificacion = notificacion.EstadoNotificacion;
      n.Entidad = notificacion.Entidad;
      n.IDEntidad = notificacion.IDEntidad;
      // Each display name falls back to null when its navigation property is not loaded or not
      // set, and reading it does not query the database.
      n.Empresa = notificacion.Empresa != null ? notificacion.Empresa.Nombre : null;
      n.IDSucursalOrigen = notificacion.IDSucursalOrigen;
      n.SucursalOrigen = notificacion.SucursalOrigen != null ? notificacion.SucursalOrigen.Nombre : null;
      n.IDSucursalDestino = notificacion.IDSucursalDestino;
      n.SucursalDestino = notificacion.SucursalDestino != null ? notificacion.SucursalDestino.Nombre : null;      
      n.Area = notificacion.Area != null ? notificacion.Area.Nombre : null;
      n.UsuarioAsignado = notificacion.UsuarioAsignado != null ? notificacion.UsuarioAsignado.NombreUsuario : null;
      n.FechaNotificacion = notificacion.FechaNotificacion;
      n.FechaLimite = notificacion.FechaLimite;
      // Acciones is a deferred LINQ Select over the entity's collection, so it runs each time the
      // result is enumerated; an action without a loaded user shows an empty user name.
      n.Acciones = notificacion.Acciones.Select(ac => new AccionNotificacionSelectionData()
      {
        ID = ac.IDNotificacionAccion,
        TipoAccion = ac.TipoAccion,
        Usuario = ac.Usuario != null ? ac.Usuario.NombreUsuario : "",
        Comentarios = ac.Comentarios
      });
      return n;
    }

    /// <summary>
    /// Inbox with explicit filters; it never restricts to new notifications.
    /// </summary>
    public List<NotificacionSelectionData> GetNotificacionesInbox(NotificationFilterType filterType, DateTime? fechaDesde, DateTime? fechaHasta, bool mostrarCerradas, int? lastNNotificaciones = null)
    {
      return GetNotificacionesInboxQuery(filterType, fechaDesde, fechaHasta, mostrarCerradas, lastNNotificaciones, false);
    }

    /// <summary>
    /// The newest lastN open notifications across all dates for the caller, through the same inbox
    /// query.
    /// </summary>
    public List<NotificacionSelectionData> GetLastNNotificaciones(int lastN)
    {
      return GetNotificacionesInboxQuery(NotificationFilterType.ALL, null, null, false, lastN, false);
    }

    /// <summary>
    /// Counts open notifications visible to the caller with the same user, area and branch rules as
    /// the inbox, but with no date range, no row cap and no application filter, so it can be higher
    /// than the number of inbox rows shown.
    /// </summary>
    public int GetNotificacionesInboxCount()
    {
      List<long> areasUsuario = Context.CallerUser.Empleado.Areas.Select(x => x.IDArea).ToList();
      // The visibility rule matches GetNotificacionesInboxQuery, with the closed-state exclusion
      // always on.
      var data = Context.VWNotificacionesSet.Where(n =>
          (n.IDUsuarioAsignado != null && n.IDUsuarioAsignado == this.CallerUser.IDUsuario || 
           n.IDUsuarioAsignado == null && n.IDArea != null && areasUsuario.Contains(n.IDArea.Value) || 
           n.IDUsuarioAsignado == null && n.IDArea == null) && 
           n.tEstado != (int)EstadoNotificacion.CERRADO
        );

      // Same branch restriction as the inbox query: either assigned to the caller with no
      // destination branch, or addressed to the current branch.
      if (this.Sucursal != null)
        data = data.Where(n => (n.IDSucursalDestino == null && n.IDUsuarioAsignado != null && n.IDUsuarioAsignado == CallerUser.ID) || (n.IDSucursalDestino != null && n.IDSucursalDestino == Sucursal.ID));

      // The projection carries only the type; Count runs on the query, so the rows themselves are
      // not loaded.
      int cant = data.Select(n => new NotificacionSelectionData()
      {
        TipoNotificacion = (TipoNotificacion)n.tTipoNotificacion,
      }).Count();

      return cant;
    }

    /// <summary>
    /// Outbox: notifications the caller created, or whose most recent action was made by the
    /// caller, within the resolved date range, newest first and without a row cap.
    /// </summary>
    public List<NotificacionSelectionData> GetNotificacionesOutbox(NotificationFilterType filterType, DateTime? fechaDesde, DateTime? fechaHasta)
    {
      // Same date-range rules as the inbox: fixed ranges for TODAY, THIS_WEEK and THIS_MONTH, no
      // range for ALL, and the caller's dates for PERIOD.
      switch (filterType)
      {
        case NotificationFilterType.TODAY:
          fechaDesde = DateTime.Today;
          fechaHasta = DateTime.Today;
          break;
        case NotificationFilterType.THIS_WEEK:
          fechaDesde = DateTimeUtil.GetStartOfCurrentWeek();
          fechaHasta = DateTime.Today;
          break;
        case NotificationFilterType.THIS_MONTH:
          fechaDesde = DateTimeUtil.GetFirstDayOfCurrentMonth();
          fechaHasta = DateTime.Today;
          break;
        case NotificationFilterType.ALL:
          fechaDesde = null; fechaHasta = null;
          break;
        case NotificationFilterType.PERIOD:
        default:
          break;
      }

      // Bounds are passed through the same DateTimeUtil helpers as in the inbox before the
      // inclusive comparison.
      fechaDesde = DateTimeUtil.GetDateFloorOrMinDate(fechaDesde);
      fechaHasta = DateTimeUtil.GetDateCeilingOrMaxDate(fechaHasta);


      ObjectQuery<VWNotificaciones> data = Context.VWNotificacionesSet;
      // Each view row is paired with its action query so the filter and the projection below can
      // both use the actions without repeating the lookup.
      var data2 = data.Select(n => new { n = n, accs = Context.EmptyNotificacionAccionSet.Where(x => x.IDNotificacion == n.IDNotificacion) });
      // The last action is the one whose FechaCreacion equals the highest FechaCreacion for that
      // notification; when several share that time, FirstOrDefault picks one of them. The Any()
      // check keeps notifications without actions from matching through this branch, so they
      // appear only when the caller created them.
      var data3 = data2.Where(x => x.n.FechaNotificacion >= fechaDesde && x.n.FechaNotificacion <= fechaHasta &&
                                   (x.n.UsrCreacion == CallerUser.ID || x.accs.Any() && 
                                    x.accs.Where(acc => acc.FechaCreacion == x.accs.Max(a => a.FechaCreacion)).FirstOrDefault().IDUsuario == CallerUser.ID
                                   )
                             ).OrderByDescending(x => x.n.FechaNotificacion);
      // Same field mapping as the inbox, taken from the paired view row and its actions.
      var data4 = data3.Select(x => new NotificacionSelectionData()
      {
        TipoNotificacion = (TipoNotificacion)x.n.tTipoNotificacion,
        ID = x.n.IDNotificacion,
        Titulo = x.n.Titulo,
        Mensaje = x.n.Mensaje,
        
        EstadoNotificacion = (EstadoNotificacion)x.n.tEstado,
        Entidad = (EntidadNotificacion)x.n.tEntidad,
        IDEntidad = x.n.IDEntidad,
        Empresa = x.n.Empresa,
        IDSucursalOrigen = x.n.IDSucursalOrigen,
        SucursalOrigen = x.n.SucursalOrigenNombre,
        IDSucursalDestino = x.n.IDSucursalDestino,
        SucursalDestino = x.n.SucursalDestinoNombre,
        Area = x.n.Area,
        UsuarioAsignado = x.n.UsuarioAsignado,
        FechaNotificacion = x.n.FechaNotificacion,
        FechaLimite = x.n.FechaLimite,
        Acciones = x.accs.Select(ac => new AccionNotificacionSelectionData()
        {
          ID = ac.IDNotificacionAccion,
          TipoAccion = (TipoAccionNotificacion)ac.tTipoAccion,
          Usuario = ac.Usuario.NombreUsuario,
          Comentarios = ac.Comentarios
        })
      });
      // All matching rows are loaded, then filtered by application in memory.
      List<NotificacionSelectionData> list = data4.ToList();
      return FilterNotificationsByApp(list);
    }

    /// <summary>
    /// Finds every notification of one type tied to a given entity kind and entity ID, with no
    /// user, area, branch, date or state filter; only the application filter applies.
    /// </summary>
    public List<NotificacionSelectionData> FindNotificaciones(TipoNotificacion tipoNotificacion, EntidadNotificacion entidadNotificacion, long idEntidad)
    {
      int tipoNotN = (int)tipoNotificacion;
      int entidadNotN = (int)entidadNotificacion;

      // Enum arguments are turned into ints beforehand because the view stores type and entity as
      // integers and the comparison has to be translated into the store query.
      var data = Context.VWNotificacionesSet.Where(n => n.tTipoNotificacion == tipoNotN && n.tEntidad == entidadNotN && n.IDEntidad == idEntidad);

      var query = data.Select(n => new NotificacionSelectionData()
      {
        TipoNotificacion = (TipoNotificacion)n.tTipoNotificacion,
        ID = n.IDNotificacion,
        Titulo = n.Titulo,
        Mensaje = n.Mensaje,
        EstadoNotificacion = (EstadoNotificacion)n.tEstado,
        Entidad = (EntidadNotificacion)n.tEntidad,
        IDEntidad = n.IDEntidad,
        Empresa = n.Empresa,
        IDSucursalOrigen = n.IDSucursalOrigen,
        SucursalOrigen = n.SucursalOrigenNombre,
        IDSucursalDestino = n.IDSucursalDestino,
        SucursalDestino = n.SucursalDestinoNombre,
        Area = n.Area,
        UsuarioAsignado = n.UsuarioAsignado,
        FechaNotificacion = n.FechaNotificacion,
        FechaLimite = n.FechaLimite,
        Acciones = Context.EmptyNotificacionAccionSet.Where(x => x.IDNotificacion == n.IDNotificacion).Select(ac => new AccionNotificacionSelectionData()
        {
          ID = ac.IDNotificacionAccion,
          TipoAccion = (TipoAccionNotificacion)ac.tTipoAccion,
          Usuario = ac.Usuario.NombreUsuario,
          Comentarios = ac.Comentarios
        })
      });
      List<NotificacionSelectionData> list = query.ToList();
      return FilterNotificationsByApp(list);     
    }

    /// <summary>
    /// Guarda un entdidad notificacion
    /// </summary>
    /// <param name="e"></param>
    public void SaveNotificacion(Notificacion e)
    {
      // Only new entities get defaults; existing ones are applied unchanged.
      if (e.IsNewEntity())
      {
        // The manager's company fills in the company only when the entity has neither a company ID
        // nor a company reference, so an explicit company always wins.
        if(e.IDEmpresa == 0L && e.Empresa == null && this.Empresa != null)
          e.IDEmpresa = Empresa.ID;
        // For a new entity any FechaNotificacion set by the caller is replaced with the current
        // time.
        e.FechaNotificacion = DateTime.Now;
      }
      // ApplyChanges registers the entity's tracked changes with the context; SaveChanges is not
      // called here, so the row is written when the caller saves the context.
      Context.ApplyChanges(e);
    }

    /// <summary>
    /// Crea un notificacion del tipo Mensaje  
    /// </summary>
    /// <param name="tipoDestinatario"></param>
    /// <param name="titulo"></param>
    /// <param name="mensaje"></param>
    /// <param name="idSucursalOrigen"></param>
    /// <param name="idSucursalDestino"></param>
    /// <param name="idUsuarioAsignado"></param>
    /// <param name="idArea"></param>
    /// <param name="fechaLimite"></param>
    public void CreateNotifiacionMensaje(TipoDestinatarioMensaje tipoDestinatario, string titulo, string mensaje, long idEmpresa, long idSucursalOrigen, long? idSucursalDestino, long? idUsuarioAsignado, long? idArea, DateTime? fechaLimite)
    {
      // Creates one MENSAJE_USUARIO notification per recipient from the same title, message,
      // company, origin and due date; the recipient type decides which required argument is
      // checked and how many rows are created. A value not handled below creates nothing.
      switch (tipoDestinatario)
      {
        case TipoDestinatarioMensaje.USUARIO:

          // A user message needs a user ID; the notification is assigned to that user with no area
          // or destination branch.
          if (idUsuarioAsignado == null)
            throw new BusinessException(Messages.Notificacion_EmptyUsuario, ExceptionType.COMMUNICATION);

          Notificacion eMensaje1 = new Notificacion()
          {
            TipoNotificacion = TipoNotificacion.MENSAJE_USUARIO,
            Entidad = EntidadNotificacion.NINGUNA,
            IDUsuarioAsignado = idUsuarioAsignado,
            IDSucursalOrigen = idSucursalOrigen,
            IDSucursalDestino = null,
            IDArea = null,
            IDEmpresa = idEmpresa,
            FechaLimite = fechaLimite,
            FechaNotificacion = DateTime.Now,
            Mensaje = mensaje,
            Titulo = titulo
          };
          // Each save goes through a new manager on the same Context, so every notification
          // created by this call lands in the same pending set of changes.
          new NotificacionesCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).SaveNotificacion(eMensaje1);

          break;
        case TipoDestinatarioMensaje.AREA_SUCURSAL:
          {
            // An area message needs an area; the destination branch may be left out.
            if (idArea == null)
              throw new BusinessException(Messages.Notificacion_EmptyAreaSucursal, ExceptionType.COMMUNICATION);

            List<long> idsSucursales = new List<long>();
            // Without a destination branch the message goes to every branch of the company: for a
            // company with three branches, three notifications with the same IDArea are created,
            // one per branch.
            if (idSucursalDestino == null)
              idsSucursales.AddRange(Context.SucursalSet.Where(x => x.IDEmpresa == idEmpresa).Select(x => x.IDSucursal).ToList());
            else
              idsSucursales.Add(idSucursalDestino.Value);

            // Each notification carries both the area and one branch, so it is visible only to
            // users of that area working in that branch.
            foreach (long idSuc in idsSucursales)
            {
              Notificacion eMensajeAreaSU = new Notificacion()
              {
                TipoNotificacion = TipoNotificacion.MENSAJE_USUARIO,
                Entidad = EntidadNotificacion.NINGUNA,
                IDUsuarioAsignado = null,
                IDSucursalOrigen = idSucursalOrigen,
                IDSucursalDestino = idSuc,
                IDArea = idArea,
                IDEmpresa = idEmpresa,
                FechaLimite = fechaLimite,
                FechaNotificacion = DateTime.Now,
                Mensaje = mensaje,
                Titulo = titulo
              };
              new NotificacionesCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).SaveNotificacion(eMensajeAreaSU);
            }
          }
          break;
        case TipoDestinatarioMensaje.SUCURSAL:
          {
            // A branch message needs a destination branch and has no area and no user, so any user
            // of that branch sees it.
            if (idSucursalDestino == null)
              throw new BusinessException(Messages.Notificacion_EmptySucursal, ExceptionType.COMMUNICATION);

            Notificacion eMensajeSucursal = new Notificacion()
            {
              TipoNotificacion = TipoNotificacion.MENSAJE_USUARIO,
              Entidad = EntidadNotificacion.NINGUNA,
              IDUsuarioAsignado = null,
              IDSucursalOrigen = idSucursalOrigen,
              IDSucursalDestino = idSucursalDestino,
              IDArea = null,
              IDEmpresa = idEmpresa,
              FechaLimite = fechaLimite,
              FechaNotificacion = DateTime.Now,
              Mensaje = mensaje,
              Titulo = titulo
            };
            new NotificacionesCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).SaveNotificacion(eMensajeSucursal);

          }
          break;
        case TipoDestinatarioMensaje.TODAS_SUCURSALES:
          {
            // One notification per branch of the given company; a company without branches gets
            // none.
            foreach (long idSuc in Context.SucursalSet.Where(x => x.IDEmpresa == idEmpresa).Select(x => x.IDSucursal).ToList())
            {

              Notificacion eMensaje = new Notificacion()
              {
                TipoNotificacion = TipoNotificacion.MENSAJE_USUARIO,
                Entidad = EntidadNotificacion.NINGUNA,
                IDUsuarioAsignado = null,
                IDSucursalOrigen = idSucursalOrigen,
                IDSucursalDestino = idSuc,
                IDArea = null,
                IDEmpresa = idEmpresa,
                FechaLimite = fechaLimite,
                FechaNotificacion = DateTime.Now,
                Mensaje = mensaje,
                Titulo = titulo
              };
              new NotificacionesCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).SaveNotificacion(eMensaje);
            }
          }
          break;
      }
    }

    /// <summary>
    /// Cierra una notificacion
    /// </summary>
    /// <param name="idNotificacion"></param>
    /// <param name="comentarios"></param>
    /// <returns></returns>
    public Notificacion CerrarNotificacion(long idNotificacion, string comentarios = null)
    {
      // IDs of zero or less are rejected; Single then throws if no notification has the ID.
      if (!(idNotificacion > 0))
        throw new ArgumentNullException("idNotificacion");

      // The notification is loaded with its actions and their users so that adding the new action
      // and formatting the comment use loaded data.
      Notificacion e = Context.EmptyNotificacionSet.Include(x => x.Acciones[0].Usuario).Where(x => x.IDNotificacion == idNotificacion).Single();
      // Tracking starts before the state change so the change is recorded and applied as a
      // modification.
      e.StartTracking();
      e.EstadoNotificacion = EstadoNotificacion.CERRADO;

      //Crear accion
      Usuario usuario = Context.EmptyUsuarioSet.Where(x => x.IDUsuario == this.CallerUser.ID).Single();
      // The action records the calling user, with the loaded Usuario entity attached, as the one
      // who closed the notification.
      NotificacionAccion acc = new NotificacionAccion()
      {
        IDUsuario = this.CallerUser.ID,        
        Usuario = usuario,
        TipoAccion = TipoAccionNotificacion.CERRAR
      };
      // The template is formatted with the notification itself; optional caller comments are
      // appended on a new line.
      acc.Comentarios = string.Format(Messages.Notificacion_Cerrado, e);
      if(!string.IsNullOrEmpty(comentarios))
        acc.Comentarios += Environment.NewLine + comentarios;
      e.Acciones.Add(acc);
      // The action is applied first, then the modified notification through SaveNotificacion,
      // which for an existing entity only calls ApplyChanges.
      Context.ApplyChanges(acc);

      SaveNotificacion(e);
      return e;
    }

    /// <summary>
    /// Reapre una notificacion
    /// </summary>
    /// <param name="idNotificacion"></param>
    /// <param name="comentarios"></param>
    /// <returns></returns>
    public Notificacion ReabrirNotificacion(long idNotificacion, string comentarios)
    {
      if (!(idNotificacion > 0))
        throw new ArgumentNullException("idNotificacion");

      // Loads the notification and its actions as in CerrarNotificacion; a missing ID throws from
      // Single.
      Notificacion e = Context.EmptyNotificacionSet.Include(x => x.Acciones[0].Usuario).Where(x => x.IDNotificacion == idNotificacion).Single();
      e.StartTracking();
      // Sets the state to REABIERTO regardless of the current state; the reopen action below
      // records who did it.
      e.EstadoNotificacion = EstadoNotificacion.REABIERTO;

      //Crear accion
      Usuario usuario = Context.EmptyUsuarioSet.Where(x => x.IDUsuario == this.CallerUser.ID).Single();
      NotificacionAccion acc = new NotificacionAccion()
      {
        IDUsuario = this.CallerUser.ID,
        Usuario = usuario,
        TipoAccion = TipoAccionNotificacion.REABRIR
      };
      // The reopen comment comes from the template formatted with the notification, plus any
      // non-empty caller text on its own line.
      acc.Comentarios = string.Format(Messages.Notificacion_Reapertura, e);      
      if (!string.IsNullOrEmpty(comentarios))
        acc.Comentarios += Environment.NewLine + comentarios;
      e.Acciones.Add(acc);

      // Same order as in closing: apply the new action, then the tracked notification.
      Context.ApplyChanges(acc);
      SaveNotificacion(e);
      return e;
    }

    /// <summary>
    /// Cambia el usuario asignado a una notificacion
    /// </summary>
    /// <param name="idNotification"></param>
    /// <param name="idUsuario"></param>
    /// <param name="comentarios"></param>
    /// <returns></returns>
    public Notificacion NotificationUsuarioAsignadoChanged(long idNotification, long? idUsuario, string comentarios)
    {
      // Reassigns or unassigns a notification and records the change as an action by the caller.
      if (!(idNotification > 0))
        throw new ArgumentNullException("idNotification");      

      Notificacion e = Context.EmptyNotificacionSet.Include(x => x.Acciones[0].Usuario).Where(x => x.IDNotificacion == idNotification).Single();
      e.StartTracking();

      //Crear accion
      Usuario usuario = Context.EmptyUsuarioSet.Where(x => x.IDUsuario == this.CallerUser.ID).Single();
      NotificacionAccion acc = new NotificacionAccion()
      {
        IDUsuario = this.CallerUser.ID,
        Usuario = usuario
      };

      // A null user ID clears the assignment; the action type and comment below follow from
      // whether a value was given.
      e.IDUsuarioAsignado = idUsuario;

      //Crear accion
      if (idUsuario.HasValue)
      {
        // For an assignment the new user's name is read for the comment; First throws if that user
        // ID does not exist.
        acc.TipoAccion = TipoAccionNotificacion.ASIGNAR_USUARIO;
        string of = Context.EmptyUsuarioSet.Where(x => x.IDUsuario == idUsuario).Select(x=>x.NombreUsuario).First();
        acc.Comentarios = string.Format(Messages.Notificacion_UsuarioAsignado, e, of);
      }
      else
      {
        // Unassigning uses its own action type and template, with only the notification as
        // argument.
        acc.TipoAccion = TipoAccionNotificacion.DESASIGNAR_USUARIO;
        acc.Comentarios = string.Format(Messages.Notificacion_UsuarioDesasignado, e);
      }
      // Caller comments are appended after the generated text, separated by a newline.
      if (!string.IsNullOrEmpty(comentarios))
        acc.Comentarios += Environment.NewLine + comentarios;

      e.Acciones.Add(acc);

      // The action and then the notification are applied to the context; nothing is saved here.
      Context.ApplyChanges(acc);

      SaveNotificacion(e);
      return e;
    }

    /// <summary>
    /// Marca la notificación X como tomada por el usuario logeado
    /// Si la notificacion no está asignada al usuario, asigna el usuario automáticamente
    /// </summary>
    /// <param name="idNotificacion"></param>
    public void TomarNotificacion(long idNotificacion)
    {
      if (!(idNotificacion > 0))
        throw new ArgumentNullException("idNotificacion");

      // Loads the notification with its actions; an unknown ID throws from Single.
      Notificacion e = Context.EmptyNotificacionSet.Include(x => x.Acciones[0].Usuario).Where(x => x.IDNotificacion == idNotificacion).Single();
      e.StartTracking();

      // If the notification is already assigned to an equal user nothing changes and no action is
      // added; otherwise the caller takes it, even if it was assigned to someone else.
      if (e.UsuarioAsignado == null || !e.UsuarioAsignado.Equals(CallerUser))
      {
        //Asigna el usuario a la notificacion como efecto colateral
        e.IDUsuarioAsignado = CallerUser.ID;

        // The caller's Usuario is loaded so the new action carries a full user reference.
        Usuario usuario = Context.EmptyUsuarioSet.Where(x => x.IDUsuario == this.CallerUser.ID).Single();
        NotificacionAccion acc = new NotificacionAccion()
        {
          IDUsuario = this.CallerUser.ID,
          Usuario = usuario,
          TipoAccion = TipoAccionNotificacion.ASIGNAR_USUARIO,
          Comentarios = string.Format(Messages.Notificacion_UsuarioAsignado, e, CallerUser.NombreUsuario),
        };
        
        // The assignment action is added and applied, and then the notification is applied, only
        // on this branch.
        e.Acciones.Add(acc);
        Context.ApplyChanges(acc);

        //Guarda la notificacion
        SaveNotificacion(e);
      }
    }

    /// <summary>
    /// Crea una notificación de diferencia en arqueo de caja (apertura o cierre).
    /// Si no tiene diferencia no crea la notificación
    /// </summary>
    /// <param name="arqueo"></param>
    public Notificacion CreateNotificacionAperturaCierreCajaConDiferencias(ArqueoCaja arqueo)
    {
      // Only opening and closing counts can create a notification; any other count type returns
      // null.
      if (arqueo.TipoArqueo == TipoArqueo.APERTURA || arqueo.TipoArqueo == TipoArqueo.CIERRE)
      {
        // A zero difference never notifies, whatever the configured threshold.
        if (arqueo.MontoDiferencia != 0)
        {
          // Defaults to notifying; the branch parameter can only raise the bar.
          bool notificar = true;
          // Reads the branch's tolerance parameter for the current Sucursal.
          ParametroInst par = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetValorParametro(Sucursal, ParametrosCodes.DIF_MAX_ARQUEO_INGNORA_NOTIFICACION, true);
          // Notifies only when the absolute difference is above the parameter. Example: parameter
          // 10, difference -12.5 → 12.5 > 10, notify; difference 8 → no notification and null is
          // returned.
          if (par != null) notificar = Math.Abs(arqueo.MontoDiferencia) > par.GetInt();
          if (!notificar) return null;


          // Looks up the till, the responsible user's full name and the company's currency symbol;
          // each First throws if its row is missing.
          Caja eCaja = Context.CajaSet.Where(x => x.IDCaja == arqueo.IDCaja).First();
          string usrArqueo = Context.UsuarioSet.Where(x => x.IDUsuario == arqueo.IDUsuarioResponsable).Select(x => x.Empleado.Nombre + " " + x.Empleado.Apellido).First();
          // The currency symbol is taken from the company that owns the till's branch, not from
          // the manager's company.
          string moneda = Context.EmpresaSet.Where(x => x.IDEmpresa == eCaja.Sucursal.IDEmpresa).Select(x=>x.Moneda.Simbolo).First();
          // The notification goes to the audit-cash area in the till's own branch, due seven days
          // after the count date, with the difference formatted to two decimals.
          Notificacion eNotif = new Notificacion()
          {
            IDEmpresa = eCaja.Sucursal.IDEmpresa,
            Entidad = EntidadNotificacion.ARQUEOCAJA,
            IDEntidad = arqueo.IDArqueoCaja,
            EstadoNotificacion = EstadoNotificacion.ABIERTO,
            FechaLimite = arqueo.Fecha.AddDays(7),
            FechaNotificacion = DateTime.Now,
            IDSucursalDestino = eCaja.IDSucursal,
            IDSucursalOrigen = eCaja.IDSucursal,
            TipoNotificacion = TipoNotificacion.AUDIT_APERTURA_CIERRE_CAJA_CON_DIFS,
            Titulo = StringUtils.FormatString(Messages.Notificaciones_AperturaCierreCajaConDiferencias_Titulo, eCaja.NombreCaja),
            Mensaje = StringUtils.FormatString(Messages.Notificaciones_AperturaCierreCajaConDiferencias_Mensaje, moneda, StringUtils.FormatString("{0:0,0.00}",arqueo.MontoDiferencia), usrArqueo),
            IDArea = GetAreaNotificacion(AREA_AUDITORIA_CAJA_CODE).ID
          };
          // Applied to the context and returned so the caller can link or show it.
          SaveNotificacion(eNotif);
          return eNotif;
        }
      }

      // Reached for other count types and for zero differences.
      return null;
    }

    public void CerrarNotificacionAperturaCierreCajaconDiferencias(ArqueoCaja arqueo, string comentarios)
    {
      if (arqueo.TipoArqueo == TipoArqueo.APERTURA || arqueo.TipoArqueo == TipoArqueo.CIERRE)
      {
        // Finds the first cash-difference notification whose IDEntidad is this count's ID; the
        // entity kind is not compared.
        long? idNotif = Context.EmptyNotificacionSet.Where(x => x.IDEntidad == arqueo.ID && (TipoNotificacion)x.tTipoNotificacion == TipoNotificacion.AUDIT_APERTURA_CIERRE_CAJA_CON_DIFS).Select(x=>x.IDNotificacion).FirstOrDefault();
        // A null or zero ID means no notification was found and nothing is closed.
        if(idNotif != null && idNotif != 0)
          CerrarNotificacion(idNotif.Value, comentarios);
      }
    }

    /// <summary>
    /// Crea una notificación de remito recibido con diferencias en las cantidades
    /// </summary>
    /// <param name="remito"></param>
    public void CreateNotificacionRemitoRecepcionadoConDiferencias(Entities.Remito remito)
    {
      // Origin depot with its branch and the lines are loaded if missing, because both
      // notifications read the company, the branch and the line quantities.
      remito.LoadPropertiesIfNull(Context, x => x.DepositoOrigen.Sucursal);
      remito.LoadPropertiesIfNull(Context, x => x.Lineas);
      
      //Creo una notificación a Auditoría de Stock (origen)
      Notificacion eNotif1 = new Notificacion()
      {
        IDEmpresa = remito.DepositoOrigen.Sucursal.IDEmpresa,
        Entidad = EntidadNotificacion.REMITO,
        IDEntidad = remito.ID,
        EstadoNotificacion = EstadoNotificacion.ABIERTO,
        FechaLimite = DateTime.Now.AddDays(7),
        FechaNotificacion = DateTime.Now,
        SucursalDestino = null,
        IDSucursalOrigen = remito.DepositoDestino.IDSucursal,
        TipoNotificacion = TipoNotificacion.REMITO_DIFERENCIAS_REQ_RESOLVER,
        Titulo = string.Format(Messages.Notificaciones_RemitoRecepcionado_ConDifs_Resolver_Titulo, remito.SerieYNroInterno),
        Mensaje = string.Format(Messages.Notificaciones_RemitoRecepcionado_ConDifs_Mensaje,
                                remito.Lineas.Sum(x => x.CantidadEnviada), remito.Lineas.Sum(x => x.CantidadRecibida),
                                (remito.FechaRecibido.HasValue ? remito.FechaRecibido.Value.ToShortDateString() : "")
                               ),
        Area = GetAreaNotificacion(AREA_AUDITORIA_STOCK_CODE)
      };
      // First notification goes to the stock-audit area with no destination branch; its message
      // reports the total sent against the total received and the reception date, or empty text
      // when there is none.
      SaveNotificacion(eNotif1);

      //Creo una notificación a Pedidos de Mercaderia (destino)
      Notificacion eNotif2 = new Notificacion()
      {
        IDEmpresa = remito.DepositoOrigen.Sucursal.IDEmpresa,
        Entidad = EntidadNotificacion.REMITO,
        IDEntidad = remito.ID,
        EstadoNotificacion = EstadoNotificacion.ABIERTO,
        FechaLimite = DateTime.Now.AddDays(7),
        FechaNotificacion = DateTime.Now,
        IDSucursalDestino = remito.IDSucursal,
        IDSucursalOrigen = remito.DepositoDestino.IDSucursal,
        TipoNotificacion = TipoNotificacion.REMITO_DIFERENCIAS_INFO,
        Titulo = string.Format(Messages.Notificaciones_RemitoRecepcionado_ConDifs_Info_Titulo, remito.SerieYNroInterno),
        Mensaje = string.Format(Messages.Notificaciones_RemitoRecepcionado_ConDifs_Mensaje,
                                remito.Lineas.Sum(x => x.CantidadEnviada), remito.Lineas.Sum(x => x.CantidadRecibida),
                                (remito.FechaRecibido.HasValue ? remito.FechaRecibido.Value.ToShortDateString() : "")
                               ),
        Area = GetAreaNotificacion(AREA_PEDIDOS_CODE)
      };
      // Second notification is informational, addressed to the note's branch and the orders area,
      // with the same quantity message.
      SaveNotificacion(eNotif2);
    }

    /// <summary>
    /// Crea la notificacion cuando se confirma un remito
    /// </summary>
    /// <param name="remito"></param>
    public void CreateNotificacionRemitoConfirmado(Remito remito)
    {
      //Si el remito es nuevo lo guardo
      if (remito.IsNewEntity())
      {
        // A new note must be saved first because IDEntidad below needs its ID, and that save is
        // only allowed inside a transaction the caller opened.
        if (!Context.IsTransactionStarted())
          throw new ErrorDeProgramacionException("Se debió iniciar una transacción antes de llamar a CreateNotificacionRemitoConfirmado con un Remito nuevo");

        // Saves every pending change on the context, not only the note.
        Context.SaveChanges();
      }

      //Depósito Destino
      if (remito.DepositoDestino != null)
      {
        //Recepciona el Depósito Destino
        remito.DepositoDestino.LoadPropertiesIfNull(Context, x => x.Sucursal);
        //Notifico al Destino
        if(!remito.IsNewEntity()) remito.LoadPropertiesIfNull(Context, x => x.Lineas);
        // Notifies the destination depot's branch in the orders area; the message gives the line
        // count, the total to send and the estimated arrival date, or empty text when there is
        // none. Lines are loaded only for saved notes, since a new note already has its lines in
        // memory.
        Notificacion eNotifDeposito = new Notificacion()
        {
          IDEmpresa = remito.DepositoDestino.Sucursal.IDEmpresa,
          Entidad = EntidadNotificacion.REMITO,
          IDEntidad = remito.ID,
          EstadoNotificacion = EstadoNotificacion.ABIERTO,
          FechaLimite = null,
          FechaNotificacion = DateTime.Now,
          IDSucursalDestino = remito.DepositoDestino.IDSucursal,
          IDSucursalOrigen = remito.DepositoOrigen.IDSucursal,
          TipoNotificacion = TipoNotificacion.MENSAJE_USUARIO,
          Titulo = string.Format(Messages.Notificaciones_RemitoConfirmado_Destino_Titulo, remito.SerieYNroInterno),
          Mensaje = string.Format(Messages.Notificaciones_RemitoConfirmado_Destino_Mensaje, remito.Lineas.Count, remito.Lineas.Sum(x => x.CantidadEnviar), remito.FechaEstimadaArribo == null ? "" : remito.FechaEstimadaArribo.Value.ToShortDateString()),
          Area = GetAreaNotificacion(AREA_PEDIDOS_CODE)
        };
        // When the note comes from an order, the order's display name and number are added to the
        // title.
        if (remito.Pedido != null)
        {
          eNotifDeposito.Titulo += " " + ResourceHelper.GetEntytyDisplayName(remito.Pedido) + " " + remito.Pedido.SerieYNroInterno;
        }
        SaveNotificacion(eNotifDeposito);
      }

      // Builds a subject and a body from the same templates when the note has a notification mail
      // address.
      if (!string.IsNullOrEmpty(remito.MailNotificaciones))
      {

        string sbj = string.Format(Messages.Notificaciones_RemitoConfirmado_Destino_Titulo, remito.SerieYNroInterno);
        StringBuilder bodyMail = new StringBuilder("El Remito " + remito.SerieYNroInterno + " a sido Confirmado");
        bodyMail.AppendLine(string.Format(Messages.Notificaciones_RemitoConfirmado_Destino_Mensaje, remito.Lineas.Count, remito.Lineas.Sum(x => x.CantidadEnviar), remito.FechaEstimadaArribo == null ? "" : remito.FechaEstimadaArribo.Value.ToShortDateString()));
      }

      //Depósito Origen
      //Notifica al Depósito Origen para que envíe los remitos que faltan
      remito.DepositoOrigen.LoadPropertiesIfNull(Context, x => x.Sucursal);
      // Asks the origin depot to ship: the due date is FechaEnviar, or FechaEstimadaArribo when
      // FechaEnviar is null, and the origin branch is both sender and recipient.
      Notificacion eNotifDepOrigen = new Notificacion()
      {
        Empresa = remito.DepositoOrigen.Sucursal.Empresa,
        Entidad = EntidadNotificacion.REMITO,
        IDEntidad = remito.ID,
        EstadoNotificacion = EstadoNotificacion.ABIERTO,
        FechaLimite = (remito.FechaEnviar == null ? remito.FechaEstimadaArribo : remito.FechaEnviar),
         FechaNotificacion = DateTime.Now,
        SucursalDestino = remito.DepositoOrigen.Sucursal,
        SucursalOrigen = remito.DepositoOrigen.Sucursal,
        TipoNotificacion = TipoNotificacion.REMITO_ENVIAR_ORIGEN,
        Titulo = string.Format(Messages.Notificaciones_Entregar_Remito_Titulo, remito.SerieYNroInterno),
        Mensaje = string.Format(Messages.Notificaciones_Entregar_Remito_Mensaje, remito.Lineas.Count, remito.Lineas.Sum(x => x.CantidadEnviar), remito.FechaEnviar == null ? "" : remito.FechaEnviar.Value.ToShortDateString()),
        Area = GetAreaNotificacion(AREA_DEPOSITO_CODE)
      };
      SaveNotificacion(eNotifDepOrigen);
    }

    public void CreateNotificacionEnviarRemito(long idDocumento)
    {
      if (idDocumento == 0)
        throw new ErrorDeProgramacionException("CreateNotificacionEnviarRemito con idDocumento=0");

      // Loads the note with its destination depot, origin depot and branch, and lines in one
      // query; Single throws when no document has the ID or when the document is not a Remito.
      Remito remito = Context.CreateObjectSet<Documento>().OfType<Remito>()
                                          .Include(x => x.DepositoDestino)
                                          .Include(x => x.DepositoOrigen.Sucursal)
                                          .Include(x => x.Lineas)
                                          .Where(x => x.IDDocumento == idDocumento).Single();
      if(remito == null)      
        throw new EntityNotFoundException(typeof(Remito), idDocumento);
      
      
      //Notifica al Depósito Origen para que envíe los remitos que faltan
      Notificacion eNotifDestino = new Notificacion()
      {
        IDEmpresa = remito.DepositoOrigen.Sucursal.IDEmpresa,
        Entidad = EntidadNotificacion.REMITO,
        IDEntidad = remito.ID,
        EstadoNotificacion = EstadoNotificacion.ABIERTO,
        FechaLimite = (remito.FechaEnviar == null ? remito.FechaEstimadaArribo : remito.FechaEnviar),
        FechaNotificacion = DateTime.Now,
        IDSucursalDestino = remito.DepositoOrigen.IDSucursal,
        IDSucursalOrigen = remito.DepositoOrigen.IDSucursal,
        TipoNotificacion = TipoNotificacion.ENVIAR_REMITO,
        Titulo = string.Format(Messages.Notificaciones_EnviarRemito_Titulo, remito.SerieYNroInterno),
        Mensaje = string.Format(Messages.Notificaciones_EnviarRemito_Mensaje, remito.Lineas.Sum(x => x.CantidadEnviada), remito.FechaEnviar == null ? "" : remito.FechaEnviar.Value.ToShortDateString()),
        Area = GetAreaNotificacion(AREA_DEPOSITO_CODE)
      };
      // Notifies the origin depot's branch in the depot area to send the goods, with the total
      // sent and the send date in the message.
      SaveNotificacion(eNotifDestino);
    }

    public void CreateNotificacionRemitoEnviado(long idDocumento)
    {
      if (idDocumento == 0)
        throw new ErrorDeProgramacionException("CreateNotificacionEnviarRemito con idDocumento=0");

      // Loads the note with the origin depot, the destination depot's branch and the lines; Single
      // throws if the ID does not match.
      Remito remito = Context.EmptyRemitoSet.Include(x => x.DepositoOrigen)
                                        .Include(x => x.DepositoDestino.Sucursal)
                                        .Include(x => x.Lineas)
                                        .Where(x => x.IDDocumento == idDocumento).Single();
      if(remito == null)      
        throw new EntityNotFoundException(typeof(Remito), idDocumento);
      
      
      // Notes without a destination depot skip the receive notification and go straight to the
      // mail step.
      if (remito.DepositoDestino != null)
      {
        // Asks the destination branch to receive the goods; the message counts only lines with a
        // non-zero sent quantity. Example: 5 lines, 2 of them at 0 sent → 3.
        Notificacion eNotifDestino = new Notificacion()
        {
          IDEmpresa = remito.DepositoDestino.Sucursal.IDEmpresa,
          Entidad = EntidadNotificacion.REMITO,
          IDEntidad = remito.ID,
          EstadoNotificacion = EstadoNotificacion.ABIERTO,
          FechaLimite = remito.FechaEnviar,
          FechaNotificacion = DateTime.Now,
          IDSucursalDestino = remito.DepositoDestino.IDSucursal,
          IDSucursalOrigen = remito.DepositoOrigen.IDSucursal,
          TipoNotificacion = TipoNotificacion.REMITO_RECEPCIONAR_DESTINO,
          Titulo = string.Format(Messages.Notificaciones_RemitoRecepcionar_Titulo, remito.SerieYNroInterno),
          Mensaje = string.Format(Messages.Notificaciones_RemitoRecepcionar_Mensaje, remito.Lineas.Where(x => x.CantidadEnviada != 0).ToList().Count, remito.Lineas.Sum(x => x.CantidadEnviada), remito.FechaEnviar == null ? "" : remito.FechaEnviar.Value.ToShortDateString()),
          Area = GetAreaNotificacion(AREA_PEDIDOS_CODE)
        };
        SaveNotificacion(eNotifDestino);
      }

      // When the note has a mail address, a mail is sent as well; this body counts all lines, not
      // only the ones with quantity.
      if (!string.IsNullOrEmpty(remito.MailNotificaciones))
      {
        string sbj = string.Format(Messages.Notificaciones_RemitoRecepcionar_Titulo, remito.SerieYNroInterno);
        string body = string.Format(Messages.Notificaciones_RemitoRecepcionar_Mensaje, remito.Lineas.Count, remito.Lineas.Sum(x => x.CantidadEnviada), remito.FechaEnviar == null ? "" : remito.FechaEnviar.Value.ToShortDateString());

        // Any exception while configuring or sending the mail is caught and ignored, so a mail
        // failure never stops the method or undoes the notification already applied.
        try
        {
            var config = MailConfig.CreateMileLioNotificationsConfig();
            // Sender display name: the company name, else the branch's text, else an empty string.
            config.FromDisplayName = remito.Empresa == null ? remito.Sucursal?.ToString() ?? "" : remito.Empresa.Nombre;
            MailUtils.SendMail(config, remito.MailNotificaciones, sbj, body, true);            
        }
        catch
        {
        }
      }

    }

    
    
    /// <summary>
    /// Crea una notificación al confirmar un Pedido de Mercadería
    /// </summary>
    /// <param name="pedido"></param>
    public void CreateNotificacionPedidoConfirmado(Pedido pedido)
    {
      // The order must already be saved, because its totals are read back from the database.
      if (pedido.IsNewEntity())
        throw new ErrorDeProgramacionException("El pedido debe estar guardado antes de llamar a CreateNotificacionPedidoConfirmado()");

      // Line count and total ordered quantity are computed in the database from the stored SKUs;
      // First throws if the order row is missing.
      var res = Context.EmptyPedidoSet.Where(x => x.IDDocumento == pedido.ID).Select(x => new { Count = x.SKUs.Count, SumCanPedida = x.SKUs.Sum(y => y.CantidadPedida) }).First();

      // The origin branch is loaded because its company ID becomes the notification's company.
      pedido.LoadPropertiesIfNull(Context, x => x.SucursalOrigen);
      //Notifico la Creación del Pedido al DepOrigen
      Notificacion eNotif = new Notificacion()
      {
        IDEmpresa = pedido.SucursalOrigen.IDEmpresa,
        Entidad = EntidadNotificacion.PEDIDO,
        IDEntidad = pedido.IDDocumento,
        EstadoNotificacion = EstadoNotificacion.ABIERTO,
        FechaLimite = pedido.Fechalimite,
        FechaNotificacion = DateTime.Now,
        IDSucursalDestino = pedido.ReferenceNulleableID(x => x.SucursalOrigen),
        IDSucursalOrigen = pedido.ReferenceNulleableID(x => x.SucursalDestino),
        TipoNotificacion = TipoNotificacion.PEDIDO_MERCADERIA_CONFIRMADO,
        Titulo = string.Format(Messages.Notificaciones_PedidoConfirmado_Titulo, pedido.SerieYNroInterno, pedido.Destino),
        Mensaje = string.Format(Messages.Notificaciones_PedidoConfirmado_Mensaje, res.Count, res.SumCanPedida),
        IDArea = GetAreaNotificacion(AREA_PEDIDOS_CODE).ID
      };
      // The notification is addressed to the order's SucursalOrigen and marked as coming from its
      // SucursalDestino, in the orders area; the nullable reference IDs allow either branch to be
      // absent.
      SaveNotificacion(eNotif);
    }

    /// <summary>
    /// Crea una NOtificacion al cancelar un Pedido de Mercadería
    /// </summary>
    /// <param name="pedido"></param>
    internal void CreateNotificacionPedidoCancelado(Pedido pedido)
    {
      // Like confirmation, cancellation needs a saved order so that its totals can be queried.
      if (pedido.IsNewEntity())
      {
        throw new ErrorDeProgramacionException("El pedido debe estar guardado antes de llamar a CreateNotificacionPedidoCancelado()");
      }
      // Same stored totals as on confirmation: number of SKUs and total quantity ordered.
      var res = Context.EmptyPedidoSet.Where(x => x.IDDocumento == pedido.ID).Select(x => new { Count = x.SKUs.Count, SumCanPedida = x.SKUs.Sum(y => y.CantidadPedida) }).First();

      // Both branches are loaded because each notification takes its company from one of them.
      pedido.LoadPropertiesIfNull(Context, x => x.SucursalOrigen);
      pedido.LoadPropertiesIfNull(Context, x => x.SucursalDestino);

      //Notifico la Cancelación del Pedido al DepOrigen
      Notificacion pENotif = new Notificacion()
      {
        IDEmpresa = pedido.SucursalOrigen.IDEmpresa,
        Entidad = EntidadNotificacion.PEDIDO,
        IDEntidad = pedido.IDDocumento,
        EstadoNotificacion = EstadoNotificacion.ABIERTO,
        FechaLimite = DateTime.Now.AddDays(2),
        FechaNotificacion = DateTime.Now,
        IDSucursalDestino = pedido.ReferenceID(x => x.SucursalOrigen),
        IDSucursalOrigen = pedido.ReferenceID(x => x.SucursalDestino),
        TipoNotificacion = TipoNotificacion.PEDIDO_MERCADERIA_CONFIRMADO,
        Titulo = string.Format(Messages.Notificaciones_PedidoCancelado_Titulo, pedido.SerieYNroInterno),
        Mensaje = string.Format(Messages.Notificaciones_PedidoCancelado_Mensaje, res.Count, res.SumCanPedida),
        IDArea = GetAreaNotificacion(AREA_PEDIDOS_CODE).ID 
      };
      // First notification goes to the origin branch, due in two days, in the orders area.
      SaveNotificacion(pENotif);

      //Notifico la Cancelación del Pedido al DepDestino
      Notificacion pENotif2 = new Notificacion()
      {
        IDEmpresa = pedido.SucursalDestino.IDEmpresa,
        Entidad = EntidadNotificacion.PEDIDO,
        IDEntidad = pedido.IDDocumento,
        EstadoNotificacion = EstadoNotificacion.ABIERTO,
        FechaLimite = DateTime.Now.AddDays(2),
        FechaNotificacion = DateTime.Now,
        IDSucursalDestino = pedido.ReferenceID(x => x.SucursalDestino),
        IDSucursalOrigen = pedido.ReferenceID(x => x.SucursalOrigen),
        TipoNotificacion = TipoNotificacion.PEDIDO_MERCADERIA_CONFIRMADO,
        Titulo = string.Format(Messages.Notificaciones_PedidoCancelado_Titulo, pedido.SerieYNroInterno),
        Mensaje = string.Format(Messages.Notificaciones_PedidoCancelado_Mensaje, res.Count, res.SumCanPedida),
        IDArea = GetAreaNotificacion(AREA_PEDIDOS_CODE).ID 
      };
      // Second goes to the destination branch with the branches swapped; both are applied to the
      // context only.
      SaveNotificacion(pENotif2);
    }

    /// <summary>
    /// Crea una notificación cuando la mercadería se deja EN_HOLD
    /// </summary>
    /// <param name="movimientoHold"></param>
    public void CreateNotificacionMercaderiaEnHold(MovimientoStock movimientoHold)
    {
      // The document is cast to Remito; a null document gives null and leads to the fallback query
      // below.
      Remito rem = (Remito)movimientoHold.Documento;
      long idEmp, idSuc;
      string numero;
      // With a loaded note, the company, branch and number come from it directly.
      if (rem != null)
      {
        idEmp = rem.IDEmpresa;
        idSuc = rem.IDSucursal;
        numero = rem.SerieYNroInterno;
      }
      else
      {
        // Without a loaded note the movement must at least carry the document ID.
        if(movimientoHold.IDDocumento == 0) 
          throw new ArgumentException("movimientoHold.Remito (IDDocumento)");

        // Only the four needed columns are read; First throws if no note has that ID.
        var rt = Context.EmptyRemitoSet
                        .Where(x => x.IDDocumento == movimientoHold.IDDocumento)
                        .Select(x => new { IDEmpresa = x.IDEmpresa, IDSucursal = x.IDSucursal, SerieInterna = x.SerieInterna, NumeroInterno = x.NumeroInterno})
                        .First();
        idEmp = rt.IDEmpresa;
        idSuc = rt.IDSucursal;
        // The displayed number is rebuilt from the internal series and number.
        numero = Documento.GetSerieYNumero(rt.SerieInterna, rt.NumeroInterno);        
      }

      //Se obtiene el codigo del producto
      long idSku = movimientoHold.ReferenceID(y => y.SKUEmpresa);
      // Internal barcode of the SKU for the message; null when the SKU has none.
      string codigo = Context.EmptyCodigoBarraSet.Where(x => x.IDSKUEmpresa == idSku && x.EsInterno == true).Select(x => x.CodigoBarras).FirstOrDefault();

      //Se obtiene el empleado responsable del hold
      Empleado eEmpleado = Context.EmptyUsuarioSet.Where(x => x.IDUsuario == movimientoHold.IDUsrResponsable).Select(x => x.Empleado).First();

      //Creo una notificación a Auditoría de Stock
      Notificacion eNotif = new Notificacion()
      {
        IDEmpresa = idEmp,
        Entidad = EntidadNotificacion.NINGUNA,
        IDEntidad = null,
        EstadoNotificacion = EstadoNotificacion.ABIERTO,
        FechaLimite = DateTime.Now.AddDays(7),
        FechaNotificacion = DateTime.Now,
        IDSucursalDestino = idSuc,
        IDSucursalOrigen = idSuc,
        TipoNotificacion = TipoNotificacion.MERCADERIA_EN_HOLD,
        Titulo = string.Format(Messages.Notificaciones_AUDITORIA_HOLD_Titulo, numero),
        Mensaje = string.Format(Messages.Notificaciones_AUDITORIA_HOLD_Mensaje,
                                codigo,
                                movimientoHold.Cantidad,
                                eEmpleado.FullNombre
                               ),
        Area = GetAreaNotificacion(AREA_AUDITORIA_STOCK_CODE)
      };
      // Goes to the stock-audit area of the note's branch, due in seven days, with no linked
      // entity.
      SaveNotificacion(eNotif);
    }

    /// <summary>
    /// Crea una notificación con las diferencias que se resolvieron en un remito
    /// </summary>
    /// <param name="remito"></param>
    /// <param name="accionesStr"></param>
    public void CreateNotificacionDiferenciasRemitoResultas(Remito remito, string accionesStr)
    {
      // A null or unsaved note is rejected before any loading.
      if (remito == null || remito.IsNewEntity())
      {
        throw new ErrorDeProgramacionException("El remito debe estar guardado en CreateNotificacionDiferenciasRemitoResultas");
      }

      // Depots and their branches are loaded on both sides, since each notification takes its
      // company and recipient branch from one depot.
      remito.LoadPropertiesIfNull(Context, x => x.DepositoDestino);
      remito.DepositoDestino.LoadPropertiesIfNull(Context, x => x.Sucursal);

      remito.LoadPropertiesIfNull(Context, x => x.DepositoOrigen);
      remito.DepositoOrigen.LoadPropertiesIfNull(Context, x => x.Sucursal);

      //Notifico a Depósito Destino
      Notificacion eNotif1 = new Notificacion()
      {
        Empresa = remito.DepositoDestino.Sucursal.Empresa,
        Entidad = EntidadNotificacion.REMITO,
        IDEntidad = remito.ID,
        EstadoNotificacion = EstadoNotificacion.ABIERTO,
        FechaLimite = null,
        FechaNotificacion = DateTime.Now,
        SucursalDestino = remito.DepositoDestino.Sucursal,
        SucursalOrigen = null,
        TipoNotificacion = TipoNotificacion.REMITO_DIFERENCIA_RESUELTA_DESTINO,
        Titulo = string.Format(Messages.Notificaciones_DifRemitoResueltas_Titulo, remito.SerieYNroInterno),
        Mensaje = string.Format(Messages.Notificaciones_DifRemitoResueltas_Mensaje, accionesStr),
        Area = GetAreaNotificacion(AREA_PEDIDOS_CODE)
      };
      
      //Notifico a Depósito Origen
      Notificacion eNotif2 = new Notificacion()
      {
        Empresa = remito.DepositoOrigen.Sucursal.Empresa,
        Entidad = EntidadNotificacion.REMITO,
        IDEntidad = remito.ID,
        EstadoNotificacion = EstadoNotificacion.ABIERTO,
        FechaLimite = null,
        FechaNotificacion = DateTime.Now,
        SucursalDestino = remito.DepositoOrigen.Sucursal,
        SucursalOrigen = null,
        TipoNotificacion = TipoNotificacion.REMITO_DIFERENCIA_RESUELTA_DESTINO,
        Titulo = string.Format(Messages.Notificaciones_DifRemitoResueltas_Titulo, remito.SerieYNroInterno),
        Mensaje = string.Format(Messages.Notificaciones_DifRemitoResueltas_Mensaje, accionesStr),
        Area = GetAreaNotificacion(AREA_PEDIDOS_CODE)
      };
      // Both notifications are built before either is applied, and both use the same type and
      // text.
      SaveNotificacion(eNotif1);
      SaveNotificacion(eNotif2);
    }

    

  }
}
