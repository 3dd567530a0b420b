/*
 * Holds the stock figures of one SKU in one branch and warehouse. Assigning the SKU data, Sucursal
 * or Deposito object also copies its ID into the matching ID property, while assigning null leaves
 * the last ID in place. SetAllZero, SetZeroIfMinValue and AreAllZero all work on the same six
 * quantities and leave CantEnOrdenWeb, CantEnAuditoria and CantidadAMover untouched.
 */
using System;
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Entities;

namespace MileLio.Common.BL.Model
{
    public class ConsultaStock
    {
        SKUEmpresaSelectionData _SKUEmpresaData;
        Sucursal _Sucursal;
        Deposito _Deposito;

        public SKUEmpresaSelectionData SKUEmpresaData
        {
            get
            {
                return _SKUEmpresaData;
            }
            set
            {
                _SKUEmpresaData = value;
                // A null value clears the reference but keeps the previous IDSkuEmpresa.
                if (value != null)
                    this.IDSkuEmpresa = value.ID;
            }
        }
        public Sucursal Sucursal
        {
            get { return _Sucursal; }
            set
            {
                _Sucursal = value;
                if (value != null) this.IDSucursal= value.ID;
            }
        }
        public Deposito Deposito
        {
            get { return _Deposito; }
            set
            {
                _Deposito = value;
                if (value != null) this.IDDeposito=value.ID;
            }
        }

        public DepositoUbicacion Ubicacion { get; set; }

        public long IDSkuEmpresa { get; set; }
        public long IDSucursal { get; set; }
        public long IDDeposito { get; set; }
        public double CantDeposito { get; set; }
        public double CantReservada { get; set; }
        public double CantPedida { get; set; }
        public double CantEnOrdenWeb { get; set; }
        public double CantARemitir { get; set; }
        public double CantEnTransitoRecibir { get; set; }
        public double CantEnTransitoEnviada { get; set; }
        public double CantEnAuditoria { get; set; }
        /// <summary>
        /// Derived, not stored: CantDeposito 10, CantReservada 3 and CantPedida 5 give 10 - 3 + 5 =
        /// 12.
        /// </summary>
        public double CantDisponibleTeorica { 
            get { return this.CantDeposito - this.CantReservada + this.CantPedida; }
        }
        public double CantidadAMover { get; set; }

        /// <summary>
        /// Needs SKUEmpresaData to be set, since it reads CodigoInterno from it.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} Suc{1} Dep{2} ({3})",
                SKUEmpresaData.CodigoInterno, IDSucursal, IDDeposito, CantDeposito);
        }

        public void SetAllZero()
        {
            CantDeposito = 0; 
            CantReservada = 0;
            CantPedida = 0;
            CantARemitir = 0;
            CantEnTransitoRecibir = 0;
            CantEnTransitoEnviada = 0;
        }
        /// <summary>
        /// Snaps floating-point residue to zero: 0.004 and -0.009 become 0, while 0.01 is kept.
        /// </summary>
        public void SetZeroIfMinValue()
        {
            if (Math.Abs(CantDeposito) < 0.01) CantDeposito = 0;
            if (Math.Abs(CantReservada) < 0.01) CantReservada = 0;
            if (Math.Abs(CantPedida) < 0.01) CantPedida = 0;
            if (Math.Abs(CantARemitir) < 0.01) CantARemitir = 0;
            if (Math.Abs(CantEnTransitoRecibir) < 0.01) CantEnTransitoRecibir = 0;
            if (Math.Abs(CantEnTransitoEnviada) < 0.01) CantEnTransitoEnviada = 0;
        }
        /// <summary>
        /// Uses exact comparison, so a value such as 0.001 counts as non-zero unless
        /// SetZeroIfMinValue ran first.
        /// </summary>
        public bool AreAllZero()
        {
            if (CantDeposito != 0 || 
            CantReservada != 0 ||
            CantPedida != 0 ||
            CantARemitir != 0 ||
            CantEnTransitoRecibir != 0 ||
            CantEnTransitoEnviada != 0)
				return false;
			return true;
        }
    }
}
