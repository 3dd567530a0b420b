/*
 * Document lookups for a business-logic manager: it attaches extra barcodes to remito lines, finds
 * a client's pending order units, builds numbering prefixes, finds the last printed or created
 * document at a POS, picks and fetches document types, and resolves a form numerator through a
 * printer mapping. Every query goes through the shared Context and is scoped by the manager's
 * Empresa or Sucursal where filtered. Sibling managers are created with the same context, user,
 * empresa and sucursal. Several lookups throw instead of returning null when a required row is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Common.BL;
using MileLio.Entities;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.ParamObjects;

namespace MileLio.Common.BL
{
    public partial class DocumentoCommonMgr : BLManager
    {
        
		public void LoadCodigoBarrasAdicional(RemitoSelectionData remito, List<long> idsSkuEmpresa)
		{
            // The empty dictionary is replaced by the query result below, so the initial
            // allocation never holds data.
            var dictCB = new Dictionary<long, List<CodigoBarraSelectionData>>();

            // Only non-internal barcodes of the given SKUs are read; grouping by IdSkuEmpresa
            // gives one list per SKU, so the dictionary keys cannot collide.
            dictCB = (from cb in Context.EmptyCodigoBarraSet
             where idsSkuEmpresa.Contains(cb.IDSKUEmpresa) && !cb.EsInterno
             select new CodigoBarraSelectionData
             {
                 IdCodigoBarra = cb.IDCodigoBarra,
                 CodigoBarras = cb.CodigoBarras,
                 IdProveedor = cb.IDProveedor,
                 CodigoProveedor = cb.Proveedor.Codigo !=null ? cb.Proveedor.Codigo : null,
                 IdSkuEmpresa = cb.IDSKUEmpresa
             })
             .GroupBy(x => x.IdSkuEmpresa)
             .ToDictionary
             (
                grupt => grupt.Key,
                grt => grt.ToList()
             );

            foreach (var item in remito.LineasList)
            {
                List<CodigoBarraSelectionData> cbsAux = null;
                // Lines whose SKU has no barcode, or is not in idsSkuEmpresa, keep their current
                // CodigosBarrasAdicionales; matches get the list ordered by IdCodigoBarra.
                if (dictCB.TryGetValue(item.IDSKUEmpresa, out cbsAux))
                    item.CodigosBarrasAdicionales = cbsAux.OrderBy(x => x.IdCodigoBarra).ToList();
            }
        }

		public List<RemitoSelectionData> GetRemitoByID(EntityID<Remito> remitoID)
		{
			// Wraps the id in a one-element list; a null id passes null as the id filter, and
			// every other filter is null with the last flag false.
			return GetRemitosByFilter(remitoID != null ? new List<long> { remitoID.ID } : null, null, null, null, null, null, null, null, null, null, null, false);
		}
		
		internal List<PedidoSKU> GetUnidadesPendienteCliente(Cliente cliente)
		{
			// A null client yields an empty list rather than an exception.
			if (cliente == null)
				return new List<PedidoSKU>();

			// Only the client's orders in the parcial state are considered.
			var pedidosPositivos = this.Context.EmptyPedidoSet
								.Where(x => x.IDCliente == cliente.ID
								&& (int)x.tEstado == (int)EstadoPedido.parcial)
								.Select(x => x.IDDocumento)
								.ToList();

			List<PedidoSKU> pedidosSkus = Context.EmptyPedidoSKUSet
						.Where(x => pedidosPositivos.Contains(x.IDPedido)).ToList();

			new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal)
				.GetSKUsEmpresaByIDs(pedidosSkus.Select(x => new EntityID<SKUEmpresa>(x.IDSKUEmpresa)).ToList(), false, false, false);

			var lstUnidades = new List<PedidoSKU>();

			foreach (var skuPed in pedidosSkus)
			{
				// Lines with zero or negative CantidadPendiente are left out.
				if (skuPed.CantidadPendiente > 0)
					lstUnidades.Add(skuPed);
			}

			return lstUnidades;
		}
		
        public string GetPrefijoDocumento(TipoDocumento tipoDocumento, Sucursal suc)
        {
            if(suc == null)
                throw new ErrorDeProgramacionException("Sucursal no puede ser NULL en GetPrefijoDocumento");
                
            // The result is the document type prefix followed by the branch prefix, e.g. "F" and
            // "01" give "F01".
            return tipoDocumento.Prefijo + suc.PrefijoNumeracion;
        }
        
        public EntityID<Factura> GetUltimaFacturaImpresaEnPos(bool facturaEsDevolucion, EntityID<POS> idPOS)
        {
            var idPosLong = idPOS.ID;
            // Keeps invoices of the requested return kind at this branch and POS that are not
            // Digital, not suspended, have no ValeVendido and have been printed; the newest by
            // FechaCreacion wins.
            var doc = Context.EmptyFacturaSet
                .Where(d => d.TipoDocumento.EsDevolucion == facturaEsDevolucion && d.IDSucursal == this.Sucursal.IDSucursal && d.IDPOS == idPosLong && d.TipoDocumento.tModo != (int)ModoTipoDocumento.Digital && !d.Suspendida && d.ValeVendido == null && d.FechaImpresion != null)
                .OrderByDescending(x => x.FechaCreacion)
                .Select(x => x.IDDocumento)
                .FirstOrDefault();

            // FirstOrDefault on a long id gives 0 when nothing matches, which is returned as null.
            return doc == 0L ? null : new EntityID<Factura>(doc);
        }
        
        public DocReimprimir GetUltimoDocumentoCreado(TipoDocumento tipoDocumento, long idPOS)
        {
            var r = Context.EmptyDocumentoSet.Where(d => d.IDTipoDocumento == tipoDocumento.ID && d.IDSucursal == Sucursal.IDSucursal && d.IDPOS == idPOS);

            switch (tipoDocumento.Tipo)
            {
                case TipoDoc.Factura:
                    // Suspended invoices are skipped; for fiscal types, or roll-printed types that
                    // are not CFE, only invoices with no Formularios qualify.
                    r = r.Where(x => !((Factura)x).Suspendida);
                    if (tipoDocumento.Fiscal || (tipoDocumento.ImpresionEnRollo && !tipoDocumento.EsCFE))
                        r = r.Where(x => !x.Formularios.Any());
                    break;

                // Other document kinds get no filter beyond type, branch and POS.
                case TipoDoc.Cuenta:
                    break;

                case TipoDoc.Pedido:
                    break;

                case TipoDoc.NotaCredito:
                    break;

                case TipoDoc.Orden:
                    break;
            }

            // Returns null when no document matches; EsCFE is true when CFEData exists, and Forms
            // carries the series and number of each preprinted form.
            return r.OrderByDescending(x => x.FechaCreacion).Select(d => new DocReimprimir
                {
                    EsCFE = d.CFEData == null ? false : true,
                    Serie = d.SerieInterna,
                    Numero = d.NumeroInterno,
                    Forms = d.Formularios.Select(f => new SerieNumero()
                        {
                            Serie = f.SeriePreImp,
                            Numero = f.NumeroPreImp
                        })
                })
                .FirstOrDefault();
        }
        
        public TipoDocumento GetTipoDocumentoPedido(Pedido p)
        {
            string codigoBuscar;
            var PedidoExterno = Enums.TipoDocumento_PedidoExterno_Code;
            var PedidoInterno = Enums.TipoDocumento_PedidoInterno_Code;
            var PedidoCliente = Enums.TipoDocumento_PedidoCliente_Code;
            var PedidoConsignacion = Enums.TipoDocumento_PedidoConsignacion_Code;
            
            // An order with a client uses the client code; otherwise the choice depends on whether
            // origin and destination branches share an empresa.
            if (p.ReferenceNulleableID(x => x.Cliente).HasValue)
                codigoBuscar = PedidoCliente;
            else
            {
                // Unloaded branch references are read from SucursalSet; Single throws unless
                // exactly one branch has that id.
                var empOrigen = p.SucursalOrigen != null ? p.SucursalOrigen.IDEmpresa : Context.SucursalSet.Single(x => x.IDSucursal == p.IDSucursalOrigen).IDEmpresa;
                var sucDestino = p.SucursalDestino != null ? p.SucursalDestino : Context.SucursalSet.Single(x => x.IDSucursal == p.IDSucursalDestino);
                var empDestino = sucDestino.IDEmpresa;
				
                if (empOrigen == empDestino)
                {
                    // Same empresa with a consignment destination gives PedidoConsignacion, same
                    // empresa otherwise gives PedidoInterno, and different empresas give
                    // PedidoExterno.
                    if(sucDestino.EsConsignacion)
                        codigoBuscar = PedidoConsignacion;
                    else
                        codigoBuscar = PedidoInterno;
                }
                else
                    codigoBuscar = PedidoExterno;
            }

            // Searches system-internal Pedido types by code without an empresa filter, and throws
            // when none exists.
            var tipoDoc = Context.TipoDocumentoSet.Where(x => x.InternoSistema && x.tTipo == (int)TipoDoc.Pedido && x.Codigo == codigoBuscar).FirstOrDefault();
            if (tipoDoc == null)
                throw new ErrorDeProgramacionException("No se encontró el Tipo de Documento: " + codigoBuscar);

            return tipoDoc;
        }

        public List<TipoDocumento> GetTiposDocumento(TipoDoc tipo)
        {
            // Returns types of the given kind for the current empresa, with RolesAutorizados
            // loaded, sorted by Nombre.
            return
                Context.EmptyTipoDocumentoSet
                    .FilterEmpresaAndBorrados(this.Empresa)
                    .Include(x => x.RolesAutorizados)
                    .Where(d => d.tTipo == (long)tipo)
                    .OrderBy(x => x.Nombre).ToList();
        }
        
        public TipoDocumento GetTipoDocumentoInterno(string tipoDocCode)
        {
            // Unlike the order lookup, this one is scoped by empresa and excludes deleted rows
            // through FilterEmpresaAndBorrados.
            var tipDoc = Context.EmptyTipoDocumentoSet
                .FilterEmpresaAndBorrados(this.Empresa)
                .Where(d => d.InternoSistema == true && d.Codigo == tipoDocCode)
                .FirstOrDefault();

            if (tipDoc == null)
                throw new ErrorDeProgramacionException(string.Format("No está definido el tipo de documento interno al sistema {0}", tipoDocCode));

            return tipDoc;
        }

        public FormularioNumerador GetFormularioNumerador(EntityID<TipoDocumento> idTipoDocumento, EntityID<POS> idPos)
        {
            var mapeoImpresora = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal)
                .FindMapeoImpresoraLocal(idTipoDocumento, idPos);

            // Without a local printer mapping for this type and POS, the type's name is read only
            // to build the BusinessException message.
            if (mapeoImpresora == null)
            {
                var n = Context.EmptyTipoDocumentoSet.Where(x => x.IDTipoDocumento == idTipoDocumento.ID).Select(x => x.Nombre).FirstOrDefault();
                throw new BusinessException(string.Format(Messages.ConfiguracionImpresoras_MapeoImpresoraNotFound, n), ExceptionType.Error);
            }

            // Returns the first numerator of the mapped virtual printer, or null if it has none.
            return Context.FormularioNumeradorSet.Where(x => x.IDImpresora == mapeoImpresora.IDImpresoraVirtual).FirstOrDefault();
        }
    }
}
