// Stand-in for the Hasar 2G fiscal printer library (hfl.argentina, RG 3561 over Ethernet), which
// can't be had here. It is a printer of its own: one per address (only this machine, 127.0.0.1, is
// reachable), keeping the open document, its total and payments, the last number of each document
// type, the daily total, the Z closings and a journal of what it printed; queries answer from that
// state and commands out of order are rejected with HasarException, as the printer does.
using System;
using System.Collections.Generic;
using System.Net;
using hfl.argentina.Estados_Fiscales_RG3561;
using hfl.argentina.Hasar_Funcs;

namespace hfl.argentina
{
    public class HasarImpresoraFiscalRG3561
    {
        public enum TiposComprobante
        {
            FACTURA_A = 1, FACTURA_B, FACTURA_C, TIQUE, TIQUE_FACTURA_A, TIQUE_FACTURA_B, TIQUE_FACTURA_C,
            TIQUE_NOTA_DEBITO_A, TIQUE_NOTA_DEBITO_B, TIQUE_NOTA_DEBITO_C, NOTA_DE_CREDITO_A, NOTA_DE_CREDITO_B, NOTA_DE_CREDITO_C,
            TIQUE_NOTA_CREDITO_A, TIQUE_NOTA_CREDITO_B, TIQUE_NOTA_CREDITO_C, GENERICO,
            A = TIQUE_FACTURA_A, FacturaB = TIQUE_FACTURA_B, NotaDeCreditoA = TIQUE_NOTA_CREDITO_A, NotaDeCreditoB = TIQUE_NOTA_CREDITO_B,
            TIQUE_NOTA_DE_CREDITO_A = TIQUE_NOTA_CREDITO_A, TIQUE_NOTA_DE_CREDITO_B = TIQUE_NOTA_CREDITO_B, TiqueteNegocio = GENERICO
        }
        public enum ModosDeMonto { MODO_SUMA_MONTO, MODO_RESTA_MONTO, SumaTasaIVA = MODO_SUMA_MONTO }
        public enum ModosDePrecio { MODO_PRECIO_BASE, MODO_PRECIO_TOTAL, ImporteFinal = MODO_PRECIO_TOTAL }
        public enum ModosDePago { PAGAR, ANULAR, ImporteFinal = PAGAR }
        public enum TiposDeOperacionesGlobalesIVA { BONIFICACION, DESCUENTO_ANTICIPO, DEVOLUCION_ENVASES, COBRO_ANTICIPO, RECARGO, ExentoConIVA = BONIFICACION, RecargoIVA = RECARGO }
        public enum TipoReporte { REPORTE_Z, REPORTE_X, Z = REPORTE_Z, X = REPORTE_X }
        public enum TiposDeDocumentoCliente { TIPO_CI, TIPO_CUIL, TIPO_CUIT, TIPO_DNI, TIPO_LC, TIPO_LE, TIPO_NINGUNO, TIPO_PASAPORTE, DNI = TIPO_DNI, CUIT_CUIL = TIPO_CUIT, PASAPORTE = TIPO_PASAPORTE }
        public enum TiposDeResponsabilidadesCliente { RESPONSABLE_INSCRIPTO, ConsumidorFinal, ResponsableInscripto = RESPONSABLE_INSCRIPTO }
        public enum TiposDeResponsabilidadesImpresor { RESPONSABLE_INSCRIPTO, MONOTRIBUTO, MONOTRIBUTO_SOCIAL, NO_RESPONSABLE, EXENTO }
        public enum CondicionesIVA { GRAVADO, EXENTO }
        public enum ModosDeDisplay { DISPLAY_NO }
        public enum ModosDeImpuestosInternos { SIN_IMPUESTOS_INTERNOS }
        public enum TiposDeAjustes { BONIFICACION_DE_OPERACIONES_CON_ENVASES }
        public enum TipoReporteAuditoria { COMPLETO, RESUMIDO }
        public enum TiposDeCodigoDeBarras { UPC_A }
        public enum ImpresionNumeroCodigoDeBarras { IMPRIMIR_DEBAJO_DEL_CODIGO }
        public enum ImpresionCodigoDeBarras { IMPRIMIR }
        public enum TiposDeEstacion { AMBAS_ESTACIONES }
        public enum ZonasDeLineasDeUsuario { PIE_DE_PAGINA, PIE_GENERAL }
        public enum Configuracion { BloquearAutoimpresion }

