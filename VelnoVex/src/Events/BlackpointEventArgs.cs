/*
 * Wraps one object of any type so the Blackpoint events can hand it to subscribers; Obj stays
 * settable after construction.
 */
using System;

namespace VelnoVex.Events
{
    public class BlackpointEventArgs : EventArgs
    {
        private Object _obj;

        public Object Obj
        {
            get { return _obj; }
            set { _obj = value; }
        }

        public BlackpointEventArgs(Object o)
        {
            _obj = o;
        }
    }
}
