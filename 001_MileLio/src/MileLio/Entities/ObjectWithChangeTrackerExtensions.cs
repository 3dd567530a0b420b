/*
 * Sets an entity's tracking state and switches its change tracking through
 * IObjectWithChangeTracker. Each Mark method turns tracking on before assigning State, because the
 * tracker ignores state assignments while tracking is off, and returns the same item for chaining.
 * RecordCollectionChanges turns a collection-change event into addition and removal records on the
 * owner's tracker.
 */
using System;

namespace MileLio.Entities
{
    /// <summary>
    /// Marcas de estado y control del seguimiento de las entidades self-tracking.
    /// </summary>
    public static class ObjectWithChangeTrackerExtensions
    {
        /// <summary>
        /// Moving to Deleted raises ObjectStateChanging, and the entities here respond by clearing
        /// their navigation properties.
        /// </summary>
        public static T MarkAsDeleted<T>(this T trackingItem) where T : IObjectWithChangeTracker
        {
            return SetState(trackingItem, ObjectState.Deleted);
        }

        public static T MarkAsAdded<T>(this T trackingItem) where T : IObjectWithChangeTracker
        {
            return SetState(trackingItem, ObjectState.Added);
        }

        public static T MarkAsModified<T>(this T trackingItem) where T : IObjectWithChangeTracker
        {
            return SetState(trackingItem, ObjectState.Modified);
        }

        public static T MarkAsUnchanged<T>(this T trackingItem) where T : IObjectWithChangeTracker
        {
            return SetState(trackingItem, ObjectState.Unchanged);
        }

        public static void StartTracking(this IObjectWithChangeTracker trackingItem)
        {
            if (trackingItem == null) throw new ArgumentNullException("trackingItem");
            trackingItem.ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Records the items added to or removed from a collection navigation of the owner; added
        /// items get the inverse reference and start tracking with it.
        /// </summary>
        public static void RecordCollectionChanges(this IObjectWithChangeTracker owner, string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // The inverse reference is set on every new item even when the owner is not tracking;
            // records are kept only when it is.
            if (e.NewItems != null)
                foreach (IObjectWithChangeTracker item in e.NewItems)
                {
                    if (setInverse != null) setInverse(item);
                    // Each item must implement IObjectWithChangeTracker, or the foreach cast
                    // throws InvalidCastException.
                    if (owner.ChangeTracker.ChangeTrackingEnabled) { if (!item.ChangeTracker.ChangeTrackingEnabled) item.StartTracking(); owner.ChangeTracker.RecordAdditionToCollectionProperties(propertyName, item); }
                }
            // Removed items keep their inverse reference; only the removal is recorded.
            if (e.OldItems != null && owner.ChangeTracker.ChangeTrackingEnabled)
                foreach (IObjectWithChangeTracker item in e.OldItems) owner.ChangeTracker.RecordRemovalFromCollectionProperties(propertyName, item);
        }

        public static void StopTracking(this IObjectWithChangeTracker trackingItem)
        {
            if (trackingItem == null) throw new ArgumentNullException("trackingItem");
            // After this, setters still change values but record no originals and leave State as
            // it is.
            trackingItem.ChangeTracker.ChangeTrackingEnabled = false;
        }

        public static void AcceptChanges(this IObjectWithChangeTracker trackingItem)
        {
            if (trackingItem == null) throw new ArgumentNullException("trackingItem");
            trackingItem.ChangeTracker.AcceptChanges();
        }

        static T SetState<T>(T trackingItem, ObjectState state) where T : IObjectWithChangeTracker
        {
            if (trackingItem == null) throw new ArgumentNullException("trackingItem");
            // Has to come before the State assignment, which would otherwise be dropped.
            trackingItem.ChangeTracker.ChangeTrackingEnabled = true;
            trackingItem.ChangeTracker.State = state;
            return trackingItem;
        }
    }
}
