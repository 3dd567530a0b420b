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
  /// <summary>
  /// Purchase invoice row, built on the common invoice selection data.
  /// </summary>
  public class FacturaCompraSelectionData : FacturaSelectionData
  {
    /// <summary>
    /// Public field rather than a property, so property-based binding or reflection will not see
    /// it.
    /// </summary>
    public double Descuento2 = 0;
    /// <summary>
    /// The ID is wrapped as a purchase invoice ID, not as the base invoice type.
    /// </summary>
    public EntityID<FacturaCompra> GetSelectionEntityID()
    {
      return new EntityID<FacturaCompra>(this.ID);
    }

    #region Propiedades
    public System.Nullable<long> IDProveedor { get; set; }
    public string ProveedorNombre { get; set; }
    public string ProveedorRUT { get; set; }
    public string ProveedorCodigo { get; set; }
 
    public double Descuento3 { get; set; }
    public System.Nullable<decimal> RatioCostoPlaza { get; set; }

    public string TerminoPagoTerminoPagoCodigo { get; set; }
    public string TerminoPagoTerminoPagoNombre { get; set; }
    public System.Nullable<long> TerminoPagoIDMoneda { get; set; }
    public long IDDeposito { get; set; }
    public System.Nullable<long> TerminoPagoIDTerminoPago { get; set; }
    

    #endregion
  }
}
