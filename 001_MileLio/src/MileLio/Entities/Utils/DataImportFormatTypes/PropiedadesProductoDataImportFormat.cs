/*
 * Turns each row into a PropiedadProductoEdit that pairs a product code with a property name and
 * value. GetFieldList lists the three columns, with NombrePropiedad flagged false, and GetData
 * maps rows one to one in input order.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes
{
	public class PropiedadesProductoDataImportFormat : DataImportFormatType
	{
		public PropiedadesProductoDataImportFormat(List<CategoriaProducto> allCategoriasProducto) :
			base(allCategoriasProducto)
		{
		}

		protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto)
		{
			List<DataImportFormatField> lista = new List<DataImportFormatField>()
			{
				new DataImportFormatField("CodigoProducto", "CodigoProducto", true, ""),
				new DataImportFormatField("NombrePropiedad", "NombrePropiedad", false, ""),
				new DataImportFormatField("ValorPropiedad", "ValorPropiedad", true, ""),
			};
			return lista;
		}

		public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto)
		{
			int line = 0;
			try
			{
				List<EntitySelectionData> resultData = new List<EntitySelectionData>(tokenList.Count);

				foreach (string[] token in tokenList)
				{
					line++;

					// All three cells are copied as strings with no conversion or unwrapping, so a
					// blank cell keeps whatever the helper returns. Only a helper exception can
					// fail a row, and the catch then reports the row's 1-based number.
					PropiedadProductoEdit propiedadProducto = new PropiedadProductoEdit()
					{
						CodigoProducto = this.GetStringTokenFromOrderedFields(token, orderedFields, "CodigoProducto"),                        
						Nombre_Propiedad = this.GetStringTokenFromOrderedFields(token, orderedFields, "NombrePropiedad"),
						Valor_Propiedad = this.GetStringTokenFromOrderedFields(token, orderedFields, "ValorPropiedad")
					};

					resultData.Add(propiedadProducto);
				}
				return resultData;
			}
			catch (Exception ex)
			{
				throw new BusinessException("Error en línea " + line + "\n" + ex.Message, ExceptionType.InvalidPorcentage);
			}
		}
	}
}
