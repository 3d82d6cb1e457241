/*
 * Shows a window listing every tag in the same tag cache that references a chosen tag, with a
 * reference count for each. The constructor starts a background worker at once. The worker walks
 * every cache entry, loads its tag instance and recursively scans its fields, structs and blocks,
 * comparing each tag reference's full path with the target path. The worker reports two kinds of
 * progress: code 0 carries a (fraction, path) tuple for the status line, and code 1 carries a
 * result for a tag with at least one match. The handlers update the fields that the draw method
 * reads each frame, and a small state enum switches the button between Cancel and Refresh.
 */
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Utilities;
using ImGuiNET;
using Mutation.HEK.Common;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.UI.Utilities;
using SharpDX;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Prometheus.Rendering.UI.Windows
{
	public class FindReferencesWindow : ImGuiWindowBase
	{
		public PrometheusUIRenderer Owner { get; private set; }

		private FileTreeDatum leafTag;
		private string leafTagFilePath;

		private FastFailBackgroundWorker worker;

		private class FindReferenceResults
		{
			public string ReferencedBy { get; set; }
			public int ReferenceCount { get; set; }
		}

		/// <summary>
		/// Keyed by the referencing tag's path, so the table lists rows in path order.
		/// </summary>
		private SortedList<string, FindReferenceResults> findResults = new SortedList<string, FindReferenceResults>();
		/// <summary>
		/// Position in the sorted iteration order of findResults; -1 means no row is selected.
		/// </summary>
		private int selectedIndex = -1;

		private string scanningStatus = "";
		private float scanningProgress = 0.0f;

		private enum FindState
		{
			Scanning,
			Canceling,
			Stopped
		}
		/// <summary>
		/// Starts as Scanning because the constructor launches the worker immediately.
		/// </summary>
		private FindState findState = FindState.Scanning;

		public FindReferencesWindow(PrometheusUIRenderer owner, FileTreeDatum leafTag) : base($"{leafTag.TagDatum}", "")
		{
			this.Owner = owner;
			this.leafTag = leafTag;
			this.leafTagFilePath = TagCacheCollection.GetTagCacheFromId(this.leafTag.CacheId)[this.leafTag.TagDatum].GetFullTagPath();

			this.Title = $"Find references to {this.leafTagFilePath}";

			this.worker = new FastFailBackgroundWorker();
			this.worker.DoWork += Worker_DoWork;
			this.worker.ProgressChanged += Worker_ProgressChanged;
			this.worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
			this.worker.WorkerReportsProgress = true;
			this.worker.WorkerSupportsCancellation = true;
			// The tag is passed as the worker argument and read back from e.Argument in
			// Worker_DoWork.
			this.worker.RunWorkerAsync(this.leafTag);
		}

		protected override void DrawWindowBody()
		{
			ImGuiTableFlags tableFlags = ImGuiTableFlags.Borders | ImGuiTableFlags.BordersInner | ImGuiTableFlags.BordersOuter | ImGuiTableFlags.Resizable |
				ImGuiTableFlags.SizingFixedFit | ImGuiTableFlags.ScrollX | ImGuiTableFlags.ScrollY;

			if (ImGui.BeginTable("references_table", 2, tableFlags, new Vector2(0, 400)))
			{
				ImGui.TableSetupColumn("Tag path", ImGuiTableColumnFlags.WidthStretch, 300.0f);
				ImGui.TableSetupColumn("Reference count", ImGuiTableColumnFlags.WidthFixed);
				ImGui.TableHeadersRow();

				int i = 0;
				foreach (var result in findResults)
				{
					ImGui.TableNextRow();

					ImGui.TableSetColumnIndex(0);
					// Clicking the already selected row clears the selection. SpanAllColumns makes
					// the whole row clickable.
					if (ImGui.Selectable(result.Value.ReferencedBy, i == selectedIndex, ImGuiSelectableFlags.SpanAllColumns | ImGuiSelectableFlags.AllowItemOverlap))
					{
						if (i != selectedIndex)
							selectedIndex = i;
						else
							selectedIndex = -1;
					}

					ImGui.TableSetColumnIndex(1);
					ImGui.Text($"{result.Value.ReferenceCount}");

					++i;
				}

				ImGui.EndTable();
			}

			ImGui.NewLine();
			ImGui.Text(scanningStatus ?? "");
			// The label truncates toward zero, so 0.256 shows as "25%".
			ImGui.ProgressBar(scanningProgress, new Vector2(-1f, 0.0f), $"{(int)(scanningProgress * 100)}%");

			if (findState == FindState.Scanning)
			{
				if (ImGui.Button("Cancel###btn_go_stop"))
				{
					worker.CancelAsync();
					scanningStatus = "Canceling...";
					// The button stays disabled in Canceling until Worker_RunWorkerCompleted moves
					// the state to Stopped.
					findState = FindState.Canceling;
				}
			}
			else if (findState == FindState.Canceling)
			{
				ImGui.BeginDisabled();
				ImGui.Button("Cancel###btn_go_stop");
				ImGui.EndDisabled();
			}
			else if (findState == FindState.Stopped)
			{
				if (ImGui.Button("Refresh###btn_go_stop"))
				{
					// Cleared before rerunning so Add in the progress handler does not meet keys
					// from the previous scan.
					findResults.Clear();
					worker.RunWorkerAsync(leafTag);
					findState = FindState.Scanning;
				}
			}

			ImGui.SameLine();
			if (ImGui.Button("Close"))
			{
				// Cancellation is only requested while busy; the window closes without waiting for
				// the worker to finish.
				if (worker.IsBusy)
					worker.CancelAsync();

				IsOpen = false;
			}
		}

		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			FastFailBackgroundWorker worker = (FastFailBackgroundWorker)sender;
			FileTreeDatum rootTag = (FileTreeDatum)e.Argument;

			TagCache tagCache = TagCacheCollection.GetTagCacheFromId(rootTag.CacheId);

			string referenceToFind = tagCache[rootTag.TagDatum].GetFullTagPath();

			// Snapshot of the entries, so progress can be computed from the loop index and a fixed
			// length.
			TagCacheEntry[] cacheArray = tagCache.ToArray();

			for (int i = 0; i < cacheArray.Length; ++i)
			{
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}

				// With 200 entries, i = 50 gives 0.25. The last entry reports 199/200, so the bar
				// never reaches 1.0 here.
				float progress = (float)i / cacheArray.Length;
				string path = cacheArray[i].GetFullTagPath();
				// The percentage argument is used as a message code rather than a percentage;
				// Worker_ProgressChanged dispatches on 0 and 1.
				worker.ReportProgress(0, (progress, path));

				// Loaded without validation and without raw data. Entries that fail to load come
				// back null and are skipped.
				TagInstance rootInstance = tagCache.GetTagInstance(path, SerializationFlags.DoNotValidateTagData | SerializationFlags.DoNotReadRawData);

				if (rootInstance == null)
					continue;

				var iter = CreateTagFieldIterator(tagCache.Version, rootInstance.GetType(), tagCache.Flags);

				FindReferenceResults result = new FindReferenceResults();
				result.ReferencedBy = path;

				// Lookups during the scan use the cache that owns the loaded instance.
				ScanBlockForReferences(rootInstance.TagCacheOwner, iter, rootInstance, referenceToFind, result);

				// Only tags with at least one match become table rows.
				if (result.ReferenceCount > 0)
				{
					worker.ReportProgress(1, result);
				}
			}
		}

		private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (e.ProgressPercentage == 0)
			{
				// Unpacks the (progress, path) tuple sent with code 0 by Worker_DoWork.
				var (progress, path) = ((float Item1, string Item2))e.UserState;

				scanningStatus = $"Scanning {path}...";
				scanningProgress = progress;
			}
			else if (e.ProgressPercentage == 1)
			{
				var result = (FindReferenceResults)e.UserState;

				findResults.Add(result.ReferencedBy, result);
			}
		}

		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			scanningStatus = e.Cancelled ? "Cancelled..." : "Done.";
			// Progress resets to zero whether the scan finished or was cancelled.
			scanningProgress = 0.0f;
			findState = FindState.Stopped;
		}

		/// <summary>
		/// Scans a tag block looking for any references that refer to any tags with the specified file path
		/// </summary>
		private void ScanBlockForReferences(TagCache tagCache, TagFieldIterator<TagCacheFieldEntry> iter, object blockInstance, string referenceToFind, FindReferenceResults result)
		{
			// Required because a block's iterator is reused for every element of that block list,
			// so each pass must start from the first field.
			iter.Reset();

			for (; iter.HasNext(); iter++)
			{
				// Index-ref fields hold a bare datum_index; None marks an empty reference and is
				// skipped.
				if (iter.CurrentField.TagFieldType == field_type._field_tag_index_ref)
				{
					var datumIndex = iter.CurrentField.GetValue<datum_index>(blockInstance);

					if (datumIndex != datum_index.None)
					{
						string currTagPath = tagCache[datumIndex].GetFullTagPath();

						// The match is made on full path strings rather than datum indices. A tag
						// that references itself is counted too.
						if (currTagPath == referenceToFind)
						{
							++result.ReferenceCount;
						}
					}
				}
				else if (iter.CurrentField.TagFieldType == field_type._field_tag_reference)
				{
					var reference = iter.CurrentField.GetValue<TagReference>(blockInstance);

					if (reference.Datum != datum_index.None)
					{
						string currTagPath = tagCache[reference.Datum].GetFullTagPath();

						if (currTagPath == referenceToFind)
						{
							++result.ReferenceCount;
						}
					}
				}
				else if (iter.CurrentField.TagFieldType == field_type._field_struct)
				{
					// Structs are embedded in the owning block, so the scan recurses into the
					// struct object using an iterator built from its runtime type.
					object structInstance = iter.CurrentField.FieldInfo.GetValue(blockInstance);

					var structIter = CreateTagFieldIterator(tagCache.Version, structInstance.GetType(), tagCache.Flags);

					ScanBlockForReferences(tagCache, structIter, structInstance, referenceToFind, result);
				}
				else if (iter.CurrentField.TagFieldType == field_type._field_block)
				{
					// Read as dynamic because the element type of the block list varies; its
					// Definition supplies the element type for a single iterator shared by all
					// elements.
					dynamic blockList = iter.CurrentField.FieldInfo.GetValue(blockInstance);

					if (blockList.Count > 0)
					{
						var blockIter = CreateTagFieldIterator(tagCache.Version, blockList.Definition, tagCache.Flags);

						for (int i = 0; i < blockList.Count; ++i)
						{
							ScanBlockForReferences(tagCache, blockIter, blockList[i], referenceToFind, result);
						}
					}
				}
			}
		}

		private TagFieldIterator<TagCacheFieldEntry> CreateTagFieldIterator(EngineVersion version, Type blockType, SerializationFlags flags)
		{
			TagFieldFlags tagFieldFlags = TagFieldFlags.None;

			// The checks run in order, so definition-data or tag-file flags take precedence over
			// LimboDataRestore, which takes precedence over ExpandedCacheFile; with none of them
			// set, the flags stay None.
			if (flags.HasFlag(SerializationFlags.HasDefinitionData) || flags.HasFlag(SerializationFlags.IsTagFile))
			{
				tagFieldFlags = TagFieldFlags.AllowUnknownData |
								TagFieldFlags.AllowDefaultOverride |
								TagFieldFlags.AllowTagRecoveryInfo;
			}
			else if (flags.HasFlag(SerializationFlags.LimboDataRestore))
			{
				tagFieldFlags = TagFieldFlags.AllowUnknownData | TagFieldFlags.AllowExpandedCacheFileData;
			}
			else if (flags.HasFlag(SerializationFlags.ExpandedCacheFile))
			{
				tagFieldFlags = TagFieldFlags.AllowTagRecoveryInfo |
								TagFieldFlags.AllowExpandedCacheFileData;
			}

			// UsePreferredVersion replaces the cache's engine version with Generic when looking up
			// field layouts.
			EngineVersion preferredVersion = flags.HasFlag(SerializationFlags.UsePreferredVersion) ? EngineVersion.Generic : version;
			return TagFieldCache.GetFieldIteratorForTagBlockType(blockType, preferredVersion, TagFieldFlags.None, tagFieldFlags, true);
		}
	}
}
