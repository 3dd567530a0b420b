/*
 * Each validator first cleans the input with Digits and checks its length. It then weights the
 * leading digits with WeightedSum, reduces the sum modulo 11 (CUIT, RUT) or 10 (CI) and compares
 * the result with the last digit. Result keeps the message only for a failure.
 */
using System.Linq;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Checks the check digit of tax and identity numbers: the Argentine CUIT/CUIL (11 digits),
    /// the Uruguayan RUT (12 digits) and the Uruguayan identity card CI (7 or 8 digits, the check digit
    /// last). Spaces, dots, dashes and slashes are ignored.
    /// </summary>
    public static class NumRegImpositivoUtils
    {
        public static NumRegImpositivoResult ValidarCUIT(string numero)
        {
            string n = Digits(numero);
            if (n == null || n.Length != 11)
                return Result(false, "El CUIT debe tener 11 dígitos.");
            // Example: 20-12345678-? gives a weighted sum of 148, and 148 % 11 = 5, so the
            // expected digit is 11 - 5 = 6.
            int dv = 11 - WeightedSum(n.Substring(0, 10), 5, 4, 3, 2, 7, 6, 5, 4, 3, 2) % 11;
            return Result((dv == 11 ? 0 : dv) == n[10] - '0', "El dígito verificador del CUIT " + numero + " no es correcto.");
        }

        public static NumRegImpositivoResult ValidarRUT(string numero)
        {
            string n = Digits(numero);
            if (n == null || n.Length != 12)
                return Result(false, "El RUT debe tener 12 dígitos.");
            int dv = 11 - WeightedSum(n.Substring(0, 11), 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2) % 11;
            // A remainder of 0 gives 11, taken as check digit 0; a remainder of 1 gives 10, taken
            // as 1.
            dv = dv == 11 ? 0 : dv == 10 ? 1 : dv;
            return Result(dv == n[11] - '0', "El dígito verificador del RUT " + numero + " no es correcto.");
        }

        public static NumRegImpositivoResult ValidarCI(string numero)
        {
            string n = Digits(numero);
            if (n == null || n.Length < 7 || n.Length > 8)
                return Result(false, "La cédula debe tener 7 u 8 dígitos.");
            // A 7-digit card gets a leading zero, so its check digit always sits at index 7 and
            // the seven weights line up.
            n = n.PadLeft(8, '0');
            // The outer % 10 turns 10 into 0. Example: 1.234.567-2 weights to 148, so (10 - 8) %
            // 10 = 2, which matches.
            int dv = (10 - WeightedSum(n.Substring(0, 7), 2, 9, 8, 7, 6, 3, 4) % 10) % 10;
            return Result(dv == n[7] - '0', "El dígito verificador de la cédula " + numero + " no es correcto.");
        }

        private static string Digits(string numero)
        {
            // Spaces, dots, dashes and slashes are removed; any other non-digit, or nothing left,
            // gives null, which every validator rejects.
            string n = numero == null ? null : new string(numero.Where(c => !" .-/".Contains(c)).ToArray());
            return string.IsNullOrEmpty(n) || !n.All(char.IsDigit) ? null : n;
        }

        private static int WeightedSum(string digits, params int[] weights)
        {
            // Multiplies each digit by the weight at the same position; callers pass as many
            // weights as digits.
            return digits.Select((c, i) => (c - '0') * weights[i]).Sum();
        }

        private static NumRegImpositivoResult Result(bool valid, string message)
        {
            return new NumRegImpositivoResult { IsValid = valid, Message = valid ? null : message };
        }
    }
}
