/*
 * Adds the route-sheet values to the Documento base type: an amount, optional units, notes, a box
 * count and an optional transport ID. Each setter does nothing when the value is unchanged.
 * Otherwise it records the old value in the inherited ChangeTracker, assigns the new one, and
 * calls the inherited OnPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Entidad self-tracking de HojaRutaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class HojaRuta : Documento
    {
        /// <summary>
        /// These extra columns are tracked through the base type's tracker; there is no navigation
        /// property here for IDTransporte.
        /// </summary>
        decimal _monto;
        double? _unidades;
        string _observaciones;
        double _cantCajas;
        long? _iDTransporte;

        #region Primitive Properties
        [DataMember]
        public decimal Monto
        {
            get { return _monto; }
            set
            {
                // Decimal equality ignores trailing zeros, so setting 10.50 over 10.5 records
                // nothing.
                if (_monto != value)
                {
                    ChangeTracker.RecordOriginalValue("Monto", _monto);
                    _monto = value;
                    OnPropertyChanged("Monto");
                }
            }
        }

        [DataMember]
        public double? Unidades
        {
            get { return _unidades; }
            set
            {
                // Null to null counts as unchanged; null to a number or back counts as a change.
                if (_unidades != value)
                {
                    ChangeTracker.RecordOriginalValue("Unidades", _unidades);
                    _unidades = value;
                    OnPropertyChanged("Unidades");
                }
            }
        }

        [DataMember]
        public string Observaciones
        {
            get { return _observaciones; }
            set
            {
                if (_observaciones != value)
                {
                    ChangeTracker.RecordOriginalValue("Observaciones", _observaciones);
                    _observaciones = value;
                    OnPropertyChanged("Observaciones");
                }
            }
        }

        [DataMember]
        public double CantCajas
        {
            get { return _cantCajas; }
            set
            {
                // A plain double: 0 is the default and the comparison is exact, so 0.1 + 0.2
                // differs from 0.3 and counts as a change.
                if (_cantCajas != value)
                {
                    ChangeTracker.RecordOriginalValue("CantCajas", _cantCajas);
                    _cantCajas = value;
                    OnPropertyChanged("CantCajas");
                }
            }
        }

        [DataMember]
        public long? IDTransporte
        {
            get { return _iDTransporte; }
            set
            {
                // Assigning null clears the transport link and records the previous ID as the
                // original.
                if (_iDTransporte != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTransporte", _iDTransporte);
                    _iDTransporte = value;
                    OnPropertyChanged("IDTransporte");
                }
            }
        }
        #endregion
    }
}
