/*
 * Collects a stored-procedure argument's name, value, type, direction and nullability, then turns
 * it into either an EntityParameter or a SqlParameter. The DataTable constructor and
 * CreateIDsTableParameter mark the argument as a table-valued parameter. Such an argument can only
 * become a SqlParameter, typed Structured and named by its database table type.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.EntityClient;

namespace MileLio.Entities.Utils
{
    /// <summary>
    /// Represents a stored procedure parameter. Allows the creation of EntityParameters and
    /// SqlParameters.
    /// </summary>
    public class StoredProcedureParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public DbType Type { get; set; }
        public ParameterDirection Direction { get; set; }
        public bool IsNulleable { get; set; }

        // by default reserved for table type parameters
        private bool isTableTypeParameter;
        /// <summary>
        /// Only the DataTable constructor sets this, and only CreateSqlParameter reads it, as
        /// SqlParameter.TypeName.
        /// </summary>
        private string TableTypeName;




        /// <summary>
        /// Creates a new instance of StoredProcedureParameter
        /// </summary>        
        public StoredProcedureParameter(string name, object value, DbType type, bool isNulleable, ParameterDirection direction = ParameterDirection.Input)
        {
            this.isTableTypeParameter = false;
            Name = name;
            Value = value;
            Type = type;
            Direction = direction;
            IsNulleable = isNulleable;
        }

        /// <summary>
        /// Shorter overloads chain here, so they give a non-nullable Input parameter.
        /// </summary>
        public StoredProcedureParameter(string name, object value, DbType type) : this(name, value, type, false) { }

        /// <summary>The type is the one SqlParameter infers from the value.</summary>
        public StoredProcedureParameter(string name, object value) : this(name, value, new SqlParameter(name, value).DbType) { }

        /// <summary>
        /// Creates a new instance of StoredProcedureParameter
        /// Used for TableType parameters in Stored Procedures
        /// </summary>
        public StoredProcedureParameter(string name, DataTable value, string typeNameInDB)
        {
            // Type is never set here, and CreateSqlParameter ignores it because it sets
            // SqlDbType.Structured instead.
            this.isTableTypeParameter = true;
            Name = name;
            Value = value;
            this.TableTypeName = typeNameInDB;
            Direction = ParameterDirection.Input;
            IsNulleable = false;
        }

        public EntityParameter CreateEntityParameter()
        {
            // EntityParameter cannot carry a DataTable, so table arguments stop here with an
            // exception.
            if (this.isTableTypeParameter)
                throw new Commons.Exceptions.ErrorDeProgramacionException("Table Type Parameters no soportados en EntityParameter");
            
            EntityParameter p = new EntityParameter(Name, Type);
            p.IsNullable = IsNulleable;
            // A null Value is sent as DBNull.Value, which the database reads as SQL NULL.
            p.Value = Value ?? DBNull.Value;
            p.Direction = Direction;           

            return p;
        }

        public SqlParameter CreateSqlParameter()
        {
            SqlParameter p = new SqlParameter(Name, Value ?? DBNull.Value);
            p.IsNullable = IsNulleable;            

            // When Structured is set, DbType is left alone, so a table argument keeps the
            // Structured type.
            if (this.isTableTypeParameter)
                p.SqlDbType = SqlDbType.Structured;
            else
                p.DbType = Type;

            p.Direction = Direction;

            if (this.isTableTypeParameter)
                p.TypeName = this.TableTypeName;
                      
            return p;
        }

        public static StoredProcedureParameter CreateIDsTableParameter(string paramName, List<long> entityIDs)
        {
            if(entityIDs == null)
                throw new ArgumentNullException("entityIDs");

            DataTable idsTable = new DataTable();
            idsTable.Columns.Add("ID", typeof(long));

            // Each id adds one row holding only an ID column. An empty list gives an empty table
            // that still has the column.
            entityIDs.ForEach(x => idsTable.Rows.Add(x));

            // The DataTable's single long ID column has to match the layout of the database table
            // type named Filter_ID.
            return new StoredProcedureParameter(paramName, idsTable, "Filter_ID");            
        }

    }
}
