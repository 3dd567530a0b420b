/*
 * Converts rule values to decimals, matches SQL LIKE patterns and builds the lists of for-each and
 * action functions that the rule editor shows. IsNumeric and ToNumber both rest on ToNumberOrNull,
 * so a change to the accepted formats changes both. Both function lists use one encoding, a
 * pipe-separated string per function, which Listar splits for the requested language.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brilania.PromocionesCommons
{
    /// <summary>
    /// Number and text helpers of the rules engine, and the functions the rule editor offers.
    /// </summary>
    public static class ReglasUtil
    {
        /// <summary>
        /// True for a numeric boxed value or a parsable string: 3 and "12.5" give true, while
        /// "abc", null and a uint give false.
        /// </summary>
        public static bool IsNumeric(object valor)
        {
            return ToNumberOrNull(valor) != null;
        }

        /// <summary>
        /// Rule literals use "." for decimals; text in the current culture is accepted too.
        /// </summary>
        public static decimal ToNumber(string valor)
        {
            // A null from the conversion becomes a FormatException quoting the text, so a bad
            // literal stops the rule instead of turning into zero.
            decimal? numero = ToNumberOrNull(valor);
            if (numero == null)
                throw new FormatException("[" + valor + "] no es un número");
            return numero.Value;
        }

        public static decimal? ToNumberOrNull(object valor)
        {
            decimal numero;
            if (valor is string)
            {
                // The invariant culture is tried first, so "1.5" is one and a half even where the
                // current culture writes decimals with a comma. Float allows a sign, an exponent
                // and surrounding spaces but no group separators, so "1,500" falls through to the
                // current culture, where Number accepts them.
                if (decimal.TryParse((string)valor, NumberStyles.Float, CultureInfo.InvariantCulture, out numero)
                    || decimal.TryParse((string)valor, NumberStyles.Number, CultureInfo.CurrentCulture, out numero))
                    return numero;
                return null;
            }
            // Only these seven boxed types convert, and any other type, such as uint or sbyte,
            // gives null. A double or float outside decimal's range, or NaN, makes
            // Convert.ToDecimal throw OverflowException.
            if (valor is decimal || valor is int || valor is long || valor is double || valor is float || valor is short || valor is byte)
                return Convert.ToDecimal(valor);
            return null;
        }

        /// <summary>
        /// SQL LIKE: % is any text and _ any one character; case is ignored.
        /// </summary>
        public static bool IsSqlLikeMatch(string texto, string patron)
        {
            // Regex.Escape leaves % and _ alone, so they survive escaping and become .* and .
            // while every other character matches literally: "A_C%" becomes ^A.C.*$ and matches
            // "abcdef". Singleline lets % span line breaks.
            string regex = "^" + Regex.Escape(patron).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(texto, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>
        /// The for-each functions; idioma "en" gives the English names.
        /// </summary>
        public static List<ReglaFuncion> GetPromocionesFunciones(string idioma)
        {
            return Listar(idioma, new[]
            {
                "CADA|FOREACH|(<Cantidad>, <Condición Línea>)|Se repite por cada <Cantidad> líneas que cumplen la condición",
                "CADA_MISMO|FOREACH_SAME_BILL|(<Cantidad>, <Condición Línea>)|Se repite por cada <Cantidad> líneas del mismo artículo que cumplen la condición",
                "CADA_SUMA_IMPORTE|FOREACH_SUM_AMOUNT_EQ|(<Importe>, <Condición Línea>)|Se repite por cada <Importe> que suman los precios de las líneas que cumplen la condición",
            });
        }

        /// <summary>
        /// The action functions; idioma "en" gives the English names.
        /// </summary>
        public static List<ReglaFuncion> GetPromocionesAcciones(string idioma)
        {
            return Listar(idioma, new[]
            {
                "APLICARDESCUENTOFACTURA|APPLYINVOICEDISCOUNT|(<Descuento>)|Descuento % a la factura",
                "APLICARDESCUENTOFACTURAENMONTOIVAINC|APPLYINVOICEDISCOUNTAMOUNTTAXINC|(<Monto>)|Descuento a la factura en monto IVA incluido",
                "APLICARDESCUENTOARTICULO|APPLYITEMDISCOUNT|(<Descuento>, <Condición Línea>)|Descuento % a la primera línea que cumple la condición",
                "APLICARDESCUENTOARTICULOMASBARATO|APPLYCHEAPESTITEMDISCOUNT|(<Descuento>, <Condición Línea>)|Descuento % a la línea más barata que cumple la condición",
                "APLICARDESCUENTOTODOSARTICULOS|APPLYALLITEMDISCOUNT|(<Descuento>, <Condición Línea>)|Descuento % a todas las líneas que cumplen la condición",
                "APLICARDESCUENTOARTICULOSSELECCIONADOS|APPLYSELECTEDITEMSDISCOUNT|(<Descuento>)|Descuento % a las líneas tomadas por CADA",
                "SETEARPRECIOTODOSARTICULOS|SETALLITEMPRICE|(<Precio>, <Condición Línea>)|Precio de todas las líneas que cumplen la condición",
                "SETEARPRECIOARTICULOMASBARATO|SETCHEAPESTITEMPRICE|(<Precio>, <Condición Línea>)|Precio de la línea más barata que cumple la condición",
                "SETEARPRECIOSARTICULOSSELECCIONADOS|SETSELECTEDITEMSPRICE|(<Precio>)|Precio de las líneas tomadas por CADA",
                "MODIFICARPRECIOTODOSARTICULOS|UPDATEALLITEMPRICE|(<Precio>, <Condición Línea>)|Precio final de todas las líneas que cumplen la condición",
                "MODIFICARPRECIOARTICULOMASBARATO|UPDATECHEAPESTITEMPRICE|(<Precio>, <Condición Línea>)|Precio final de la línea más barata que cumple la condición",
            });
        }

        private static List<ReglaFuncion> Listar(string idioma, string[] funciones)
        {
            // Each entry is name|English name|parameters|tip. Index 1 picks the English name for
            // "en" in any case, and any other value, null included, keeps the Spanish name at
            // index 0.
            int nombre = "en".Equals(idioma, StringComparison.OrdinalIgnoreCase) ? 1 : 0;
            // Codigo joins the chosen name with the parameter text, so the first for-each entry
            // gives "CADA(<Cantidad>, <Condición Línea>)" or "FOREACH(<Cantidad>, <Condición
            // Línea>)".
            return funciones.Select(f => f.Split('|')).Select(f => new ReglaFuncion(f[nombre] + f[2], f[3])).ToList();
        }
    }
}
