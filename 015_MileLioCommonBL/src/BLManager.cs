/*
 * Holds the data context, calling user, company and branch that derived managers work with, and
 * lets them reload entities from the database. The constructor only stores its arguments and
 * insists on a user. Refresh first reloads the entity itself when the context tracks it, then each
 * property named by the expressions, refreshing a collection's tracked items in one call or a
 * single tracked reference. Reloaded values overwrite local edits, and their change tracking is
 * then reset.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq.Expressions;
using System.Web;
using System.Data;
using System.Data.Objects;
using System.Transactions;

using MileLio.Entities;
using MileLio.Commons;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Common.BL
{
    public abstract class BLManager
    {
        protected const string EntityNotExist = "entityNotExists";

        protected MileLioEntities Context;
        public Usuario CallerUser { get; set; }
        protected Empresa Empresa { get; set; }
        protected Sucursal Sucursal { get; set; }

        [System.Diagnostics.DebuggerStepThrough]
        public BLManager(MileLioEntities context, Usuario usuario, Empresa empresa, Sucursal sucursal)
        {
            this.Context = context;
            this.CallerUser = usuario;
            this.Empresa = empresa;
            this.Sucursal = sucursal;

            // Only the user is checked; context, company and branch are stored as given, null
            // included.
            if (this.CallerUser == null)
                throw new ErrorDeProgramacionException("NO SE LE SETEÓ EL USUARIO AL MANAGER!");
        }

        public void Refresh<T>(T entity, params Expression<Func<T, object>>[] propertiesToRefresh)
            where T : ISTEntity, IObjectWithChangeTracker
        {
            ObjectStateEntry entry;
            // An untracked entity is not reloaded, but its listed properties are still processed
            // below.
            if (Context.ObjectStateManager.TryGetObjectStateEntry(entity, out entry))
            {
                Context.Refresh(RefreshMode.StoreWins, entity);
                // Resets the self-tracking state so the values just loaded from the database do
                // not count as pending changes.
                entity.AcceptChanges();
            }

            if (propertiesToRefresh != null)
            {
                foreach (var item in propertiesToRefresh)
                {
                    string propertyName = StringUtils.ParamAsString(item);
                    var prop = entity.GetType().GetProperty(propertyName);
                    // The expression must name a public property of the entity's runtime type.
                    if (prop == null)
                        throw new ErrorDeProgramacionException(
                            "No se encontró la propiedad " + propertyName + " en la entidad " + entity.GetType().Name);
                    
                    var propVal = prop.GetValue(entity, null);
                    // A null value matches neither branch, so that property is skipped.
                    if (propVal is IList)
                    {
                        IList lista = new List<ISTEntity>();

                        foreach (var listItem in (propVal as IList))
                        {
                            ObjectStateEntry entry1;
                            if (Context.ObjectStateManager.TryGetObjectStateEntry(listItem, out entry1))
                            {
                                // Only items the context tracks under a key are gathered; the rest
                                // keep their local values.
                                if (entry1.EntityKey != null)
                                    lista.Add(listItem);
                            }
                        }

                        // One refresh call covers every gathered item, even when the list is
                        // empty.
                        Context.Refresh(RefreshMode.StoreWins, lista);
                        foreach (IObjectWithChangeTracker item1 in lista)
                        {
                            if (item1 != null)
                                item1.AcceptChanges();
                        }
                    }
                    else if (propVal is IObjectWithChangeTracker)
                    {
                        ObjectStateEntry entry2;
                        if (Context.ObjectStateManager.TryGetObjectStateEntry(propVal, out entry2))
                        {
                            if (entry2.EntityKey != null)
                            {
                                Context.Refresh(RefreshMode.StoreWins, propVal);
                                (propVal as IObjectWithChangeTracker).AcceptChanges();
                            }
                        }
                    }
                }
            }
        }
    }
}
