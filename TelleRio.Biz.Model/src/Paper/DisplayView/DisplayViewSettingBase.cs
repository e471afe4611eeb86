/*
 * An abstract base whose subclasses supply link resources, either all of them or only those of a
 * given family.
 */
using TALVEVEX.Common;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Common;
using TelleRio.Biz.Model.Resource;

namespace TelleRio.Biz.Model.Paper.DisplayView
{
	public abstract class DisplayViewSettingBase
	{
		public abstract ILinkResourceCollection GetLinkResourcesByFamily(string linkResourceFamily);

		public abstract ILinkResourceCollection GetLinkResources();
	}
}
