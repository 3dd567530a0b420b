#pragma warning disable 1591

namespace MileLio.Entities
{
    #region

    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    #endregion

    /// <summary>
    /// A collection that supports tracking its items
    /// </summary>
    /// <typeparam name="T">The type of entity contained in the collection</typeparam>
    public class TrackableCollection<T> : ObservableCollection<T> 
    {
        /// <summary>
        /// Removes items one at a time through a copy so each removal raises its own Remove
        /// notification instead of a single Reset; iterating the copy avoids modifying the
        /// collection while enumerating it.
        /// </summary>
        protected override void ClearItems()
        {
            new List<T>(this).ForEach(t => Remove(t));
        }

        /// <summary>
        /// Duplicates are silently dropped: inserting an item already present leaves the collection
        /// unchanged and raises no notification.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
            }
        }

		/// <summary>
		/// The item must implement IObjectWithChangeTracker; otherwise the cast yields null and
		/// MarkAsDeleted throws after the item has already been removed.
		/// </summary>
		public void RemoveWithDelete(T item)
		{
			this.Remove(item);
			(item as IObjectWithChangeTracker).MarkAsDeleted();
		}
    }
}
