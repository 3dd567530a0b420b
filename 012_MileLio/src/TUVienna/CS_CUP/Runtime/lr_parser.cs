using System;
using System.Collections;

namespace TUVienna.CS_CUP.Runtime
{
    /// <summary>
    /// Table-driven LR parser. The generated subclass supplies the tables and the actions.
    /// action_table rows hold (terminal, action) pairs ending in (-1, default); an action n &gt; 0
    /// shifts to state n-1, n &lt; 0 reduces production -n-1 and 0 is a syntax error.
    /// reduce_table rows hold (non-terminal, state) pairs ending in (-1, default).
    /// production_table rows hold (left-hand non-terminal, right-hand length).
    /// </summary>
    public abstract class lr_parser
    {
        /// <summary>
        /// Parse stack of Symbols, bottom is the start state; tos is the index of its top.
        /// </summary>
        protected Stack stack = new Stack();
        protected int tos;
        protected Symbol cur_token;
        protected bool _done_parsing;
        private Scanner _scanner;

        protected lr_parser()
        {
        }

        protected lr_parser(Scanner s)
        {
            _scanner = s;
        }

        public abstract short[][] production_table();
        public abstract short[][] action_table();
        public abstract short[][] reduce_table();
        public abstract int start_state();
        public abstract int EOF_sym();
        public abstract int error_sym();
        protected abstract void init_actions();
        public abstract Symbol do_action(int act_num, lr_parser parser, Stack stack, int top);

        public Scanner getScanner()
        {
            return _scanner;
        }

        public void done_parsing()
        {
            _done_parsing = true;
        }

        public virtual Symbol scan()
        {
            return _scanner.next_token();
        }

        public virtual void syntax_error(Symbol cur_token)
        {
        }

        public virtual void unrecovered_syntax_error(Symbol cur_token)
        {
            throw new Exception("Can't recover from previous error(s)");
        }

        protected static short get_entry(short[] row, int sym)
        {
            int i = 0;
            for (; row[i] != -1; i += 2)
                if (row[i] == sym)
                    return row[i + 1];
            return row[i + 1];
        }

        protected short get_action(int state, int sym)
        {
            return get_entry(action_table()[state], sym);
        }

        protected short get_reduce(int state, int lhs)
        {
            return get_entry(reduce_table()[state], lhs);
        }

        private void push(Symbol s, int state)
        {
            s.parse_state = state;
            stack.Push(s);
            tos++;
        }

        /// <summary>
        /// Parses the whole input and returns the Symbol of the start production.
        /// </summary>
        public virtual Symbol parse()
        {
            Symbol lhs = null;
            init_actions();
            stack.Clear();
            tos = -1;
            push(new Symbol(0), start_state());
            cur_token = scan();

            for (_done_parsing = false; !_done_parsing;)
            {
                int act = get_action(((Symbol)stack.Peek()).parse_state, cur_token.sym);
                if (act > 0)
                {
                    push(cur_token, act - 1);
                    cur_token = scan();
                }
                else if (act < 0)
                {
                    int prod = -act - 1;
                    lhs = do_action(prod, this, stack, tos);
                    for (int i = production_table()[prod][1]; i > 0; i--)
                    {
                        stack.Pop();
                        tos--;
                    }
                    if (!_done_parsing)
                        push(lhs, get_reduce(((Symbol)stack.Peek()).parse_state, production_table()[prod][0]));
                }
                else
                {
                    syntax_error(cur_token);
                    if (!error_recovery())
                    {
                        unrecovered_syntax_error(cur_token);
                        done_parsing();
                    }
                }
            }
            return lhs;
        }

        /// <summary>
        /// Pops to the nearest state that shifts error, shifts it and skips input until a token
        /// that state accepts. False when no state or no token fits.
        /// </summary>
        protected bool error_recovery()
        {
            while (stack.Count > 0 && get_action(((Symbol)stack.Peek()).parse_state, error_sym()) <= 0)
            {
                stack.Pop();
                tos--;
            }
            if (stack.Count == 0)
                return false;
            push(new Symbol(error_sym(), cur_token.left, cur_token.right, null), get_action(((Symbol)stack.Peek()).parse_state, error_sym()) - 1);
            while (get_action(((Symbol)stack.Peek()).parse_state, cur_token.sym) == 0)
            {
                if (cur_token.sym == EOF_sym())
                    return false;
                cur_token = scan();
            }
            return true;
        }
    }
}
