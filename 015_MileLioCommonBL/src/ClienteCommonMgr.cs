/*
 * Searches, deletes and reports on customer records through a shared Entity Framework context, for
 * two customer kinds: wholesale (ClienteMayorista) and retail (ClienteFinalRetail). Search methods
 * add optional filters to a query one at a time and project the result into selection-data objects
 * in a single database round trip. Category lookups resolve a per-branch discount or price list
 * and fall back to the category's own values. Delete methods stop with a warning when any related
 * document exists. The CRM methods create, close and list follow-up items. Changes are only staged
 * through DeleteObject or ApplyChanges, so the caller must save the context.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Entities;

namespace MileLio.Common.BL
{
	/// <summary>
	/// Business manager that reaches the data through the inherited Context and uses the inherited
	/// Empresa, Sucursal and CallerUser for default values, company filters and audit fields.
	/// </summary>
	public class ClienteCommonMgr : BLManager
	{
		public ClienteCommonMgr (MileLio.Entities.MileLioEntities context, MileLio.Entities.Usuario callerUser, MileLio.Entities.Empresa empresa, MileLio.Entities.Sucursal sucursal) : base (context, callerUser, empresa, sucursal)
		{
		}

		/// <summary>
		/// Builds one IQueryable from the non-blank filters, combining them with AND, and runs it
		/// once in ToList. Blank or whitespace filters are skipped, so calling it with every filter
		/// blank returns every wholesale customer in scope.
		/// </summary>
		public List<ClienteMayoristaSelectionData> GetClientesMayoristasByFilters(string codigo, string nombreORazonSocial, string telefono, string rut, bool compareRUTLike = true, bool incluirInactivos = false, bool filtrarPorEmpresa = false)
		{
			IQueryable<ClienteMayorista> query = null;
			// Name and business-name matching (prefix match on Nombre or EmpresaCliente) is
			// applied only on this branch. When incluirInactivos is true, the query starts from
			// the whole ClienteSet narrowed to wholesale rows, and nombreORazonSocial is not used
			// at all.
			if(!incluirInactivos)
				query = base.Context.EmptyClienteMayoristaSet.PropertiesWithORStartsWithUsingLikeIgnoreCase(nombreORazonSocial, "Nombre", "EmpresaCliente").Where(c => c.Borrado == false);
			else
				query = base.Context.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteMayorista>().Select(c => c);

			// The company filter applies only when the caller asks for it and the manager was
			// built with an Empresa; otherwise customers of every company are returned.
			if(filtrarPorEmpresa && this.Empresa != null)
				query = query.Where(x => x.IDEmpresa == this.Empresa.ID);

			if(!string.IsNullOrWhiteSpace(codigo))
				query = query.Where(x => x.Codigo == codigo);

			if(!string.IsNullOrWhiteSpace(rut))
			{
				// Both sides are upper-cased, so the match ignores case. In prefix mode, "21ab"
				// matches a stored "21AB0001"; in exact mode it matches only "21AB".
				if(compareRUTLike)
					query = query.Where(x => x.NumeroRegistroImpositivo.ToUpper().StartsWith(rut.ToUpper()));
				else
					query = query.Where(x => x.NumeroRegistroImpositivo.ToUpper() == rut.ToUpper());
			}

			// Matches the phone exactly against either phone field; no whitespace normalisation is
			// done here, unlike the retail search.
			if(!string.IsNullOrWhiteSpace(telefono))
				query = query.Where(x => x.Telefono1 == telefono || x.Telefono2 == telefono);

			// The projection runs on the server. Direccion takes the first linked address, or null
			// when there is none. TerminoPagoDefault becomes the term's name, or null when no term
			// is set.
			return query.Select(c => new ClienteMayoristaSelectionData()
			{
				ID = c.IDCliente,
				Codigo = c.Codigo,
				Nombre = c.Nombre,
				Telefono1 = c.Telefono1,
				Telefono2 = c.Telefono2,
				NumeroRegistroImpositivo = c.NumeroRegistroImpositivo,
				NumeroClienteContabilidad = c.NroClienteContabilidad,
				Borrado = c.Borrado,
				Email = c.Email,
				RazonSocial = c.EmpresaCliente,
				ClasificacionClienteRetail = c.CategoriaCliente.Nombre,
				Direccion = c.DatosEmpresa.Direcciones.Select(d => new DireccionSelectionData()
				{
					Apartamento = d.Direccion.Apartamento,
					Calle = d.Direccion.Calle,
					Ciudad = d.Direccion.Ciudad,
					CodigoPostal = d.Direccion.CodigoPostal,
					ID = d.Direccion.IDDireccion,
					Localidad = d.Direccion.Localidad,
					Numero = d.Direccion.Numero,
					Pais = d.Direccion.Pais,
					Estado = d.Direccion.Estado
				}).FirstOrDefault(),
				DatosEnvio = c.DatosEnvio,
				FechaCreacion = c.FechaCreacion,
				CondicionesFacturacion = c.CondicionesFacturacion,
				TerminoPagoDefault = c.TerminoPagoDefault != null ? c.TerminoPagoDefault.Nombre : null
			}).ToList();
		}

		/// <summary>
		/// Retail counterpart of the wholesale search, with additional filters for document,
		/// loyalty card, explicit id list and business name. Each filter is applied only when
		/// supplied, and all of them combine with AND.
		/// </summary>
		public List<ClienteFinalRetailSelectionData> GetClientesRetailByFilters(string nombreApellido, string documentoIdentidad, string telefono, string rut, string razonSocial, bool incluirInactivos, bool compareRUTLike = true, long? tarjetaFidelizacion = null, List<long> idsClientes = null, bool filtrarPorEmpresa = false)
		{
			IQueryable<ClienteFinalRetail> query = null;
			if(!incluirInactivos)
				query = base.Context.EmptyClienteFinalRetailSet.PropertiesWithORStartsWithUsingLikeIgnoreCase(nombreApellido, "Nombre", "Apellido").Where(c => c.Borrado == false);
			else
				query = base.Context.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteFinalRetail>().Select(c => c);

			if(filtrarPorEmpresa && this.Empresa != null)
				query = query.Where(x => x.IDEmpresa == this.Empresa.ID);

			// A null or empty id list means "no restriction", not "no results".
			if((idsClientes != null) && (idsClientes.Any()))
				query = query.Where(x => idsClientes.Contains(x.IDCliente));

			if(!string.IsNullOrWhiteSpace(documentoIdentidad))
			{
				// Elimino el guión
				documentoIdentidad = documentoIdentidad.Replace("-", "");

				if(!string.IsNullOrWhiteSpace(documentoIdentidad))
				{
					// The last character is treated as a check digit. Input "1234567-8" becomes
					// "12345678", so this gives "1234567-8" and both forms are compared. A single
					// character "5" gives "-5".
					string docIdConGuion = documentoIdentidad.Substring(0, documentoIdentidad.Length - 1) + "-" + documentoIdentidad.Substring(documentoIdentidad.Length - 1);

					query = query.Where(x => x.DocumentoIdentidad == documentoIdentidad || x.DocumentoIdentidad == docIdConGuion);
				}
			}

			// A card number of null or 0 means no card filter; otherwise the customer must have a
			// loyalty record with that number.
			if(tarjetaFidelizacion != null && tarjetaFidelizacion != 0)
				query = query.Where(x => x.Fidelizaciones.Any(y => y.Numero == tarjetaFidelizacion));

			if(!string.IsNullOrWhiteSpace(rut))
			{
				if(compareRUTLike)
					query = query.Where(x => x.NumeroRegistroImpositivo.ToUpper().StartsWith(rut.ToUpper()));
				else
					query = query.Where(x => x.NumeroRegistroImpositivo.ToUpper() == rut.ToUpper());
			}

			// Unlike the RUT filter, the business name is matched as a substring anywhere in
			// EmpresaCliente.
			if(!string.IsNullOrWhiteSpace(razonSocial))
				query = query.Where(x => x.EmpresaCliente.Contains(razonSocial));

			if(!string.IsNullOrWhiteSpace(telefono))
			{
				// Each of the four phone fields is compared with both the typed value and its
				// RemoveAllWhiteSpace form. Input "099 123 456" therefore also matches a stored
				// "099123456".
				string telefonoSinEspacios = telefono.RemoveAllWhiteSpace();
				query = query.Where(x => x.Telefono1 == telefono || x.Telefono2 == telefono
					|| x.Celular == telefono || x.Fax == telefono
					|| x.Telefono1 == telefonoSinEspacios || x.Telefono2 == telefonoSinEspacios
					|| x.Celular == telefonoSinEspacios || x.Fax == telefonoSinEspacios);
			}

			// A category name is shown only when the category exists and is enabled. A missing
			// creation branch becomes an empty string rather than null. Sexo and EstadoAvisos are
			// cast from the stored numeric fields.
			return query.Select(c => new ClienteFinalRetailSelectionData()
			{
				ID = c.IDCliente,
				Nombre = c.Nombre,
				Apellido = c.Apellido,
				ClasificacionClienteRetail = (c.CategoriaCliente != null && c.CategoriaCliente.Habilitado ? c.CategoriaCliente.Nombre : null),
				DocumentoIdentidad = c.DocumentoIdentidad,
				TipoDocumentoIdentidad = c.TipoDocIdentidad != null ? c.TipoDocIdentidad.Nombre : null,
				IDTipoDocumentoIdentidad = c.IDTipoDocIdentidad,
				EmpresaCliente = c.EmpresaCliente,
				NumeroRegistroImpositivo = c.NumeroRegistroImpositivo,
				Telefono1 = c.Telefono1,
				Telefono2 = c.Telefono2,
				Borrado = c.Borrado,
				Email = c.Email,
				Celular = c.Celular,
				FechaNacimiento = c.FechaNacimiento,
				Sexo = (Sexo)c.tSexo,
				SucursalCreacion = c.SucursalCreacion != null ? c.SucursalCreacion.Nombre : "",
				FechaCreacion = c.FechaCreacion,
				Notas = c.Notas,
				EstadoAvisos = (ClienteEstadoAvisos)c.tEstadoAvisos
			}).ToList();
		}
		
		/// <summary>
		/// Returns every loyalty record linked to the retail customer with the given id, and throws
		/// when the id wrapper itself is null.
		/// </summary>
		public List<FidelizacionCliente> GetFidelizacionesCliente(EntityID<Cliente> idCliente)
		{
			if(idCliente == null)
				throw new ArgumentNullException("idCliente");

			return base.Context.FidelizacionClienteSet.Where(f => f.ClienteRetail.IDCliente == idCliente.ID).ToList();
		}

		/// <summary>
		/// Returns 0 for a missing or disabled category. Otherwise it returns the discount of the
		/// category-branch row when one exists, and falls back to the category's general Descuento.
		/// </summary>
		public double GetDescuentoCategoriaCliente(CategoriaClienteRetail categoriaCliente, EntityID<Sucursal> sucursalID = null)
		{
			if(categoriaCliente == null)
				return 0;
			else if(!categoriaCliente.Habilitado)
				return 0;
			else
			{
				// The branch comes from the argument or, failing that, from the manager's own
				// Sucursal; the method throws only when neither is available.
				if(this.Sucursal == null && sucursalID == null)
					throw new ArgumentNullException("sucursalID");

				if(sucursalID == null)
					sucursalID = this.Sucursal.GetEntityID();

				// The Sucursales collection already on the category is checked first. The context
				// is queried directly only when it has no row for the branch, so a row is still
				// found when that collection lacks it.
				CategoriaClienteRetailSucursal catCliRetailSuc = categoriaCliente.Sucursales.Where(x => x.IDSucursal == sucursalID.ID).FirstOrDefault();

				if(catCliRetailSuc == null)
					catCliRetailSuc = Context.CategoriaClienteRetailSucursalSet.Where(x => x.IDCategoriaClienteRetail == categoriaCliente.ID && x.IDSucursal == sucursalID.ID).FirstOrDefault();

				if(catCliRetailSuc != null)
					return catCliRetailSuc.Descuento;
				else
					return categoriaCliente.Descuento;
			}
		}

		/// <summary>
		/// Uses the same branch resolution as GetDescuentoCategoriaCliente but returns a price
		/// list. A found branch row's ListaPrecio is returned as is, even when that list is null.
		/// </summary>
		public ListaPrecio GetListaPreciosCategoriaCliente(CategoriaClienteRetail categoriaCliente, EntityID<Sucursal> sucursalID = null)
		{
			if(categoriaCliente == null)
				return null;
			else if(!categoriaCliente.Habilitado)
				return null;
			else
			{
				if(this.Sucursal == null && sucursalID == null)
					throw new ArgumentNullException("sucursalID");

				if(sucursalID == null)
					sucursalID = this.Sucursal.GetEntityID();

				CategoriaClienteRetailSucursal catCliRetailSuc = categoriaCliente.Sucursales.Where(x => x.IDSucursal == sucursalID.ID).FirstOrDefault();

				if(catCliRetailSuc == null)
					catCliRetailSuc = Context.CategoriaClienteRetailSucursalSet.Where(x => x.IDCategoriaClienteRetail == categoriaCliente.ID && x.IDSucursal == sucursalID.ID).FirstOrDefault();

				if(catCliRetailSuc != null)
					return catCliRetailSuc.ListaPrecio;
				else
				{
					// Loads the category's own price list only when a foreign key is set but the
					// navigation property is still empty.
					if(categoriaCliente.IDListaPrecio != null && categoriaCliente.ListaPrecio == null)
						categoriaCliente.LoadPropertiesIfNull(this.Context, x => x.ListaPrecio);

					return categoriaCliente.ListaPrecio;
				}
			}
		}

		/// <summary>
		/// Returns the customer's external-system accounts together with each system and its image,
		/// loaded in the same query through the Include path.
		/// </summary>
		internal List<CuentaCliente> GetSistemasExternosCliente(EntityID<ClienteFinalRetail> cliente)
		{
			return Context.CuentaClienteSet.Include(x => x.SistemaExterno.Imagen).Where(x => x.IDCliente == cliente.ID).ToList();
		}

		/// <summary>
		/// Builds purchase statistics from two grouped queries: item counts from invoice lines,
		/// then money totals and document counts from invoice headers.
		/// </summary>
		internal EstadisticaCliente GetEstadisticaCliente(ClienteFinalRetail cliente)
		{
			EstadisticaCliente estadisticaCliente = new EstadisticaCliente();

			IQueryable<FacturaLinea> qli = Context.FacturaLineaSet.Where(f => f.Factura.IDCliente == cliente.ID);

			// The key multiplies the document sign by the quantity sign, so there are at most two
			// groups, 1 and -1. A sale with Cantidad 3 gives 1. A return document with Cantidad 2
			// gives -1. A return document with Cantidad -2 gives 1 and falls in the sales group.
			var taaad = qli.GroupBy(f => new {
				EsDevolucion = (f.Factura.TipoDocumento.EsDevolucion ? -1 : 1) * (f.Cantidad > 0 ? 1 : -1)
			}).Select(g => new {
				g.Key.EsDevolucion,
				Cant = g.Sum(x => x.Cantidad)
			}).ToList();

			foreach(var x in taaad)
			{
				// Group 1 sets the sales total and group -1 sets the returns total; each stores
				// the absolute value of its summed quantity.
				if(x.EsDevolucion == 1)
					estadisticaCliente.TotalArtVentas = (long)Math.Abs(x.Cant);
				else
					estadisticaCliente.TotalArtDevoluciones = (long)Math.Abs(x.Cant);
			}
			
			// Groups whole invoices by whether their document type is a return, summing the
			// VAT-inclusive total and counting documents per group.
			var taad = Context.FacturaSet.Where(f => f.IDCliente == cliente.ID).GroupBy(
				f => f.TipoDocumento.EsDevolucion).Select(g => new {
				EsDevolucion = g.Key,
				TotalFinalIVAIncl = g.Sum(x => x.TotalFinalIVAIncl),
				CantFact = g.Count()
			}).ToList();

			foreach(var x in taad)
			{
				// Returns subtract and sales add. For example, 3 sales totalling 1000 and 1 return
				// of 200 give a net of 800 and a document count of 4.
				estadisticaCliente.TotalImporteNeto += ((x.EsDevolucion ? -1 : 1) * x.TotalFinalIVAIncl);
				estadisticaCliente.TotalFacutras += x.CantFact;
			}

			return estadisticaCliente;
		}

		/// <summary>
		/// Deletes a wholesale customer only when no invoice, delivery note, order, goods loan,
		/// goods reservation or voucher references it. The checks run in that order, and the first
		/// match throws a warning-level BusinessException.
		/// </summary>
		internal void DeleteClienteMayorista(EntityID<Cliente> entityID)
		{
			if(entityID == null)
				throw new ArgumentNullException("entityID");

			ClienteMayorista entity = base.Context.ClienteMayoristaSet.Where(x => x.IDCliente == entityID.ID).FirstOrDefault();

			if(entity == null)
				throw new EntityNotFoundException(typeof(ClienteMayorista), entityID.ID);

			if(base.Context.EmptyFacturaSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Facturas, ExceptionType.Warning);

			if(base.Context.EmptyRemitoSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Remitos, ExceptionType.Warning);

			if(base.Context.EmptyPedidoSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Pedidos, ExceptionType.Warning);

			if(base.Context.EmptyPrestamoMercaderiaSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_PrestamosMercaderia, ExceptionType.Warning);

			if(base.Context.EmptyReservaMercaderiaSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_ReservasMercaderia, ExceptionType.Warning);

			if(base.Context.EmptyValeSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Vales, ExceptionType.Warning);
			
			// Only marks the entity for deletion in the context; it is removed when the caller
			// saves.
			base.Context.DeleteObject(entity);
		}

		/// <summary>
		/// Same guarded delete as DeleteClienteMayorista, but it accepts either customer kind: it
		/// looks in the wholesale set first, then in the retail set.
		/// </summary>
		internal void DeleteCliente(EntityID<Cliente> entityID)
		{
			if(entityID == null)
				throw new ArgumentNullException("entityID");
			
			Cliente entity = base.Context.ClienteMayoristaSet.Where(x => x.IDCliente == entityID.ID).FirstOrDefault();
			
			if(entity == null)
				entity = base.Context.ClienteRetailSet.Where(x => x.IDCliente == entityID.ID).FirstOrDefault();
			
			if(entity == null)
				throw new EntityNotFoundException(typeof(Cliente), entityID.ID);
			
			if(base.Context.EmptyFacturaSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Facturas, ExceptionType.Warning);
			
			if(base.Context.EmptyRemitoSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Remitos, ExceptionType.Warning);
			
			if(base.Context.EmptyPedidoSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Pedidos, ExceptionType.Warning);
			
			if(base.Context.EmptyPrestamoMercaderiaSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_PrestamosMercaderia, ExceptionType.Warning);
			
			if(base.Context.EmptyReservaMercaderiaSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_ReservasMercaderia, ExceptionType.Warning);
			
			if(base.Context.EmptyValeSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Vales, ExceptionType.Warning);
			
			base.Context.DeleteObject(entity);
		}

		/// <summary>
		/// Same guarded delete applied to an employee record, which is keyed by IDCliente like
		/// customers.
		/// </summary>
		internal void DeleteEmpleado(EntityID<Cliente> entityID)
		{
			if (entityID == null)
				throw new ArgumentNullException("entityID");

			Empleado entity = base.Context.EmpleadoSet.Where(x => x.IDCliente == entityID.ID).FirstOrDefault();
			
			if (entity == null)
				throw new EntityNotFoundException(typeof(Empleado), entityID.ID);
			
			if (base.Context.EmptyFacturaSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Facturas, ExceptionType.Warning);
			
			if (base.Context.EmptyRemitoSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Remitos, ExceptionType.Warning);
			
			if (base.Context.EmptyPedidoSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Pedidos, ExceptionType.Warning);
			
			if (base.Context.EmptyPrestamoMercaderiaSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_PrestamosMercaderia, ExceptionType.Warning);
			
			if (base.Context.EmptyReservaMercaderiaSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_ReservasMercaderia, ExceptionType.Warning);

			if(base.Context.EmptyValeSet.Where(x => x.IDCliente == entityID.ID).Any())
				throw new BusinessException(ExceptionsMsgs.ClienteCommonMgr_DeleteCliente_Vales, ExceptionType.Warning);

			// The employee's linked user is marked for deletion too, so both removals are
			// committed in the same save.
			base.Context.DeleteObject(entity.User);
			base.Context.DeleteObject(entity);
		}

		/// <summary>
		/// Loads base customers by id. With incluirDirecciones, it runs one query per subtype, each
		/// with its own address include path, so only retail and wholesale rows come back, retail
		/// first. Without it, a single query over the base set is used. In neither case does the
		/// result follow the order of idsClientes.
		/// </summary>
		internal List<Cliente> GetAllClientesBase(List<long> idsClientes, bool incluirDirecciones = false)
		{
			List<Cliente> clientes = new List<Cliente>();

			if(incluirDirecciones)
			{
				clientes.AddRange(base.Context._EmptyClienteRetail.Include(x => x.Direcciones)
					.Where(x => idsClientes.Contains(x.IDCliente)).ToList()
				);

				clientes.AddRange(base.Context._EmptyClienteMayorista.Include("DatosEmpresa.Direcciones.Direccion")
					.Where(x => idsClientes.Contains(x.IDCliente)).ToList()
				);
			}
			else
			{
				clientes.AddRange(base.Context._EmptyClienteSet.Where(x => idsClientes.Contains(x.IDCliente)).ToList());
			}

			return clientes;
		}
		
		#region CRM		

		/// <summary>
		/// Calls the CRM_GET_ASUNTOS_ABIERTOS routine with the date and the optional seller id,
		/// maps each row, and then fills in seller user names with one extra query instead of one
		/// query per row.
		/// </summary>
		public List<AsuntoClienteSelectionData> CRMGetAsuntosClientes(DateTime filterFecha, EntityID<Empleado> idVendedor)
		{
			List<AsuntoClienteSelectionData> asuntoClienteSelectionData = Context.CRM_GET_ASUNTOS_ABIERTOS(filterFecha, idVendedor.GetIDOrNull()).Select(x => new AsuntoClienteSelectionData()
			{
				IDCliente = x.ID_Cliente,
				ClienteRUT = x.numero_registro_impositivo,
				ClienteNombre = x.Nombre,
				ClienteApellido = x.Apellido,
				ClienteEmpresa = x.Cliente_Empresa,
				Telefono1 = x.Telefono1,
				Telefono2 = x.Telefono2,
				FrecuenciaLlamados = x.LLamarCadaXDias,
				FechaEvento = x.Fecha_Evento,
				ClienteCondicionesFacturacion = x.Condiciones_Facturacion,
				TipoEvento = x.Tipo_Evento,

				FechaUltimaFactura = x.Ultima_Factura_Fecha,
				TotalUltimaFactura = x.Ultima_Factura_Total,
				IDUltimaFactura = x.Ultima_Factura_ID_DOCUMENTO,

				IDVendedor = x.ID_Vendedor,

				UltimoEventoDescripcion = x.Ultimo_Evento_Descripcion,
				Observaciones = x.Notas,
				UltimaAccion = x.Ultimo_Evento_Comentarios,
				FechaUltimFechaUltimoEvento = x.Ultimo_Evento_Vigencia,
				IDAsuntoCliente = x.Ultimo_Evento_ID_Asunto_Cliente
			}).ToList();

			var idsUsuarios = asuntoClienteSelectionData.Where(x => x.IDVendedor.HasValue).Select(x => x.IDVendedor).Distinct().ToList();
			// The map is keyed by the employee's IDCliente, which is the same id the routine
			// returns as ID_Vendedor. ToDictionary throws on a repeated key, so each employee must
			// have at most one user here.
			var idsVendedoresUsuarios = Context.EmptyUsuarioSet.Where(x => idsUsuarios.Contains(x.Empleado.IDCliente)).ToDictionary(x => x.Empleado.IDCliente, x => x.NombreUsuario);

			foreach(var x in asuntoClienteSelectionData.Where(x => x.IDVendedor.HasValue))
			{
				x.Vendedor = idsVendedoresUsuarios.GetValue(x.IDVendedor.Value);
			}

			return asuntoClienteSelectionData;
		}

		public void CRMSaveAsuntosCliente(AsuntoCliente asuntoCliente)
		{
			// An IDSucursal of 0 is treated as unset and replaced with the manager's branch before
			// the change is staged.
			if(asuntoCliente.IDSucursal == 0)
				asuntoCliente.IDSucursal = this.Sucursal.ID;
			Context.ApplyChanges(asuntoCliente);
		}

		/// <summary>
		/// With an item id, it closes that item, appends the answer to its comments and records a
		/// closing event. Without one, it creates a new "Descartar Recordatorio" item of the
		/// "Llamado Recurrente" type for the customer.
		/// </summary>
		public void CRMDescartarAsunto(long? iDAsuntoCliente, long iDCliente, string respuesta, string comentarios)
		{
			// Viene de ver el la última llamada y cerrarla, vuelve a llamar o descartar
			//otro evento a futuro que no sea volver a llamar
			if(iDAsuntoCliente.HasValue)
			{
				AsuntoCliente asuntoCliente = Context.EmptyAsuntoClienteSet.Where(x => x.IDAsuntoCliente == iDAsuntoCliente.Value).FirstOrDefault();
				if(asuntoCliente == null)
					throw new EntityNotFoundException(typeof(AsuntoCliente), iDAsuntoCliente.Value);

				asuntoCliente.EstadoAsuntoCliente = EstadoAsuntoCliente.Cerrado; // Siempre va a cerrar el asunto además de agregarle un Evento
				// A newline is added only to non-blank comments. Respuesta "No atiende" and
				// comentarios "tarde" append "No atiende| tarde" plus a newline; blank comments
				// append "No atiende| " alone.
				if(!string.IsNullOrWhiteSpace(comentarios))
					comentarios += Environment.NewLine;
				asuntoCliente.Comentarios += (respuesta + "| " + comentarios);

				// The event records the caller user and the current local time as both its date
				// and its creation date.
				asuntoCliente.AsuntosClienteEventos.Add(new AsuntoClienteEvento()
				{
					CerrarAsunto = true,
					Fecha = DateTime.Now,
					EstadoAsuntoCliente = EstadoAsuntoCliente.Cerrado,
					IDUsuario = this.CallerUser.ID,
					Respuesta = respuesta,
					FechaCreacion = DateTime.Now
				});
				
				Context.ApplyChanges(asuntoCliente);
			}
			else // Viene desde un registro de que no existe ni una llamada pendiente. Ni a futuro
			{
				// The item type is found by its exact name; if that type is missing, the method
				// throws an error-level exception instead of creating the item.
				TipoAsuntoCliente tipoAsuntoCliente = Context.EmptyTipoAsuntoClienteSet.Where(x => x.Nombre == "Llamado Recurrente").FirstOrDefault();

				if(tipoAsuntoCliente == null)
					throw new BusinessException("No se encontró el Tipo de Asunto \"Llamado Recurrente\". Debe dar de alta el tipo de asunto. Comuníquese con soporte", ExceptionType.Error);

				AsuntoCliente aCliente = new AsuntoCliente();
				aCliente.IDTipoAsuntoCliente = tipoAsuntoCliente.ID;
				aCliente.IDCliente = iDCliente;
				aCliente.Comentarios = comentarios;
				aCliente.Descripcion = "Descartar Recordatorio";
				aCliente.Vigencia = DateTime.Now;
				// Requires the manager to have been built with a Sucursal, because its ID is read
				// directly.
				aCliente.IDSucursal = this.Sucursal.ID;
				Context.ApplyChanges(aCliente);
			}
		}

		/// <summary>
		/// Creates a "Volver a Llamar" item due on the given date, which may be null. It uses the
		/// "Llamar" type when that exists, falls back to whatever type comes first, and throws only
		/// when no type exists.
		/// </summary>
		public void CRMLlamadosVolverALlamar(EntityID<Cliente> idCliente, DateTime? fecha, string comentarios)
		{
			TipoAsuntoCliente tipoAsuntoCliente = Context.EmptyTipoAsuntoClienteSet.Where(x => x.Nombre == "Llamar").FirstOrDefault();
			if(tipoAsuntoCliente == null)
				tipoAsuntoCliente = Context.EmptyTipoAsuntoClienteSet.FirstOrDefault();

			if(tipoAsuntoCliente == null)
				throw new BusinessException("No se encontró el Tipo de Asunto \"Llamar\". Debe dar de alta el tipo de asunto. Comuníquese con soporte", ExceptionType.Error);

			AsuntoCliente aCliente = new AsuntoCliente();
			aCliente.IDCliente = idCliente.ID;
			aCliente.Vigencia = fecha;
			aCliente.Descripcion = "Volver a Llamar";
			aCliente.Comentarios = comentarios;
			aCliente.IDTipoAsuntoCliente = tipoAsuntoCliente.ID;
			aCliente.IDSucursal = this.Sucursal.ID;
			Context.ApplyChanges(aCliente);
		}
		#endregion

		/// <summary>
		/// Returns the GET_RESUMEN_VENTAS_CLIENTE routine's rows as they come back, passing the
		/// customer id as a nullable value along with the optional date range.
		/// </summary>
		internal List<GET_RESUMEN_VENTAS_CLIENTE_Result> GetResumenVentasCliente(EntityID<Cliente> idCliente, DateTime? desde, DateTime? hasta)
		{
			long? idCli = idCliente.GetIDOrNull();
			var entities = Context.GET_RESUMEN_VENTAS_CLIENTE(idCli, desde, hasta).ToList();

			return entities;
		}

		/// <summary>
		/// Returns the GET_SALDOS_CLIENTE routine's rows as they come back for the nullable
		/// customer id and the optional balance date.
		/// </summary>
		internal List<GET_SALDOS_CLIENTE_Result> GetSaldosCliente(EntityID<Cliente> idCliente, DateTime? fechaSaldos)
		{
			var idCli = idCliente.GetIDOrNull();

			var entities = Context.GET_SALDOS_CLIENTE(idCli, fechaSaldos).ToList();
			
			return entities;
		}
	}
}
