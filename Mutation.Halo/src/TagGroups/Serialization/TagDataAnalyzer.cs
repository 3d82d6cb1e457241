using Mutation.Halo.TagGroups.FieldTypes;
using System.Collections.Generic;

namespace Mutation.Halo.TagGroups.Serialization
{
    /// <summary>
    /// Serialization context that analyzes tag data
    /// </summary>
    public partial class TagDataAnalyzer : ISerializationContext
    {
        /// <summary>
        /// Tgc datum indicies referenced by the tag being analyzed
        /// </summary>
        public datum_index[] DatumsReferenced { get { return datumsReferenced.ToArray(); } }

        private List<datum_index> datumsReferenced = new List<datum_index>();

        private object cacheMap;

        public TagDataAnalyzer(object cacheMap)
        {
            this.cacheMap = cacheMap;
        }
    }
}
