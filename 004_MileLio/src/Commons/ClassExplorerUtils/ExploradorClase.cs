using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Brilania.PromocionesCommons.Attributes;
using Brilania.PromocionesCommons.Exceptions;
using Brilania.PromocionesCommons.Interfaces;

namespace MileLio.Commons.ClassExplorerUtils
{
  /// <summary>
  /// clase que se encarga de explorar una clase instanciandola y haciendo
  /// puntos de conexión a sus Propiedades y Métodos por reflexión.
  /// </summary>
  public class ExploradorClase
  {
    private Type clase;
    #region Metodos estáticos

    /// <summary>
    /// Obtiene el atributo RulePropertyAttribute del miembro de la clase que este caso es 
    /// declarado como miembro inspecccionable
    /// </summary>
    /// <param name="m"></param>
    /// <returns></returns>
    public static RulePropertyAttribute GetRulePropertyAttribute(MemberInfo m)
    {
      // inherit is false, so an attribute declared only on a base member or base type is not seen.
      Object[] attribs = m.GetCustomAttributes(typeof(RulePropertyAttribute), false);
      if (attribs.Length > 0)
        return (RulePropertyAttribute)attribs[0];
      return null;
    }

    /// <summary>
    /// Obtiene el atributo RulePropertyAttribute del miembro de la clase que este caso es 
    /// Propiedad, Método o Constructor
    /// </summary>
    /// <param name="m"></param>
    /// <returns></returns>
    public static RulePropertyAttribute GetRulePropertyAttribute(ParameterInfo param)
    {
      Object[] attribs = param.GetCustomAttributes(typeof(RulePropertyAttribute), false);

      if (attribs.Length > 0)
        return (RulePropertyAttribute)attribs[0];

      return null;
    }

    /// <summary>
    /// Procedimiento encargado de inyectar en el nodo metadata de la propiedad compleja
    /// la metadata del Miembro de la clase del propio
    /// </summary>
    /// <param name="prop"></param>
    /// <param name="attribProp"></param>
    public static void InjectPropertiesToNode(ComplexObjectProperty complexProp)
    {
      //En este caso tenemos q buscar las metadata de la propiedad de la clase de COMO inyectarlas como 
      //propiedades del nodo...
      MemberInfo tmpclase = complexProp.getClase();
      // Type derives from MemberInfo, so this reads the attribute placed on the class itself, not
      // on the property pointing to it.
      RulePropertyAttribute attr = ExploradorClase.GetRulePropertyAttribute(tmpclase);

      if (attr != null && !attr.Ignore)
      {
        complexProp.Description = attr.Description;
      }
    }

    /// <summary>
    /// Procedimiento de impresión de una lista de DataTypes para contruir el mensaje de
    /// no exigencia de parámetros para un método solicitado.
    /// </summary>
    /// <param name="methodParams">Arreglo de DataTypes</param>
    /// <returns>Cadena que imprime todo <code>methodParams</code></returns>
    private static string PrintArray(Type[] methodParams)
    {
      StringBuilder buff = new StringBuilder();
      buff.Append("[");
      bool first = true;
      if (methodParams != null)
      {
        foreach (Type t in methodParams)
        {
          if (!first)
            buff.Append(",");
          buff.Append(t.Name);
          first = false;
        }
      }
      buff.Append("]");
      return buff.ToString();
    }

