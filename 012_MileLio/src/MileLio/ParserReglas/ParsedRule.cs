using System;
using System.Collections.Generic;

namespace MileLio.ParserReglas
{
    /// <summary>
    /// Clase que contendrá el arbol, pero no es un nodo, asi
    /// que en la raíz del árbol éste tendrá todas las relaciones
    /// y operadores.
    /// </summary>
    public class ParsedRule
    {
        /// <summary>
        /// Este arbol contiene los datos de las reglas y operadores boleanos. Antes de comenzar la etapa de procesamiento debo terminar de completar los datos de variables
        /// y valores, y chequear el cumplimiento de reglas del lenguaje. (tipos de dato, etc.)
        /// </summary>
        public NodoArbol MainCondition { get; set; }

        /// <summary>
        /// One tree per per-item clause; never null after construction.
        /// </summary>
        public List<NodoArbol> ForEach_OR_Rules { get; set; }

        public NodoArbol Action { get; set; }

        public ParsedRule(NodoArbol mainCondition,List<NodoArbol> forEachRules,NodoArbol action)
        {
            this.MainCondition = mainCondition;
            this.ForEach_OR_Rules = forEachRules;
            this.Action = action;
            // A null list becomes empty so callers can iterate without a null check; mainCondition
            // and action are stored as given.
            if(ForEach_OR_Rules==null)
                ForEach_OR_Rules = new List<NodoArbol>(0);
        }
    }
}
