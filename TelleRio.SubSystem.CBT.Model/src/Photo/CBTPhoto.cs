/*
 * Wraps a System.Drawing Image as a candidate photo and holds the reference it is given.
 */
using System.Drawing;

namespace TelleRio.SubSystem.CBT.Model.Photo
{
    /// <summary>
    /// 考生照片。
    /// </summary>
    public class CBTPhoto
    {
        public CBTPhoto(Image image)
        {
            this.Image = image;
        }

        public Image Image { get; set; }
    }
}
