using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.IO;
using System.Windows;
using MileLio.Commons.Exceptions;
using System.Xml;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Clase que permite administrar las propiedades. 
    /// Las mismas se guardan en el archivo MileLioSales.exe.config en el applicationSettings. 
    /// Y las prpiedades por usuario se guardan con un guion bajo mas el codigo que corresponda. 
    /// </summary>
    public static class PropertiesManager
    {
        /// <summary>
        /// It is removed from saved values because they are stored inside an XML element.
        /// </summary>
        public const string XML_HEADER = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
        public const string CONNECTION_STRING = "ConnectionString";
        public const string CONTAINS_QUERY_MAX = "ContainsQueryMax";
        public const string USER_BARMANAGER_LAYOUT = "UserBarManagerLayout";
        public const string IMAGEN_FONDO = "ImagenFondo";
        public const string IMAGEN_FONDO_OPTION = "ImagenFondoOption";
        public const string LOGING_EMPRESA = "EmpresaID";
        public const string LOGING_SUCURSAL = "SucursalID";
        public const string LOGING_POS = "PosID";
        public const string POS_ADMITE_FACT_EMPLEADO = "POSAdmiteFactEmpleado";
        /// <summary>
        /// This is a prefix, so grid layout keys contain it followed by a grid name.
        /// </summary>
        public const string GRID_CONTROL_LAYOUT = "GridcontrolLayout_";
        public const string LOG_ERROR_ID = "LogErrorID";
        public const string ARQUEO_CAJA_VALORES = "ArqueoCajaValores";
        public const string ROTACION_STOCK_MOVIMIENTOS = "RotacionStockMovimientos";
        public const string IGNORE_MILELIO_CONNECTION_CONFIG_TXT = "IgnoreMilelioConnectionConfigTxt";
        public const string MILELIO_CONNECTION_CONFIG_TXT_PATH = "MilelioConnectionConfigTxtPath";

        /// <summary>
        /// The file named by the MilelioConnectionConfigTxtPath application setting comes first, when
        /// it exists. Then the file under C:\MileLio_Files takes precedence over the one at the root
        /// of C:. Null is returned when none exists.
        /// </summary>
        public static string GetMILELIO_CONNECTION_CONFIG_TXT_FILE_NAME()
        {
            string filn0 = GetStaticApplicationProperty(MILELIO_CONNECTION_CONFIG_TXT_PATH);
            if (filn0 != null && File.Exists(filn0))
                return filn0;
            string filn1 = @"C:\MileLio_Files\MileLio_Connection_Config.txt";
            string filn2 = @"C:\MileLio_Connection_Config.txt";
            if (File.Exists(filn1))
                return filn1;
            else if (File.Exists(filn2))
                return filn2;
            return null;
        }

        /// <summary>
        /// Enumerador de los tipos de propiedades. 
        /// Las de LOCAL_MACHINE se guardan en applicationSettings del exe.
        /// Las de CURRENT_USER se guardan en el userSettings y se agrega un guion bajo + el codigo (p.e. para usuario guarda _NombreVariable_3000)
        /// </summary>
        private enum Scope
        {
            StaticApplication,

            /// <summary>
            /// Propiedad de aplicación. Se guarda en el app.config sin agregarle nada al nombre
            /// </summary>
            Application,

            /// <summary>
            /// Propiedad de sucursal. Se guarda en el app.config y se le agrega _Sucursal_ más el id de la sucursal
            /// </summary>
            Sucursal,

            /// <summary>
            /// Propiedad de sucursal y Pos. Se guarda en el app.config y se le agrega _Sucursal_ más el id de la sucursal
            /// y _Pos_ + el Pos_ID
            /// </summary>
            Pos,

            /// <summary>
            /// Propiedad de usuario. Se guarda en el app.config y se le agrega _Usuario_ más el id del Usuario
            /// </summary>
            User
        }

        private static bool ExistsProperty(string key, long? id, Scope scope)
        {
            string prop = GetProperty(key, id, scope);
            return (prop != null);
        }

        /// <summary>
        /// Retorna true si existe la propiedad
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool ExistsStaticApplicationProperty(string key)
        {
            return ExistsProperty(key, null, Scope.StaticApplication);
        }

        /// <summary>
        /// Retorna true si existe la propiedad
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool ExistsApplicationProperty(string key)
        {
            return ExistsProperty(key, null, Scope.Application);
        }

        /// <summary>
        /// Retorna true si existe la propiedad
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool ExistsSucursalProperty(string key, long id)
        {
            return ExistsProperty(key, id, Scope.Sucursal);
        }

        /// <summary>
        /// Retorna true si existe la propiedad
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool ExistsUserProperty(string key, long id)
        {
            return ExistsProperty(key, id, Scope.User);
        }

        /// <summary>
        /// Retorna el valor de la propiedad con el nombre key en userSettings. 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string GetProperty(string key, long? id, Scope scope)
        {
            // Sucursal, Pos and User need an id because it is part of the stored key name.
            if ((scope == Scope.Application || scope == Scope.StaticApplication) == false && !id.HasValue)
                throw new ErrorDeProgramacionException("Se debe pasar un ID al GetProperty cuando el scope no es Application");

            // An id of 0 is rejected whenever an id is given.
            if (id.HasValue && id.Value == 0)
                throw new ErrorDeProgramacionException("No se puede pasar un ID = 0 al GetProperty()");

            Configuration config = null;
            // StaticApplication reads only the exe's own config file. The other scopes open the
            // merged per-user view, so values saved by this user are returned in place of the
            // exe's defaults.
            if (scope == Scope.StaticApplication)
                config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            else
                config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

            // StaticApplication reads the first section under applicationSettings. All other
            // scopes read userSettings/MileLio_Settings.
            SettingElementCollection elements = GetSettings(scope != Scope.StaticApplication, config);
            // Static properties use the raw key. Every other scope appends the scope name and the
            // id, so key "ImagenFondo" with scope Sucursal and id 12 becomes
            // "ImagenFondo_Sucursal_12", and Application becomes "ImagenFondo_Application".
            string keyval = scope == Scope.StaticApplication ? key : key + "_" + scope.ToString() + (id.HasValue ? "_" + id.Value.ToString() : "");

            SettingElement element = elements.Get(keyval);
            string value;
            if (element == null)
                return null;
            // Mono's merged per-user view keeps no value for a setting it inherits from the exe's own file.
            if (element.Value.ValueXml == null && scope != Scope.StaticApplication)
                element = GetSettings(true, ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None)).Get(keyval);

            // The value is returned as the inner XML markup of the stored value element, so XML
            // content such as layouts comes back as text. Surrounding whitespace is trimmed.
            value = element.Value.ValueXml.InnerXml;
            if (value == null)
                return value;
            else
                return value.Trim();
        }

        /// <summary>
        /// Recupera la propiedad dentro de la machine donde se ejecuta y no del usuario. 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetStaticApplicationProperty(string key)
        {
            return GetProperty(key, null, Scope.StaticApplication);
        }

        /// <summary>
        /// Recupera la propiedad dentro de la machine donde se ejecuta y no del usuario. 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetApplicationProperty(string key)
        {
            return GetProperty(key, null, Scope.Application);
        }

        /// <summary>
        /// Recupera la propiedad dentro de la machine donde se ejecuta y no del usuario. 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetSucursalProperty(string key, long id)
        {
            return GetProperty(key, id, Scope.Sucursal);
        }

        /// <summary>
        /// Recupera la propiedad dentro de la machine donde se ejecuta y no del usuario. 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetUserProperty(string key, long id)
        {
            return GetProperty(key, id, Scope.User);
        }

        /// <summary>
        /// Actualiza la propiedad en el userSettings
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private static void SaveProperty(string key, string value, long? id, Scope scope)
        {
            // StaticApplication values come only from the exe config and are read-only here.
            if (scope == Scope.StaticApplication)
                throw new ErrorDeProgramacionException("No se puede guardar una propiedad de scope StaticApplication");

            // An id of 0 is rejected for every scope except Application.
            if (scope != Scope.Application && id == 0)
                throw new ErrorDeProgramacionException("No se puede pasar un ID = 0 al SaveProperty()");

            // The value becomes the inner XML of a value element, and an XML declaration is not
            // allowed inside an element, so it is removed first.
            value = value.Replace(XML_HEADER, "");

            // Opening the per-user view makes Save write to the user's config file rather than the
            // exe's.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            SettingElementCollection elements = GetSettings(true, config);
            
            // This must build the name exactly as GetProperty does, or saved values will never be
            // found again.
            string keyval = key + "_" + scope.ToString() + (id.HasValue ? "_" + id.Value.ToString() : "");
            SettingElement element = new SettingElement(keyval, SettingsSerializeAs.String);

            element.Value.ValueXml = new XmlDocument().CreateElement("value");
            // Assigning InnerXml parses the value as XML, so plain text must not contain unescaped
            // markup characters such as an ampersand or a less-than sign.
            element.Value.ValueXml.InnerXml = value;


            elements.Add(element);
            config.Save();
        }

        /// <summary>
        /// Guarda una propiedad en el app.config a nivel de aplicación y sucursal para todos los POS.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SaveApplicationProperty(string key, string value)
        {
            SaveProperty(key, value, null, Scope.Application);
        }

        /// <summary>
        /// Guarda una propiedad en el app.config a nivel de aplicación y sucursal para todos los POS.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SaveSucursalProperty(string key, string value, long id)
        {
            SaveProperty(key, value, id, Scope.Sucursal);
        }

        /// <summary>
        /// Guarda una propiedad en el app.config a nivel de aplicación y sucursal para todos los POS.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SaveUserProperty(string key, string value, long id)
        {
            SaveProperty(key, value, id, Scope.User);
        }

        /// <summary>
        /// Elimina el BarManagerLayout seteando la key a string.empty.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void ClearUserBarManagerLayout(long userID)
        {
            // An empty string is stored rather than the key being removed, so ExistsUserProperty
            // still returns true afterwards.
            SaveUserProperty(USER_BARMANAGER_LAYOUT, "", userID);
        }

        /// <summary>
        /// Elimina el los Layouts de los gridcontrol seteando la key a string.empty.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void ClearUserGridsLayout(long userID)
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            SettingElementCollection settgings = GetSettings(true, config);
            var ienum = settgings.GetEnumerator();

            // Matches are collected first and removed after the loop, because removing from the
            // collection while enumerating it would break the enumerator.
            List<SettingElement> removablekeys = new List<SettingElement>();
            while (ienum.MoveNext())
            {
                var we = ienum.Current as SettingElement;
                var key = we.Name;
                // Only keys that contain "GridcontrolLayout_" and end in "User_" plus the id are
                // removed. For example, "GridcontrolLayout_Ventas_User_3" is removed for user 3,
                // while "GridcontrolLayout_Ventas_User_13" is kept.
                if (key.Contains(GRID_CONTROL_LAYOUT) && key.EndsWith(Scope.User.ToString() + "_" + userID.ToString()))
                    removablekeys.Add(ienum.Current as SettingElement);
            }
            removablekeys.ForEach(x => settgings.Remove(x));
            config.Save();
        }

        private static SettingElementCollection GetSettings(bool isUserSettings, Configuration config)
        {
            if (isUserSettings)
            {
                // Each missing section throws, naming the section that is missing.
                if (config.SectionGroups["userSettings"] == null)
                    throw new ErrorDeProgramacionException("userSettings no definido en AppConfig");

                if (config.SectionGroups["userSettings"].Sections["MileLio_Settings"] == null)
                    throw new ErrorDeProgramacionException("MileLio_Settings no definido en userSettings");

                return (config.SectionGroups["userSettings"].Sections["MileLio_Settings"] as ClientSettingsSection).Settings;
            }
            else
            {
                // Only the first section under applicationSettings is read, whatever its name.
                if (config.SectionGroups["applicationSettings"].Sections[0] == null)
                    throw new ErrorDeProgramacionException("applicationSettings.Sections[0] no definido");

                return (config.SectionGroups["applicationSettings"].Sections[0] as ClientSettingsSection).Settings;
            }
        }

        public static bool IgnoreMileLioConnectionConfigFile
        {
            get
            {
                // An absent setting counts as false. Any text other than true or false, in any
                // letter case, makes bool.Parse throw.
                string val = GetStaticApplicationProperty(IGNORE_MILELIO_CONNECTION_CONFIG_TXT);
                if (val == null)
                    return false;
                else
                    return bool.Parse(val);
            }
        }

        public static string GetLogingSucursal()
        {
            // The text file is used only when it exists and IgnoreMilelioConnectionConfigTxt is
            // not true.
            if (IgnoreMileLioConnectionConfigFile || GetMILELIO_CONNECTION_CONFIG_TXT_FILE_NAME() == null)
                return GetApplicationProperty(LOGING_SUCURSAL);
            else
            {
                StreamReader streamReader = null;
                try
                {
                    streamReader = File.OpenText(GetMILELIO_CONNECTION_CONFIG_TXT_FILE_NAME());
                    string line = null;
                    string sucursal = "";
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        // Lines starting with "#" and blank lines are skipped. Every other line
                        // must be KEY=VALUE. A line without "=" makes Substring throw, and the
                        // catch then falls back to the app.config value.
                        if(!(line.StartsWith("#") || StringUtils.IsNullOrWhiteSpace(line)))
                        {
                            // The key is not trimmed, so "SERVER =x" matches no case and is
                            // ignored.
                            string key = line.Substring(0, line.IndexOf("="));
                            string val = line.Substring(line.IndexOf("=") + 1);

                            switch (key)
                            {
                                case "USE_CONNECTION_FILE":
                                    // Reaching USE_CONNECTION_FILE=false returns the app.config
                                    // value at once, whatever other keys appeared before or after
                                    // it.
                                    if (!bool.Parse(val))
                                        return GetApplicationProperty(LOGING_SUCURSAL);
                                    break;
                                case "SALES_LOG_SUCURSAL_ID":
                                    // If the key repeats, the last occurrence wins.
                                    sucursal = val.Trim();
                                    break;
                            }
                        }
                    }
                    // A missing or blank SALES_LOG_SUCURSAL_ID falls back to the app.config value.
                    if (!StringUtils.IsNullOrWhiteSpace(sucursal))
                        return sucursal;

                    return GetApplicationProperty(LOGING_SUCURSAL);
                }
                catch 
                {
                    return GetApplicationProperty(LOGING_SUCURSAL);
                }
                finally
                {
                    // Close sits in its own try so a failure while closing cannot replace the
                    // value already being returned.
                    try
                    {
                        if (streamReader != null)
                            streamReader.Close();
                    }
                    catch { }
                }
            }
        }

        public static string GetLogingPOS()
        {
            if (IgnoreMileLioConnectionConfigFile || GetMILELIO_CONNECTION_CONFIG_TXT_FILE_NAME() == null)
                return GetApplicationProperty(LOGING_POS);
            else
            {
                StreamReader streamReader = null;
                try
                {
                    streamReader = File.OpenText(GetMILELIO_CONNECTION_CONFIG_TXT_FILE_NAME());
                    string line = null;
                    string pos = "";
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        if (!(line.StartsWith("#") || StringUtils.IsNullOrWhiteSpace(line)))
                        {
                            string key = line.Substring(0, line.IndexOf("="));
                            string val = line.Substring(line.IndexOf("=") + 1);

                            switch (key)
                            {
                                case "USE_CONNECTION_FILE":
                                    // This has the same rules as GetLogingSucursal, but reads
                                    // SALES_LOG_POS_ID instead.
                                    if (!bool.Parse(val))
                                        return GetApplicationProperty(LOGING_POS);
                                    break;
                                case "SALES_LOG_POS_ID":
                                    pos = val.Trim();
                                    break;
                            }
                        }
                    }
                    if (!StringUtils.IsNullOrWhiteSpace(pos))
                        return pos;

                    return GetApplicationProperty(LOGING_POS);
                }
                catch
                {
                    return GetApplicationProperty(LOGING_POS);
                }
                finally
                {
                    try
                    {
                        if (streamReader != null)
                            streamReader.Close();
                    }
                    catch { }
                }
            }
        }

        public static string GetConnectionString()
        {
            if (IgnoreMileLioConnectionConfigFile || GetMILELIO_CONNECTION_CONFIG_TXT_FILE_NAME() == null)
                return GetApplicationProperty(CONNECTION_STRING);
            else
            {
                StreamReader streamReader = null;
                string line = null;
                try
                {
                    streamReader = File.OpenText(GetMILELIO_CONNECTION_CONFIG_TXT_FILE_NAME());
                    string server = "";
                    string database = "";
                    bool IntegratedSecurity = false;
                    string username = "";
                    string password = "";
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        if (!(line.StartsWith("#") || StringUtils.IsNullOrWhiteSpace(line)))
                        {
                            string key = line.Substring(0, line.IndexOf("="));
                            string val = line.Substring(line.IndexOf("=") + 1);

                            switch (key)
                            {
                                case "USE_CONNECTION_FILE":
                                    // Here a non-boolean value makes bool.Parse throw, which shows
                                    // the error message and uses the app.config connection.
                                    if (!bool.Parse(val))
                                        return GetApplicationProperty(CONNECTION_STRING);
                                    break;
                                case "SERVER":
                                    server = val.Trim();
                                    break;
                                case "DATABASE":
                                    database = val.Trim();
                                    break;
                                case "INTEGRATED_SECURITY":
                                    // INTEGRATED_SECURITY must parse as true or false, with any
                                    // letter case, or the whole file is rejected.
                                    IntegratedSecurity = bool.Parse(val.Trim());
                                    break;
                                case "USERNAME":
                                    username = val.Trim();
                                    break;
                                case "PASSWORD":
                                    password = val.Trim();
                                    break;
                            }
                        }
                    }
                    SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
                    // With PersistSecurityInfo set to true, the password stays readable in the
                    // connection string after the connection opens.
                    sqlBuilder.PersistSecurityInfo = true;
                    sqlBuilder.DataSource = server;
                    sqlBuilder.InitialCatalog = database;
                    sqlBuilder.IntegratedSecurity = IntegratedSecurity;
                    sqlBuilder.UserID = username;
                    sqlBuilder.Password = password;
                    sqlBuilder.ConnectTimeout = 15;
                    // MultipleActiveResultSets lets several readers stay open on one connection.
                    // ConnectTimeout is in seconds.
                    sqlBuilder.MultipleActiveResultSets = true;

                    EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();
                    entityBuilder.Metadata = "res://*/EFModel.csdl|res://*/EFModel.ssdl|res://*/EFModel.msl";
                    entityBuilder.Provider = "System.Data.SqlClient";
                    // Entity Framework needs the SQL connection string wrapped in an entity
                    // connection string that carries the metadata and the provider name.
                    entityBuilder.ProviderConnectionString = sqlBuilder.ConnectionString;
                    return entityBuilder.ConnectionString;
                }
                catch(Exception ex)
                {
                    // The line variable holds the last line read. It is null if the failure
                    // happened after the whole file had been read.
                    System.Windows.MessageBox.Show(StringUtils.FormatString("Error al Leer el archivo de Conexión. Linea: {0}. Error: {1}. Se utilizará el app.config", line, ex.Message));
                    return GetApplicationProperty(CONNECTION_STRING);
                }
                finally
                {
                    try
                    {
                        if (streamReader != null)
                            streamReader.Close();
                    }
                    catch { }
                }
            }
        }
    }
}