        /// <summary>The printer itself, shared by every connection to its address.</summary>
        private class Equipo
        {
            public TiposComprobante? Abierto;
            public double Total, Pagado, AcumuladoJornada;
            public bool UltimoCancelado;
            public int Zetas;
            public const int CapacidadZetas = 2000;
            public readonly Dictionary<TiposComprobante, int> Ultimos = new Dictionary<TiposComprobante, int>();
            public readonly Dictionary<string, string> Zonas = new Dictionary<string, string>(), Configuracion = new Dictionary<string, string>();
            public readonly List<string> Diario = new List<string>(), Asociados = new List<string>();
            public string UltimoImpreso;
            public EstadoFiscal Fiscal = new EstadoFiscal();
            public readonly EstadoImpresora Impresora = new EstadoImpresora();
        }

        private static readonly Dictionary<string, Equipo> equipos = new Dictionary<string, Equipo>();
        private Equipo equipo;
        private int tiempoDeEspera, tiempoLecturaEscritura;
        private string registro;

        /// <summary>
        /// The timeouts and the log file name are only stored in this stub: no call waits on them
        /// and nothing is logged, whereas the library applies them to its connection and writes its
        /// log.
        /// </summary>
        public void establecerTiempoDeEspera(int ms) { tiempoDeEspera = ms; }
        public void establecerTiempoDeEsperaLecturaEscritura(int ms) { tiempoLecturaEscritura = ms; }
        public void archivoRegistro(string archivo) { registro = archivo; }

        /// <summary>
        /// This stub accepts only a loopback address and throws HasarException for any other
        /// without trying the network, unlike the library, which connects to the printer at
        /// whatever address it is given.
        /// </summary>
        public void conectar(string ip)
        {
            IPAddress direccion;
            if (!IPAddress.TryParse(ip, out direccion) || !IPAddress.IsLoopback(direccion))
                throw new HasarException("No se pudo conectar con la impresora fiscal en " + ip);
            lock (equipos)
            {
                if (!equipos.TryGetValue(ip, out equipo))
                    equipos[ip] = equipo = new Equipo();
            }
        }

        /// <summary>Runs a command on the printer: rejects it when the document state doesn't allow it
        /// and otherwise journals it (queries aside); the status words then tell what happened.</summary>
        private void Ejecutar(string comando, bool? requiereDocumento, Action accion = null)
        {
            if (equipo == null) throw new HasarException("No hay conexión con la impresora fiscal");
            var fiscal = new EstadoFiscal();
            try
            {
                if (requiereDocumento == true && equipo.Abierto == null) { fiscal.ErrorEstado = true; throw new HasarException(comando + ": STATE_NO_DOCUMENT_OPEN"); }
                if (requiereDocumento == false && equipo.Abierto != null) { fiscal.ErrorEstado = true; throw new HasarException(comando + ": STATE_DOCUMENT_OPEN"); }
                accion?.Invoke();
                if (requiereDocumento != null) equipo.Diario.Add(comando);
            }
            catch (HasarException ex) when (ex.Message.Contains("ARITHMETIC")) { fiscal.ErrorAritmetico = true; throw; }
            finally
            {
                fiscal.DocumentoAbierto = equipo.Abierto != null;
                fiscal.DocumentoFiscalAbierto = equipo.Abierto != null && equipo.Abierto != TiposComprobante.GENERICO;
                equipo.Fiscal = fiscal;
            }
        }

