/*
 * Records one entity's persistence state, the first original value of each edited property, and
 * the items added to or removed from its collection navigations. The State setter raises
 * ObjectStateChanging before storing the value, and ignores assignments unless tracking is enabled
 * or deserialization is in progress. AcceptChanges clears the pending records and resets the state
 * to Unchanged. An addition and a removal of the same item under the same property cancel each
 * other instead of both being stored.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// Registro de cambios de una entidad self-tracking: estado, valores originales y altas/bajas
    /// en sus colecciones de navegación. Viaja con la entidad y lo lee ApplyChanges.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ObjectChangeTracker
    {
        /// <summary>
        /// A new tracker starts as Added, and in that state RecordOriginalValue stores nothing.
        /// </summary>
        ObjectState _objectState = ObjectState.Added;
        /// <summary>
        /// True only during deserialization, so the serialized State can be restored while
        /// ChangeTrackingEnabled, which is not serialized, is still false.
        /// </summary>
        bool _isDeserializing;
        Dictionary<string, object> _originalValues;
        Dictionary<string, object> _extendedProperties;
        Dictionary<string, List<object>> _objectsAdded;
        Dictionary<string, List<object>> _objectsRemoved;

        public event EventHandler<ObjectStateChangingEventArgs> ObjectStateChanging;

        [DataMember]
        public ObjectState State
        {
            get { return _objectState; }
            set
            {
                // Con el seguimiento apagado el estado no cambia (salvo al deserializar).
                if (_isDeserializing || ChangeTrackingEnabled)
                {
                    // Handlers run before the assignment, so inside them State still returns the
                    // old value.
                    if (ObjectStateChanging != null)
                        ObjectStateChanging(this, new ObjectStateChangingEventArgs { NewState = value });
                    _objectState = value;
                }
            }
        }

        public bool ChangeTrackingEnabled { get; set; }

        /// <summary>Lo pone quien fija navegaciones sin que cuenten como cambios del usuario.</summary>
        public bool ManualPropertySet { get; set; }

        [DataMember]
        public Dictionary<string, object> OriginalValues
        {
            // Never returns null, because the dictionary is created on first read; the other three
            // dictionaries work the same way, and their private setters let the serializer restore
            // them.
            get { return _originalValues ?? (_originalValues = new Dictionary<string, object>()); }
            private set { _originalValues = value; }
        }

        [DataMember]
        public Dictionary<string, object> ExtendedProperties
        {
            get { return _extendedProperties ?? (_extendedProperties = new Dictionary<string, object>()); }
            private set { _extendedProperties = value; }
        }

        [DataMember]
        public Dictionary<string, List<object>> ObjectsAddedToCollectionProperties
        {
            get { return _objectsAdded ?? (_objectsAdded = new Dictionary<string, List<object>>()); }
            private set { _objectsAdded = value; }
        }

        [DataMember]
        public Dictionary<string, List<object>> ObjectsRemovedFromCollectionProperties
        {
            get { return _objectsRemoved ?? (_objectsRemoved = new Dictionary<string, List<object>>()); }
            private set { _objectsRemoved = value; }
        }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            _isDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            _isDeserializing = false;
        }

        /// <summary>Da los cambios por guardados: Unchanged y sin registros pendientes.</summary>
        public void AcceptChanges()
        {
            // Handlers are told about Unchanged before any records are cleared.
            if (ObjectStateChanging != null)
                ObjectStateChanging(this, new ObjectStateChangingEventArgs { NewState = ObjectState.Unchanged });
            OriginalValues.Clear();
            ObjectsAddedToCollectionProperties.Clear();
            ObjectsRemovedFromCollectionProperties.Clear();
            ChangeTrackingEnabled = true;
            // Written straight to the field, which bypasses the State setter and its event,
            // already raised above; ExtendedProperties is not cleared.
            _objectState = ObjectState.Unchanged;
        }

        /// <summary>Guarda el primer valor que tuvo la propiedad desde la última aceptación.</summary>
        public void RecordOriginalValue(string propertyName, object value)
        {
            // Skipped for Added entities and while tracking is off; once a property has a key
            // here, later edits do not replace the first value.
            if (ChangeTrackingEnabled && _objectState != ObjectState.Added && !OriginalValues.ContainsKey(propertyName))
                OriginalValues[propertyName] = value;
        }

        public void RecordAdditionToCollectionProperties(string propertyName, object value)
        {
            // If an item X is removed from a property and then added back, X leaves the removal
            // list and nothing is recorded as added.
            if (ChangeTrackingEnabled && !Unrecord(ObjectsRemovedFromCollectionProperties, propertyName, value))
                Record(ObjectsAddedToCollectionProperties, propertyName, value);
        }

        public void RecordRemovalFromCollectionProperties(string propertyName, object value)
        {
            if (ChangeTrackingEnabled && !Unrecord(ObjectsAddedToCollectionProperties, propertyName, value))
                Record(ObjectsRemovedFromCollectionProperties, propertyName, value);
        }

        static void Record(Dictionary<string, List<object>> records, string propertyName, object value)
        {
            List<object> list;
            if (!records.TryGetValue(propertyName, out list))
                records[propertyName] = list = new List<object>();
            // Adding the same item twice stores it once.
            if (!list.Contains(value))
                list.Add(value);
        }

        // Un alta y una baja del mismo objeto se anulan entre sí.
        static bool Unrecord(Dictionary<string, List<object>> records, string propertyName, object value)
        {
            List<object> list;
            // List.Remove matches items through their Equals override, so two instances that are
            // equal under it cancel each other.
            if (!records.TryGetValue(propertyName, out list) || !list.Remove(value))
                return false;
            // Empty lists are dropped, so a property with no pending changes has no key.
            if (list.Count == 0)
                records.Remove(propertyName);
            return true;
        }
    }
}
