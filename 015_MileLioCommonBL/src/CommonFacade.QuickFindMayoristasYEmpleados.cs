/*
 * Builds quick-search predicates for retail clients, wholesale clients and employees, and runs
 * one-shot client reads and updates. Each public quick-find passes several things to the shared
 * QuickFind helper: the entity set from the context chosen by the query helper, a filter factory
 * that turns the search text into a LINQ predicate, a projection of the needed columns, a mapping
 * into a result object, and the result cap. The client operations each open a fresh context and
 * save when they change data. They route any exception through BLExceptionHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.PresentationModelDefinitions;

namespace MileLio.Common.BL
{
	public partial class CommonFacade
	{
		/// <summary>
		/// Matches retail clients by name, email or company-name prefix, or by an exact document,
		/// phone, fax or tax number, all compared against the normalized search text.
		/// </summary>
		private Expression<Func<ClienteFinalRetail, bool>> FilterClientesRetailBySearchText(string searchText)
		{
			// En la búsqueda, ignorar espacios, '.' y '-'
			searchText = searchText.Replace(" ", "").Replace("-","").Replace(".","");

			// Puede que el usuario haya buscado por documento sin el guión. En ese caso, se lo
			// agregamos para poder encontrar.
			string searchDocumento = searchText;
			// An eight-character search such as "12345678" also becomes "1234567-8". This lets it
			// match a stored document whose dots are stripped but whose hyphen is kept.
			if (searchText.Length == 8)
			{
				searchDocumento = searchText.Insert(7, "-");
			}

			// Spaces were removed from the search text, so the concatenated name and surname lets
			// "JuanPerez" match Nombre "Juan" with Apellido "Perez". Stored fields are stripped
			// the same way before comparing.
			return x => x.Nombre.StartsWith(searchText) ||
						x.Apellido.StartsWith(searchText) ||
						(x.Nombre + x.Apellido).StartsWith(searchText) ||
						x.Email.StartsWith(searchText) ||
						x.EmpresaCliente.Replace(" ", "").StartsWith(searchText) ||
						x.DocumentoIdentidad.Replace(".", "") == searchText ||
						x.DocumentoIdentidad.Replace(".", "") == searchDocumento ||
						x.Telefono1.Replace(" ", "") == searchText ||
						x.Telefono2.Replace(" ", "") == searchText ||
						x.Celular.Replace(" ", "") == searchText ||
						x.Fax.Replace(" ", "") == searchText ||
						x.NumeroRegistroImpositivo == searchText;
		}

		public List<QuickFindClientesMayoristasResult> QuickFindClientesMayoristas(string searchText, int maxResultsCount, QueryHelper qHelper = null)
		{
			// The mapped Telefono falls back to Telefono2 when Telefono1 is null or empty.
			return QuickFind<ClienteMayorista, QuickFindClientesMayoristasResult>(
				searchText, maxResultsCount, GetContext(qHelper).EmptyClienteMayoristaSet,
				FilterClientesMayoristasBySearchText,
				x => new
				{
					x.Codigo,
					x.Nombre,
					x.Email,
					x.Telefono1,
					x.Telefono2,
					x.NumeroRegistroImpositivo,
					x.EmpresaCliente
				},
				x =>
					new QuickFindClientesMayoristasResult
					{
						Codigo = x.Codigo,
						Nombre = x.Nombre,
						Email = x.Email,
						Telefono = !string.IsNullOrEmpty(x.Telefono1) ? x.Telefono1 : x.Telefono2,
						Rut = x.NumeroRegistroImpositivo,
						RazonSocial = x.EmpresaCliente
					}, qHelper);
		}

		private Expression<Func<ClienteMayorista, bool>> FilterClientesMayoristasBySearchText(string searchText)
		{
			// Only spaces are removed here, unlike the retail filter, so hyphens or dots typed in
			// a code or tax number must match the stored value exactly.
			searchText = searchText.Replace(" ", "");

			return x => x.Nombre.StartsWith(searchText) ||
						x.Email.StartsWith(searchText) ||
						x.EmpresaCliente.Replace(" ", "").StartsWith(searchText) ||
						x.Codigo == searchText ||
						x.Telefono1.Replace(" ", "") == searchText ||
						x.Telefono2.Replace(" ", "") == searchText ||
						x.NumeroRegistroImpositivo == searchText;
		}

		public List<QuickFindEmpleadosResult> QuickFindEmpleados(string searchText, int maxResultsCount, QueryHelper qHelper = null)
		{
			return QuickFind<Empleado, QuickFindEmpleadosResult>(
				searchText, maxResultsCount, GetContext(qHelper).EmptyEmpleadoSet ,
				FilterEmpleadosBySearchText,
				x => new
				{
					x.Nombre,
					x.Apellido,
					x.User,
					x.NumeroEmpleado
				},
				x =>
					new QuickFindEmpleadosResult
					{
						FullNombre = string.Format("{0} {1}", x.Nombre, x.Apellido),
						NombreUsuario = x.User.NombreUsuario,
						NumeroEmpleado = x.NumeroEmpleado
					}, qHelper);
		}

		private Expression<Func<Empleado, bool>> FilterEmpleadosBySearchText(string searchText)
		{
			searchText = searchText.Replace(" ", "");
			long searchNumber = 0;
			// isLong guards the number comparison, so non-numeric text such as "ana" never matches
			// an employee whose number equals the default 0.
			var isLong = long.TryParse(searchText, out searchNumber);

			return x => x.Nombre.StartsWith(searchText) ||
						x.Apellido.StartsWith(searchText) ||
						(x.Nombre + x.Apellido).StartsWith(searchText) ||
						x.User.NombreUsuario.StartsWith(searchText) ||
						(isLong && x.NumeroEmpleado == searchNumber);
		}

		public List<FidelizacionCliente> GetFidelizacionesCliente(EntityID<Cliente> idCliente)
		{
			try
			{
				using (var context = CreateNewContext())
				{
					return new ClienteCommonMgr(context, CallerUser, Empresa, Sucursal).GetFidelizacionesCliente(idCliente);
				}
			}
			catch (Exception e)
			{
				throw BLExceptionHandler.HandleException(e);
			}
		}

		public void DeleteCliente(EntityID<Cliente> entityID)
		{
			try
			{
				using (var context = CreateNewContext())
				{
					new ClienteCommonMgr(context, CallerUser, Empresa, Sucursal).DeleteCliente(entityID);
					context.SaveChanges();
				}
			}
			catch (Exception e)
			{
				throw BLExceptionHandler.HandleException(e, typeof(Orden).Name);
			}
		}

		public void UpdateMailCliente(EntityID<Cliente> idCliente, string email)
		{
			try
			{
				// The check sits inside the try, so the ArgumentNullException also passes through
				// the exception handler.
				if(idCliente == null) throw new ArgumentNullException("idCliente");

				using (var context = CreateNewContext())
				{
					var customer = context._EmptyClienteSet.Where(x => x.IDCliente == idCliente.ID).FirstOrDefault();
					// A missing client raises EntityNotFoundException carrying the requested ID.
					if(customer == null) throw new EntityNotFoundException(typeof(Cliente), idCliente.ID);
					// Tracking starts before the email is assigned, so ApplyChanges sees the
					// change when the entity is attached.
					customer.StartTracking();
					customer.Email = email;
					context.ApplyChanges(customer);

					context.SaveChanges();
				}
			}
			catch (Exception e)
			{
				throw BLExceptionHandler.HandleException(e, typeof(Orden).Name);
			}
		}
	}
}
