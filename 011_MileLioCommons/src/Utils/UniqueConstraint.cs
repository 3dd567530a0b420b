/*
 * Holds a message and the field names of a unique constraint; the generic form takes the names
 * from property selectors.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace MileLio.Commons.Utils
{
    public class UniqueConstraint
    {
        public List<string> Unique { get; set; }
        public string Message { get; set; }
        public UniqueConstraint(string message, params string[] fields)
        {
            Unique = new List<string>(fields);
            Message = message;
        }
    }

    public class UniqueConstraint<T> : UniqueConstraint
    {
        /// <summary>
        /// Each selector becomes its member name through ParamsAsString, so x =&gt; x.Code adds
        /// "Code".
        /// </summary>
        public UniqueConstraint(string message = null, params Expression<Func<T, object>>[] properties) : base(message, properties.ParamsAsString())
        {

        }
    }
}
