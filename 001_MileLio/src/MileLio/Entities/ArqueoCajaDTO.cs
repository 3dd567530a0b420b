/*
 * Keeps the header of one count record (date, difference amount, type, audit state, comments,
 * Caja, responsible Usuario and the opening ArqueoCaja) together with its line items in Valores.
 * Each backed property setter raises PropertyChanged so bound views refresh. Line items are
 * ArqueoValorCajaDTO objects that point back to their owner through their ArqueoCaja property. New
 * instances start in the Abierta audit state with four empty collections. Clone makes a copy whose
 * Valores lines are new objects, while entity references such as Caja stay shared with the
 * original.
 */
using System;
using System.Linq;
using System.Windows;
using MileLio.Commons.Utils;
using System.ComponentModel;

namespace MileLio.Entities
{
    public class ArqueoCajaDTO : INotifyPropertyChanged
    {
        private long _ID;

        private DateTime _Fecha;

        private decimal _MontoDiferencia;

        private TipoArqueo _TipoArqueo;

        private EstadoAuditoria _EstadoAuditoria;

        private string _Comentarios;

        private Caja _Caja;

        private Usuario _UsuarioResponsable;

        private TrackableCollection<ArqueoValorCajaDTO> _Valores;

        private ArqueoCaja _AperturaCaja;

        public long ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                NotifyPropertyChanged("ID");
            }
        }

        public DateTime Fecha
        {
            get { return _Fecha; }
            set
            {
                _Fecha = value;
                NotifyPropertyChanged("Fecha");
            }
        }

        public decimal MontoDiferencia
        {
            get { return _MontoDiferencia; }
            set
            {
                _MontoDiferencia = value;
                NotifyPropertyChanged("MontoDiferencia");
            }
        }

        public TipoArqueo TipoArqueo
        {
            get { return _TipoArqueo; }
            set
            {
                _TipoArqueo = value;
                NotifyPropertyChanged("TipoArqueo");
            }
        }

        public EstadoAuditoria EstadoAuditoria
        {
            get { return _EstadoAuditoria; }
            set
            {
                _EstadoAuditoria = value;
                NotifyPropertyChanged("EstadoAuditoria");
            }
        }

        public string Comentarios
        {
            get { return _Comentarios; }
            set
            {
                _Comentarios = value;
                NotifyPropertyChanged("Comentarios");
            }
        }

        public Caja Caja
        {
            get { return _Caja; }
            set
            {
                _Caja = value;
                NotifyPropertyChanged("Caja");
            }
        }

        public Usuario UsuarioResponsable
        {
            get { return _UsuarioResponsable; }
            set
            {
                _UsuarioResponsable = value;
                NotifyPropertyChanged("UsuarioResponsable");
            }
        }

        public TrackableCollection<ArqueoValorCajaDTO> Valores
        {
            get
            {
                // Setting Valores to null is tolerated: the next read replaces it with a new empty
                // collection, and that replacement raises no PropertyChanged.
                if (_Valores == null)
                    _Valores = new TrackableCollection<ArqueoValorCajaDTO>();
                return _Valores;
            }
            set
            {
                _Valores = value;
                NotifyPropertyChanged("Valores");
            }
        }

        public ArqueoCaja AperturaCaja
        {
            get { return _AperturaCaja; }
            set
            {
                _AperturaCaja = value;
                NotifyPropertyChanged("AperturaCaja");
            }
        }

        /// <summary>
        /// Unlike the backed properties, replacing these collections raises no notification, and
        /// Clone does not copy them, so a clone starts with all three empty.
        /// </summary>
        public TrackableCollection<ArqueoValorCajaDTO> ValoresInternos { get; set; }
        public TrackableCollection<ArqueoValorCajaDTO> ValoresExternos { get; set; }

        public TrackableCollection<ArqueoValorCajaDTO> ValoresArqueoBase { get; set; }

        public ArqueoCajaDTO()
        {
            // Every new count starts in the Abierta audit state, and all four line collections
            // exist from the start, so callers can add to them without null checks.
            EstadoAuditoria = EstadoAuditoria.Abierta;
            Valores = new TrackableCollection<ArqueoValorCajaDTO>();
            ValoresInternos = new TrackableCollection<ArqueoValorCajaDTO>();
            ValoresExternos = new TrackableCollection<ArqueoValorCajaDTO>();
            ValoresArqueoBase = new TrackableCollection<ArqueoValorCajaDTO>();
            NotifyPropertyChanged("Valores");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string prop)
        {
            // The null check means nothing is raised, and nothing fails, when no handler is
            // attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Scalar header values are copied, and AperturaCaja, Caja and UsuarioResponsable are
        /// shared by reference with the original, so editing one of those entities shows through
        /// both copies.
        /// </summary>
        public ArqueoCajaDTO Clone()
        {
            var clon = new ArqueoCajaDTO()
                           {
                               AperturaCaja = this.AperturaCaja,
                               Caja = this.Caja,
                               Comentarios = this.Comentarios,
                               EstadoAuditoria = this.EstadoAuditoria,
                               Fecha = this.Fecha,
                               ID = this.ID,
                               MontoDiferencia = this.MontoDiferencia,
                               TipoArqueo = this.TipoArqueo,
                               UsuarioResponsable = this.UsuarioResponsable
                           };
            // ToList takes a snapshot of the original's lines before the loop. Each line is
            // rebuilt field by field with ArqueoCaja pointing to the clone, so editing a cloned
            // line's amounts leaves the original untouched. Nombre is read through its getter, so
            // a line whose name came from its TipoMedioPago gets that text stored as its own name
            // in the copy. Lugar and Local are not copied, so cloned lines keep null and false.
            foreach (var v in this.Valores.ToList())
            {
                clon.Valores.Add(
                    new ArqueoValorCajaDTO()
                        {
                            ArqueoCaja = clon,
                            Moneda = v.Moneda,
                            MontoReal = v.MontoReal,
                            MontoTeorico = v.MontoTeorico,
                            TipoMedioPago = v.TipoMedioPago,
                            TipoValorArqueo = v.TipoValorArqueo,
                            Nombre = v.Nombre,
                            PlanPagos = v.PlanPagos,
                            IDTipoDocVale = v.IDTipoDocVale,
                            IDPlanPagos = v.IDPlanPagos,
                            IDTipoMovCajaManual = v.IDTipoMovCajaManual,
                            ManualAdded = v.ManualAdded,
                        }
                    );
            }

            return clon;
        }
    }
}
