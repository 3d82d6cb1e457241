/*
 * Compiles a tag instance by running a TagDataSerializer for the engine version with this object
 * as its serialization context. Writer setup, ending and reference resolution are passed on to the
 * owner context. String ids and datum indices are first turned into the tag's own string and full
 * tag path. The tag is held in a field only during CompileTag, so these callbacks work only within
 * that call.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System.IO;

namespace Mutation.Halo.TagGroups.Serialization
{
    /// <summary>
    /// Serialization context that compiles tags
    /// </summary>
    public partial class TagCompiler : ISerializationContext
    {
        public EngineVersion Version { get; private set; }

        public ISerializationContext OwnerContext { get; private set; }

        private TagDataSerializer serializer;

        /// <summary>
        /// Set only while CompileTag runs; the callbacks below read it.
        /// </summary>
        private TagInstance tagInstance = null;

        public TagCompiler(EngineVersion version, ISerializationContext owner)
        {
            Version = version;
            OwnerContext = owner;
            serializer = new TagDataSerializer(Version);
        }

        /// <summary>
        /// Compiles the specified <see cref="TagInstance"/>
        /// </summary>
        /// <param name="flags">The serialization flags</param>
        /// <param name="tagInstance">The tag instance to compile</param>
        public void CompileTag(SerializationFlags flags, TagInstance tagInstance)
        {
            this.tagInstance = tagInstance;
            serializer.SerializeTag(this, flags, this.tagInstance);
            // Cleared so no tag stays held between compilations.
            this.tagInstance = null;
        }

        /// <inheritdoc/>
        public BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
        {
            // The current tag instance is passed on in place of the caller's context argument.
            return OwnerContext.BeginSerialiation(flags, tagInstance);
        }

        /// <inheritdoc/>
        public void EndSerialization()
        {
            OwnerContext.EndSerialization();
        }

        /// <inheritdoc/>
        public object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
        {
            if (type == ReferenceType.StringId)
            {
                // The owner receives the cached string, not the raw id.
                return OwnerContext.ResolveReference(flags, ReferenceType.StringId, tagInstance.StringIdCache[(string_id)value]);
            }
            else if (type == ReferenceType.DatumIndex)
            {
                // The owner receives the referenced tag's full path, not its index.
                return OwnerContext.ResolveReference(flags, ReferenceType.DatumIndex, tagInstance.TagCacheOwner[(datum_index)value].GetFullTagPath());
            }
            else
            {
                throw new System.InvalidOperationException("Reference type not supported");
            }
        }
    }
}
