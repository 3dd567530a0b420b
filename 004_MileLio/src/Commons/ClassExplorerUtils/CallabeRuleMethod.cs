using System;
namespace MileLio.Commons.ClassExplorerUtils
{
  /// <summary>
  ///Objeto que representa un método de una clase cualquiera.
  /// Por tanto, las propiedades de los objetos, los métodos y las propiedades complejas son
  /// asumidas como métodos complejos invocables.
  /// </summary>
  /// 
  [Serializable()]
  public class CallabeRuleMethod : IComparable
  {
    public string Name { get; set; }
    public string Description { get; set; }

    public System.Collections.Generic.List<CallabeRuleMethod> Methods { get; set; }

    public System.Collections.Generic.List<CallabeRuleMethod> Properties { get; set; }

    public CallabeRuleMethod(string prop, string desc)
      : base()
    {
      Properties = new System.Collections.Generic.List<CallabeRuleMethod>();
      Methods = new System.Collections.Generic.List<CallabeRuleMethod>();
      Description = desc;
      Name = prop;
    }
    public CallabeRuleMethod(string prop)
      : base()
    {
      Properties = new System.Collections.Generic.List<CallabeRuleMethod>();
      Methods = new System.Collections.Generic.List<CallabeRuleMethod>();
      Name = prop;
    }

    public override string ToString()
    {
      return Name;
    }

    public virtual string getToolTip()
    {
      return Description;
    }

    public virtual string getNameToShow()
    {
      return ToString();
    }

    /// <summary>
    /// Anything that is not a CallabeRuleMethod sorts before this one.
    /// </summary>
    public int CompareTo(Object obj)
    {
      if (!(obj is CallabeRuleMethod))
        return 1;
      // A null Name sorts first; a non-null Name against a null one compares greater, since
      // String.CompareTo(null) returns 1.
      if (Name == null) return -1;
      else return Name.CompareTo(((CallabeRuleMethod)obj).Name);
    }

  }
}
