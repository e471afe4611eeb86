/*
 * Declares an abstract base with no members, so subclasses inherit nothing from it.
 */
using TelleRio.Support.Packaging.Config;
using TelleRio.Support.Packaging.Package;
using TelleRio.Support.Packaging.Segment;

namespace TelleRio.Support.Packaging.Division
{
    public abstract class DataSegmentLoaderBase
    {
    }
}
