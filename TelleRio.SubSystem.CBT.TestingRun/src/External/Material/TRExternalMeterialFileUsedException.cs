/*
 * Exception that carries a sequence of TRExternalMeterialFileInfo objects. The constructor stores
 * the sequence, outside code reads it through EMFIs, and only subclasses can replace it.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.External.Material
{
    public class TRExternalMeterialFileUsedException : System.Exception
    {
        public TRExternalMeterialFileUsedException(IEnumerable<TRExternalMeterialFileInfo> emfis)
        {
            this.EMFIs = emfis;
        }

        private IEnumerable<TRExternalMeterialFileInfo> _emfis;
        public IEnumerable<TRExternalMeterialFileInfo> EMFIs
        {
            get { return _emfis; }
            protected set { _emfis = value; }
        }
    }
}
