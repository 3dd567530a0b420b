using Brilania.PromocionesCommons.Interfaces;
using System.Collections.Generic;

namespace MileLio.ParserReglas
{
  /// <summary>
  /// Representa el contexto de ejecución de una regla, este se crea cuando se emplea el visitor de obtener valor
  /// de un plano, puesto que si hasta el momento no hemos tocado ningún de los servicios es necesario crear un
  /// nuevo contexto para la ejecución.
  /// </summary>
  public class ContenedorObjetos
  {
    /// <summary>
    /// Both maps key on the upper-cased name, so lookups ignore case: "factura" and "FACTURA" reach
    /// the same entry.
    /// </summary>
    private Dictionary<string, object> hashObjetos = new Dictionary<string, object>();
    private Dictionary<string, object> hashVariablesNegocio = new Dictionary<string, object>();

    internal ContenedorObjetos()
    {

    }

    /// <summary>
    /// Retorna el objeto registrado bajo key.
    /// Si no se logra encontrar la propiedad por el key mencionado se retorna null.
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public object getProperty(string key)
    {
      try
      {
        // A missing key throws KeyNotFoundException and the catch turns it into null; a null key
        // fails on ToUpper and also yields null.
        return hashObjetos[key.ToUpper()];
      }
      catch
      {
        return null;
      }
    }

    public void setProperty(string prop, object val)
    {
      // Dictionary.Add throws ArgumentException on a name already present in any casing, so a
      // property can be set once per container.
      hashObjetos.Add(prop.ToUpper(), val);
    }

    public object getBusinessVariable(string key)
    {
      object rs = null;
      // TryGetValue leaves rs null when the key is absent, so a missing variable and one stored as
      // null look the same.
      hashVariablesNegocio.TryGetValue(key.ToUpper(), out rs);
      return rs;
    }

    public void setBusinessVariable(string prop, object val)
    {
      hashVariablesNegocio.Add(prop.ToUpper(), val);
    }

    public override string ToString()
    {
      return "Contenedor de Objetos: (" + hashObjetos.Count.ToString() + "," + hashVariablesNegocio.Count.ToString() + ")";
    }

    /// <summary>
    /// Copies both maps entry by entry so adding to the new context never touches this one; the
    /// stored objects themselves are shared.
    /// </summary>
    internal ContenedorObjetos CreateNewContext()
    {
      ContenedorObjetos context = new ContenedorObjetos();

      foreach (KeyValuePair<string, object> entry in hashObjetos)
        context.hashObjetos.Add(entry.Key, entry.Value);

      foreach (KeyValuePair<string, object> entry in hashVariablesNegocio)
        context.hashVariablesNegocio.Add(entry.Key, entry.Value);

      return context;
    }

    public void setInvoice(IInvoice invoice)
    {
      // Registered under both names so rules may say either; calling this twice throws because the
      // keys already exist.
      setProperty("Factura", invoice);
      setProperty("Invoice", invoice);
    }
  }
}
