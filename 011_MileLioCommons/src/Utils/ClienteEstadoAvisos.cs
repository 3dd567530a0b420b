/*
 * Client notice states, from OK at 0 to CLEARING at 3.
 */
namespace MileLio.Commons.Utils
{
    public enum ClienteEstadoAvisos
    {
        OK,
        PRIMER_AVISO,
        SEGUNDO_AVISO,
        CLEARING
    }
}
