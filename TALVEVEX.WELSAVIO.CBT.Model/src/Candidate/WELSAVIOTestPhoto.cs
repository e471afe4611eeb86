/*
 * Builds a photo's data name by appending the fixed .jpg extension to the given number; a null
 * number yields just ".jpg", because string concatenation treats null as empty.
 */
namespace TALVEVEX.WELSAVIO.CBT.Model.Candidate
{
    /// <summary>
    /// 考生照片
    /// </summary>
    public static class WELSAVIOTestPhoto
    {
        /// <summary>
        /// 照片文件的扩展名
        /// </summary>
        public const string PHOTO_FILE_TYPE = ".jpg";

        /// <summary>
        /// 由报名号生成照片数据名称，例如"123456"得到"123456.jpg"
        /// </summary>
        public static string FormatPhotoDataNameFromBMH(string bmh)
        {
            return bmh + PHOTO_FILE_TYPE;
        }
    }
}
