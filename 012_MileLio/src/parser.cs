using System.Collections;
using System.Linq;
using TUVienna.CS_CUP.Runtime;
using MileLio.ParserReglas;
using Brilania.PromocionesCommons.Interfaces;

/// <summary>
/// LALR parser of the rules language; tables in parser.Tablas.cs (from grammar/ParserReglas.cup),
/// actions in CUP_parser_actions. A rule is parsed as its three texts joined by the section
/// markers: condition CADA_TEXT_START for-each ACTION_TEXT_START action.
/// </summary>
public partial class parser : lr_parser
{
    private CUP_parser_actions action_obj;

    public parser()
    {
    }

    public parser(Scanner s) : base(s)
    {
    }

    public override short[][] production_table() { return _production_table; }
    public override short[][] action_table() { return _action_table; }
    public override short[][] reduce_table() { return _reduce_table; }
    public override int start_state() { return 0; }
    public override int EOF_sym() { return TokenKinds.EOF; }
    public override int error_sym() { return TokenKinds.error; }

    protected override void init_actions()
    {
        action_obj = new CUP_parser_actions(this);
    }

    public override Symbol do_action(int act_num, lr_parser parser, Stack stack, int top)
    {
        return action_obj.CUP_parser_do_action(act_num, parser, stack, top);
    }

    /// <summary>
    /// A condition alone, as commission rules are written.
    /// </summary>
    public static ParsedRule GenerarArbol(string condicion)
    {
        return GenerarArbol(condicion, null, null);
    }

    public static ParsedRule GenerarArbol(IPromoRule regla)
    {
        return GenerarArbol(regla.ConditionText, regla.ForEachText, regla.ActionText);
    }

    private static ParsedRule GenerarArbol(string condicion, string cada, string accion)
    {
        string texto = string.Format("{0}\n CADA_TEXT_START \n {1}\n ACTION_TEXT_START \n {2}", condicion, cada, accion);
        return (ParsedRule)new parser(new ScannerReglas(texto)).parse().value;
    }

    /// <summary>
    /// Spellings of the operators the scanner accepts, for the rule editor.
    /// </summary>
    public static string[] GetOperacionesValidas()
    {
        int[] operaciones = { TokenKinds.AND, TokenKinds.Or, TokenKinds.NOT, TokenKinds.In, TokenKinds.LIKE, TokenKinds.START_WITH,
            TokenKinds.ENDS_WITH, TokenKinds.CONTAINS, TokenKinds.MOD, TokenKinds.MENOR, TokenKinds.MENOR_IGUAL, TokenKinds.MAYOR,
            TokenKinds.MAYOR_IGUAL, TokenKinds.IGUAL, TokenKinds.DISTINTO, TokenKinds.Plus, TokenKinds.MENOS, TokenKinds.Multiply, TokenKinds.DIVIDIDO };
        return ScannerReglas.PalabrasReservadas.Concat(ScannerReglas.Operadores).Where(x => operaciones.Contains(x.Value)).Select(x => x.Key).ToArray();
    }
}
