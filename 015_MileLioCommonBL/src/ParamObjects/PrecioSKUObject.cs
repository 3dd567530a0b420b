/*
 * Wraps a PrecioSKUSelectionData so a price can be edited through data binding. The price setters
 * write through to the wrapped object, raise PropertyChanged for "Precio" and set IsModified while
 * _SetModified is true. SetPrecioComun, SetPorcentaje and SetPrecioMasIVA clear that flag for one
 * assignment and restore it in a finally block. Prices with IVA are derived on each read from the
 * wrapped SKU's tax rate.
 */
using MileLio.Entities;
using System.Collections.Generic;
using System.ComponentModel;

namespace MileLio.Common.BL.ParamObjects
{
    public class PrecioSKUObject : INotifyPropertyChanged
    {
        public bool IsModified { get; private set; }
        public bool IsVisible { get; set; }

        public PrecioSKUSelectionData Precio { get; set; }

        public decimal PrecioBaseReal { get; set; }

        public decimal PrecioComun //Precio sin iva.
        {
            get
            {
                return Precio.Precio;
            }
            set
            {
                Precio.Precio =value;
                Notify("Precio");

                // IsModified only ever turns true here; nothing in this class clears it.
                if (_SetModified == true)
                    IsModified = true;
            }
        }

        public double Porcentaje
        {
            get
            {
                return Precio.Porcentaje;
            }
            set
            {
                Precio.Porcentaje = value;
                Notify("Precio");
                if (_SetModified == true)
                    IsModified = true;
            }

        }
        public decimal PrecioMasIVA
        {
            get
            {
                return PrecioComun * (1 + (decimal)ImpuestoTasa / 100);
            }
            // Goes through the PrecioComun setter, so notify and the modified flag apply: at rate
            // 22, setting 122 stores 100.
            set
            {
                //El iva siempre se calcula en base al precio.
                PrecioComun =  value / (1 + (decimal)ImpuestoTasa / 100);
            }
        }

        public decimal PrecioOriginalMasIVA
        {
            get
            {
                return Precio.OriginalPrecio * (1 + ((decimal)ImpuestoTasa / 100));
            }
        }

        public double ImpuestoTasa
        {
            get
            {
                // Requires Precio and its SKUEmpresa to be set; every IVA property reads this
                // rate.
                return Precio.SKUEmpresa.ImpuestoTasa;
            }
        }

        /// <summary>
        /// True except during a SetX call or the constructor.
        /// </summary>
        private bool _SetModified = true;
        public void SetPrecioComun(decimal precio, bool setModificed)
        {
            try
            {
                _SetModified = setModificed;
                this.PrecioComun = precio;
            }
            finally
            {
                // Restored even if the setter throws, so later edits are tracked again.
                _SetModified = true;
            }
        }
        public void SetPorcentaje(double porcentaje, bool setModificed)
        {
            try
            {
                _SetModified = setModificed;
                this.Porcentaje = porcentaje;
            }
            finally
            {
                _SetModified = true;
            }
        }
        public void SetPrecioMasIVA(decimal precio, bool setModificed)
        {
            try
            {
                _SetModified = setModificed;
                this.PrecioMasIVA = precio;
            }
            finally
            {
                _SetModified = true;
            }
        }

        public PrecioSKUObject(PrecioSKUSelectionData precio, decimal? precioReal)
        {
            try
            {
                IsVisible = true;
                // The constructor assigns fields directly, so IsModified starts false; a null
                // precioReal gives PrecioBaseReal 0.
                _SetModified = false;
                Precio = precio;
                PrecioBaseReal = precioReal.GetValueOrDefault();
            }
            finally
            {
                _SetModified = true;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void Notify(string prop) { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(prop)); }
    }
}
