/*
 * Row types for sales reports: totals by company, branch and currency, sales by attribute value,
 * branch targets against actual results, sales per employee, and sales per article. Most members
 * are plain properties filled by report queries. The few derived members compute a net amount or a
 * price including tax, pick a target or result by two flags, or keep an ID in step with a related
 * object.
 */
using System;

namespace MileLio.Server.BL.Model.ReportsDTO
{


    public class RptResumenVentas
    {

        public string EmpresaNombre { get; set; }
        public long EmpresaID { get; set; }
        public string SucursalNombre { get; set; }
        public string SucursalCodigo { get; set; }
        public long SucursalID { get; set; }
        public string MonedaNombre { get; set; }
        public string MonedaSimbolo { get; set; }
        public long MonedaID { get; set; }

        public long Unidades { get; set; }
        public decimal Importe { get; set; }
        /// <summary>
        /// The net amount is computed on every read and is never stored: an Importe of 121 with a
        /// TotalImpuesto of 21 gives 100.
        /// </summary>
        public decimal ImporteSinIva => Importe - TotalImpuesto;
        public decimal TotalImpuesto { get; set; }

        public override string ToString()
        {
            return MonedaSimbolo ?? "ID_moneda:" + MonedaID.ToString() + " " + Importe.ToString();
        }
    }

    public class RptVentasPorAtributo
    {
        public string MonedaNombre { get; set; }
        public string MonedaSimbolo { get; set; }
        public long MonedaID { get; set; }
        public long IdValor { get; set; }
        public string NombreValor { get; set; }
        public double Unidades { get; set; }
        public decimal Importe { get; set; }

        public override string ToString()
        {
            return MonedaSimbolo ?? "ID_moneda:" + MonedaID.ToString() + " " + Importe.ToString();
        }
    }


    public class RptObjetivoSucursal
    {
        public long Id { get; set; }
        public string Sucursal { get; set; }
        public string Codigo { get; set; }
        public decimal ObjetivoPeriodoMonto { get; set; }
        public decimal ObjetivoDiaMonto { get; set; }
        public decimal ValorPeriodoMonto { get; set; }
        public decimal ValorDiaMonto { get; set; }
        public decimal ObjetivoPeriodoUnidades { get; set; }
        public decimal ObjetivoDiaUnidades { get; set; }
        public decimal ValorPeriodoUnidades { get; set; }
        public decimal ValorDiaUnidades { get; set; }
        public double? Dato1 { get; set; }

        /// <summary>
        /// The two flags choose one of four targets: monto picks amount over units, and periodo
        /// picks the whole period over the day. For example, GetObjetivo(false, true) returns
        /// ObjetivoPeriodoUnidades.
        /// </summary>
        public decimal GetObjetivo(bool monto, bool periodo)
        {
            if (monto)
                if (periodo)
                    return ObjetivoPeriodoMonto;                
                else
                    return ObjetivoDiaMonto;                
            else
            {
                if (periodo)
                    return ObjetivoPeriodoUnidades;
                else
                    return ObjetivoDiaUnidades;
            }
            
        }

        /// <summary>
        /// This uses the same flag layout as GetObjetivo, so calls with the same flags compare a
        /// target with its matching result.
        /// </summary>
        public decimal GetValor(bool monto, bool periodo)
        {
            if (monto)
                if (periodo)
                    return ValorPeriodoMonto;
                else
                    return ValorDiaMonto;
            else
            {
                if (periodo)
                    return ValorPeriodoUnidades;
                else
                    return ValorDiaUnidades;
            }

        }
    }


    public class RptVentasEmpleado
    {
        public string NombreApellidoEmpleado { get; set; }
        public string NombreUsuarioEmpleado { get; set; }
        public long NumeroEmpleado { get; set; }
        public decimal VentaMonto { get; set; }
        public long VentaUnidades { get; set; }
        public decimal VentaMontoSinIVA { get; set; }
    }

    public class RptVentasPorArticulo
    {
        public string MonedaNombre { get; set; }
        public string MonedaSimbolo { get; set; }
        public long MonedaID { get; set; }
        public double Unidades { get; set; }
        public decimal Importe { get; set; }
        public decimal ImporteML { get; set; }
        private MileLio.Entities.SKUEmpresaSelectionData _SKUEmpresaData;
        public MileLio.Entities.SKUEmpresaSelectionData SKUEmpresaData 
        {         
            get { return _SKUEmpresaData; }
            // A non-null value also copies its ID into IDSkuEmpresa. Setting null clears the
            // object but keeps the old ID.
            set { _SKUEmpresaData = value; if (value != null) IDSkuEmpresa =  value.ID; }
        }


        private MileLio.Entities.Sucursal _Sucursal;
        public MileLio.Entities.Sucursal Sucursal
        {
            get { return _Sucursal; }
            // A non-null value also copies its ID into IDSucursal. Setting null keeps the previous
            // ID.
            set { _Sucursal = value; if (value != null) IDSucursal = value.ID; }
        }

        public long IDSkuEmpresa { get; set; }
        public long IDSucursal { get; set; }  
        
        public override string ToString()
        {
            return $"{SKUEmpresaData.CodigoInterno} {MonedaSimbolo} {Importe}";
        }
       public decimal Impuesto { get; set; }
        public decimal PrecioUnitario { get; set; }
        /// <summary>
        /// Impuesto is a percentage added to the unit price, and the result is rounded to 2
        /// decimals: 10.00 at 21 gives 12.10. Math.Round uses banker's rounding by default, so
        /// 1.005 becomes 1.00.
        /// </summary>
        public decimal PrecioVenta => Math.Round(PrecioUnitario * (1 + Impuesto / 100m),2);
        public decimal? CostoVenta { get; set; }
        public bool EsSaldoVenta { get; set; } = false; 
        public DateTime UltimaVenta { get; set; }

    }
  
}
