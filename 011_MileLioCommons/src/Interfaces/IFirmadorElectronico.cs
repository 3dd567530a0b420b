/*
 * Contract for an electronic-signing component. It signs documents, deletes them, reads or sets
 * their state by ID, sends pending ones and counts them, and reports or requests authorization
 * ranges and certificates. Several calls take an Action<string> callback for status messages,
 * optional in some. ImplementsGetSiguienteNumeroCFE lets a caller check support before calling
 * GetSiguienteNumeroCFE with an IFactura.
 */
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Data;

namespace MileLio.Commons.Interfaces
{
    public interface IFirmadorElectronico
    {
        void DeleteFactura(long iD, bool controlarFacturaNoFirmada = true);

        RetornoFirmaFactura FirmarFactura(IDocumentoSelectionData documento);

        /// <summary>
        /// Returns a nullable EstadoCFE, so a caller must handle null as well as a state.
        /// </summary>
        EstadoCFE? GetEstadoFactura(long iD);

        void MarcarFacturaParaNoFirmar(long iD);

        void EnvioFacturasPendientes(Action<string> ReplicationStatusCallBack = null);
        int GetCantidadFacturasPendientes(Action<string> ReplicationStatusCallBack, bool mostrarInfoEmpresa = false);

        List<EstadoCAE> MostrarAlertaCAEs(Action<string> ReplicationStatusCallBack);

        void MostrarAlertaCertificados(Action<string> ReplicationStatusCallBack);


        bool ImplementsGetSiguienteNumeroCFE();
        RetornoPrintFactura GetSiguienteNumeroCFE(IFactura factura);


        DateTime? GetMinFechaComprobanteEFacturaSinSincro();

        void SolicitarCAES(List<Tuple<int, int>> LstTipoCFE, string ruc, Action<string> ReplicationStatusCallBack = null);

        bool FirmadorRangoCAEsPorInstalacion();

        DataTable GetCAEs();

        List<EstadoCAE> GetEstadoCAEs();

        DataTable GetCertificadosElectronicos();
    }
}
