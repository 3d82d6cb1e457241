/*
 * Writes tag files into a temporary folder and reads them back through TagFile and
 * TagFileCollection. The tests check byte-exact round trips for every registered group, folder
 * listing, rejection of bad files, file-system change events, discarding of unsaved edits and
 * reading HEK tags. xUnit builds a new class instance for each test, so each test gets its own
 * folder from the constructor, and Dispose deletes it with its contents. WriteVehicleCollection is
 * the shared starting tag for most tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class TagFileTests : IDisposable
  {
    /// <summary>
    /// The Guid in "N" form makes the folder name unique for each test instance.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tagfiles_" + Guid.NewGuid().ToString("N"));

    public TagFileTests()
    {
      Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
      Directory.Delete(folder, true);
    }

    /// <summary>
    /// Joined with a backslash, as the tag paths in these tests use backslashes.
    /// </summary>
    private string FilePath(string tagFilePath) => folder + "\\" + tagFilePath;

    // A vehicle collection with two permutations, one of which references a script tag.
    private void WriteVehicleCollection(string tagFilePath)
    {
      var tag = (vehicle_collection_block)TagGroups.TagGroups.CreateTagInstance("vehc");
      // TagFilePath drops the extension, so "vehicles\set.vehicle_collection" becomes
      // "vehicles\set".
      tag.TagFilePath = tagFilePath.Substring(0, tagFilePath.LastIndexOf('.'));
      // The TagFile is created before the fields are set because its string id cache and
      // AssignTagReference are used below.
      TagFile tagFile = TagFile.CreateNew(folder, tagFilePath, tag);
      tag.spawn_time__in_seconds__0___default = 30;
      for (int i = 0; i < 2; i++)
      {
        vehicle_permutation permutation = tag.vehicle_permutations.AddNewBlock();
        // The weights come out as 0.25 and 0.5, and the variant names as "variant0" and
        // "variant1".
        permutation.weight = 0.25f * (i + 1);
        permutation.variant_name = tagFile.StringIdCache.Add("variant" + i);
      }
      // Only the second permutation gets a reference; the first keeps datum_index.None, which a
      // later test checks.
      tag.vehicle_permutations[1].vehicle.GroupTag = "hsc*";
      tagFile.AssignTagReference(tag.vehicle_permutations[1].vehicle.Datum, @"scripts\main.scenario_hs_source_file");
      Assert.True(tagFile.Save());
    }

    [Fact]
    public void OpeningAFolderListsEveryTagWithItsPathAndGroup()
    {
      WriteVehicleCollection(@"vehicles\set.vehicle_collection");
      WriteVehicleCollection(@"other.vehicle_collection");
      File.WriteAllText(FilePath("notes.txt"), "not a tag");

      // Nested paths are listed relative to the folder, and notes.txt is not a tag, so it must not
      // appear. Sorting makes the check independent of listing order.
      var collection = new TagFileCollection<TagFile>(folder, false, true);
      collection.Initialize();

      Assert.Equal(new[] { @"other.vehicle_collection", @"vehicles\set.vehicle_collection" },
        collection.ToArray().Select(e => e.GetFullTagPath()).OrderBy(p => p).ToArray());
      Assert.All(collection.ToArray(), e => Assert.Equal("vehc", e.GroupTag.AsString()));
      // A missing folder makes Initialize throw rather than produce an empty collection.
      Assert.Throws<DirectoryNotFoundException>(() => new TagFileCollection<TagFile>(folder + "_missing", false, false).Initialize());
    }

    [Fact]
    public void ATagReadAndSavedUnchangedKeepsItsBytesAndAnEditSurvives()
    {
      WriteVehicleCollection("set.vehicle_collection");
      byte[] written = File.ReadAllBytes(FilePath("set.vehicle_collection"));

      TagFile tagFile = TagFile.ReadFromFile(folder, "set.vehicle_collection");
      var tag = (vehicle_collection_block)tagFile.TagInstance;
      Assert.Equal(30, tag.spawn_time__in_seconds__0___default);
      Assert.Equal(new[] { 0.25f, 0.5f }, tag.vehicle_permutations.Select(p => p.weight));
      Assert.Equal("variant1", tagFile.ResolveStringId(tag.vehicle_permutations[1].variant_name));
      Assert.Equal(@"scripts\main.scenario_hs_source_file", tagFile.ResolveTagReference(tag.vehicle_permutations[1].vehicle));
      Assert.True(tag.vehicle_permutations[0].vehicle.Datum == datum_index.None);

      // Saving an unchanged tag must reproduce exactly the bytes that WriteVehicleCollection
      // wrote.
      tagFile.Save();
      Assert.Equal(written, File.ReadAllBytes(FilePath("set.vehicle_collection")));

      tag.vehicle_permutations[0].weight = 2.5f;
      tagFile.Save();
      // The tag is read back from disk, which shows the edit was written and not just held in
      // memory.
      Assert.Equal(2.5f, ((vehicle_collection_block)TagFile.ReadFromFile(folder, "set.vehicle_collection").TagInstance).vehicle_permutations[0].weight);
    }

    [Fact]
    public void DataAndFixedStringsRoundTrip()
    {
      var tag = (hs_source_files_block)TagGroups.TagGroups.CreateTagInstance("hsc*");
      tag.TagFilePath = "main";
      tag.name = "main";
      tag.source = new TagData(new byte[] { 1, 2, 3, 4, 5 });
      TagFile.CreateNew(folder, "main.scenario_hs_source_file", tag).Save();

      var read = (hs_source_files_block)TagFile.ReadFromFile(folder, "main.scenario_hs_source_file").TagInstance;
      // name is a fixed-string field and is cast to string for the comparison.
      Assert.Equal("main", (string)read.name);
      Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, read.source.Data);
    }

    // Gives every block of the tag one element, a few levels deep, so nested blocks are written.
    internal static void AddBlockElements(object block, int depth)
    {
      // Uses reflection on public instance fields. Below depth 3, a tag_block<> field gets a list
      // (created when null and stored back), one new element from AddNewBlock, and a recursive
      // call on that element. Float fields become 1.5 so they are not left at zero. Starting from
      // depth 0, elements are added down to depth 3, and those deepest elements receive floats
      // only.
      foreach (var field in block.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
      {
        if (depth < 3 && field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(tag_block<>))
        {
          object elements = field.GetValue(block) ?? Activator.CreateInstance(field.FieldType);
          field.SetValue(block, elements);
          AddBlockElements(field.FieldType.GetMethod("AddNewBlock").Invoke(elements, null), depth + 1);
        }
        else if (field.FieldType == typeof(float))
          field.SetValue(block, 1.5f);
      }
    }

    [Fact]
    public void EveryTagGroupRoundTripsWithNestedBlocks()
    {
      // Each registered group is created, filled, saved, read back and saved again, and the second
      // save must match the first byte for byte.
      foreach (TagGroup group in TagGroups.TagGroups.TagGroupCollection)
      {
        TagInstance tag = TagGroups.TagGroups.CreateTagInstance(group.GroupTag);
        tag.TagFilePath = "tag";
        AddBlockElements(tag, 0);
        // Each group writes to "tag." plus its name, so there is one file per group in the same
        // folder.
        TagFile.CreateNew(folder, "tag." + group.Name, tag).Save();
        byte[] written = File.ReadAllBytes(FilePath("tag." + group.Name));

        TagFile.ReadFromFile(folder, "tag." + group.Name).Save();
        Assert.Equal(written, File.ReadAllBytes(FilePath("tag." + group.Name)));
      }
    }

    [Fact]
    public void UnknownGroupsAndTruncatedFilesAreRejected()
    {
      WriteVehicleCollection("set.vehicle_collection");
      File.Copy(FilePath("set.vehicle_collection"), FilePath("set.not_a_group"));
      // The copy has valid contents but an extension that matches no group, and it is rejected
      // with InvalidDataException.
      Assert.Throws<InvalidDataException>(() => TagFile.ReadFromFile(folder, "set.not_a_group"));

      byte[] data = File.ReadAllBytes(FilePath("set.vehicle_collection"));
      File.WriteAllBytes(FilePath("set.vehicle_collection"), data.Take(40).ToArray());
      // The file is cut to 40 bytes. ThrowsAny also accepts IOException subclasses such as
      // EndOfStreamException.
      Assert.ThrowsAny<IOException>(() => TagFile.ReadFromFile(folder, "set.vehicle_collection"));
    }

    [Fact]
    public void ANewTagIsWrittenWithDefaultsAndAnnounced()
    {
      var collection = new TagFileCollection<TagFile>(folder, false, false);
      collection.Initialize();
      var added = new List<string>();
      collection.OnTagAdded += (datum, path) => added.Add(path);

      // AddNewTag takes the path without an extension, while the event and the file on disk carry
      // the group's extension.
      datum_index datum = collection.AddNewTag("vehc", @"vehicles\new");

      Assert.Equal(new[] { @"vehicles\new.vehicle_collection" }, added);
      Assert.True(File.Exists(FilePath(@"vehicles\new.vehicle_collection")));
      var tag = (vehicle_collection_block)collection.GetTagInstance(datum);
      // A new tag has zeroed fields and empty blocks.
      Assert.Equal(0, tag.spawn_time__in_seconds__0___default);
      Assert.Empty(tag.vehicle_permutations);
      Assert.True(collection.Contains("vehc", @"vehicles\new"));
    }

    [Fact]
    public void RemovedTagsAndChangesOnDiskAreReportedOnce()
    {
      WriteVehicleCollection("a.vehicle_collection");
      WriteVehicleCollection("b.vehicle_collection");
      var collection = new TagFileCollection<TagFile>(folder, false, true);
      collection.Initialize();
      var events = new List<string>();
      // The handlers lock the list because watcher events can arrive on another thread.
      collection.OnTagAdded += (datum, path) => { lock (events) events.Add("added " + path); };
      collection.OnTagRemoved += (datum, entry) => { lock (events) events.Add("removed " + entry.GetFullTagPath()); };
      collection.OnTagRenamed += (datum, oldPath, newPath) => { lock (events) events.Add("renamed " + oldPath + " " + newPath); };
      collection.OnTagModified += datum => { lock (events) events.Add("modified " + collection[datum].GetFullTagPath()); };
      collection.OnTagDeleted += (datum, path) => { lock (events) events.Add("deleted " + path); return true; };

      // Removing through the collection deletes the file and raises OnTagRemoved for a.
      collection.Remove(collection[collection.IndexOf("a.vehicle_collection")].Datum);
      Assert.False(File.Exists(FilePath("a.vehicle_collection")));
      TagFile loaded = collection.GetTagFile("b.vehicle_collection");

      // Each change to the folder is waited for before the next; Mono's watcher reports a rename
      // as a delete and a create.
      Action<string, Action> change = (expected, action) =>
      {
        action();
        // Polls every 50 ms, at most 100 times (5 seconds), for the expected event. On timeout it
        // just returns, and the final assertion reports the missing event.
        for (int i = 0; i < 100; i++)
        {
          lock (events)
            if (events.Contains(expected))
              return;
          Thread.Sleep(50);
        }
      };
      change("added c.vehicle_collection", () => File.Copy(FilePath("b.vehicle_collection"), FilePath("c.vehicle_collection")));
      // The rename is awaited as "added d"; the matching "removed c" is expected in the final
      // list.
      change("added d.vehicle_collection", () => File.Move(FilePath("c.vehicle_collection"), FilePath("d.vehicle_collection")));
      change("modified b.vehicle_collection", () => File.WriteAllBytes(FilePath("b.vehicle_collection"), File.ReadAllBytes(FilePath("d.vehicle_collection"))));
      change("removed d.vehicle_collection", () => File.Delete(FilePath("d.vehicle_collection")));
      // The pause lets late or duplicate events arrive, so the exact list below also checks that
      // each change is reported only once.
      Thread.Sleep(500);

      // Sorted ordinally, since the events from the watcher and from Remove need not arrive in
      // this order.
      lock (events)
        Assert.Equal(new[]
        {
          "added c.vehicle_collection", "added d.vehicle_collection", "modified b.vehicle_collection",
          "removed a.vehicle_collection", "removed c.vehicle_collection", "removed d.vehicle_collection"
        }, events.OrderBy(e => e, StringComparer.Ordinal));
      // Only b remains: a was removed, and c and d came and went.
      Assert.Equal(new[] { "b.vehicle_collection" }, collection.ToArray().Select(e => e.GetFullTagPath()));
    }

    [Fact]
    public void DiscardingUnsavedChangesRestoresTheTag()
    {
      WriteVehicleCollection("set.vehicle_collection");
      var collection = new TagFileCollection<TagFile>(folder, false, false);
      collection.Initialize();
      var tag = (vehicle_collection_block)collection.GetTagInstance("set.vehicle_collection");
      TagChangeHistory history = tag.GetTagChangeHistory();
      tag_block<vehicle_permutation> permutations = tag.vehicle_permutations;
      vehicle_permutation[] original = permutations.ToArray();

      // The record takes a getter and a setter for the field, and the field is set to 5 only after
      // it is recorded.
      history.AddChange(new GenericTagChangeRecord(TagChangeSource.User, TagChangeType.GeneralFieldChange,
        () => tag.spawn_time__in_seconds__0___default, value => tag.spawn_time__in_seconds__0___default = (short)value) { NewValue = (short)5 });
      tag.spawn_time__in_seconds__0___default = 5;
      // The one edited tag counts once in the modification cache.
      Assert.Equal(1, collection.TagModificationCache.UnsavedTagCount);

      // AddNewBlock runs as an argument, so the block is already added when the record is made;
      // Undo then takes it out again.
      history.AddChange(new TagBlockChangeRecord(TagChangeSource.User, TagChangeType.Add, permutations, permutations.AddNewBlock()));
      history.Undo();
      history.AddChange(new TagBlockChangeRecord(TagChangeSource.User, TagChangeType.Add, permutations, permutations.AddNewBlock()));
      // The Removed and Cleared records are made before RemoveAt and Clear, so they capture the
      // element and the array while they are still in the block.
      history.AddChange(new TagBlockChangeRecord(TagChangeSource.User, TagChangeType.Removed, permutations, permutations[0]) { BlockIndex = 0 });
      permutations.RemoveAt(0);
      history.AddChange(new TagBlockChangeRecord(TagChangeSource.User, TagChangeType.Cleared, permutations, permutations.ToArray()));
      permutations.Clear();

      history.DiscardUnsavedChanges();

      Assert.Equal(30, tag.spawn_time__in_seconds__0___default);
      Assert.Equal(original, permutations.ToArray());
      Assert.Equal(0, collection.TagModificationCache.UnsavedTagCount);
    }

    [Fact]
    public void AnHekTagIsReadIntoTheTagClasses()
    {
      // TagTestData builds the HEK file bytes by hand: spawn time 12 and one permutation.
      File.WriteAllBytes(FilePath("set.vehicle_collection"), TagTestData.HekVehicleCollection());
      var collection = new TagFileCollection<HEKTagFile>(folder, true, false);
      collection.Initialize();

      HEKTagFile tagFile = collection.GetTagFile("set.vehicle_collection");
      var tag = (vehicle_collection_block)tagFile.TagInstance;

      Assert.Equal(12, tag.spawn_time__in_seconds__0___default);
      Assert.Equal(0.75f, tag.vehicle_permutations.Single().weight);
      Assert.Equal(@"scripts\main.scenario_hs_source_file", tagFile.ResolveTagReference(tag.vehicle_permutations[0].vehicle));
      Assert.Equal("scout", tagFile.ResolveStringId(tag.vehicle_permutations[0].variant_name));

      // and it converts to a tag file
      TagFile.FromHekTag(folder, "converted.vehicle_collection", tagFile).Save();
      // The tag converted by FromHekTag was saved as a tag file, and reading it back must still
      // resolve the same reference path.
      TagFile converted = TagFile.ReadFromFile(folder, "converted.vehicle_collection");
      Assert.Equal(@"scripts\main.scenario_hs_source_file", converted.ResolveTagReference(((vehicle_collection_block)converted.TagInstance).vehicle_permutations[0].vehicle));
    }
  }
}
