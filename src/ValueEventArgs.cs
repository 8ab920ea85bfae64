/*
 * Event arguments that carry one typed value and an untyped state object. Both are fixed by the
 * constructor and exposed through read-only properties.
 */
using System;

namespace A
{
    public sealed class ValueEventArgs<T0> : EventArgs
    {
        private T0 value;

        private object state;

        public ValueEventArgs(T0 value, object state)
        {
            this.value = value;
            this.state = state;
        }

        public T0 Value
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
