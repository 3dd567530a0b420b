/*
 * Runs branch configuration work on one shared entity context: listing the branch's cash
 * registers, looking up and recording card BIN identifications, running a one-time post-snapshot
 * SQL script, and periodic database maintenance. The one-time and periodic tasks keep their state
 * in configuration DB values (an "S" flag and dd/MM/yy dates), which are written only after the
 * guarded work. SaveIdentificacionTarjetaBanco passes the new entity to ApplyChanges and does not
 * save it itself.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MileLio.Commons;
using MileLio.Common.BL;
using MileLio.Commons.Utils;
using MileLio.Entities;
using Documento = MileLio.Entities.Documento;
using Factura = MileLio.Entities.Factura;

#endregion

namespace MileLio.Branch.BL
{
    internal class ConfiguracionMgr : BranchBLManager
    {
        internal ConfiguracionMgr(MileLioEntities context, Usuario callerUser, Sucursal sucursal, POS pos)
            : base(context, callerUser, sucursal, pos)
        {
        }

        /// <summary>
        /// Limited to the current branch and ordered by register name.
        /// </summary>
        internal List<Caja> GetAllCajasDeSucursal()
        {
            return Context.CajaSet
                .Where(x => x.IDSucursal == Sucursal.IDSucursal)
                .OrderBy(x => x.NombreCaja).ToList();
        }

        internal IdentificacionTarjetaBanco CheckBINTarjeta(string bin)
        {
            // Exact match on the BIN. Returns null when no row matches; if several rows match,
            // which one comes back is unspecified because there is no ordering.
            var item = Context.IdentificacionTarjetaBancoSet.Where(x => x.BINTarjeta == bin).FirstOrDefault();
            return item;

        }

        internal void SaveIdentificacionTarjetaBanco(EntityID<MileLio.Entities.Banco> banco, EntityID<TarjetaCredito> tarjeta,
            EntityID<Pais> pais, string bin, int largoNumero)
        {
            // Only the three entity references are null-checked; bin and largoNumero are stored as
            // given.
            if (banco == null)
                throw new ArgumentNullException("banco");

            if (tarjeta == null)
                throw new ArgumentNullException("tarjeta");

            if (pais == null)
                throw new ArgumentNullException("pais");

            IdentificacionTarjetaBanco item = new IdentificacionTarjetaBanco()
            {
                BINTarjeta = bin,
                LargoNumero = largoNumero,
                IDBanco = banco.ID,
                IDTarjetaCredito = tarjeta.ID,
                IDPais = pais.ID
            };

            this.Context.ApplyChanges(item);
        }

        /// <summary>
        /// Configuracion inicial de la DB: Solo ejecuta si esta marcado en la configuracion.
        /// Ejecuta el Script PostSnapshotScript. Al final de su ejecucion marca la tabla de configuracion para que no se ejecute mas.
        /// </summary>
        internal void FinishConfigDBIfNeeded()
        {
            // The flag is compared to "S" ignoring case. Null or any other value means the script
            // still has to run.
            string ejecutado = this.Context.GetConfigurationDBValue("POSTSNAPSHOT_EJECUTADO");
            if (ejecutado != null && StringUtils.EqualsIgnoreCase(ejecutado, "S"))
                return;

            // The flag is set only after the whole script succeeds. If a batch throws, the next
            // call reruns every batch, including those already executed.
            ExecutePostSnapshotScript();
            this.Context.SetConfigurationDBValue("POSTSNAPSHOT_EJECUTADO", "S");
        }

        private void ExecutePostSnapshotScript()
        {
            String path = AppDomain.CurrentDomain.BaseDirectory;
            string fileScript = Path.Combine(path,"PostSnapshotScript.sql");

            // If the script file is not beside the application binaries, File.ReadAllText throws
            // and the flag stays unset.
            string x = File.ReadAllText(fileScript);
            // GO is a batch separator for SQL client tools, not a SQL statement, so lines holding
            // only GO are split out. Multiline makes ^ and $ match at each line.
            var commands = Regex.Split(x, @"^\s*GO\s*$",
                RegexOptions.Multiline | RegexOptions.IgnoreCase);

            // Execute each command
            foreach (string command in commands)
            {
                // Skips whitespace-only pieces, such as the one that follows a trailing GO.
                if (command.Trim() != "")
                {
                    Context.ExecuteStoreCommand(command);
                }
            }
        }   

        /// <summary>
        /// Para hacer mantenimiento diario del POS.
        /// </summary>
        /// <param name="force"></param>
        /// <param name="sincroControl"></param>
        internal void DoDBMaintenanceIfNeeded(bool force, Func<Dictionary<string, Tuple<string, string>>> sincroControl = null)
        {
            // Thresholds in days: categories refresh when more than 1 day has passed, indexes when
            // more than 15 days have passed.
            int diasCheckCategorias = 1;
            int diasCheckIndexes = 15;

            // Chequeo y Mantenimiento de Funciones de categoria.
            //----------------------------------------------
            
            DateTime? lastDateCategorias = Context.GetConfigurationDBValue("CATEGORIAS_TABLES_LAST_EXEC").ParseDayMonthYear();
            // Example: with the last run two days ago, TotalDays is 2 > 1 and the refresh runs.
            // With the last run yesterday, 1 is not > 1 and it is skipped. A null from
            // ParseDayMonthYear also triggers the refresh.
            if (force || lastDateCategorias == null || DateTime.Today.Subtract(lastDateCategorias.Value).TotalDays > diasCheckCategorias)
            {
                new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).CreateCategoriasTables();
                // The date is recorded before RegenerateStock, so if stock regeneration fails the
                // table refresh is not retried until the interval passes again.
                Context.SetConfigurationDBValue("CATEGORIAS_TABLES_LAST_EXEC", String.Format("{0:dd/MM/yy}", DateTime.Today));
                new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).RegenerateStock();
            }
            
            // Chequeo y Mantenimiento de Indices de la DB
            //----------------------------------------------
            DateTime? lastDateIndex = Context.GetConfigurationDBValue("INDEXES_LAST_REBUILD").ParseDayMonthYear();
            // Example: 16 days since the last rebuild gives 16 > 15, so the reindex runs; at
            // exactly 15 days it waits.
            if (force || lastDateIndex == null || DateTime.Today.Subtract(lastDateIndex.Value).TotalDays > diasCheckIndexes)
            {
                ConfiguracionCommonMgr commonConfigMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
                commonConfigMgr.ReIndex(force); 

                Context.SetConfigurationDBValue("INDEXES_LAST_REBUILD", String.Format("{0:dd/MM/yy}", DateTime.Today));

                // Called only after a reindex; its returned dictionary is ignored.
                if (sincroControl != null)
                    sincroControl();
            }
        }
    }

}
