/*
 * Reprints documents already issued at the current branch and offers helpers for document
 * numbering and printable extensions. ReimprimirDocumento checks the reprint reason, the document,
 * the POS and its cash session, and loads related data. For non-CFE, non-roll documents it then
 * deletes the existing pre-printed forms and records an AnulacionFormulario for each one. Finally
 * it may call PreparePrintDocument and re-read the document's series, number and dates from the
 * store. ReimprimirFacturaOMS does only the printing part, with no branch, cash or form handling.
 * The numbering helpers read from a stored procedure or from the branch numerator, and Imprimible
 * instances are built by reflection from configured types.
 */
using System;
using System.Data;
using System.Linq;
using MileLio.Entities;
using MileLio.Entities.Utils;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using System.Collections.Generic;
using MileLio.Commons.Properties;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Model;
using MileLio.Commons;
using MileLio.Commons.Interfaces;

namespace MileLio.Common.BL
{
	public partial class DocumentoCommonMgr: BLManager
	{
		#region Reimprimir doc regular

		/// <summary>
		/// Este método solo puede ser llamado desde el Sales ya que depende de la creación de la factura.
		/// </summary>
		public Tuple<Documento, MapeoImpresoraLocal> ReimprimirDocumento(long idDocumento, long idMotivo, long idPos, string comentarios)
		{
			// The document lookup below filters by Sucursal.IDSucursal, so a branch context is
			// required before any query runs.
			if (Sucursal == null) throw new ErrorDeProgramacionException("No se puede llamar a reimprimir documento desde el Manager");
			#region Valido existencia de MotivoReimpresionDocumento

			// SingleOrDefault returns null when no reason has this id, which leads to the
			// BusinessException on the next line.
			MotivoReimpresionDocumento motivoReimpresionDoc = Context.MotivoReimpresionDocumentoSet.
					SingleOrDefault(x => x.IDMotivoReimpDoc == idMotivo);
			if (motivoReimpresionDoc == null) throw new BusinessException(String.Format(Messages.ImpresionDocs_MotivoReimpresionNotFound, idMotivo), ExceptionType.LogicException);

			#endregion
			Documento doc = null;
			// Because of the branch filter, a document id from another branch is reported as not
			// found instead of being reprinted.
			doc = Context.EmptyDocumentoSet.Include(x => x.TipoDocumento).Where(d => d.IDDocumento == idDocumento && d.IDSucursal == Sucursal.IDSucursal).FirstOrDefault();
			
			if (doc == null) throw new EntityNotFoundException(typeof(Documento), idDocumento);

			#region Valida que la caja está abierta (cuando no es recibo de cobro)

			ArqueoCaja arqueoCajaActivo;
			// Only non-CFE documents that are not payment receipts are tied to the POS that issued
			// them. CFE documents and receipts may be reprinted from any POS.
			if (!doc.TipoDocumento.EsCFE && doc.IDPOS != idPos && doc.TipoDocumento.Tipo != TipoDoc.ReciboCobro) throw new BusinessException(Messages.ImpresionDocs_ReimprimirOtroPos, ExceptionType.PermissionException);
			// Single throws if the POS id does not exist.
			POS pos = Context.EmptyPOSSet.Single(x => x.IDPOS == idPos);
			if (!pos.IDCajaAcumula.HasValue) throw new ErrorDeProgramacionException("El POS no utiliza CAJA");
			// The newest opening or closing record of the POS cash box stands for the current
			// session. When it is a closing record, the closed-box check below fires.
			arqueoCajaActivo =
				Context.EmptyArqueoCajaSet.Where(x => x.IDCaja == pos.IDCajaAcumula && (x.tTipoArqueo == (short)TipoArqueo.Cierre || x.tTipoArqueo == (short)TipoArqueo.Apertura)).
				OrderByDescending(x => x.Fecha).FirstOrDefault();
			if (!doc.TipoDocumento.EsCFE && doc.TipoDocumento.Tipo != TipoDoc.ReciboCobro)
			{
				// The session checks run only for invoices, and only when the cash box has at
				// least one opening or closing record. With no record at all, they pass.
				if (arqueoCajaActivo != null && doc is Factura)
				{
					if (arqueoCajaActivo.TipoArqueo == TipoArqueo.Cierre) throw new BusinessException(Messages.ReimprecionDocumento_CajaCerrada, ExceptionType.BusinessException);
					// An invoice can be reprinted only during the same cash opening in which it
					// was issued.
					if ((doc as Factura).IDArqueoApertura != arqueoCajaActivo.ID) throw new BusinessException(StringUtils.FormatString(Messages.ReimprecionDocumento_FacturaDeOtraApertura, doc.ID), ExceptionType.BusinessException);
				}
			}
			#endregion

			doc.LoadPropertiesIfNull(Context, x => x.Formularios);
			doc.LoadPropertiesIfNull(Context, x => x.TipoDocumento);
			if (doc is Remito)
				(doc as Remito).LoadPropertiesIfNull(Context, x => x.Lineas);
			if (doc is Pedido)
				(doc as Pedido).LoadPropertiesIfNull(Context, x => x.SKUs);

			if (doc is Factura)
			{
				// A non-CFE invoice that already has forms cannot be reprinted when its type
				// prints on roll or is fiscal.
				if (!doc.TipoDocumento.EsCFE && doc.Formularios.Any() && (doc.TipoDocumento.ImpresionEnRollo || doc.TipoDocumento.Fiscal))
				{
					throw new BusinessException(ExceptionsMsgs.ReimprimirDocumento_FiscalConFormularios, ExceptionType.BusinessException);
				}
				(doc as Factura).LoadPropertiesIfNull(Context, x=>x.Lineas);
			}

			// Read before the forms are deleted below, because Formularios is empty afterwards.
			// This flag decides whether UltimaReimpresion is set and whether a printer mapping is
			// prepared.
			bool previamenteImpreso = doc.Formularios.Any();

			#region Formulario
			if (!doc.TipoDocumento.EsCFE && !doc.TipoDocumento.ImpresionEnRollo)
			{
				List<SerieNumero> seriesNumerosPreImpresos = new List<SerieNumero>();
				// Copies each form's pre-printed series, number, copy number and form id, so they
				// survive the deletion and can be written to the annulment rows.
				foreach (DocumentoFormulario df in doc.Formularios)
					seriesNumerosPreImpresos.Add(new SerieNumero() { Serie = df.SeriePreImp, Numero = df.NumeroPreImp, NumeroVia = df.NroVia, IDFormulario = df.IDFormulario });
				// ToList takes a snapshot, so the collection is not being enumerated while its
				// entries are deleted.
				doc.Formularios.ToList().ForEach(x => Context.DeleteObject(x));
				doc.Formularios.Clear();
				// The deletions are committed here, before the current opening is looked up and
				// before the annulment rows are added.
				Context.SaveChanges();


				// All annulment rows from one reprint share this single timestamp.
				DateTime fecha = DateTime.Now;

				Tuple<EntityID<ArqueoCaja>, DateTime> arqueoCaja = new FacturacionCommonMgr(
					Context, CallerUser, Empresa, Sucursal).GetAperturaCajaActual(pos);

				// A null result means the POS has no current opening, so the reprint stops with a
				// closed-cash error.
				if (arqueoCaja == null) throw new BusinessException(ExceptionsMsgs.Caja_Cerrada, ExceptionType.BusinessException);
				foreach (SerieNumero sn in seriesNumerosPreImpresos.ToList())
				{

					AnulacionFormulario anulacionFormulario = new AnulacionFormulario();
					anulacionFormulario.IDMotivoReimpresionDocumento = idMotivo;
					anulacionFormulario.IDFormulario = sn.IDFormulario;
					anulacionFormulario.IDPOS = idPos;
					anulacionFormulario.FechaHora = fecha;
					// Appends the document type name and its internal series and number in
					// parentheses. For example, "papel roto" for type "Factura" with "A 15" gives
					// "papel roto (Factura A 15)".
					anulacionFormulario.Comentario = comentarios + " (" + doc.TipoDocumento.Nombre + " " + doc.SerieYNroInterno + ")";
					anulacionFormulario.SeriePreImpOriginal = sn.Serie;
					anulacionFormulario.NumeroPreImpOriginal = sn.Numero;
					anulacionFormulario.IDArqueoApertura = arqueoCaja.Item1.ID;

					// ApplyChanges only tracks the new row. No later SaveChanges call appears in
					// this method.
					Context.ApplyChanges(anulacionFormulario);
				}
			}
				
			#endregion
			// Only a document that already had forms counts as a reprint and gets its
			// UltimaReimpresion timestamp.
			if (previamenteImpreso) doc.UltimaReimpresion = DateTime.Now;
			
			MapeoImpresoraLocal mapeoLocal = null;
			// A printer mapping is prepared only for non-fiscal, non-CFE, non-roll documents that
			// were printed before. In every other case the second item of the returned tuple is
			// null.
			if (!doc.TipoDocumento.Fiscal && !doc.TipoDocumento.EsCFE
				&& (previamenteImpreso && !doc.TipoDocumento.ImpresionEnRollo))
			{
				mapeoLocal = PreparePrintDocument(IDsHelper.GetEntityID(doc), IDsHelper.GetReferenceEntityID(doc, x => x.TipoDocumento), new EntityID<POS>(idPos), doc.CantLineas,
					null, null, null);

				// Re-reads the internal series, number and dates from the store, so the returned
				// entity carries the values stored after PreparePrintDocument.
				var q = Context.EmptyDocumentoSet.Where(x => x.IDDocumento == doc.IDDocumento)
						.Select(x => new
						{
							Serie = x.SerieInterna,
							Numero = x.NumeroInterno,
							FechaDocumento = x.FechaDocumento,
							FechaImpresion = x.FechaImpresion
						}).FirstOrDefault();

				doc.SerieInterna = q.Serie;
				doc.NumeroInterno = q.Numero;
				doc.FechaDocumento = q.FechaDocumento;
				doc.FechaImpresion = q.FechaImpresion;
			}

			// A document that was never printed gets the current date as its print date.
			if (!doc.FechaImpresion.HasValue) doc.FechaImpresion = CommonFacade.FechaActual();
			return new Tuple<Documento, MapeoImpresoraLocal>(doc, mapeoLocal);
		}
		#endregion