    /// <summary>
    /// Invoca un Método <code>methodName</code> del objeto o con los parámetros <code>parameters</code>
    /// y retornando un objeto.
    /// </summary>
    /// <param name="o">Objeto que implementa el método</param>
    /// <param name="methodName">Nombre del método a Invocar</param>
    /// <param name="parameters">Parámetros del Método a invocar</param>
    /// <returns></returns>
    public static object InvokeMethod(object o, string methodName, object[] parameters)
    {
      if (o != null)
      {
        try
        {
          MethodInfo m = null;
          // null arguments map to typeof(object) and will not match a method taking a more
          // specific type; the next fallback covers that.
          Type[] parametros = prepararParametros(parameters, false);

          try
          {
            m = o.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static, null, parametros, null);

            // Any null argument makes the exact-type lookup likely to fail, so fall back to lookup
            // by name alone; with overloads present GetMethod(name) throws
            // AmbiguousMatchException, which is caught below.
            if (m == null && parameters.Any(x => x == null))
            {
              m = o.GetType().GetMethod(methodName);
            }
          }
          catch (AmbiguousMatchException)
          {
            // Retry with the second flag set; this lookup is case-sensitive and public-only,
            // unlike the first.
            parametros = prepararParametros(parameters, true);

            try
            {
              m = o.GetType().GetMethod(methodName, parametros);
            }
            catch (AmbiguousMatchException)
            {
              //si llega aqui quiere decir que ambos tipos son igual de validos en cuanto a jerarquia
              //no podemos saber cual invocar, solo nos queda no invocar ninguno del objeto.
              m = null;
            }

          }

          //verificamos de nuevo si el objeto que invoca este método --> partiendo de el como objeto raíz
          //cumple que responda a la llamada actual...

          if (m == null)
          {
            throw new RulesParserMainException("Method " + methodName + " with params = " + PrintArray(parametros) + " not found in " + o.GetType().Name);
          }

          // The caller's array is passed straight through, so ref/out results from the invoked
          // method land in it.
          object[] args = parameters;
          object result = m.Invoke(o, args);

          return result;
        }
        catch (ArgumentException)
        {
          // ArgumentException from Invoke (argument count or type mismatch) is reported as a
          // parameter type error; exceptions thrown inside the method surface as
          // TargetInvocationException and are not caught here.
          throw new RulesParserMainException("Error en el tipo de parámetros.");
        }
      }
      return null;
    }

    private static Type[] prepararParametros(object[] parameters, bool sustituirPorInterfacesPOS)
    {
      //se debe buscar el constructor y/o métodos apropiados.
      if (parameters == null)
      {
        // A null argument list is searched as a parameterless method.
        return new Type[0];
      }

      Type[] parametros = new Type[parameters.Length];
      
      for (int i = 0; i < parametros.Length; i++)
      {
        object parameter = parameters[i];

        parametros[i] = parameter == null ? typeof(object) : parameter.GetType();

        // Only a value whose runtime type is decimal passes this test, so the slot was already
        // typeof(decimal).
        if (parameter != null && parameter.GetType().IsAssignableFrom(typeof(decimal)))
          parametros[i] = typeof(decimal);

        if (sustituirPorInterfacesPOS)
        {         
          
        }
      }

      return parametros;
    }


    #region metodos smart navegation

    /// <summary>
    /// Método que recibe un string con el path completo del método que se quiere evaluar ejemplo
    /// Se desea aplicar la funcion IsInGroup al Item con Item.Category.IsInGroup y pasándole
    /// Delivery como parámetro, para ello invocamos con el path completo y el los parámetros
    /// </summary>
    /// <returns></returns>
    public static object invokeFullPathMethod(object obj, string fullPathMethod, object[] parameters, bool ignoreFirstProperty)
    {
      // Example: "Item.Category.IsInGroup" with ignoreFirstProperty true skips "Item", reads
      // Category on obj, then calls IsInGroup on it with parameters.
      string[] props = fullPathMethod.Split(new string[] { "." },
                                                     StringSplitOptions.None);
      object objeto = obj;

      // A null intermediate value propagates as null, since InvokeProperty and InvokeMethod both
      // return null for a null target.
      for (int i = (ignoreFirstProperty ? 1 : 0); i < props.Length; i++)
      {
        if (i == props.Length - 1)
          objeto = InvokeMethod(objeto, props[i], parameters);
        else
          objeto = InvokeProperty(objeto, props[i]);
      }

      return objeto;
    }

    public static object invokeFullPathPropertiesToObject(string fullPathProperty, object objeto, bool ignoreFirstProperty)
    {
      string[] props = fullPathProperty.Split(new string[] { "." },
                                                     StringSplitOptions.None);
      object obj = objeto;
      // With ignoreFirstProperty true and a single-segment path the loop never runs and objeto
      // itself is returned.
      for (int i = (ignoreFirstProperty ? 1 : 0); i < props.Length; i++)
        obj = InvokeProperty(obj, props[i]);

