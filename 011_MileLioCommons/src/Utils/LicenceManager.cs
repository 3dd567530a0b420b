/*
 * Decides whether this machine may run the application, using two sources: a local licence file
 * next to the assembly and a licence web service. The file holds two lines. The first is the
 * processor id read through WMI. The second is a 14-character line: a six-digit last-connection
 * date, a two-digit check code and a six-digit licence date. CheckLicenceFile reads the file back
 * through SearchAndOpenLicenceFile, ValidateDates and ValidateCode. CheckWSLicenceSync runs the
 * web-service call on a BackgroundWorker, whose completion handler may create the file, and hands
 * back the answer through the static WSLicenceResult. All state is static, so every caller shares
 * the same worker field, client and result.
 */
using System;
using System.IO;
using System.Management;
using System.Security.Principal;
using System.Globalization;
using System.Reflection;
using MileLio.Commons.WSLicenceManager;
using System.ComponentModel;

namespace MileLio.Commons.Utils
{
    public class LicenceManager
    {
        //atributos
        private static string LicenceFileName = "Licence.txt";
        /// <summary>
        /// Two-digit year, month and day. Each date in the dates line takes six characters in this
        /// format, both when GenerateDateLine writes it and when ValidateDates parses it.
        /// </summary>
        private static string DATE_FORMAT = "yyMMdd";
        /// <summary>
        /// Evaluated once, when the class is first used, so a long-running process keeps the same
        /// value. It is the licence date written when the web service grants access and no file
        /// exists yet.
        /// </summary>
        private static DateTime DATE_WS = DateTime.Today.AddDays(30);
        /// <summary>
        /// Created lazily by GetWSInstance and then reused for every later call.
        /// </summary>
        private static WSLicenseManagerServiceSoapClient WsInstance = null;

        //parametros webservice
        private static string CodigoEmpresa;
        private static string CodigoSucursal;
        /// <summary>
        /// CPUId, NombrePC and UsuarioWindows are filled by LoadWSParameters just before each
        /// web-service call.
        /// </summary>
        private static string CPUId;
        private static string NombrePC;
        private static string UsuarioWindows;
        private static string NombreAplicacion;


        #region Verifico Licencia
        public static bool IsValidLicence(string codigoEmpresa, string codigoSucursal, string nombreAplicacion)
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// Starts the web-service check on a new BackgroundWorker and blocks the calling thread
        /// until it is done. The completion handler attached here is
        /// bgWorkerExpiredLicence_RunWorkerCompleted, which may also create the licence file.
        /// </summary>
        public static bool CheckWSLicenceSync()
        {
            bool result = false;
            bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerExpiredLicence_RunWorkerCompleted);
            bgWorker.RunWorkerAsync();
            // Spins until the worker is no longer busy, so the caller gets nothing back before
            // then. This is why LicenceMessage shows a wait message and a wait cursor around this
            // call.
            while (bgWorker.IsBusy)
            { }
            // A null result counts as no licence. That is what remains when the service call
            // throws or gives no answer.
            result = WSLicenceResult.HasValue ? WSLicenceResult.Value : false;
            return result;
        }

        /// <summary>
        /// Takes a dates line typed by the user. It replaces the second line of an existing file or
        /// becomes the second line of a new one. The answer is then read back from the file itself,
        /// so only a line that passes ValidateCode and ValidateDates on this processor gives true.
        /// </summary>
        public static bool EmergencyLicence(string licence)
        {
            bool result = false;
            try
            {
                string path = GetLicenceFilePath();
                if (File.Exists(path))
                    UpdateLicenceFile(licence);
                else
                    GenerateNewLicenceFile(licence);

                LicenceFileState licenceFileState = CheckLicenceFile();
                if (licenceFileState == LicenceFileState.VALID || licenceFileState == LicenceFileState.VALID_NEAR_TO_EXPIRE)
                    result = true;
            }
            catch (Exception)
            {
            }

            // Returns false when the written line does not validate, or when anything above threw.
            return result;
        }
        #endregion

        #region Archivo de licencia
        /// <summary>
        /// Maps the file's presence and content to a state. A missing file and any exception both
        /// give NOT_FOUND, so callers cannot tell a read error from an absent file.
        /// </summary>
        private static LicenceFileState CheckLicenceFile()
        {
            LicenceFileState result;
            try
            {
                string path = GetLicenceFilePath();
                if (File.Exists(path))
                {
                    result = SearchAndOpenLicenceFile(path);
                }
                else
                    result = LicenceFileState.NOT_FOUND;
            }
            catch (Exception)
            {
                result = LicenceFileState.NOT_FOUND;
            }

            return result;
        }
        #endregion

