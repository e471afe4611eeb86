/*
 * Declares the handler signature for events raised while a material is being selected.
 */
using TelleRio.Biz.Model.TestMaterial;

namespace TelleRio.SubSystem.CBT.Presentation.VM.Common
{
    public delegate void MaterialSelectingEventHandler(object sender, MaterialSelectingEventArgs e);
}