		#region ReimprimirFacturaOMS
		public Tuple<Documento, MapeoImpresoraLocal> ReimprimirFacturaOMS(long idDocumento, long idPos)
		{
			Documento doc = GetDocumentForPrintOMS(idDocumento);
			MapeoImpresoraLocal mapeoLocal = null;
			// Unlike ReimprimirDocumento, this prepares a mapping for every non-fiscal, non-CFE,
			// non-roll document, whether or not it was printed before.
			if (!doc.TipoDocumento.Fiscal && !doc.TipoDocumento.EsCFE
				&& !doc.TipoDocumento.ImpresionEnRollo)
			{
				mapeoLocal = PreparePrintDocument(IDsHelper.GetEntityID(doc), IDsHelper.GetReferenceEntityID(doc, x => x.TipoDocumento), new EntityID<POS>(idPos), doc.CantLineas,
					null, null, null);

				var q = Context.EmptyDocumentoSet.Where(x => x.IDDocumento == doc.IDDocumento)
						.Select(x => new
						{
							Serie = x.SerieInterna,
							Numero = x.NumeroInterno,
							FechaDocumento = x.FechaDocumento,
							FechaImpresion = x.FechaImpresion
						}).FirstOrDefault();

				doc.SerieInterna = q.Serie;
				doc.NumeroInterno = q.Numero;
				doc.FechaDocumento = q.FechaDocumento;
				doc.FechaImpresion = q.FechaImpresion;
			}

			if (!doc.FechaImpresion.HasValue) doc.FechaImpresion = CommonFacade.FechaActual();
			return new Tuple<Documento, MapeoImpresoraLocal>(doc, mapeoLocal);
		}

