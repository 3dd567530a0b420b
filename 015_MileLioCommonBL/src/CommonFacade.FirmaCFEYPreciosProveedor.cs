/*
 * Removes a document's form records and electronic-invoice (CFE) signature, checks whether a
 * document has stored CFE data, reads and upserts supplier prices, and raises client notice
 * counters. Each public method opens its own context with CreateNewContext, builds managers from
 * the caller's user, company and branch, stages its changes and commits them with one SaveChanges
 * at the end. Most methods pass failures through BLExceptionHandler.HandleException.
 * GetPreciosProveedor and UpdateEstadoCliente have no such wrapper, so their exceptions surface
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using System.Linq.Expressions;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region Public Methods


        public void EliminarDocumentosFormulariosFactura(EntityID<Documento> documento)
        {
            try
            {
                if (documento == null) throw new ArgumentNullException("documento");

                using (var context = CreateNewContext())
                {
                    var mgr = new DocumentoCommonMgr(context, CallerUser, Empresa, Sucursal);
                    // Unlike the same call in EliminarFirmaCFE, this passes true as the second
                    // argument, and no CFE data or signer record is touched.
                    mgr.EliminarDocumentoFormularios(documento, true);

                    context.SaveChanges();
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        public bool IsDocumentoFirmado(EntityID<Documento> idDocumento)
        {
            try
            {
                if(idDocumento == null)
                {
                    throw new ArgumentNullException("idDocumento");
                }
                using (var context = CreateNewContext())
                {
                    // A document counts as signed only if an EmptyCFE_DATA row exists for its ID;
                    // the signer's own state is not consulted.
                    return context.EmptyCFE_DATA.Any(x => x.IDDocumento == idDocumento.ID);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        public void EliminarFirmaCFE(EntityID<Documento> idDocumento)
        {
            try
            {
                if (idDocumento == null) throw new ArgumentNullException("idDocumento");

                using (var context = CreateNewContext())
                {
                    var facturador = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal).GetFirmador();
                    
                    // The state comes from the signer, not the local table; null means the signer
                    // has no record, and the method then throws.
                    var estadoFactura = facturador.GetEstadoFactura(idDocumento.ID);
                    if (estadoFactura == null)
                        throw new BusinessException(StringUtils.FormatString("El documento {0} no está firmado", idDocumento.ID), ExceptionType.Error);

                    // A rejected invoice skips both checks below and goes straight to deletion.
                    // Any state other than the two accepted ones, such as a pending one, also
                    // passes without a check.
                    if(estadoFactura != EstadoCFE.Rechazada)
                    {
                        var cfeData = context.EmptyCFE_DATA.Where(x => x.IDDocumento == idDocumento.ID).FirstOrDefault();
                        
                        if ((estadoFactura == EstadoCFE.AceptadaElectronicamente || estadoFactura == EstadoCFE.AceptadaConObservaciones) 
                            && cfeData == null)
                            throw new BusinessException("El comporbante está aceptado, debe levantar la firma", ExceptionType.Error);
                        // cfeData cannot be null here for accepted states, because the previous
                        // check already threw in that case. For other states the && short-circuits
                        // before cfeData is dereferenced.
                        if ((estadoFactura == EstadoCFE.AceptadaElectronicamente || estadoFactura == EstadoCFE.AceptadaConObservaciones) && 
                            cfeData.Estado != EstadoCFE.Rechazada)
                            throw new BusinessException("Solo puede eliminar CFE Rechazados", ExceptionType.Error);
                        
                    }

                    // Form records are removed first, then local CFE data, then the signer's
                    // invoice, and a single SaveChanges commits the context's changes.
                    var docMgr = new DocumentoCommonMgr(context, CallerUser, Empresa, Sucursal);
                    docMgr.EliminarDocumentoFormularios(idDocumento);
                    docMgr.EliminarCFEData(idDocumento);
                    facturador.DeleteFactura(idDocumento.ID);
                    
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }


        public List<PrecioProveedor> GetPreciosProveedor(EntityID<Proveedor> proveedorID)
        {
            if (proveedorID == null) throw new ArgumentNullException("idProveedor");

            using (var context = CreateNewContext())
            {
                // Returns every price row for the supplier, or an empty list when there are none.
                return context.EmptyPrecioProveedorSet.Where(x => x.IDProveedor == proveedorID.ID).ToList();
            }
        }

        public void SavePreciosProveedor(List<PrecioProveedor> changes, EntityID<Proveedor> proveedorID)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var ProductoEmpIDs = changes.Select(x => x.IDProductoEmpresa).ToList();
                    // Loads all existing rows for this supplier and the batch's products in one
                    // query, so the loop below matches in memory rather than querying per item.
                    var ppReferenced = context.EmptyPrecioProveedorSet.Where(x => ProductoEmpIDs.Contains(x.IDProductoEmpresa) && x.IDProveedor.Equals(proveedorID.ID)).ToList();
                    foreach (var precioProv in changes)
                    {
                        var precioVigentePro = ppReferenced.Where(x => x.IDProductoEmpresa.Equals(precioProv.IDProductoEmpresa) && x.IDProveedor.Equals(proveedorID.ID)).FirstOrDefault();
                        if (precioVigentePro == null)
                        {
                            // A new row is applied exactly as given; proveedorID is not copied
                            // into its IDProveedor.
                            context.ApplyChanges(precioProv);
                        }
                        else
                        {
                            // Only Costo is copied onto the existing row, and other fields of the
                            // incoming entry are ignored. If one product appears twice in changes
                            // and already has a row, the last Costo wins. If it has no row, both
                            // entries are applied as new.
                            precioVigentePro.Costo = precioProv.Costo;
                            context.ApplyChanges(precioVigentePro);
                        }
                    }
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        public void UpdateEstadoCliente(List<long> idClientes, int sumarEstado = 1)
        {
            using (var context = CreateNewContext())
            {
                // IDs with no matching client are silently skipped.
                var clientes = context.EmptyClienteSet.Where(x => idClientes.Contains(x.IDCliente)).ToList();

                foreach (var cliente in clientes)
                {
                    // The guard reads tEstadoAvisos but the update writes EstadoAvisos. Clients
                    // with tEstadoAvisos of 3 or more are left unchanged. For example, with
                    // tEstadoAvisos at 2 and the default sumarEstado of 1, EstadoAvisos rises by
                    // 1.
                    if (cliente.tEstadoAvisos < 3)
                    {
                        // Tracking starts before the mutation, so the change is recorded and
                        // ApplyChanges treats it as an update.
                        cliente.StartTracking();
                        cliente.EstadoAvisos += sumarEstado;
                        context.ApplyChanges(cliente);
                    }
                }
                // Commits all client updates together, and runs even when no client qualified.
                context.SaveChanges();

            }
        }
        #endregion
    }
}
