/*
 * Represents one line of a count: two amounts, MontoReal and MontoTeorico, for a TipoValorArqueo,
 * optionally tied to a Moneda, a TipoMedioPago and a PlanPagos, with a back reference to its
 * owning ArqueoCajaDTO. The backed properties raise PropertyChanged when set, and Diferencia is
 * recomputed on each read. Nombre falls back through several sources when no name was set. Equals
 * compares type, currency, payment method, plan, both amounts and name.
 */
using System;
using System.Windows;
using System.ComponentModel;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    public class ArqueoValorCajaDTO : INotifyPropertyChanged
    {
        private decimal _MontoReal;

        private decimal _MontoTeorico;

        private TipoValorArqueo _TipoValorArqueo;

        private ArqueoCajaDTO _ArqueoCaja;

        private TipoMedioPago _TipoMedioPago;

        private Moneda _Moneda;

        private string _Nombre;

        public decimal MontoReal
        {
            get { return _MontoReal; }
            set
            {
                _MontoReal = value;
                NotifyPropertyChanged("MontoReal");
            }
        }

        public decimal MontoTeorico
        {
            get { return _MontoTeorico; }
            set
            {
                _MontoTeorico = value;
                NotifyPropertyChanged("MontoTeorico");
            }
        }

        public TipoValorArqueo TipoValorArqueo
        {
            get { return _TipoValorArqueo; }
            set
            {
                _TipoValorArqueo = value;
                NotifyPropertyChanged("TipoValorArqueo");
            }
        }

        public ArqueoCajaDTO ArqueoCaja
        {
            get { return _ArqueoCaja; }
            set
            {
                _ArqueoCaja = value;
                NotifyPropertyChanged("ArqueoCaja");
            }
        }

        public TipoMedioPago TipoMedioPago
        {
            get { return _TipoMedioPago; }
            set
            {
                _TipoMedioPago = value;
                NotifyPropertyChanged("TipoMedioPago");
            }
        }

        public Moneda Moneda
        {
            get { return _Moneda; }
            set
            {
                _Moneda = value;
                NotifyPropertyChanged("Moneda");
            }
        }

        public string Nombre
        {
            get
            {
                // Resolution order: a name set explicitly wins; otherwise the TipoMedioPago's
                // name; otherwise the TipoValorArqueo turned into a label by
                // TipoValorArqueoLabelConverter. Nothing is cached, so changing TipoMedioPago
                // changes the returned name, but only a TipoMedioPago notification is raised, not
                // one for Nombre.
                if (!StringUtils.IsNullOrEmpty(_Nombre))
                    return _Nombre;
                if (TipoMedioPago != null)
                    return this.TipoMedioPago.Nombre;
                var conv = new TipoValorArqueoLabelConverter();
                // The converter is called with a null parameter and culture; the as cast yields
                // null if it returns something other than a string.
                return conv.Convert(this.TipoValorArqueo, typeof(string), null, null) as string;
            }
            set
            {
                _Nombre = value;
                NotifyPropertyChanged("Nombre");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public decimal Diferencia
        {
            // Computed on each read, e.g. MontoReal 150 and MontoTeorico 200 give -50; changing
            // either amount raises no notification for Diferencia.
            get { return MontoReal - MontoTeorico; }
        }

        public bool ManualAdded { get; set; }

        public string Lugar { get; set; }

        public bool Local { get; set; }

        public void NotifyPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public PlanPagos PlanPagos { get; set; }

        public long IDTipoMovCajaManual { get; set; }

        public long? IDTipoDocVale { get; set; }

        public long? IDPlanPagos { get; set; }

        /// <summary>
        /// The ID of the attached PlanPagos object takes precedence over the stored IDPlanPagos:
        /// with PlanPagos.ID 7 and IDPlanPagos 3 it returns 7. It returns null only when both are
        /// absent.
        /// </summary>
        public long? GetIdPlanPagos()
        {
            if (this.PlanPagos != null)
                return this.PlanPagos.ID;
            if (this.IDPlanPagos != null)
                return this.IDPlanPagos;
            return null;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ArqueoValorCajaDTO;
            if (other == null)
                return false;

            if (!this.TipoValorArqueo.Equals(other.TipoValorArqueo))
                return false;
            // object.Equals treats two null currencies as equal and a null against a non-null
            // currency as different.
            if (!object.Equals(this.Moneda, other.Moneda))
                return false;

            if (this.TipoMedioPago != null)
            {
                if (!this.TipoMedioPago.Equals(other.TipoMedioPago))
                    return false;
            }
            else
            {
                // A line without a TipoMedioPago that passes the type and currency checks is equal
                // only to itself, so amounts and name are never compared for such lines.
                return ReferenceEquals(this, obj);
            }

            // PlanPagos is compared only when this line has one; if this line has none, the other
            // line's plan is ignored.
            if (this.PlanPagos != null)
                if (!this.PlanPagos.Equals(other.PlanPagos))
                    return false;

            var eq = MontoReal == other.MontoReal && MontoTeorico == other.MontoTeorico;
            if (!eq)
                return false;
            // Amounts must match exactly before names are compared through
            // StringUtils.EqualsIgnoreCaseTrimmed; the names come from the Nombre getter, so
            // fallback names take part in the comparison.
            return StringUtils.EqualsIgnoreCaseTrimmed(Nombre, other.Nombre);
        }

        public override string ToString()
        {
            // A null Moneda contributes an empty symbol, which leaves two spaces between the name
            // and the amount.
            return this.Nombre + " " + (this.Moneda == null ? "" : this.Moneda.Simbolo) + " " + this.MontoReal.ToString();
        }
    }
}
