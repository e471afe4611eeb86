/*
 * Abstract base for a candidate photo that can return an image and a path, with static factories
 * that choose the concrete kind. FromFile makes an FSCandidatePhoto from a path, and its FileInfo
 * overload passes the FullName. FromWeb makes a WebCandidatePhoto from a URL. Static state shared
 * by every photo holds a default image type and the list of accepted types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;

namespace TelleRio.Biz.Model.Candidate.Photo
{
    public abstract class CandidatePhotoBase
    {
        public abstract Image GetImage();

        public abstract String GetImagePath();        
        
        private static string defaultImageType;        
        public static string DefaultImageType
        {
            get { return defaultImageType; }
            set { defaultImageType = value; }
        }

        private static List<String> imageTypes;        
        public static List<string> ImageTypes
        {
            get { return imageTypes; }
            private set { imageTypes = value; }
        }
        public static bool IsValidImageType(string imageType)
        {
            return ImageTypes.Contains(imageType);
        }
        /// <summary>
        /// ImageTypes starts empty, so IsValidImageType returns false for every type until entries
        /// are added to the list; the default type starts as ".jpg".
        /// </summary>
        static CandidatePhotoBase()
        {
            ImageTypes = new List<string>();
            DefaultImageType = ".jpg";
        }

        public static CandidatePhotoBase FromFile(FileInfo fileInfo)
        {
            return CandidatePhotoBase.FromFile(fileInfo.FullName);
        }
        public static CandidatePhotoBase FromFile(string filePath)
        {
            return new FSCandidatePhoto(filePath);
        }

        public static CandidatePhotoBase FromWeb(string url)
        {
            return new WebCandidatePhoto(url);
        }
    }
}
