/*
 * A plain list of volume listeners that can be built empty or from an existing sequence.
 */
using System.Collections.Generic;

namespace TelleRio.Support.Device.Models.Volume
{
    /// <summary>
    /// ボリューム変更コールバック用コレクション
    /// </summary>
    public class VolumeListenerCollection : List<IVolumeListener>
    {
        public VolumeListenerCollection()
        {
        }

        public VolumeListenerCollection(IEnumerable<IVolumeListener> collection) : base (collection)
        {
        }
    }
}
