/*
 * Summary of a web order for lists and cards: client, invoice, pickup or delivery, branches, state
 * and lines. Most of the string properties are display labels built from the stored fields.
 * SolicitadoHaceString gives the order's age relative to the current clock, so its value changes
 * between reads.
 */
using System;
using System.Collections.Generic;

using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;


namespace MileLio.Entities
{
  public class OrdenWebSelectionData : EntitySelectionData<OrdenWeb>
  {
    #region Propiedades
    public OrdenWebSelectionData()
    {

    }
    public string MailCliente { get; set; }
    public bool RequiereAtencion { get; set; }
    public DateTime FechaCreacion { get; set; }
    public string EsperandoA { get; set; }
    public System.Nullable<long> IDSucursalFacturacion { get; set; }
    public System.Nullable<long> IDSucursalRetiro { get; set; }
    public ClienteFinalRetailSelectionData ClienteRetail { get; set; }
    public ClienteMayoristaSelectionData ClienteMayorista { get; set; }
    public FacturaSelectionData Factura{ get; set; }
    public List<OrdenWebLineaSelectionData> Lineas { get; set; }
    public long IDFactura { get; set; }
    public Nullable <long> IDCliente { get; set; }
    /// <summary>
    /// Uses DateTime's default ToString, so the format follows the current culture.
    /// </summary>
    public string FechaCreacionString {
      get { return this.FechaCreacion.ToString();        
      }
    }
    public long IDOrdenWeb { get; set; }
    public string SucursalRetiroNombre { get; set; }
    public string SucursalFacturacionNombre { get; set; }
    public OrdenWebTipoPickup TipoPickup { get; set; }
    public string PersonaPickupString {
      get { return "Persona Pickup: " + this.PersonaPickup; }
    }
    /// <summary>
    /// Only Pickup gives "PICKUP"; every other TipoPickup value shows as "DELIVERY".
    /// </summary>
    public string TipoPickupString {
      get { return this.TipoPickup == OrdenWebTipoPickup.Pickup ? "PICKUP" : "DELIVERY";
      }
    }
    public string TipoPickupStringCard {
      get { return "Tipo: " + this.TipoPickupString; }
    }
    public string ReferenciaString {
      get { return string.Format("Referencia: {0}", this.IDOrdenWeb.ToString()); }
    }
    public int? CantidadArticulos { get; set; }
    /// <summary>
    /// A null CantidadArticulos prints as "Cantidad: ", because a null Nullable formats as an empty
    /// string.
    /// </summary>
    public string CantidadArticulosString {
      get { return string.Format("Cantidad: {0}", this.CantidadArticulos.ToString()); }
    }

    /// <summary>
    /// Age since FechaCreacion in one unit, with a trailing space. From 1 to 48 hours it gives
    /// hours, for example "Hace 5h ". Exactly 0 gives an empty string. Anything else starts as
    /// days, for example 72 hours gives "Hace 3d ".
    /// </summary>
    public string SolicitadoHaceString { get {
        var ts = DateTime.Now - FechaCreacion;

        var dias = string.Format("{0}d ", (int)ts.TotalDays);
        var horas = string.Format("{0}h ", (int)ts.TotalHours);
        var minutos = string.Format("{0}m ", (int)ts.TotalMinutes);


        var stringSolicitadoHace = "";

        if (ts.TotalHours >= 1 && ts.TotalHours <= 48)
        {
          stringSolicitadoHace += "Hace " + horas;
        }
        else if (ts.TotalHours == 0)
        {
        }
        else
        {
          stringSolicitadoHace += "Hace " + dias;
        }


        // Under one hour with a nonzero minute component, minutes replace the earlier text, so 30
        // minutes gives "Hace 30m ". Under a minute keeps "Hace 0d ".
        if (ts.TotalHours < 1 && ts.Minutes > 0) {
          stringSolicitadoHace = "Hace " + minutos;
        }


        return stringSolicitadoHace;
      }
    }

    /// <summary>
    /// Three states get spaced labels. Every other state falls back to the enum name.
    /// </summary>
    public string EstadoString { get {

        if (this.Estado == OrdenWebEstado.EnTransito)
        {
          return "EN TRANSITO";
        }
        else if (this.Estado == OrdenWebEstado.ARetirar)
        {
          return "A RETIRAR";
        }
        else if (this.Estado == OrdenWebEstado.RequiereAtencion)
        {
          return "REQUIERE ATENCION";
        }
        else
          return this.Estado.ToString();
      }
    }
    public OrdenWebEstado Estado { get; set; }
    public bool Facturado { get; set; }
    public string NumeroTracking { get; set; }
    public string PersonaPickup { get; set; }
    public string Observaciones { get; set; }

    #endregion

    public override string ToString()
    {
      return string.Format("ID:{0} Tipo: {1} Persona Pickup: {2}", IDOrdenWeb, TipoPickup, PersonaPickup);
    }
  }
}
