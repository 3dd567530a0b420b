/*
 * Links and unlinks products to one company in a single call. Unlinking runs first: for each
 * selected product, its company SKUs are checked against prices, invoice lines, delivery-note
 * lines and order lines, and any hit throws a business exception; otherwise the SKUs and the link
 * are marked for deletion. Linking then loads the chosen products with their company links and
 * barcodes, creates any missing link with the given tax, saves each product, and can copy barcodes
 * over from other companies' matching SKUs. The returned tuple counts links created and links
 * removed.
 */
namespace MileLio.Server.BL
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using MileLio.Commons.Exceptions;
  using MileLio.Commons.Utils;
  using MileLio.Entities;

  using MileLio.Commons.Properties;

  internal partial class ProductoMgr : ServerBLManager
  {
    /// <summary>
    /// Item1 counts only links created; Item2 counts only links removed. For example, three
    /// products to assign, one already linked, gives Item1 = 2.
    /// </summary>
    internal Tuple<int, int> AsignarProductosAEmpresa(List<ProductoSelectionData> productosAsignados, List<ProductoSelectionData> productosDesAsignados, EntityID<Empresa> emp, EntityID<Impuesto> imp, bool agregarCodigosEmpresas)
    {
      if (emp == null)
      {        
        throw new BusinessException(Messages.AsignarProductosAEmpresa_EmptyEmpresa, ExceptionType.Validation);
      }

      if (imp == null)
      {
       throw new BusinessException(Messages.AsignarProductosAEmpresa_EmptyImpuesto, ExceptionType.Validation);
      }

      int productosAsignadosAEmp = 0;
      int productosDesAsignadosDeEmp = 0;

      List<UnidadGestion> _unidadesGestion = Context.EmptyUnidadGestionSet.ToList();
      List<Talle> listTal = Context.EmptyTalleSet.ToList();

      
      // First throws if no company has this ID; the name is used only in the error messages below.
      string nombreEmp = Context.EmptyEmpresaSet
         .Where(x => x.IDEmpresa == emp.ID)
         .Select(x => x.Nombre).First();

      foreach (ProductoSelectionData prod in productosDesAsignados)
      {
        ProductoEmpresa prodEmp = Context.EmptyProductoEmpresaSet
          .Include(x => x.SKUsEmpresa)
          .SingleOrDefault(x => x.IDProducto == prod.ID && x.IDEmpresa == emp.ID);
        
        // Products with no link to this company are skipped and not counted.
        if (prodEmp != null)
        {
          //Obtengo los IDs de los SKUsEmpresa que pertenecen al producto empresa.
          var skusProdEmpresa = Context.ALL_SKU_INFO
            .Where(x => x.ID_Producto_Empresa == prodEmp.ID)
            .Select(x => x.ID_SKU_Empresa)
            .Distinct()
            .ToList();

          // Each check below joins a table to the SKU IDs and needs just one row, so
          // FirstOrDefault serves as an existence test; the order of the checks (prices, invoices,
          // delivery notes, orders) decides which message is reported.
          var precio = Context.EmptyPrecioSKUSet
             .Join(
               skusProdEmpresa,
               precio => precio.IDSKUEmpresa,
               s => s,
               (precio, s) => precio
             ).FirstOrDefault();

          if (precio != null)
            throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.DesasignarProductoEmpresa_WithPrecios, prod.CodigoInterno, nombreEmp), ExceptionType.InvalidData);
         
          var linea = Context.EmptyFacturaLineaSet
            .Join(
              skusProdEmpresa,
              linea => linea.IDSKUEmpresa,
              s => s,
              (linea, s) => linea
            ).FirstOrDefault();

          if (linea != null)
            throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.DesasignarProductoEmpresa_UsadoEnFacturas, prod.CodigoInterno, nombreEmp), ExceptionType.InvalidData);

          var remL = Context.EmptyRemitoLineaSet
            .Join(
              skusProdEmpresa,
              linea => linea.IDSKUEmpresa,
              s => s,
              (linea, s) => linea
            ).FirstOrDefault();

          if (remL != null)
            throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.DesasignarProductoEmpresa_UsadoEnRemitos, prod.CodigoInterno, nombreEmp), ExceptionType.InvalidData);

          var pedL = Context.EmptyPedidoSKUSet
            .Join(
              skusProdEmpresa,
              linea => linea.IDSKUEmpresa,
              s => s,
              (linea, s) => linea
            ).FirstOrDefault();

          if (pedL != null)
            throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.DesasignarProductoEmpresa_UsadoEnPedidos, prod.CodigoInterno, nombreEmp), ExceptionType.InvalidData);

          List<SKUEmpresa> skus;

          // The company SKUs are marked for deletion before the link that owns them.
          skus = Context._EmptySKUEmpresaSet.Where(x => skusProdEmpresa.Contains(x.IDSKUEmpresa)).ToList();

          skus.ForEach(x => Context.DeleteObject(x));

          Context.DeleteObject(prodEmp);
          productosDesAsignadosDeEmp++;
        }
      }

      List<long> ids = productosAsignados.Select(x => x.ID).ToList();
      // Loads links, SKUs and each company SKU's barcodes so the barcode copy below can read other
      // companies' codes; IDs with no matching product are silently dropped.
      var todos = Context.EmptyProductoSet.Include(x => x.ProductosEmpresa).Include(x => x.SKUs)
        .Include(x=> x.ProductosEmpresa[0].SKUsEmpresa[0] .CodigosBarras)
        .Where(x => ids.Contains(x.IDProducto)).ToList();

      foreach (Producto prod in todos)
      {
        // An existing link is reused as is, so its tax is not changed to imp.
        ProductoEmpresa prodEmp = prod.ProductosEmpresa.Where(x => x.IDEmpresa == emp.ID).FirstOrDefault();

        if (prodEmp == null)
        {
          prodEmp = new ProductoEmpresa {
            IDProducto = prod.ID,
            IDEmpresa = emp.ID,
            IDImpuesto = imp.ID
          };
          Context.ApplyChanges(prodEmp);
          productosAsignadosAEmp++;
        }

        SaveProducto(prod);
        if (agregarCodigosEmpresas)
         foreach (SKUEmpresa newSkuEmp in prodEmp.SKUsEmpresa)
         {
            // Collects barcodes from the same product SKU with the same quality held by other
            // companies. For example, if this is SKU 7 quality A and another company's SKU 7
            // quality A has codes X and Y, both become candidates.
            List<CodigoBarra> codigosBarrasAAgregar = prod.SKUs.SelectMany(s=> s.SKUsEmpresa, (s, skuEmp)=> new { s, skuEmp }).SelectMany(c=> c.skuEmp.CodigosBarras, (c, cod)=> new { c, cod }).Where(c=> c.c.s.ID == newSkuEmp.SKU.ID && c.c.skuEmp.IDEmpresa!= emp.ID && c.c.skuEmp.IDCalidad == newSkuEmp.IDCalidad)
            .Select(c=> c.cod).ToList();

             foreach (CodigoBarra codigo in codigosBarrasAAgregar)
             {
                // The check sees codes added earlier in this loop, so two candidates with the same
                // text add only one barcode.
                bool contiene = newSkuEmp.CodigosBarras.Any(x=> x.CodigoBarras.Equals(codigo.CodigoBarras));
                if (!contiene)
                {
                  // Only the barcode text and supplier are copied; the new row belongs to this
                  // company's SKU.
                  CodigoBarra cbNuevo = new CodigoBarra {
                    CodigoBarras = codigo.CodigoBarras,
                    IDProveedor = codigo.IDProveedor
                  };
                  newSkuEmp.CodigosBarras.Add(cbNuevo);
                  Context.ApplyChanges(cbNuevo);
                  Context.ApplyChanges(newSkuEmp);
                }
             }
         }
      }

      return new Tuple<int, int>(productosAsignadosAEmp, productosDesAsignadosDeEmp);
    }
  }
}
