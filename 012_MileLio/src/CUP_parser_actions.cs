/*
 * Supplies the semantic actions that a CUP runtime lr_parser runs on each reduction. The parser
 * passes the production number, its symbol stack and the index of the top entry. Each case reads
 * the right-hand-side Symbols at fixed offsets below CUP_parser_top and builds NodoArbol nodes or
 * List<NodoArbol> lists from their values. It then returns a new Symbol holding the nonterminal
 * id, the span from the first to the last right-hand symbol, and that result. Results flow upward,
 * so literals and operators become nodes, which are linked with setHijoIzq and setHijoDer, and
 * lists are grown in place. The outermost productions wrap the finished tree, an optional list and
 * an optional trailing node in a ParsedRule, and case 1 ends the parse by calling done_parsing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TUVienna.CS_CUP.Runtime;

using MileLio.ParserReglas;


/// <summary>
/// Holds the parser it was built with; all grammar behaviour sits in the single switch of
/// CUP_parser_do_action, keyed by production number.
/// </summary>
public class CUP_parser_actions
{
  /// <summary>
  /// Set once by the constructor; the action method works on the CUP_parser_parser argument it is
  /// given, so that argument is what case 1 calls done_parsing on.
  /// </summary>
  private parser my_parser;

  /** Constructor */ 
  public CUP_parser_actions(parser t_parser)
    {
      // Stores the reference as given; no null check is made here.
      my_parser = t_parser;
    }

  /** Method with the actual generated action code. */
  public TUVienna.CS_CUP.Runtime.Symbol CUP_parser_do_action(
    int                        CUP_parser_act_num,
    lr_parser                  CUP_parser_parser,
    System.Collections.Stack         xstack1,
    int                        CUP_parser_top)
    {
      // Wraps the raw stack so each case can read entries by position with elementAt. The actions
      // only read the stack, and none of them pushes or pops. By the offsets used below,
      // CUP_parser_top is the last symbol of the production and top-n is n symbols before it. For
      // example, a three-symbol production reads its first symbol at top-2.
      mStack CUP_parser_stack = new mStack(xstack1);

      /* Symbol object for return from actions */
      Symbol CUP_parser_result;

      /* select the action based on the action number */
      switch (CUP_parser_act_num)
      {
        /*. . . . . . . . . . . . . . . . . . . .*/
        case 67: // variableNegocio ::= ID 
            {
              NodoArbol RESULT =null;
		int vnleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vnright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		// The token's value is turned into the node label with ToString. A token carrying a null
		// value would throw NullReferenceException here, and the same holds for every case below
		// that calls ToString on a token value.
		Object vn = (Object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 RESULT = new NodoArbol(vn.ToString(), TiposNodo.variableNegocio); 
              // The production has one symbol, so the new Symbol's left and right positions are
              // both copied from the ID token at top. The resulting nonterminal is numbered 10.
              CUP_parser_result = new Symbol(10/*variableNegocio*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 66: // valor_bool ::= FALSE 
            {
              NodoArbol RESULT =null;
		 // The token's value is never read; the node label is always the constant "false",
		 // whatever text produced the token.
		 RESULT = new NodoArbol("false", TiposNodo.valor_bool); 
              CUP_parser_result = new Symbol(6/*valor_bool*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 65: // valor_bool ::= TRUE 
            {
              NodoArbol RESULT =null;
		 // As in case 66, the label is the constant "true" and the token value is not consulted.
		 RESULT = new NodoArbol("true", TiposNodo.valor_bool); 
              CUP_parser_result = new Symbol(6/*valor_bool*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 64: // operacion ::= valor_numerico MOD valor_numerico 
            {
              NodoArbol RESULT =null;
		// The two operands sit at top-2 and top; the MOD token between them at top-1 carries
		// nothing the action needs and is not read.
		int vn1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int vn1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol vn1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int vn2left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vn2right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vn2 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// The left operand goes to setHijoIzq and the right to setHijoDer, which keeps
					// source order. For example, "a MOD b" gets vn1 = a and vn2 = b, never the
					// reverse. No arithmetic is done here; only a node of kind mod is built.
					NodoArbol myMod = new NodoArbol("MOD",TiposNodo.mod);
					myMod.setHijoIzq(vn1);
					myMod.setHijoDer(vn2);
					RESULT = myMod; 
					
              // The span runs from the first operand's left position (top-2) to the second
              // operand's right position (top), so it covers the whole "x MOD y" text.
              CUP_parser_result = new Symbol(7/*operacion*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 63: // operacion ::= valor_numerico DIV valor_numerico 
            {
              NodoArbol RESULT =null;
		int vn1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int vn1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol vn1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int vn2left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vn2right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vn2 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Builds a node of kind dividido labelled "/" over the two operands. No value
					// is computed here, so a zero divisor is not detected at this stage.
					NodoArbol myDiv = new NodoArbol("/",TiposNodo.dividido);
					myDiv.setHijoIzq(vn1);
					myDiv.setHijoDer(vn2);
					RESULT = myDiv; 
					
              CUP_parser_result = new Symbol(7/*operacion*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 62: // operacion ::= valor_numerico POR valor_numerico 
            {
              NodoArbol RESULT =null;
		int vn1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int vn1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol vn1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int vn2left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vn2right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vn2 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Same shape as cases 60 to 64: a fresh node, here labelled "*" with kind por,
					// whose children are the operands in source order.
					NodoArbol myMult = new NodoArbol("*",TiposNodo.por);
					myMult.setHijoIzq(vn1);
					myMult.setHijoDer(vn2);
					RESULT = myMult; 
					
              CUP_parser_result = new Symbol(7/*operacion*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 61: // operacion ::= valor_numerico MENOS valor_numerico 
            {
              NodoArbol RESULT =null;
		int vn1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int vn1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol vn1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int vn2left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vn2right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vn2 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Binary minus. The negative literals of cases 37 and 39 differ: they fold the
					// sign into the literal's label instead of building a menos node.
					NodoArbol myMenos = new NodoArbol("-",TiposNodo.menos);
					myMenos.setHijoIzq(vn1);
					myMenos.setHijoDer(vn2);
					RESULT = myMenos; 
					
              CUP_parser_result = new Symbol(7/*operacion*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 60: // operacion ::= valor_numerico MAS valor_numerico 
            {
              NodoArbol RESULT =null;
		int vn1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int vn1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol vn1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int vn2left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vn2right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vn2 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Addition node. Because each arithmetic case builds its node from
					// already-reduced operands, nesting such as a MAS b MOD c follows whatever
					// reduction order the parse tables choose, not anything decided here.
					NodoArbol myMas = new NodoArbol("+",TiposNodo.mas);
					myMas.setHijoIzq(vn1);
					myMas.setHijoDer(vn2);
					RESULT = myMas; 
					
              CUP_parser_result = new Symbol(7/*operacion*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 59: // operador_logico ::= OR 
            {
              NodoArbol RESULT =null;
		 // A new node is built on every reduction of OR. Cases 6 and 10 to 12 later assign
		 // children to the node read from the stack, and this guarantees that each occurrence gets
		 // its own node.
		 RESULT = new NodoArbol("OR",TiposNodo.or); 
              CUP_parser_result = new Symbol(9/*operador_logico*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 58: // operador_logico ::= AND 
            {
              NodoArbol RESULT =null;
		 // Same as case 59 for AND: one fresh node per token, so that later cases can set its
		 // children without touching another tree.
		 RESULT = new NodoArbol("AND",TiposNodo.and); 
              CUP_parser_result = new Symbol(9/*operador_logico*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 57: // lista_valores ::= valor_numerico 
            {
              IList RESULT =null;
		int vn1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vn1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vn1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Starts a new list holding just this value. The capacity of 5 is only an
					// initial size; List<NodoArbol> grows as cases 54 and 55 append.
					List<NodoArbol> miLista = new List<NodoArbol>(5);
					miLista.Add(vn1);
					RESULT = miLista; 
					
              CUP_parser_result = new Symbol(15/*lista_valores*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 56: // lista_valores ::= valor_de_string 
            {
              IList RESULT =null;
		int vs1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vs1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vs1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Same start-of-list action as case 57, for a string element. Both cases
					// produce a List<NodoArbol>, which is what cases 54 and 55 cast to.
					List<NodoArbol> miLista = new List<NodoArbol>(5);
					miLista.Add(vs1);
					RESULT = miLista; 
					
              CUP_parser_result = new Symbol(15/*lista_valores*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 55: // lista_valores ::= lista_valores COMA valor_numerico 
            {
              IList RESULT =null;
		int miLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int miRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		// The list value at top-2 is the object made by case 56 or 57 and possibly grown by
		// earlier runs of 54 or 55. The cast below succeeds for those lists. For "1, 2, 3", case
		// 57 gives [1], then this case runs twice, giving [1, 2] and then [1, 2, 3].
		IList mi = (IList)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int viLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int viRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vi = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					((List<NodoArbol>)mi).Add(vi);
					// The same list object is appended to and passed up, not copied. Every
					// reference to it therefore sees the new element, and the COMA at top-1 is not
					// read.
					RESULT = mi;
					
              CUP_parser_result = new Symbol(15/*lista_valores*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 54: // lista_valores ::= lista_valores COMA valor_de_string 
            {
              IList RESULT =null;
		int miLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int miRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		// Same in-place append as case 55, with a string value; the list and its element order are
		// kept by appending at the end.
		IList mi = (IList)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int viLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int viRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vi = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					((List<NodoArbol>)mi).Add(vi);
					RESULT = mi;
					
              CUP_parser_result = new Symbol(15/*lista_valores*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 53:
            {
              NodoArbol RESULT =null;
		// Reads only two of the five stacked symbols: a node at top-4 and a list at top-1. The
		// entries at top-3, top-2 and top are not read.
		int op_relatcionalleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-4)).left;
		int op_relatcionalright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-4)).right;
		NodoArbol op_relatcional = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-4)).value;
		int lista_valoresleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int lista_valoresright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		IList lista_valores = (IList)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		
					// The node at top-4 becomes the left child of a clausulaIN node. The list is
					// attached with setAuxData rather than as a child, so the node's children do
					// not hold the values.
					NodoArbol myClaInRel = new NodoArbol("ClausulaIN",TiposNodo.clausulaIN);
					myClaInRel.setHijoIzq(op_relatcional);
					myClaInRel.setAuxData(lista_valores);
					RESULT = myClaInRel;
				
              // The span covers all five symbols, from top-4 to top. The returned nonterminal
              // number is 13.
              CUP_parser_result = new Symbol(13/*opcion_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-4)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 52: // operacion_monadica ::= FUNCTION PARENTESISOPEN PARENTESISCLOSE 
            {
              NodoArbol RESULT =null;
		int fncleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int fncright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		Object fnc = (Object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		
					// Function call with empty parentheses: the node label is the FUNCTION token's
					// value as text. Unlike case 51, no list is passed to setAuxData.
					NodoArbol myFunct = new NodoArbol(fnc.ToString(),TiposNodo.llamadoFuncion);
					RESULT = myFunct;
				
              CUP_parser_result = new Symbol(14/*operacion_monadica*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 51: // operacion_monadica ::= FUNCTION PARENTESISOPEN lista_valores PARENTESISCLOSE 
            {
              NodoArbol RESULT =null;
		int fncleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).left;
		int fncright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).right;
		Object fnc = (Object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).value;
		int lvleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int lvright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		IList lv = (IList)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		
					// Same function node as case 52, with the argument list read from top-1
					// attached through setAuxData. The list object is shared, not copied.
					NodoArbol myFunct = new NodoArbol(fnc.ToString(),TiposNodo.llamadoFuncion);
					myFunct.setAuxData(lv);
					RESULT = myFunct;
				
              CUP_parser_result = new Symbol(14/*operacion_monadica*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 50: // valor_numerico_propiedad ::= valor_numerico_propiedad PUNTO valor_numerico 
            {
              NodoArbol RESULT =null;
		int vnpLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int vnpRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol vnp = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int vvnentLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vvnentRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vvnent = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
			 	// Walks from vnp along getHijoIzq links to the last node whose getHijoIzq is null,
			 	// attaches vvnent there, and returns the head vnp unchanged. Each append therefore
			 	// walks the whole chain, so a dotted path of n parts costs n-1 steps on its last
			 	// append.
			 	NodoArbol myBaseVNog = vnp;
			 	// The loop has an empty body. All of its work is in the for header, which stops on
			 	// the first node without a left child. If vvnent already has a getHijoIzq chain of
			 	// its own, later appends walk through that chain as well.
			 	for(; myBaseVNog.getHijoIzq()!=null; myBaseVNog = myBaseVNog.getHijoIzq()){}
			 	myBaseVNog.setHijoIzq(vvnent);
			 	RESULT = vnp;
		 	
              CUP_parser_result = new Symbol(8/*valor_numerico_propiedad*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 49: // valor_numerico_propiedad ::= ID 
            {
              NodoArbol RESULT =null;
		int IDleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int IDright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		Object ID = (Object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // The first segment of a dotted path becomes a propiedad node; cases 47, 48 and 50 then
		 // hang later segments below it.
		 RESULT = new NodoArbol(ID.ToString(),TiposNodo.propiedad); 
              CUP_parser_result = new Symbol(8/*valor_numerico_propiedad*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 48: // valor_de_string_propiedad ::= valor_de_string_propiedad PUNTO ID 
            {
              NodoArbol RESULT =null;
		int vsrpLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int vsrpRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol vsrp = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int vIDLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vIDRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		object vID = (object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // Wraps the ID text in a new propiedad node before appending, because the ID token's
		 // value is a plain object rather than a node.
		 NodoArbol myIDent = new NodoArbol(vID.ToString(), TiposNodo.propiedad);
			 	NodoArbol myBaseIDent = vsrp;
			 	// Same left-chain walk as case 50. For "a.b.c", case 49 makes node a; the first
			 	// run of this case gives a→b; the second walks a→b and attaches c, giving a→b→c.
			 	// vsrp, the head a, is what is returned. The Symbol id built below is 8.
			 	for(; myBaseIDent.getHijoIzq()!=null; myBaseIDent = myBaseIDent.getHijoIzq()){}
			 	myBaseIDent.setHijoIzq(myIDent);
			 	RESULT = vsrp;
		 	
              CUP_parser_result = new Symbol(8/*valor_numerico_propiedad*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 47: // valor_de_string_propiedad ::= valor_de_string_propiedad PUNTO valor_de_string 
            {
              NodoArbol RESULT =null;
		int vsrpLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int vsrpRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol vsrp = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int vsvleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vsvright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		object vsv = (object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // The right-hand value is read as object and re-wrapped in a new propiedad node from its
		 // ToString text. The wrapped node's own structure is not carried over; only its text is
		 // kept.
		 NodoArbol mysv = new NodoArbol(vsv.ToString(), TiposNodo.propiedad);
			 	NodoArbol myBaseVString = vsrp;
			 	for(; myBaseVString.getHijoIzq()!=null; myBaseVString = myBaseVString.getHijoIzq()){}
			 	myBaseVString.setHijoIzq(mysv);
			 	RESULT = vsrp;
		 	
              CUP_parser_result = new Symbol(8/*valor_numerico_propiedad*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 46: // operacion_monadica_str ::= valor_de_string 
            {
              NodoArbol RESULT =null;
		int pvsleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int pvsright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol pvs = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // Pass-through: the node from below is returned unchanged, and only the nonterminal id,
		 // which is 5, and the span change.
		 RESULT = pvs; 
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 45: // operacion_monadica_str ::= valor_de_string_propiedad 
            {
              NodoArbol RESULT =null;
		int pvsleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int pvsright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol pvs = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // Pass-through like case 46, forwarding a property-path node unchanged as a symbol 5
		 // value.
		 RESULT = pvs; 
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 44:
            {
              NodoArbol RESULT =null;
		int vnleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vnright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vn = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Wraps the single operand in a new opuesto node labelled "OPUESTO", with the
					// operand as its only child via setHijoIzq.
					NodoArbol myNot = new NodoArbol("OPUESTO",TiposNodo.opuesto);
					myNot.setHijoIzq(vn);
					RESULT = myNot;
				
              // The production has two symbols. The one at top-1 contributes only its left
              // position to the span, and its value is not read.
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 43: // operacion_monadica_str ::= valor_de_string_propiedad_no 
            {
              NodoArbol RESULT =null;
		int vsnleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vsnright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vsn = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // Pass-through of the node at top, unchanged.
		 RESULT = vsn; 
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 42:
            {
              NodoArbol RESULT =null;
		int vspLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vspRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vsp = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Same opuesto wrapping as case 44, applied to the node at top; the symbol
					// below it supplies only the left edge of the span.
					NodoArbol myNot = new NodoArbol("OPUESTO",TiposNodo.opuesto);
					myNot.setHijoIzq(vsp);
					RESULT = myNot;
				
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 41: // valor_de_string_propiedad_no ::= valor_de_string 
            {
              NodoArbol RESULT =null;
		int vsleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vsright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vs = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // Pass-through, returned as nonterminal 5 with the span of the single symbol at top.
		 RESULT = vs; 
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 40: // operacion_monadica_str ::= CadenaS 
            {
              NodoArbol RESULT =null;
		int csleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int csright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		Object cs = (Object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // A string literal becomes a valor_string node whose label is the token value's text.
		 RESULT = new NodoArbol(cs.ToString(), TiposNodo.valor_string); 
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 39: // operacion_monadica_str ::= MENOS NUMF 
            {
              NodoArbol RESULT =null;
		int nfleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int nfright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		Object nf = (Object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // The sign is folded into the label text. For example, a NUMF token whose value prints as
		 // 2.5 gives label "-2.5" with kind valor_float. The MENOS token at top-1 only supplies
		 // the span's left edge.
		 RESULT = new NodoArbol("-"+nf.ToString(), TiposNodo.valor_float); 
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 38: // operacion_monadica_str ::= NUMF 
            {
              NodoArbol RESULT =null;
		int nfleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int nfright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		Object nf = (Object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // An unsigned float literal becomes a valor_float node labelled with the token text.
		 RESULT = new NodoArbol(nf.ToString(), TiposNodo.valor_float); 
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 37: // operacion_monadica_str ::= MENOS NUME 
            {
              NodoArbol RESULT =null;
		int neleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int neright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		Object ne = (Object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // Same sign folding as case 39 for integers: a NUME value printing as 7 gives label "-7"
		 // with kind valor_int. No numeric parse happens here.
		 RESULT = new NodoArbol("-"+ne.ToString(), TiposNodo.valor_int); 
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 36: // operacion_monadica_str ::= NUME 
            {
              NodoArbol RESULT =null;
		int neleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int neright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		Object ne = (Object)((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // An unsigned integer literal becomes a valor_int node labelled with its token text.
		 RESULT = new NodoArbol(ne.ToString(), TiposNodo.valor_int); 
              CUP_parser_result = new Symbol(5/*operacion_monadica_str*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 35: // operacion_monadica ::= ABRE_CORCHETES valor CIERRA_CORCHETES 
            {
              NodoArbol RESULT =null;
		// The inner value sits at top-1, between the two bracket tokens at top-2 and top, which
		// are not read.
		int operacionleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int operacionright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol operacion = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		 // The bracketed value is passed to a NodoArbol constructor. In case 34, a
		 // parenthesised boolean is returned unchanged instead.
		 RESULT = new NodoArbol(operacion); 
              // The span runs from the opening bracket (top-2) to the closing one.
              CUP_parser_result = new Symbol(5/*operacion_monadica*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 34: // operacion_monadica ::= PARENTESISOPEN valor_bool PARENTESISCLOSE 
            {
              NodoArbol RESULT =null;
		int valor_boolleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int valor_boolright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol valor_bool = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		 // Parentheses leave no node of their own: the inner valor_bool node is returned as is.
		 RESULT = valor_bool; 
              CUP_parser_result = new Symbol(5/*operacion_monadica*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 33: // operador_relacional ::= CONTIENE 
            {
              NodoArbol RESULT =null;
		 // Cases 24 to 33 each build a fresh operator node for case 23 to fill in. Cases 29 to 33
		 // share the label "=", so only the TiposNodo kind tells contains, endsWith, startWith,
		 // like and igual apart.
		 RESULT = new NodoArbol("=", TiposNodo.contains); 
              CUP_parser_result = new Symbol(12/*operador_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 32: // operador_relacional ::= TERMINACONC 
            {
              NodoArbol RESULT =null;
		 // Label "=" again; the kind endsWith is what distinguishes this operator from its
		 // siblings.
		 RESULT = new NodoArbol("=", TiposNodo.endsWith); 
              CUP_parser_result = new Symbol(12/*operador_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 31: // operador_relacional ::= EMPIEZACON 
            {
              NodoArbol RESULT =null;
		 // Label "=" with kind startWith; the label alone would not separate it from case 29.
		 RESULT = new NodoArbol("=", TiposNodo.startWith); 
              CUP_parser_result = new Symbol(12/*operador_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 30: // operador_relacional ::= LIKE 
            {
              NodoArbol RESULT =null;
		 // Label "=" with kind like.
		 RESULT = new NodoArbol("=", TiposNodo.like); 
              CUP_parser_result = new Symbol(12/*operador_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 29: // operador_relacional ::= IGUAL 
            {
              NodoArbol RESULT =null;
		 // Plain equality: label "=" and kind igual.
		 RESULT = new NodoArbol("=", TiposNodo.igual); 
              CUP_parser_result = new Symbol(12/*operador_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 28: // operador_relacional ::= DIFERENTE 
            {
              NodoArbol RESULT =null;
		 // Inequality uses the label "<>", not "=", with kind distinto.
		 RESULT = new NodoArbol("<>", TiposNodo.distinto); 
              CUP_parser_result = new Symbol(12/*operador_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 27: // operador_relacional ::= MENOROIGUAL 
            {
              NodoArbol RESULT =null;
		 // Label "<=" with kind menorOIgual.
		 RESULT = new NodoArbol("<=", TiposNodo.menorOIgual); 
              CUP_parser_result = new Symbol(12/*operador_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 26: // operador_relacional ::= MAYOROIGUAL 
            {
              NodoArbol RESULT =null;
		 // Label ">=" with kind mayorOIgual.
		 RESULT = new NodoArbol(">=", TiposNodo.mayorOIgual); 
              CUP_parser_result = new Symbol(12/*operador_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 25: // operador_relacional ::= MAYOR 
            {
              NodoArbol RESULT =null;
		 // Label ">" with kind mayor.
		 RESULT = new NodoArbol(">", TiposNodo.mayor); 
              CUP_parser_result = new Symbol(12/*operador_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 24: // operador_relacional ::= MENOR 
            {
              NodoArbol RESULT =null;
		 // Label "<" with kind menor.
		 RESULT = new NodoArbol("<", TiposNodo.menor); 
              CUP_parser_result = new Symbol(12/*operador_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 23: // opcion_relacional ::= valor_numerico_propiedad operador_relacional valor_numerico 
            {
              NodoArbol RESULT =null;
		// Reads three symbols: the left operand at top-2, the operator node from one of cases 24
		// to 33 at top-1, and the right operand at top.
		int vnpLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int vnpRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol vnp = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int opleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int opright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol op = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		int vnoleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vnoright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vno = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// The operator node itself becomes the comparison's root. Its children are set
					// in place, which relies on each operator reduction having built a new node.
					op.setHijoIzq(vnp);
					op.setHijoDer(vno);
					// Called only after both setHijoIzq and setHijoDer, so by this point op has
					// both operands attached.
					op.comprobarTiposRelacion();
					RESULT = op;
				
              CUP_parser_result = new Symbol(11/*opcion_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 22:
            {
              NodoArbol RESULT =null;
		int vanLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int vanRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol vorRight = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // Pass-through of the node at top, returned as nonterminal 4.
		 RESULT = vorRight; 
              CUP_parser_result = new Symbol(4/*opcion_relacional*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 21:
            {
              NodoArbol RESULT =null;
		// Six symbols are on the stack for this production. Only top-3 and top-1 are read, and the
		// rest give no values.
		int vnidleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).left;
		int vnidright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).right;
		NodoArbol vnid = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-3)).value;
		int acpLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int acpRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol acp = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		
					// The label is "CADA Suma Importe $ " followed by whatever string
					// concatenation produces for vnid, which is its ToString. vnid becomes the
					// left child and the node at top-1 the right child.
					NodoArbol myBloque = new NodoArbol("CADA Suma Importe $ "+vnid, TiposNodo.CadaSumaImporte);
					myBloque.setHijoIzq(vnid);
					myBloque.setHijoDer(acp);
					RESULT = myBloque;
				
              // The span runs from top-5 to top, six symbols, and the result is returned as
              // bloque, number 3.
              CUP_parser_result = new Symbol(3/*bloque*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-5)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 20:
            {
              NodoArbol RESULT =null;
		int fmsLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).left;
		int fmsRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).right;
		NodoArbol fms = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-3)).value;
		int acpLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int acpRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol acp = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		
					// Same six-symbol layout as case 21. The label is "CADA Mismo " plus fms's
					// text, with fms as left child and acp as right child, and the kind is
					// CadaMismo.
					NodoArbol myBloque = new NodoArbol("CADA Mismo "+fms, TiposNodo.CadaMismo);
					myBloque.setHijoIzq(fms);
					myBloque.setHijoDer(acp);
					RESULT = myBloque;
				
              CUP_parser_result = new Symbol(3/*bloque*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-5)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 19:
            {
              NodoArbol RESULT =null;
		int fmLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).left;
		int fmRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).right;
		NodoArbol fm = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-3)).value;
		int acpLeft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int acpRight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol acp = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		
					// Same layout again, with label "CADA " plus fm's text and kind Cada. Cases 19
					// to 21 differ only in the label prefix and the kind.
					NodoArbol myBloque = new NodoArbol("CADA "+fm, TiposNodo.Cada);
					myBloque.setHijoIzq(fm);
					myBloque.setHijoDer(acp);
					RESULT = myBloque;
				
              CUP_parser_result = new Symbol(3/*bloque*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-5)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 18: // bloque ::= PARENTESISOPEN bloque PARENTESISCLOSE 
            {
              NodoArbol RESULT =null;
		int bloqueleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int bloqueright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol bloque = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		 // Parentheses around a bloque add no node; the inner node is forwarded and only the span
		 // widens to the brackets.
		 RESULT = bloque; 
              CUP_parser_result = new Symbol(3/*bloque*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 17: // bloque ::= bloque AND bloque 
            {
              NodoArbol RESULT =null;
		int bi1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int bi1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol bi1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int bd1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int bd1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol bd1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // Unlike cases 10 to 12, which reuse the AND/OR node from operador_logico, this
		 // production has a bare AND token, so a new AND node is created here.
		 NodoArbol myOp = new NodoArbol("AND", TiposNodo.and); 
					myOp.setHijoIzq(bi1);
					myOp.setHijoDer(bd1);
					RESULT = myOp;
				
              CUP_parser_result = new Symbol(3/*bloque*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 16: // lista_expresiones ::= expresion_$ 
            {
              IList RESULT =null;
		int bloqueleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int bloqueright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol bloque = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Starts a list with one expression; no initial capacity is given.
					List<NodoArbol> miLista = new List<NodoArbol>();
					miLista.Add(bloque);
					RESULT = miLista;
				
              CUP_parser_result = new Symbol(16/*lista_expresiones*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 15:
            {
              IList RESULT =null;
		int li1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int li1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		// li1 is the list from case 16 or an earlier run of this case. The element at top is
		// appended to that same object below, so the list keeps source order.
		IList li1 = (IList)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int bdleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int bdright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol bd = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					((List<NodoArbol>)li1).Add(bd);
					// Returns the mutated list itself. The symbol at top-1 between the list and
					// the new element is not read.
					RESULT = li1;
					
              CUP_parser_result = new Symbol(16/*lista_expresiones*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 14: // lista_expresiones ::= PARENTESISOPEN lista_expresiones PARENTESISCLOSE 
            {
              IList RESULT =null;
		int vleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int vright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		IList v = (IList)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		 // Parenthesised list: the inner list object is forwarded unchanged, with the span widened
		 // to the brackets.
		 RESULT = v; 
              CUP_parser_result = new Symbol(16/*lista_expresiones*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 13:
            {
              NodoArbol RESULT =null;
		int ereg1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int ereg1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol ereg1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // Pass-through to nonterminal 2 (expresion_$) with the single symbol's span.
		 RESULT = ereg1; 
              CUP_parser_result = new Symbol(2/*expresion_$*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 12: // expresion_$ ::= regla operador_logico bloque 
            {
              NodoArbol RESULT =null;
		int ereg1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int ereg1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol ereg1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int orleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int orright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol or = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		int bdleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int bdright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol bd = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Reuses the node from operador_logico, built fresh by case 58 or 59, as the
					// root. The rule so far goes on the left and the bloque on the right.
					NodoArbol miOR = or;
					miOR.setHijoIzq(ereg1);
					miOR.setHijoDer(bd);
					RESULT = miOR; 
					
              CUP_parser_result = new Symbol(2/*expresion_$*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 11:
            {
              NodoArbol RESULT =null;
		int ereg1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int ereg1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol ereg1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int orleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int orright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol or = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		int bdleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int bdright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol bd = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Same combination as case 12: the middle node becomes the root, with the
					// nodes at top-2 and top as its children.
					NodoArbol miOR = or;
					miOR.setHijoIzq(ereg1);
					miOR.setHijoDer(bd);
					RESULT = miOR; 
					
              CUP_parser_result = new Symbol(2/*expresion_$*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 10: // regla ::= regla operador_logico clausula 
            {
              NodoArbol RESULT =null;
		int ereg1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int ereg1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol ereg1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int orleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int orright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol or = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		int rdleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int rdright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol rd = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// The growing rule goes left and the new clause right, so a chain nests
					// leftward. For "a AND b OR c", the first reduction gives AND(a, b), and the
					// next gives OR(AND(a, b), c).
					NodoArbol miOP = or;
					miOP.setHijoIzq(ereg1);
					miOP.setHijoDer(rd);
					RESULT = miOP;
				
              CUP_parser_result = new Symbol(2, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 9: // regla ::= NOT clausula 
            {
              NodoArbol RESULT =null;
		int rdleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int rdright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol rd = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// A new NOT node takes the clause as its only child, through setHijoIzq.
					NodoArbol miNOT = new NodoArbol("NOT",TiposNodo.not);
					miNOT.setHijoIzq(rd);
					RESULT = miNOT;
				
              // The span starts at the NOT token at top-1 and ends at the clause at top.
              CUP_parser_result = new Symbol(2, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 8:
            {
              NodoArbol RESULT =null;
		// The inner value sits at top-1 between two bracket symbols, and the outer ones only bound
		// the span.
		int clausulaleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int clausularight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol clausula = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		 // The bracketed condition is passed to a NodoArbol constructor instead of being returned
		 // as is. This differs from case 7, which returns the inner rule node directly.
		 RESULT = new NodoArbol (clausula); 
              CUP_parser_result = new Symbol(2, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 7:
            {
              NodoArbol RESULT =null;
		int reglaleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int reglaright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol regla = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		 // Unlike case 8, the inner node at top-1 is returned unchanged, so these brackets leave
		 // no trace in the tree.
		 RESULT = regla; 
              CUP_parser_result = new Symbol(2, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 6:
            {
              NodoArbol RESULT =null;
		int ri1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int ri1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol ri1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int orleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int orright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		NodoArbol or = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		int rd2left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int rd2right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol rd2 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
					// Same root reuse as cases 10 to 12: the node at top-1 gets ri1 and rd2 as
					// children and is returned.
					NodoArbol miOP = or;
					miOP.setHijoIzq(ri1);
					miOP.setHijoDer(rd2);
					RESULT = miOP;
				
              CUP_parser_result = new Symbol(2, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 5:
            {
              NodoArbol RESULT =null;
		int clausulaleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int clausularight = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol clausula = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		 // Pass-through of a single clause node as nonterminal 2.
		 RESULT = clausula; 
              CUP_parser_result = new Symbol(2, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 4:
            {
              ParsedRule RESULT =null;
		 // Reports "Error de sintaxis" through Utility.error. RESULT stays null, so the Symbol
		 // built next carries a null value upward.
		 Utility.error("Error de sintaxis"); 
              // The span is that of the single symbol at top. Any later action that reads this
              // value receives null.
              CUP_parser_result = new Symbol(1/*regla*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 3:
            {
              ParsedRule RESULT =null;
		int acumuleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int acumuright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		NodoArbol acum = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		
				// Wraps the node at top-2 in a ParsedRule with a null list and a null trailing
				// node. The symbols at top-1 and top are not read.
				NodoArbol arbol = acum;
			 	List<NodoArbol> valores = null;
			 	NodoArbol post = null;
		 		ParsedRule acum1 = new ParsedRule(arbol,valores,post);
			 	RESULT = acum1;
		 	
              // The span covers three symbols, from top-2 to top, and the result is nonterminal 1.
              CUP_parser_result = new Symbol(1/*regla*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 2:
            {
              ParsedRule RESULT =null;
		int acumuleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).left;
		int acumuright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).right;
		NodoArbol acum = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-3)).value;
		int postleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int postright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol post = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
				// Four-symbol form: the tree comes from top-3 and the trailing node from top. The
				// list argument is null because this production carries no value list.
				NodoArbol arbol = acum;
			 	List<NodoArbol> valores = null;
			 	NodoArbol postw = post;
		 		ParsedRule acum1 = new ParsedRule(arbol, valores, postw);
			 	RESULT = acum1;
		 	
              CUP_parser_result = new Symbol(1/*regla*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-3)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 1:
            {
              Object RESULT =null;
		int startleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left;
		int startright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).right;
		ParsedRule start = (ParsedRule)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-1)).value;
		// The ParsedRule from top-1 becomes the value of the start symbol, number 0. The symbol at
		// top only supplies the right edge of the span.
		RESULT = start;
              // After this Symbol is built, done_parsing is called on the running parser, which
              // ends the parse loop. This is the one case that does so.
              CUP_parser_result = new Symbol(0/*$START*/, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-1)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          /* ACCEPT */
          CUP_parser_parser.done_parsing();
          return CUP_parser_result;

        /*. . . . . . . . . . . . . . . . . . . .*/
        case 0:
            {
              ParsedRule RESULT =null;
		// Five symbols: the tree at top-4, the value list at top-2 and the trailing node at top.
		// The symbols at top-3 and top-1 are not read.
		int ereg1left = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-4)).left;
		int ereg1right = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-4)).right;
		NodoArbol ereg1 = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-4)).value;
		int vlleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).left;
		int vlright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-2)).right;
		IList vl = (IList)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top-2)).value;
		int clleft = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).left;
		int clright = ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right;
		NodoArbol cl = (NodoArbol)((Symbol) CUP_parser_stack.elementAt(CUP_parser_top)).value;
		
			 	NodoArbol arbol = ereg1;
			 	// The IList is cast to List<NodoArbol>, which holds for lists built by cases 15,
			 	// 16 and 54 to 57. A null value casts to null and is passed on.
			 	List<NodoArbol> valores = (List<NodoArbol>)vl;
			 	NodoArbol post = cl;
		 		ParsedRule acum = new ParsedRule(arbol, valores, post);
			 	RESULT = acum;
		 	
              // Produces the same nonterminal 1 as cases 2 to 4, with the span from top-4 to top.
              CUP_parser_result = new Symbol(1, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top-4)).left, ((Symbol)CUP_parser_stack.elementAt(CUP_parser_top)).right, RESULT);
            }
          return CUP_parser_result;

        /* . . . . . .*/
        default:
          // Any production number not listed above ends the parse with a plain Exception, so a new
          // production needs its own case here.
          throw new Exception(
            "Invalid action number found in internal parse table");

      }
    }
}
