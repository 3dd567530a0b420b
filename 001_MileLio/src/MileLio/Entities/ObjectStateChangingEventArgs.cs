using System;

namespace MileLio.Entities
{
    /// <summary>
    /// Estado al que pasa una entidad; se informa antes de que el ObjectChangeTracker lo cambie.
    /// </summary>
    public class ObjectStateChangingEventArgs : EventArgs
    {
        public ObjectState NewState { get; set; }
    }
}
