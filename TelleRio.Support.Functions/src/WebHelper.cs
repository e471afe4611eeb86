/*
 * Downloads a URI with HttpWebRequest and saves the response body as a local file, replacing any
 * file already at the destination.
 */
using System.IO;
using System.Net;

namespace TelleRio.Support.Functions
{
    public class WebHelper
    {
        /// <summary>
        /// 下载指定 URI 上的文件,存储为本地文件
        /// </summary>
        /// <param name="uri">URI标识符</param>
        /// <param name="filePath_dest">保存本地文件路径</param>
        public static void DownloadFile(string uri, string filePath_dest)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            // GetResponse throws WebException on a failed request or error status. This happens
            // before File.Create, so no file is created then.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                using (FileStream fs = File.Create(filePath_dest))
                {
                    using (Stream striped = response.GetResponseStream())
                    {
                        StreamHelper.SaveToStreamFromStreamWithNotClose(striped, fs);
                        striped.Close();
                    }
                    fs.Close();
                }
            }
        }
    }
}
