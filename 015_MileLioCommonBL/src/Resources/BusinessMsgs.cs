/*
 * Exposes message texts as static properties. Each property looks up its text on every read by
 * passing its own name as the key to ResourceHelper.GetExceptionMsg, so renaming a property
 * changes the key it reads.
 */
using MileLio.Commons.Utils;

namespace MileLio.Common.BL.Resources
{
    /// <summary>
    /// Business messages of this layer; the texts live in the Commons exception messages.
    /// </summary>
    public static class BusinessMsgs
    {
        /// <summary>
        /// nameof yields the bare property name, here "CannotDeleteImagenWithEmpresas", which must
        /// exist as a key among the exception messages; nothing is cached between reads.
        /// </summary>
        public static string CannotDeleteImagenWithEmpresas => ResourceHelper.GetExceptionMsg(nameof(CannotDeleteImagenWithEmpresas));
        public static string CannotDeleteImagenWithFondos => ResourceHelper.GetExceptionMsg(nameof(CannotDeleteImagenWithFondos));
        public static string CannotDeleteImagenWithGadgetWindows => ResourceHelper.GetExceptionMsg(nameof(CannotDeleteImagenWithGadgetWindows));
        public static string CannotDeleteImagenWithProductos => ResourceHelper.GetExceptionMsg(nameof(CannotDeleteImagenWithProductos));
        public static string CannotDeleteImagenWithSKUs => ResourceHelper.GetExceptionMsg(nameof(CannotDeleteImagenWithSKUs));
        public static string CannotDeleteImagenWithSucursales => ResourceHelper.GetExceptionMsg(nameof(CannotDeleteImagenWithSucursales));
        public static string CannotDeleteImagenWithTarjetasCredito => ResourceHelper.GetExceptionMsg(nameof(CannotDeleteImagenWithTarjetasCredito));
        public static string CannotDeleteImagenWithTiposDocumento => ResourceHelper.GetExceptionMsg(nameof(CannotDeleteImagenWithTiposDocumento));
        public static string CannotDeleteImagenWithUsuarios => ResourceHelper.GetExceptionMsg(nameof(CannotDeleteImagenWithUsuarios));
    }
}
