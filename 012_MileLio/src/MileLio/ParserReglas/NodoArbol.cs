/*
 * Represents a node of a binary expression tree for rule conditions. Each node holds a lexeme, a
 * node kind, left and right children and a link back to its parent. The child setters keep the
 * parent link in step, but the public fields can be written directly without it. Function-call
 * nodes keep their argument nodes in the auxiliary data, which ToString renders inside
 * parentheses. The recursive helpers walk the tree left before right to collect nodes of one kind,
 * check operand types under a relational operator, and rewrite business variables into literal
 * values.
 */
using MileLio.ParserReglas;
using Brilania.PromocionesCommons;
using System;
using System.Collections.Generic;

namespace MileLio.ParserReglas
{
    public class NodoArbol
    {

        public string lexema;

        public TiposNodo TipoNodo { get; set; }

        public NodoArbol hijoIzq;
        public NodoArbol hijoDer;
        public NodoArbol padre;
        /// <summary>
        /// For llamadoFuncion nodes ToString casts this to List&lt;NodoArbol&gt; of arguments, so
        /// any other non-null type there makes that cast fail.
        /// </summary>
        private object auxData;

        public string getLexema()
        {
            return this.lexema;
        }

        public void setLexema(string lexema)
        {
            this.lexema = lexema;
        }

        public TiposNodo getTipoNodo()
        {
            return this.TipoNodo;
        }

        public void setTipoNodo(TiposNodo tipoNodo)
        {
            this.TipoNodo = tipoNodo;
        }

        public NodoArbol getHijoIzq()
        {
            return this.hijoIzq;
        }

        /// <summary>
        /// Besides storing the child, points the child's parent back at this node; assigning the
        /// field hijoIzq directly leaves padre unchanged.
        /// </summary>
        public void setHijoIzq(NodoArbol hijoIzq)
        {
            this.hijoIzq = hijoIzq;
            if (hijoIzq != null)
            {
                hijoIzq.setPadre(this);
            }
        }

        public NodoArbol getHijoDer()
        {
            return this.hijoDer;
        }

        /// <summary>
        /// Like setHijoIzq, this gives the new right child this node as its parent; null just
        /// clears the slot.
        /// </summary>
        public void setHijoDer(NodoArbol hijoDer)
        {
            this.hijoDer = hijoDer;
            if (hijoDer != null)
            {
                hijoDer.setPadre(this);
            }
        }

        public NodoArbol getPadre()
        {
            return this.padre;
        }

        public void setPadre(NodoArbol padre)
        {
            this.padre = padre;
        }

        public object GetAuxData()
        {
            return this.auxData;
        }

        public void setAuxData(object auxData)
        {
            this.auxData = auxData;
        }

        /// <summary>
        /// Children, parent and auxiliary data start as null.
        /// </summary>
        public NodoArbol(String lex, TiposNodo tipoN)
        {
            this.lexema = lex;
            this.TipoNodo = tipoN;
        }

        /**
         * crear nodo con campo encapsulado (los iré usando solo para las variables (LISTA que tienen corchetes, y las encapsulo para evitar problemas de precedencia, con el resto de operadores) 
         **/
        public NodoArbol(NodoArbol encapsulado)
        {
            // For a wrapped node with lexeme "a" the wrapper's lexeme becomes "[a]"; setHijoIzq
            // also links the wrapped node back to the wrapper.
            this.lexema = "[" + encapsulado.lexema + "]";
            this.TipoNodo = TiposNodo.nodoEncapsulado;
            this.setHijoIzq(encapsulado);
        }