        #region WebService
        private static System.ComponentModel.BackgroundWorker bgWorker;

        /// <summary>
        /// Answer of the last web-service check: null while unknown, otherwise true or false. It is
        /// written on the worker thread by CheckWSLicence and again by the completion handler.
        /// </summary>
        private static bool? WSLicenceResult = null;

        /// <summary>
        /// Runs on the worker: asks the licence web service; without an answer there is no result.
        /// </summary>
        private static void CheckWSLicence()
        {
            // Cleared first so that a call which throws leaves null instead of the previous
            // answer.
            WSLicenceResult = null;
            LoadWSParameters();
            // An exception here propagates to bgWorker_DoWork, which swallows it.
            WSLicenceResult = GetWSInstance().CheckLicence(CodigoEmpresa, CodigoSucursal, CPUId, NombrePC, UsuarioWindows, NombreAplicacion);
        }
        #endregion 

        #region Ayudas Lectura - Escritura
        /// <summary>
        /// Busca el Path del archivo de licencia
        /// </summary>
        private static string GetLicenceFilePath()        
        {
            // CodeBase is a file URI, so the directory name still begins with a six-character
            // scheme prefix. The next line drops those six characters, which puts the licence file
            // in the assembly's folder.
            string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            path = path.Substring(6, path.Length - 6);
            path = System.IO.Path.Combine(path, LicenceFileName);
            return path;
        }

        /// <summary>
        /// Busca el archivo de control de licencia
        /// </summary>
        /// <returns></returns>
        private static LicenceFileState SearchAndOpenLicenceFile(string licenceFilePath)
        {
            LicenceFileState result;
            string fileCPUId = "";
            string fileDates = "";
            try
            {
                if (File.Exists(licenceFilePath))
                {
                    // Only the first line (processor id) and the second line (dates) are kept; any
                    // further lines are read and ignored. A one-line file leaves the dates empty,
                    // which ValidateDates turns into INVALID.
                    int lineNumber = 0;
                    string line;

                    //Leo el archivo de licencia
                    System.IO.StreamReader file = new System.IO.StreamReader(licenceFilePath);
                    while ((line = file.ReadLine()) != null)
                    {
                        if (lineNumber == 0)
                            fileCPUId = line;
                        else if (lineNumber == 1)
                            fileDates = line;
                        lineNumber++;
                    }
                    // A file whose first line differs from this machine's processor id is INVALID
                    // before its dates are even looked at.
                    file.Close();

                    //Si hay datos hago las validaciones necesarias
                    if (GetCPUId().Equals(fileCPUId))
                        result = ValidateDates(fileDates);
                    else
                        result = LicenceFileState.INVALID;
                }
                else
                {
                    result = LicenceFileState.NOT_FOUND;
                }
            }
            catch (Exception)
            {
                // A read error also counts as NOT_FOUND.
                result = LicenceFileState.NOT_FOUND;
            }
            return result;
        }

        /// <summary>
        /// Genera el archivo de licencia
        /// </summary>
        /// <returns></returns>
        private static bool GenerateNewLicenceFile(string licenceDates)
        {
            bool result = false;
            try
            {
                string path = GetLicenceFilePath();
                if (!string.IsNullOrEmpty(path))
                {
                    // Creating and closing the file first empties any existing file at the path,
                    // so the writes below start from a blank file.
                    File.Create(path).Close();

                    FileStream file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
                    var SwFileStream = new StreamWriter(file);

                    // Writes the two-line layout that SearchAndOpenLicenceFile reads: processor id
                    // first, then the dates line.
                    SwFileStream.WriteLine(GetCPUId());
                    SwFileStream.WriteLine(licenceDates);
                    SwFileStream.Close();
                }
            }
            catch (Exception)
            { }
            return result;
        }

        private static void SaveLicenceFile()
        { }

