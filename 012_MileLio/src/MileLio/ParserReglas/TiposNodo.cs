using MileLio.ParserReglas;

namespace MileLio.ParserReglas
{
    /// <summary>
    /// Kinds of tree node. opuesto and menos both come from "-", and variableNegocio and
    /// llamadoFuncion both from "id", but each stays a distinct kind: only variableNegocio is
    /// rewritten by reemplazarVariablesPorValores, and only llamadoFuncion prints parameters.
    /// nodoEncapsulado comes from NodoArbol's wrapping constructor rather than a token.
    /// </summary>
    public enum TiposNodo
    {
        /** Terminal symbol: "<" */
        menor=0,
        /** Terminal symbol: "<=" */
        menorOIgual=1,
        /** Terminal symbol: ">" */
        mayor=2,
        /** Terminal symbol: ">=" */
        mayorOIgual=3,
        /** Terminal symbol: "!=" */
        distinto=4,
        /** Terminal symbol: "==" */
        igual=5,
        /** Terminal symbol: "||" */
        or=6,
        /** Terminal symbol: "&&" */
        and=7,
        /** Terminal symbol: "!" */
        not=8,
        /** Terminal symbol: "-" */
        opuesto=9,
        /** Terminal symbol: "-" */
        menos=10,
        /** Terminal symbol: "+" */
        mas=11,
        /** Terminal symbol: "*" */
        por=12,
        /** Terminal symbol: "/" */
        dividido=13,
        /** Terminal symbol: "%" */
        mod=14,
        /** Terminal symbol: "IN" */
        clausulaIN=15,
        /** Terminal symbol: "id" */
        variableNegocio=16,
        /** Terminal symbol: "id" */
        llamadoFuncion=17,

        /** Terminal symbol: "propiedad" */
        propiedad=18,
        /** Terminal symbol: "valor_float" */
        valor_float=19,
        /// <summary>
        /// comprobarTiposRelacion counts valor_int and valor_float as numbers; a replaced variable
        /// always becomes valor_float or valor_string.
        /// </summary>
        valor_int=20,
        valor_string=21,
        valor_bool=22,
        /** Terminal symbol: "FOREACH" */
        Cada=23,
        /** Terminal symbol: "FOREACH_SAME_BILL" */
        CadaMismo=24,
        /** Terminal symbol: "FOREACH_SUM_AMOUNT_EQ" */
        CadaSumaImporte=25,
        /** Terminal symbol: "OP_LIKE_PARAM2_LIKE_BEGINNING" */
        startWith=26,
        /** Terminal symbol: "OP_LIKE" */
        like=27,

        /// <summary>
        /// nodos que se usan como "auxiliares" de los arboles, por ejemplo los nodos encapsulados que encierran a otros
        /// de esa forma seguimos estando en el mundo de los arboles tradicionales ("binary trees")
        /// </summary>
        nodoEncapsulado=28,
        /// <summary>
        /// endsWith and contains are text operators alongside startWith and like: they accept
        /// strings but no numbers or booleans.
        /// </summary>
        endsWith=29,
        contains=30,

        /// <summary>Nombres con que el motor de reglas (004) llama a los tipos de arriba.</summary>
        Menor = menor, MenorIgual = menorOIgual, Mayor = mayor, MayorIgual = mayorOIgual, Diferente = distinto, Igual = igual,
        Startwith = startWith, EndsWith = endsWith, Contains = contains, Like = like, Or = or, And = and, NOT = not, In = clausulaIN,
        Variable = variableNegocio, Resta = menos, Suma = mas, Multiplicacion = por, Division = dividido, Modulo = mod,
        Funcion = llamadoFuncion, FUNCION = llamadoFuncion, LlamadoPropiedad = propiedad, Decimal = valor_float, Entero = valor_int,
        Booleano = valor_bool, CadenaCaracteres = valor_string, Lista = nodoEncapsulado,
        TERMINO_AND = Cada, FACTOR_AND = CadaMismo, CADA_FUNCION = CadaSumaImporte
    };
}
