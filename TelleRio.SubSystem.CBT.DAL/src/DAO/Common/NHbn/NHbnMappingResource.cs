/*
 * Keeps a process-wide registry of NHibernate mapping resources, each a path paired with an
 * assembly name, keyed by path. A static constructor creates the one shared collection before
 * first use. Callers add entries with Regist or RegistRange, look them up by path, enumerate them,
 * and empty the registry with CleanRegists.
 */
using System.Collections.Generic;
using System.IO;
using NHibernate;
using NHibernate.Cfg;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.NHbn
{
    public class NHbnMappingResource
    {
        public class NHbnMappingResourceCollection : IEnumerable<NHbnMappingResource>
        {
            /// <summary>
            /// Keyed by each resource's Path as it was at registration, so setting Path later does
            /// not move the entry.
            /// </summary>
            private Dictionary<string, NHbnMappingResource> path_family_map;

            /// <summary>
            /// The indexer and GetByPath both throw KeyNotFoundException for a path that was never
            /// registered.
            /// </summary>
            public NHbnMappingResource this[string path]
            {
                get
                {
                    return GetByPath(path);
                }
            }

            public NHbnMappingResourceCollection()
            {
                path_family_map = new Dictionary<string, NHbnMappingResource>();
            }

            public void Clear()
            {
                path_family_map.Clear();
            }

            public bool ContainsByPath(string path)
            {
                return path_family_map.ContainsKey(path);
            }

            public NHbnMappingResource GetByPath(string path)
            {
                return path_family_map[path];
            }

            /// <summary>
            /// Dictionary.Add throws ArgumentException when the path is already registered and
            /// ArgumentNullException for a null path.
            /// </summary>
            public void Regist(NHbnMappingResource mappingResource)
            {
                path_family_map.Add(mappingResource.Path, mappingResource);
            }

            /// <summary>
            /// Entries are added one at a time, so a duplicate partway through leaves the items
            /// before it registered.
            /// </summary>
            public void RegistRange(IEnumerable<NHbnMappingResource> mappingResources)
            {
                foreach (NHbnMappingResource newMappingResource in mappingResources)
                {
                    Regist(newMappingResource);
                }
            }

            #region IEnumerable<NHbnMappingResource> 成员

            /// <summary>
            /// Yields values in the dictionary's order, which is not guaranteed to match
            /// registration order.
            /// </summary>
            public IEnumerator<NHbnMappingResource> GetEnumerator()
            {
                return path_family_map.Values.GetEnumerator();
            }

            #endregion

            #region IEnumerable 成员

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion
        }


        public static NHbnMappingResourceCollection MappingResources { get; private set; }

        static NHbnMappingResource()
        {
            MappingResources = new NHbnMappingResourceCollection();
        }

        /// <summary>
        /// Empties the shared registry for every caller in the process, not just for the caller.
        /// </summary>
        public static void CleanRegists()
        {
            MappingResources.Clear();
        }
        private string path;

        public  string Path
        {
            get { return path; }
            set { path = value; }
        }

        private  string assemblyName;

        public  string AssemblyName
        {
            get { return assemblyName; }
            set { assemblyName = value; }
        }

        public NHbnMappingResource(string path, string assemblyName)
        {
            Path = path;
            AssemblyName = assemblyName;
        }


    }
}
