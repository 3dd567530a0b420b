/*
 * Turns rule text into the tokens parser consumes, one per next_token call, and records the line
 * and column of each token. Keywords come from PalabrasReservadas and symbols from Operadores.
 * parser.GetOperacionesValidas reads both tables, so a new spelling of a token kind it lists also
 * shows up among the valid operations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TUVienna.CS_CUP.Runtime;
using MileLio.ParserReglas;

/// <summary>
/// Scanner of the rules text for parser. Tokens carry a TokenValue with their text and position.
/// Keywords and operators ignore case. A name followed by "." or "(" is an Identifier (object,
/// property or function); any other name is a business variable (VARIABLE_NEGOCIO), so in
/// "Factura.Total" the last segment is one too. Strings go between ' or " and keep their quotes.
/// </summary>
public class ScannerReglas : Scanner
{
    /// <summary>
    /// Lookup ignores case, so "and", "And" and "AND" all give AND; each Spanish spelling maps to
    /// the same token kind as its English one.
    /// </summary>
    internal static readonly Dictionary<string, int> PalabrasReservadas = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
    {
        {"CADA_TEXT_START", TokenKinds.CADA_TEXT_START}, {"ACTION_TEXT_START", TokenKinds.ACTION_TEXT_START},
        {"CADA", TokenKinds.CADA_TEXT}, {"FOREACH", TokenKinds.CADA_TEXT},
        {"CADA_MISMO", TokenKinds.CADA_MISMO_TEXT}, {"FOREACH_SAME_BILL", TokenKinds.CADA_MISMO_TEXT},
        {"CADA_SUMA_IMPORTE", TokenKinds.CADA_SUMA_IMPORTE_TEXT}, {"FOREACH_SUM_AMOUNT_EQ", TokenKinds.CADA_SUMA_IMPORTE_TEXT},
        {"AND", TokenKinds.AND}, {"OR", TokenKinds.Or}, {"NOT", TokenKinds.NOT}, {"IN", TokenKinds.In},
        {"TRUE", TokenKinds.TRUE}, {"FALSE", TokenKinds.FALSE}, {"MOD", TokenKinds.MOD}, {"LIKE", TokenKinds.LIKE},
        {"STARTWITH", TokenKinds.START_WITH}, {"EMPIEZACON", TokenKinds.START_WITH},
        {"ENDSWITH", TokenKinds.ENDS_WITH}, {"TERMINACON", TokenKinds.ENDS_WITH},
        {"CONTAINS", TokenKinds.CONTAINS}, {"CONTIENE", TokenKinds.CONTAINS},
    };

    /// <summary>
    /// Keys are compared ordinally. "%" and the keyword MOD give the same token, and so do "!=" and
    /// "&lt;&gt;".
    /// </summary>
    internal static readonly Dictionary<string, int> Operadores = new Dictionary<string, int>
    {
        {"<=", TokenKinds.MENOR_IGUAL}, {">=", TokenKinds.MAYOR_IGUAL}, {"<>", TokenKinds.DISTINTO}, {"!=", TokenKinds.DISTINTO},
        {"==", TokenKinds.IGUAL}, {"&&", TokenKinds.AND}, {"||", TokenKinds.Or},
        {"<", TokenKinds.MENOR}, {">", TokenKinds.MAYOR}, {"=", TokenKinds.IGUAL}, {"!", TokenKinds.NOT},
        {"+", TokenKinds.Plus}, {"-", TokenKinds.MENOS}, {"*", TokenKinds.Multiply}, {"/", TokenKinds.DIVIDIDO}, {"%", TokenKinds.MOD},
        {".", TokenKinds.PUNTO}, {",", TokenKinds.COMA}, {"(", TokenKinds.ABRE_PARENTESIS}, {")", TokenKinds.CIERRA_PARENTESIS},
        {"[", TokenKinds.ABRE_CORCHETES}, {"]", TokenKinds.CIERRA_CORCHETES},
    };

    private readonly string texto;
    private int pos;
    /// <summary>
    /// The line is counted from 0 by the newlines skipped between tokens, and inicioLinea is the
    /// index just after the last of them, so a token's column is its start minus inicioLinea.
    /// </summary>
    private int linea;
    private int inicioLinea;

    public ScannerReglas(string texto)
    {
        // Null text reads as empty, so the first call already returns EOF.
        this.texto = texto ?? "";
    }

    public Symbol next_token()
    {
        while (pos < texto.Length && char.IsWhiteSpace(texto[pos]))
        {
            if (texto[pos] == '\n')
            {
                linea++;
                inicioLinea = pos + 1;
            }
            pos++;
        }
        int inicio = pos;
        // At the end the EOF symbol has an empty span and no value; pos no longer moves, so every
        // later call returns EOF again.
        if (pos >= texto.Length)
            return new Symbol(TokenKinds.EOF, inicio, inicio, null);

        char c = texto[pos];
        int tipo;
        if (char.IsLetter(c) || c == '_')
        {
            while (pos < texto.Length && (char.IsLetterOrDigit(texto[pos]) || texto[pos] == '_'))
                pos++;
            if (!PalabrasReservadas.TryGetValue(texto.Substring(inicio, pos - inicio), out tipo))
            {
                // This only looks ahead: sig skips spaces without moving pos. In "Factura .
                // Total", Factura is an Identifier and Total, with nothing after it, is a
                // VARIABLE_NEGOCIO.
                int sig = pos;
                while (sig < texto.Length && char.IsWhiteSpace(texto[sig]))
                    sig++;
                tipo = sig < texto.Length && (texto[sig] == '.' || texto[sig] == '(') ? TokenKinds.Identifier : TokenKinds.VARIABLE_NEGOCIO;
            }
        }
        else if (char.IsDigit(c))
        {
            tipo = TokenKinds.VALOR_INT;
            while (pos < texto.Length && char.IsDigit(texto[pos]))
                pos++;
            // A point makes a float only when a digit follows it. "12.5" is one VALOR_FLOAT, while
            // in "12.x" the 12 is VALOR_INT and the point comes next as PUNTO. A minus sign is
            // never part of the number.
            if (pos + 1 < texto.Length && texto[pos] == '.' && char.IsDigit(texto[pos + 1]))
            {
                tipo = TokenKinds.VALOR_FLOAT;
                for (pos++; pos < texto.Length && char.IsDigit(texto[pos]); pos++) { }
            }
        }
        else if (c == '\'' || c == '"')
        {
            tipo = TokenKinds.VALOR_STRING;
            // The string ends at the next quote of the same kind and has no escapes, so 'a"b' is
            // one string; the token text keeps both quotes.
            pos = texto.IndexOf(c, pos + 1);
            if (pos < 0)
                Utility.error("Cadena sin cerrar", linea);
            pos++;
        }
        else
        {
            // Longest spellings are tried first, so "<=" is one MENOR_IGUAL and not MENOR followed
            // by IGUAL.
            var op = Operadores.Keys.OrderByDescending(o => o.Length).FirstOrDefault(o => string.CompareOrdinal(texto, pos, o, 0, o.Length) == 0);
            if (op == null)
                Utility.error("Caracter no válido: " + c, linea);
            pos += op.Length;
            tipo = Operadores[op];
        }
        // The span is [inicio, pos) in the whole text, and the column is 0-based within the
        // current line.
        return new Symbol(tipo, inicio, pos, new TokenValue(texto.Substring(inicio, pos - inicio), linea, inicio - inicioLinea));
    }
}
