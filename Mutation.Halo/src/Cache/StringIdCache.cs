using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mutation.Halo.Cache
{
    public class StringIdCache
    {
        #region Properties

        public EngineVersion Version { get; private set; }

        #endregion

        #region Members

        private Dictionary<string_id, string> stringIdTable = new Dictionary<string_id, string>();
        private Dictionary<string, string_id> reverseStringIdTable = new Dictionary<string, string_id>();

        #endregion

        #region Methods

        public StringIdCache(EngineVersion version)
        {
            Version = version;

            // Always add the empty string.
            Add("");
        }

        /// <summary>
        /// Add a string to the string id cache.
        /// </summary>
        /// <param name="value">String to add.</param>
        /// <returns>Value of the added string.</returns>
        public string_id Add(string value)
        {
            if (reverseStringIdTable.Keys.Contains(value.ToLower()))
            {
                return reverseStringIdTable[value.ToLower()];
            }

            // Create a string_id.
            string_id key = new string_id((byte)(value.Length), stringIdTable.Count);

            // Add the items.
            stringIdTable.Add(key, value.ToLower());
            reverseStringIdTable.Add(value.ToLower(), key);

            return new string_id(key);
        }

        /// <summary>
        /// Checks if the string has been added to the string id cache.
        /// </summary>
        /// <param name="value">String to check.</param>
        /// <returns>True if the string exists, false if otherwise.</returns>
        public bool Contains(string value)
        {
            return reverseStringIdTable.Keys.Contains(value.ToLower());
        }

        /// <summary>
        /// Clear the string id cache.
        /// </summary>
        public void Clear()
        {
            stringIdTable.Clear();
            reverseStringIdTable.Clear();
        }

        /// <summary>
        /// Perform an action for each element in the string id table.
        /// </summary>
        /// <param name="action"></param>
        public void ForEach(Action<string_id, string> action)
        {
            foreach (string_id key in stringIdTable.Keys)
                action(key, stringIdTable[key]);
        }

        #endregion

        /// <summary>
        /// String_id -> string
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string this[string_id id]
        {
            get { return stringIdTable[id]; }
        }

        /// <summary>
        /// string -> string_id
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string_id this[string value]
        {
            get { return new string_id(reverseStringIdTable[value.ToLower()]); }
        }

        public int Count => stringIdTable.Count;
    }
}
