/*
 * Manages product categories and their values, and moves stock of a SKU from one quality level to
 * another. Saving a category checks numeric values, left-pads value codes with zeros and rejects
 * repeated codes before handing the graph to Context.ApplyChanges. Deletions first check for child
 * rows, EstructuraUnidadGestion rows and products or SKUs that use the value, and turn any failure
 * into a BusinessException. The static fields EmptyLote and CalidadPrimeraID are filled on first
 * use and then shared by every instance. GenerarPasajeDeCalidad finds or creates the destination
 * SKUEmpresa, records defects, then has StockCommonMgr post the stock movement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Common.BL;
using MileLio.Entities;

namespace MileLio.Server.BL
{
	internal partial class ProductoMgr : ServerBLManager
	{
		/// <summary>
		/// Static, so it is shared by all instances. It holds the stored Lote whose Numero is
		/// long.MinValue or, if there is none, an unsaved Lote with that number and a far-future
		/// expiry.
		/// </summary>
		private static Lote EmptyLote;
        /// <summary>
        /// Cached result of GetCalidadPrimeraID. It stays null until a Calidad is found, so an
        /// empty lookup is retried on the next call.
        /// </summary>
        private static EntityID<Calidad> CalidadPrimeraID = null;

		internal ProductoMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
			: base(context, callerUser, empresa, sucursal)
		{
			// Only the first constructor call that finds the field null queries the database;
			// later instances reuse the cached Lote.
			if (EmptyLote == null)
			{
				EmptyLote = Context.LoteSet.Where(x => x.Numero == long.MinValue).FirstOrDefault();
				if (EmptyLote == null)
					EmptyLote = new Lote() { Numero = long.MinValue, FechaVencimiento = new DateTime(9999, 1, 1) };
			}
		}

		#region GetAll...

		internal List<CategoriaProducto> GetAllFstLevelCategorias()
		{
			// Loads every category into memory and keeps only first-level ones, meaning those
			// whose IDCatProdpadre has no value.
			List<CategoriaProducto> categorias = Context.CategoriaProductoSet.ToList();
			return categorias.Where(x => !x.IDCatProdpadre.HasValue).ToList();
		}

		#endregion

		#region Save/update/delete

		internal void SaveNewCategoria(CategoriaProducto cat)
		{
			//chequeo que si se indica esnumerico cada valor pueda ser convertido a numero
			if (cat.EsNumerico)
			{
				// Any Valor that is not a whole number, such as "12a", throws an Integrity
				// BusinessException before anything is applied.
				foreach (var valor in cat.Valores)
				{
					long n;
					if (!long.TryParse(valor.Valor, out n))
						throw new BusinessException(ResourceHelper.GetExceptionMsg("invalidaConvertionTipoCategoria"), ExceptionType.Integrity);
				}
			}
			//voy paddeando los codigos de los valores de la cat
			foreach (var valor in cat.Valores)
			{
				// A null code becomes empty so that it is padded to all zeros below.
				if (valor.Codigo == null)
					valor.Codigo = "";
				// Worked example: with CantidadDigitos 4 and Codigo "7", the loop adds 3 zeros and
				// gives "0007". Codes already that long or longer are left as they are.
				if (valor.Codigo.Length < cat.CantidadDigitos)
				{
					string paddedCodigo = "";
					for (int i = 0; i < cat.CantidadDigitos - valor.Codigo.Length; i++)
						paddedCodigo += "0";
					valor.Codigo = paddedCodigo + valor.Codigo;
				}
			}
			// This check runs after padding, so with 2 digits the codes "7" and "07" both become
			// "07" and count as repeated.
			if (!cat.PermiteRepetirCodigos)
			{//chequeo que no haya dos valores con el mismo codigo
				string codigoRepetido = null;
				if (cat.Valores == null)
				{//si la colecc tiene algo no puedo hacer el include xq rompe
					// Without an in-memory collection, the codes already stored for this category
					// are grouped in the database instead.
					var repeated = Context._EmptyValorCategoriaSet
						.Where(x => x.IDCategoria == cat.IDCategoriaProducto)
						.Select(x => x.Codigo)
						.GroupBy(x => x) //para agrupar x codigo
						.FirstOrDefault(x => x.Count() > 1); //veo si alguno se repite
					if (repeated != null)
						codigoRepetido = repeated.Key;
				}
				else
				{
					// Groups the in-memory values by their padded code; the first group with more
					// than one member gives the repeated code for the message.
					IGrouping<string, ValorCategoria> repeated = cat.Valores.GroupBy(x => x.Codigo) //para agrupar x codigo
														.FirstOrDefault(x => x.Count() > 1);//veo si alguno se repite
					if (repeated != null)
						codigoRepetido = repeated.First().Codigo;
				}
				if (codigoRepetido != null)
					throw new BusinessException(ResourceHelper.GetExceptionMsg("codigoCategoriaRepetido", codigoRepetido), ExceptionType.Integrity);
			}
			// Reached only when all the checks above pass.
			Context.ApplyChanges(cat);
		}

		/// <summary>
		/// Overwrites all five fields with the given values and throws EntityNotFoundException when
		/// the id is not stored.
		/// </summary>
		internal void UpdateCategoria(EntityID<CategoriaProducto> idCategoria, string Codigo, string Nombre, int CantidadDigitos, bool EsNumerico, bool PermiteRepetirCodigos)
		{
			var readyetDb = Context._EmptyCategoriaProductoSet
						.Where(x => x.IDCategoriaProducto == idCategoria.ID)
						.FirstOrDefault();
			if (readyetDb == null)
				throw new EntityNotFoundException(typeof(CategoriaProducto), idCategoria.ID);
			// Tracking starts before the assignments so the changes are recorded for ApplyChanges.
			readyetDb.StartTracking();
			readyetDb.Codigo = Codigo;
			readyetDb.Nombre = Nombre;
			readyetDb.CantidadDigitos = CantidadDigitos;
			readyetDb.EsNumerico = EsNumerico;
			readyetDb.PermiteRepetirCodigos = PermiteRepetirCodigos;
			Context.ApplyChanges(readyetDb);
		}

		/// <summary>
		/// Checks run in this order: null id, not found, active child categories, use by
		/// EstructuraUnidadGestion, and only then the delete.
		/// </summary>
		internal void DeleteCategoria(EntityID<CategoriaProducto> categoriaID)
		{
			if (categoriaID == null)
				throw new ArgumentNullException("categoriaID");
			var categoria = Context._EmptyCategoriaProductoSet
				.Where(x => x.IDCategoriaProducto == categoriaID.ID)
				.FirstOrDefault();
			if (categoria != null)
			{
				string msg;
				if (categoria.TieneHijasActivas)
				{
					msg = ResourceHelper.GetExceptionMsg("categoriaWithChildren");
					throw new BusinessException(msg, ExceptionType.NonRecoverable);
				}
				var estructura = Context.EstructuraUnidadGestionSet.Where(e => e.Categoria.IDCategoriaProducto == categoriaID.ID);
				if (estructura.Count() > 0)
				{
					var msgFormat = ResourceHelper.GetExceptionMsg("couldNotDelete");
					var msgDisplay = ResourceHelper.GetEntytyDisplayName(typeof(CategoriaProducto).Name);
					var msgf = string.Format(msgFormat, msgDisplay, categoria);
					throw new BusinessException(msgf, ExceptionType.NonRecoverable);
				}
				try
				{
					// Any exception from the delete is rethrown as a NonRecoverable
					// BusinessException that keeps the original as its inner exception.
					Context.DeleteObject(categoria);
				}
				catch (Exception ex)
				{
					var msgFormat = ResourceHelper.GetExceptionMsg("couldNotDelete");
					var msgDisplay = ResourceHelper.GetEntytyDisplayName(typeof(CategoriaProducto).Name);
					msg = string.Format(msgFormat, msgDisplay, categoria);
					throw new BusinessException(msg, ex, ExceptionType.NonRecoverable);
				}
			}
			else
			{
				throw new EntityNotFoundException(typeof(CategoriaProducto), categoriaID.ID);
			}
		}

		internal void DeleteValorCategoria(EntityID<ValorCategoria> valorID)
		{
			if (valorID == null)
				throw new ArgumentNullException("valorID");
			// Children are loaded eagerly so the count on ValoresHijos below reads real rows.
			var valor = Context._EmptyValorCategoriaSet
				.Include(x => x.ValoresHijos)
				.Where(x => x.IDValorCategoria == valorID.ID)
				.FirstOrDefault();
			if (valor == null)
			{
				throw new EntityNotFoundException(typeof(ValorCategoria), valorID.ID);
			}
			else
			{
				if (valor.ValoresHijos.Count() > 0)
				{
					string msg = ResourceHelper.GetExceptionMsg("valorWithChildren");
					throw new BusinessException(msg, ExceptionType.NonRecoverable);
				}

				var estructura = Context.EstructuraUnidadGestionSet.Where(e => e.ValorDefecto.IDValorCategoria == valorID.ID);
				if (estructura.Count() > 0)
				{
					var msgFormat = ResourceHelper.GetExceptionMsg("couldNotDelete");
					var msgDisplay = ResourceHelper.GetEntytyDisplayName(typeof(CategoriaProducto).Name);
					var msg = string.Format(msgFormat, msgDisplay, valor);
					throw new BusinessException(msg, ExceptionType.NonRecoverable);
				}

				// Filtering by a single id gives at most one list. It holds up to 10 CodigoInterno
				// values of products that use this value, and they are joined with commas in the
				// message.
				var productos = Context._EmptyValorCategoriaSet
									.Where(e => e.IDValorCategoria == valorID.ID)
									.Select(e => e.Productos.Take(10).Select(x => x.CodigoInterno))
									.ToList();
				if (productos.Any() && productos[0].Any())
				{
					var msg = string.Format(ExceptionsMsgs.couldNotDelete_UsedBy,
											ResourceHelper.GetEntytyDisplayName(typeof(CategoriaProducto).Name),
											valor,
											ResourceHelper.GetEntytyDisplayName(typeof(Producto).Name),
											productos[0].Flatten(","));
					throw new BusinessException(msg, ExceptionType.NonRecoverable);

				}
				// Same pattern for SKUs: up to 10 SKU ids. The barcodes of the SKUEmpresa rows for
				// those SKUs are then listed in the message.
				var skus = Context._EmptyValorCategoriaSet
									.Where(e => e.IDValorCategoria == valorID.ID)
									.Select(e => e.SKUs.Take(10).Select(x => x.IDSKU))
									.ToList();
				if (skus.Any() && skus[0].Any())
				{
					var codigos = Context.EmptyCodigoBarraSet
						.Where(c => skus[0].Contains(c.SKUEmpresa.IDSKU))
						.Distinct()
						.ToList();

					var msg = String.Format(ExceptionsMsgs.couldNotDelete_UsedBy,
											ResourceHelper.GetEntytyDisplayName(typeof(CategoriaProducto).Name),
											valor,
											ResourceHelper.GetEntytyDisplayName(typeof(Producto).Name),
											codigos.Flatten(","));
					throw new BusinessException(msg, ExceptionType.NonRecoverable);

				}

				try
				{
					Context.DeleteObject(valor);
				}
				catch (Exception ex)
				{
					var msgFormat = ResourceHelper.GetExceptionMsg("couldNotDelete");
					var msgDisplay = ResourceHelper.GetEntytyDisplayName(typeof(CategoriaProducto).Name);
					var msg = string.Format(msgFormat, msgDisplay, valor);
					throw new BusinessException(msg, ex, ExceptionType.NonRecoverable);
				}
			}
		}

		internal ValorCategoria AddValorToCategoria(EntityID<CategoriaProducto> categoria, string codigoValor, string valorValor,
			EntityID<ValorCategoria> valorPadre, string ColorRGB)
		{
			// IDsHelper.GetIDOrNull leaves IDValorPadre unset for a top-level value when
			// valorPadre gives no id. The new entity is applied and returned to the caller.
			ValorCategoria valor = new ValorCategoria()
										{
                                            IDCategoria = categoria.ID,
											Codigo = codigoValor,
											Valor = valorValor,
											IDValorPadre = IDsHelper.GetIDOrNull(valorPadre),
											ColorRGB = ColorRGB
										};

			var CategoriaProducto = Context.CategoriaProductoSet.Where(x => x.IDCategoriaProducto == categoria.ID).FirstOrDefault();

			Context.ApplyChanges(valor);

			return valor;
		}

		/// <summary>
		/// Like UpdateCategoria, it loads the row, starts tracking, overwrites code, value, color
		/// and the Borrado flag, then applies the changes.
		/// </summary>
		internal void UpdateValorCategoria(EntityID<ValorCategoria> idValorCategoria, string codigo, string valor, string ColorRGB, bool borrado)
		{
			if (idValorCategoria == null)
				throw new ArgumentNullException("idValorCategoria");
			var readyetDb = Context._EmptyValorCategoriaSet
				.Where(x => x.IDValorCategoria == idValorCategoria.ID)
				.FirstOrDefault();
			if (readyetDb == null)
				throw new EntityNotFoundException(typeof(ValorCategoria), idValorCategoria.ID);
			readyetDb.StartTracking();
			readyetDb.Codigo = codigo;
			readyetDb.Valor = valor;
            readyetDb.ColorRGB = ColorRGB;
            readyetDb.Borrado = borrado;
			Context.ApplyChanges(readyetDb);
		}
		#endregion

		/// <summary>
		/// Takes the lowest Orden among all Calidad rows, then the first Calidad with that Orden.
		/// If several share it, FirstOrDefault decides which one.
		/// </summary>
		public EntityID<Calidad> GetCalidadPrimeraID()
		{
			if (CalidadPrimeraID == null)
			{
				var minOrden = Context.CalidadSet.Min(x => x.Orden);

				long? calidadPadreId = Context.EmptyCalidadSet.Where(x => x.Orden == minOrden).Select(x => x.IDCalidad).FirstOrDefault();

				if (calidadPadreId.HasValue)
				{
					CalidadPrimeraID = new EntityID<Calidad>(calidadPadreId.Value);
				}
			}

			return CalidadPrimeraID;
		}

		internal long? GetOtherIDCalidadFromSKU(EntityID<SKU> idSKU, EntityID<Empresa> idEmpresa, EntityID<Calidad> idCalidad)
		{
			if (idSKU == null)
				throw new ArgumentNullException("idSKU");
			if (idEmpresa == null)
				throw new ArgumentNullException("idEmpresa");
			if (idCalidad == null)
				throw new ArgumentNullException("idCalidad");

			// Casting to long? makes FirstOrDefault return null instead of 0 when no row matches
			// the SKU, company and quality.
			var idSkuEmpresa = Context.EmptySKUEmpresaSet
				.Where(s => s.IDSKU == idSKU.ID && s.IDEmpresa == idEmpresa.ID && s.IDCalidad == idCalidad.ID)
				.Select(s => (long?)s.IDSKUEmpresa)
				.FirstOrDefault();

			return idSkuEmpresa;
		}
		/// <summary>
		/// Moves cantidadAPasar units from the origin SKUEmpresa to the SKUEmpresa of the same SKU
		/// at idCalidadDestino, creating the destination if it does not exist.
		/// </summary>
		internal void GenerarPasajeDeCalidad(EntityID<SKUEmpresa> idSKUEmpresaOrigen, EntityID<Calidad> idCalidadDestino, int cantidadAPasar,
			List<long> fallas, EntityID<DepositoUbicacion> idUbicacionMovimiento, string nuevoCodigoInterno)
		{
			if (idSKUEmpresaOrigen == null)
				throw new ArgumentNullException("idSKUEmpresaOrigen");
			if (idCalidadDestino == null)
				throw new ArgumentNullException("idCalidadDestino");
			if (idUbicacionMovimiento == null)
				throw new ArgumentNullException("idUbicacionMovimiento");
			if (cantidadAPasar < 0)
				throw new ArgumentNullException("cantidadAPasar");
			// A zero quantity returns without touching any data.
			if (cantidadAPasar == 0)
				return;

			// Single throws if the origin does not exist. The includes load the SKU and
			// ProductoEmpresa that CreateSKUEmpresa reads below.
			var skuEmpresaOrigen = Context.EmptySKUEmpresaSet
				.Include(x => x.SKU)
				.Include(x => x.ProductoEmpresa.Empresa)
				.Include(x => x.ProductoEmpresa.Producto)
				.Include(x => x.ProductoEmpresa.Costo)
				.Include(x => x.CodigosBarras)
				.Single(x => x.IDSKUEmpresa == idSKUEmpresaOrigen.ID);

			var skuEmpresaDest = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetOtherCalidadFromSKU(idSKUEmpresaOrigen, idCalidadDestino);

			// A new internal code may be given only when the destination SKUEmpresa still has to
			// be created.
			if (skuEmpresaDest != null && !string.IsNullOrEmpty(nuevoCodigoInterno))
			{
				throw new ErrorDeProgramacionException("No se puede indicar un nuevo código interno si el SKU ya existe");
			}

			if (skuEmpresaDest == null)
			{
				// True when no usable code is given. This flag is passed as the sixth argument to
				// CreateSKUEmpresa; otherwise an internal barcode is added below.
				bool concinternoNull = string.IsNullOrWhiteSpace(nuevoCodigoInterno);

				skuEmpresaDest = CreateSKUEmpresa(skuEmpresaOrigen.SKU,
					idCalidadDestino,
					skuEmpresaOrigen.ProductoEmpresa,
					IDsHelper.GetReferenceEntityID(skuEmpresaOrigen, x => x.UnidadStock),
					IDsHelper.GetReferenceEntityID(skuEmpresaOrigen, x => x.UnidadVentas),
					concinternoNull,
					false,
					null);

				if (!concinternoNull)
				{
					CodigoBarra cb = new CodigoBarra()
					{
						CodigoBarras = nuevoCodigoInterno,
						EsInterno = true
					};
					// The barcode is attached to the new destination and applied before the
					// destination itself is applied.
					skuEmpresaDest.CodigosBarras.Add(cb);
					Context.ApplyChanges(cb);
				}

				Context.ApplyChanges(skuEmpresaDest);
			}

			var fallasExplicacion = "";
			//si hay fallas le pego el registro de fallas
			if (fallas != null && fallas.Any())
			{
				// Each defect id must exist (Single) and is registered against the origin for the
				// full quantity. Example: defects "A" and "B" build "A, B, ", and the Substring
				// cuts the trailing ", " to give "A, B".
				foreach (var idFalla in fallas)
				{
					var fmr = Context.EmptyFallaMercaderiaSet.Single(x => x.IDFallaSKU == idFalla);
					new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).RegistrarFallaMercaderia(skuEmpresaOrigen, fmr, cantidadAPasar);
					fallasExplicacion += fmr.Falla + ", ";
				}
				fallasExplicacion = fallasExplicacion.Substring(0, fallasExplicacion.Length - 2);
			}
			// Single throws if the location does not exist. The movement then goes to
			// StockCommonMgr together with the joined defect text.
			var depUbicacionMovimini = Context.DepositoUbicacionSet
				.Where(x => x.IDDepositoUbicacion == idUbicacionMovimiento.ID)
				.Single();

			//hago el mov de descarga
			new StockCommonMgr(Context, CallerUser, Empresa, Sucursal).GenerarMovimientoDeStockPorPaseCalidad(skuEmpresaOrigen, skuEmpresaDest, cantidadAPasar, depUbicacionMovimini, fallasExplicacion);
		}
	}
}
