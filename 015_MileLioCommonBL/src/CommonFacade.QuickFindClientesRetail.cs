/*
 * Builds the retail customer quick search by passing a shared QuickFind routine the search text,
 * result limit, the EmptyClienteFinalRetailSet from the qHelper context, a text filter, a column
 * projection and a row mapper.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.XPath;
using MileLio.Common.BL.Utils;
using MileLio.Entities;
using MileLio.Entities.PresentationModelDefinitions;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Recupera una lista de clientes de consumidor final, cuya descripcion de: cedula, nombre+apellido, telefono, celular o fax
        /// comienza por searchText, ordenados por descripción de cédula y limitados a maxResultsCount.
        /// </summary>
        public List<QuickFindClientesRetailResult> QuickFindClientesRetail(string searchText, int maxResultsCount, QueryHelper qHelper = null)
        {
            // The projection is an anonymous type, so the mapper below gets each row as dynamic
            // and must use exactly these property names.
            return QuickFind
            (
                searchText,
                maxResultsCount,
                GetContext(qHelper).EmptyClienteFinalRetailSet,
                FilterClientesRetailBySearchText,
				x => new
				{
					x.DocumentoIdentidad,
					x.Nombre,
					x.Apellido,
					x.Email,
					x.Telefono1,
					x.Telefono2,
					x.Celular,
					x.Fax,
					x.NumeroRegistroImpositivo,
					x.EmpresaCliente
				},
                (dynamic x) =>
                {
                    QuickFindClientesRetailResult r = new QuickFindClientesRetailResult();
                    r.DocumentoIdentidad = x.DocumentoIdentidad;
                    // A null Nombre becomes empty text, leaving a leading space, e.g. " Perez".
                    r.FullNombre = $"{x.Nombre} {x.Apellido}";
                    r.Email = x.Email;
                    // Takes the first non-empty of Telefono1, Telefono2 and Celular, else Fax even
                    // if empty; e.g. "", null, "099" gives "099".
                    r.Telefono = (!string.IsNullOrEmpty(x.Telefono1)) ? x.Telefono1 : ((!string.IsNullOrEmpty(x.Telefono2)) ? x.Telefono2 : ((!string.IsNullOrEmpty(x.Celular)) ? x.Celular : x.Fax));
                    r.Rut = x.NumeroRegistroImpositivo;
                    r.RazonSocial = x.EmpresaCliente;
                    return r;
                },
                qHelper
            );
        }
	}
}
