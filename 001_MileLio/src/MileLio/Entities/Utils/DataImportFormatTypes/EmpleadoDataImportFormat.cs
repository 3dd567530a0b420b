/*
 * Reads employee rows into EmpleadoSelectionData records. Each record carries an employee number,
 * first and last name, an identity document with an optional document-type ID, and a Usuario built
 * from the Usuario and Password columns. GetFieldList names the seven accepted columns, and
 * GetData turns rows into records one to one in input order, stopping the whole batch at the first
 * row that throws.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes
{
	public class EmpleadoDataImportFormat : DataImportFormatType
	{
		public EmpleadoDataImportFormat(List<CategoriaProducto> allCategoriasProducto) :
			base(allCategoriasProducto)
		{
		}

		protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto)
		{
			// In two entries the second name differs from the first: CodigoTipoDocumento pairs
			// with IDTipoDocIdentidad and NroDocumento with DocumentoIdentidad. GetData looks
			// values up by the first name.
			List<DataImportFormatField> lista = new List<DataImportFormatField>()
			{
				new DataImportFormatField("NroEmpleado", "NroEmpleado", true, ""),
				new DataImportFormatField("Nombre", "Nombre", true, ""),
				new DataImportFormatField("Apellido", "Apellido", true, ""),
				new DataImportFormatField("CodigoTipoDocumento", "IDTipoDocIdentidad", false, ""),
				new DataImportFormatField("NroDocumento", "DocumentoIdentidad", true, ""),
				new DataImportFormatField("Usuario", "Usuario", false, ""),
				new DataImportFormatField("Password", "Password", false, ""),
			};
			return lista;
		}

		/// <summary>
		/// NroEmpleado goes through .Value, so a blank there fails the row; CodigoTipoDocumento
		/// is not required by the field list and is only set when present.
		/// </summary>
		public override List<EntitySelectionData> GetData(List<string> valeFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto)
		{
			// Holds the 1-based number of the row being processed, which the catch reports; it
			// stays 0 if the failure happens before the loop starts.
			int line = 0;
			try
			{
				List<EntitySelectionData> resultData = new List<EntitySelectionData>(tokenList.Count);

				foreach (string[] token in tokenList)
				{
					line++;

					long? nroEmpleado = this.GetLongTokenFromOrderedFields(token, valeFields, "NroEmpleado");
					string nombre = this.GetStringTokenFromOrderedFields(token, valeFields, "Nombre");
					string apellido = this.GetStringTokenFromOrderedFields(token, valeFields, "Apellido");
					long? iDTipoDocIdentidad = this.GetLongTokenFromOrderedFields(token, valeFields, "CodigoTipoDocumento");
					string documentoIdentidad = this.GetStringTokenFromOrderedFields(token, valeFields, "NroDocumento");
					string usuario = this.GetStringTokenFromOrderedFields(token, valeFields, "Usuario");
					string password = this.GetStringTokenFromOrderedFields(token, valeFields, "Password");

					// A Usuario object is attached to every employee, even when both Usuario and
					// Password are blank; it then holds whatever values the helper returned.
					EmpleadoSelectionData empleado = new EmpleadoSelectionData()
					{
						NumeroEmpleado = nroEmpleado.Value,
						Nombre = nombre,
						Apellido = apellido,
						DocumentoIdentidad = documentoIdentidad,
						User = new Usuario() { NombreUsuario = usuario, Password = password }
					};
					if (iDTipoDocIdentidad.HasValue)
						empleado.IDTipoDocumentoIdentidad = iDTipoDocIdentidad.Value;

					resultData.Add(empleado);
				}
				return resultData;
			}
			catch (Exception ex)
			{
				// Any failure is rewrapped with its row number; for example, a blank NroEmpleado
				// on row 5 gives a message beginning "Error en línea 5".
				throw new BusinessException("Error en línea " + line + "\n" + ex.Message, ExceptionType.InvalidPorcentage);
			}
		}
	}

}
