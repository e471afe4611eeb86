/*
 * Maps source paths to mapping paths in a dictionary keyed by source path, using default
 * case-sensitive string comparison.
 */
using System.Collections.Generic;

using TelleRio.Support.Packaging.Config;

namespace TelleRio.Support.Packaging.Util
{
    public class PathMapping : Dictionary<string, string>
    {
        public PathMapping()
            :  base()
        { }


        /// <summary>
        /// A source path can be added once; a duplicate makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public virtual void AddMappingPath(string srcPath, string mappingPath)
        {
            base.Add(srcPath, mappingPath);
        }

        public virtual bool ContainsSrcPath(string srcPath)
        {
            return base.ContainsKey(srcPath);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown path, so callers check ContainsSrcPath first.
        /// </summary>
        public virtual string GetMappingPath(string srcPath)
        {
            return base[srcPath];
        }
    }
}
