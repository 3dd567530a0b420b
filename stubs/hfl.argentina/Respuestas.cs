// Stand-in for the Hasar 2G fiscal printer library (hfl.argentina): the answers to the status and
// data queries, filled from the stand-in printer's state.
using System;

namespace hfl.argentina
{
    public class EstadoAuxiliar
    {
        internal bool UltimoComprobanteFueCancelado;
        public bool getUltimoComprobanteFueCancelado() { return UltimoComprobanteFueCancelado; }
    }

    public class RespuestaConsultarEstado
    {
        internal int ComprobanteEnCurso, NumeroUltimoComprobante;
        public EstadoAuxiliar EstadoAuxiliar = new EstadoAuxiliar();
        /// <summary>Number the open document will get, 0 when none is open.</summary>
        public int getComprobanteEnCurso() { return ComprobanteEnCurso; }
        public int getNumeroUltimoComprobante() { return NumeroUltimoComprobante; }
    }

    public class RespuestaConsultarVersion
    {
        internal string VersionMotor;
        public string getVersionMotor() { return VersionMotor; }
    }

    public class RespuestaConsultarDatosInicializacion
    {
        internal string CUIT, RazonSocial, Registro, IngBrutos;
        internal DateTime FechaInicioActividades;
        internal int NumeroPos;
        internal HasarImpresoraFiscalRG3561.TiposDeResponsabilidadesImpresor ResponsabilidadIVA;
        public string getCUIT() { return CUIT; }
        public string getRazonSocial() { return RazonSocial; }
        public string getRegistro() { return Registro; }
        public DateTime getFechaInicioActividades() { return FechaInicioActividades; }
        public int getNumeroPos() { return NumeroPos; }
        public string getIngBrutos() { return IngBrutos; }
        public HasarImpresoraFiscalRG3561.TiposDeResponsabilidadesImpresor getResponsabilidadIVA() { return ResponsabilidadIVA; }
    }

    public class RespuestaConsultarFechaHora
    {
        internal DateTime Momento;
        public DateTime getFecha() { return Momento.Date; }
        public TimeSpan getHora() { return Momento.TimeOfDay; }
    }

    public class RespuestaConsultarCapacidadZetas
    {
        internal int CantidadDeZetasRemanentes;
        public int getCantidadDeZetasRemanentes() { return CantidadDeZetasRemanentes; }
    }
}
