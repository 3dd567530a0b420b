/*
 * Builds one stock-level row, such as reorder point, minimum or maximum, with a display title
 * picked from the type. Each given branch starts at 0.
 */
using MileLio.Entities;
using System;
using System.Collections.Generic;

namespace MileLio.Server.BL.ParamObjects
{
    public enum SKUNivelStockType
    {
        PUNTO_PEDIDO, MAX_STOCK, MIN_STOCK
    }
    public class SKUNivelStock
    {
        public SKUNivelStockType Type { get; set; }
        public String Title { get; set; }
        public Dictionary<Sucursal, double> Data { get; set; }

        /// <summary>
        /// Dictionary.Add throws on a branch that appears twice, as judged by Sucursal's equality.
        /// A type outside the three cases leaves Title null.
        /// </summary>
        public SKUNivelStock(SKUNivelStockType type, List<Sucursal> sucursales)
        {
            Type = type;
            switch(Type)
            {
                case SKUNivelStockType.PUNTO_PEDIDO:
                    Title = "Punto Pedido";
                    break;
                case SKUNivelStockType.MIN_STOCK:
                    Title = "Stock Mínimo";
                    break;
                case SKUNivelStockType.MAX_STOCK:
                    Title = "Stock Máximo";
                    break;
            }
            Data = new Dictionary<Sucursal, double>();
            sucursales.ForEach(x => Data.Add(x, 0.0));
        }
    }


}
