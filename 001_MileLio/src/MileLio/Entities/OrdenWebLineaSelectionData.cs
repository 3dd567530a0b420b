/*
 * One web order line prepared for display, linking the order, the company SKU and the origin
 * branch, with alert, reservation and pickup-distance flags. Its size and color texts are read
 * through SKUEmpresa and fall back to fixed placeholders.
 */
using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;


namespace MileLio.Entities
{
  public class OrdenWebLineaSelectionData : EntitySelectionData<OrdenWebLinea>
  {
    #region Propiedades
    public OrdenWebLineaSelectionData()
    {

    }
    public bool Alertado { get; set; }
    public string MailCliente { get; set; }
    public bool RequiereAtencion { get; set; }
    public Imagen Imagen { get; set; }
    public long IDOrdenWebLinea { get; set; }
    public long IDOrdenWeb { get; set; }
    public string OrdenLineaComentario { get; set; }
    public string Dato4{ get; set; }
    public long IDRemito { get; set; }
    public OrdenWebSelectionData OrdenWeb { get; set; }
    public SKUEmpresaSelectionData SKUEmpresa { get; set; }
    public SucursalSelectionData SucursalOrigen { get; set; }
    public bool ARemitir { get; set; }
    public string Talle
    {
      get
      {
        // Needs SKUEmpresa and its Talle to be set, since both are dereferenced. A size whose ID
        // is -1 shows as "Sin Talle".
        return this.SKUEmpresa.Talle.ID != -1 ? this.SKUEmpresa.Talle.ToString() : "Sin Talle";
      }
    }    

    public string Color
    {
      get
      {
        // Only a null color gets "Sin Color"; an empty string is returned as is.
        return (this.SKUEmpresa.Color != null ? this.SKUEmpresa.Color : "Sin Color");
      }
    }

    /// <summary>
    /// Size and color separated by three spaces, for example "M   Rojo".
    /// </summary>
    public string TalleYColor
    {
      get
      {
        return this.Talle + "   " + this.Color;
      }
    }

    public int? Cantidad { get; set; }
    public decimal? DistanciaPickup { get; set; }
    public bool Reservado { get; set; }

    #endregion
  }
}
