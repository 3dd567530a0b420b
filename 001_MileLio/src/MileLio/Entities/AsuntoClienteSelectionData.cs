/*
 * Holds one client-matter row for selection lists: client identity, phones, call frequency, last
 * event, last invoice and salesperson. The computed properties Cliente, Telefonos and
 * FrecuenciaLlamadosStr turn the stored fields into display strings. They only read other
 * properties, so their text always follows the stored values.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Xml.Serialization;

using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
  public class AsuntoClienteSelectionData : EntitySelectionData<AsuntoCliente>
  {
    #region Propiedades

    public string ClienteRUT { get; set; }
    public long IDCliente { get; set; }
    public string ClienteNombre { get; set; }
    public string ClienteApellido { get; set; }
    public string ClienteEmpresa { get; set; }
    /// <summary>
    /// Builds "Nombre Apellido", and appends " | Empresa" only when ClienteEmpresa has
    /// non-whitespace text. For example "Ana", "Pérez" and an empty company give "Ana Pérez".
    /// </summary>
    public string Cliente { get { return this.ClienteNombre + " " + this.ClienteApellido + (!StringUtils.IsNullOrWhiteSpace(this.ClienteEmpresa) ? " | " + this.ClienteEmpresa : ""); } }
    public string Telefono2 { get; set; }
    public string Telefono1 { get; set; }
    public string Telefonos
    {
      get
      {
        // Phones are joined with " - ". When only Telefono1 is present, the separator added after
        // it is cut off below. For example "555", null gives "555 - " and then "555". Both missing
        // gives "".
        string telefonos = "";

        if (!StringUtils.IsNullOrWhiteSpace(this.Telefono1))
          telefonos += this.Telefono1 + " - ";

        if (!StringUtils.IsNullOrWhiteSpace(this.Telefono2))
          telefonos += this.Telefono2;

        if (telefonos.EndsWith(" - "))
          telefonos = telefonos.Substring(0, telefonos.Length - 3);

        return telefonos;
      }
    }
    public System.Nullable<int> FrecuenciaLlamados { get; set; }
    /// <summary>
    /// A null FrecuenciaLlamados gives an empty string. A value of 7 gives "7 Días".
    /// </summary>
    public string FrecuenciaLlamadosStr
    {
      get
      {
        if (this.FrecuenciaLlamados.HasValue == false)
          return "";
        else
          return string.Format("{0} Días", this.FrecuenciaLlamados);
      }
    }
    public DateTime? FechaEvento { get; set; }
    public string TipoEvento { get; set; }
    public DateTime? FechaUltimaFactura { get; set; }
    public DateTime? FechaUltimFechaUltimoEvento { get; set; }
    public System.Nullable<long> IDAsuntoCliente { get; set; }
    public string UltimaAccion { get; set; }
    public String UltimoEventoDescripcion { get; set; }
    public String ClienteCondicionesFacturacion { get; set; }
    public System.Nullable<decimal> TotalUltimaFactura { get; set; }
    public string Observaciones { get; set; }
    public long? IDUltimaFactura { get; set; }
    public long? IDVendedor { get; set; }
    public string Vendedor { get; set; }


    #endregion

  }
}
