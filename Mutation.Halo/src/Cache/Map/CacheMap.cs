/*
 * Base class for an opened game map file, acting as the serialization context that tag reads and
 * writes go through. It opens the file once for shared reading and writing and owns the string-id
 * and unicode string caches built for its engine version. Parsing, closing, reference resolution
 * and raw data lookup are left to subclasses. The TagIndex, scenario and globals it exposes have
 * protected setters, so a subclass fills them.
 */
using System.IO;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Attributes;
using System;
using Mutation.Halo.TagGroups.Tags;
using GameToolsDotNet.IO.Streams;
using Mutation.Halo.Debugging;

namespace Mutation.Halo.Cache.Map
{
    public abstract class CacheMap : ISerializationContext
    {
        internal FileStream fileStream;
        internal BinaryReader reader;
        internal BinaryWriter writer;

        internal VirtualMemoryStream tagCacheStream;
        internal BinaryReader tagReader;
        internal BinaryWriter tagWriter;

        protected TagDataSerializer serializer;
        protected TagDataDeserializer deserializer;
        internal tag_instance[] tagInstances;

        public EngineVersion Version { get; protected set; }
        public string FileName { get; protected set; }

        public TagIndex TagCache { get; protected set; }
        public StringIdCache StringIdCache { get; protected set; }
        public UnicodeStringCache UnicodeCache { get; protected set; }
        public scenario_block Scenario { get; protected set; }
        public globals_block MatchGlobals { get; protected set; }

        public abstract bool Read();

        /// <summary>
        /// Releases the map file and the tag memory streams and their readers and writers.
        /// </summary>
        public virtual void Close()
        {
            if (tagReader != null)
            {
                tagReader.Dispose();
                tagReader = null;
            }
            if (tagWriter != null)
            {
                tagWriter.Dispose();
                tagWriter = null;
            }
            if (tagCacheStream != null)
            {
                tagCacheStream.Dispose();
                tagCacheStream = null;
            }
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
            if (writer != null)
            {
                writer.Dispose();
                writer = null;
            }
            if (fileStream != null)
            {
                fileStream.Dispose();
                fileStream = null;
            }
        }

        public abstract BinaryWriter BeginSerialiation(SerializationFlags flags, object context);
        public abstract void EndSerialization();

        public abstract BinaryReader BeginDeserialization(SerializationFlags flags, object context);
        public abstract void EndDeserialization();

        public abstract object ResolveReference(SerializationFlags flags, ReferenceType type, object value);
        public abstract bool ValidateReference(ReferenceType type, object value);
        public abstract byte[] LocateRawData(int offset, int size);

        /// <summary>
        /// Leaves FileName null, so Open on an instance built this way reaches the catch and
        /// returns false unless a subclass sets FileName first.
        /// </summary>
        public CacheMap(EngineVersion version)
        {
            this.Version = version;

            StringIdCache = new StringIdCache(version);
            UnicodeCache = new UnicodeStringCache(version);
        }

        public CacheMap(string fileName, EngineVersion version)
        {
            this.Version = version;
            FileName = fileName;

            StringIdCache = new StringIdCache(version);
            UnicodeCache = new UnicodeStringCache(version);
        }

        /// <summary>
        /// Close is abstract, so finalization runs the subclass's Close.
        /// </summary>
        ~CacheMap()
        {
            Close();
        }

        public virtual bool Open()
        {
            // Calling Open again while the stream exists returns true without reopening.
            if (fileStream != null)
                return true;

            try
            {
                // FileShare.Read lets other programs read the map while it is open here but not
                // write to it; reader and writer share this one stream and its position.
                fileStream = new FileStream(FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                reader = new BinaryReader(fileStream);
                writer = new BinaryWriter(fileStream);
                return true;
            }
            catch (Exception)
            {
                DebugLog.WriteLine(DebugLogLevel.Error, "Failed to open '{0}', please make sure the file is not open in another application", FileName);
                return false;
            }
        }

        /// <summary>
        /// Pairs tagInstances[i] with TagCache[i] by position, so both must be filled and in the
        /// same order; each address prints as eight hex digits.
        /// </summary>
        public void PrintTagAddreses()
        {
            for (int i = 0; i < tagInstances.Length; i++)
            {
                DebugLog.WriteLine(DebugLogLevel.Debug, "0x{0} - {1}", tagInstances[i].address.ToString("X8"), TagCache[i].GetFullTagPath());
            }
        }
    }
}
