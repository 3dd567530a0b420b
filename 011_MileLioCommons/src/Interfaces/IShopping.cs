/*
 * Extension that reports a sale, a cash count or a voided form to an external system and returns a
 * string. Each call also receives a parameter string, the payment-means and category mappings as
 * IMapeoCodigosSistema lists, and a DbConnection. ImprimirResultadoEnFactura is a flag read
 * alongside that result, and ReportarVenta carries an isRollbackFactura flag.
 */
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;

namespace MileLio.Commons.Interfaces
{
    public interface IShopping : IExtension
    {
        string CodeName { get; }
        bool ImprimirResultadoEnFactura { get; }

        string ReportarVenta(IFactura factura, bool isRollbackFactura, string parameters, List<IMapeoCodigosSistema> listaMapeosMP, List<IMapeoCodigosSistema> listaMapeosRubros, System.Data.Common.DbConnection sqlConnection);
        string ReportarCierreCaja(IArqueoCaja arqueo, string parameters, List<IMapeoCodigosSistema> listaMapeosMP, List<IMapeoCodigosSistema> listaMapeosRubros, System.Data.Common.DbConnection sqlConnection);
        string ReportarAnulacionFormulario(string serie, long numero, CondicionIVA condIVa, bool esDevolucion, DateTime fechaAnulacion, string parameters, List<IMapeoCodigosSistema> listaMapeosMP, List<IMapeoCodigosSistema> listaMapeosRubros, System.Data.Common.DbConnection sqlConnection);
    }    
}