        /// <summary>
        /// Actualiza el archivo de licencia y genera el nuevo archivo de licencia
        /// </summary>
        /// <param name="licenceDates"></param>
        /// <returns></returns>
        private static bool UpdateLicenceFile(string licenceDates)
        {
            bool result = false;
            try
            {
                string path = GetLicenceFilePath();
                System.Text.StringBuilder output = new System.Text.StringBuilder();

                // Every line is copied back except the second, which is replaced. A file with
                // fewer than two lines is rewritten unchanged, and the method still returns true.
                string[] lines = File.ReadAllLines(path);
                for (int i=0;i <  lines.Length;i++)   
                {
                    if (i == 1)
                        lines[i] = licenceDates;
                    output.AppendLine(lines[i]);
                }
                
                File.WriteAllText(path, output.ToString());

                result = true;
            }
            catch (Exception)
            { }
            return result;
        }

        /// <summary>
        /// Valida los datos del archivo de licencias
        /// </summary>
        /// <param name="strDates"></param>
        /// <returns></returns>
        private static LicenceFileState ValidateDates(string strDates)
        {
            // Starts as INVALID. The same result comes from a null or empty line, a line shorter
            // than 14 characters, an unparsable date or a failed check code.
            LicenceFileState result = LicenceFileState.INVALID;
            try
            {
                if (!string.IsNullOrEmpty(strDates))
                {
                    // Both dates use the yyMMdd pattern under the es-UY culture. Characters 0–5
                    // hold the last connection date, 6–7 the check code and 8–13 the licence date.
                    CultureInfo ci = new CultureInfo("es-UY");

                    DateTime conexionDate = DateTime.ParseExact(strDates.Substring(0, 6), DATE_FORMAT, ci, DateTimeStyles.None);
                    DateTime licenceDate = DateTime.ParseExact(strDates.Substring(8, 6), DATE_FORMAT, ci, DateTimeStyles.None);
                    if (ValidateCode(strDates))
                    {
                        // More than five days left gives VALID. A date after today but within five
                        // days gives VALID_NEAR_TO_EXPIRE. A licence date of today or earlier
                        // stays INVALID. For example, a date three days ahead is near to expire,
                        // and one six days ahead is valid.
                        if (DateTime.Today.AddDays(5) < licenceDate)
                            result = LicenceFileState.VALID;
                        else
                        {
                            if (licenceDate > DateTime.Today && DateTime.Today.AddDays(5) >= licenceDate)
                                result = LicenceFileState.VALID_NEAR_TO_EXPIRE;
                        }
                    }
                }
            }
            catch (Exception)
            { }
            return result;
        }

        /// <summary>
        /// Valida el check sum de el archivo de licencias
        /// </summary>
        /// <param name="strDates"></param>
        /// <returns></returns>
        private static bool ValidateCode(string strDates)
        {
            bool result = false;
            try
            {
                // Indexes 6 and 7 hold the stored code. Every other character must be a digit, and
                // their sum must equal that code: if the twelve other digits add up to 23, indexes
                // 6 and 7 must read 23. A non-digit anywhere makes int.Parse throw, and the result
                // is false.
                int licenceCode = int.Parse(strDates.Substring(6, 2));
                int checkCode = 0;
                for (int x = 0; x < strDates.Length; x++)
                {
                    if (x != 6 && x != 7)
                        checkCode = checkCode + int.Parse(strDates.Substring(x, 1));
                }
                result = licenceCode == checkCode;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Genera la linea de fechas
        /// </summary>
        /// <param name="lastConexionDate"></param>
        /// <param name="licenceDate"></param>
        /// <returns></returns>
        private static string GenerateDateLine(DateTime lastConexionDate, DateTime licenceDate)
        {
            string result = "";
            // Builds the 14-character layout ValidateDates expects: six-digit connection date,
            // two-digit code, six-digit licence date. A code of 0, which GenerateCode returns on
            // any failure, gives an empty string instead.
            int licenceCode = GenerateCode(lastConexionDate, licenceDate);
            if (licenceCode > 0)
            {
                result += lastConexionDate.ToString(DATE_FORMAT);
                // Pads a single-digit code so the licence date always starts at index 8; for
                // example, a code of 7 is written as 07. GenerateCode sums eight single digits, so
                // it never exceeds 72 and never needs more than two characters.
                if (licenceCode < 10)
                    result += "0" + licenceCode.ToString();
                else
                    result += licenceCode.ToString();

                result += licenceDate.ToString(DATE_FORMAT);
            }
            return result;
        }

        /// <summary>
        /// Genera el codigo de control para el archivo de licencias
        /// </summary>
        /// <param name="lastConexionDate"></param>
        /// <param name="licenceDate"></param>
        /// <returns></returns>
        private static int GenerateCode(DateTime lastConexionDate, DateTime licenceDate)
        {
            int result = 0;
            try
            {
                // Adds up the first four characters of each date's default ToString() text, which
                // follows the current culture. If any of those characters is not a digit,
                // int.Parse throws and the code becomes 0.
                for (int x = 0; x < 4; x++)
                {
                    result += int.Parse(lastConexionDate.ToString().Substring(x, 1));
                    result += int.Parse(licenceDate.ToString().Substring(x, 1));
                }
            }
            catch (Exception)
            {
                result = 0;
            }

            return result;

        }
        #endregion

        #region WsLicenceManager

        /// <summary>
        /// Busco el Webservice
        /// </summary>
        /// <returns></returns>
        private static WSLicenseManagerServiceSoapClient GetWSInstance()
        {
            if (WsInstance == null)
                WsInstance = new WSLicenseManagerServiceSoapClient();
            return WsInstance;
        }

        /// <summary>
        /// Runs on the worker thread. Exceptions from the service call are swallowed here, so the
        /// completion handler sees no Error and a null Result.
        /// </summary>
        private static void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CheckWSLicence();
                e.Result = WSLicenceResult;
            }
            catch (Exception)
            { }
        }

