/*
 * Pairs a reference resource SID with its path, used both for entries of the page's resource table
 * and for the MxGraph index.
 */
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Resource
{
    public class XsltDisplayViewReferenceResource
    {
        private string _sid;
        public string SID
        {
            get
            {
                return this._sid;
            }
            set
            {
                this._sid = value;
            }
        }

        private string _path;
        public string Path
        {
            get
            {
                return this._path;
            }
            set
            {
                this._path = value;
            }
        }

        /// <summary>
        /// Both values are stored as given, with no check, so null is accepted.
        /// </summary>
        public XsltDisplayViewReferenceResource(string sid, string path)
        {
            this.SID = sid;
            this.Path = path;
        }
    }
}
