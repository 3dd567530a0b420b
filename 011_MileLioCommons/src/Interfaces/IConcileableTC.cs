/*
 * Extension that reads reconciliation coupons from a directory and returns them as a list. Each
 * coupon exposes a nullable date, installments, amount and coupon kind.
 */
using MileLio.Commons.Utils;
using System.Collections.Generic;

namespace MileLio.Commons.Interfaces
{
    public interface IConcileableTC : IExtension
    {
        string Nombre { get; }

        /// <summary>
        /// Takes a directory path rather than a single file.
        /// </summary>
        List<ICuponConciliacion> LeerConciliacion(string filesDir);
    }

    public interface ICuponConciliacion
    {
        System.DateTime? Fecha { get; }

        // ID de la tarjeta de MileLio.
        string TarjetaCodigo { get; }

        int? Cuotas { get; }
        string NroCupon { get; }
        string Autorizacion { get; }
        string NroTarjeta { get; }
        decimal? Monto { get; }
        string MonedaCodigo { get; }
        TipoCuponCredito? TipoCupon { get; }
    }
}