        private static void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    WSLicenceResult = e.Result as bool?;
                    if (WSLicenceResult.HasValue && WSLicenceResult.Value)
                    {
                    }
                    else if (WSLicenceResult.HasValue && !WSLicenceResult.Value)
                    {
                    }
                }
                else
                {
                    //Error, no hay conexion con el ws de licencias
                    //Dejo asi, para que el usuario no se percate de que no hay conexion a internet
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Completion handler used by CheckWSLicenceSync. If no licence file exists yet, it creates
        /// one: on a true answer the licence date is DATE_WS, and on a false answer or an error it
        /// is DateTime.MinValue, which cannot validate. An existing file is left untouched in every
        /// branch.
        /// </summary>
        private static void bgWorkerExpiredLicence_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    // A null result, which bgWorker_DoWork sends after a failed call, matches
                    // neither branch below and leaves WSLicenceResult null.
                    WSLicenceResult = e.Result as bool?;
                    if (WSLicenceResult.HasValue && WSLicenceResult.Value)
                    {
                        if (!File.Exists(GetLicenceFilePath()))
                            GenerateNewLicenceFile(GenerateDateLine(DateTime.Today, DATE_WS));
                        else
                        { }
                        //ACCESO si me retorna true es que el usuario existe y tiene licencia disponible
                        WSLicenceResult = true;
                    }
                    else if (WSLicenceResult.HasValue && !WSLicenceResult.Value)
                    {
                        if (!File.Exists(GetLicenceFilePath()))
                            GenerateNewLicenceFile(GenerateDateLine(DateTime.Today, DateTime.MinValue));
                        else
                        { }
                        //ACCESO si me retorna false es que el usuario no existe o no tiene licencia disponible
                        WSLicenceResult = false;
                    }
                }
                else
                {
                    // An error is handled like a refusal.
                    if (!File.Exists(GetLicenceFilePath()))
                        GenerateNewLicenceFile(GenerateDateLine(DateTime.Today, DateTime.MinValue));
                    //ACCESO si no hay conexion a internet
                    WSLicenceResult = false;
                }
            }
            catch (Exception)
            { }
        }
        #endregion

        #region Ayuda WS
        /// <summary>
        /// Failures while reading the machine data are swallowed, so the call goes out with the
        /// earlier values or null.
        /// </summary>
        private static void LoadWSParameters()
        {
            try
            {
                CPUId = GetCPUId();
                NombrePC = Environment.MachineName;
                UsuarioWindows = WindowsIdentity.GetCurrent().Name;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// obtengo cpuId
        /// </summary>
        /// <returns></returns>
        private static string GetCPUId()
        {
            string result = "";
            // Queries WMI and keeps the ProcessorId of the first processor returned. If nothing is
            // returned, the id stays an empty string.
            var searcher = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor");
            var cpus = searcher.Get();
            foreach (ManagementObject item in cpus)
            {
                result = (string)item["ProcessorId"];
                break;
            }
            return result;
        }
        #endregion
    }
}