        private void Sumar(string comando, double monto)
        {
            Ejecutar(comando, true, () =>
            {
                if (Math.Round(monto, 2) == 0) throw new HasarException(comando + ": ARITHMETIC_ZERO_AMOUNT");
                if (Math.Round(equipo.Total + monto, 2) < 0) throw new HasarException(comando + ": ARITHMETIC_NEGATIVE_VAT");
                equipo.Total += monto;
            });
        }

        private static double Signo(ModosDeMonto modo) { return modo == ModosDeMonto.MODO_RESTA_MONTO ? -1 : 1; }

        public RespuestaConsultarEstado ConsultarEstado()
        {
            var r = new RespuestaConsultarEstado();
            Ejecutar("ConsultarEstado", null, () =>
            {
                r.ComprobanteEnCurso = equipo.Abierto == null ? 0 : UltimoNumero(equipo.Abierto.Value) + 1;
                r.EstadoAuxiliar.UltimoComprobanteFueCancelado = equipo.UltimoCancelado;
            });
            return r;
        }

        public RespuestaConsultarEstado ConsultarEstado(TiposComprobante tipo)
        {
            var r = new RespuestaConsultarEstado();
            Ejecutar("ConsultarEstado|" + tipo, null, () => r.NumeroUltimoComprobante = UltimoNumero(tipo));
            return r;
        }

        private int UltimoNumero(TiposComprobante tipo)
        {
            int n;
            return equipo.Ultimos.TryGetValue(tipo, out n) ? n : 0;
        }

        public void Cancelar()
        {
            Ejecutar("Cancelar", true, () => { equipo.Abierto = null; equipo.UltimoCancelado = true; });
        }

        public void ConfigurarZona(int linea, AtributosDeTexto atributos, string texto, TiposDeEstacion estacion, ZonasDeLineasDeUsuario zona)
        {
            Ejecutar("ConfigurarZona|" + zona + "|" + linea + "|" + texto, false, () =>
            {
                if (linea == 0 && texto == "Borrar")
                    foreach (var k in new List<string>(equipo.Zonas.Keys)) { if (k.StartsWith(zona + "|")) equipo.Zonas.Remove(k); }
                else
                    equipo.Zonas[zona + "|" + linea] = texto;
            });
        }

        /// <summary>A credit note opens only with the document it refers to loaded first; the loaded documents
        /// belong to the next document opened.</summary>
        public void AbrirDocumento(TiposComprobante tipo)
        {
            Ejecutar("AbrirDocumento|" + tipo, false, () =>
            {
                if (EsNotaDeCredito(tipo) && equipo.Asociados.Count == 0) throw new HasarException("AbrirDocumento: MISSING_ASSOCIATED_DOCUMENT");
                equipo.Abierto = tipo; equipo.Total = equipo.Pagado = 0; equipo.Asociados.Clear();
            });
        }

        public void CargarDocumentoAsociado(int linea, TiposComprobante tipo, int puntoDeVenta, int numero)
        {
            Ejecutar("CargarDocumentoAsociado|" + linea + "|" + tipo + "|" + puntoDeVenta + "-" + numero, false, () => equipo.Asociados.Add(tipo + " " + puntoDeVenta + "-" + numero));
        }

        private static bool EsNotaDeCredito(TiposComprobante tipo)
        {
            return tipo == TiposComprobante.NOTA_DE_CREDITO_A || tipo == TiposComprobante.NOTA_DE_CREDITO_B || tipo == TiposComprobante.NOTA_DE_CREDITO_C
                || tipo == TiposComprobante.TIQUE_NOTA_CREDITO_A || tipo == TiposComprobante.TIQUE_NOTA_CREDITO_B || tipo == TiposComprobante.TIQUE_NOTA_CREDITO_C;
        }

