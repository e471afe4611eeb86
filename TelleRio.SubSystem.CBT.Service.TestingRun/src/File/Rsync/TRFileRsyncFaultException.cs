/*
 * Exception that carries an RsyncResult, so a handler can read the rsync outcome that raised it.
 */
using System;
using TelleRio.Tool.Rsync;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Rsync
{
    public class TRFileRsyncFaultException : System.Exception
    {
        public TRFileRsyncFaultException(RsyncResult result)
        {
            this.Result = result;
        }

        public RsyncResult Result { get; protected set; }
    }
}
