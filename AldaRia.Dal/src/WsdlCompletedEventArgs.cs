using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace AldaRia.Dal
{
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DebuggerStepThrough()]
    public class UpdateCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal UpdateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DesignerCategory("code")]
    public class InitCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal InitCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public byte[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
}
