/*
 * Holds inventory rows for list and counting screens. InventarioSelectionData summarises one stock
 * count, with theoretical and counted totals and a difference derived from them.
 * InventarioSKUSelectionData holds one counted item and keeps a per-sector count map in
 * SectoresCantidades. RemoveSector, UpdateSector and the nested row's Cantidad setter adjust
 * CantidadContada by the change they make, so the total follows the map; AddSector only updates
 * the map. The nested InventarioSKUSelectionSectorCantData rows expose one map entry each, so a
 * grid can edit sector counts in place. GetSectoresCantidadesForSave then flattens the map into a
 * single string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace MileLio.Entities
{
    public class InventarioSelectionData : EntitySelectionData<Inventario>
    {
        public string Sucursal { get; set; }

        public DateTime FechaInicio { get; set; }

        public DateTime? FechaFin { get; set; }

        public string NombreUsuario { get; set; }
        
        public string NombreDeposito { get; set; }
       
        public double CantidadTeorica { get; set; }
        
        public double CantidadContada { get; set; }
        
        /// <summary>
        /// Positive means more was counted than expected. For example, counted 8 against
        /// theoretical 10 gives -2.
        /// </summary>
        public double CantidadDiferencia { get { return this.CantidadContada - this.CantidadTeorica; } }
       
        public string Dato6 { get; set; }

        /// <summary>
        /// Whether the count is partial is decided by Inventario.EsInventarioParcial from the raw
        /// Dato6 text, which TipoInventario also exposes unchanged.
        /// </summary>
        public bool EsParcial { get { return Inventario.EsInventarioParcial(this.Dato6); } }

        public string TipoInventario { get { return this.Dato6; } }

        public string Observaciones { get; set; }

        public string Nombre { get; set; }

        public DateTime FechaCreacion { get; set; }

    }

    public class InventarioSKUSelectionData : EntitySelectionData<InventarioSKU>
    {
        public InventarioSelectionData Inventario { get; set; }
        
        public string CodigoBarras { get; set; }
       
        public double CantidadTeorica { get; set; }
        
        public double CantidadContada { get; set; }
        
        public string Sector { get; set; }

        public long IDSKUEmpresa { get; set; }

        public SKUEmpresaSelectionData SKUEmpresa { get; set; }

        /// <summary>
        /// Maps each sector name to the quantity counted there. Keys are case-sensitive under the
        /// default comparer.
        /// </summary>
        public Dictionary<string, double> SectoresCantidades = new Dictionary<string, double>();
        
        /// <summary>
        /// Adds the quantity to an existing sector or creates it. CantidadContada is not touched
        /// here, unlike in RemoveSector and UpdateSector.
        /// </summary>
        public void AddSector(string sector, double cantidad)
        {
            if (!SectoresCantidades.ContainsKey(sector))
                SectoresCantidades.Add(sector, cantidad);
            else
                SectoresCantidades[sector] += cantidad;
        }

        /// <summary>
        /// Takes the sector's quantity off CantidadContada before dropping the entry. An unknown
        /// sector changes nothing.
        /// </summary>
        public void RemoveSector(string sector)
        {
            if (SectoresCantidades.ContainsKey(sector)) 
            {
                CantidadContada -= SectoresCantidades[sector];
                SectoresCantidades.Remove(sector);
            }
        }

        /// <summary>
        /// Only existing sectors are updated, and the total moves by the difference. For example,
        /// sector at 5, total 20, new value 8 gives total 23. Unknown sectors are ignored.
        /// </summary>
        public void UpdateSector(string sector, int cantidad)
        {
            if (SectoresCantidades.ContainsKey(sector)) 
            {
                CantidadContada -= SectoresCantidades[sector];
                CantidadContada += cantidad;
                SectoresCantidades[sector] = cantidad;
            }
        }

        /// <summary>
        /// Each sector is wrapped in brackets followed by a space, e.g. "[A] [B] ", trailing space
        /// included. No sectors gives "".
        /// </summary>
        public string Sectores
        {
            get
            {
                string s = "";
                ListSectores.ForEach(x => s += "[" + x + "] ");
                return s;
            }
        }

        public List<string> ListSectores 
        { 
            get
            { 
                return SectoresCantidades.Keys.ToList(); 
            } 
        }

        /// <summary>
        /// Creates one row per sector, each pointing back to this item, so edits through a row's
        /// Cantidad land in this item's map and total.
        /// </summary>
        public List<InventarioSKUSelectionSectorCantData> ListSectoresCantidades
        {
            get
            {
                return (from x in SectoresCantidades
                        select new InventarioSKUSelectionSectorCantData() { Data = this, Sector = x.Key }).ToList();
            }
        }
        
        public decimal PrecioUnitario { get; set; }

        /// <summary>
        /// Produces "sector=quantity" pairs separated by ";" with the last separator dropped, e.g.
        /// "A=3;B=5". An empty map gives "". Quantities use double.ToString, so the current
        /// culture's decimal separator applies.
        /// </summary>
        public string GetSectoresCantidadesForSave()
        {
            string s = "";
            foreach (var x in ListSectoresCantidades)
                s += x.Sector + "=" + x.Cantidad.ToString() + ";";

            if (s.Length > 1)
                s = s.Substring(0, s.Length - 1);

            return s;
        }

        public class InventarioSKUSelectionSectorCantData
        {
            /// <summary>
            /// Returns the row itself, giving bindings a path to the whole object.
            /// </summary>
            public InventarioSKUSelectionSectorCantData Self
            {
                get { return this; }
            }

            public InventarioSKUSelectionData Data { get; set; }

            public string Sector { get; set; }

            /// <summary>
            /// Reads and writes through Data's map, so the row holds no quantity of its own. The
            /// setter first removes the old amount from CantidadContada and adds the new one, then
            /// stores the value.
            /// </summary>
            public double Cantidad 
            { 
                get
                {
                    return this.Data.SectoresCantidades[this.Sector];
                }
                set
                {
                    this.Data.CantidadContada -= this.Data.SectoresCantidades[this.Sector];
                    this.Data.CantidadContada += value;

                    if (!this.Data.SectoresCantidades.ContainsKey(this.Sector))
                        this.Data.SectoresCantidades.Add(this.Sector, value);
                    else
                        this.Data.SectoresCantidades[this.Sector] = value;
                }
            }

        }
    }
}