		private Documento GetDocumentForPrintOMS(long idDocumento)
		{
			// Looks up the document by id only, with no branch filter, and includes TipoDocumento.
			// It returns null when no row matches.
			var doc = Context.EmptyDocumentoSet.Include(x => x.TipoDocumento).
				Where(d => d.IDDocumento == idDocumento).
				FirstOrDefault();

			return doc;
		}
		#endregion
		#region Métodos proxy del DAO

		public SerieNumero GetSiguienteNumeroPreimpreso(EntityID<FormularioNumerador> impresora, bool impresionEnRollo, bool doUpdate = true)
		{
			// Sends doUpdate as Do_Update and reads the Serie and Numero output parameters once
			// the procedure has run. The overload further down passes false.
			var SpCommand = Context.ExecuteStoreProcedure("GetSiguienteNumeroPreimpreso", 30, 
				new StoredProcedureParameter("ID_Impresora", impresora.ID, DbType.Int64, false, ParameterDirection.Input),
				new StoredProcedureParameter("Impresion_Rollo", impresionEnRollo, DbType.Boolean, false, ParameterDirection.Input),
				new StoredProcedureParameter("Do_Update", doUpdate, DbType.Boolean, false, ParameterDirection.Input),
				new StoredProcedureParameter("Serie", "", DbType.String, false, ParameterDirection.Output),
				new StoredProcedureParameter("Numero", 0, DbType.Int64, false, ParameterDirection.Output));

			string serie = (string)SpCommand.Parameters["Serie"].Value;
			long numero = (long)SpCommand.Parameters["Numero"].Value;
			return new SerieNumero { Serie = serie, Numero = numero };
		}

		
		/// <summary>
		/// Obtiene la siguiente serie en letras a partir de la serie dada
		/// </summary>
		private string GetNextNumeroSerieDocumento(string serieImpresora) 
		{
			// Treats the series as a bijective base-26 number with A=1 … Z=26, adds one, and
			// writes it back in letters.
			char[] serieOriginal = serieImpresora.ToArray();
			string abecedario = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			var abcdeLength = abecedario.Length;

			int letraNueva = 0;
			for (int i = serieOriginal.Length - 1; i >= 0; i--)
				letraNueva += (abecedario.IndexOf(serieOriginal[i]) + 1) * (int)Math.Pow(abcdeLength, serieOriginal.Length - i - 1);

			string nuevaSerie = "";
			// Dividing and then subtracting one keeps the letters bijective. For 52: 52%26=0 gives
			// A, then 52/26-1=1 gives B, so the result is "BA". "Z" becomes "AA", and an empty
			// series becomes "A".
			for (var pos = letraNueva; pos >= 0; pos = pos / abcdeLength - 1)
			{
				var nuevaLetra = pos % abcdeLength;
				nuevaSerie = abecedario[(int)nuevaLetra] + nuevaSerie;
			}

			return nuevaSerie;
		}


