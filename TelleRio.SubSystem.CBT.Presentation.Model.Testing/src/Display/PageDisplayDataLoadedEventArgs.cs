/*
 * Empty event data type; only its type carries meaning.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    using System;

    public class PageDisplayDataLoadedEventArgs: EventArgs
    {

    }
}
