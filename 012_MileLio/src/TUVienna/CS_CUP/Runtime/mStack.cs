/*
 * Adds indexed access to the non-generic Stack; elementAt copies through ToArray, so index 0 is
 * the top element.
 */
using System.Collections;

namespace TUVienna.CS_CUP.Runtime
{
    public class mStack : Stack
    {
        public mStack(System.Collections.Stack origin) : base(origin)
        {

        }

        public object elementAt(int index)
        {
            var array = base.ToArray();
            return array[index];
        }
    }
}