        /// <summary>
        /// Debug dump of up to three levels: the node, its children, their children, and the
        /// children of the left child's left child; absent nodes print as empty text.
        /// </summary>
        public void print()
        {
            System.Console.WriteLine("               " + this);
            System.Console.WriteLine("   " + this.getHijoIzq() + "              " + this.getHijoDer());
            if (getHijoIzq() != null)
            {
                System.Console.Write(getHijoIzq().getHijoIzq() + "     " + getHijoIzq().getHijoDer());
            }
            System.Console.Write("     ");
            if (getHijoDer() != null)
            {
                System.Console.WriteLine(getHijoDer().getHijoIzq() + "     " + getHijoDer().getHijoDer());
            }
            if (this.getHijoIzq() != null && this.getHijoIzq().getHijoIzq() != null && this.getHijoIzq().getHijoIzq().getHijoIzq() != null)
            {
                System.Console.WriteLine("                                                        //Print del hijo Mas izq");
                var hijoIzq = this.getHijoIzq().getHijoIzq();
                System.Console.WriteLine(hijoIzq.getHijoIzq() + "     " + hijoIzq.getHijoDer());
            }
        }

        public override string ToString()
        {
            // Example: lexema "f" with auxData holding nodes x and 1 gives "f(x,1)"; arguments
            // render through their own ToString, so nested calls expand recursively, and null
            // auxData gives "f()".
            if (TipoNodo == TiposNodo.llamadoFuncion)
            {
                //Tiene parametros
                string str = getLexema() + "(";
                
                bool firstParam = true;
                if(auxData != null)
                {
                    foreach (var item in (List<NodoArbol>)auxData)
                    {
                        str += (!firstParam ? "," : "") + item;
                        firstParam = false;
                    }
                }
                str += ")";
                return str;
            }


            // Every other kind prints just its lexeme.
            return this.getLexema();
        }

        /**
         * DFS indefinido
         * */
        public List<NodoArbol> getNodos(TiposNodo tipoNodoParam, bool pararAlPrimeroEncontrado)
        {
            List<NodoArbol> lista = new List<NodoArbol>();
            agregarNodosALista(this, lista, tipoNodoParam, pararAlPrimeroEncontrado);
            return lista;
        }

        /// <summary>
        /// Preorder walk. With pararAlPrimeroEncontrado, a match only stops the descent below that
        /// node; siblings are still searched, so searching igual in and(igual, igual) returns both
        /// nodes.
        /// </summary>
        private void agregarNodosALista(NodoArbol nodo, List<NodoArbol> list, TiposNodo tipoNodoParam, bool pararAlPrimeroEncontrado)
        {
            if (nodo == null)
            {
                return;
            }
            if (nodo.TipoNodo == tipoNodoParam)
            {
                list.Add(nodo);
                if (pararAlPrimeroEncontrado)
                {
                    return;
                }
            }
            agregarNodosALista(nodo.getHijoIzq(), list, tipoNodoParam, pararAlPrimeroEncontrado);
            agregarNodosALista(nodo.getHijoDer(), list, tipoNodoParam, pararAlPrimeroEncontrado);
        }

        /// <summary>
        /// Only valid on a propiedad node, otherwise throws. It follows the hijoIzq chain and
        /// appends each node's text after a dot, so a propiedad "b" whose left child is "a" gives
        /// "b.a".
        /// </summary>
        public String getRutaCompletaLlamadoPropiedad()
        {
            if(TipoNodo != TiposNodo.propiedad)
            {
                throw new Exception("Solo debe llamar al método getRutaCompletaLlamadoPropiedad con un tipoNodo propiedad");
            }
            string arbol = this.ToString();
            var padrePropiedad = this.hijoIzq;
            while (padrePropiedad != null)
            {
                arbol += "." + padrePropiedad;
                padrePropiedad = padrePropiedad.hijoIzq;
            }
            return arbol;
        }