        public void CargarDatosCliente(string razonSocial, string documento, TiposDeResponsabilidadesCliente responsabilidad, TiposDeDocumentoCliente tipoDocumento, string domicilio, string linea2, string linea3, string linea4)
        {
            Ejecutar("CargarDatosCliente|" + razonSocial + "|" + tipoDocumento + " " + documento + "|" + responsabilidad + "|" + domicilio, false);
        }

        /// <summary>
        /// The text attributes are ignored here and only the text is journaled, whereas the printer
        /// prints the line centred, bold or double width as asked.
        /// </summary>
        public void ImprimirTextoFiscal(AtributosDeTexto atributos, string texto)
        {
            Ejecutar("ImprimirTextoFiscal|" + texto, true);
        }

        /// <summary>
        /// The document total grows by quantity times price alone, whatever VAT rate, condition or
        /// price mode is passed; the printer adds VAT to a base price, which this stub never does.
        /// </summary>
        public void ImprimirItem(string descripcion, double cantidad, double precio, CondicionesIVA condicion, double alicuota, ModosDeMonto modoMonto,
            ModosDeImpuestosInternos modoImpuestos, double impuestosInternos, ModosDeDisplay display, ModosDePrecio modoPrecio, string codigo)
        {
            Sumar("ImprimirItem|" + descripcion + "|" + cantidad + "|" + precio + "|" + alicuota, Signo(modoMonto) * cantidad * precio);
        }

        public void ImprimirDescuentoItem(string descripcion, double monto, ModosDeDisplay display, ModosDePrecio modoPrecio)
        {
            Sumar("ImprimirDescuentoItem|" + descripcion + "|" + monto, -monto);
        }

        public void ImprimirAnticipoBonificacionEnvases(string descripcion, double monto, CondicionesIVA condicion, double alicuota, ModosDeImpuestosInternos modoImpuestos,
            double impuestosInternos, ModosDeDisplay display, ModosDePrecio modoPrecio, string codigo, TiposDeOperacionesGlobalesIVA operacion)
        {
            bool suma = operacion == TiposDeOperacionesGlobalesIVA.COBRO_ANTICIPO || operacion == TiposDeOperacionesGlobalesIVA.RECARGO;
            Sumar("ImprimirAnticipoBonificacionEnvases|" + operacion + "|" + descripcion + "|" + monto, suma ? monto : -monto);
        }

        public void ImprimirAjuste(string descripcion, double monto, ModosDeDisplay display, ModosDePrecio modoPrecio, string codigo, TiposDeAjustes ajuste)
        {
            Sumar("ImprimirAjuste|" + descripcion + "|" + monto, -monto);
        }

        public void ImprimirPago(string descripcion, double monto, ModosDePago modo)
        {
            Ejecutar("ImprimirPago|" + descripcion + "|" + monto + "|" + modo, true, () => equipo.Pagado += modo == ModosDePago.ANULAR ? -monto : monto);
        }

        public void CerrarDocumento()
        {
            Ejecutar("CerrarDocumento", true, () =>
            {
                var tipo = equipo.Abierto.Value;
                equipo.Ultimos[tipo] = UltimoNumero(tipo) + 1;
                if (tipo != TiposComprobante.GENERICO) equipo.AcumuladoJornada += EsNotaDeCredito(tipo) ? -equipo.Total : equipo.Total;
                equipo.UltimoImpreso = tipo + " " + equipo.Ultimos[tipo];
                equipo.Abierto = null;
                equipo.UltimoCancelado = false;
            });
        }

        public void ImprimirTextoGenerico(AtributosDeTexto atributos, string texto)
        {
            Ejecutar("ImprimirTextoGenerico|" + texto, true);
        }

        public void CargarCodigoBarras(TiposDeCodigoDeBarras tipo, string codigo, ImpresionNumeroCodigoDeBarras numero, ImpresionCodigoDeBarras impresion)
        {
            Ejecutar("CargarCodigoBarras|" + tipo + "|" + codigo, true);
        }

