/*
 * Selection data for a purchase invoice, built either empty or from one group of flat view rows.
 * The grouping constructor copies the group key onto the invoice, then copies every row with a
 * positive LineaID into a line and every row with a positive MedioPagoID into a payment. Values
 * are read by reflection through Valor and Copiar. Copiar strips the row prefix, applies
 * Renombres, converts the value to the target type and skips anything it cannot place.
 */
using System;
using System.Linq;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Xml.Serialization;

using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;



namespace MileLio.Entities
{
  public class FacturaCompraSelectionData : FacturaSelectionData
  {
    /// <summary>
    /// A public field, not a property. Copiar only writes properties, so it is never filled from
    /// rows. A row value named Descuento2 is redirected to DescuentoPromoReglas anyway.
    /// </summary>
    public double Descuento2 = 0;
    /// <summary>
    /// Wraps this selection's ID in a typed EntityID for FacturaCompra.
    /// </summary>
    public EntityID<FacturaCompra> GetSelectionEntityID()
    {
      return new EntityID<FacturaCompra>(this.ID);
    }

    public FacturaCompraSelectionData() { }

    /// <summary>
    /// One purchase invoice from the rows of the purchase-invoice view grouped by header: the key's
    /// values go to the properties of the same name or the name in Renombres (IDDocumento to ID), the row values named
    /// Linea* / MedioPago* to the lines and payments of the rows that have one (ID &gt; 0), each
    /// without its prefix. Invoices read this way are manual.
    /// </summary>
    public FacturaCompraSelectionData(System.Linq.IGrouping<object, object> filas)
    {
      // An empty prefix matches every property of the key. Each one goes to the same-named or
      // renamed property of this invoice, when that property exists and is writable.
      Copiar(filas.Key, this, "");
      ID = (long)Valor(filas.Key, "IDDocumento");
      Manual = true;
      // Rows whose LineaID is missing, null or not above 0 are dropped, since ?? 0L turns a
      // missing value into 0. Each kept row becomes a line already pointing at this invoice's ID,
      // which is why ID is set first. Distinct uses the default equality of the line type.
      _Lineas = filas.Where(f => Convert.ToInt64(Valor(f, "LineaID") ?? 0L) > 0).Select(f => Copiar(f, new FacturaLineaSelectionData { IDFactura = ID }, "Linea")).Distinct().ToList();
      // Same filter and copy for payments, keyed on MedioPagoID with the "MedioPago" prefix.
      _AllMediosPago = filas.Where(f => Convert.ToInt64(Valor(f, "MedioPagoID") ?? 0L) > 0).Select(f => Copiar(f, new FacturaMedioPagoSelectionData { IDFactura = ID }, "MedioPago")).Distinct().ToList();
    }

    /// <summary>
    /// Reads a public property by name through reflection. It returns null when the object has no
    /// such property, so callers can fall back with ??.
    /// </summary>
    private static object Valor(object origen, string nombre)
    {
      var p = origen.GetType().GetProperty(nombre);
      return p == null ? null : p.GetValue(origen, null);
    }

    /// <summary>Row names (without their prefix) that the selection data calls otherwise.</summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> Renombres = new System.Collections.Generic.Dictionary<string, string>
    {
      { "ProveeorNombre", "ProveedorNombre" }, { "EmisorEmpresa", "ClienteEmpresa" }, { "Descuento1", "Descuento" }, { "Descuento2", "DescuentoPromoReglas" },
      { "TotalDescuentosIVAInc", "TotalDescuentos" }, { "TotalNetoSinIVA", "TotalNeto" }, { "EmpresaNroRegistroImpositivo", "SucursalNroRegistroImpositivo" },
      { "CalidadNombre", "CalidadSKU" }, { "CodigoInteno", "CodigoSKU" }, { "ProductoNombre", "NombreProducto" }, { "ProductoCodigoInterno", "CodigoInternoProducto" },
      { "Total", "TotalLinea" }, { "Texto", "TextoLinea" }, { "Tipo", "TipoMedioPago" }, { "TipoNombre", "TipoMedioPagoDesc" }, { "Descripcion", "Detalle" },
      { "TCNroTarjetaCredito", "NroTarjetaCredito" }, { "TCTitularTarjeta", "TitularTarjeta" }, { "TCCodigoTarjeta", "TarjetaCreditoCodigo" }, { "TCNombreTarjeta", "TarjetaNombre" },
    };

    /// <summary>
    /// For each source property starting with prefijo, the prefix is stripped and the remainder is
    /// renamed when listed. For example "LineaTotal" with prefix "Linea" gives "Total" and then
    /// "TotalLinea". The target property is looked up on the static type T. Missing or read-only
    /// targets and null values are skipped.
    /// </summary>
    private static T Copiar<T>(object origen, T destino, string prefijo)
    {
      foreach (var p in origen.GetType().GetProperties().Where(x => x.Name.StartsWith(prefijo)))
      {
        string nombre = p.Name.Substring(prefijo.Length), renombre;
        var d = typeof(T).GetProperty(Renombres.TryGetValue(nombre, out renombre) ? renombre : nombre);
        var v = p.GetValue(origen, null);
        if (d == null || !d.CanWrite || v == null)
          continue;
        // Nullable targets are matched against their underlying type, so an int value can fill an
        // int? property.
        var tipo = Nullable.GetUnderlyingType(d.PropertyType) ?? d.PropertyType;
        // A value that already fits is kept. Otherwise it becomes an enum for enum targets, text
        // for string targets, or goes through Convert.ChangeType when both sides are IConvertible.
        // Any other mismatch yields null and the property is left untouched.
        if (!tipo.IsInstanceOfType(v))
          v = tipo.IsEnum ? Enum.ToObject(tipo, v) : tipo == typeof(string) ? v.ToString() : v is IConvertible && typeof(IConvertible).IsAssignableFrom(tipo) ? Convert.ChangeType(v, tipo) : null;
        if (v != null)
          d.SetValue(destino, v, null);
      }
      return destino;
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
