/*
 * Adds save-time validation and auditing to the entity context, plus direct SQL helpers.
 * ValidateChanges walks the added and modified state entries and resolves relationship entries to
 * the entity at their first end. It calls ValidateEntity through reflection, closed over the
 * runtime type, and then stamps audit columns through AddAuditData, which requires CallerUser to
 * be set beforehand. ValidateEntity runs the entity's own Validate and then, for each unique
 * constraint, builds an Entity SQL where clause to look for another row with the same values. The
 * remaining helpers reach the underlying SqlConnection and attach the transaction already active
 * on it, found through non-public members, so raw queries and bulk copies run inside that
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using MileLio.Commons;
using System.Reflection;
using MileLio.Commons.Interfaces;
using System.Data.SqlClient;
using System.Data.EntityClient;
using System.Data;
using UniqueConstraint = MileLio.Commons.Utils.UniqueConstraint;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Entities.Utils;
using MileLio.Commons.Exceptions;
using System.Data.Objects.DataClasses;
using System.Diagnostics;
using System.Collections;

namespace MileLio.Entities
{
    public partial class MileLioEntities
    {
        /// <summary>
        /// Cached non-public InnerConnection property of SqlConnection, read by GetTransaction to
        /// reach the internal connection object that holds the active transaction.
        /// </summary>
        private static readonly PropertyInfo ConnectionInfo = typeof(SqlConnection).GetProperty("InnerConnection", BindingFlags.Instance | BindingFlags.NonPublic);
        #region Public Members

        /// <summary>
        /// Usuario que está haciendo métodos contra este context
        /// </summary>
        public Usuario CallerUser { get; set; }

        /// <summary>
        /// Evalua los cambios que hay en el modelo SIEMPRE; el objectcontext que se le envía
        /// debe siempre ser this ya que el generator asi lo pide 
        /// </summary>
        /// <param name="objectContext"></param>
        public void ValidateChanges(ObjectContext objectContext)
        {
            ObjectStateManager objectStateManager = objectContext.ObjectStateManager;
            // Only Added and Modified entries are visited, so Deleted entries are neither
            // validated nor audited here. The result holds relationship entries as well as entity
            // entries, which the branch below tells apart.
            IEnumerable<ObjectStateEntry> objectStateEntryCollection = objectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified);
            foreach (ObjectStateEntry stateEntry in objectStateEntryCollection)
            {
                object objectToValidate;
                // Entity entries are screened twice: objects without a change tracker are skipped,
                // and so are those whose own tracker reports Unchanged even though the state
                // manager lists them as changed.
                if (!stateEntry.IsRelationship)
                {
                    objectToValidate = stateEntry.Entity;
                    IObjectWithChangeTracker objWC = objectToValidate as IObjectWithChangeTracker;
                    if (objWC == null)
                    {
                        // Under a debugger, an entity without a change tracker halts execution so
                        // it can be inspected before it is skipped.
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                            System.Diagnostics.Debug.WriteLine("Relación Tratando de llamar a Add AuditData con OBJT NULL");
                        }

                        continue;
                    }
                    else
                    {
                        // The self-tracking state is checked separately from the state manager's
                        // state, because the two can disagree, and the tracker's state is what
                        // AddAuditData and ValidateEntity act on.
                        if (objWC.ChangeTracker.State == ObjectState.Unchanged)
                        {
                            if (Debugger.IsAttached)
                            {
                                System.Diagnostics.Debug.WriteLine(StringUtils.FormatString("Relación Tratando de llamar a Add AuditData con {0} con estado: {1}", objectToValidate, objWC.ChangeTracker.State));
                            }

                            continue;
                        }
                    }
                }
                else
                {
                    //Obtener las key de la entidad y cargarla a memoria.
                    BindingFlags bindFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                    // A relationship entry has no Entity. The non-public Key1 property gives the
                    // key of its first end, and GetObjectByKey returns that entity from the
                    // context or loads it from the store, so the entity side of a changed
                    // association is still validated and audited.
                    var key1Property = stateEntry.GetType().GetProperty("Key1", bindFlags);
                    EntityKey key1WithReflection = key1Property.GetValue(stateEntry, null) as EntityKey;

                    var entity = objectContext.GetObjectByKey(key1WithReflection);
                    objectToValidate = entity;
                }
                // Every non-null object that reaches this point must implement ISTEntity; any
                // other type aborts the whole save with a programming error.
                ISTEntity stEntity = objectToValidate as ISTEntity;

                if (objectToValidate != null && stEntity == null) throw new ErrorDeProgramacionException(objectToValidate.GetType().Name + " no es una IEntity.");

                // ValidateEntity is generic, so it is closed over the concrete runtime type. This
                // makes its unique-key query run over that type rather than over the interface.
                // Exceptions it throws arrive wrapped in TargetInvocationException because they
                // pass through MethodInfo.Invoke.
                if (stEntity != null)
                    this.GetType().GetMethod("ValidateEntity").MakeGenericMethod(stEntity.GetType()).Invoke(this, new object[] { stEntity, objectContext });

                // Audit stamping comes after validation, so an entity whose validation throws is
                // never stamped.
                var auditableEntity = objectToValidate as ISTAuditableEntity;
                if (auditableEntity != null)
                    this.AddAuditData(auditableEntity);
            }
        }


        /// <summary>
        /// Agrega la auditoría a la entidad, dependiendo el estado de la misma: <br />
        /// 1) Estado es Added<br />
        /// 2) Estado es Modified<br />
        /// </summary>
        /// <param name="entity"></param>
        public void AddAuditData(ISTAuditableEntity entity)
        {
            // CallerUser must be assigned before saving any auditable entity, because every audit
            // column written below comes from it.
            if (CallerUser == null) throw new ErrorDeProgramacionException("ERROR de PROGAMACIÓN: Context.CallerUser es NULL en AddAuditData!");
            // The cast is unchecked, so auditable entities must also implement
            // IObjectWithChangeTracker for the state test to work.
            IObjectWithChangeTracker iwc = (entity as IObjectWithChangeTracker);
            // Deleted and Unchanged entities receive no audit data; this branch only writes debug
            // output.
            if (iwc.ChangeTracker.State == ObjectState.Deleted || iwc.ChangeTracker.State == ObjectState.Unchanged)
            {
                if (Debugger.IsAttached)
                    System.Diagnostics.Debug.WriteLine(StringUtils.FormatString("#####Add AuditData a {0} con estado: {1}", entity, iwc.ChangeTracker.State));
            }
            else if (iwc.ChangeTracker.State == ObjectState.Added)
            {
                // Creation fields are filled only while they still hold their defaults
                // (DateTime.MinValue and 0). For example, an entity created with UsrCreacion 5
                // keeps 5 whichever user is saving it.
                if (entity.FechaCreacion == DateTime.MinValue)
                    entity.FechaCreacion = DateTime.Now;
                if (entity.UsrCreacion == 0)
                    entity.UsrCreacion = CallerUser.IDUsuario;
            }
            else if (iwc.ChangeTracker.State == ObjectState.Modified)
            {
                // Modification fields are overwritten on every save of a modified entity, using
                // local time and the caller's ID.
                entity.FechaModificacion = DateTime.Now;
                entity.UsrModificacion = CallerUser.IDUsuario;
            }
        }


        /// <summary>
        /// Evalua si una entidad tiene Constraints únicas y en caso de ser así, las evalúa.
        /// </summary>
        /// <typeparam name="T">Entidad a evaluar</typeparam>
        /// <param name="entity">entidad a evaluar</param>
        /// <param name="context"></param>
        public void ValidateEntity<T>(T entity, ObjectContext context) where T : ISTEntity
        {
            // ID is used only in debug output. Reading it is wrapped in a catch-all, so an entity
            // whose ID getter throws is still validated.
            string ID = null;
            try
            {
                if (entity.HasOnePropertyID)
                    ID = entity.ID.ToString();
            }
            catch { }
            var stEntity = (entity as IObjectWithChangeTracker);
            // Unchanged entities skip both Validate and the unique checks. This can happen when
            // ValidateChanges reaches an entity through a relationship entry.
            if (stEntity.ChangeTracker.State == ObjectState.Unchanged)
            {
                if (Debugger.IsAttached)
                    Debug.WriteLine("### Estado Unchanged; No se valida Entidad: " + entity.GetHashCode() + " " + entity.GetType().Name + (ID != null ? " ID = " + ID : "") + " - " + entity);

            }
            else
            {
                if (Debugger.IsAttached)
                    Debug.WriteLine("Validando Entidad: " + entity.GetHashCode() + " " + entity.GetType().Name + (ID != null ? " ID = " + ID : "") + " - " + entity);

                // The entity's own rules run first. After that, each unique constraint costs one
                // store query.
                entity.Validate();
                object valueProperty = null;

                // The entity set name is both the root of the unique-key query and the target
                // named in error messages.
                string entitySetName = context.GetEntitySetName(entity);

                // Each UniqueConstraint lists property paths in Unique, and they combine into one
                // AND-ed where clause. A null list, a null constraint or a null path is skipped.
                List<UniqueConstraint> uniqueKeys = entity.GetUniqueKeyProperties();
                if (uniqueKeys != null)
                {
                    foreach (var uniqueKey in uniqueKeys)
                    {
                        string whereConstruction = "";
                        if (uniqueKey != null)
                        {
                            // Parameters are named Param_ followed by the path's position in
                            // Unique, so each path gets a distinct name even when some positions
                            // are skipped.
                            List<ObjectParameter> objectParameters = new List<ObjectParameter>(3);

                            for (int counter = 0; counter < uniqueKey.Unique.Count; counter++)
                            {
                                string name = uniqueKey.Unique[counter];

                                if (name != null)
                                {
                                    if (counter != 0) whereConstruction += " AND ";
                                    // A plain name is read directly off the entity, and a name the
                                    // type does not have is a programming error.
                                    if (name.IndexOf(".") == -1)
                                    {
                                        PropertyInfo pi = entity.GetType().GetProperty(name);
                                        if (pi == null) throw new ErrorDeProgramacionException(" " + name + " no existe en " + entitySetName);
                                        valueProperty = pi.GetValue(entity, null);
                                    }
                                    else
                                    {
                                        // A dotted path such as A.B.C is followed one segment at a
                                        // time from the entity. A null value part-way stops the
                                        // walk with value null, and that later becomes an IS NULL
                                        // test on the full path.
                                        string[] stores = name.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);

                                        PropertyInfo pi = entity.GetType().GetProperty(stores[0]);
                                        if (pi == null) throw new ErrorDeProgramacionException(" " + name + " no existe en " + entitySetName);
                                        object value = pi.GetValue(entity, null);
                                        for (int index = 1; index < stores.Length; index++)
                                        {
                                            if (value == null)
                                            {
                                                //En este caso no hay valor asignado y por lo tanto no debería existir
                                                //no logro ubicar ese otro registro
                                                break;
                                            }
                                            pi = value.GetType().GetProperty(stores[index]);
                                            if (pi == null) throw new ErrorDeProgramacionException(" " + name + " no existe en " + entitySetName);
                                            value = pi.GetValue(value, null);
                                        }
                                        valueProperty = value;
                                    }

                                    // Strings compare case-insensitively because both the column
                                    // and the parameter are upper-cased. For example, a value of
                                    // abc matches a stored ABC.
                                    if (valueProperty is String)
                                    {
                                        whereConstruction += " ToUpper(it." + name + ")" + " = @Param_" + counter;
                                        objectParameters.Add(new ObjectParameter("Param_" + counter, ((string)valueProperty).ToUpper()));
                                    }
                                    else
                                    {
                                        // A null value is retried through the property named ID
                                        // plus the path, read as a nullable long. With path
                                        // Sucursal, a null reference and IDSucursal 7, the term
                                        // becomes it.IDSucursal = @Param_n with value 7. For a
                                        // dotted path, no such property is found and the null
                                        // stands.
                                        if (valueProperty == null)
                                        {
                                            /* Verificar si el valor es una Propiedad ID 
                                             * Caso Contrario el SQLParameters que lo envía como null no identificará el tipo a enviarse de forma apropiada. */
                                            string propertyName = "ID" + name;
                                            var pi = entity.GetType().GetProperty(propertyName);
                                            if (pi != null)
                                            {
                                                name = propertyName;
                                                var value = (long?)pi.GetValue(entity, null);
                                                if (value.HasValue)
                                                    valueProperty = value;
                                                else
                                                    valueProperty = null;
                                            }
                                        }

                                        // A referenced entity is compared by key. A top-level name
                                        // switches to the ID-prefixed property on this entity, and
                                        // if that property is missing the path is a programming
                                        // error. A dotted path keeps its prefix and ends in the
                                        // referenced entity's IDPropertyName. For example, A.B
                                        // with IDPropertyName X becomes A.X.
                                        if (valueProperty is ISTEntity)
                                        {
                                            ISTEntity stEntityTmp = valueProperty as ISTEntity;
                                            if (name.IndexOf(".") == -1)
                                            {
                                                string propertyName = "ID" + name;
                                                PropertyInfo pi = entity.GetType().GetProperty(propertyName);
                                                if (pi != null)
                                                    name = propertyName;
                                                else
                                                    throw new ErrorDeProgramacionException(" " + name + " no existe en " + entitySetName);

                                            }
                                            else
                                            {
                                                int moveCharacterSinceWord = name.LastIndexOf(".") + 1;
                                                string prefixPropertyName = name.Substring(0, moveCharacterSinceWord);
                                                name = prefixPropertyName + stEntityTmp.IDPropertyName;
                                            }
                                            valueProperty = stEntityTmp.ID;
                                        }

                                        whereConstruction += " " + "it." + name;
                                        // A null value is written as IS NULL, because an equality
                                        // test against null never matches a row in SQL.
                                        if (valueProperty != null)
                                        {
                                            whereConstruction += " = @Param_" + counter;
                                            objectParameters.Add(new ObjectParameter("Param_" + counter, valueProperty));
                                        }
                                        else
                                        {
                                            whereConstruction += " IS NULL";
                                        }
                                    }
                                }
                            }

                            object entityMatch;

                            // Retail clients and employees are queried with OfType<ClienteRetail>,
                            // and wholesale clients with OfType<Cliente>, when the first path of
                            // the constraint exists on that type. The duplicate search then
                            // matches any row of that type in the set, not only rows of the
                            // entity's own type. Only the first path is checked against that type.
                            if ((entity.GetType() == typeof(ClienteFinalRetail) || entity.GetType() == typeof(Empleado)) && typeof(ClienteRetail).GetProperty(uniqueKey.Unique[0]) != null)
                            {
                                var query = context.CreateQuery<ClienteRetail>(entitySetName).OfType<ClienteRetail>().Where(whereConstruction, objectParameters.ToArray());
                                // With AppendOnly, an object the context already tracks comes back
                                // as the same in-memory instance. A stored copy of the entity
                                // being validated therefore equals it and is excluded below.
                                entityMatch = query.Execute(MergeOption.AppendOnly).FirstOrDefault();
                            }
                            else if (entity.GetType() == typeof(ClienteMayorista) && typeof(Cliente).GetProperty(uniqueKey.Unique[0]) != null)
                            {
                                var query = context.CreateQuery<Cliente>(entitySetName).OfType<Cliente>().Where(whereConstruction, objectParameters.ToArray());
                                entityMatch = query.Execute(MergeOption.AppendOnly).FirstOrDefault();

                            }
                            else
                            {
                                var query = context.CreateQuery<T>(entitySetName).OfType<T>().Where(whereConstruction, objectParameters.ToArray());
                                entityMatch = query.Execute(MergeOption.AppendOnly).FirstOrDefault();
                            }

                            // A match counts as a violation only when it is a different object and
                            // is not marked Deleted in this context. This lets a row deleted in
                            // the same save be replaced by a new one with the same key values.
                            if (entityMatch != null && !entityMatch.Equals(entity) && (entityMatch as IObjectWithChangeTracker).ChangeTracker.State != ObjectState.Deleted)
                            {
                                //Si el objeto que estamos guardando se está insertando y el que encontramos como match ya fue eliminado en 
                                //el SAVE ANTERIOR permitimos que el registro se inserte de forma normal.
                                if (!(((object)entity as IObjectWithChangeTracker).ChangeTracker.State == ObjectState.Deleted))
                                    throw new Commons.Exceptions.Validation.UniqueConstraintException(entity, uniqueKey);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Aplica los cambios sobre el Entity!
        /// Este método ya tiene en cuenta 
        /// si el registro es nuevo o si tiene que solamente actualizar
        /// Se utiliza en reemplazo del método ApplyChanges de ObjectContext
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="entity"></param>
        public virtual void ApplyChanges<TEntity>(TEntity entity) where TEntity : IObjectWithChangeTracker
        {
            // Only ISTEntity instances are accepted, because the entity set name passed to the
            // context's set-name overload of ApplyChanges is resolved from the ISTEntity.
            if (entity == null) throw new ArgumentNullException("entity");
            if (!(entity is ISTEntity)) throw new ErrorDeProgramacionException(entity.GetType().Name + " no  es una ISTEntity. Implemente la clase correspondiente");

            ObjectContext ctx = this as ObjectContext;

            ctx.ApplyChanges<TEntity>(ContextExtensions.GetEntitySetName(entity as ISTEntity, ctx), entity);
        }

        /// <summary>
        /// A null object is ignored, so optional references can be refreshed without a null check
        /// at each call site.
        /// </summary>
        public void RefreshIfNotNull(RefreshMode mode, object obj)
        {
            if (obj != null)
                this.Refresh(mode, obj);
        }



        #endregion



        #region Stored Procedures

        public EntityCommand ExecuteStoreProcedure(string name, params StoredProcedureParameter[] parameters)
        {
            // When the context has no CommandTimeout set, 30 seconds is used.
            return ExecuteStoreProcedure(name, CommandTimeout ?? 30, parameters);
        }

        public EntityCommand ExecuteStoreProcedure(string name, int commandTimeOut, params StoredProcedureParameter[] parameters)
        {
            EntityCommand _storedProcedureCommand;

            // The command is created on the context's EntityConnection, so it goes through the
            // conceptual model and not straight to the store.
            _storedProcedureCommand = this.Connection.CreateCommand() as EntityCommand;
            // Function imports are addressed through the container name, so name must be a
            // function import of MileLioEntities, not a raw store procedure name.
            _storedProcedureCommand.CommandText = "MileLioEntities." + name;
            _storedProcedureCommand.CommandType = CommandType.StoredProcedure;
            _storedProcedureCommand.CommandTimeout = commandTimeOut;

            if (parameters != null)
            {
                foreach (StoredProcedureParameter e in parameters)
                    _storedProcedureCommand.Parameters.Add(e.CreateEntityParameter());
            }

            // The connection is opened when closed but not closed here, so it stays open for the
            // context's later work.
            if (this.Connection.State == ConnectionState.Closed)
                this.Connection.Open();

            // The affected-row count is discarded. The executed command is returned so the caller
            // can read its parameter values, including any output values.
            int i = _storedProcedureCommand.ExecuteNonQuery();

            return _storedProcedureCommand;
        }


        #endregion

        /// <summary>
        /// Configuration and branch-property access is delegated to ApplicationHelper, which
        /// receives this context's connection.
        /// </summary>
        public string GetConfigurationDBValue(string key)
        {
            return ApplicationHelper.GetConfigDB(key, Connection);
        }

        public void SetConfigurationDBValue(string key, string value)
        {
            ApplicationHelper.SetConfigDB(key, value, Connection);
        }

        public string GetPropiedadSucursal(string key, long? idSucursal = null, long? idPos = null, bool recursivo = true)
        {
            return ApplicationHelper.GetPropiedadSucursal(key, idSucursal, idPos, recursivo, Connection);
        }
        public void SavePropiedadSucursal(string key, string value, long? idSucursal, long? idPos)
        {
            ApplicationHelper.SavePropiedadSucursal(key, value, idSucursal, idPos, Connection);
        }

        public void DeleteAllPropiedadesSucursal(long idSucursal)
        {
            // The rows are deleted directly in the store without change tracking, so objects
            // already loaded in this context are not updated.
            this.ExecuteStoreCommand(StringUtils.FormatString("DELETE Propiedades_Sucursal WHERE ID_SUCURSAL = {0}", idSucursal));
        }

        public SqlConnection GetSqlConnection()
        {
            // Both casts assume an EntityConnection over SQL Server; any other provider throws
            // InvalidCastException here.
            EntityConnection e = (EntityConnection)this.Connection;
            return (SqlConnection)e.StoreConnection;
        }

        /// <summary>
        /// Looks through non-public members for the transaction currently open on the connection
        /// and returns null when none is found. The internal transaction object is mapped back to
        /// its public SqlTransaction through its Parent property.
        /// </summary>
        private static SqlTransaction GetTransaction(IDbConnection conn)
        {
            // get private connection
            var wrappedConnection = ConnectionInfo.GetValue(conn, null);
            // A missing CurrentTransaction property, or a null value in it, both mean no active
            // transaction, and null is returned.
            var currentTransactionProperty = wrappedConnection.GetType().GetProperty("CurrentTransaction", BindingFlags.NonPublic | BindingFlags.Instance);
            if (currentTransactionProperty == null) return null;
            var value = currentTransactionProperty.GetValue(wrappedConnection, null);
            if (value == null) return null;
            var parent = value.GetType().GetProperty("Parent", BindingFlags.NonPublic | BindingFlags.Instance);
            var currentTransaction = parent.GetValue(value, null);

            // get the current transaction
            return (SqlTransaction)currentTransaction;
        }

        public DataTable ExecuteQuery(string query, params StoredProcedureParameter[] parameters)
        {
            DataTable dataSource;
            SqlConnection sqlConn = this.GetSqlConnection();
            // get the current transaction
            SqlTransaction transaction = GetTransaction(sqlConn);
            SqlDataReader reader = null;
            try
            {

                // The store connection is opened if needed and is not closed afterwards; only the
                // reader is closed.
                if (sqlConn.State != ConnectionState.Open)
                    sqlConn.Open();

                SqlCommand command = sqlConn.CreateCommand();
                command.CommandText = query;
                // A SqlCommand does not join a pending local transaction by itself. Executing on a
                // connection that has one open, without setting Transaction, throws, so the
                // transaction found above is attached here.
                if (transaction != null)
                    command.Transaction = transaction;
                if (parameters != null)
                {
                    foreach (StoredProcedureParameter p in parameters)
                    {
                        // Null entries in the parameter array are skipped.
                        if (p != null)
                            command.Parameters.Add(p.CreateSqlParameter());
                    }
                }
                // Raw queries get 1800 seconds whatever the context's CommandTimeout is.
                command.CommandTimeout = 1800;
                command.CommandType = CommandType.Text;
                command.UpdatedRowSource = UpdateRowSource.None;

                // execute the command and read results
                reader = command.ExecuteReader(CommandBehavior.SequentialAccess);
                // Fill table with data to be returned
                dataSource = new DataTable();
                // Load reads the whole result, so the table is complete before the reader is
                // closed in the finally block.
                dataSource.Load(reader);

            }
            finally
            {
                // Errors while closing the reader are swallowed so they cannot replace an
                // exception thrown by the query itself.
                try
                {
                    if (reader != null)
                        reader.Close();
                }
                catch { }
            }

            return dataSource;

        }

        public void BulkCopy(DataTable dataTable, string destinationTableName)
        {
            SqlConnection sqlConn = this.GetSqlConnection();
            bool openedHere = sqlConn.State != ConnectionState.Open;
            try
            {

                if (sqlConn.State != ConnectionState.Open)
                    sqlConn.Open();

                // No ColumnMappings are set, so the table's columns map to the destination by
                // ordinal position. BatchSize is left at 0, so all rows go in one batch.
                SqlBulkCopy bulk = new SqlBulkCopy(sqlConn, SqlBulkCopyOptions.Default, GetTransaction(sqlConn));
                bulk.DestinationTableName = destinationTableName;
                bulk.WriteToServer(dataTable);

            }
            finally
            {
                try
                {
                    // The store connection is closed after the bulk copy only when it was opened
                    // here, so callers sharing this context's connection keep it open.
                    // SqlBulkCopy here is given the current transaction.
                    if (openedHere && sqlConn.State != ConnectionState.Closed)
                        sqlConn.Close();
                }
                catch { }
            }
        }


        public string GetServerName()
        {
            try
            {
                // Runs through ExecuteQuery, so it uses the context's connection and any open
                // transaction. The first cell of the result is returned as the name.
                var query = @"SELECT @@SERVERNAME";
                DataTable data = ExecuteQuery(query);
                return (string)data.Rows[0][0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
