/*
 * Carries one SKU's web category assignment: WEB, VAL_CAT_1 to VAL_CAT_10, two SKU priorities,
 * safety stock, enabled flag and the variant CODEECOMMERCE code. Like the product DTO, it reports
 * a fixed ID of 0 and is never multi-selected.
 */
using System;
using MileLio.Commons;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
  public partial class CategoriaWebSKUDTO : EntitySelectionData, IComparable
  {
    #region Propiedades
    public long? ID_SKU { get; set; }
    public string WEB { get; set; }
    public string VAL_CAT_1 { get; set; }
    public string VAL_CAT_2 { get; set; }
    public string VAL_CAT_3 { get; set; }
    public string VAL_CAT_4 { get; set; }
    public string VAL_CAT_5 { get; set; }
    public string VAL_CAT_6 { get; set; }
    public string VAL_CAT_7 { get; set; }
    public string VAL_CAT_8 { get; set; }
    public string VAL_CAT_9 { get; set; }
    public string VAL_CAT_10 { get; set; }

    public long PRIORIDAD_SKU_1 { get; set; }
    public long PRIORIDAD_SKU_2 { get; set; }
    public long STOCK_SEGURIDAD { get; set; }
    public string NOMBRE_SKU { get; set; }
    public bool HABILITADO { get; set; }
    public string CODEECOMMERCE_VARIANTE { get; set; }

    /// <summary>
    /// ID is fixed at 0, and the setter drops whatever is assigned.
    /// </summary>
    public long ID
    {
      get { return 0; }
      set { }
    }

    public bool IsMultiSelected
    {
      get { return false; }
      set { }
    }


    #endregion

    /// <summary>
    /// The argument must be an EntitySelectionData or the cast throws. Because this side's ID is 0,
    /// two SKU DTOs always compare as equal.
    /// </summary>
    public int CompareTo(object obj) { return ID.CompareTo(((EntitySelectionData)obj).ID); }
  }
}
