/// <summary>
/// Gives each token kind a distinct integer code, using every value from 0 through 38 exactly once.
/// EOF is 0 and error is 1, while literals, operators, brackets and keywords take 2 to 38. The
/// declarations are not in numeric order, so a new kind needs a value outside 0 to 38, such as 39,
/// to keep every code unique.
/// </summary>
public class TokenKinds {
  public const int Identifier = 18;
  public const int MAYOR = 31;
  public const int CADA_TEXT_START = 2;
  public const int FALSE = 16;
  public const int ACTION_TEXT_START = 6;
  public const int START_WITH = 36;
  public const int In = 17;
  public const int VALOR_FLOAT = 21;
  public const int COMA = 8;
  public const int DISTINTO = 28;
  public const int VALOR_INT = 20;
  public const int PUNTO = 7;
  public const int LIKE = 35;
  public const int MENOR_IGUAL = 30;
  public const int Or = 14;
  public const int ENDS_WITH = 37;
  public const int CONTAINS = 38;
  public const int MENOS = 23;
  public const int MENOR = 29;
  public const int ABRE_CORCHETES = 11;
  public const int VALOR_STRING = 22;
  public const int EOF = 0;
  public const int Plus = 24;
  public const int CADA_MISMO_TEXT = 4;
  public const int CIERRA_CORCHETES = 12;
  public const int CADA_TEXT = 3;
  public const int CADA_SUMA_IMPORTE_TEXT = 5;
  public const int MAYOR_IGUAL = 32;
  public const int NOT = 34;
  public const int MOD = 27;
  public const int IGUAL = 33;
  public const int DIVIDIDO = 26;
  public const int TRUE = 15;
  public const int VARIABLE_NEGOCIO = 19;
  public const int Multiply = 25;
  public const int AND = 13;
  public const int CIERRA_PARENTESIS = 10;
  public const int error = 1;
  public const int ABRE_PARENTESIS = 9;
}
