using MileLio.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Text;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Extension and static helpers for text, CSV tokens, fixed-width export lines, counters over
    /// '0'-'9' and 'A'-'Z', and Spanish number words.
    /// </summary>
    public static class StringUtils
    {
        //Para no seguirme complicando, hago extensiónes de string.IsNullOrWhiteSpace 
        public static bool IsNullOrWhiteSpace(this string str) => string.IsNullOrWhiteSpace(str);

        /// <summary>
        /// A null str throws, because str.Length is read first. char.IsWhiteSpace also matches
        /// tabs, line breaks and non-breaking spaces, not just ' '.
        /// </summary>
        public static string RemoveAllWhiteSpace(this string str)
        {
            StringBuilder sb = new System.Text.StringBuilder(str.Length);
            foreach (char c in str)
            {
                if (!char.IsWhiteSpace(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }
        public static bool IsNullOrEmpty(this string str) => string.IsNullOrEmpty(str);

        /// <summary>
        /// A null list counts as empty, so callers need no separate null check.
        /// </summary>
        public static bool IsEmpty<T>(this List<T> list) => list == null || !list.Any();
        /// <summary>
        /// Convierte una lista en el texto con lo items de la lista separado por el caracter separator.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string Flatten<T>(this IEnumerable<T> list, string separator)
        {
            if (list == null)
                return null;

            StringBuilder result = new StringBuilder();
            var maxIndex = list.Count();
            for (int i = 0; i < maxIndex; i++)
            {
                result.Append(list.ElementAt(i));
                if (i < maxIndex - 1)
                    result.Append(separator);
            }
            return result.ToString();
        }
        /// <summary>
        /// Uses the current culture. Placeholders beyond parameters.Length throw FormatException.
        /// </summary>
        public static string FormatString(this string str, params object[] parameters)
        {
            return string.Format(str, parameters);
        }
        /// <summary>
        /// Returns the value after "key=" up to the next ';' or the end of the string. For example,
        /// "Server=a;Database=b" with "Database" gives "b". The key is matched case-sensitively and
        /// the first match wins.
        /// </summary>
        public static string GetItemFromConnectionString(string connectionStr, string key)
        {
            // The '=' is part of the search, so the value starts right after it.
            key += "=";
            if (string.IsNullOrWhiteSpace(connectionStr))
                return string.Empty;
            try
            {
                string parteConnection = connectionStr.Substring(connectionStr.IndexOf(key));
                int endIndex = parteConnection.IndexOf(";");
                // The last pair usually has no trailing ';', so its value runs to the end of the
                // string.
                if (endIndex < 0)
                    endIndex = parteConnection.Length;
                parteConnection = parteConnection.Substring(key.Length, endIndex - key.Length);
                return parteConnection;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Null pads as "", giving totalWidth padding chars. Longer text is returned whole, not
        /// cut.
        /// </summary>
        public static string PadLeftWithNull(this string str, int totalWidth, char paddingChar = ' ')
        {
            if (str == null)
                str = "";
            return str.PadLeft(totalWidth, paddingChar);
        }
        public static string PadRightWithNull(this string str, int totalWidth, char paddingChar = ' ')
        {
            if (str == null)
                str = "";
            return str.PadRight(totalWidth, paddingChar);
        }

        /// <summary>
        /// Null gives "", not null. With "ABCDEF" and 4, this returns "ABCD" when trauncateEnd is
        /// true, or "CDEF" when it is false. maxLength must not be negative.
        /// </summary>
        public static string LimitMaxLength(this string str, int maxLength, bool trauncateEnd = true)
        {
            if (str == null)
                return "";
            if (str.Length > maxLength)
            {
                if (trauncateEnd)
                    return str.Substring(0, maxLength);
                return str.Substring(str.Length - maxLength);
            }
            return str;
        }

        /// <summary>
        /// Regresa el string sin espacios, puntos y diagonales.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string QuitSpaces_Dots_Dash(this string str)
        {
            if (str == null)
                return "";
            return str.Replace(" ", "").Replace(".", "").Replace("-", "");
        }

        /// <summary>
        /// The fixed en-US culture always gives '.' as the decimal mark, with no grouping and
        /// rounding to two places. For example, 1234.567 gives "1234.57".
        /// </summary>
        public static string ToEnUsString(this double number)
        {
            return number.ToString("0.00", new CultureInfo("en-US"));
        }

        public static string ToEnUsString(this decimal number)
        {
            return number.ToString("0.00", new CultureInfo("en-US"));
        }
 
        /// <summary>
        /// The hash bytes are read back as ASCII text, not hex. Input characters outside ASCII are
        /// encoded before hashing. Changing either encoding or the removal step changes every
        /// result, so earlier stored values would stop matching.
        /// </summary>
        public static string EncryptMD5(this string str, bool removeEscapeCharacters = true)
        {
            MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

            //compute hash from the bytes of text
            byte[] textBytes = System.Text.ASCIIEncoding.ASCII.GetBytes(str);
            byte[] hash = md5.ComputeHash(textBytes);
            string result = System.Text.ASCIIEncoding.ASCII.GetString(hash);

            // Stripping quotes, backslash and control characters can leave fewer than 16
            // characters.
            if (removeEscapeCharacters)
                return RemoveEscapeCharacters(result);
            return result;
        }
        
        /// <summary>
        /// Only these ten characters are removed; other control characters stay. A null str throws.
        /// </summary>
        public static string RemoveEscapeCharacters(this string str)
        {
            return str.Replace("\"", "")
                    .Replace("'", "")
                    .Replace(@"\", "")
                    .Replace("\r", "")
                    .Replace("\n", "")
                    .Replace("\t", "")
                    .Replace("\a", "")
                    .Replace("\b", "")
                    .Replace("\f", "")
                    .Replace("\v", "");
        }

        /// <summary>
        /// Null stays null. LastCharacters depends on that and checks for null afterwards.
        /// </summary>
        public static string TrimOrEmpty(this string str)
        {
            if (str == null)
                return null;
            return str.Trim();
        }

        /// <summary>
        /// Null and whitespace-only strings both count as "", so they compare equal. For example, "
        /// abc " equals "ABC". Upper-casing uses the current culture.
        /// </summary>
        public static bool EqualsIgnoreCaseTrimmed(this string str1, string str2)
        {
            if (str1 == null)
                str1 = "";
            str1 = str1.Trim().ToUpper();

            if (str2 == null)
                str2 = "";
            str2 = str2.Trim().ToUpper();

            return str1.Equals(str2);
        }
        /// <summary>
        /// Same as EqualsIgnoreCaseTrimmed but with no trimming: null equals "", while " a" does
        /// not equal "A".
        /// </summary>
        public static bool EqualsIgnoreCase(this string str1, string str2)
        {
            if (str1 == null)
                str1 = "";
            str1 = str1.ToUpper();

            if (str2 == null)
                str2 = "";
            str2 = str2.ToUpper();

            return str1.Equals(str2);
        }

        /// <summary>
        /// Null stays null rather than becoming "".
        /// </summary>
        public static string ToStringOrEmpty(this object obj)
        {
            if (obj == null)
                return null;
            return obj.ToString();
        }
        public static string ParamAsString<T>(this Expression<Func<T, object>> selector) => TransformSelector(selector);
        /// <summary>
        /// Keeps only the last member name. For example, x =&gt; x.Address.City gives "City".
        /// </summary>
        public static string RaisePropertyChangedAsString<T>(this Expression<Func<T, object>> selector) => TransformSelector(selector, false);
        public static string ParamAsString<T, T2>(this Expression<Func<T, T2>> selector) => TransformSelector(selector);
        public static string ParamAsString<T>(this Expression<Func<T, ISTEntity>> selector) => TransformSelector(selector);
        /// <summary>
        /// Turns the lambda body text into a member path. For example, x =&gt; x.Customer.Name
        /// gives "Customer.Name", and a boxed x =&gt; x.Id, printed as "Convert(x.Id)", gives "Id".
        /// </summary>
        private static string TransformSelector(LambdaExpression selector, bool useFirstIndexOf = true)
        {
            string result = selector.Body.ToString(); 
            // Mono prints a conversion with its type, "Convert(x.A, Object)", and an extension call after its source,
            // "x.A.First().B" or "x.A.ElementAt(0).B"; both are brought to the forms handled below. A Select on a
            // collection, "x.A.Select(y => y.B)", names the path "A.B".
            result = System.Text.RegularExpressions.Regex.Replace(result, @", [\w.]+\)", ")");
            result = System.Text.RegularExpressions.Regex.Replace(result, @"\.Select\(\w+ => \w+", "");
            // Removes calls that take no argument or only digits, such as ".First()" or
            // ".ElementAt(0)", so the path continues through them.
            result = System.Text.RegularExpressions.Regex.Replace(result, @"\.\w+\(\d*\)", "");
            result = result.Replace("get_Item(0).", "");
            // Removes every ')' that is left, including the one closing a Select.
            result = result.Replace("Convert(", "").Replace(")", "");

            // The first-dot cut drops only the lambda parameter ("x."), keeping nested paths. Text
            // with no dot at all is returned whole, because IndexOf gives -1.
            if (useFirstIndexOf)
            {
                int index = result.IndexOf(".");
                return result.Substring(index + 1);
            }
            else
            {
                int index = result.LastIndexOf(".");
                return result.Substring(index + 1);
            }
        }
        /// <summary>
        /// A null array gives null and an empty array gives an empty array. Each name uses the
        /// first-dot rule.
        /// </summary>
        public static string[] ParamsAsString<T>(this Expression<Func<T, object>>[] selectors)
        {
            if (selectors == null)
                return null;

            string[] result = new string[selectors.Length];
            for (int i = 0; i < selectors.Length; i++)
                result[i] = ParamAsString(selectors[i]);
            return result;

        }

        public static string[] ParamsAsString<T>(this Expression<Func<T, ISTEntity>>[] selectors)
        {
            if (selectors == null)
                return null;

            string[] result = new string[selectors.Length];
            for (int i = 0; i < selectors.Length; i++)
                result[i] = ParamAsString(selectors[i]);
            return result;
        }

        /// <summary>
        /// Muestra un array de string como una lista separado por comas ",".
        /// </summary>
        /// <param name="selectors"></param>
        /// <returns></returns>
        public static string ParamsToString(this string[] selectors)
        {
            string result = "";
            if (selectors != null)
            {
                foreach(string str in selectors)
                    result += str + ", ";
                // Cuts the trailing ", " after the last item. An empty array leaves result empty,
                // so nothing is cut.
                if (result.Length > 1)
                  result = result.Substring(0, result.Length - 2);
            }
            return result;
        }
        /// <summary>
        /// Parsea un array recibiendo un índice que referencia tanto al array, como a una propiedad del objeto, utilizada por los metodos de exportación a CSV para remover comillas dobles y espacios en blanco del principio y final del elemento, retorna null si index == -1.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        /// <param name="eliminarComillas"></param>
        /// <param name="trim"></param>
        /// <returns></returns>
        public static string GetToken(this string[] array, int index, bool eliminarComillas = true, bool trim = true)
        {
            if (index >= 0)
            {
                if (index >= array.Length)
                    throw new Exception($"Error de índices: No existe el indice {index} en un array de {array.Length}");

                string val = array[index];

                // Quotes are removed only when the value both starts and ends with one. Trimming
                // happens afterwards, so "\" abc \"" gives "abc".
                if (eliminarComillas == true && val.StartsWith("\"") && val.EndsWith("\""))
                    val = val.Substring(1, val.Length - 2);

                if (trim == true)
                    val = val.TrimOrEmpty();

                return val;
            }

            return null;
        }
      
        /// <summary>
        /// Método utilizado por los metodos ToEntity de los servicios de exportación a CSV para obtener un valor string a partir de un array de string.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="orderedFields">Orden de los campos utilizados en el archivo CSV</param>
        /// <param name="fieldName">columna que se desea extraer</param>
        /// <param name="required">Indica si el campo es requerido</param>
        /// <returns></returns>
        public static string GetStringTokenFromOrderedFields(this string[] array, List<string> orderedFields, string fieldName, bool required)
        {
            int index = orderedFields.IndexOf(fieldName);

            string val = GetToken(array, index);

            if (required && val.IsNullOrWhiteSpace())
                throw new ArgumentNullException(fieldName);

            return val;
        }

      
        /// <summary>
        /// Método utilizado por los metodos ToEntity de los servicios de exportación a CSV para obtener un valor decimal a partir de un array de string.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="orderedFields">Orden de los campos utilizados en el archivo CSV</param>
        /// <param name="fieldName">columna que se desea extraer</param>
        /// <param name="required">Indica si el campo es requerido</param>
        /// <returns></returns>
        public static decimal? GetDecimalTokenFromOrderedFields(this string[] array, List<string> orderedFields, string fieldName, bool required)
        {
            // Only an absent column gives null. An empty cell reaches Parse and throws the wrapped
            // error.
            string val = GetStringTokenFromOrderedFields(array, orderedFields, fieldName, required);

            if (val == null)
                return null;
            // A comma is treated as the decimal mark, so "1,5" is parsed as "1.5".
            val = val.Replace(",", ".");
            try
            {
                return decimal.Parse(val);
            }
            catch (Exception)
            {
                throw new Exception("Error al convertir el valor {0} a decimal.".FormatString(val));
            }
        }

        /// <summary>
        /// Método utilizado por los metodos ToEntity de los servicios de exportación a CSV para obtener un valor entero a partir de un array de string.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="orderedFields">Orden de los campos utilizados en el archivo CSV</param>
        /// <param name="fieldName">columna que se desea extraer</param>
        /// <param name="required">Indica si el campo es requerido</param>
        /// <returns></returns>
        public static long? GetLongTokenFromOrderedFields(this string[] array, List<string> orderedFields, string fieldName, bool required)
        {
            string val = GetStringTokenFromOrderedFields(array, orderedFields, fieldName, required);

            if (val == null)
                return null;

            try
            {
                // A '$' sign is dropped, so "$1500" gives 1500. Decimal points and digit grouping
                // still fail.
                return long.Parse(val.Replace("$", ""));
            }
            catch (Exception)
            {
                throw new Exception("Error al convertir el valor {0} a número entero.".FormatString(val));
            }
        }

        /// <summary>
        /// Método utilizado por los metodos ToEntity de los servicios de exportación a CSV para obtener un valor booleano a partir de un array de string.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="orderedFields">Orden de los campos utilizados en el archivo CSV</param>
        /// <param name="fieldName">columna que se desea extraer</param>
        /// <param name="required">Indica si el campo es requerido</param>
        /// <returns></returns>
        public static bool? GetBooleanTokenFromOrderedFields(this string[] array, List<string> orderedFields, string fieldName, bool required)
        {
            string val = GetStringTokenFromOrderedFields(array, orderedFields, fieldName, required);

            if (val == null)
                return null;

            // Unlike the numeric helpers, a blank cell gives null here, because GetBoolean returns
            // null for whitespace.
            return val.GetBoolean();
        }
        /// <summary>
        /// Trims first, so surrounding spaces are not counted. For example, " 12345 " with 3 gives
        /// "345". Null gives "".
        /// </summary>
        public static string LastCharacters(this string str, int charactersToTake)
        {
            str = str.TrimOrEmpty();

            if (str == null)
                return "";
            if (str.Length < charactersToTake)
                return str;

            return str.Substring(str.Length - charactersToTake);
        }
        /// <summary>
        /// The apostrophe becomes a space. Only the acute, grave, diaeresis and circumflex vowels,
        /// ñ and ç are folded; any other non-ASCII letter is kept.
        /// </summary>
        public static string ToUniversalCharacters(this string texto)
        {
            if (texto == null)
                return null;

            texto = texto.Replace("'", " ");
            texto = texto.Replace("á", "a");
            texto = texto.Replace("é", "e");
            texto = texto.Replace("í", "i");
            texto = texto.Replace("ó", "o");
            texto = texto.Replace("ú", "u");
            texto = texto.Replace("ñ", "n");
            texto = texto.Replace("ç", "c");
            texto = texto.Replace("Á", "A");
            texto = texto.Replace("É", "E");
            texto = texto.Replace("Í", "I");
            texto = texto.Replace("Ó", "O");
            texto = texto.Replace("Ú", "U");
            texto = texto.Replace("Ñ", "N");
            texto = texto.Replace("Ç", "C");

            texto = texto.Replace("à", "a");
            texto = texto.Replace("è", "e");
            texto = texto.Replace("ì", "i");
            texto = texto.Replace("ò", "o");
            texto = texto.Replace("ù", "u");
            texto = texto.Replace("À", "A");
            texto = texto.Replace("È", "E");
            texto = texto.Replace("Ì", "I");
            texto = texto.Replace("Ò", "O");
            texto = texto.Replace("Ù", "U");

            texto = texto.Replace("ä", "a");
            texto = texto.Replace("ë", "e");
            texto = texto.Replace("ï", "i");
            texto = texto.Replace("ö", "o");
            texto = texto.Replace("ü", "u");
            texto = texto.Replace("Ä", "A");
            texto = texto.Replace("Ë", "E");
            texto = texto.Replace("Ï", "I");
            texto = texto.Replace("Ö", "O");
            texto = texto.Replace("Ü", "U");

            texto = texto.Replace("â", "a");
            texto = texto.Replace("ê", "e");
            texto = texto.Replace("î", "i");
            texto = texto.Replace("ô", "o");
            texto = texto.Replace("û", "u");
            texto = texto.Replace("Â", "A");
            texto = texto.Replace("Ê", "E");
            texto = texto.Replace("Î", "I");
            texto = texto.Replace("Ô", "O");
            texto = texto.Replace("Û", "U");

            return texto;
        }

        /// <summary>
        /// Folds only acute vowels. ñ, ü and every other mark stay.
        /// </summary>
        public static string SacarTildes(this string texto)
        {
            if (texto == null)
                return null;

            texto = texto.Replace("á", "a");
            texto = texto.Replace("é", "e");
            texto = texto.Replace("í", "i");
            texto = texto.Replace("ó", "o");
            texto = texto.Replace("ú", "u");
            texto = texto.Replace("Á", "A");
            texto = texto.Replace("É", "E");
            texto = texto.Replace("Í", "I");
            texto = texto.Replace("Ó", "O");
            texto = texto.Replace("Ú", "U");
            return texto;
        }

        /// <summary>
        /// Lowercase acute vowels and ñ/Ñ are kept, while uppercase acute vowels are folded. '´'
        /// becomes '\'' and '|' becomes '-'.
        /// </summary>
        public static string ToFiscalCharacters(this string texto)
        {
            if (texto == null)
                return null;

            texto = texto.Replace("Á", "A");
            texto = texto.Replace("É", "E");
            texto = texto.Replace("Í", "I");
            texto = texto.Replace("Ó", "O");
            texto = texto.Replace("Ú", "U");

            texto = texto.Replace("´", "'");
            texto = texto.Replace("|", "-");

            texto = texto.Replace("ç", "c");
            texto = texto.Replace("Ç", "C");
            texto = texto.Replace("à", "a");
            texto = texto.Replace("è", "e");
            texto = texto.Replace("ì", "i");
            texto = texto.Replace("ò", "o");
            texto = texto.Replace("ù", "u");
            texto = texto.Replace("À", "A");
            texto = texto.Replace("È", "E");
            texto = texto.Replace("Ì", "I");
            texto = texto.Replace("Ò", "O");
            texto = texto.Replace("Ù", "U");

            texto = texto.Replace("ä", "a");
            texto = texto.Replace("ë", "e");
            texto = texto.Replace("ï", "i");
            texto = texto.Replace("ö", "o");
            texto = texto.Replace("ü", "u");
            texto = texto.Replace("Ä", "A");
            texto = texto.Replace("Ë", "E");
            texto = texto.Replace("Ï", "I");
            texto = texto.Replace("Ö", "O");
            texto = texto.Replace("Ü", "U");

            texto = texto.Replace("â", "a");
            texto = texto.Replace("ê", "e");
            texto = texto.Replace("î", "i");
            texto = texto.Replace("ô", "o");
            texto = texto.Replace("û", "u");
            texto = texto.Replace("Â", "A");
            texto = texto.Replace("Ê", "E");
            texto = texto.Replace("Î", "I");
            texto = texto.Replace("Ô", "O");
            texto = texto.Replace("Û", "U");

            return texto;
        }
        /// <summary>
        /// En algunas áreas (tipo de cambio) no permiten letras con la tilde invertida, el sistema el cambia automáticamente.
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        public static string FixTildesInvertidos(this string texto)
        {
            if (texto == null)
                return null;

            texto = texto.Replace("à", "á");
            texto = texto.Replace("è", "é");
            texto = texto.Replace("ì", "í");
            texto = texto.Replace("ò", "ó");
            texto = texto.Replace("ù", "ú");
            texto = texto.Replace("À", "Á");
            texto = texto.Replace("È", "É");
            texto = texto.Replace("Ì", "Í");
            texto = texto.Replace("Ò", "Ó");
            texto = texto.Replace("Ù", "Ú");
            return texto;
        }
        /// <summary>
        /// Null gives length spaces. Text already at or over length is returned as is, not cut. For
        /// example, "AB" with 6 gives two spaces on each side.
        /// </summary>
        public static string CenterWithSpaces(this string texto, int length)
        {
            if (texto == null)
                return "".PadLeft(length, ' ');

            if (texto.Length >= length)
                return texto;

            int whiteSpaces = (length - texto.Length) / 2;
            string result = texto.PadLeft(texto.Length + whiteSpaces);

            if (result.Length >= length)
                return result;
            result = result.PadRight(result.Length + whiteSpaces);

            return result;
        }

        /// <summary>
        /// Devuelve true si el texto tiene alguna de las siguientes palabras "si", "s", "yes", "true", "verdadero", "1", o false si el texto tiene alguna de las siguientes palabras "no", "n", "false", "falso", "0".
        /// Devuelve null en caso que el texto sea null o vacío, y lanza una excepción si el texto no equivale a ninguna de las palabras anteriores.
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        public static bool? GetBoolean(this string texto)
        {
            if (texto.IsNullOrWhiteSpace())
                return null;
            texto = texto.ToUpper();
            string[] truePossibilities = { "SI", "S", "YES", "TRUE", "VERDADERO", "1" };
            string[] falsePossibilities = { "NO", "N", "FALSE", "FALSO", "0" };
            if(truePossibilities.Contains(texto))
                return true;
            if(falsePossibilities.Contains(texto))
                return false;

            throw new InvalidOperationException($"No es posible convertir \"{texto}\" a un valor boleano");
        }


        /// <summary>
        /// Determina si la cadena solo contiene dígitos (0-9).
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        public static bool IsDigitsOnly(this string texto)
        {
            foreach (char c in texto)
            {
                if (c < '0' || c > '9')
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Recibe un texto y retorna una lista de strings con longitud máxima maxLineLength. Nota: maxLineLength debe ser mayor a la longitud de la palabra más larga.
        /// (Rebanado): divide al string en palabras y ordena estas palabras en líneas de forma tal que ninguna supere la longitud máxima pero con la máxima cantidad posible de palabras en cada líneas.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="maxLineLength"></param>
        /// <returns></returns>
        public static List<string> Wrap(this string input, int maxLineLength, char? lineSeparator = default(char?))
        {
            List<string> addresses;
            if (lineSeparator != null)
                addresses = input.Split(new[] { (char)lineSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();
            else
                addresses = new List<string>() { input };
            return Wrap(addresses, maxLineLength);
        }
        /// <summary>
        /// Every word is appended with a trailing space, and each line including that space stays
        /// within maxLineLength. For example, "aaa bbb ccc" with 10 gives "aaa bbb " and "ccc ".
        /// </summary>
        public static List<string> Wrap(this List<string> input, int maxLineLength)
        {
            List<string> lines = new List<string>();

            foreach (var item in input)
            {
                var words = item.Split(' ');
                StringBuilder actualLine = new StringBuilder();

                foreach (var word in words)
                {
                    // A word of maxLineLength characters or more at the start of a line first
                    // emits an empty line. That is why the summary requires the limit to exceed
                    // the longest word.
                    if ((actualLine + word).Length >= maxLineLength)
                    {
                        lines.Add(actualLine.ToString());
                        actualLine = new StringBuilder();
                    }
                    actualLine.AppendFormat("{0} ", word);
                }

                if (actualLine.Length > 0)
                    lines.Add(actualLine.ToString());
            }

            return lines.ToList();
        }

        /// <summary>
        /// Aumenta el valor un número natural apartir de los valores 48-90 de la tabla ASCII (números y letras mayúsculas).
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        public static string IncrementString(this string texto)
        {
            if (texto.IsNullOrWhiteSpace())
                return "0";

            Byte[] asciiBytes = System.Text.Encoding.ASCII.GetBytes(texto);

            int index = asciiBytes.Length - 1;

            while (index >= 0)
            {
                if (asciiBytes[index] > 47 && asciiBytes[index] < 57)
                {
                    asciiBytes[index]++;
                    break;
                }
                else if (asciiBytes[index] == 57)
                {
                    asciiBytes[index] = 65;
                    break;
                }
                else if (asciiBytes[index] > 56 && asciiBytes[index] < 90)
                {
                    asciiBytes[index]++;
                    break;
                }
                else if (asciiBytes[index] == 90)
                {
                    // When every position carries, the result is lowercase 'a' repeated one more
                    // time than the input length. For example, "ZZ" gives "aaa".
                    if (index == 0)
                        return new string('a', asciiBytes.Length + 1);
                    asciiBytes[index] = 48;
                    index--;
                }
                else
                {
                    // A character outside the handled range, such as a lowercase letter, stops the
                    // loop. In that case the input is returned unchanged.
                    break;
                }
            }

            return System.Text.Encoding.ASCII.GetString(asciiBytes);
        }

        /// <summary>
        /// Aumenta el valor un número natural para evitar exista algún mensaje de "E" o "e" por parte de las máquinas.
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        public static string IncrementCodeEtiqString(string texto)
        {
            if (texto.IsNullOrWhiteSpace())
                return "0";

            Byte[] asciiBytes = System.Text.Encoding.ASCII.GetBytes(texto);

            int index = asciiBytes.Length - 1;

            while (index >= 0)
            {
                if (asciiBytes[index] >= 48 && asciiBytes[index] < 53)
                {
                    asciiBytes[index] += 5;
                }
                else if (asciiBytes[index] >= 53 && asciiBytes[index] <= 57)
                {
                    // For example, '5' becomes 65 + (53 - 57) + 4 = 65, which is 'A'.
                    asciiBytes[index] = (byte)(65 + (asciiBytes[index] - 57) + 4);
                }
                else if (asciiBytes[index] >= 65 && asciiBytes[index] <= 85)
                {
                    asciiBytes[index] += 5;
                }
                else if (asciiBytes[index] >= 86 && asciiBytes[index] <= 90)
                {
                    // For example, 'Z' becomes 48 + (90 - 90) + 4 = 52, which is '4'.
                    asciiBytes[index] = (byte)(48 + (asciiBytes[index] - 90) + 4);
                }
                index--;
            }

            return System.Text.Encoding.ASCII.GetString(asciiBytes);
        }
        /// <summary>
        /// Desaumenta el valor un número natural para evitar exista algún mensaje de "E" o "e" por parte de las máquinas. 
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        public static string DesincrementCodeEtiqString(this string texto)
        {
            if (texto.IsNullOrWhiteSpace())
                return "0";

            Byte[] asciiBytes = System.Text.Encoding.ASCII.GetBytes(texto);

            int index = asciiBytes.Length - 1;

            while (index >= 0)
            {
                if (asciiBytes[index] >= 53 && asciiBytes[index] <= 57)
                {
                    asciiBytes[index] -= 5;
                }
                else if (asciiBytes[index] >= 48 && asciiBytes[index] < 53)
                {
                    // For example, '0' becomes 90 + (48 - 52) = 86, which is 'V'.
                    asciiBytes[index] = (byte)(90 + (asciiBytes[index] - 52));
                }
                else if (asciiBytes[index] >= 70 && asciiBytes[index] <= 90)
                {
                    asciiBytes[index] -= 5;
                }
                else if (asciiBytes[index] >= 65 && asciiBytes[index] < 70)
                {
                    asciiBytes[index] = (byte)(57 + (asciiBytes[index] - 69));
                }
                index--;
            }

            return System.Text.Encoding.ASCII.GetString(asciiBytes);
        }

        /// <summary>
        /// Retorna el siguiente valor único en el rago 48-90 de la tabla ASCII.
        /// </summary>
        /// <param name="valores"></param>
        /// <returns></returns>
        public static string GetNextString(List<string> valores)
        {
            string next = string.Empty;

            if (valores == null || valores.Count == 0)
                return next;

            valores.Sort();

            foreach (string val in valores)
            {
                if (val == null)
                    continue;
                string newVal = val.IncrementString();
                if (!valores.Contains(newVal))
                {
                    next = newVal;
                    break;
                }
            }

            return next;
        }
        /// <summary>
        /// Fixed-width line with amounts of headerSize implied decimals (no separator).
        /// </summary>
        public static string ToExportStringFormat(object[] values, int[] fieldLengths, int headerSize, string dateTimeFormat)
        {
            return ToExportStringFormat(values, fieldLengths, null, headerSize, dateTimeFormat);
        }

        /// <summary>
        /// Convierte un arreglo de objetos a un string rellenando con espacios o "ceros ala izquierda" los caracteres o números respectivamente para que cada elemento tenga el tamaño de fieldLenght.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="fieldLength"></param>
        /// <param name="decimalSeparator"></param>
        /// <param name="decimalPresicion"></param>
        /// <param name="dateFormat"></param>
        /// <returns></returns>
        public static string ToExportStringFormat(object[] values, int[] fieldLength, char? decimalSeparator = '.', int decimalPresicion = 2, string dateFormat = "dd/MM/yyyy")
        {
            if (values.Length != fieldLength.Length)
                throw new Exception("values.Length debe ser igual a  fieldLength.Length");
            int totalLenght = fieldLength.Sum(x => x);
            StringBuilder sbuilder = new StringBuilder(totalLenght);
            CultureInfo en_USCulture = new CultureInfo("en-US");
            for (int i = 0; i < values.Length; i++)
            {
                // The type match is exact, so short, float, bool and other types append nothing.
                // The total-length check below then throws.
                Type t = values[i].GetType();
                int fLenght = fieldLength[i];

                if (t == typeof(string))
                {
                    //T = TRAUNCATE (comenzando por la izquiera?)
                    if (values[i].ToString().Length > fLenght)
                        sbuilder.Append(values[i].ToString().LimitMaxLength(fLenght, true));
                    else
                        sbuilder.Append(values[i].ToString().PadRight(fLenght));
                }
                else if (t == typeof(DateTime))
                {
                    // A '/' in the format stands for the current culture's date separator.
                    sbuilder.Append(((DateTime)values[i]).ToString(dateFormat));
                }
                else if (t == typeof(int) || t == typeof(long))
                {
                    if (values[i].ToString().Length > fLenght)
                        throw new Exception($"Error interno al procesar un objeto de tipo {t.ToString()}, el largo actual es {values[i].ToString().Length}, deberia ser {fLenght}");
                    sbuilder.Append(values[i].ToString().PadLeft(fLenght, '0'));
                }
                else if (t == typeof(decimal) || t == typeof(double))
                {
                    // A double is converted to decimal first, so both kinds share the same
                    // rounding and padding.
                    string nVal = ToExportStringFormat(Convert.ToDecimal(values[i]), fLenght, decimalPresicion, decimalSeparator, en_USCulture);
                    if (nVal.Length > fLenght)
                        throw new Exception($"Error interno al procesar un objeto de tipo {t.ToString()}, el largo actual es {nVal.Length}, deberia ser {fLenght}");
                    sbuilder.Append(nVal);
                }
            }
            string result = sbuilder.ToString();

            // This check catches a DateTime of the wrong width and values of unhandled types.
            if (result.Length != totalLenght)
                throw new Exception($"Error interno al generar el String, el largo actual es {result.Length}, deberia ser {totalLenght}");

            return sbuilder.ToString();
        }

        /// <summary>
        /// Función que da formato a un decimal dependiendo el caso de decimalPrecision y decimalSeparator.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="TotalLenght"></param>
        /// <param name="precicion"></param>
        /// <param name="decimalSeparator"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public static string ToExportStringFormat(this decimal value, int TotalLenght, int precicion, char? decimalSeparator = '.', CultureInfo culture = null)
        {
            if (culture == null)
                culture = new CultureInfo("en-US");
            string dec = "";
            dec = dec.PadLeft(precicion, '0');
            // Formats with '.' first, so the separator replacement below finds it. '#' writes no
            // leading zero for values under 1, so 0.5 gives ".50" before padding.
            string result = string.Format(culture, "{0:#." + dec + "}", value);
            if (decimalSeparator == null)
                result = result.Replace(".", "");
            else if (decimalSeparator.Value != '.')
                result = result.Replace('.', decimalSeparator.Value);

            return result.PadLeft(TotalLenght, '0');
        }

        /// <summary>
        /// For example, precision 2 gives "###,##0.00". Precision 0 or negative gives no decimal
        /// part.
        /// </summary>
        public static string GetShortDecimalMask(int precision)
        {
            string mask = "###,##0";

            if (precision > 0)
            {
                mask += ".";
                for (int i = 0; i < precision; i++)
                    mask += "0";
            }
            return mask;
        }

        /// <summary>
        /// Cents are truncated, not rounded, and not zero-padded. For example, 12.345 gives "doce
        /// con 34/100" and 5.05 gives "cinco con 5/100". The integer part must fit in an int.
        /// </summary>
        public static string FromDecimalToText(this decimal value)
        {
            if (value < 0) return "menos " + FromDecimalToText(-value);
            int centavos = (int)((value % 1) * 100);
            int integer = (int)Math.Truncate(value);
            return FromIntToText(integer) + " con " + (centavos).ToString() + "/100";
        }

        public static string FromIntToText(int value)
        {
            string Num2Text = "";

            // Math.Abs throws for int.MinValue.
            if (value < 0) return "menos " + FromIntToText(Math.Abs(value));

            if (value == 0) Num2Text = "cero";
            else if (value == 1) Num2Text = "uno";
            else if (value == 2) Num2Text = "dos";
            else if (value == 3) Num2Text = "tres";
            else if (value == 4) Num2Text = "cuatro";
            else if (value == 5) Num2Text = "cinco";
            else if (value == 6) Num2Text = "seis";
            else if (value == 7) Num2Text = "siete";
            else if (value == 8) Num2Text = "ocho";
            else if (value == 9) Num2Text = "nueve";
            else if (value == 10) Num2Text = "diez";
            else if (value == 11) Num2Text = "once";
            else if (value == 12) Num2Text = "doce";
            else if (value == 13) Num2Text = "trece";
            else if (value == 14) Num2Text = "catorce";
            else if (value == 15) Num2Text = "quince";
            else if (value < 20) Num2Text = "dieci" + FromIntToText(value - 10);
            else if (value == 20) Num2Text = "veinte";
            else if (value < 30) Num2Text = "veinti" + FromIntToText(value - 20);
            else if (value == 30) Num2Text = "treinta";
            else if (value == 40) Num2Text = "cuarenta";
            else if (value == 50) Num2Text = "cincuenta";
            else if (value == 60) Num2Text = "sesenta";
            else if (value == 70) Num2Text = "setenta";
            else if (value == 80) Num2Text = "ochenta";
            else if (value == 90) Num2Text = "noventa";
            else if (value < 100)
            {
                int residuo = value % 10;

                if (residuo == 1)
                {
                    // Above 30, a units digit of 1 gives "un", as in 41 → "cuarenta y un". Below
                    // 30, the "veinti"/"dieci" branches yield "veintiuno".
                    Num2Text = FromIntToText((value / 10) * 10) + " y " + "un";
                }
                else
                {
                    Num2Text = FromIntToText((value / 10) * 10) + " y " + FromIntToText(value % 10);
                }

            }
            else if (value == 100) Num2Text = "cien";
            else if (value < 200) Num2Text = "ciento " + FromIntToText(value - 100);
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800)) Num2Text = FromIntToText(value / 100) + "cientos";
            else if (value == 500) Num2Text = "quinientos";
            else if (value == 700) Num2Text = "setecientos";
            else if (value == 900) Num2Text = "novecientos";
            else if (value < 1000) Num2Text = FromIntToText((value / 100) * 100) + " " + FromIntToText(value % 100);
            else if (value == 1000) Num2Text = "mil";
            else if (value < 2000) Num2Text = "mil " + FromIntToText(value % 1000);
            else if (value < 1000000)
            {
                Num2Text = FromIntToText(value / 1000) + " mil";
                if ((value % 1000) > 0) Num2Text = Num2Text + " " + FromIntToText(value % 1000);
            }

            else if (value == 1000000) Num2Text = "un millón";
            else if (value < 2000000) Num2Text = "un millón " + FromIntToText(value % 1000000);
            else if (value < int.MaxValue)
            {
                Num2Text = FromIntToText(value / 1000000) + " millones";
                // Adds the part below a million. For example, 2500000 gives "dos millones
                // quinientos mil".
                if ((value - ((value / 1000000) * 1000000)) > 0) Num2Text = Num2Text + " " + FromIntToText(value - ((value / 1000000) * 1000000));
            }

            return Num2Text;
        }
        public static string MonthName(int month)
        {

            // With useUserOverride false, machine settings cannot change the names. The es-ES
            // names are lowercase, hence the capitalising below, so 3 gives "Marzo". A month
            // outside 1-12 throws.
            DateTimeFormatInfo dtinfo = new CultureInfo("es-ES", false).DateTimeFormat;
            string month_name = dtinfo.GetMonthName(month);

            month_name = month_name.Substring(0, 1).ToUpper() + month_name.Substring(1);
            return month_name;
        }
        //Verificar formato de correo (patrón)
        public static bool IsValidEmail(string email)
        {
            string trimedEmail = email.Trim();
            if (trimedEmail.EndsWith("."))
            {
                return false;
            }
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == trimedEmail;
            }
            catch
            {
                return false;
            }
        }
    }
}
