// Stands in for CAB's DataEventArgs (Composite UI Application Block).
using System;

namespace Microsoft.Practices.CompositeUI.Utility
{
    /// <summary>
    /// Event data that carries one value.
    /// </summary>
    public class DataEventArgs<TData> : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the DataEventArgs class.
        /// </summary>
        public DataEventArgs(TData data)
        {
            this.Data = data;
        }

        /// <summary>
        /// Gets the value carried.
        /// </summary>
        public TData Data { get; private set; }
    }
}
