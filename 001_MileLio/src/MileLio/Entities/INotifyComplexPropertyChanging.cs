/*
 * Declares a single ComplexPropertyChanging event with the plain EventHandler signature.
 */
using System;

namespace MileLio.Entities
{
    public interface INotifyComplexPropertyChanging
    {
        event EventHandler ComplexPropertyChanging;
    }
}
