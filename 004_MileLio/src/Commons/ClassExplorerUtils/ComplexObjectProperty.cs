using System;

namespace MileLio.Commons.ClassExplorerUtils
{
  /// <summary>
  /// The explorer builds this one for a property whose type carries a RulePropertyAttribute that is
  /// not Ignore, so the editor can expand it by exploring getClase().
  /// </summary>
  public class ComplexObjectProperty : CallabeRuleMethod
  {
    /// <summary>
    /// Tipo de la Clase que representa esta propiedad Compleja
    /// </summary>
    private Type clazz;

    public ComplexObjectProperty(string prop, Type c)
      : base(prop)
    {
      clazz = c;
    }
    public ComplexObjectProperty(string prop, Type c, string desc)
      : base(prop, desc)
    {
      clazz = c;
    }

    public Type getClase()
    {
      return clazz;
    }

  }
}
