/*
 * Audit contract with an ID and a RowVersion byte array. Creator and creation date are required
 * and settable; modifier and modification date are nullable.
 */
using System;

namespace MileLio.Commons.Interfaces
{
    public interface ISTAuditableEntity
    {
        long ID { get; }
        byte[] RowVersion { get; }
        long UsrCreacion { get; set; }
        long? UsrModificacion { get; set; }

        DateTime FechaCreacion { get; set; }
        DateTime? FechaModificacion { get; set; }
    }
}
