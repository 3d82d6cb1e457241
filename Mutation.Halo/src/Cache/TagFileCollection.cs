/*
 * A folder of tag files seen as a tag cache. Initialize lists every file whose extension names a
 * tag group, with its path relative to the folder ("folder\name", '\' separators) as the entry's
 * path; files are read on first request. New tags are written with default contents, removed tags
 * are deleted from disk, and when watching is on, files that other programs add, delete, rename
 * or change are reported once through the OnTag* events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;

namespace Mutation.Halo.Cache
{
  public delegate void TagAddedHandler(datum_index datum, string tagFilePath);
  public delegate void TagRemovedHandler(datum_index datum, TagCacheEntry entry);
  public delegate bool TagDeletedHandler(datum_index datum, string tagFilePath);
  public delegate void TagRenamedHandler(datum_index datum, string oldTagPath, string newTagPath);
  public delegate void TagModifiedHandler(datum_index datum);

  public class TagFileCollection<T> : TagCache, ISerializationContext where T : TagFileBase
  {
    public string TagDirectory { get; private set; }

    public event TagAddedHandler OnTagAdded;
    public event TagRemovedHandler OnTagRemoved;
    /// <summary>
    /// A loaded tag's file was deleted; a handler returning false keeps the tag in the collection.
    /// </summary>
    public event TagDeletedHandler OnTagDeleted;
    public event TagRenamedHandler OnTagRenamed;
    public event TagModifiedHandler OnTagModified;

    private readonly bool watchFileSystem;
    private FileSystemWatcher watcher;
    private readonly object collectionLock = new object();
    private readonly object watcherLock = new object();
    private readonly Dictionary<int, T> tagFiles = new Dictionary<int, T>();
    /// <summary>
    /// Loaded tags reported as changed on disk, with the time they were last saved then.
    /// </summary>
    private readonly Dictionary<int, DateTime> reportedTags = new Dictionary<int, DateTime>();

    public TagFileCollection(string tagDirectory, bool readOnly, bool watchFileSystem)
      : base(EngineVersion.None, null, SerializationFlags.FileType_TagFile, readOnly)
    {
      TagDirectory = tagDirectory.TrimEnd('\\', '/');
      Name = TagDirectory;
      Owner = this;
      this.watchFileSystem = watchFileSystem;
    }

    public void Initialize()
    {
      if (!Directory.Exists(TagDirectory))
        throw new DirectoryNotFoundException("Tag folder '" + TagDirectory + "' does not exist");

      lock (collectionLock)
      {
        foreach (string file in Directory.EnumerateFiles(TagDirectory, "*", SearchOption.AllDirectories))
          AddEntry(GetTagFilePath(file));
      }

      if (watchFileSystem)
      {
        watcher = new FileSystemWatcher(TagDirectory) { IncludeSubdirectories = true };
        // Events may be raised on several threads at once and out of order, so they are handled
        // one at a time and each checks the file as it is now.
        watcher.Created += (s, e) => { lock (watcherLock) TagFileCreated(GetTagFilePath(e.FullPath)); };
        watcher.Deleted += (s, e) => { lock (watcherLock) TagFileDeleted(GetTagFilePath(e.FullPath)); };
        watcher.Renamed += (s, e) => { lock (watcherLock) TagFileRenamed(GetTagFilePath(e.OldFullPath), GetTagFilePath(e.FullPath)); };
        watcher.Changed += (s, e) => { lock (watcherLock) TagFileChanged(GetTagFilePath(e.FullPath)); };
        watcher.EnableRaisingEvents = true;
      }
    }

    public T GetTagFile(string tagFilePath, TagFileLoadFlags flags = TagFileLoadFlags.None)
    {
      int index = IndexOf(tagFilePath);
      if (index == -1)
        throw new FileNotFoundException("Tag '" + tagFilePath + "' is not in the tag collection");

      return GetTagFile(tagCache[index].Datum, flags);
    }

    public T GetTagFile(datum_index datum, TagFileLoadFlags flags = TagFileLoadFlags.None)
    {
      lock (collectionLock)
      {
        if (!Contains(datum))
          throw new ArgumentException("Datum index does not exist in the tag collection");

        if (tagFiles.TryGetValue(datum.index, out T tagFile))
          return tagFile;

        TagCacheEntry entry = tagCache[datum.index];
        tagFile = (T)Activator.CreateInstance(typeof(T), TagDirectory, entry.GetFullTagPath(), this);
        tagFile.ReadFromFile(flags);
        tagFile.TagInstance.TagDatum = new datum_index(entry.Datum);

        if (!flags.HasFlag(TagFileLoadFlags.NoCaching))
        {
          tagFiles.Add(datum.index, tagFile);
          entry.Instance = tagFile.TagInstance;
        }
        return tagFile;
      }
    }

    public override TagInstance GetTagInstance(datum_index datum, Type type = null, SerializationFlags flags = SerializationFlags.None)
    {
      if (flags.HasFlag(SerializationFlags.AllowDirtyDehandled))
      {
        lock (collectionLock)
          return tagFiles.TryGetValue(datum.index, out T loaded) && Contains(datum) ? loaded.TagInstance : null;
      }

      if (!Contains(datum))
        return null;

      return GetTagFile(datum).TagInstance;
    }

    /// <summary>
    /// Writes a tag of the group with default contents at tagPath (no extension) and adds it.
    /// </summary>
    public datum_index AddNewTag(GroupTag groupTag, string tagPath)
    {
      if (ReadOnly)
        throw new InvalidOperationException("The tag collection is read only");

      TagInstance tagInstance = TagGroups.TagGroups.CreateTagInstance(groupTag);
      if (tagInstance == null)
        throw new ArgumentException("Unknown tag group '" + groupTag.AsString() + "'");

      datum_index datum;
      lock (collectionLock)
      {
        datum = Add(groupTag, tagPath, false);
        tagInstance.TagFilePath = tagPath;
        TagFile.CreateNew(TagDirectory, tagCache[datum.index].GetFullTagPath(), tagInstance).Save();
      }

      OnTagAdded?.Invoke(datum, tagCache[datum.index].GetFullTagPath());
      return datum;
    }

    /// <summary>
    /// Drops the tag from the collection and deletes its file.
    /// </summary>
    public void Remove(datum_index datum)
    {
      TagCacheEntry entry;
      lock (collectionLock)
      {
        if (!Contains(datum))
          return;

        entry = RemoveEntry(datum.index);
        string filePath = GetFullFilePath(entry);
        if (File.Exists(filePath))
          File.Delete(filePath);
      }

      OnTagRemoved?.Invoke(datum, entry);
    }

    private TagCacheEntry RemoveEntry(int index)
    {
      TagCacheEntry entry = tagCache[index];
      tagCache[index] = null;
      tagFiles.Remove(index);
      reportedTags.Remove(index);
      TagModificationCache.Remove(entry.GetFullTagPath());
      return entry;
    }

    private int AddEntry(string tagFilePath)
    {
      TagGroup tagGroup = TagGroups.TagGroups.TagGroupFromFromName(Path.GetExtension(tagFilePath).TrimStart('.'));
      if (tagGroup == null || IndexOf(tagFilePath) != -1)
        return -1;

      string tagPath = tagFilePath.Substring(0, tagFilePath.Length - Path.GetExtension(tagFilePath).Length);
      return Add(tagGroup.GroupTag, tagPath, false).index;
    }

    private void TagFileCreated(string tagFilePath)
    {
      // A file written into a folder as it is made is not reported: a new folder's files are added with it.
      if (Directory.Exists(TagDirectory + "\\" + tagFilePath))
        foreach (string file in Directory.EnumerateFiles(TagDirectory + "\\" + tagFilePath, "*", SearchOption.AllDirectories))
          TagFileCreated(GetTagFilePath(file));

      if (!File.Exists(TagDirectory + "\\" + tagFilePath))
        return;

      int index;
      lock (collectionLock)
        index = AddEntry(tagFilePath);

      if (index != -1)
        OnTagAdded?.Invoke(tagCache[index].Datum, tagFilePath);
    }

    private void TagFileDeleted(string tagFilePath)
    {
      int index = IndexOf(tagFilePath);
      if (index == -1 || File.Exists(TagDirectory + "\\" + tagFilePath))
        return;

      datum_index datum = tagCache[index].Datum;
      bool loaded;
      lock (collectionLock)
        loaded = tagFiles.ContainsKey(index);

      if (loaded && OnTagDeleted != null && !OnTagDeleted(datum, tagFilePath))
        return;

      TagCacheEntry entry;
      lock (collectionLock)
        entry = RemoveEntry(index);
      OnTagRemoved?.Invoke(datum, entry);
    }

    private void TagFileRenamed(string oldTagFilePath, string newTagFilePath)
    {
      int index = IndexOf(oldTagFilePath);
      TagGroup newGroup = TagGroups.TagGroups.TagGroupFromFromName(Path.GetExtension(newTagFilePath).TrimStart('.'));
      if (index == -1 || newGroup == null || newGroup.GroupTag != tagCache[index].GroupTag)
      {
        // A rename into or out of the tag groups is an add or a delete.
        TagFileDeleted(oldTagFilePath);
        TagFileCreated(newTagFilePath);
        return;
      }

      TagCacheEntry entry = tagCache[index];
      string newTagPath = newTagFilePath.Substring(0, newTagFilePath.Length - Path.GetExtension(newTagFilePath).Length);
      lock (collectionLock)
      {
        tagCache[index] = new TagCacheEntry(entry.Datum, entry.GroupTag, newTagPath, entry.IsExternal) { Instance = entry.Instance };
        TagModificationCache.RenameTagFile(oldTagFilePath, newTagFilePath);
        if (tagFiles.TryGetValue(index, out T tagFile))
        {
          tagFile.TagFilePath = newTagFilePath;
          tagFile.TagInstance.TagFilePath = newTagPath;
        }
      }

      OnTagRenamed?.Invoke(entry.Datum, oldTagFilePath, newTagFilePath);
    }

    private void TagFileChanged(string tagFilePath)
    {
      int index = IndexOf(tagFilePath);
      if (index == -1)
        return;

      lock (collectionLock)
      {
        // Only a loaded tag has a copy that the change makes stale. It is reported once, until
        // the tag is saved again; a write no later than the tag's own save is that save.
        if (!tagFiles.TryGetValue(index, out T tagFile))
          return;

        DateTime writeTime = File.GetLastWriteTimeUtc(GetFullFilePath(index));
        if (writeTime <= tagFile.LastWriteTime.ToUniversalTime() ||
          (reportedTags.TryGetValue(index, out DateTime savedTime) && savedTime == tagFile.LastWriteTime))
          return;

        reportedTags[index] = tagFile.LastWriteTime;
      }

      OnTagModified?.Invoke(tagCache[index].Datum);
    }

    private string GetTagFilePath(string fullPath)
    {
      return fullPath.Substring(TagDirectory.Length + 1).Replace('/', '\\');
    }

    private string GetFullFilePath(int index)
    {
      return GetFullFilePath(tagCache[index]);
    }

    private string GetFullFilePath(TagCacheEntry entry)
    {
      return TagDirectory + "\\" + entry.GetFullTagPath();
    }

    // The collection is the owner of its own cache; its tags are read and written by their
    // tag files, not through the collection.

    public BinaryWriter BeginSerialiation(SerializationFlags flags, object context)
    {
      throw new NotSupportedException("Tags of a tag collection are written by their tag files");
    }

    public void EndSerialization()
    {
      throw new NotSupportedException("Tags of a tag collection are written by their tag files");
    }

    public BinaryReader BeginDeserialization(SerializationFlags flags, object context)
    {
      throw new NotSupportedException("Tags of a tag collection are read by their tag files");
    }

    public void EndDeserialization()
    {
      throw new NotSupportedException("Tags of a tag collection are read by their tag files");
    }

    public object ResolveReference(SerializationFlags flags, ReferenceType type, object value)
    {
      throw new NotSupportedException("Tags of a tag collection are read by their tag files");
    }

    public bool ValidateReference(ReferenceType type, object value)
    {
      throw new NotSupportedException("Tags of a tag collection are read by their tag files");
    }

    public byte[] LocateRawData(int offset, int size)
    {
      throw new NotSupportedException("Tags of a tag collection are read by their tag files");
    }
  }
}