      return obj;
    }

    /// <summary>
    /// Evalúa una propiedad del objeto obj, retornando el objeto calculado
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="prop"></param>
    /// <returns></returns>
    public static object InvokeProperty(object o, string propertyMethod)
    {
      if (o == null)
      {
        return null;
      }

      try
      {
        object result = null;
        bool isRuleBusinessObject = o is IRuleBusinessObject;
        if (isRuleBusinessObject)
        {
          // The Properties dictionary is consulted first with the exact name; a stored null falls
          // through to reflection below.
          if (((IRuleBusinessObject)o).Properties != null &&
              ((IRuleBusinessObject)o).Properties.ContainsKey(propertyMethod))
            result = ((IRuleBusinessObject)o).Properties[propertyMethod];
        }

        if (result == null)
        {
          // GetProperty is case-sensitive, unlike the IgnoreCase lookup used for methods.
          PropertyInfo pInfo = o.GetType().GetProperty(propertyMethod);
          if (pInfo != null)
            result = pInfo.GetValue(o, null);
          else if (!isRuleBusinessObject)
            throw new MethodNotFoundException(propertyMethod, o);
          else
            return null;
        }

        // Enum values reach rules as their name string, e.g. an enum member Delivery becomes
        // "Delivery".
        if (result is Enum)
          result = (result != null ? result.ToString() : "");

        return result;
      }

      catch (AmbiguousMatchException)
      {
        throw new RulesParserMainException("AmbiguousMatchException --> Acceso: " + propertyMethod + " padre: " + o.ToString());
      }
      catch (ArgumentException)
      {
        throw new Exception("No debería llegar aca porque nunca se pasa parámetros.");
      }
      catch (MethodAccessException)
      {
        throw new RulesParserMainException("MethodAccessException: " + propertyMethod);
      }
      catch (TargetException e)
      {
        throw new RulesParserMainException("TargetException: " + e.Message);
      }
    }

    #endregion
    #endregion

    /// <summary>
    /// Este constructor recibe la clase sobre la que se iterará por reflexión, obteniendo
    /// sus métodos y propiedades.
    /// </summary>
    /// <param name="c">Objeto de la clase que será iterada</param>
    public ExploradorClase(Type c)
    {
      clase = c;
    }

    public ExploradorClase(string className)
    {
      // See CeateStructure: this string overload depends on Type.GetType resolving the name.
      clase = Type.GetType(className);
    }

