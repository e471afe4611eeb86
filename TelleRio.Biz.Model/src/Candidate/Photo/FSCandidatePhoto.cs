/*
 * Reads a candidate photo from the file path held in FilePath, and GetImagePath returns that path
 * unchanged.
 */
using System.Drawing;

namespace TelleRio.Biz.Model.Candidate.Photo
{
    /// <summary>
    /// 文件系统中的考生照片
    /// </summary>
    public class FSCandidatePhoto : CandidatePhotoBase
    {
        public FSCandidatePhoto(string filePath)
        {
            this.FilePath = filePath;
        }

        public string FilePath { get; set; }

        /// <summary>
        /// 读入照片；图像与文件脱离（不锁定文件）
        /// </summary>
        public override Image GetImage()
        {
            using (Image image = Image.FromFile(this.FilePath))
            {
                // Copying into a new Bitmap and then disposing the loaded image releases the file,
                // because Image.FromFile keeps the file locked until the image is disposed.
                return new Bitmap(image);
            }
        }

        public override string GetImagePath()
        {
            return this.FilePath;
        }
    }
}
