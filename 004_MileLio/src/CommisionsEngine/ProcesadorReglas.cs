/*
 * Evaluates text rules against an invoice through one shared ProcesadorReglas instance. For
 * commission rules, the invoice and business variables are packed into a ContenedorObjetos, each
 * rule text is parsed and its main condition executed, and the first rule that evaluates true is
 * returned. For promotion rules, ExcecutePromo takes the parsed rule from a cache keyed by an MD5
 * of its texts and builds a working list of invoice lines. If the main condition holds, it turns
 * the action function into PromoAction values, repeating it per CADA group when a for-each text is
 * present. The CompileRegla overloads parse rules ahead of time and reject unknown action
 * functions or property paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Brilania.PromocionesCommons.Interfaces;
using MileLio.ParserReglas;
using Brilania.PromocionesCommons.Exceptions;
using MileLio.Commons.ClassExplorerUtils;
using Brilania.PromocionesCommons;
using System.Globalization;

namespace MileLio.CommisionsEngine
{
    /// <summary>
    /// Singleton: the constructor is private, so getInstance is the only way to obtain it, and the
    /// parsed-rule cache is shared by every caller for the life of the process.
    /// </summary>
    public class ProcesadorReglas
    {
        /// <summary>
        /// Fixed access names a rule can use; FACTURA_ACCES_NAME_EN is the key the tax-inclusive
        /// invoice discount action reads the invoice from in the container.
        /// </summary>
        public const string FUNCIONES_INCORPORADAS_ACCES_NAME = "Func";
        public const string FACTURA_ACCES_NAME_SP = "Factura";
        public const string FACTURA_ACCES_NAME_EN = "Invoice";

        /// <summary>
        /// Created lazily by getInstance and never replaced afterwards.
        /// </summary>
        private static ProcesadorReglas instance;

        /// <summary>
        /// Builds the evaluation context for a commission rule: the invoice plus one named value
        /// per business variable, set in list order.
        /// </summary>
        public MileLio.ParserReglas.ContenedorObjetos CreateContenedorObjetos<TVariableNegocio>(IInvoice f
            , List<TVariableNegocio> variablesNegocio)
            where TVariableNegocio : IBusinessVariable
        {
            ContenedorObjetos retorno = new ContenedorObjetos();

            retorno.setInvoice(f);

            // A null variable list is allowed and yields a container holding only the invoice.
            if (variablesNegocio!=null)
                foreach (TVariableNegocio v in variablesNegocio)
                {
                    IBusinessVariable cast = (IBusinessVariable)v;
                    retorno.setBusinessVariable(cast.Name, cast.Value);
                }

            return retorno;
        }

        /// <summary>
        /// Same as the generic overload but with no business variables, for rules that only read
        /// the invoice.
        /// </summary>
        public MileLio.ParserReglas.ContenedorObjetos CreateContenedorObjetos(IInvoice f)
        {
            ContenedorObjetos retorno = new ContenedorObjetos();

            retorno.setInvoice(f);

            return retorno;
        }



        System.Globalization.CultureInfo EnUSCulture = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Cacheo de reglas parseadas en formato de promocion
        /// </summary>
        private Dictionary<string, ParsedRule> ParsedRulesCaching { get; set; }


        /// <summary>
        /// Starts with an empty cache; entries are only added by ExcecutePromo, never removed.
        /// </summary>
        private ProcesadorReglas()
        {
            this.ParsedRulesCaching = new Dictionary<string, ParsedRule>();
        }

        /// <summary>
        /// The first call creates the instance and every later call returns that same object.
        /// </summary>
        public static ProcesadorReglas getInstance()
        {
            if (instance == null)
            {
                instance = new ProcesadorReglas();
            }
            return instance;
        }

        /// <summary>
        /// Returns the first rule, in list order, whose condition holds for this invoice and these
        /// variables, or null when none applies or the list is empty. The container is built once
        /// and reused for every rule.
        /// </summary>
        public IComsRule GetComsReglaThatApplies<TComsRegla, TVariableNegocio>
            (IInvoice invoice, List<TComsRegla> rules, List<TVariableNegocio> variablesNegocio)
            where TComsRegla: IComsRule
            where TVariableNegocio : IBusinessVariable
        {
            IComsRule retorno = null;

            ContenedorObjetos ro = CreateContenedorObjetos<TVariableNegocio>(invoice, variablesNegocio);
            
            // Order matters: an earlier matching rule hides every later one, even if those would
            // also match.
            foreach (TComsRegla v in rules)
            {
                IComsRule regla = (IComsRule)v;
                try
                {
                    // Each rule text is parsed again on every call here; commission rules do not
                    // go through ParsedRulesCaching.
                    if (AppliesComsRegla(regla, ro))
                    {
                        return regla;
                    }
                }
                catch (Exception e)
                {
                    // Any failure while parsing or evaluating a rule stops the search and is
                    // rethrown wrapped together with the rule and invoice that caused it.
                    throw new RuleExcecutionException(regla, invoice, e);
                }
            }

            return retorno;
        }

        /// <summary>
        ///   Chequea si una regla se debe aplicar
        /// </summary>
        public bool AppliesComsRegla(IComsRule regla, ContenedorObjetos contenedorObjetos)
        {
            // Only the main condition of the parsed text is used; any action part is ignored for
            // commission rules.
            NodoArbol arbol = parser.GenerarArbol(regla.TextoRegla).MainCondition;
            
            NodoArbolExcecutor ne = new NodoArbolExcecutor(arbol, contenedorObjetos);
            return ne.Excecute();
        }

        /// <summary>
        /// Parses a promotion rule and, unless chequearFuncionesValidas is false, requires its
        /// action to name one of the known functions. Parser errors propagate unchanged.
        /// </summary>
        public ParsedRule CompileRegla(IPromoRule regla, bool chequearFuncionesValidas = true)
        {
            // Spanish and English names of each action; these are the same names CreateActionList
            // dispatches on, so a new action needs an entry in both places.
            string[] approvedFunctions = {"APLICARDESCUENTOFACTURA","APPLYINVOICEDISCOUNT"
             ,"APLICARDESCUENTOFACTURAENMONTOIVAINC","APPLYINVOICEDISCOUNTAMOUNTTAXINC"
             ,"APLICARDESCUENTOARTICULO","APPLYITEMDISCOUNT"
             ,"APLICARDESCUENTOARTICULOMASBARATO","APPLYCHEAPESTITEMDISCOUNT"
             ,"SETEARPRECIOTODOSARTICULOS","SETALLITEMPRICE"
             ,"SETCHEAPESTITEMPRICE","SETEARPRECIOARTICULOMASBARATO"
             ,"APLICARDESCUENTOARTICULOSSELECCIONADOS","APPLYSELECTEDITEMSDISCOUNT" 
             ,"APLICARDESCUENTOTODOSARTICULOS","APPLYALLITEMDISCOUNT"
             ,"SETEARPRECIOSARTICULOSSELECCIONADOS","SETSELECTEDITEMSPRICE"
             ,"MODIFICARPRECIOTODOSARTICULOS","UPDATEALLITEMPRICE"
             ,"UPDATECHEAPESTITEMPRICE","MODIFICARPRECIOARTICULOMASBARATO"
             };

            // Not cached: only ExcecutePromo stores parsed rules in ParsedRulesCaching.
            ParsedRule rule = parser.GenerarArbol(regla);

            if (chequearFuncionesValidas)
            {
                //Chequeo de función incorporada
                if (rule.Action == null)
                    throw new RulesParserMainException("No se definió la función a aplicar");

                string currentAction = rule.Action.lexema;
                // The action name is upper-cased before the lookup, so "applyItemDiscount" passes
                // just like "APPLYITEMDISCOUNT".
                if (!approvedFunctions.Contains(currentAction.ToUpper()))
                    throw new RulesParserMainException("Función no definida: " + currentAction);
            }

            return rule;
        }

        /// <summary>
        /// Checks that every property path a commission rule reads is in propiedadesValidas,
        /// throwing on the first one that is not. The comparison is exact and case-sensitive.
        /// </summary>
        public void CompileRegla(IComsRule regla, List<string> propiedadesValidas, List<string> metodosValidos
            , List<IBusinessVariable> variablesNegocio)
        {
            // Only the main condition is walked, so paths appearing elsewhere in the text are not
            // checked.
            NodoArbol rule = parser.GenerarArbol(regla.TextoRegla).MainCondition;

            //Chequeo de propiedades y métodos accedidos existen
            List<string> nodosAcceso = NodoArbolUtils.GetRutasNodosPropiedadesYFunciones(rule);
            // Paths containing "(" are function calls; they are removed from the list so only
            // plain property paths are validated.
            List<string> nodosFunciones = GetNodosFuncionesDePropiedades(nodosAcceso);
            //saco los nodos que son accesos a funciones incorporadas
            nodosAcceso = nodosAcceso.Where(v => !nodosFunciones.Contains(v)).ToList();

            // An empty propiedadesValidas list rejects any rule that reads at least one property.
            foreach (string s in nodosAcceso)
            {
                if (!propiedadesValidas.Contains(s))
                {
                    throw new RulesParserMainException("[" + s + "] no es una propiedad válida");
                }
            }
        }

        /// <summary>
        /// Returns the paths that contain an opening parenthesis, in their original order;
        /// duplicates in the input stay duplicated.
        /// </summary>
        private List<string> GetNodosFuncionesDePropiedades(List<string> nodosPropiedades)
        {
            List<string> retorno = new List<string>(3);
            foreach (string s in nodosPropiedades)
            {
                if (s.Contains("("))
                {
                    retorno.Add(s);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Accepts either a complex property or a function whose return type is a complex property,
        /// and throws for anything else. On success it sorts the node's Properties and Methods
        /// lists in place.
        /// </summary>
        public void CreateChildMethodsStructure(CallabeRuleMethod top, int treeLevel)
        {
            ComplexObjectProperty prop = null;
            if (top is ComplexObjectProperty)
            {
                //es una propiedad compleja
                prop = (ComplexObjectProperty)top;
            }else
                if (top is ObjectFunctionForRule)
            {
                //es el retorno de una función
                ObjectFunctionForRule func = (ObjectFunctionForRule)top;
                // A function that returns a simple value leaves prop null and falls through to the
                // exception below.
                if (func.getReturnType() is ComplexObjectProperty)
                {
                    prop = (ComplexObjectProperty)func.getReturnType();
                }
            }
            
            if (prop==null)
            {
                throw new Exception("Error en el llamado a agregarDatosNodoArbol(). No se debe llamar con propiedades simples. Llamada: " + top);
            }

            // Sorting mutates the lists owned by top, so every holder of that object sees the new
            // order.
            top.Properties.Sort();
            top.Methods.Sort();
        }

        /// <summary>
        /// Hashes the text with MD5 and returns the 16 hash bytes as 32 upper-case hexadecimal
        /// characters, used only as a cache key.
        /// </summary>
        static string CreateMD5(string input)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                // Encoding.ASCII replaces every character outside ASCII with "?" before hashing.
                byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
                byte[] hash = md5.ComputeHash(inputBytes);

                // Convert the byte array to hexadecimal string
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    // "X2" pads each byte to two digits, so a byte of 10 becomes "0A" and the
                    // result always has 32 characters.
                    sb.Append(hash[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Evaluates one promotion against an invoice and returns the resulting actions, or null
        /// when the main condition is false. The contenedor supplied by the caller is the
        /// evaluation context; the invoice argument is only used to build the list of lines the
        /// actions work on.
        /// </summary>
        public List<PromoAction> ExcecutePromo(IPromoRule rule, IInvoice invoice, ContenedorObjetos contenedor)
        {
            ParsedRule parsedRule = null;
            //puse el ForEach en la firma del MD5 porque dos reglas pueden tener la misma firma salvo por la parte del ForEach en la misma condición
            string textualizacion = string.Format("{0}\n CADA_TEXT_START \n {1}\n ACTION_TEXT_START \n {2}",rule.ConditionText,rule.ForEachText,rule.ActionText);
            string signature = CreateMD5(textualizacion);
            // A cached tree is reused for every later invoice whose rule has identical texts.
            if (ParsedRulesCaching.ContainsKey(signature))
            {
                parsedRule = ParsedRulesCaching[signature];
            }
            else
            {
                // Parser errors propagate here before anything is cached, so a failing rule is
                // parsed again on its next call.
                parsedRule = parser.GenerarArbol(rule);
                ParsedRulesCaching.Add(signature, parsedRule);
            }

            // Built before the line list but executed only afterwards; the line list does not take
            // part in the main condition.
            NodoArbolExcecutor cond = new NodoArbolExcecutor(parsedRule.MainCondition, contenedor);


            // Working copies of the invoice lines; marks and flags set on these wrappers during
            // this call do not survive to the next call.
            List<ArticleCadaApplication> articleList = new List<ArticleCadaApplication>();
            if (invoice.Articles!=null)
            {
                // Null lines are dropped so every later condition can read Article safely.
                var noNullArticles = invoice.Articles.Where(x => x != null).ToList();
                foreach (var a in noNullArticles)
                {
                    articleList.Add(new ArticleCadaApplication(a));
                }
                // Each return line cancels one normal line with the same ArticleCode, e.g. two
                // sales of a code and one return of it leave one sale line to work on.
                foreach (var art in noNullArticles.Where(x => x.IsReturnItem).ToList())
                {
                    // Only normal lines are candidates, and the first one in invoice order is
                    // chosen; a return with no matching sale line changes nothing.
                    var artBase = articleList.FirstOrDefault(x => x.Article.ArticleCode.Equals(art.ArticleCode) && x.Article.IsReturnItem == false);
                    if (artBase!=null)
                    {
                        // The base line is removed first, so a second return of the same code
                        // finds the next sale line.
                        articleList.Remove(artBase);
                        // List.Remove matches with Equals, so this freshly built wrapper removes
                        // an entry only if ArticleCadaApplication's equality treats wrappers of
                        // the same line as equal.
                        articleList.Remove(new ArticleCadaApplication(art));
                    }
                }
            }

            // A false main condition returns null rather than an empty list, so callers must check
            // for null.
            if (cond.Excecute())
            {
                // Without a for-each part the action runs once over all lines.
                if (string.IsNullOrEmpty(rule.ForEachText))
                    return SumarizePromoActions(CreateActionList(parsedRule.Action, articleList, contenedor));

                //AGREGADO PARA EJECUTAR LAS FUNCIONES 
                List<List<NodoArbol>> forEachORRules = GenerateCadaConditionLists(parsedRule.ForEach_OR_Rules);

                // With a for-each part the action runs once per complete group found by the CADA
                // conditions, trying each OR branch in turn.
                return SumarizePromoActions(CreateActionList(parsedRule.Action, articleList, contenedor,forEachORRules));
            }
            else
                return null;
        }

        /// <summary>
        /// Keeps every item-level action (ProductDiscount and Promo3xPrice) in its original order,
        /// then appends only the smallest header Discount. Example: header discounts of 10 and 5
        /// yield one header discount of 5; with no header discounts none is appended.
        /// </summary>
        private List<PromoAction> SumarizePromoActions(List<PromoAction> originalList)
        {
            List<PromoAction> newList = new List<PromoAction>();
            //descuentos y precios de artículos
            newList.AddRange(originalList.Where(x => x.Action == PromoActionsEnum.ProductDiscount || x.Action == PromoActionsEnum.Promo3xPrice));
            //me quedo solo con un descuento de cabezal
            var descuentos = originalList.Where(x => x.Action == PromoActionsEnum.Discount).OrderBy(x=>x.Discount).ToList();
            // OrderBy is stable, so among equal smallest discounts the one produced first is kept.
            var candidata = descuentos.FirstOrDefault();
            if (candidata != null)
                newList.Add(candidata);
            return newList;
        }

        /// <summary>
        /// Produces one condition list per OR branch of the for-each part, in branch order.
        /// </summary>
        private List<List<NodoArbol>> GenerateCadaConditionLists(List<NodoArbol> forEachORRules)
        {
            List<List<NodoArbol>> list = new List<List<NodoArbol>>(2);
            // A branch whose tree holds no AND term, AND factor or CADA node produces an empty
            // list, and the for-each loop then runs no action for it.
            foreach (NodoArbol n in forEachORRules)
            {
                List<NodoArbol> newList = new List<NodoArbol>(2);
                list.Add(newList);
                
                AddCadaConditionToList(n, newList);

            }
            return list;
        }
        /// <summary>
        /// Collects the leaf conditions of one branch in left-to-right order, descending through
        /// any other node type (such as the connecting AND nodes) until it reaches a term, a factor
        /// or a CADA function.
        /// </summary>
        private void AddCadaConditionToList(NodoArbol nodo, List<NodoArbol> listaActual)
        {
            // These three node types are the units CreateActionList evaluates, so recursion stops
            // at them and their subtrees are kept whole.
            if (nodo.TipoNodo == TiposNodo.TERMINO_AND || nodo.TipoNodo == TiposNodo.FACTOR_AND || nodo.TipoNodo == TiposNodo.CADA_FUNCION)
                listaActual.Add(nodo);
            else
            {
                // Any other node type reached here must have both children, because the recursive
                // call reads TipoNodo of whatever it is given.
                AddCadaConditionToList(nodo.getHijoIzq(), listaActual);
                AddCadaConditionToList(nodo.getHijoDer(), listaActual);
            }
        }




        /// <summary>
        /// Runs one action function once and returns the PromoActions it produces. Parameters are
        /// evaluated in the main container, or in a child context where Line and Linea are bound to
        /// the line being processed.
        /// </summary>
        private List<PromoAction> CreateActionList(NodoArbol action, List<ArticleCadaApplication> articleList, ContenedorObjetos contenedorPrincipal)
        {

            List<PromoAction> retorno = new List<PromoAction>();

            // These two type checks run before the try block, so their exceptions are thrown
            // unwrapped.
            if (action.TipoNodo != TiposNodo.FUNCION)
                throw new Exception("Error en Tipo de Nodo, debe ser un Nodo Función");

            //Evalúo los nodos hijo de la acción
            string functionName = action.lexema.ToUpper();
            // The parser stores the function's argument nodes as its auxiliary data.
            if (!(action.GetAuxData() is List<NodoArbol>))
                throw new Exception("Error de Tipos en la lista de parámetros de función");

            List<NodoArbol> parametros = (List<NodoArbol>)action.GetAuxData();

            // Every exception inside the switch, including wrong parameter counts, bad number
            // formats and unknown names, is rethrown as a plain Exception carrying only the
            // original message.
            try
            {
                switch (functionName)
                {
                    // Header percentage discount: the single parameter is evaluated once against
                    // the whole invoice and becomes one Discount action.
                    case "APLICARDESCUENTOFACTURA":
                    case "APPLYINVOICEDISCOUNT":

                        if (parametros.Count != 1)
                            throw new ArgumentException("Se esperaba 1 parámetros en la función APPLYINVOICEDISCOUNT recibidos: " + parametros.Count);

                        NodoArbolExcecutor exc = new NodoArbolExcecutor(parametros[0], contenedorPrincipal);
                        decimal descuento = 0;
                        // A non-decimal result is evaluated a second time and parsed from its text
                        // using the current culture.
                        object retornoJava = exc.GetValorNodoNoPrincipal();
                        if (retornoJava is decimal)
                            descuento = (decimal)retornoJava;
                        else
                            descuento = decimal.Parse(exc.GetValorNodoNoPrincipal().ToString());

                        retorno.Add(new PromoAction(PromoActionsEnum.Discount,descuento));

                        break;

                    // Header discount given as an amount with tax included, converted into a
                    // percentage of the invoice's tax-inclusive line total.
                    case "APLICARDESCUENTOFACTURAENMONTOIVAINC":
                    case "APPLYINVOICEDISCOUNTAMOUNTTAXINC":

                        if (parametros.Count != 1)
                            throw new ArgumentException("Se esperaba 1 parámetros en la función APPLYINVOICEDISCOUNTAMOUNTTAXINC recibidos: " + parametros.Count);

                        NodoArbolExcecutor exc3 = new NodoArbolExcecutor(parametros[0], contenedorPrincipal);
                        decimal descuentoEnMontoIva = 0;
                        object retornoIva = exc3.GetValorNodoNoPrincipal();
                        if (retornoIva is decimal)
                            descuentoEnMontoIva = (decimal)retornoIva;
                        else
                            descuentoEnMontoIva = decimal.Parse(exc3.GetValorNodoNoPrincipal().ToString());

                        // The invoice is read back from the container, not taken from the
                        // ExcecutePromo argument.
                        var factura = (contenedorPrincipal.getProperty(FACTURA_ACCES_NAME_EN) as IInvoice);
                        var sumatoriaPreciosMontoIvaInc = MileLio.Commons.ClassExplorerUtils.ExploradorClase.InvokeProperty(factura,"SumaPreciosLineasConDtoIvaInc");
                        // A null property value parses an empty string, which throws and is
                        // rewrapped by the catch below.
                        decimal sumatoriaPreciosMontoIvaIncDecimal = decimal.Parse(sumatoriaPreciosMontoIvaInc != null ? sumatoriaPreciosMontoIvaInc.ToString() : "");

                        decimal porcentajeDescuentoCabezalEnBaseMontoIvaIncluido = 0;
                        // Example: a 30 discount on a total of 250 gives 12.00; any amount equal
                        // to or above the total gives 100; a total of zero or less leaves 0.
                        // Math.Round on decimals rounds to two places, halves to even.
                        if (sumatoriaPreciosMontoIvaIncDecimal > 0)
                            porcentajeDescuentoCabezalEnBaseMontoIvaIncluido = Math.Round((sumatoriaPreciosMontoIvaIncDecimal <= descuentoEnMontoIva ? 100 : (descuentoEnMontoIva * 100 / sumatoriaPreciosMontoIvaIncDecimal)), 2);

                        retorno.Add(new PromoAction(PromoActionsEnum.Discount, porcentajeDescuentoCabezalEnBaseMontoIvaIncluido));
                        
                        break;

                    // Discount for a single line: parameter 1 is a condition selecting lines and
                    // parameter 0 is the discount, evaluated for the first matching line that has
                    // no promotion yet.
                    case "APLICARDESCUENTOARTICULO":
                    case "APPLYITEMDISCOUNT":

                        if (parametros.Count != 2)
                            throw new ArgumentException("Se esperaban 2 parámetros en la función APPLYITEMDISCOUNT recibidos: " + parametros.Count);
                        decimal discountForFirstArticleThatApplies = 0;
                        var whereParam = parametros[1];

                        // The true argument skips lines already marked by an earlier action, so
                        // two item actions never land on the same line.
                        ArticleCadaApplication art = GetArticleThatAplly(whereParam, articleList, contenedorPrincipal, true);
                        if (art!=null)
                        {
                            // A fresh child context per line keeps this line's Line and Linea
                            // bindings out of the main container.
                            var artContext = contenedorPrincipal.CreateNewContext();
                            //si tengo varios accesos a los articulos cuando empiezo a marcar la posición del for each puedo confundirme
                            //con que articulos ya le apliqué descuentos
                            artContext.setProperty("Line", art.Article);
                            artContext.setProperty("Linea", art.Article);
                            NodoArbolExcecutor exc5 = new NodoArbolExcecutor(parametros[0], artContext);
                            object retornoJava5 = exc5.GetValorNodoNoPrincipal();
                            if (retornoJava5 is decimal)
                                discountForFirstArticleThatApplies = (decimal)retornoJava5;
                            else
                                discountForFirstArticleThatApplies = decimal.Parse(exc5.GetValorNodoNoPrincipal().ToString());
                            // Marking the line makes later item actions in the same evaluation
                            // skip it.
                            art.MarkPromoApplied();
                        }

                        // When no line matches, a zero discount with no line id is still emitted.
                        retorno.Add(new PromoAction(PromoActionsEnum.ProductDiscount, discountForFirstArticleThatApplies, 
                            art == null ? null : art.Article.InvoiceArticleID, true));
                        
                        break;
                    // Like the single-line discount, but among all matching lines without a
                    // promotion it picks the one with the lowest unit price; on equal prices the
                    // earliest line wins because OrderBy is stable.
                    case "APLICARDESCUENTOARTICULOMASBARATO":
                    case "APPLYCHEAPESTITEMDISCOUNT":

                        if (parametros.Count != 2)
                            throw new ArgumentException("Se esperaban 2 parámetros en la función APPLYCHEAPESTITEMDISCOUNT recibidos: " + parametros.Count);
                        decimal discountForCheapestArticleThatApplies = 0;
                        var whereParam2 = parametros[1];

                        // Every matching line is evaluated even though only one is used.
                        List<ArticleCadaApplication> arts = GetAllArticleThatAplly(whereParam2, articleList, contenedorPrincipal, null, true);
                        ArticleCadaApplication art2 = null;
                        if (arts.Any())
                        {
                            art2 = arts.OrderBy(x => x.Article.ItemUnitPrice).FirstOrDefault();
                            if (art2 != null)
                            {
                                var artContext = contenedorPrincipal.CreateNewContext();
                                //si tengo varios accesos a los articulos cuando empiezo a marcar la posición del for each puedo confundirme
                                //con que articulos ya le apliqué descuentos
                                artContext.setProperty("Line", art2.Article);
                                artContext.setProperty("Linea", art2.Article);
                                NodoArbolExcecutor exc6 = new NodoArbolExcecutor(parametros[0], artContext);
                                object retornoJava6 = exc6.GetValorNodoNoPrincipal();
                                if (retornoJava6 is decimal)
                                    discountForCheapestArticleThatApplies = (decimal)retornoJava6;
                                else
                                    discountForCheapestArticleThatApplies = decimal.Parse(exc6.GetValorNodoNoPrincipal().ToString());
                                art2.MarkPromoApplied();
                            }
                        }
                        // A zero discount with no line id is emitted when nothing matches.
                        retorno.Add(new PromoAction(PromoActionsEnum.ProductDiscount, discountForCheapestArticleThatApplies,
                            art2 == null ? null : art2.Article.InvoiceArticleID,true));

                        break;

                    // Price-setting actions: parameter 0 is the new price per line and parameter 1
                    // selects the lines; the CHEAPEST and MASBARATO names act only on the
                    // lowest-priced match.
                    case "SETEARPRECIOTODOSARTICULOS":
                    case "SETALLITEMPRICE":
                    case "UPDATEALLITEMPRICE":
                    case "MODIFICARPRECIOTODOSARTICULOS":
                    case "SETCHEAPESTITEMPRICE":
                    case "SETEARPRECIOARTICULOMASBARATO":
                    case "UPDATECHEAPESTITEMPRICE":
                    case "MODIFICARPRECIOARTICULOMASBARATO":

                        // The error text always names SETCHEAPESTITEMPRICE, whichever of these
                        // eight names was called.
                        if (parametros.Count != 2)
                            throw new ArgumentException("Se esperaban 2 parámetros en la función SETCHEAPESTITEMPRICE recibidos: " + parametros.Count);
                        // Decided from the name, so each spelling of the cheapest-line variant
                        // must be listed here.
                        bool soloArticuloMenor = functionName == "SETCHEAPESTITEMPRICE" || functionName == "SETEARPRECIOARTICULOMASBARATO"
                            || functionName == "UPDATECHEAPESTITEMPRICE" || functionName == "MODIFICARPRECIOARTICULOMASBARATO";
                        var whereParam22 = parametros[1];

                        List<ArticleCadaApplication> arts2 = GetAllArticleThatAplly(whereParam22, articleList, contenedorPrincipal, null, true);
                        // Reducing the list to the cheapest line keeps the rest of this branch
                        // identical for both variants.
                        if (soloArticuloMenor && arts2.Count >= 1)
                        {
                            var artMenorPrecio = arts2.OrderBy(x => x.Article.ItemUnitPrice).FirstOrDefault();
                            arts2.Clear();
                            if (artMenorPrecio != null)
                                arts2.Add(artMenorPrecio);
                        }
                        if (arts2.Count != 0)
                        {
                            arts2.ForEach(x =>
                            {
                                var artContext = contenedorPrincipal.CreateNewContext();
                                //si tengo varios accesos a los articulos cuando empiezo a marcar la posición del for each puedo confundirme
                                //con que articulos ya le apliqué descuentos
                                artContext.setProperty("Line", x.Article);
                                artContext.setProperty("Linea", x.Article);
                                NodoArbolExcecutor exc6 = new NodoArbolExcecutor(parametros[0], artContext);
                                decimal newPrice = 0;
                                object retornoJava6 = exc6.GetValorNodoNoPrincipal();
                                if (retornoJava6 is decimal)
                                    newPrice = (decimal)retornoJava6;
                                else
                                    newPrice = decimal.Parse(exc6.GetValorNodoNoPrincipal().ToString());
                                x.MarkPromoApplied();
                                // SET and SETEAR names turn the new price into a percentage
                                // discount; UPDATE and MODIFICAR names pass the price itself as a
                                // Promo3xPrice action.
                                if (functionName.StartsWith("SET"))
                                {
                                    // A new price equal to or above the current one emits nothing,
                                    // although the line is still marked as promoted.
                                    if (x.Article.ItemUnitPrice > newPrice)
                                    {
                                        // Example: unit price 80 and new price 60 give 100 * (1 -
                                        // 0.75) = 25 percent.
                                        retorno.Add(new PromoAction(PromoActionsEnum.ProductDiscount, 100*(1 - (newPrice / x.Article.ItemUnitPrice)),
                                            x.Article.InvoiceArticleID, true));
                                    }
                                }
                                else
                                {
                                        // The absolute new price is passed through unchanged, with
                                        // no comparison against the current price.
                                        retorno.Add(new PromoAction(PromoActionsEnum.Promo3xPrice, newPrice,
                                            x.Article.InvoiceArticleID, true));
                                    
                                }

                            });
                        }
                        else
                        {
                            // No matching line yields a single zero discount with no line id.
                            retorno.Add(new PromoAction(PromoActionsEnum.ProductDiscount, 0, null, true));
                        }
                        break;

                    
                    // Applies the value of parameter 0, evaluated per line, as a ProductDiscount
                    // to every matching line without a promotion, one action per line.
                    case "APLICARDESCUENTOTODOSARTICULOS":
                    case "APPLYALLITEMDISCOUNT":

                        if (parametros.Count != 2)
                            throw new ArgumentException("Se esperaban 2 parámetros en la función APPLYALLITEMDISCOUNT recibidos: " + parametros.Count);
                        var whereParam3 = parametros[1];

                        // The true argument excludes lines promoted by an earlier action in this
                        // evaluation.
                        List<ArticleCadaApplication> artsPromos = GetAllArticleThatAplly(whereParam3, articleList, contenedorPrincipal, null, true );
                        if (artsPromos.Count != 0)
                        {
                            artsPromos.ForEach(x =>
                            {
                                var artContext = contenedorPrincipal.CreateNewContext();
                                //si tengo varios accesos a los articulos cuando empiezo a marcar la posición del for each puedo confundirme
                                //con que articulos ya le apliqué descuentos
                                artContext.setProperty("Line", x.Article);
                                artContext.setProperty("Linea", x.Article);
                                NodoArbolExcecutor exc6 = new NodoArbolExcecutor(parametros[0], artContext);
                                decimal newPrice = 0;
                                object retornoJava6 = exc6.GetValorNodoNoPrincipal();
                                if (retornoJava6 is decimal)
                                    newPrice = (decimal)retornoJava6;
                                else
                                    newPrice = decimal.Parse(exc6.GetValorNodoNoPrincipal().ToString());

                                x.MarkPromoApplied();
                                // The evaluated value is emitted as the discount itself, with no
                                // conversion from a price.
                                retorno.Add(new PromoAction(PromoActionsEnum.ProductDiscount, newPrice,
                                    x.Article.InvoiceArticleID, true));

                            });
                        }
                        else
                        {
                            retorno.Add(new PromoAction(PromoActionsEnum.ProductDiscount, 0, null, true));
                        }
                        break;

                    // Discounts only the lines flagged as selected by the current for-each
                    // repetition, so it yields lines only when called from the CADA loop;
                    // promotion marks are not checked here.
                    case "APLICARDESCUENTOARTICULOSSELECCIONADOS":
                    case "APPLYSELECTEDITEMSDISCOUNT":

                        if (parametros.Count != 1)
                            throw new ArgumentException("Se esperaba 1 parámetros en la función APPLYSELECTEDITEMSDISCOUNT recibidos: " + parametros.Count);

                        
                        // Outside a for-each repetition no line carries the flag and this falls
                        // through to the zero action.
                        var artsSelected = articleList.Where(x => x.SelectedForEachSame).ToList() ;
                        if (artsSelected.Count != 0)
                        {
                            artsSelected.ForEach(x =>
                            {
                                var artContext = contenedorPrincipal.CreateNewContext();
                                //si tengo varios accesos a los articulos cuando empiezo a marcar la posición del for each puedo confundirme
                                //con que articulos ya le apliqué descuentos
                                artContext.setProperty("Line", x.Article);
                                artContext.setProperty("Linea", x.Article);
                                NodoArbolExcecutor exc6 = new NodoArbolExcecutor(parametros[0], artContext);
                                decimal newPrice = 0;
                                object retornoJava6 = exc6.GetValorNodoNoPrincipal();
                                if (retornoJava6 is decimal)
                                    newPrice = (decimal)retornoJava6;
                                else
                                    newPrice = decimal.Parse(exc6.GetValorNodoNoPrincipal().ToString());

                                x.MarkPromoApplied();
                                retorno.Add(new PromoAction(PromoActionsEnum.ProductDiscount, newPrice,
                                    x.Article.InvoiceArticleID, true));

                            });
                        }
                        else
                        {
                            retorno.Add(new PromoAction(PromoActionsEnum.ProductDiscount, 0, null, true));
                        }
                        break;

                    // Sets a new price on the lines flagged by the current for-each repetition,
                    // converting it to a percentage discount as the SET actions above do.
                    case "SETEARPRECIOSARTICULOSSELECCIONADOS":
                    case "SETSELECTEDITEMSPRICE":

                        if (parametros.Count != 1)
                            throw new ArgumentException("Se esperaba 1 parámetros en la función SETSELECTEDITEMSPRICE recibidos: " + parametros.Count);

                        
                        // Lines are chosen by the selection flag only; parameter 0 is the price
                        // expression.
                        var artsSelected2 = articleList.Where(x => x.SelectedForEachSame).ToList();
                        if (artsSelected2.Count != 0)
                        {
                            artsSelected2.ForEach(x =>
                            {
                                var artContext = contenedorPrincipal.CreateNewContext();
                                //si tengo varios accesos a los articulos cuando empiezo a marcar la posición del for each puedo confundirme
                                //con que articulos ya le apliqué descuentos
                                artContext.setProperty("Line", x.Article);
                                artContext.setProperty("Linea", x.Article);
                                NodoArbolExcecutor exc6 = new NodoArbolExcecutor(parametros[0], artContext);
                                decimal newPrice = 0;
                                object retornoJava6 = exc6.GetValorNodoNoPrincipal();
                                if (retornoJava6 is decimal)
                                    newPrice = (decimal)retornoJava6;
                                else
                                    newPrice = decimal.Parse(exc6.GetValorNodoNoPrincipal().ToString());
                                x.MarkPromoApplied();

                                // Both names of this case begin with SET, so a line gets an action
                                // only when its price drops.
                                if (functionName.StartsWith("SET"))
                                {
                                    if (x.Article.ItemUnitPrice > newPrice)
                                    {
                                        retorno.Add(new PromoAction(PromoActionsEnum.ProductDiscount, 100 * (1 - (newPrice / x.Article.ItemUnitPrice)),
                                            x.Article.InvoiceArticleID, true));
                                    }
                                }
                                else
                                {
                                    retorno.Add(new PromoAction(PromoActionsEnum.Promo3xPrice, newPrice,
                                        x.Article.InvoiceArticleID, true));
                                }

                            });
                        }
                        else
                        {
                            retorno.Add(new PromoAction(PromoActionsEnum.ProductDiscount, 0, null, true));
                        }
                        break;



                    // Names approved by CompileRegla but missing here fail at execution time.
                    default:
                        throw new Exception(string.Format("Función {0} no definida", functionName));

                }
            }
            catch (Exception ex)
            {
                // The inner exception is not attached, so its stack trace is lost.
                throw new Exception("Error en la llamada a función, compruebe la cantidad y tipo de parámetros.\n" + ex.Message);
            }

            return retorno;
        }
 
        /// <summary>
        ///  Es un método que se llama para cada permutación dentro de la comparación de lotes anterior , evalua las condiciones y va aplicando
        /// </summary>
        /// <param name="action"></param>
        /// <param name="articleList"></param>
        /// <param name="contenedorPrincipal"></param>
        /// <param name="listasCADA_OR"></param>
        private List<PromoAction> CreateActionList
            (NodoArbol action, List<ArticleCadaApplication> articleList, ContenedorObjetos contenedorPrincipal, List<List<NodoArbol>> listasCADA_OR)
        {
            // Runs the action once per complete group of lines satisfying one OR branch. Branches
            // are tried in order and the first one that produces any action ends the search.
            List<PromoAction> allActions = new List<PromoAction>();
            foreach(List<NodoArbol> lista in listasCADA_OR)
            {

                // A later branch is never combined with an earlier one that already produced
                // actions.
                if (allActions.Count > 0) break;

                
                int cantAapl = 0;

                // A new mark per branch tells lines used by this branch apart from lines used by
                // another; marks are left on the lines, so a line used in one repetition is not
                // reused in the next.
                string mark = Guid.NewGuid().ToString();
                bool canApply = true;
                List<ArticleCadaApplication> artsUsedFor = new List<ArticleCadaApplication>();
                int executeTimes = 0;
             
                // Each pass of this loop tries to fill one repetition; it ends when an amount
                // condition yields zero or an item condition cannot be filled.
                while (canApply)
                {
                    #region Lote
                    // CADA amount conditions: each limits how many times the action may run
                    // according to the total price of the lines it selects.
                    foreach (NodoArbol aux in lista.Where(x => x.TipoNodo == TiposNodo.CADA_FUNCION))
                    {
                        if (!canApply) continue;
                        // The left child is the amount per repetition and the right child selects
                        // the lines whose prices are summed.
                        NodoArbolExcecutor cadaExc = new NodoArbolExcecutor(aux.getHijoIzq(), contenedorPrincipal);
                        decimal condicionMult = 0;
                        object retornoJava3 = cadaExc.GetValorNodoNoPrincipal();
                        if (retornoJava3 is decimal)
                            condicionMult = (decimal)retornoJava3;
                        else
                            condicionMult = decimal.Parse(cadaExc.GetValorNodoNoPrincipal().ToString());
                        // The branch mark is not ignored here, so the total covers every matching
                        // line, used or not.
                        List<ArticleCadaApplication> lotArts = GetAllArticleThatAplly(aux.getHijoDer(), articleList, contenedorPrincipal, null, false);
                        decimal totalPreciosLote = lotArts.Select(art => art.Article.ItemUnitPrice).Sum();
                        int cant = 0;
                        // Example: a total of 250 with an amount of 100 gives 2, since the cast
                        // drops the fraction; a zero amount with a positive total throws on the
                        // division.
                        if (totalPreciosLote > 0)
                            cant = (int)(totalPreciosLote / condicionMult);
                        if (cant > 0)
                        {
                            // With several amount conditions the smallest positive count wins,
                            // e.g. counts 3 and 2 allow 2 repetitions.
                            if (cantAapl == 0 || cant < cantAapl)
                            {
                                cantAapl = cant;
                            }
                        }
                        else
                        {
                            // One amount condition that cannot be met even once stops the branch
                            // without running the action.
                            cantAapl = 0;
                            canApply = false;
                        }
                    }
                    #endregion
                    // The item conditions (AND terms and factors) each require a number of lines
                    // per repetition.
                    List<NodoArbol> fullArtCadaList = lista.Where(x => !(x.TipoNodo == TiposNodo.CADA_FUNCION)).ToList();
                    if (fullArtCadaList.Any())
                    {
                        //pregunto si artCond es por term o por factor
                        foreach (NodoArbol artCond in fullArtCadaList)
                        {
                            int cadaCant;
                            if (!canApply)
                            { }
                            else
                            {
                                // The left child gives the count; Int32.Parse of its text means a
                                // fractional count fails to parse.
                                NodoArbolExcecutor cadaExc = new NodoArbolExcecutor(artCond.getHijoIzq(), contenedorPrincipal);
                                // A count of 2 means two lines must be taken for this condition in
                                // every repetition.
                                cadaCant = Int32.Parse(cadaExc.GetValorNodoNoPrincipal().ToString());
                                List<ArticleCadaApplication> artsNew = new List<ArticleCadaApplication>();
                                //le paso mark a cadaList, pero no a lote() ni a ExecuteTimes

                                List<ArticleCadaApplication> cadaList = GetAllArticleThatAplly(artCond.getHijoDer(), articleList, contenedorPrincipal, mark, false);
                                #region Term
                                // A term accepts any matching line, whatever its code.
                                if (artCond.TipoNodo == TiposNodo.TERMINO_AND)
                                {
                                    //asumo que si la regla operacion/s que vienen dentro del term, las umplo todas
                                    var resMoq = cadaList.ToList();
                                    artsNew = resMoq;

                                }
                                #endregion
                                #region Factor
                                else
                                {
                                    if (artCond.TipoNodo == TiposNodo.FACTOR_AND)
                                    {
                                        // A factor needs all its lines to share one ArticleCode:
                                        // lines are grouped by code in order of first appearance
                                        // and the first group with enough lines is used.
                                        List<IGrouping<string, ArticleCadaApplication>> lotes = cadaList.GroupBy(x => x.Article.ArticleCode).ToList();

                                        // Example: with a count of 2 and lines X, X, X, Y, the
                                        // first repetition takes two X lines; the next sees one X
                                        // and one Y, finds no group, and stops.
                                        var loteFirst = lotes.Where(x => x.Count() >= cadaCant).FirstOrDefault();
                                        if (loteFirst != null)
                                            artsNew = loteFirst.ToList();
                                    }
                                }
                                #endregion

                                // Takes up to cadaCant candidates and stamps each with the branch
                                // mark so later conditions and repetitions skip it.
                                int i = 0;
                                for (; i < artsNew.Count && i < cadaCant; i++)
                                {
                                    // Re-checked because an earlier condition of the same
                                    // repetition may already have stamped a candidate.
                                    var art = artsNew.Where(x => !x.PromoUtilizationMark.Contains(mark)).FirstOrDefault();
                                    if (art == null)
                                    {
                                        canApply = false;
                                        throw new NotImplementedException("Solo quiero ver cuando llega acá. Tomas");
                                    }
                                    art.PromoUtilizationMark.Add(mark);
                                    artsUsedFor.Add(art);
                                }
                                // Fewer lines than required ends the loop; lines stamped during
                                // this failed repetition keep their mark.
                                if (!(i == cadaCant))
                                {
                                    canApply = false;
                                }

                            }
                        }

                    
                        if (canApply)
                        {
                            // cantAapl is zero only when the branch has no amount condition, in
                            // which case repetitions are limited only by the lines available.
                            if (cantAapl == 0 || (executeTimes < cantAapl))
                            {
                                executeTimes++;

                                // The flag exposes the lines of this group to the SELECTED actions
                                // during the single action run that follows.
                                artsUsedFor.ForEach(x => x.MarkAsSelectedForEachSame());

                                allActions.AddRange(CreateActionList(action, articleList, contenedorPrincipal));
                                // Cleared after each repetition, flags included, so the next group
                                // starts empty. Marks stay on the lines, so they are not reused.
                                artsUsedFor.ForEach(x => x.MarkAsSelectedForEachSame(false));
                                artsUsedFor.Clear();
                            }
                        }
                        else
                        {
                            
                            //limpio lo seleccionado para la aplicación de promos
                            artsUsedFor.Clear();

                        }
                    }
                    else
                    {
                        //tengo regla(s) para aplicar repetida(s)
                        for (int i = 0; i < cantAapl; i++)
                        {
                            // Without item conditions, the action simply runs once per repetition
                            // allowed by the amount conditions, or not at all when that count is
                            // zero.
                            allActions.AddRange(CreateActionList(action, articleList, contenedorPrincipal));
                        }
                        // Nothing changes between passes in this case, so the loop must be stopped
                        // explicitly.
                        canApply = false;
                    }
                }

            }

            return allActions;

        }

        /// <summary>
        /// First matching line in list order, or null when none matches.
        /// </summary>
        private ArticleCadaApplication GetArticleThatAplly(NodoArbol articleCondition, 
            List<ArticleCadaApplication> articleList, ContenedorObjetos contenedorPrincipal, bool ignoreIfPromoApplied)
        {
            List<ArticleCadaApplication> lista = GetAllArticleThatAplly(articleCondition, articleList, contenedorPrincipal, null, ignoreIfPromoApplied);
            if (lista.Count == 0)
                return null;
            else
                return lista[0];
        }

        /// <summary>
        /// Returns the lines that satisfy the condition, in list order, skipping lines carrying
        /// markToIgnore and, when asked, lines already promoted.
        /// </summary>
        private List<ArticleCadaApplication> GetAllArticleThatAplly(NodoArbol articleCondition, 
            List<ArticleCadaApplication> allArticleList, ContenedorObjetos contenedorPrincipal, string markToIgnore, bool ignoreIfPromoApplied)
        {
            List<ArticleCadaApplication> retorno = new List<ArticleCadaApplication>();

            foreach (ArticleCadaApplication artData in allArticleList)
            {
                // A null or blank mark disables the mark filter, so every line is considered.
                if (!string.IsNullOrWhiteSpace(markToIgnore) && artData.PromoUtilizationMark.Contains(markToIgnore))
                {
                    continue;
                }
                if (ignoreIfPromoApplied && artData.PromoAppliedMark)
                    continue;

                // Each line is evaluated in its own child context with the line bound under both
                // the English and the Spanish name, so conditions written in either language
                // resolve.
                var artContext = contenedorPrincipal.CreateNewContext();
                artContext.setProperty("Line", artData.Article);
                artContext.setProperty("Linea", artData.Article);
                NodoArbolExcecutor exc2 = new NodoArbolExcecutor(articleCondition, artContext);
                // Lines whose condition evaluates false are left out without any further effect.
                if (exc2.Excecute())
                    retorno.Add(artData);
            }

            return retorno;
        }
    }
}
