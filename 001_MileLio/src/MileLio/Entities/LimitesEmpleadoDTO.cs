/*
 * Holds an employee number with its monthly amount and unit limits, exposing a settable ID so the
 * rows can be selected and sorted.
 */
using System;
using MileLio.Commons;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
  public partial class LimitesEmpleadoDTO : EntitySelectionData, IComparable
  {

    #region Propiedades

    public long NroEmpleado { get; set; }
    public decimal LimiteMesMonto { get; set; }
    public decimal LimiteMesUnidades { get; set; }


    #endregion

    public long ID { get; set; }
    public bool IsMultiSelected { get; set; }
    /// <summary>
    /// Sorts by ID. The argument must be an EntitySelectionData or the cast throws.
    /// </summary>
    public int CompareTo(object obj) { return ID.CompareTo(((EntitySelectionData)obj).ID); }
  }
}
