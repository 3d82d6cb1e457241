/*
 * Declares the argument and result types passed through background UI tasks, two renderer enums,
 * and a generic task that loads a cache map file. OpenMapFileTask<T> builds a T from the file
 * name, reads it, registers its tag cache in TagCacheCollection and can also build a file-name
 * tree of its tags. All of that happens in DoBackgroundWork, and the result reaches
 * OnMapLoadCompleted in BackgroundWorkCompleted. UpdateUI keeps a status message box on screen
 * every frame while the task runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using ImGuiNET;

using SharpDX;
using SharpDX.D3DCompiler;

using GameToolsDotNet.Rendering;
using GameToolsDotNet.Rendering.ImGuiUI;
using GameToolsDotNet.Rendering.ImGuiUI.Utilities;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;

using Mutation.Halo.UI;
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.Rendering;
using Mutation.Halo.UI.Utilities;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.TagGroups.FieldTypes;

using Newtonsoft.Json;

using GameToolsDotNet.Bitmaps;
using GameToolsDotNet.Utilities;

namespace Prometheus.Rendering
{
	public partial class PrometheusUIRenderer : PrometheusRenderer
	{
		private enum FileTreeChangeType
		{
			TagAdded, TagRemoved, TagRenamed
		}

		public enum ToolInstances
		{
			SpawnTransformationTool,
			AIPathfindingTool
		}

	}

	public class SetActiveScenarioTaskArguments
	{
		public int CacheId { get; set; }
		public datum_index ScenarioDatum { get; set; }
	}

	public class OpenMapFileTaskArguments
	{
		public string FileName { get; set; }
		public bool LoadIntoTreeView { get; set; }
	}

	public class OpenMapFileTaskResult<T> where T : CacheMap
	{
		public T CacheMap { get; set; }
		public int CacheId { get; set; }
		public FileNameTreeNode<FileTreeDatum> FileTree { get; set; }
	}

	public class OpenMapFileTask<T> : UITask where T : CacheMap
	{
		public delegate void OnMapLoadCompletedHandler(OpenMapFileTaskResult<T> result);

		public OnMapLoadCompletedHandler OnMapLoadCompleted { get; set; } = null;

		private ImGuiMessageBox messageBox;

		public OpenMapFileTask(string name) : base(name, false)
		{
			messageBox = new ImGuiMessageBox("Status", "Loading map...");
			messageBox.ShowTitle = false;
			messageBox.Size = new Vector2(350, 100);
			messageBox.AllowResize = false;
			messageBox.CenterCaption = true;
		}

		protected override void DoBackgroundWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			OpenMapFileTaskArguments args = (OpenMapFileTaskArguments)e.Argument;

			// T must have a public constructor taking a single string; otherwise
			// Activator.CreateInstance throws MissingMethodException.
			T cacheMap = (T)Activator.CreateInstance(typeof(T), args.FileName);

			if (!cacheMap.Read())
			{
				System.Diagnostics.Debug.WriteLine("Failed to read cache map \"{0}\"!", args.FileName);
				// On a failed read, e.Result is never set, so OnMapLoadCompleted receives null.
				return;
			}
			// The cache is marked read-only before it is registered, and the tree root's label
			// says the map is read-only.
			cacheMap.TagCache.SetReadOnly();

			int cacheId = TagCacheCollection.AddTagCache(cacheMap.TagCache);

			FileNameTree<FileTreeDatum> treeMap = null;

			if (args.LoadIntoTreeView)
			{
				// ToDictionary throws ArgumentException if two tags share the same full tag path.
				Dictionary<string, FileTreeDatum> tagPaths = cacheMap.TagCache.ToArray().ToDictionary(
						t => t.GetFullTagPath(),
						t => new FileTreeDatum(cacheId, t.Datum)
					);

				treeMap = FileNameTree<FileTreeDatum>.BuildFileNameTree(tagPaths);

				treeMap.Name = Path.GetFileName(args.FileName) + " (read-only)";
				// The root node carries the cache id with no tag datum, so it stands for the whole
				// cache rather than a tag.
				treeMap.FileDatum = new FileTreeDatum(cacheId, datum_index.None);
			}

			e.Result = new OpenMapFileTaskResult<T>
			{
				CacheMap = cacheMap,
				CacheId = cacheId,
				FileTree = treeMap
			};
		}

		protected override void BackgroundWorkCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// The handler runs before the base class's completion logic.
			OnMapLoadCompleted?.Invoke((OpenMapFileTaskResult<T>)e.Result);

			base.BackgroundWorkCompleted(sender, e);
		}

		public override void UpdateUI()
		{
			// ShowDialog is called once, while DrawDialog must run every frame to keep the box
			// drawn.
			if (!messageBox.IsDisplayed)
				messageBox.ShowDialog();

			messageBox.DrawDialog();
		}
	}
}
