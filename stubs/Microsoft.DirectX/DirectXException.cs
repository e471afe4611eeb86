/*
 * Stand-in for Microsoft.DirectX (Managed DirectX), which these machines lack: only the exception
 * type that device code catches.
 */
using System;

namespace Microsoft.DirectX
{
    public class DirectXException : Exception
    {
        public DirectXException() { }
        public DirectXException(string message) : base(message) { }
    }
}
