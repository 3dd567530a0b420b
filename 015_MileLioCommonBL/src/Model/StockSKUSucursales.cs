using System;
using System.Collections;
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Common.BL.Model
{
    public class StockSKUSucursales
    {
        /// <summary>
        /// Amounts smaller than this in absolute value count as zero for the totals and the
        /// all-zero flag.
        /// </summary>
        public const double minStockAsZero = 0.01;

        public StockSKUSucursales()
        {
        }
        public StockSKUSucursales(long idSkuEmpresa)
        {
            this.IDSkuEmpresa = idSkuEmpresa;
        }
        private SKUEmpresa _SKU;
        SKUEmpresaSelectionData _SKUEmpresaData;
        /// <summary>
        /// Values are boxed doubles; a missing key reads as null, which the getters turn into 0.
        /// </summary>
        Hashtable stockSursalesDeposito = new Hashtable();
        Hashtable stockSursalesTransito = new Hashtable();
        Hashtable stockSursalesReservado = new Hashtable();
        Hashtable stockSursalesAuditoria = new Hashtable();
        Hashtable VentaSursales = new Hashtable(); 
        HashSet<Sucursal> _sucursales = new HashSet<Sucursal>();
        bool _TodosLosStocksSonCero = true; 
        double _stockTotal = 0;
        double _stockTotalReservado = 0;
        double _stockTotalTransito = 0;
        double _ventaTotal = 0;
        double _stockTotalAuditoria = 0;

        public SKUEmpresa SKU
        {
            get
            {
                return _SKU;
            }
            set
            {
                this._SKU = value;
                if (value != null) this.IDSkuEmpresa = value.ID;
            }
        }
        public SKUEmpresaSelectionData SKUData
        {
            get
            {
                return _SKUEmpresaData;
            }
            set
            {
                this._SKUEmpresaData = value;
                if (value != null) this.IDSkuEmpresa = value.ID;
            }
        }
        public long IDSkuEmpresa { get; set; }

        public HashSet<Sucursal> Sucursales
        {
            get { return _sucursales; }
        }
        /// <summary>
        /// A repeat call for the same branch overwrites its per-branch entries but adds to the
        /// totals again, so that branch is counted twice in StockTotal.
        /// </summary>
        public void SetStockSucursal(Sucursal sucursal, double stockDeposito, double stockTransito, double stockReservado, double stockAuditoria)
        {
            stockSursalesDeposito[sucursal.IDSucursal] = stockDeposito;
            stockSursalesReservado[sucursal.IDSucursal] = stockReservado;
            stockSursalesAuditoria[sucursal.IDSucursal] = stockAuditoria;
            // Transit is stored only when non-zero; a missing entry reads back as 0 anyway.
            if (stockTransito != 0)
                stockSursalesTransito[sucursal.IDSucursal] = stockTransito;
            _sucursales.Add(sucursal);
            // Snapping happens after storing, so the hashtables keep raw values while the totals
            // and flag use snapped ones. A depot of 0.005 reads back as 0.005 but adds 0 to
            // StockTotal and leaves the flag true. Audit is added to its total unsnapped.
            if (Math.Abs(stockDeposito) < minStockAsZero) stockDeposito = 0;
            if (Math.Abs(stockTransito) < minStockAsZero) stockTransito = 0;
            if (Math.Abs(stockReservado) < minStockAsZero) stockReservado = 0;

            // Reserved and audit amounts do not affect the flag; only depot or transit can clear
            // it here.
            if ((stockDeposito != 0 || stockTransito != 0) && _TodosLosStocksSonCero)
                _TodosLosStocksSonCero = false;
            _stockTotal += stockDeposito;
            _stockTotalReservado += stockReservado;
            _stockTotalTransito += stockTransito;
            _stockTotalAuditoria += stockAuditoria;
        }
        public void SetStockSucursal(ConsultaStock consulta)
        {
            // Uses CantEnTransitoEnviada as the transit amount and requires consulta.Sucursal to
            // be non-null, since its IDSucursal is read.
            SetStockSucursal(consulta.Sucursal, consulta.CantDeposito, consulta.CantEnTransitoEnviada,consulta.CantReservada, consulta.CantEnAuditoria);
        }
        public void AddVentaSucursal(long idSucursal, double unidadesVenta)
        {
            // Accumulates rather than overwrites: adding 3 and then 2 for the same branch gives 5.
            VentaSursales[idSucursal] = ((double?)VentaSursales[idSucursal] ?? 0) + unidadesVenta;
            // No 0.01 threshold here: any non-zero sale, even 0.001, clears the flag.
            if (unidadesVenta != 0 && _TodosLosStocksSonCero)
                _TodosLosStocksSonCero = false;
            _ventaTotal += unidadesVenta;
        }
        public double GetStockSucursal(long idSucursal)
        {
            return ((double?)stockSursalesDeposito[idSucursal]) ?? 0;
        }
        public double GetStockTransitoSucursal(long idSucursal)
        {
            return ((double?)stockSursalesTransito[idSucursal]) ?? 0;
        }
        public double GetStockReservadoSucursal(long idSucursal)
        {
            return ((double?)stockSursalesReservado[idSucursal]) ?? 0;
        }
        public double GetStockAuditoriaSucursal(long idSucursal)
        {
            return ((double?)stockSursalesAuditoria[idSucursal]) ?? 0;
        }
        public double GetVentaSucursal(long idSucursal)
        {
            return ((double?)VentaSursales[idSucursal]) ?? 0;
        }
        public bool TodosLosStocksSonCero
        {
            get { return _TodosLosStocksSonCero; }
        }

        public bool Selected { get; set; }

        public double StockTotal
        {
            get { return _stockTotal; }
        }
        public double StockTotalTransito
        {
            get { return _stockTotalTransito; }
        }
        public double StockTotalReservado
        {
            get { return _stockTotalReservado; }
        }
        public double StockTotalAuditoria
        {
            get { return _stockTotalAuditoria; }
        }
        
        public double VentaTotal
        {
            get { return _ventaTotal; }
        }
    }
}
