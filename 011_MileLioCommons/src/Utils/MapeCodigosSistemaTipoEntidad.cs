/*
 * Used by IMapeoCodigosSistema.Entidad, with values from TARJETA_CREDITO at 0 to FAMILIA at 12.
 * Every name after FAMILIA is an alias: seven equal TARJETA_CREDITO, and MedioPagoTC and Bancos
 * equal BANCO (4). A switch can therefore use only one name per value as a case label.
 */
namespace MileLio.Commons.Utils
{
    public enum MapeCodigosSistemaTipoEntidad
    {
        TARJETA_CREDITO,
        TIPO_MEDIO_PAGO,
        TIPO_DOCUMENTO,
        MONEDA,
        BANCO,
        SUCURSAL,
        MAPEO_RUBRO,
        MOVIMIENTO_CAJA,
        MOVIMIENTO_STOCK,
        DEPOSITO,
        PRODUCTO,
        TARJETA_FIDELIZACION,
        FAMILIA,
        Articulo = PRODUCTO,
        MedioPagoTC = BANCO,
        TARJETAS_DEBITO_CREDITO = TARJETA_CREDITO,
        CODIGO_TARJETA_CREDITO = TARJETA_CREDITO,
        CODIGO_MONEDA = MONEDA,
        TarjetaCredito = TARJETA_CREDITO,
        Moneda = MONEDA,
        TipoDocumentos = TIPO_DOCUMENTO,
        Monedas = MONEDA,
        TipoTarjetaCredito = TARJETA_CREDITO,
        TARJETA = TARJETA_CREDITO,
        Tarjetacredito = TARJETA_CREDITO,
        TarjetasCredito = TARJETA_CREDITO,
        Bancos = BANCO,
    }
}
