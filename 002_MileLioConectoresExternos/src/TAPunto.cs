/*
 * Reads a discount card through the external TAPuntoICliente component and reports the card's
 * discount percentage plus cardholder data as an invoice property. The parameter string must hold
 * exactly one entry, from which the "RutaConfiuracion=" path to a KEY=VALUE configuration file is
 * taken. On the first read the component is created and configured from that file. Every read then
 * asks the component for a card and releases it in a finally block. The constructor already
 * performs one read, and RequestData performs another each time it is called; Config is the parsed
 * form of the file.
 */
namespace MileLio.ConectoresExternos
{
    using System;
    using System.IO;
    using System.Linq;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Exceptions;
    using MileLio.Commons.Utils;
    using TAPuntoICliente;

    public class TAPunto : IPropiedadExternaFacturaReader
    {
        private PropiedadExternaFacturaBasic resultado;
        /// <summary>
        /// Semicolon-separated; kept from the constructor and split again on every read.
        /// </summary>
        private string Parameters = null;

        private Config configuracion;
        /// <summary>
        /// Created on the first read and kept for later ones, so the configuration file is parsed
        /// only once per instance.
        /// </summary>
        private TAPuntoICliente.TAPunto ComponenteTA;

        public TAPunto(string parameters)
        {
            Parameters = parameters;
            LeerTarjeta();
        }

        public string Sistema
        {
            // Throws whenever it is read.
            get { throw new NotSupportedException(); }
        }

        public long IDReader
        {
            get { return 5; }
        }

        public bool RequestData()
        {
            return LeerTarjeta();
        }

        public string ImageAdress
        {
            // Fixed relative path, independent of the card read.
            get { return "./Images/groupon2.jpg"; }
        }

        public string ConnectionData
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public IPropiedadExternaFactura Result
        {
            get { return resultado; }
        }

        /// <summary>
        /// Sets the component to caller-side processing with no configuration screen and no
        /// printing, and passes it the company, till, warehouse and IP address from the file. Any
        /// failure, including those raised by the file reader, is rewrapped with the TALink
        /// initialization message.
        /// </summary>
        private void InicializarComponente(string rutaArchivoConfiguracion)
        {
            try
            {
                // Assigned before the file is read, so it stays set even if reading the file then
                // fails.
                ComponenteTA = new TAPuntoICliente.TAPunto();
                ComponenteTA.Componente = true;
                ComponenteTA.ComProcesa = TAPuntoICliente.TAPunto.COMP_PROCESA.Caller;

                configuracion = LeerArchivoConfiguracion(rutaArchivoConfiguracion);
                if (configuracion == null)
                    throw new BusinessException("Ocurrió un error al leer el archivo de configuración.", ExceptionType.Basic);

                ComponenteTA.Empresa = configuracion.Empresa;
                ComponenteTA.Caja = configuracion.Caja;
                ComponenteTA.Deposito = configuracion.Deposito;
                ComponenteTA.DireccionIP = configuracion.DireccionIP;
                ComponenteTA.HabConfig = false;
                ComponenteTA.Imprime = false;
            }
            catch (Exception ex)
            {
                throw new BusinessException("Ocurrió un error al tratar de inicializar el componente TALink.\n" + ex.Message, ExceptionType.Basic);
            }
        }

