/*
 * Packs three strings, KeMuHao, TaoHao and TiHao, into one text value joined by "@::@", and
 * unpacks such a value back into the three properties. GetContent and SetContent reverse each
 * other only for non-null values that contain no separator.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKUnitIntfParams
    {
        /// <summary>
        /// A property value that contains this separator shifts the fields when the content is
        /// unpacked.
        /// </summary>
        private const string PARAMS_CONTENT_SPLIT = "@::@";
        private string _keMuHao;
        private string _taoHao;
        private string _tiHao;
        public NCREMKUnitIntfParams()
        {
        }
        public NCREMKUnitIntfParams(string content)
        {
            // Null or empty content leaves all three properties null instead of failing in
            // SetContent.
            if (!IsEmptyContent(content))
            {
                this.SetContent(content);
            }
        }
        public NCREMKUnitIntfParams(string keMuHao, string taoHao, string tiHao)
        {
            this.KeMuHao = keMuHao;
            this.TaoHao = taoHao;
            this.TiHao = tiHao;
        }
        public static bool IsEmptyContent(string content)
        {
            return String.IsNullOrEmpty(content);
        }
        public string KeMuHao
        {
            get
            {
                return _keMuHao;
            }
            set
            {
                _keMuHao = value;
            }
        }
        public string TaoHao
        {
            get
            {
                return _taoHao;
            }
            set
            {
                _taoHao = value;
            }
        }
        public string TiHao
        {
            get
            {
                return _tiHao;
            }
            set
            {
                _tiHao = value;
            }
        }

        public string GetContent()
        {
            // For example, KeMuHao "A", TaoHao "B" and TiHao "C" give "A@::@B@::@C". A null
            // property is written as an empty string, so it reads back as "" rather than null.
            return String.Format("{1}{0}{2}{0}{3}",
                PARAMS_CONTENT_SPLIT,
                this.KeMuHao, this.TaoHao, this.TiHao);
        }
        public void SetContent(string content)
        {
            // StringSplitOptions.None keeps empty pieces, so "A@::@@::@C" gives TaoHao "". Content
            // with fewer than two separators throws IndexOutOfRangeException, and pieces after the
            // third are ignored.
            string[] items = content.Split(new string[] { PARAMS_CONTENT_SPLIT }, StringSplitOptions.None);
            this.KeMuHao = items[0];
            this.TaoHao = items[1];
            this.TiHao = items[2];
        }
    }
}
