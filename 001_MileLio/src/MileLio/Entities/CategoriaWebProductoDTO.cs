/*
 * Carries one product's web category assignment: WEB, the values VAL_CAT_1 to VAL_CAT_10, home and
 * category priorities, safety stock, enabled flag and CODEECOMMERCE. It fills the
 * EntitySelectionData members with fixed values instead of stored ones.
 */
using System;
using MileLio.Commons;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
  public partial class CategoriaWebProductoDTO : EntitySelectionData, IComparable
  {
    #region Propiedades
        public long? ID_PRODUCTO { get; set; }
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

        public long PRIORIDAD_HOME { get; set; }
        public long PRIORIDAD_CATEGORIA { get; set; }
        public long STOCK_SEGURIDAD { get; set; }
        public string NOMBRE_PRODUCTO { get; set; }
        public bool HABILITADO { get; set; }
        public string CODEECOMMERCE { get; set; }

        /// <summary>
        /// ID always reads 0, and any value assigned is discarded.
        /// </summary>
        public long ID
        {
          get { return 0; }
          set { }
        }

        /// <summary>
        /// Always false, and assignments are ignored, so instances never show as multi-selected.
        /// </summary>
        public bool IsMultiSelected
        {
          get { return false; }
          set { }
        }

        #endregion

    /// <summary>
    /// Compares this ID, which is always 0, with the other object's ID. The argument must be an
    /// EntitySelectionData or the cast throws, and two instances of this class always compare as
    /// equal.
    /// </summary>
    public int CompareTo(object obj) { return ID.CompareTo(((EntitySelectionData)obj).ID); }
  }
}
