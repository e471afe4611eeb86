using System;
using System.IO;
using System.Net;
using System.Drawing;

namespace TelleRio.Biz.Model.Candidate.Photo
{
  /// <summary>
  /// 远程的图片文件
  /// </summary>
  public class WebCandidatePhoto : CandidatePhotoBase
  {
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="uri">资源地址</param>
    public WebCandidatePhoto(string uri)
    {
      this.Uri = uri;
    }

    private string uri;
    /// <summary>
    /// 资源地址
    /// </summary>
    public string Uri
    {
      get { return uri; }
      set { uri = value; }
    }

    /// <summary>
    /// 取得图片对象
    /// </summary>
    /// <returns></returns>
    public override Image GetImage()
    {
      // Each call downloads the image again; nothing is cached, and network or decode failures
      // propagate as exceptions.
      using (WebClient web = new WebClient())
      using (Stream stream = web.OpenRead(this.Uri))
      {
        // The stream is disposed before the Image is used by the caller, so the returned image
        // must not need the stream afterwards.
        return Image.FromStream(stream);
      }
    }

    /// <summary>
    /// 取得图片地址
    /// </summary>
    /// <returns></returns>
    public override string GetImagePath()
    {
      return this.Uri;
    }
  }
}
