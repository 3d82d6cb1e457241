/*
 * At type initialization, a table is built of every type in the executing assembly that carries
 * TagGroupDefinitionAttribute, along with two dictionaries that map a group tag and a name to an
 * index in that table. The lookups and CreateTagInstance read these dictionaries.
 * CreateTagInstance then walks the new instance's fields through TagFieldCache, so that nested tag
 * structs are visited and other null class fields are filled. CheckGroupTagConstraint follows
 * parent tags from the table, up to two levels.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Mutation.Halo.TagGroups
{
    public static class TagGroups
    {
        public static TagGroup[] TagGroupCollection { get; private set; }
        private static Dictionary<GroupTag, int> tagGroupByGroupTagDictionary = new Dictionary<GroupTag, int>();
        private static Dictionary<string, int> tagGroupByNameDictionary = new Dictionary<string, int>();

        static TagGroups()
        {
            InitializeTagGroupsCache();
        }

        public static void InitializeTagGroupsCache()
        {
            // Table indices follow the order in which GetTypes returns the types.
            var tagGroupTypes = Assembly.GetExecutingAssembly().GetTypes().Where(t => t.GetCustomAttribute<TagGroupDefinitionAttribute>() != null).ToArray();
            TagGroupCollection = new TagGroup[tagGroupTypes.Length];
            for(int i = 0; i < tagGroupTypes.Length; i++)
            {
                var definition = tagGroupTypes[i].GetCustomAttribute<TagGroupDefinitionAttribute>();
                TagGroupCollection[i] = new TagGroup(definition.GroupTag, definition.ParentGroupTag, definition.Name, definition.CacheFileSize, definition.TagFileSize, 0, definition.Version, tagGroupTypes[i]);
                // Dictionary.Add throws ArgumentException on a duplicate, so each group tag and
                // each name must be unique across the assembly.
                tagGroupByGroupTagDictionary.Add(definition.GroupTag, i);
                tagGroupByNameDictionary.Add(definition.Name, i);
            }
        }

        public static TagInstance CreateTagInstance(GroupTag groupTag)
        {
            if(!tagGroupByGroupTagDictionary.ContainsKey(groupTag))
                return null;
            // An unknown group tag yields null before anything is created. Otherwise the instance
            // gets a cloned group tag and the datum uint.MaxValue.
            TagInstance instance = (TagInstance)Activator.CreateInstance(TagGroupCollection[tagGroupByGroupTagDictionary[groupTag]].TagType);
            instance.TagGroupTag = (GroupTag)groupTag.Clone();
            instance.TagDatum = (datum_index)uint.MaxValue;
            InitializeTagBlock(instance);
            return instance;
        }

        /// <summary>
        /// For a field whose type has TagBlockDefinitionAttribute, the method recurses into the
        /// existing value, which must be non-null because the recursion calls GetType on it. Any
        /// other class-typed field gets a new instance only when it is null. Value-type fields are
        /// not touched.
        /// </summary>
        public static void InitializeTagBlock(object tagBlock)
        {
            var tagIterator = TagFieldCache.GetFieldIteratorForTagBlockType(tagBlock.GetType(), EngineVersion.None, TagFieldFlags.None, TagFieldFlags.NonTagField, true);
            tagIterator.Reset();
            for (; tagIterator.HasNext(); tagIterator++)
            {
                if (tagIterator.CurrentField.FieldInfo.FieldType.IsClass)
                {
                    if (tagIterator.CurrentField.FieldInfo.FieldType.GetCustomAttributes(typeof(TagBlockDefinitionAttribute), false).Count() > 0)
                    {
                        InitializeTagBlock(tagIterator.CurrentField.GetValue<object>(tagBlock));
                    }
                    else if (tagIterator.CurrentField.GetValue<object>(tagBlock) == null)
                    {
                        tagIterator.CurrentField.SetValue<object>(tagBlock, Activator.CreateInstance(tagIterator.CurrentField.FieldInfo.FieldType));
                    }
                }
            }
        }

        public static TagGroup TagGroupFromGroupTag(GroupTag groupTag)
        {
            if (tagGroupByGroupTagDictionary.ContainsKey(groupTag))
                return TagGroupCollection[tagGroupByGroupTagDictionary[groupTag]];
            return null;
        }

        public static TagGroup TagGroupFromFromName(string name)
        {
            if (tagGroupByNameDictionary.ContainsKey(name))
                return TagGroupCollection[tagGroupByNameDictionary[name]];
            return null;
        }

        /// <summary>
        /// Only the value's parent and grandparent are compared, and an empty ParentGroupTag ends
        /// the chain. Example: a value whose parent is B, where B's parent is C, passes for
        /// constraint C; if C's parent D is the constraint, the result is false.
        /// </summary>
        public static bool CheckGroupTagConstraint(GroupTag value, GroupTag constraint)
        {
            //No constraint
            if (constraint == "****") return true;
            //Exact match
            if (value == constraint)
                return true;
            //Check if the constraint is the parent or grandparent of the value
            TagGroup valueGroup = TagGroupFromGroupTag(value);
            if (valueGroup.ParentGroupTag != "")
            {
                if (valueGroup.ParentGroupTag == constraint)
                    return true;
                TagGroup parentValueGroup = TagGroupFromGroupTag(valueGroup.ParentGroupTag);
                if (parentValueGroup.ParentGroupTag != "" && parentValueGroup.ParentGroupTag == constraint)
                    return true;
                return false;
            }
            return false;
        }
    }
}
