/*
 * Generic event arguments that carry one value of type T. ObjectEventArgs lets handlers replace
 * the value; ReadOnlyObjectEventArgs fixes it when it is built.
 */
using System;

namespace TelleRio.Support.Functions
{
    public class ObjectEventArgs<T> : EventArgs
    {
        private T _Obj;

        public ObjectEventArgs()
        {

        }

        public ObjectEventArgs(T obj)
        {
            Obj = obj;
        }

        public T Obj
        {
            get { return _Obj; }
            set { _Obj = value; }
        }
    }

    public class ReadOnlyObjectEventArgs<T> : EventArgs
    {
        private T _Obj;

        public ReadOnlyObjectEventArgs(T obj)
        {
            Obj = obj;
        }

        public T Obj
        {
            get { return _Obj; }
            // Only the constructor or a subclass can change the value.
            protected set { _Obj = value; }
        }
    }
}
