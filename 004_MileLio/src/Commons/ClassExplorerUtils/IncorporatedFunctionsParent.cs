using System;

namespace MileLio.Commons.ClassExplorerUtils
{
  /// <summary>
  /// Metadato que encierra las funciones incorporadas que serán mostradas en el parser de reglas
  /// se incorpora como una categoría y no como una simple función puesto que incorpora más de una en esa categoría
  /// funciona como un contenedor.
  /// </summary>
  public class IncorporatedFunctionsParent : ComplexObjectProperty
  {
    public IncorporatedFunctionsParent(string prop, Type c): base(prop,c)
    {
    }

    public IncorporatedFunctionsParent(string prop, Type c, string desc) : base(prop, c, desc)
    {
    }

    /// <summary>
    /// Shown as a single category name regardless of Name, grouping the built-in functions under
    /// one node.
    /// </summary>
    public override string getNameToShow()
    {
      return "Funciones Incorporadas";
    }
  }
}
