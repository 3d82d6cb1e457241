/*
 * Both constructors resolve a concrete type and call BuildFieldList once. That call ranks each
 * type in the inheritance chain by depth, keeps the public instance fields not flagged
 * NonTagField, and reads the block definition version. Each CreateIterator call then narrows that
 * cached list through up to five optional filters, skipping any whose argument is None. It sorts
 * the survivors base type first and passes them, with the filter settings, to a TagFieldIterator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Serialization
{
    /// <summary>
    /// Constructs an iterator object of complex tag field elements. Use this class to avoid iterating through unnecessary metadata of tag definitions during runtime.
    /// </summary>
    public class TagFieldEnumerator
    {
        protected Type objectType;
        protected FieldInfo[] tagFields;
        /// <summary>
        /// Stays -1 when the type has no TagBlockDefinitionAttribute of its own, since the lookup
        /// passes false and ignores inherited attributes.
        /// </summary>
        protected int fieldSetVersion = -1;

        /// <summary>
        /// Maintains integral position of definition spaces from the root tag definition down.
        /// </summary>
        protected Dictionary<string, int> baseTypeHierarchy = new Dictionary<string, int>();

        /// <summary>
        /// Builds a field enumerator for the specified object instance.
        /// </summary>
        public TagFieldEnumerator(object objectInstance)
        {
            objectType = objectInstance.GetType();
            BuildFieldList();
        }

        /// <summary>
        /// Builds a field enumerator for the class definition.
        /// </summary>
        public TagFieldEnumerator(Type objectType)
        {
            this.objectType = objectType;
            BuildFieldList();
        }

        /// <summary>
        /// Builds the complex tag field list from generated type metadata.
        /// </summary>
        private void BuildFieldList()
        {
            List<string> baseTypes = new List<string>();

            baseTypes.Add(objectType.Name);

            Type currentBaseType = objectType.BaseType;

            while (currentBaseType != typeof(object) && currentBaseType != typeof(ValueType))
            {
                baseTypes.Add(currentBaseType.Name);
                currentBaseType = currentBaseType.BaseType;
            }

            // Walking the list backwards gives the root type index 0: for Derived : Mid : Base the
            // names go in as Base 0, Mid 1, Derived 2. Dictionary.Add throws ArgumentException if
            // two types in the chain share a simple name.
            for (int i = baseTypes.Count - 1; i >= 0; i--) baseTypeHierarchy.Add(baseTypes[i], baseTypeHierarchy.Count);

            // GetFields also returns public fields inherited from base types, in no guaranteed
            // order, which is why CreateIterator sorts afterwards.
            tagFields = objectType.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(fieldInfo =>
            {
                var layoutFlags = (TagFieldFlagsAttribute)fieldInfo.GetCustomAttribute(typeof(TagFieldFlagsAttribute));

                if (layoutFlags != null && (layoutFlags.Flags & TagFieldFlags.NonTagField) != 0)
                {
                    return false;
                }

                return true;
            }).ToArray();

            var tagBlockDef = objectType.GetCustomAttribute<TagBlockDefinitionAttribute>(false);

            if (tagBlockDef != null) fieldSetVersion = tagBlockDef.Version;
        }

        /// <summary>
        /// Creates a new tag definition complex field iterator for accessing tag elements.
        /// </summary>
        /// <param name="version">The target engine variant.</param>
        /// <returns>A tag field iterator.</returns>
        public TagFieldIterator<FieldInfo> CreateIterator(EngineVersion version = EngineVersion.None, EditorMarkUpFlags containsEditorFlags = EditorMarkUpFlags.None, EditorMarkUpFlags excludesEditorFlags = EditorMarkUpFlags.None, TagFieldFlags containsFieldFlags = TagFieldFlags.None, TagFieldFlags excludesFieldFlags = TagFieldFlags.None)
        {
            FieldInfo[] elements = tagFields;

            // A field without EngineVersionAttribute is kept for every variant, and one with it
            // survives when its version bits share at least one bit with the requested variant.
            if (version != EngineVersion.None)
            {
                elements = elements.Where(@field =>
                {
                    var attrib = (EngineVersionAttribute)@field.GetCustomAttribute(typeof(EngineVersionAttribute));

                    if (attrib != null && (attrib.Version & version) == 0)
                    {
                        return false;
                    }

                    return true;
                }).ToArray();
            }

            if (containsEditorFlags != EditorMarkUpFlags.None)
            {
                elements = elements.Where(@field =>
                {
                    var attrib = (EditorMarkUpAttribute)@field.GetCustomAttribute(typeof(EditorMarkUpAttribute));

                    // Contains filters demand every requested bit: asking for X|Y drops a field
                    // marked only X, and also any field with no EditorMarkUpAttribute.
                    if (attrib == null || ((attrib.Flags & containsEditorFlags) != containsEditorFlags))
                    {
                        return false;
                    }

                    return true;
                }).ToArray();
            }

            if (excludesEditorFlags != EditorMarkUpFlags.None)
            {
                elements = elements.Where(@field =>
                {
                    var attrib = (EditorMarkUpAttribute)@field.GetCustomAttribute(typeof(EditorMarkUpAttribute));

                    // Exclusion drops a field on any shared bit, while unmarked fields pass.
                    if (attrib != null && (attrib.Flags & excludesEditorFlags) != 0)
                    {
                        return false;
                    }

                    return true;
                }).ToArray();
            }

            if(containsFieldFlags != TagFieldFlags.None)
            {
                elements = elements.Where(@field =>
                {
                    var attrib = (TagFieldFlagsAttribute)@field.GetCustomAttribute(typeof(TagFieldFlagsAttribute));

                    // Same all-bits rule as the editor contains filter, applied to
                    // TagFieldFlagsAttribute.
                    if(attrib == null || ((attrib.Flags & containsFieldFlags) != containsFieldFlags))
                    {
                        return false;
                    }

                    return true;
                }).ToArray();
            }

            if(excludesFieldFlags != TagFieldFlags.None)
            {
                elements = elements.Where(@field =>
                {
                    var attrib = (TagFieldFlagsAttribute)@field.GetCustomAttribute(typeof(TagFieldFlagsAttribute));

                    if (attrib != null && (attrib.Flags & excludesFieldFlags) != 0)
                    {
                        // A field marked NonHEKField is kept despite matching an excluded flag
                        // unless the caller also excluded NonHEKField: a field flagged
                        // NonHEKField|Y is kept for excludes=Y but dropped for
                        // excludes=NonHEKField.
                        if (attrib.Flags.HasFlag(TagFieldFlags.NonHEKField) && !excludesFieldFlags.HasFlag(TagFieldFlags.NonHEKField))
                        {
                            return true;
                        }

                        return false;
                    }

                    return true;
                }).ToArray();
            }

            // Hierarchy index puts base type fields before derived ones, and MetadataToken orders
            // fields within one declaring type by their metadata definition order. Lookup uses the
            // simple name, matching the keys built in BuildFieldList.
            elements = elements.OrderBy(f => baseTypeHierarchy[f.DeclaringType.Name]).ThenBy(f => f.MetadataToken).ToArray();

            // The array may be empty if every field was filtered out.
            return new TagFieldIterator<FieldInfo>(elements, version, fieldSetVersion, containsEditorFlags, excludesEditorFlags, containsFieldFlags, excludesFieldFlags);
        }
    }
}
