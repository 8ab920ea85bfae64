using System;

namespace A
{
    /// <summary>
    /// Event data that pairs a typed value with an untyped state object, both fixed at
    /// construction.
    /// </summary>
    public sealed class CD<T0> : EventArgs
    {
        private T0 value;

        private object state;

        public CD(T0 value, object state)
        {
            this.value = value;
            this.state = state;
        }

        public T0 A
        {
            get
            {
                return value;
            }
        }

        public object State
        {
            get
            {
                return state;
            }
        }
    }
}
