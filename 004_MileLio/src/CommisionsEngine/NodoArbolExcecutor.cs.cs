/*
 * Evaluates a parsed rule expression tree of NodoArbol nodes against a ContenedorObjetos and
 * returns its value, usually a boolean verdict. GetValorNodo is the recursive dispatcher: it
 * resolves literals and business variables itself and hands relational nodes to GetValorRelacion,
 * arithmetic to GetValorOperacion and property or method chains to GetValorAtributoDeObjeto and
 * InvokeFunction. The executor keeps only the root node and the container, and every recursive
 * call reads the same container. Type mismatches surface as TypesErrorException, and failures
 * inside function calls as RulesParserMainException. NodoArbolUtils separately walks a tree to
 * collect property-call paths and business variable names.
 */
using Brilania.PromocionesCommons;
using Brilania.PromocionesCommons.Exceptions;
using Brilania.PromocionesCommons.Interfaces;
using MileLio.Commons.ClassExplorerUtils;
using MileLio.ParserReglas;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.CommisionsEngine
{
    /// <summary>
    /// Holds one expression tree and the object container it runs against; evaluation reads both
    /// and changes neither, so one instance can be evaluated repeatedly.
    /// </summary>
    public class NodoArbolExcecutor
    {
        /// <summary>
        /// Supplies business variables by name and the top-level objects that property chains start
        /// from; it is also the container InvokeFunction uses to evaluate function arguments.
        /// </summary>
        private ContenedorObjetos ContenedorObjetos { get; set; }
        /// <summary>
        /// Root of the expression tree that both public entry points evaluate.
        /// </summary>
        private NodoArbol NodoPrincipal { get; set; }

        public NodoArbolExcecutor(NodoArbol nodoPrincipal, ContenedorObjetos contenedorObjetos)
        {
            this.NodoPrincipal = nodoPrincipal;
            this.ContenedorObjetos = contenedorObjetos;
        }


        /// <summary>
        /// Unboxes the root's value as bool, so a root that yields a number, a string or null
        /// throws instead of returning false.
        /// </summary>
        public bool Excecute()
        {
            return (bool)GetValorNodo(this.NodoPrincipal, this.ContenedorObjetos);

        }

        /// <summary>
        /// Returns the root's raw value without a cast, for trees whose result is a number, string
        /// or object rather than a condition.
        /// </summary>
        public object GetValorNodoNoPrincipal()
        {
            return GetValorNodo(this.NodoPrincipal, this.ContenedorObjetos);

        }

        /// <summary>
        /// Each case returns the node's value, which may be null, a bool, a number, a string, a
        /// reflected object or, for Lista, a child node.
        /// </summary>
        private object GetValorNodo(NodoArbol nodo, ContenedorObjetos contenedor)
        {
            switch (nodo.TipoNodo)
            {
                case TiposNodo.Menor:
                case TiposNodo.MenorIgual:
                case TiposNodo.Mayor:
                case TiposNodo.MayorIgual:
                case TiposNodo.Diferente:
                case TiposNodo.Igual:
                case TiposNodo.Startwith:
                case TiposNodo.EndsWith:
                case TiposNodo.Contains:
                case TiposNodo.Like:
                    return GetValorRelacion(nodo, contenedor);
                // Both children are evaluated before combining, so the right side runs even when
                // the left is already true; a non-boolean on either side becomes a
                // TypesErrorException carrying both values.
                case TiposNodo.Or:

                    object ObjI = null;
                    object ObjD = null;
                    try
                    {
                        ObjI = GetValorNodo(nodo.getHijoIzq(), contenedor);
                        ObjD = GetValorNodo(nodo.getHijoDer(), contenedor);
                        return (bool)ObjI || (bool)ObjD;
                    }
                    catch (InvalidCastException ex)
                    {
                        throw new TypesErrorException(ObjI, ObjD, "OR");
                    }
                // The values are held outside the try so a cast failure can report whichever
                // operands had been evaluated; ObjD2 stays null when the left side fails.
                case TiposNodo.And:

                    object ObjI2 = null;
                    object ObjD2 = null;
                    try
                    {
                        ObjI2 = GetValorNodo(nodo.getHijoIzq(), contenedor);
                        // Short-circuits: when the left is false, the right child is never
                        // evaluated, so its type errors or lookups cannot fire.
                        if (!(bool)ObjI2)
                            return false;

                        ObjD2 = GetValorNodo(nodo.getHijoDer(), contenedor);
                        return (bool)ObjI2 && (bool)ObjD2;

                    }
                    catch (InvalidCastException ex)
                    {
                        throw new TypesErrorException(ObjI2, ObjD2, "AND");
                    }
                // Negates the left child only; a non-boolean operand is reported with a null
                // second value.
                case TiposNodo.NOT:

                    object ObjI3 = null;
                    try
                    {
                        ObjI3 = GetValorNodo(nodo.getHijoIzq(), contenedor);
                        return !(bool)ObjI3;

                    }
                    catch (InvalidCastException ex)
                    {
                        throw new TypesErrorException(ObjI3, null, "NOT");
                    }
                // The candidate list lives in the node's auxiliary data rather than in its
                // children; an empty or absent list is an error, not false.
                case TiposNodo.In:

                    var nodosLista = (List<NodoArbol>)nodo.GetAuxData();
                    if (nodosLista == null || nodosLista.Count == 0)
                        throw new Exception("Lista vacía en función 'IN'");

                    var ObjValorComparar = GetValorNodo(nodo.getHijoIzq(), contenedor);

                    // A null left value never matches, even if the list contains a NULL literal.
                    if (ObjValorComparar == null)
                        return false;

                    foreach (var nodoLista in nodosLista)
                    {
                        var nodoListaValor = GetValorNodo(nodoLista, contenedor);
                        // Equals alone fails across types, so a number and a string holding the
                        // same digits only match through the text comparison below; a null list
                        // item becomes "" there.
                        if (ObjValorComparar.Equals(nodoListaValor))
                            return true;

                        //hacer comparacion como string:
                        if ((ObjValorComparar + "").Equals(nodoListaValor + ""))
                            return true;
                    }
                    return false;

                case TiposNodo.Variable:

                    // Variable names are matched upper-cased, and the literal NULL in any case
                    // evaluates to null instead of being looked up.
                    String lexemaVar = nodo.getLexema().ToUpper();
                    if (lexemaVar.Equals("NULL"))
                    {
                        return null;
                    }

                    var valorVariable = contenedor.getBusinessVariable(lexemaVar);
                    // A missing variable becomes this fixed string rather than null, so relations
                    // see a non-null operand and skip the null-handling branch of
                    // GetValorRelacion.
                    if (valorVariable == null)
                    {
                        valorVariable = "-987654321";
                    }
                    return valorVariable;

                case TiposNodo.Resta:
                    return (GetValorOperacion(nodo, contenedor));

                case TiposNodo.Suma:
                    return (GetValorOperacion(nodo, contenedor));

                case TiposNodo.Multiplicacion:
                    return (GetValorOperacion(nodo, contenedor));

                case TiposNodo.Division:
                    return (GetValorOperacion(nodo, contenedor));

                case TiposNodo.Modulo:
                    return (GetValorOperacion(nodo, contenedor));

                // Functions are only reachable as part of a property-call chain, where
                // GetValorAtributoDeObjeto dispatches them; a bare function node is rejected.
                case TiposNodo.Funcion:
                    throw new Exception("El llamado a funciones se debe hacer desde propiedades.");

                case TiposNodo.LlamadoPropiedad:
                    return (GetValorAtributoDeObjeto(nodo, contenedor));

                // Decimal and integer literals both go through ReglasUtil.ToNumber, so the tree
                // does not keep them as separate numeric types.
                case TiposNodo.Decimal:
                    return (ReglasUtil.ToNumber(nodo.getLexema()));

                case TiposNodo.Entero:
                    return (ReglasUtil.ToNumber(nodo.getLexema()));

                case TiposNodo.Booleano:
                    // bool.Parse accepts true or false in any case and throws FormatException for
                    // any other lexeme.
                    return (bool.Parse(nodo.getLexema()));

                case TiposNodo.CadenaCaracteres:
                    // Drops the first and last characters of the lexeme, the string delimiters, so
                    // the lexeme must be at least two characters long.
                    return (nodo.getLexema().Substring(1, nodo.getLexema().Length - 2));

                case TiposNodo.Lista:
                    // Returns the child node itself, unevaluated, not a computed value.
                    return (nodo.getHijoIzq());


                // Unhandled node types evaluate to null rather than throwing.
                default:
                    return (null);
            }
        }


        /// <summary>
        /// Normalizes both operands step by step (trim and upper-case strings, handle nulls, reject
        /// mixed types, coerce to numbers) and only then applies the relation.
        /// </summary>
        private bool GetValorRelacion(NodoArbol nodoRelacion, ContenedorObjetos contenedor)
        {

            var objI = GetValorNodo(nodoRelacion.getHijoIzq(), contenedor);
            var objD = GetValorNodo(nodoRelacion.getHijoDer(), contenedor);

            // Strings are trimmed and upper-cased, so comparisons ignore case and surrounding
            // spaces: "  abc " equals "ABC".
            if (objI is string)
                objI = ((string)objI).Trim().ToUpper();
            if (objD is string)
                objD = ((string)objD).Trim().ToUpper();

            // With a null operand only Igual and Diferente can return true, according to whether
            // the two sides compare equal; Menor, Like and every other relation return false here.
            if (objI == null || objD == null)
            {
                if (objI == "")
                { objI = null; }
                if (objD == "")
                { objD = null; }

                if (objI != objD && nodoRelacion.TipoNodo == TiposNodo.Diferente)
                    return true;

                else if (objI == objD && nodoRelacion.TipoNodo == TiposNodo.Igual)
                    return true;

                else
                    return false;
            }

            bool esNumeroOfecha = EsRelacionParaNumerosOfechas(nodoRelacion.TipoNodo);
            bool esStringLike = nodoRelacion.TipoNodo == TiposNodo.Startwith || nodoRelacion.TipoNodo == TiposNodo.Like;

            bool ambosSonDateTime = (objI is DateTime && objD is DateTime);
            bool algunoEsDateTime = (objI is DateTime || objD is DateTime);

            // A DateTime may only be compared with another DateTime; pairing one with a number or
            // string throws.
            if (algunoEsDateTime && !ambosSonDateTime)
            {
                throw new TypesErrorException(objI, objD);
            }

            // When ReglasUtil.ToNumberOrNull converts both sides, the converted numbers replace
            // them, so two numeric texts compare by value and not as text.
            var numeroIzq = ReglasUtil.ToNumberOrNull(objI);
            var numeroDer = ReglasUtil.ToNumberOrNull(objD);
            if (numeroIzq != null && numeroDer != null)
            {
                objI = numeroIzq;
                objD = numeroDer;
            }

            bool algunoEsString = objI is string || objD is string;
            bool ambosSonString = (objI is string && objD is string);

            bool ambosSonBooleanos = (objI is bool && objD is bool);
            bool algunoEsBoleanos = (objI is bool || objD is bool);

            // A string may face a non-string only under Startwith or Like; booleans must be paired
            // with booleans, otherwise a TypesErrorException is thrown.
            if (algunoEsString && !ambosSonString && !esStringLike)
            {
                throw new TypesErrorException(objI, objD);
            }
            else if (algunoEsBoleanos)
            {
                if (!ambosSonBooleanos)
                {
                    throw new TypesErrorException(objI, objD);
                }

            }

            // Any pair that is not two strings, two booleans or two dates is forced through
            // ReglasUtil.ToNumber on its text, which is what makes ordered comparisons possible
            // for mixed or numeric operands.
            bool AlgunoEsNumeroOfecha = !ambosSonString && !ambosSonBooleanos && !ambosSonDateTime;

            IComparable comparableIzq = null;
            IComparable comparableDer = null;
            bool sonComparables = false;
            if (AlgunoEsNumeroOfecha && !esStringLike)
            {
                objI = ReglasUtil.ToNumber(objI.ToString());
                objD = ReglasUtil.ToNumber(objD.ToString());
                sonComparables = true;
            }

            // Two dates compare directly through their own IComparable ordering.
            if (ambosSonDateTime)
            {
                sonComparables = true;
            }

            if (sonComparables)
            {
                comparableIzq = (IComparable)objI;
                comparableDer = (IComparable)objD;
            }

            // The ordering relations require comparable operands; Igual and Diferente use Equals
            // on the normalized values, and the text relations use ToString, so case folding from
            // the start still applies.
            switch (nodoRelacion.TipoNodo)
            {
                case TiposNodo.Menor:
                    if (!sonComparables)
                        throw new TypesErrorException(objI, objD, "MENOR");
                    return (comparableIzq.CompareTo(comparableDer) < 0);

                case TiposNodo.MenorIgual:
                    if (!sonComparables)
                        throw new TypesErrorException(objI, objD, "MENOR O IGUAL");
                    return (comparableIzq.CompareTo(comparableDer) <= 0);

                case TiposNodo.Mayor:
                    if (!sonComparables)
                        throw new TypesErrorException(objI, objD, "MAYOR");
                    return (comparableIzq.CompareTo(comparableDer) > 0);

                case TiposNodo.MayorIgual:
                    if (!sonComparables)
                        throw new TypesErrorException(objI, objD, "MAYOR O IGUAL");
                    return (comparableIzq.CompareTo(comparableDer) >= 0);

                case TiposNodo.Igual:
                    return (objI.Equals(objD));

                case TiposNodo.Diferente:
                    return (!objI.Equals(objD));

                // Startwith and Like are the only relations that skip numeric coercion, so a
                // number here is matched by its text form.
                case TiposNodo.Startwith:
                    return (objI.ToString().StartsWith(objD.ToString()));

                case TiposNodo.EndsWith:
                    return (objI.ToString().EndsWith(objD.ToString()));

                case TiposNodo.Contains:
                    return (objI.ToString().Contains(objD.ToString()));

                case TiposNodo.Like:
                    // The right operand is the pattern; matching is delegated to
                    // ReglasUtil.IsSqlLikeMatch.
                    return (ReglasUtil.IsSqlLikeMatch(objI.ToString(), objD.ToString()));
                default:
                    throw new Exception("Error en la relación");
            }

        }


        /// <summary>
        /// Only the four ordering relations count as number-or-date relations.
        /// </summary>
        private bool EsRelacionParaNumerosOfechas(TiposNodo tipoNodo)
        {
            switch (tipoNodo)
            {
                case TiposNodo.Mayor:
                case TiposNodo.MayorIgual:
                case TiposNodo.Menor:
                case TiposNodo.MenorIgual:
                    return true;

                default:
                    break;
            }
            return false;
        }



        /// <summary>
        /// Both operands are evaluated first; a null on either side throws before any arithmetic.
        /// </summary>
        private object GetValorOperacion(NodoArbol nodo, ContenedorObjetos contenedor)
        {

            var objI = GetValorNodo(nodo.getHijoIzq(), contenedor);
            var objD = GetValorNodo(nodo.getHijoDer(), contenedor);

            if (objI == null)
            {
                throw new NodeTypeNotExpectedException(objI, "Numérico");
            }

            if (objD == null)
            {
                throw new NodeTypeNotExpectedException(objD, "Numérico");
            }

            // An operand whose text ToNumberOrNull turns into null is treated as 0 in every
            // operation below.
            decimal? Izq = ReglasUtil.ToNumberOrNull(objI.ToString());
            decimal? Der = ReglasUtil.ToNumberOrNull(objD.ToString());

            if (nodo.TipoNodo == TiposNodo.Suma)
            {
                return ((Izq ?? 0) + (Der ?? 0));
            }
            else if (nodo.TipoNodo == TiposNodo.Resta)
            {
                return ((Izq ?? 0) - (Der ?? 0));
            }
            else if (nodo.TipoNodo == TiposNodo.Multiplicacion)
            {
                return ((Der ?? 0) * (Izq ?? 0));
            }
            else if (nodo.TipoNodo == TiposNodo.Division)
            {
                // A zero divisor makes the decimal division throw DivideByZeroException.
                return ((Izq ?? 0) / (Der ?? 0));
            }
            else if (nodo.TipoNodo == TiposNodo.Modulo)
            {
                // A zero divisor returns the left operand unchanged: 7 mod 0 gives 7, while 7 mod
                // 3 gives 1.
                return ((Der ?? 0) == 0 ? (Izq ?? 0) : (Izq ?? 0) % Der.Value);
            }
            else
                throw new Exception("No debería llegar acá.");

        }

        /// <summary>
        /// Maneja recursivamente, llamados anidados 
        /// </summary>
        private object GetValorAtributoDeObjeto(NodoArbol nodo, Object o)
        {
            // Walks a property or function chain one node at a time, with o being the object
            // produced by the previous segment; starting from the container, a null anywhere in
            // the chain ends the walk with null.
            if (o == null)
                return null;

            if (nodo.getTipoNodo() == TiposNodo.LlamadoPropiedad)
            {

                // A business object's Properties dictionary, keyed by the node's full call path,
                // takes precedence over reflection; a stored null comes back as "".
                if (o is IRuleBusinessObject)
                {
                    string rutaPropiedad = nodo.getRutaCompletaLlamadoPropiedad();
                    var propsAdicionales = ((IRuleBusinessObject)o).Properties;
                    if (propsAdicionales != null && propsAdicionales.ContainsKey(rutaPropiedad))
                        return ((Dictionary<string, object>)((IRuleBusinessObject)o).Properties)[rutaPropiedad] ?? "";
                }

                if (nodo.getHijoIzq() != null)
                {

                    object ObjetoInterno = null;
                    // Only the first segment is looked up in the container, where a missing name
                    // throws ObjectNotFoundException; later segments are read by reflection
                    // through ExploradorClase.InvokeProperty.
                    if (o is ContenedorObjetos)
                    {
                        ObjetoInterno = ((ContenedorObjetos)o).getProperty(nodo.lexema);

                        if (ObjetoInterno == null)
                        {
                            throw new ObjectNotFoundException(nodo.lexema, o.ToString());
                        }
                    }
                    else
                    {
                        ObjetoInterno = ExploradorClase.InvokeProperty(o, nodo.lexema);
                    }
                    return GetValorAtributoDeObjeto(nodo.getHijoIzq(), ObjetoInterno);
                }
                else
                {
                    // The last segment of a chain is always read by reflection, even when o is the
                    // container itself.
                    return ExploradorClase.InvokeProperty(o, nodo.lexema);
                }
            }
            else if (nodo.getTipoNodo() == TiposNodo.Funcion)
            {
                // The method is invoked on the current object, and its result becomes the target
                // of the next segment if there is one.
                object ObjetoInterno = InvokeFunction(nodo, o, this.ContenedorObjetos);

                if (nodo.hijoIzq == null)
                {
                    return ObjetoInterno;
                }
                else
                {
                    return GetValorAtributoDeObjeto(nodo.getHijoIzq(), ObjetoInterno);
                }
            }
            else
            {
                throw (new Exception("NO DEBERIA LLEGAR AQUI!"));
            }

        }

        /// <summary>
        /// Ejecuta una función partiendo de un Nodo y un objeto, El Nodo es un Nodo de la clase NodoArbol que representa un método o Función del o
        /// </summary>
        private object InvokeFunction(NodoArbol nodoFuncion, object o, ContenedorObjetos contenedorObjetos)
        {
            // Arguments are evaluated as full expressions against the executor's container, not
            // against the object the method belongs to, and are passed in list order.
            try
            {
                var paramFuncion = (List<NodoArbol>)nodoFuncion.GetAuxData();

                List<object> Parametros = null;
                // With no argument list in the node, a null array reaches InvokeMethod rather than
                // an empty one.
                if (paramFuncion != null)
                {
                    Parametros = new List<object>(paramFuncion.Count);

                    foreach (var nodoTemp in paramFuncion)
                    {
                        object valorParamIN = GetValorNodo(nodoTemp, contenedorObjetos);
                        Parametros.Add(valorParamIN);
                    }
                }

                object[] mPArams = null;
                if (Parametros != null)
                {
                    mPArams = Parametros.ToArray();
                }

                return ExploradorClase.InvokeMethod(o, nodoFuncion.lexema, mPArams);

            }
            catch (ObjectNotFoundException ex)
            {
                // A missing object while evaluating arguments is rewrapped with a message about
                // enclosing parameters in [].
                throw new RulesParserMainException("Los parámetros a funciones deben ser enviados entre [] para no ser interpretados por antes del llamado.", ex);

            }
            catch (RulesParserMainException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Other failures are rewrapped keeping only the message, without the original
                // exception as inner exception.
                throw new RulesParserMainException(ex.Message);
            }
        }


    }

    /// <summary>
    /// Static helpers that search an expression tree for the names and paths it refers to.
    /// </summary>
    public class NodoArbolUtils
    {

        /// <summary>
        /// Delegates the search to NodoArbol.getNodos with the given type and stop flag.
        /// </summary>
        private static List<NodoArbol> GetNodosHijos(NodoArbol nodoEjecucion, TiposNodo tipoNodo, bool pararAlPrimeroEncontrado)
        {
            return nodoEjecucion.getNodos(tipoNodo, pararAlPrimeroEncontrado);

        }
        /// <summary>
        /// Vamos buscar todas las rutas de llamados a propiedades para completar el objeto
        /// </summary>
        public static List<string> GetRutasNodosPropiedadesYFunciones(NodoArbol nodoEjecucion)
        {
            List<string> resultado = new List<string>();
            // Collects the full call path of each property-call node found, searching with the
            // stop flag set to true.
            var nodos = GetNodosHijos(nodoEjecucion, TiposNodo.LlamadoPropiedad, true);

            foreach (var nodo in nodos)
            {
                resultado.Add(nodo.getRutaCompletaLlamadoPropiedad());
            }

            return resultado;
        }

        public static List<string> GetNodosVariablesNegocio(NodoArbol nodoEjecucion)
        {
            List<string> resultado = new List<string>();
            // Returns variable lexemes in their original case, whereas GetValorNodo upper-cases
            // them before lookup; no duplicates are removed here.
            var nodos = GetNodosHijos(nodoEjecucion, TiposNodo.Variable, false);

            foreach (var nodo in nodos)
            {
                resultado.Add(nodo.getLexema());
            }

            return resultado;
        }

    }
}
