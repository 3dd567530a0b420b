/*
 * Lends out one lazily created EF context for read-only queries. Every context it holds has a
 * SavingChanges handler that throws, so saving through it fails. Dispose unhooks that handler and
 * disposes the context, logging rather than rethrowing errors; ReCreateContext uses it so the next
 * GetContext builds a fresh context.
 */
using System;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL.Utils
{
    /// <summary>
    /// Esta clase es para usar única y exlusivamente en Métodos en los que se retornen datos de EF a la capa gráfica
    /// </summary>
    public class QueryHelper : IDisposable
    {
        private MileLioEntities Context { get; set; }

        public MileLioEntities GetContext(Usuario callerUser = null)
        {
            if (Context == null)
            {
                Context = CommonFacade.CreateEmptyContext();
                Context.SavingChanges += Context_SavingChanges;
            }

            // Updated on every call, even when the context already exists.
            Context.CallerUser = callerUser;

            return Context;
        }

        public void SetMainServerContext(string mainServerConnectionString, Usuario callerUser = null)
        {
            Dispose();

            if (mainServerConnectionString != null)
            {
                // This path does not set CallerUser; with a null string, GetContext normally
                // builds a new default context because Dispose has just cleared it.
                Context = new MileLioEntities(mainServerConnectionString);
            }
            else
            {
                Context = GetContext(callerUser);  
            }

            
            Context.SavingChanges += Context_SavingChanges;
        }

        private void Context_SavingChanges(object sender, EventArgs e)
        {
            throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("No se puede hacer save del context perteneciente a un QueryHelper");
        }

        public void ReCreateContext()
        {
            Dispose();

            Context = null;
        }

        public void Dispose()
        {
            if (Context != null)
            {
                try
                {
                    Context.SavingChanges -= Context_SavingChanges;

                    Context.Dispose();
                    // Context is cleared only after Dispose succeeds; on failure it stays set.
                    Context = null;
                }
                catch (Exception ex)
                {
                    // No doy importancia al error.
                    LogHelper.LogUnhandledException(ex);
                }
            }
        }
    }
}