		internal SucursalNumeradorDoc GetSucursalNumeradorDocumento(EntityID<TipoDocumento> tipoDocumento)
		{
			if (Sucursal == null) throw new ErrorDeProgramacionException("Este método solo puede ser llamado desde el Sales");
			// Returns the first non-temporary numerator of this document type for the branch, or
			// null if there is none.
			return Context.EmptySucursalNumeradorDocSet.Where(x => x.IDTipoDocumento == tipoDocumento.ID
				&& x.IDSucursal == Sucursal.ID && x.EsTemporal == false).FirstOrDefault();
		}

		public SerieNumero GetSiguienteNumeroDocumento(EntityID<TipoDocumento> tipoDocumento)
		{
			if (Sucursal == null) throw new ErrorDeProgramacionException("Este método solo puede ser llamado desde el Sales");

			var q = Context.EmptySucursalNumeradorDocSet.Where(x => x.IDTipoDocumento == tipoDocumento.ID
				&& x.IDSucursal == Sucursal.ID && x.EsTemporal == false);

			var datos = q.Select(x => new { SerieInt = x.SerieInt, NumeroInt = x.NumeroInt }).FirstOrDefault();
			// Returns null when the branch has no numerator. Otherwise the next number is
			// NumeroInt plus one, for example 41 gives 42. Nothing is saved here.
			if (datos == null) return null;
			else {
				return new SerieNumero
				{
					Serie = datos.SerieInt,
					Numero = datos.NumeroInt + 1
				};
			}
		}