        /// <summary>
        /// Blank lines and lines starting with "#" are skipped. Every other line is split at its
        /// first "=" and both sides are trimmed, so "EMPRESA = 12" sets Empresa to "12". Unknown
        /// keys are ignored, and a later line for the same key overwrites an earlier one. EMPRESA,
        /// CAJA, DEPOSITO and DIRECCION_IP are required; RUBRO is optional.
        /// </summary>
        private Config LeerArchivoConfiguracion(string filename)
        {
            // Raised outside the try, so this message is not prefixed with the generic read error.
            if (!File.Exists(filename))
                throw new BusinessException(StringUtils.FormatString("No existe el archivo de configuración '{0}'.", filename), ExceptionType.Basic);

            Config configuracion = null;
            try
            {

                string[] lineasArchivo = System.IO.File.ReadAllLines(filename);
                configuracion = new Config();
                foreach (string linea in lineasArchivo)
                {
                    if (StringUtils.IsNullOrWhiteSpace(linea) || linea.StartsWith("#"))
                    {
                        continue;
                    }

                    // A line with no "=" makes IndexOf return -1 and Substring throw, which the
                    // catch below turns into a configuration error.
                    string clave = linea.Substring(0, linea.IndexOf("=")).Trim();
                    string valor = linea.Substring(linea.IndexOf("=") + 1).Trim();

                    switch (clave)
                    {
                        case "EMPRESA":
                            configuracion.Empresa = valor;
                            break;
                        case "CAJA":
                            configuracion.Caja = valor;
                            break;
                        case "DEPOSITO":
                            configuracion.Deposito = valor;
                            break;
                        case "DIRECCION_IP":
                            configuracion.DireccionIP = valor;
                            break;
                        case "RUBRO":
                            configuracion.Rubro = valor;
                            break;
                    }
                }

                if (StringUtils.IsNullOrWhiteSpace(configuracion.Empresa))
                    throw new BusinessException("No se configuró el parámetro 'EMPRESA' en el archivo de configuración de TALink.", ExceptionType.Basic);
                if (StringUtils.IsNullOrWhiteSpace(configuracion.Caja))
                    throw new BusinessException("No se configuró el parámetro 'CAJA' en el archivo de configuración de TALink.", ExceptionType.Basic);
                if (StringUtils.IsNullOrWhiteSpace(configuracion.Deposito))
                    throw new BusinessException("No se configuró el parámetro 'DEPOSITO' en el archivo de configuración de TALink.", ExceptionType.Basic);
                if (StringUtils.IsNullOrWhiteSpace(configuracion.DireccionIP))
                    throw new BusinessException("No se configuró el parámetro 'DIRECCION_IP' en el archivo de configuración de TALink.", ExceptionType.Basic);

            }
            catch (Exception ex)
            {
                // Also rewraps the missing-parameter errors above, so the caller sees both the
                // file name and the specific message.
                throw new BusinessException(StringUtils.FormatString("Ocurrió un error al leer el archivo de configuración '{0}'.", filename) + "\n" + ex.Message, ExceptionType.Basic);
            }

            return configuracion;
        }

        /// <summary>
        /// Returns true and fills resultado only when the component reports a card. Any exception,
        /// including the parameter and configuration errors raised here, is swallowed and gives
        /// false, which leaves resultado from the previous read unchanged.
        /// </summary>
        private bool LeerTarjeta()
        {
            try
            {
                // A null Parameters makes Split throw, which the catch turns into false.
                string[] argumentos = Parameters.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                if (StringUtils.IsNullOrWhiteSpace(Parameters) || argumentos.Length != 1)
                    throw new BusinessException("No se definieró el parámetro Directorio requerido por la interfaz TALINK.\n" +
                                                "    Parámetro Directorio = ruta del directorio de trabajo (formato C:\\xxx\\).",
                                                ExceptionType.Basic);

                string pathArchivoConfiguracion = "";

                // Without a "RutaConfiuracion=" entry the path stays empty, and the existence
                // check fails on it during initialization.
                foreach (string parametro in argumentos)
                    if (parametro.Contains("RutaConfiuracion="))
                        pathArchivoConfiguracion = parametro.Replace("RutaConfiuracion=", "");

                if (ComponenteTA == null)
                    InicializarComponente(pathArchivoConfiguracion);
                
                // Once this call returns true, the fields PorcDesc, BandaTarjetaId, Titular and CI
                // are read from the component.
                if (ComponenteTA.LeerTarjeta())
                {
                    resultado = new PropiedadExternaFacturaBasic(IDReader);
                    resultado.Autorizado = true;
                    resultado.Propiedad = "DESCUENTO";
                    // Stored as text, so a percentage of 10 becomes "10".
                    resultado.Resultado = ComponenteTA.PorcDesc.ToString();
                    resultado.DatosAdicionales.Add("BandaTarjetaId", ComponenteTA.BandaTarjetaId.ToString() ?? "");
                    resultado.DatosAdicionales.Add("TITULAR", ComponenteTA.Titular);
                    resultado.DatosAdicionales.Add("CI_TITULAR", ComponenteTA.CI);
                    return true;
                }
                return false;

            }
            catch (Exception) { return false; }
            finally
            {
                // Runs after every attempt, successful or not; an error while releasing replaces
                // the method's return value with an exception.
                try
                {
                    if (ComponenteTA != null)
                        ComponenteTA.Liberar();
                }
                catch (Exception) { throw new BusinessException("Ocurrió un error al liberar el componente TALink.", ExceptionType.Basic); }
            }
        }
    }

    /// <summary>
    /// Holds the values parsed by LeerArchivoConfiguracion; Rubro is stored but not passed to the
    /// component.
    /// </summary>
    public class Config
    {
        public Config() { }

        public string Empresa
        {
            get;
            set;
        }

        public string Caja
        {
            get;
            set;
        }

        public string Deposito
        {
            get;
            set;
        }

        public string DireccionIP
        {
            get;
            set;
        }

        public string Rubro
        {
            get;
            set;
        }
    }
}
