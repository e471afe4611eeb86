/*
 * Holds a response to a paper as a list of page responses. Every constructor chains to the
 * parameterless one, which creates the list first, so the copy constructors can append into it.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Infrastructure.DataType;

using System.Xml.Serialization;

namespace TelleRio.Biz.Model.Paper.Response
{
    public abstract class PaperResponseBase
    {
        public abstract IEnumerable<PageResponse> EnumPageResponses();
    }
}

namespace TelleRio.Biz.Model.Paper.Response
{
	public class PaperResponse : PaperResponseBase
	{
        private PageResponseList pageResponses;

		// Constructors
		public PaperResponse()
		{
            PageResponses = new PageResponseList();
		}

        public PaperResponse(PageResponseList pageResponses)
			: this()
		{
            // AddRange copies the given pages into this object's own list; later changes to the
            // argument list are not reflected here.
            PageResponses.AddRange(pageResponses);
		}

        public PaperResponse(IEnumerable<PageResponse> pageResponses)
            : this()
        {
            PageResponses.AddRange(pageResponses);
        }

        public override IEnumerable<PageResponse> EnumPageResponses()
        {
            // Returns the live list itself, so a caller that casts it back can modify the pages
            // held here.
            return PageResponses;
        }

        public PageResponseList PageResponses
        {
            get { return pageResponses; }
            // Protected setter: only subclasses can swap the list out.
            protected set { pageResponses = value; }
        }
    }
}