        public EstadoFiscal ObtenerUltimoEstadoFiscal() { return equipo.Fiscal; }

        public EstadoImpresora ObtenerUltimoEstadoImpresora() { return equipo.Impresora; }

        public double ConsultarAcumuladosMemoriaDeTrabajo()
        {
            double r = 0;
            Ejecutar("ConsultarAcumuladosMemoriaDeTrabajo", null, () => r = equipo.AcumuladoJornada);
            return r;
        }

        /// <summary>
        /// Returns a fixed version without asking any printer, even before conectar, and leaves the
        /// status words untouched, unlike the library, which queries the connected printer.
        /// </summary>
        public RespuestaConsultarVersion ConsultarVersion()
        {
            return new RespuestaConsultarVersion { VersionMotor = "RG3561 3.10" };
        }

        /// <summary>Fiscalisation data of the stand-in printer.</summary>
        public RespuestaConsultarDatosInicializacion ConsultarDatosInicializacion()
        {
            return new RespuestaConsultarDatosInicializacion
            {
                CUIT = "30000000007", RazonSocial = "IMPRESORA DE PRUEBA", Registro = "SMH250" + "0000000001", IngBrutos = "0",
                FechaInicioActividades = new DateTime(2020, 1, 1), NumeroPos = 1, ResponsabilidadIVA = TiposDeResponsabilidadesImpresor.RESPONSABLE_INSCRIPTO
            };
        }

        /// <summary>
        /// Answers with this computer's clock rather than the printer's own clock, and needs no
        /// connection.
        /// </summary>
        public RespuestaConsultarFechaHora ConsultarFechaHora()
        {
            return new RespuestaConsultarFechaHora { Momento = DateTime.Now };
        }

        public void CerrarJornadaFiscal(TipoReporte tipo)
        {
            Ejecutar("CerrarJornadaFiscal|" + tipo, false, () =>
            {
                if (tipo != TipoReporte.REPORTE_Z) return;
                if (equipo.Zetas >= Equipo.CapacidadZetas) throw new HasarException("CerrarJornadaFiscal: FISCAL_MEMORY_FULL");
                equipo.Zetas++;
                equipo.AcumuladoJornada = 0;
            });
        }

        public void ReportarZetasPorFecha(DateTime desde, DateTime hasta, TipoReporteAuditoria tipo)
        {
            Ejecutar("ReportarZetasPorFecha|" + desde.ToString("yyMMdd") + "|" + hasta.ToString("yyMMdd") + "|" + tipo, false);
        }

        public void ReportarZetasPorNumeroZeta(short desde, short hasta, TipoReporteAuditoria tipo)
        {
            Ejecutar("ReportarZetasPorNumeroZeta|" + desde + "|" + hasta + "|" + tipo, false, () =>
            {
                if (desde < 1 || desde > hasta || hasta > equipo.Zetas) throw new HasarException("ReportarZetasPorNumeroZeta: INVALID_RANGE");
            });
        }

        public void PedirReimpresion()
        {
            Ejecutar("PedirReimpresion|" + equipo?.UltimoImpreso, false, () =>
            {
                if (equipo.UltimoImpreso == null) throw new HasarException("PedirReimpresion: NO_DOCUMENT");
            });
        }

        public RespuestaConsultarCapacidadZetas ConsultarCapacidadZetas()
        {
            var r = new RespuestaConsultarCapacidadZetas();
            Ejecutar("ConsultarCapacidadZetas", null, () => r.CantidadDeZetasRemanentes = Equipo.CapacidadZetas - equipo.Zetas);
            return r;
        }

        public void ConfigurarImpresoraFiscal(Configuracion configuracion, string valor)
        {
            Ejecutar("ConfigurarImpresoraFiscal|" + configuracion + "|" + valor, false, () => equipo.Configuracion[configuracion.ToString()] = valor);
        }
    }
}
