/*
 * Reports the outcome of a check as a success flag, a message and a VerifyErrorType. These are all
 * plain settable values, and nothing here ties them together.
 */
using System;
using PELDEBEX.ServerCluster.Email.Capture;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    [Serializable]
    public class TestResult
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _message;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private VerifyErrorType _errorType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _successful;
        public string Message 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _message; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _message = value; }
        }

        public VerifyErrorType ErrorType 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _errorType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _errorType = value; }
        }

        public bool Successful 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _successful; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _successful = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TestResult()
        {
        }
    }
}
