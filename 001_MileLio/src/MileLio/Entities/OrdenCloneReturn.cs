using System.Collections.Generic;

namespace MileLio.Entities
{
    /// <summary>
    /// Lo que Orden.CopyTo agregó y quitó en la orden destino (líneas, entregas parciales y sus
    /// líneas), para que quien guarda aplique o borre cada cosa.
    /// </summary>
    public class OrdenCloneReturn
    {
        public List<OrdenSKU> SKUsNuevos { get; set; } = new List<OrdenSKU>();
        public List<OrdenSKU> SKUsBorrados { get; set; } = new List<OrdenSKU>();
        public List<OrdenEntregaParcial> EntregasNuevas { get; set; } = new List<OrdenEntregaParcial>();
        public List<OrdenEntregaParcial> EntregasBorradas { get; set; } = new List<OrdenEntregaParcial>();
        public List<OrdenEntregaParcialSKU> EntregaSKUsNuevos { get; set; } = new List<OrdenEntregaParcialSKU>();
        public List<OrdenEntregaParcialSKU> EntregaSKUsBorrados { get; set; } = new List<OrdenEntregaParcialSKU>();
    }
}
