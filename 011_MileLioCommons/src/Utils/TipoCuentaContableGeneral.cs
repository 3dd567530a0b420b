/*
 * Account kinds run from DIF_CAMBIO_GANADA at 0 to ACREEDORES_VARIOS at 7, each with at least one
 * mixed-case alias. Empleados and DeudoresVariosEmpleados both equal DEUDORES_VARIOS_EMPLEADOS
 * (4).
 */
namespace MileLio.Commons.Utils
{
    public enum TipoCuentaContableGeneral
    {
        DIF_CAMBIO_GANADA,
        DIF_CAMBIO_PERDIDA,
        DEUDORES_VARIOS_MAYORISTA,
        DEUDORES_VARIOS_RETAIL,
        DEUDORES_VARIOS_EMPLEADOS,
        REDONDEOS,
        RECARGOS,

        /// <summary>
        /// Takes 7 by following RECARGOS, so adding a member above it would change its number.
        /// </summary>
        ACREEDORES_VARIOS,
        ClientesMostrador = DEUDORES_VARIOS_RETAIL,
        ClientesMayoristas = DEUDORES_VARIOS_MAYORISTA,
        Empleados = DEUDORES_VARIOS_EMPLEADOS,
        Redondeos = REDONDEOS,
        Recargos = RECARGOS,
        DeudoresVariosEmpleados = DEUDORES_VARIOS_EMPLEADOS,
        DeudoresVariosMayorista = DEUDORES_VARIOS_MAYORISTA,
        DeudoresVariosRetail = DEUDORES_VARIOS_RETAIL,
        DifCambioGanada = DIF_CAMBIO_GANADA,
        DifCambioPerdida = DIF_CAMBIO_PERDIDA,
        AcreedoresVarios = ACREEDORES_VARIOS,
    }
}
