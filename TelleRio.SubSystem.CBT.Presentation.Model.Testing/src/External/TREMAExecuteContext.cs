/*
 * Holds the item resource directory path given to an external material application when it runs;
 * the constructor sets it, it can be replaced later, and the value is never checked.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.External
{
    public class TREMAExecuteContext
    {
        private string itemResourceDirPath;
        public TREMAExecuteContext(string itemResourceDirPath)
        {
            this.ItemResourceDirPath = itemResourceDirPath;
        }

        public string ItemResourceDirPath
        {
            get
            {
                return this.itemResourceDirPath;
            }
            set
            {
                this.itemResourceDirPath = value;
            }
        }
    }
}
