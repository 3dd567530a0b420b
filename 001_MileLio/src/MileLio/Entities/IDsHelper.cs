/*
 * Extension helpers that turn nullable IDs, entities and EntityID wrappers into plain IDs, using
 * -1, 0 or null as the empty value. ReferenceNulleableID resolves a referenced entity's ID from a
 * lambda naming a direct property. It takes the loaded entity's ID first, then falls back to the
 * matching "ID"+name property. ReferenceID and GetReferenceEntityID build on it.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace MileLio.Entities
{
  public static class IDsHelper
  {
    /// <summary>
    /// Maps null to -1 and any other value to itself.
    /// </summary>
    public static long Menos1IfNull(this long? value)
    {
      if (value == null)
        return -1;
      return (long)value;
    }

    /// <summary>
    /// Maps null to 0 and any other value to itself.
    /// </summary>
    public static long CeroIfNull(this long? value)
    {
      if (value == null)
        return 0;
      return (long)value;
    }

    /// <summary>
    /// A null entity gives -1; otherwise its ID.
    /// </summary>
    public static long IdOrMenos1IfNull(this ISTEntity entity)
    {
      if (entity == null)
        return -1;

      return entity.ID;
    }

    public static long? IdOrNull(this ISTEntity entity)
    {
      if (entity == null)
        return null;

      return entity.ID;
    }

    /// <summary>
    /// Treats both null and -1 as "no ID". Every other value, including 0, returns false.
    /// </summary>
    public static bool IsNullOrMenos1(this long? id)
    {
      if (id == null)
      {
        return true;
      }

      if (id == -1)
      {
        return true;
      }


      return false;
    }

    /// <summary>
    /// Non-nullable form of ReferenceNulleableID. A reference that resolves to null throws
    /// ErrorDeProgramacionException, pointing callers to the nullable variant.
    /// </summary>
    public static long ReferenceID<T, T2>(this T entity, Expression<Func<T, T2>> property)
      where T : ISTEntity
      where T2 : ISTEntity
    {
      long? value = entity.ReferenceNulleableID<T, T2>(property);


      if (value == null)
      {
        throw new ErrorDeProgramacionException("Se llamo a ReferenceID en " + property.ParamAsString() + ", y el resultado es null. (para ids nulleables usar el ReferenceNulleableID).");
      }

      return (long)value;
    }

    /// <summary>
    /// The entity must not be null, while a null expression simply yields null. The text from
    /// ParamAsString is used as a property name on the entity's runtime type.
    /// </summary>
    public static long? ReferenceNulleableID<T, T2>(this T entity, Expression<Func<T, T2>> property)
      where T : ISTEntity
      where T2 : ISTEntity
    {
      if(entity == null)
        throw new ArgumentNullException("entity");

      if (property == null)
        return null;

      string paramAsString = property.ParamAsString();

      // A dotted path means a nested property, which this lookup does not follow, so it is
      // rejected.
      if (paramAsString.IndexOf(".") != -1)
      {
        throw new ErrorDeProgramacionException("No se puede llamar al método ReferenceID<T> con propiedades indirectas");
      }


      // When the navigation property holds a loaded entity, its ID wins over any stored foreign
      // key value.
      ISTEntity entityValue = entity.GetType().GetProperty(paramAsString).GetValue(entity, null) as ISTEntity;

      if (entityValue != null)
      {
        return entityValue.ID;
      }
      else
      {
        // Falls back to the foreign key property named "ID" plus the property name. For example
        // Cliente resolves to IDCliente. A null key gives null; any other value is converted to
        // long.
        PropertyInfo propIDInfo = entity.GetType().GetProperty("ID" + paramAsString);

        if (propIDInfo != null)
        {
          object idValue = propIDInfo.GetValue(entity, null);

          if (idValue == null)
            return null;
          return Convert.ToInt64(idValue);
        }
        else
        {
          // An entity with neither a loaded reference nor an ID property for it throws rather than
          // returning null.
          string message = string.Format("Se pidió el ReferenceID a la entidad {0} de la propiedad {1}, pero la entidad no tiene una propiedad ID{1}.", entity.GetType().Name, paramAsString);
          throw new ErrorDeProgramacionException(message);
        }
      }
    }

    /// <summary>
    /// A null entity yields a null EntityID instead of throwing.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public static EntityID<T> GetEntityID<T>(this T entity)
      where T : ISTEntity
    {
      if (entity == null)
        return null;

      return new EntityID<T>(entity);
    }

    [System.Diagnostics.DebuggerStepThrough]
    public static long? GetIDOrNull<T>(this EntityID<T> id) where T : ISTEntity
    {
      if (id == null)
        return null;

      return id.ID;
    }

    /// <summary>
    /// A null wrapper gives -1, matching the convention of Menos1IfNull.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public static long GetIDOrMenos1IfNull<T>(this EntityID<T> id) where T : ISTEntity
    {
      if (id == null)
        return -1;

      return id.ID;
    }

    /// <summary>
    /// Wraps the resolved reference ID in an EntityID of the referenced type, or returns null when
    /// there is no reference.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public static EntityID<TResult> GetReferenceEntityID<T, TResult>(this T entity, Expression<Func<T, TResult>> property)
      where T : ISTEntity
      where TResult : ISTEntity
    {
      long? value = entity.ReferenceNulleableID(property);

      if (value != null)
        return new EntityID<TResult>((long)value);

      return null;
    }
  }
}
