/*
 * Entity states as bit flags; because the values are powers of two they can be combined, e.g.
 * Added | Modified = 6.
 */
using System;

namespace MileLio.Entities
{
    [Flags]
    public enum ObjectState : int
    {
        Unchanged = 1,
        Added = 2,
        Modified = 4,
        Deleted = 8
    }
}