		/// <summary>
		/// Realiza una operación similar en filosofía a GetSiguienteNumeroPreimpreso pero
		/// SIN actualizar el numero preimpreso en la impresora. Se usa cuando se imprime un comprobante en rollo 
		/// (ej. ReciboCobro)
		/// </summary>
		public SerieNumero GetSiguienteNumeroPreimpreso(EntityID<TipoDocumento> idTipoDocumento, EntityID<POS> idPos)
		{
			if (idTipoDocumento == null) throw new ArgumentNullException("idTipoDocumento");
			TipoDocumento t = Context.EmptyTipoDocumentoSet.Single(x => x.IDTipoDocumento == idTipoDocumento.ID);

			var configCommon = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
			MapeoImpresoraLocal mapeoLocal = configCommon.FindMapeoImpresoraLocal(idTipoDocumento, idPos);
			if (mapeoLocal == null) 
			{
				throw new BusinessException(String.Format(Messages.ConfiguracionImpresoras_MapeoImpresoraNotFound, t.Nombre), ExceptionType.LogicException);
			}
			// The POS mapping must point to a virtual printer with a non-zero id, because that id
			// is used as the numerator of the stored procedure.
			if (!mapeoLocal.IDImpresoraVirtual.HasValue || mapeoLocal.IDImpresoraVirtual == 0) throw new BusinessException(Messages.ConfiguracionImpresoras_Error, ExceptionType.LogicException);
			// Passes the roll flag from the document type along with doUpdate false.
			SerieNumero sn = GetSiguienteNumeroPreimpreso(new EntityID<FormularioNumerador>(mapeoLocal.IDImpresoraVirtual.Value), t.ImpresionEnRollo, false);
			return sn;



		}

		#endregion
		#region IImprimible

		



		public List<MileLio.Commons.Interfaces.Imprimible> GetImprimibleInterfaces()
		{
			try
			{
				List<Imprimible> list = new List<Imprimible>();

				var configCommon = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);

				// Each configured type needs a public parameterless constructor. Any failure
				// during lookup or construction is wrapped in a BusinessException with a resource
				// message.
				var types = configCommon.GetExtensionesTypes(typeof(Imprimible));
				foreach (var type in types)
				{
					list.Add((Imprimible)type.GetConstructor(Type.EmptyTypes).Invoke(null));
				}
				return list;
			}
			catch (Exception ex)
			{
				string exceptionMsg = ResourceHelper.GetExceptionMsg("GetImprimibleInterfacesException");
				throw new BusinessException(exceptionMsg, ex, ExceptionType.BusinessException);
			}

		}

		public Imprimible GetImprimible(long id)
		{
			// Builds new instances of every configured Imprimible on each call and returns the
			// first one whose GetImprimibleID matches. It returns null when none matches.
			var imprimibles = GetImprimibleInterfaces();

			foreach (var imp in imprimibles)
			{
				if (imp.GetImprimibleID() == id)
					return imp;
			}

			return null;
		}

		#endregion

	}
}
