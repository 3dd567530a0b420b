/*
 * Builds a sales summary per company and branch from the VW_VENTAS_POR_DOCUMENTO view, filtered by
 * document date, a list of company IDs and optionally one branch. The database groups and sums the
 * rows in one of two ways: per document currency, or merged into local-currency totals. The list
 * is then completed in memory with each company's name and, for local-currency totals, that
 * company's currency fields.
 */
namespace MileLio.Common.BL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Entities;
    using BL.Model;
    using Commons;
    using Commons.Utils;
    using Server.BL.Model.ReportsDTO;


    public partial class FacturacionCommonMgr : BLManager
    {
        public List<RptResumenVentas> GetResumenVentas(List<long> idsEmpresa, DateTime fechaDesde, DateTime? fechaHasta, bool convertToMonedaLocal, EntityID<Sucursal> sucursal = null)
        {
            // An empty list is allowed and matches no rows, so the result is empty.
            if (idsEmpresa == null) throw new ArgumentNullException("idsEmpresa");

            // redondeo las fechas
            fechaDesde = fechaDesde.GetDateFloor();
            fechaHasta = fechaHasta.GetDateCeilingOrMaxDate();

            // A null branch yields -1, which the filter below treats as "any branch".
            long idSucursal = sucursal.GetIDOrMenos1IfNull();

            var query = this.Context.VW_VENTAS_POR_DOCUMENTO
                            .Where(f => f.Fecha_Documento >= fechaDesde
                                && f.Fecha_Documento <= fechaHasta
                                && idsEmpresa.Contains(f.id_Empresa)
                                && (idSucursal == -1 || f.id_sucursal == idSucursal));

            List<RptResumenVentas> resumenes;

            if (convertToMonedaLocal)
            {
                // Currency is left out of the key, so sales in different currencies for one branch
                // merge into one row, using the local-currency (ML) columns. Tax is total with VAT
                // minus total without: a document of 121 with 100 net adds 21. Units are summed as
                // double and truncated to long.
                resumenes = query.GroupBy(f => new { f.id_Empresa, f.Sucursal, f.Sucursal_Codigo, f.id_sucursal })
                            .Select(resumen => new RptResumenVentas
                            {
                                EmpresaID = resumen.Key.id_Empresa,
                                SucursalNombre = resumen.Key.Sucursal,
                                SucursalCodigo = resumen.Key.Sucursal_Codigo,
                                SucursalID = resumen.Key.id_sucursal,
                                Importe = (decimal)resumen.Sum(x => x.Total_Final_Iva_Incl_ML ?? 0),
                                TotalImpuesto = (decimal)resumen.Sum(x => (x.Total_Final_Iva_Incl_ML ?? 0) - (x.Total_Sin_IVA_ML ?? 0)),
                                Unidades = (long)resumen.Sum(x => (double)(x.Unidades ?? 0))
                            }).ToList();
            }
            else
            {
                // Currency is part of the key, so a branch that sold in two currencies yields two
                // rows, each summed in its own currency.
                resumenes = query.GroupBy(f => new { f.id_Empresa, f.Sucursal, f.Sucursal_Codigo, f.id_sucursal,  f.ID_Moneda, f.Moneda, f.Moneda_Nombre })
                         .Select(resumen => new RptResumenVentas
                         {
                             EmpresaID = resumen.Key.id_Empresa,
                             SucursalNombre = resumen.Key.Sucursal,
                             SucursalCodigo = resumen.Key.Sucursal_Codigo,
                             SucursalID = resumen.Key.id_sucursal,
                             MonedaID = resumen.Key.ID_Moneda,
                             MonedaNombre = resumen.Key.Moneda_Nombre,
                             MonedaSimbolo = resumen.Key.Moneda,
                             Importe = resumen.Sum(x => x.Total_Final_Iva_Incl ?? 0),
                             TotalImpuesto = resumen.Sum(x => (x.Total_Final_Iva_Incl ?? 0) - (x.Total_Sin_IVA ?? 0)),
                             Unidades = (long)resumen.Sum(x => (double)(x.Unidades ?? 0))
                         }).ToList();
            }

            // All companies are loaded, not only those requested; Moneda is included because its
            // fields are read below.
            var empresas = Context.EmptyEmpresaSet.Include(x => x.Moneda).ToList();

            foreach (var empresa in empresas)
            {
                // A summary whose company is not in this set keeps an unset name.
                resumenes.Where(x => x.EmpresaID == empresa.ID).ToList().ForEach(x => x.EmpresaNombre = empresa.Nombre);

                //Si se específica que se quiere convertir todos los valores a la moneda del cliente
                //Grupo el resultado y para cada registro cargo el campo Importe que proviene de una columna de la tabla ya convertida a la Moneda del cliente.
                if (convertToMonedaLocal)
                {
                    // The local-currency grouping left the currency fields unset; they are filled
                    // from the company's currency, which must be loaded for each matching company.
                    resumenes.Where(x => x.EmpresaID == empresa.ID).ToList().ForEach(x =>
                    {
                        x.MonedaID = empresa.Moneda.ID;
                        x.MonedaNombre = empresa.Moneda.Nombre;
                        x.MonedaSimbolo = empresa.Moneda.Simbolo;
                    });
                }
            }

            return resumenes;
        }
    }
}
