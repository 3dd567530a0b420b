using MileLio.Commons.Interfaces;
using System;
using System.Runtime.Serialization;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Typed key of an entity: the ID with the entity's type, so an id of one kind can't be passed
    /// where another is meant. Equal when the IDs are; null stands for no id. An ID or an entity
    /// converts to it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntityID<T> where T : ISTEntity
    {
        [DataMember]
        public long ID { get; private set; }

        public EntityID(long id)
        {
            ID = id;
        }

        public EntityID(T entity)
            : this(entity.ID)
        {
        }

        public override bool Equals(object obj)
        {
            var other = obj as EntityID<T>;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public static implicit operator EntityID<T>(long id)
        {
            return new EntityID<T>(id);
        }

        public static implicit operator EntityID<T>(T entity)
        {
            return entity == null ? null : new EntityID<T>(entity);
        }

        public static bool operator ==(EntityID<T> a, EntityID<T> b)
        {
            return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        }

        public static bool operator !=(EntityID<T> a, EntityID<T> b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return ID.ToString();
        }
    }
}