    /// <summary>
    /// Obtiene las propiedades básicas de la clase contenida en <code>obj</code>.
    /// </summary>
    /// <returns>Retorna la lista de propiedades básicas existente en el objeto</returns>
    public List<CallabeRuleMethod> getPropiedadesBasicas()
    {
      List<CallabeRuleMethod> result = new List<CallabeRuleMethod>();
      PropertyInfo[] propiedades = clase.GetProperties();

      foreach (PropertyInfo p in propiedades)
      {
        if (EsPropiedadBasica(p))
        {
          //attribs
          RulePropertyAttribute attribs = ExploradorClase.GetRulePropertyAttribute(p);
          // Only an explicit Ignore hides a basic property; properties with no attribute are still
          // listed.
          if (attribs == null || !attribs.Ignore)
          {
            CallabeRuleMethod methodinfo = new CallabeRuleMethod(p.Name, GetProperyDescription(attribs));
            result.Add(methodinfo);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Obtiene las propiedades complejas de la clase contenida en <code>obj</code>.
    /// </summary>
    /// <returns>Retorna la lista de propiedades complejas existentes en el objeto</returns>
    public List<ComplexObjectProperty> getPropiedadesComplejas()
    {
      List<ComplexObjectProperty> result = new List<ComplexObjectProperty>();
      PropertyInfo[] propiedades = clase.GetProperties();
      foreach (PropertyInfo p in propiedades)
      {
        if (EsPropiedadCompleja(p))
        {
          result.Add(new ComplexObjectProperty(p.Name, p.PropertyType, GetProperyDescription(p)));
        }
      }
      return result;
    }

    public List<ObjectFunctionForRule> GetObjectFunctionsForRule()
    {
      List<ObjectFunctionForRule> result = new List<ObjectFunctionForRule>();
      MethodInfo[] methodInfo = clase.GetMethods();
      foreach (MethodInfo m in methodInfo)
      {
        // GetRulePropertyAttribute returns the first RulePropertyAttribute found; the cast throws
        // InvalidCastException if that attribute is not a RuleFunctionAttribute.
        RuleFunctionAttribute attrib = (RuleFunctionAttribute)ExploradorClase.GetRulePropertyAttribute(m);
        if (attrib != null)
        {
          String methodName = m.Name;
          ObjectFunctionForRule methodR = new ObjectFunctionForRule(methodName, ((RulePropertyAttribute)attrib).Description);

          ParameterInfo returnParameter = m.ReturnParameter;

          RulePropertyAttribute returnV = GetRulePropertyAttribute(returnParameter);

          if (returnV != null)
          {
            // A ComplexObjectProperty with a null name marks a return type the editor can explore
            // further; otherwise the raw Type is stored.
            if (!returnV.Ignore)
              methodR.setReturnType(new ComplexObjectProperty(null, m.ReturnType));
          }

          if (methodR.getReturnType() == null)
            methodR.setReturnType(m.ReturnType);
          methodR.setParamsTypes(m.GetParameters());

          methodR.setParamsDesription(attrib.ParamsDesc);



          result.Add(methodR);
        }
      }
      return result;
    }


    /// <summary>
    /// Metodo que determina que una propiedad es básica, teniendo en cuenta unas
    /// excepciones como son: DateTime, y otros básicos del sistema.
    /// </summary>
    /// <param name="prop">Info de la Propiedad a examinar.</param>
    /// <returns>Retorna true o false en dependencia de si la propiedad es básica o no</returns>
    private bool EsPropiedadBasica(PropertyInfo prop)
    {
      Type thetype = prop.PropertyType;

      Type[] excepciones = { typeof(DateTime), typeof(string), typeof(decimal) };

      // Nullable<T> is judged by T, so int? counts as basic like int.
      if (thetype.IsGenericType && thetype.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
      {
        thetype = Nullable.GetUnderlyingType(thetype);
      }

      // IsPrimitive excludes decimal and string, so those, like DateTime, are added explicitly
      // below.
      if (thetype.IsPrimitive)
        return true;

      foreach (Type t in excepciones)
      {
        if (thetype == t)
          return true;
      }

      return false;
    }

    /// <summary>
    /// Determina si una propiedad es compleja.
    /// </summary>
    /// <param name="prop">PropertyInfo de la propiedad a examinar</param>
    /// <returns>Retorna true si la propiedad es Compleja</returns>
    private bool EsPropiedadCompleja(PropertyInfo prop)
    {
      if (EsPropiedadBasica(prop))
        return false;

      //corrección de null
      RulePropertyAttribute corrandProperty = ExploradorClase.GetRulePropertyAttribute(prop);
      if (corrandProperty != null)
      {
        if (corrandProperty.Ignore)
          return false;
      }

      // A non-basic property is complex only when its type itself carries a non-Ignore
      // RulePropertyAttribute; unmarked types are left out.
      RulePropertyAttribute corrandType = ExploradorClase.GetRulePropertyAttribute(prop.PropertyType);
      if (corrandType != null)
      {
        if (!corrandType.Ignore)
          return true;
      }

      return false;
    }
    /// <summary>
    /// Obtiene el Namespace del objeto que representa esta clase por refletion
    /// </summary>
    /// <returns></returns>
    public string GetClassName()
    {
      return this.clase.FullName;
    }


    #region Métodos Auxiliares

    private static string GetProperyDescription(RulePropertyAttribute m)
    {
      return m != null ? m.Description : "";
    }

    private static string GetProperyDescription(PropertyInfo prop)
    {
      return GetProperyDescription(GetRulePropertyAttribute(prop));
    }
    #endregion
  }

}