        /// <summary>
        /// Comprueba que los tipos de los hijos sean compatibles con el operador de relación del nodo actual.
        /// Los valores booleanos o string solo se admiten con == y != o con los operadores de texto
        /// (like, startWith, endsWith, contains); los operadores de texto no admiten valores booleanos ni numéricos.
        /// Si no son compatibles lanza TypesErrorException.
        /// </summary>
        public void comprobarTiposRelacion()
        {
            // Both children must be set; a null child makes these reads throw
            // NullReferenceException.
            var isHijoAnyBool = getHijoIzq().TipoNodo==TiposNodo.valor_bool || getHijoDer().TipoNodo == TiposNodo.valor_bool;
            var isHijoAnyString = getHijoIzq().TipoNodo == TiposNodo.valor_string || getHijoDer().TipoNodo == TiposNodo.valor_string;
            var isOpunarioEq = this.TipoNodo == TiposNodo.distinto || this.TipoNodo == TiposNodo.igual;
            var isOpunarioStr = this.TipoNodo==TiposNodo.startWith || this.TipoNodo == TiposNodo.like ||
                TiposNodo.endsWith==TipoNodo || TiposNodo.contains==TipoNodo;
            var isHijoAnyNumber = getHijoIzq().TipoNodo == TiposNodo.valor_float || getHijoIzq().TipoNodo == TiposNodo.valor_int ||
                getHijoDer().TipoNodo == TiposNodo.valor_float || getHijoDer().TipoNodo == TiposNodo.valor_int;

            // Only literal kinds are checked, so variables or function calls as operands pass.
            // Example: mayor with a valor_string operand throws here, while igual with a
            // valor_bool operand passes.
            if ((isHijoAnyBool || isHijoAnyString) && !isOpunarioEq && !isOpunarioStr) {
                throw new Brilania.PromocionesCommons.Exceptions.TypesErrorException(getHijoIzq(), getHijoDer(), lexema);
            }

            // Example: like with a valor_int operand throws, while like with two valor_string
            // operands passes both checks.
            if ((isHijoAnyBool || isHijoAnyNumber) && isOpunarioStr) {
                throw new Brilania.PromocionesCommons.Exceptions.TypesErrorException(getHijoIzq(), getHijoDer(), lexema);
            }
        }

        /// <summary>
        /// Este metodo reemplaza en un arbol de condición de una regla todas las ocurrencias de la variable,
        /// por su valor (numerico o texto) indicado por parametro.
        /// </summary>
        /// <param name="nombreVariable"></param>
        /// <param name="val"></param>
        /// <returns>true si encontro alguna coincidencia</returns>
        public bool  reemplazarVariablesPorValores(string nombreVariable, object val)
        {
            bool returnValue = false;
            // On a variableNegocio node the names are compared after ToUpper on both sides, so
            // "Monto" matches "MONTO"; nombreVariable must then be non-null.
            if (this.TipoNodo == TiposNodo.variableNegocio && this.lexema.ToUpper().Equals(nombreVariable.ToUpper()) )
            {
                returnValue = true;
                // When ReglasUtil.IsNumeric accepts the value it becomes a valor_float node even
                // for an integer, e.g. 5 gives lexeme "5"; a string is wrapped in single quotes,
                // so abc becomes 'abc'.
                if (ReglasUtil.IsNumeric(val))
                {

                    TipoNodo = TiposNodo.valor_float;
                    lexema = val.ToString();
                }
                else if (val is string)
                {
                    this.TipoNodo = TiposNodo.valor_string;
                    lexema = "'" + val +"'";
                }
                else
                {
                    TipoNodo = TiposNodo.valor_float;
                    lexema = val.ToString();
                    throw new Exception("VER SI ESTA BIEN QUE LLEGE ACA: NodoArbol.reemplazarVariablesPorValores()");
                }
            }
            // Recursion goes on into both children even after a match, so every occurrence is
            // replaced, and the result is true if any node in the subtree matched.
            if (this.hijoIzq != null)
            {
                var bIzq = this.hijoIzq.reemplazarVariablesPorValores(nombreVariable, val);
                returnValue |= bIzq;
            }
            if (this.hijoDer != null)
            {
                bool bDer = this.hijoDer.reemplazarVariablesPorValores(nombreVariable, val);
                returnValue |= bDer;
            }
            return returnValue;
        }

    }
}
