using MileLio.Commons.Interfaces;

namespace MileLio.Commons.Utils
{
    public static class EntityIDExtensions
    {
        /// <summary>
        /// The entity's typed key; null for no entity.
        /// </summary>
        public static EntityID<T> GetID<T>(this T entity) where T : ISTEntity
        {
            return entity == null ? null : new EntityID<T>(entity);
        }
    }
}
