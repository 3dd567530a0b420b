/*
 * Line of a merchandise loan or return document: issuing company and branch with address and logo,
 * warehouse, client, the SKU, quantity and unit price. The loan state drives the derived text and
 * counts: days on loan, the state label and the document type heading. Seleccionado starts false
 * for list selection.
 */
using System;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Text;
using System.Xml.Serialization;

using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;


namespace MileLio.Entities
{
  public class PrestamoMercaderiaSelectionData : EntitySelectionData<PrestamoMercaderia>
  {
    #region Propiedades
    public PrestamoMercaderiaSelectionData()
    {
      this.Seleccionado = false;
    }
    public string EmpresaNombre { get; set; }
    public string SucursalNroRegistroImpositivo { get; set; }
    public string UsuarioResponsable { get; set; }
    public string Comentarios { get; set; }
    public long IDSucursal { get; set; }
    public string Sucursal { get; set; }
    public string SucursalTelefono1 { get; set; }
    public string SucursalTelefono2 { get; set; }
    public byte[] LogoSucursal { get; set; }
    public string SucursalDireccionCalle { get; set; }
    public string SucursalDireccionNumero { get; set; }
    public string SucursalDireccionApto { get; set; }
    /// <summary>
    /// Street and number, plus " / Apto" only when an apartment is given. For example "Rivera",
    /// "1234", "5" gives "Rivera 1234 / 5".
    /// </summary>
    public string SucursalDireccion { get { return this.SucursalDireccionCalle + " " + this.SucursalDireccionNumero + (StringUtils.IsNullOrWhiteSpace(this.SucursalDireccionApto) ? "" : " / " + this.SucursalDireccionApto); } }
    public long IDDeposito { get; set; }
    public string Deposito { get; set; }
    public string ClienteRUT { get; set; }
    public long IDCliente { get; set; }
    public string ClienteNombre { get; set; }
    public string ClienteApellido { get; set; }
    public string ClienteEmpresa { get; set; }
    /// <summary>
    /// Same client label pattern as other selection data: "Nombre Apellido", with " | Empresa" only
    /// when a company is present.
    /// </summary>
    public string Cliente { get { return this.ClienteNombre + " " + this.ClienteApellido + (!StringUtils.IsNullOrWhiteSpace(this.ClienteEmpresa) ? " | " + this.ClienteEmpresa : ""); } }
    /// <summary>
    /// Only PendientePrestamo counts days; every other state gives 0.
    /// </summary>
    public double DiasPrestado
    {
      get
      {
        if (this.EstadoPrestamo == EstadoPrestamo.PendientePrestamo )
        {
          DateTime fechaHoy = DateTime.Today;
          // Both operands are midnight dates, so the ceiling only matters on whole days. A loan
          // dated three days ago at 15:00 gives 3.
          return Math.Ceiling(fechaHoy.Subtract(this.Fecha.Date).TotalDays);
        }
        else
          return 0;
      }
    }
    public EstadoPrestamo EstadoPrestamo { get; set; }
    public DateTime Fecha { get; set; }
    public long IDSKUEmpresa { get; set; }
    public SKUEmpresaSelectionData SKUEmpresa { get; set; }
    public List<SKUEmpresaSelectionData> LstSKUEmpresa { get; set; }
    /// <summary>
    /// The label comes from EstadoPrestamoLabelConverter applied to EstadoPrestamo. Assigned values
    /// are discarded, so the label always reflects the state.
    /// </summary>
    public string StrEstado
    {
      set { }
      get {
            return new EstadoPrestamoLabelConverter().Convert(EstadoPrestamo, null, null, null).ToString();
          }
    }
    public string StrTipoPrestamo
    {
      get
      {
        // Prestamo gives the loan heading. PendienteDevolucion and Parcial both give the return
        // heading. Other states give an empty string.
        if (this.EstadoPrestamo == EstadoPrestamo.Prestamo)
          return "PRESTAMO DE MERCADERÍA";
        else if(this.EstadoPrestamo == EstadoPrestamo.PendienteDevolucion || this.EstadoPrestamo == EstadoPrestamo.Parcial)
          return "DEVOLUCIÓN DE MERCADERÍA";
        else
          return "";
      }
    }
    public bool Seleccionado { get; set; }

    public double Cantidad { get; set; }
    public string MonedaSimbolo { get; set; }
    public long IDMoneda { get; set; }
    public System.Nullable<decimal> PrecioUnitario { get; set; }

    #endregion
  }
}
