/*
 * Carries a DataTable to event handlers; the constructor sets it once and it is only read after
 * that.
 */
using System;
using System.Data;

namespace JALNENIA.Forms
{
    public class EventArgsFound : EventArgs
    {
        private DataTable _data = null;
        public EventArgsFound(DataTable found)
        {
            _data = found;
        }
        public DataTable Data
        {
            get { return _data; }
        }
    }

}
