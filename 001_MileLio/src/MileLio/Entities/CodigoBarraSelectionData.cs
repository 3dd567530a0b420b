/*
 * Plain property bag for listing a barcode with its company SKU and, optionally, the supplier's
 * code and name.
 */
using MileLio.Commons;
using MileLio.Commons.Utils;
using System.Xml.Serialization;
using System.Data.Linq;


using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;



namespace MileLio.Entities
{
  public class CodigoBarraSelectionData : EntitySelectionData<CodigoBarra>
  {
    #region Propiedades
    public CodigoBarraSelectionData()
    {

    }
      
    public long IdCodigoBarra { get; set; }
    public long IdSkuEmpresa { get; set; }
    public string CodigoBarras { get; set; }
    /// <summary>
    /// Nullable, so a barcode with no supplier leaves IdProveedor, CodigoProveedor and
    /// NombreProveedor unset.
    /// </summary>
    public long? IdProveedor { get; set; }
    public string CodigoProveedor { get; set; }
    public string NombreProveedor { get; set; }
    #endregion
  }
}
