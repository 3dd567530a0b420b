/*
 * Describes a callable function for the rule parser. Name and description come from the base,
 * while parameter types, parameter descriptions and a return type are held here and rendered as
 * text. ExploradorClase fills it in this order: return type, then parameter types from reflection,
 * then descriptions. ToString and getToolTip read those arrays, pairing each parameter type with
 * the description at the same index.
 */
using System;
using System.Reflection;
using System.Text;

namespace MileLio.Commons.ClassExplorerUtils
{
  public class ObjectFunctionForRule : CallabeRuleMethod
  {
    /// <summary>
    /// ExploradorClase stores either a ComplexObjectProperty or a plain Type here, so callers of
    /// getReturnType must check which one they got.
    /// </summary>
    private object returnType;
    /// <summary>
    /// Both arrays start empty, so the string builders below yield empty parameter text instead of
    /// failing before any setter runs.
    /// </summary>
    private String[] paramsDesription = new string[0];
    private Type[] paramsTypes = new Type[0];

    public ObjectFunctionForRule(string prop)
      : base(prop)
    {
    }

    public ObjectFunctionForRule(string prop, string desc)
        : base(prop, desc)
    {
    }

    public ObjectFunctionForRule(string prop, string desc, String[] paramDesc)
      : base(prop, desc)
    {
      this.paramsDesription = paramDesc;
    }

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder(Name);
      sb.Append("(");
      sb.Append(getParamsTypeStr());
      sb.Append(")");
      return sb.ToString();
    }


    public string getParamsDescriptions()
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < paramsDesription.Length; i++)
      {
        sb.Append(paramsDesription[i]);
        if (i < paramsDesription.Length - 1)
        {
          sb.Append(",");
        }
      }
      return sb.ToString();
    }

    public string getParamsTypeStr()
    {

      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < paramsTypes.Length; i++)
      {
        sb.Append(paramsTypes[i].Name);
        if (i < paramsTypes.Length - 1)
        {
          sb.Append(",");
        }
      }
      return sb.ToString();
    }


    public override string getToolTip()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("<html>");
      sb.Append(Description);
      sb.Append("<br>");
      for (int i = 0; i < paramsTypes.Length; i++)
      {
        // There may be fewer descriptions than types. For example, types Int32 and String with
        // only the description "qty" render as "Int32: qty<br>String<br>".
        sb.Append(paramsTypes[i].Name + (paramsDesription.Length > i ? ": " + paramsDesription[i] : "") );
        sb.Append("<br>");
      }
      sb.Append("</html>");
      return sb.ToString();
    }

    public String[] getParamsDesription()
    {
      return paramsDesription;
    }

    public void setParamsDesription(string[] paramsDesription)
    {
      this.paramsDesription = paramsDesription;
    }

    public Type[] getParamsTypes()
    {
      return paramsTypes;
    }

    public void setParamsTypes(Type[] paramsTypes)
    {
      this.paramsTypes = paramsTypes;
    }

    /// <summary>
    /// Replaces the array with one entry per parameter, copying each ParameterType in declaration
    /// order.
    /// </summary>
    public void setParamsTypes(ParameterInfo[] paramsInfoTypes)
    {
      paramsTypes = new Type[paramsInfoTypes.Length];
      for (int i = 0; i < paramsInfoTypes.Length; i++)
      {
        paramsTypes[i] = paramsInfoTypes[i].ParameterType;
      }
    }

    public object getReturnType()
    {
      return returnType;
    }

    public void setReturnType(object returnType)
    {
      this.returnType = returnType;
    }
  }
}
