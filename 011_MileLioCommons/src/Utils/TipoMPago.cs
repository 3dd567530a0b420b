/*
 * The members from EFECTIVO to Satelystoken take 0 to 15 in declaration order. Each name after
 * them is an alias that reuses one of those values, so the aliases add names but no new stored
 * values. When a value has several names, ToString may return any of them.
 */
namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Payment method kind. The value is stored, so keep the member order; the first seven follow
    /// the TipoMPago_* labels.
    /// </summary>
    public enum TipoMPago
    {
        /// <summary>
        /// 0, which is also the default of an unset TipoMPago field.
        /// </summary>
        EFECTIVO,
        TARJETA,
        CHEQUE,
        VALE,
        TARJETA_FIDELIZACION,
        EXTERNO,
        AUTO,
        /// <summary>
        /// 7 onward: kinds without an entry in TipoMPagoLabelConverter.
        /// </summary>
        NotaCredito,
        CuentaCorriente,
        Crédito,
        Crédito_Activo,
        Otro,
        Ninguno,
        Vuelto,
        CajasEUR,
        Satelystoken,
        /// <summary>
        /// Aliases let names from other spellings or languages parse to the same stored value;
        /// Cash, for example, reads as 0.
        /// </summary>
        Efectivo = EFECTIVO, Cash = EFECTIVO, Dinero = EFECTIVO,
        Tarjeta = TARJETA, TarjetaCredito = TARJETA, TarjetaCrédito = TARJETA, CreditCard = TARJETA, TarjetaDeCredito = TARJETA, TARJETA_CREDITO = TARJETA, TarjetaDebito = TARJETA,
        Cheque = CHEQUE, ChequeBanco = CHEQUE, CHEQUE_PROPIO = CHEQUE,
        Vale = VALE, Vales = VALE, ValeCambio = VALE, ValeDeRegalo = VALE,
        TarjetaFidelizacion = TARJETA_FIDELIZACION, Fidelizacion = TARJETA_FIDELIZACION, TarjetaFidelización = TARJETA_FIDELIZACION, TarjetaFidelizaciónCliente = TARJETA_FIDELIZACION, Puntos = TARJETA_FIDELIZACION, Monedero = TARJETA_FIDELIZACION,
        Externo = EXTERNO, EstadoExterno = EXTERNO, QR = EXTERNO, ECommerce = EXTERNO,
        /// <summary>
        /// NoAplicado and Sindefinir both take Ninguno's value, 12.
        /// </summary>
        NoAplicado = Ninguno, Sindefinir = Ninguno,
        CN_AUTO = AUTO, TarjCredito = TARJETA, Points = TARJETA_FIDELIZACION
    }
}
