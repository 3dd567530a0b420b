namespace TUVienna.CS_CUP.Runtime
{
    /// <summary>
    /// A terminal from the scanner or a non-terminal built by a reduction: sym is its number in the
    /// parse tables, left/right its span in the text and value what the actions read.
    /// </summary>
    public class Symbol
    {
        public int sym;
        public int parse_state;
        public int left, right;
        public object value;

        public Symbol(int sym_num, int l, int r, object o)
        {
            this.sym = sym_num;
            this.left = l;
            this.right = r;
            this.value = o;
        }

        public Symbol(int sym_num) : this(sym_num, -1, -1, null)
        {
        }
    }
}
