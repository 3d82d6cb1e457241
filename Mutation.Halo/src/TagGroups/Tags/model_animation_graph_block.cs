using System;
using System.Collections.Generic;
using System.Linq;

using GameToolsDotNet.Rendering.Interfaces;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;

using Mutation.Halo.Cache;
using Mutation.Halo.Debugging;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.Code.Compiling.model_animation_graph;
using Mutation.Halo.TagGroups.Code.Rendering.model_animation_graph;
using Mutation.Halo.TagGroups.Code.Rendering.model_animation_graph.Codecs;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(188, 196, 236, 0, "jmad", "", "model_animation_graph")]
	[TagBlockDefinition(188u, 196u, 236u, 0, 4u, 1u)]
	public partial class model_animation_graph_block : TagInstance, IRenderable, IRawDataOwner
	{
		#region AnimationGraphMergeTag
		/// <summary>
		/// Returns true when this graph changed. Entries of other are matched to entries here by
		/// label text at every level of the content tree, and only unmatched ones are cloned in, so
		/// existing entries are never overwritten. With sameTagMerge true, other's animations whose
		/// names are absent here are also copied into resources.animations, and cloned entries have
		/// their local animation indices remapped. With false, as BuildInheritanceList calls it,
		/// the animation pool is left alone and every cloned reference has its graph_index raised
		/// by one.
		/// </summary>
		public bool MergeWithTag(bool sameTagMerge, model_animation_graph_block other)
		{
			bool result = false;
			// Set only when animations were appended, so SortAndRemapAnimationGraph runs at the
			// end only when the animation pool grew; result also records smaller changes.
			bool animationsAdded = false;

			/* Build a dictionary of current animation string IDs to index (we merge based on this) */
			Dictionary<string, int> animationStringIdLookupDictionary = new Dictionary<string, int>();
			// Dictionary.Add throws on a repeated key, so animation names in this graph must be
			// unique when this merge runs.
			for(int i = 0; i < resources.animations.Count; i++)
				animationStringIdLookupDictionary.Add(this.StringIdCache[resources.animations[i].name], i);

			/*
			 * This dictionary allows us to lookup animation indices from another graph
			 * during the block index remapping process.
			 */
			Dictionary<int, int> animationIndexLookupDictionary = new Dictionary<int, int>();

			/* If we're merging graphs from the same map, merge the animations */
			if (sameTagMerge)
			{
				// Marks where appended clones start, so the remap loop below touches only
				// animations copied from other and leaves this graph's own indices alone.
				int currentAnimationCount = resources.animations.Count;

				for (int i = 0; i < other.resources.animations.Count; i++)
				{
					string animationName = other.StringIdCache[other.resources.animations[i].name];
					// A name already here wins: other's copy is dropped and its index is mapped to
					// the existing one. For example, "idle" at index 0 in other and at index 3
					// here maps 0 to 3.
					if (animationStringIdLookupDictionary.ContainsKey(animationName))
					{
						/*
						 * If we originated from Halo 2 Xbox, we could have an animation with multiple variants.
						 * However, those are stored as multiple separate tag blocks and are indistinguishable.
						 * When merging, we will merge them as appropriate.
						 */
						animationIndexLookupDictionary.Add(i, animationStringIdLookupDictionary[animationName]);
						continue;
					}

					// CloneBlock translates tag references and string ids from other's caches into
					// this graph's caches.
					animation_pool_block animationClone = (animation_pool_block)TagCloning.CloneBlock(
						other.resources.animations[i],
						other.TagCacheOwner,
						other.StringIdCache,
						this.TagCacheOwner,
						this.StringIdCache
					);
					this.resources.animations.Add(animationClone);
					result = true;
					animationsAdded = true;
					// The clone is the last element after Add, so with 10 animations already here
					// the first clone lands at index 10 and other's index i maps to 10.
					animationIndexLookupDictionary.Add(i, resources.animations.Count - 1);

					/* Check to see if this animation has a starting state */
					if (animationClone.parent_graph_starting_point_index != -1)
					{
						animation_graph_starting_point_block otherStartingPoint = TagCloning.CloneBlock<animation_graph_starting_point_block>(
							other.starting_points[animationClone.parent_graph_starting_point_index]
						);

						animationClone.parent_graph_starting_point_index = (short)this.starting_points.Count;
						this.starting_points.Add(otherStartingPoint);
					}
				}

				/* Remap all animation indices to new values based on new positions in the list */
				for (int i = currentAnimationCount; i < resources.animations.Count; i++)
				{
					if (this.resources.animations[i].parent_animation != -1)
						this.resources.animations[i].parent_animation = (short)animationIndexLookupDictionary[this.resources.animations[i].parent_animation];
					if (this.resources.animations[i].next_animation != -1)
						this.resources.animations[i].next_animation = (short)animationIndexLookupDictionary[this.resources.animations[i].next_animation];
				}
			}

			/* Merge all remaining parameters that can be flattened */
			for (int i = 0; i < other.content.modes.Count; i++)
			{
				int index = this.content.modes.IndexOf(b => StringIdCache[b.label] == other.StringIdCache[other.content.modes[i].label]);
				if (index == -1)
				{
					// A whole mode that is absent here is cloned with everything under it, and the
					// loop moves on, since nothing below it needs matching.
					animation_mode_block newMode = CloneAndRemapAnimationReferenceBlock(sameTagMerge, other.content.modes[i], other, animationIndexLookupDictionary);
					this.content.modes.Add(newMode);
					result = true;

					continue;
				}

				// Within a mode found in both graphs, the same find-or-clone step repeats for
				// weapon classes and then for weapon types.
				for (int j = 0; j < other.content.modes[i].weapon_class.Count; j++)
				{
					int subIndex = this.content.modes[index].weapon_class.IndexOf(b => StringIdCache[b.label] == other.StringIdCache[other.content.modes[i].weapon_class[j].label]);
					if (subIndex == -1)
					{
						weapon_class_block newWeaponClass = CloneAndRemapAnimationReferenceBlock(sameTagMerge, other.content.modes[i].weapon_class[j], other, animationIndexLookupDictionary);
						this.content.modes[index].weapon_class.Add(newWeaponClass);
						result = true;

						continue;
					}

					for (int k = 0; k < other.content.modes[i].weapon_class[j].weapon_type.Count; k++)
					{
						int subSubIndex = this.content.modes[index].weapon_class[subIndex].weapon_type.IndexOf(b => StringIdCache[b.label] == other.StringIdCache[other.content.modes[i].weapon_class[j].weapon_type[k].label]);
						if (subSubIndex == -1)
						{
							weapon_type_block newWeaponType = CloneAndRemapAnimationReferenceBlock(sameTagMerge, other.content.modes[i].weapon_class[j].weapon_type[k], other, animationIndexLookupDictionary);
							this.content.modes[index].weapon_class[subIndex].weapon_type.Add(newWeaponType);
							result = true;

							continue;
						}

						// For a weapon type present in both graphs, the four entry lists are
						// merged one entry at a time instead of cloning the type.
						weapon_type_block existingWeaponType = this.content.modes[index].weapon_class[subIndex].weapon_type[subSubIndex];

						/* Add actions */
						for (int x = 0; x < other.content.modes[i].weapon_class[j].weapon_type[k].actions.Count; x++)
						{
							/*
							 * An animation can only be of one action type. Why is this stored as a list? IDK, must be
							 * some leftover structure from the 360 conversion or something...
							 */
							System.Diagnostics.Debug.Assert(other.content.modes[i].weapon_class[j].weapon_type[k].actions[x].animation.animation != -1);

							// In a same-map merge, entries that point into another graph are not
							// brought over, matching what PruneAndSortGraph removes; in an
							// inheritance merge they are kept and shifted.
							if (sameTagMerge && other.content.modes[i].weapon_class[j].weapon_type[k].actions[x].animation.graph_index != -1)
								continue;

							// An action whose label already exists here is left as it is; only
							// labels not yet in this weapon type are cloned.
							int actionIndex = existingWeaponType.actions.IndexOf(b => StringIdCache[b.label] == other.StringIdCache[other.content.modes[i].weapon_class[j].weapon_type[k].actions[x].label]);
							if (actionIndex == -1)
							{
								animation_entry_block newAction = CloneAndRemapAnimationReferenceBlock(sameTagMerge, other.content.modes[i].weapon_class[j].weapon_type[k].actions[x], other, animationIndexLookupDictionary);
								existingWeaponType.actions.Add(newAction);
								result = true;
							}
						}

						/* Add overlays */
						for (int x = 0; x < other.content.modes[i].weapon_class[j].weapon_type[k].overlays.Count; x++)
						{
							/* See the comment above for actions */
							System.Diagnostics.Debug.Assert(other.content.modes[i].weapon_class[j].weapon_type[k].overlays[x].animation.animation != -1);

							if (sameTagMerge && other.content.modes[i].weapon_class[j].weapon_type[k].overlays[x].animation.graph_index != -1)
								continue;

							int overlayIndex = existingWeaponType.overlays.IndexOf(b => StringIdCache[b.label] == other.StringIdCache[other.content.modes[i].weapon_class[j].weapon_type[k].overlays[x].label]);
							if (overlayIndex == -1)
							{
								animation_entry_block newOverlay = CloneAndRemapAnimationReferenceBlock(sameTagMerge, other.content.modes[i].weapon_class[j].weapon_type[k].overlays[x], other, animationIndexLookupDictionary);
								existingWeaponType.overlays.Add(newOverlay);
								result = true;
							}
						}

						/* Add death and damage */
						for (int x = 0; x < other.content.modes[i].weapon_class[j].weapon_type[k].death_and_damage.Count; x++)
						{
							int deathAndDamageIndex = existingWeaponType.death_and_damage.IndexOf(b => StringIdCache[b.label] == other.StringIdCache[other.content.modes[i].weapon_class[j].weapon_type[k].death_and_damage[x].label]);
							if (deathAndDamageIndex == -1)
							{
								// add becomes true once any region of the block names another
								// graph with a real animation, and the loop conditions stop
								// scanning at that first hit. In a same-map merge such a block is
								// then skipped, as actions are above.
								bool add = false;

								/* If this D&D block references another graph, don't add it to this graph */
								for (int y = 0; y < other.content.modes[i].weapon_class[j].weapon_type[k].death_and_damage[x].directions.Count && !add; y++)
								{
									for (int z = 0; z < other.content.modes[i].weapon_class[j].weapon_type[k].death_and_damage[x].directions[y].regions.Count && !add; z++)
									{
										if (other.content.modes[i].weapon_class[j].weapon_type[k].death_and_damage[x].directions[y].regions[z].animation.graph_index != -1 &&
											other.content.modes[i].weapon_class[j].weapon_type[k].death_and_damage[x].directions[y].regions[z].animation.animation != -1)
											add = true;
									}
								}

								if (sameTagMerge && add)
									continue;

								damage_animation_block newDeathAndDamage = CloneAndRemapAnimationReferenceBlock(sameTagMerge, other.content.modes[i].weapon_class[j].weapon_type[k].death_and_damage[x], other, animationIndexLookupDictionary);
								existingWeaponType.death_and_damage.Add(newDeathAndDamage);
								result = true;
							}
						}

						/* Add transitions */
						for (int x = 0; x < other.content.modes[i].weapon_class[j].weapon_type[k].transitions.Count; x++)
						{
							// Transitions are matched on both full_name and state_info.state_name,
							// so two transitions with the same name but different states count as
							// different.
							int transitionIndex = existingWeaponType.transitions.IndexOf(
								b => StringIdCache[b.full_name] == other.StringIdCache[other.content.modes[i].weapon_class[j].weapon_type[k].transitions[x].full_name] &&
								StringIdCache[b.state_info.state_name] == other.StringIdCache[other.content.modes[i].weapon_class[j].weapon_type[k].transitions[x].state_info.state_name]
							);

							if (transitionIndex == -1)
							{
								// Same rule as for death and damage: any destination that names
								// another graph with a real animation keeps the transition out of
								// a same-map merge.
								bool add = false;

								/* If this transition block references another graph, don't add it to this graph */
								for (int y = 0; y < other.content.modes[i].weapon_class[j].weapon_type[k].transitions[x].destinations.Count && !add; y++)
								{
									if (other.content.modes[i].weapon_class[j].weapon_type[k].transitions[x].destinations[y].animation.graph_index != -1 &&
										other.content.modes[i].weapon_class[j].weapon_type[k].transitions[x].destinations[y].animation.animation != -1)
										add = true;
								}

								if (sameTagMerge && add)
									continue;

								animation_transition_block newTransition = CloneAndRemapAnimationReferenceBlock(sameTagMerge, other.content.modes[i].weapon_class[j].weapon_type[k].transitions[x], other, animationIndexLookupDictionary);
								existingWeaponType.transitions.Add(newTransition);
								result = true;
							}
						}
					}
				}
			}

			/* Validate that we don't have graph index references on any vehicle suspension or object overlay blocks */
			for (int i = 0; i < content.vehicle_suspension.Count; i++)
			{
				// These two lists are not merged from other, so the check covers this graph's own
				// entries. It runs after the merges above, so when it throws, this graph has
				// already been changed.
				if (content.vehicle_suspension[i].animation.graph_index != -1)
					throw new Exception("Animation vehicle suspension block references parent graph");
			}

			for (int i = 0; i < content.object_overlays.Count; i++)
			{
				if (content.object_overlays[i].animation.graph_index != -1)
					throw new Exception("Animation object overlay block references parent graph");
			}

			// Only a same-map merge prunes and re-sorts here; inheritance merges are sorted by
			// SortTagBlocksByLabel at the end of PostprocessForCompilation. result is forced true
			// because pruning and sorting can change the graph.
			if (sameTagMerge)
			{
				PruneAndSortGraph();
				if(animationsAdded)
					AnimationGraphRemapper.SortAndRemapAnimationGraph(this);
				result = true;
			}

			/* Remove all cached precache indices */
			for (int i = 0; i < content.modes.Count; i++)
			{
				for (int j = 0; j < content.modes[i].weapon_class.Count; j++)
				{
					for (int k = 0; k < content.modes[i].weapon_class[j].weapon_type.Count; k++)
					{
						// Clearing both lists lets BuildPrecacheIndicesForMode rebuild them, since
						// it skips any weapon type whose lists are not empty; result turns true
						// only when something was cleared.
						if (content.modes[i].weapon_class[j].weapon_type[k].high_precache.Count > 0 ||
							content.modes[i].weapon_class[j].weapon_type[k].low_precache.Count > 0)
						{
							content.modes[i].weapon_class[j].weapon_type[k].high_precache.Clear();
							content.modes[i].weapon_class[j].weapon_type[k].low_precache.Clear();
							result = true;
						}
					}
				}
			}

			return result;
		}
		#endregion

		#region AnimationGraphPreprocessing

		/// <summary>
		/// A few preprocessing steps need to be carried out for graphs.
		///  <list type="number">
		///    <item>
		///      Prune anything that references another animation graph.
		///        When the base game engine builds a graph for compilation,
		///        all animations that happen to reference another graph are
		///        removed. 
		///    </item>
		/// </list>
		/// </summary>
		public bool PostprocessForDecompilation()
		{
			// The mask 0b11101110 keeps bits 1 to 3 and 5 to 7 and clears bits 0 and 4; if the
			// flags type is wider than a byte, every bit above bit 7 is cleared as well.
			resources.private_flags &= (animation_graph_resources_struct_block.b_private_flags)0b11101110;

			// Perform Post-Decompilation Actions 
			PruneAndSortGraph();

			// BuildInheritanceList and BuildWeaponList rebuild both runtime lists from scratch
			// when the graph is compiled again.
			run_time_data.inheritence_list.Clear();
			run_time_data.weapon_list.Clear();

			// Always returns true.
			return true;
		}

		/// <summary>
		/// Preprocesses animation data to prepare for caching.
		/// </summary>
		/// <param name="mapType">The type of map the animation is being compiled for.</param>
		public void PostprocessForCompilation(scenario_block.e_type mapType, StringIdCache cacheMapStringIdCache,
			HashSet<string> unitSeatsList, HashSet<string> weaponClassesList, HashSet<string> weaponNamesList)
		{
			// The flag is set only after every step below has finished. A graph reached again, for
			// example as the parent of several graphs through BuildInheritanceList, is therefore
			// prepared once, and if a step throws, the flag stays unset.
			if (resources.private_flags.HasFlag(animation_graph_resources_struct_block.b_private_flags.prepared_for_cache))
				return;

			// Order matters. Parents are merged first so their entries are present; those entries
			// carry a graph_index and are skipped by the raw-data and precache steps.
			// BuildRawDataBlocks sets each animation's parent_graph_block_index, which the
			// precache step stores, and sorting comes last so it sees the final weapon list.
			BuildInheritanceList(mapType, cacheMapStringIdCache, unitSeatsList, weaponClassesList, weaponNamesList);
			BuildRawDataBlocks(mapType);
			BuildPrecacheIndices();
			BuildWeaponList();
			SortTagBlocksByLabel(true, cacheMapStringIdCache);

			resources.private_flags |= animation_graph_resources_struct_block.b_private_flags.prepared_for_cache;
		}

		/// <summary>
		/// Removes every entry that references another graph, drops containers left empty,
		/// clears precache lists and sorts all blocks by label.
		/// </summary>
		private void PruneAndSortGraph()
		{
			// Every level is walked backwards so that RemoveAt on one element does not shift
			// elements still to be visited.
			for (int i = content.modes.Count - 1; i >= 0; i--)
			{
				for (int j = content.modes[i].weapon_class.Count - 1; j >= 0; j--)
				{
					for (int k = content.modes[i].weapon_class[j].weapon_type.Count - 1; k >= 0; k--)
					{
						weapon_type_block weaponType = content.modes[i].weapon_class[j].weapon_type[k];

						for (int x = weaponType.actions.Count - 1; x >= 0; x--)
						{
							System.Diagnostics.Debug.Assert(weaponType.actions[x].animation.animation != -1);

							// Actions and overlays that point into another graph are removed
							// outright; entries with graph_index -1 stay.
							if (weaponType.actions[x].animation.graph_index != -1)
								weaponType.actions.RemoveAt(x);
						}

						for (int x = weaponType.overlays.Count - 1; x >= 0; x--)
						{
							System.Diagnostics.Debug.Assert(weaponType.overlays[x].animation.animation != -1);

							if (weaponType.overlays[x].animation.graph_index != -1)
								weaponType.overlays.RemoveAt(x);
						}

						for (int x = weaponType.death_and_damage.Count - 1; x >= 0; x--)
						{
							int referencedGraphIndex = -1;

							for (int y = weaponType.death_and_damage[x].directions.Count - 1; y >= 0; y--)
							{
								for (int z = weaponType.death_and_damage[x].directions[y].regions.Count - 1; z >= 0; z--)
								{
									animation_index_struct_block regionAnimation = weaponType.death_and_damage[x].directions[y].regions[z].animation;
									// Only regions that name another graph with a real animation
									// are removed; a region with a graph index but animation -1
									// stays. All removed regions in one block must name the same
									// graph; for example, graph indices 0 and then 1 throw
									// NotSupportedException.
									if (regionAnimation.graph_index != -1 && regionAnimation.animation != -1)
									{
										if (referencedGraphIndex == -1)
											referencedGraphIndex = regionAnimation.graph_index;
										else if (referencedGraphIndex != regionAnimation.graph_index)
											throw new NotSupportedException("Animation death and damage block references multiple graph indices");

										weaponType.death_and_damage[x].directions[y].regions.RemoveAt(z);
									}
								}

								// A direction left with no regions is removed, and then a block
								// left with no directions is removed as well.
								if (weaponType.death_and_damage[x].directions[y].regions.Count == 0)
									weaponType.death_and_damage[x].directions.RemoveAt(y);
							}

							if (weaponType.death_and_damage[x].directions.Count == 0)
								weaponType.death_and_damage.RemoveAt(x);
						}

						for (int x = weaponType.transitions.Count - 1; x >= 0; x--)
						{
							int referencedGraphIndex = -1;

							for (int y = weaponType.transitions[x].destinations.Count - 1; y >= 0; y--)
							{
								animation_index_struct_block destinationAnimation = weaponType.transitions[x].destinations[y].animation;
								// Destinations follow the same rule as regions: they are removed
								// when they name another graph, and all of one transition's
								// removed destinations must share a graph index.
								if (destinationAnimation.graph_index != -1 && destinationAnimation.animation != -1)
								{
									if (referencedGraphIndex == -1)
										referencedGraphIndex = destinationAnimation.graph_index;
									else if (referencedGraphIndex != destinationAnimation.graph_index)
										throw new NotSupportedException("Animation transition block references parent graph index");

									weaponType.transitions[x].destinations.RemoveAt(y);
								}
							}

							if (weaponType.transitions[x].destinations.Count == 0)
								weaponType.transitions.RemoveAt(x);
						}

						// A weapon type is removed only when all four lists are empty; otherwise
						// its precache lists are cleared so they can be rebuilt. After that, empty
						// weapon classes and then empty modes are removed.
						if (weaponType.actions.Count == 0 && weaponType.overlays.Count == 0 &&
							weaponType.death_and_damage.Count == 0 && weaponType.transitions.Count == 0)
						{
							content.modes[i].weapon_class[j].weapon_type.RemoveAt(k);
						}
						else
						{
							weaponType.high_precache.Clear();
							weaponType.low_precache.Clear();
						}
					}

					if (content.modes[i].weapon_class[j].weapon_type.Count == 0)
						content.modes[i].weapon_class.RemoveAt(j);
				}

				if (content.modes[i].weapon_class.Count == 0)
					content.modes.RemoveAt(i);
			}

			// With forCompilation false, blocks are sorted by label text using string.CompareTo,
			// which compares by culture.
			SortTagBlocksByLabel(false, null);
		}
		#endregion

		#region AnimationGraphCompilationPreprocessing
		/// <summary>
		/// Walks up the parent chain. Each parent is fully prepared first, which recursively merges
		/// its own parents into it; it is then merged into this graph with sameTagMerge false and
		/// recorded in inheritence_list. A parent's own inherited entries already carry graph_index
		/// 0 from that parent's merge and become 1 here, so graph_index counts steps up the chain
		/// in the order of inheritence_list: index 0 is the parent and index 1 the grandparent.
		/// </summary>
		private void BuildInheritanceList(scenario_block.e_type mapType, StringIdCache cacheMapStringIdCache,
			HashSet<string> unitSeatsList, HashSet<string> weaponClassesList, HashSet<string> weaponNamesList)
		{
			run_time_data.inheritence_list.Clear();

			/*
			 * This graph might inherit animations from another graph. This inheritance chain might itself
			 * reference another graph. This recursive process continues until we find a graph that has no parent.
			 * We also need to merge all the animations from the parent graphs with this graph.
			 */
			model_animation_graph_block parentGraph = TagCacheOwner.GetTagInstance<model_animation_graph_block>(resources.parent_animation_graph.Datum);

			// The chain ends when GetTagInstance returns null.
			while (parentGraph != null)
			{
				parentGraph.PostprocessForCompilation(mapType, cacheMapStringIdCache, unitSeatsList, weaponClassesList, weaponNamesList);
				MergeWithTag(false, parentGraph);

				// The list was cleared at the start, so this entry's index equals the number of
				// parents merged before it.
				inherited_animation_block inherited = run_time_data.inheritence_list.AddNewBlock();
				inherited.inherited_graph = new TagReference("jmad", ((TagDependencyCache)TagCacheOwner).ReferenceTag(parentGraph.GetFullTagPath()));
				// The flags recorded are this graph's own inheritance_flags, stored as a byte.
				inherited.inheritance_flags = (byte)resources.inheritance_flags;

				/* Build a dictionary of current node string IDs to index */
				Dictionary<string, int> currentNodeStringIdLookupDictionary = new Dictionary<string, int>();
				// Maps this graph's node names to indices; Add throws if two nodes share a name.
				for (int i = 0; i < resources.skeleton_nodes.Count; i++)
					currentNodeStringIdLookupDictionary.Add(this.StringIdCache[resources.skeleton_nodes[i].name], i);

				// One bit per parent node, rounded up to whole ints: 40 nodes need (40 + 31) / 32
				// = 2 ints, and 32 nodes need 1.
				int[] nodeMapFlags = new int[(parentGraph.resources.skeleton_nodes.Count + 31) / 32];

				for (int i = 0; i < parentGraph.resources.skeleton_nodes.Count; i++)
				{
					string parentNodeStringId = parentGraph.StringIdCache[parentGraph.resources.skeleton_nodes[i].name];
					inherited_animation_node_map_block nodeMap = inherited.node_map.AddNewBlock();

					// Every parent node gets a node map entry, in parent order, holding the index
					// of the same-named node here or -1. A match also sets bit i % 32 of int i /
					// 32; for example, parent node 35 sets bit 3 of the second int. Bit 31 makes
					// that int negative but still set.
					if (currentNodeStringIdLookupDictionary.ContainsKey(parentNodeStringId))
					{
						nodeMap.local_node = (short)currentNodeStringIdLookupDictionary[parentNodeStringId];

						nodeMapFlags[i / 32] |= (1 << (i % 32));
					}
					else
						nodeMap.local_node = -1;
				}

				for (int i = 0; i < nodeMapFlags.Length; i++)
				{
					// node_map_flags gets one element per int of the bit array, in order.
					inherited.node_map_flags.Add(new inherited_animation_node_map_flag_block()
					{
						local_node_flags = nodeMapFlags[i],
					});
				}
				// The ratio of the parent's root node z position to this graph's; for example, 2.0
				// over 1.0 gives 2.0. A graph with no nodes gets 1.0.
				inherited.root_z_offset = (resources.skeleton_nodes.Count > 0 ? parentGraph.resources.skeleton_nodes[0].z_pos / resources.skeleton_nodes[0].z_pos : 1.0f);

				// The next parent is resolved through the parent's own tag cache, since its
				// reference belongs to that cache.
				parentGraph = parentGraph.TagCacheOwner.GetTagInstance<model_animation_graph_block>(parentGraph.resources.parent_animation_graph.Datum);
			}
		}

		/// <summary>
		/// Gives every animation a raw-data location: first those reached from local entries of the
		/// content tree, in tree order, then every animation still unassigned. Any animation whose
		/// parent_graph_block_index is already set is skipped, as are entries that name another
		/// graph and those with animation -1. Animations found in the shared resource cache point
		/// at a shared raw-data block; the rest go to the cache block builder, whose Flush must run
		/// after the last AddAnimation.
		/// </summary>
		private void BuildRawDataBlocks(scenario_block.e_type mapType)
		{
			// Maps a shared-cache file offset to the index of its block in animation_blocks, so
			// animations stored in the same file share one block.
			Dictionary<int, int> externalRawDataLookupDictionary = new Dictionary<int, int>();
			AnimationCacheBlockBuilder cacheBlockBuilder = new AnimationCacheBlockBuilder(this);

			for (int i = 0; i < content.modes.Count; i++)
			{
				for (int j = 0; j < content.modes[i].weapon_class.Count; j++)
				{
					for (int k = 0; k < content.modes[i].weapon_class[j].weapon_type.Count; k++)
					{
						weapon_type_block weaponType = content.modes[i].weapon_class[j].weapon_type[k];

						for (int m = 0; m < weaponType.actions.Count; m++)
						{
							if (weaponType.actions[m].animation.graph_index != -1)
								continue;

							int animationIndex = weaponType.actions[m].animation.animation;
							if (animationIndex == -1 || resources.animations[animationIndex].parent_graph_block_index != -1)
								continue;

							HandleAnimationIndex(animationIndex);
						}

						for (int m = 0; m < weaponType.overlays.Count; m++)
						{
							if (weaponType.overlays[m].animation.graph_index != -1)
								continue;

							int animationIndex = weaponType.overlays[m].animation.animation;
							if (animationIndex == -1 || resources.animations[animationIndex].parent_graph_block_index != -1)
								continue;

							HandleAnimationIndex(animationIndex);
						}

						for (int m = 0; m < weaponType.death_and_damage.Count; m++)
						{
							for (int n = 0; n < weaponType.death_and_damage[m].directions.Count; n++)
							{
								for (int o = 0; o < weaponType.death_and_damage[m].directions[n].regions.Count; o++)
								{
									if (weaponType.death_and_damage[m].directions[n].regions[o].animation.graph_index != -1)
										continue;

									int animationIndex = weaponType.death_and_damage[m].directions[n].regions[o].animation.animation;
									if (animationIndex == -1 || resources.animations[animationIndex].parent_graph_block_index != -1)
										continue;

									HandleAnimationIndex(animationIndex);
								}
							}
						}

						for (int m = 0; m < weaponType.transitions.Count; m++)
						{
							for (int n = 0; n < weaponType.transitions[m].destinations.Count; n++)
							{
								if (weaponType.transitions[m].destinations[n].animation.graph_index != -1)
									continue;

								int animationIndex = weaponType.transitions[m].destinations[n].animation.animation;
								if (animationIndex == -1 || resources.animations[animationIndex].parent_graph_block_index != -1)
									continue;

								HandleAnimationIndex(animationIndex);
							}
						}
					}
				}
			}

			/* Build the raw data blocks for all the unassigned animations */
			for (int i = 0; i < resources.animations.Count; i++)
			{
				if (resources.animations[i].parent_graph_block_index != -1)
					continue;

				HandleAnimationIndex(i);
			}

			cacheBlockBuilder.Flush();

			// Looks the animation up in the shared resource cache by tag path, name, main-menu
			// location and a CRC-32C of its raw bytes.
			void HandleAnimationIndex(int animationIndex)
			{
				/*
				 * If identical raw data already exists in the shared resource cache, reference
				 * that file instead of writing the animation again.
				 */
				uint animationHashCode = Force.Crc32.Crc32CAlgorithm.Compute(resources.animations[animationIndex].animation_data.Data);
				string animationStringId = StringIdCache[resources.animations[animationIndex].name];
				SharedTagResourceDataInfo matchingAnimationInfo = SharedTagResourceCache.TryGetResourceInfo(GetFullTagPath(), animationStringId, Halo.Cache.Map.cache_file_offset_location._cache_file_location_main_menu, animationHashCode);
				// On a match, the animation points at the block for that file offset plus its
				// SubOffset, and its own data is cleared. For example, two animations found at the
				// same FileOffset share one new block and differ only in their offset within it.
				if (matchingAnimationInfo != null)
				{
					/* If this is a completely unique file, we need to create a new block for it */
					if (!externalRawDataLookupDictionary.ContainsKey(matchingAnimationInfo.FileOffset))
					{
						externalRawDataLookupDictionary.Add(matchingAnimationInfo.FileOffset, this.animation_blocks.Count);
						animation_graph_raw_data_block newRawData = this.animation_blocks.AddNewBlock();
						newRawData.owner = ((TagDependencyCache)TagCacheOwner).ReferenceTag(GetFullTagPath());
						newRawData.file_offset = matchingAnimationInfo.FileOffset;
						newRawData.file_size = matchingAnimationInfo.FileSize;
						newRawData.runtime_cache_datum = -1;
						newRawData.written_to_cache = 1;
					}

					resources.animations[animationIndex].parent_graph_block_index = externalRawDataLookupDictionary[matchingAnimationInfo.FileOffset];
					resources.animations[animationIndex].parent_graph_block_offset = matchingAnimationInfo.SubOffset;
					resources.animations[animationIndex].animation_data.Clear();
				}
				else
				{
					cacheBlockBuilder.AddAnimation(resources.animations[animationIndex]);
				}

				// written_to_cache is set in both branches, once the animation has either been
				// linked to a shared block or handed to the builder.
				resources.animations[animationIndex].internal_flags |= animation_pool_block.b_internal_flags.written_to_cache;
			}
		}


		/// <summary>
		/// Fills the precache lists of every weapon type. The lists hold raw-data block indices
		/// taken from parent_graph_block_index, so this must run after BuildRawDataBlocks.
		/// </summary>
		private void BuildPrecacheIndices()
		{
			for (int i = 0; i < content.modes.Count; i++)
			{
				for (int j = 0; j < content.modes[i].weapon_class.Count; j++)
				{
					for (int k = 0; k < content.modes[i].weapon_class[j].weapon_type.Count; k++)
					{
						BuildPrecacheIndicesForMode(i, j, k);
					}
				}
			}
		}

		/// <summary>
		/// Builds run_time_data.weapon_list: an any/any entry first, then one entry for each
		/// distinct weapon type label other than "any", paired with the label of the weapon class
		/// it was found under.
		/// </summary>
		private void BuildWeaponList()
		{
			Dictionary<string, int> weaponStringLookup = new Dictionary<string, int>();
			// The same "any" string id serves as both the name and the class of the default entry.
			string_id weaponClassDefaultWildcard = StringIdCache.Add("any");

			// The list is rebuilt from empty. PostprocessForCompilation later sorts it by
			// weapon_name through SortTagBlocksByLabel, so the any/any entry need not stay at
			// index 0 after that.
			run_time_data.weapon_list.Clear();

			/* Add a default "any/any" reference at index 0 as many shared graphs do not include it */
			run_time_data.weapon_list.Add(new weapon_class_lookup_block()
			{
				weapon_name = weaponClassDefaultWildcard,
				weapon_class = weaponClassDefaultWildcard
			});

			for (int i = 0; i < content.modes.Count; i++)
			{
				for (int j = 0; j < content.modes[i].weapon_class.Count; j++)
				{
					for (int k = 0; k < content.modes[i].weapon_class[j].weapon_type.Count; k++)
					{
						weapon_class_block weaponClass = content.modes[i].weapon_class[j];
						weapon_type_block weaponType = content.modes[i].weapon_class[j].weapon_type[k];

						// Type "any" is left to the default entry and never gets an entry of its
						// own.
						if (StringIdCache[weaponType.label] == "any")
							continue;

						/*
						 * Do NOT add duplicates; H2 and H3 use the lookup table in an odd way under these circumstances.
						 * Instead, we try to find the most appropriate weapon class.
						 */
						if (!weaponStringLookup.ContainsKey(StringIdCache[weaponType.label]))
						{
							// The index stored is the entry's position at the moment it is added,
							// before any sorting.
							weaponStringLookup.Add(StringIdCache[weaponType.label], run_time_data.weapon_list.Count);
							run_time_data.weapon_list.Add(new weapon_class_lookup_block
							{
								weapon_name = weaponType.label,
								weapon_class = weaponClass.label
							});
						}
						else
						{
							// For a repeated weapon type the first entry is kept, and its class is
							// replaced only while that class is "any" or "dual". For example, a
							// type first seen under "any" and later under a class "rifle" takes
							// "rifle", and later classes leave it alone after that.
							int existingIndex = weaponStringLookup[StringIdCache[weaponType.label]];
							string existingWeaponClass = StringIdCache[run_time_data.weapon_list[existingIndex].weapon_class];
							if (existingWeaponClass == "any" || existingWeaponClass == "dual")
							{
								run_time_data.weapon_list[existingIndex].weapon_class = weaponClass.label;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sorts every block list of the content tree, plus the vehicle suspensions, object
		/// overlays and weapon list. With forCompilation, each string_id in this graph's cache is
		/// mapped to the cache map's string_id for the same text, and blocks are ordered by that
		/// handle; without it they are ordered by label text. A label absent from the mapping makes
		/// the comparison throw KeyNotFoundException, so every label must be in this graph's
		/// StringIdCache.
		/// </summary>
		public void SortTagBlocksByLabel(bool forCompilation, StringIdCache cacheMapStringIdCache)
		{
			Dictionary<string_id, string_id> cacheMapStringIdLookupDictionary = new Dictionary<string_id, string_id>();
			if (forCompilation)
			{
				// ForEach hands over each handle with its text, and the cache map is looked up by
				// that text.
				StringIdCache.ForEach((handle, constant) => {
					string_id cacheStringID = cacheMapStringIdCache[constant];
					cacheMapStringIdLookupDictionary.Add(handle, cacheStringID);
				});
			}

			Func<string_id, string_id, int> comparisonFunc = forCompilation ? 
				((a, b) => cacheMapStringIdLookupDictionary[a].handle.CompareTo(cacheMapStringIdLookupDictionary[b].handle)) :
				new Func<string_id, string_id, int>((a, b) => StringIdCache[a].CompareTo(StringIdCache[b]));

			content.modes.Sort((a, b) => comparisonFunc(a.label, b.label));
			for (int i = 0; i < content.modes.Count; i++)
			{
				content.modes[i].weapon_class.Sort((a, b) => comparisonFunc(a.label, b.label));
				for (int j = 0; j < content.modes[i].weapon_class.Count; j++)
				{
					content.modes[i].weapon_class[j].weapon_type.Sort((a, b) => comparisonFunc(a.label, b.label));
					for (int k = 0; k < content.modes[i].weapon_class[j].weapon_type.Count; k++)
					{
						content.modes[i].weapon_class[j].weapon_type[k].actions.Sort((a, b) => comparisonFunc(a.label, b.label));
						content.modes[i].weapon_class[j].weapon_type[k].overlays.Sort((a, b) => comparisonFunc(a.label, b.label));
						content.modes[i].weapon_class[j].weapon_type[k].death_and_damage.Sort((a, b) => comparisonFunc(a.label, b.label));
						// Transitions have no label, so they are ordered by full_name, the same
						// field MergeWithTag matches them on.
						content.modes[i].weapon_class[j].weapon_type[k].transitions.Sort((a, b) => comparisonFunc(a.full_name, b.full_name));
					}
				}
			}

			content.vehicle_suspension.Sort((a, b) => comparisonFunc(a.label, b.label));
			content.object_overlays.Sort((a, b) => comparisonFunc(a.label, b.label));
			// The weapon list is ordered by weapon_name.
			run_time_data.weapon_list.Sort((a, b) => comparisonFunc(a.weapon_name, b.weapon_name));
		}

		/// <summary>
		/// Fills one weapon type's precache lists unless either list already has entries. Every
		/// local animation reference adds its raw-data block index to the low list. Actions and
		/// overlays whose action name appears in HighPrecacheIncludedActions or
		/// HighPrecacheIncludedOverlays also add it to the high list. The HashSets keep each block
		/// index once, even when many animations share a block.
		/// </summary>
		private void BuildPrecacheIndicesForMode(int modeIndex, int weaponClassIndex, int weaponTypeIndex)
		{
			HashSet<int> highPrecacheIndices = new HashSet<int>();
			HashSet<int> lowPrecacheIndices = new HashSet<int>();

			if (content.modes[modeIndex].weapon_class[weaponClassIndex].weapon_type[weaponTypeIndex].low_precache.Count > 0 ||
				content.modes[modeIndex].weapon_class[weaponClassIndex].weapon_type[weaponTypeIndex].high_precache.Count > 0)
				return;

			string modeLabel = StringIdCache[content.modes[modeIndex].label];
			string weaponClassLabel = StringIdCache[content.modes[modeIndex].weapon_class[weaponClassIndex].label];
			string weaponTypeLabel = StringIdCache[content.modes[modeIndex].weapon_class[weaponClassIndex].weapon_type[weaponTypeIndex].label];

			string classLabelPrefix = "";
			if (weaponTypeLabel != "any")
				classLabelPrefix = $"{modeLabel}:{weaponClassLabel}:{weaponTypeLabel}";
			else if (weaponClassLabel != "any")
				classLabelPrefix = $"{modeLabel}:{weaponClassLabel}";
			else
				classLabelPrefix = $"{modeLabel}";

			weapon_type_block weaponType = content.modes[modeIndex].weapon_class[weaponClassIndex].weapon_type[weaponTypeIndex];

			for (int i = 0; i < weaponType.actions.Count; i++)
			{
				if (weaponType.actions[i].animation.graph_index != -1)
					continue;

				Handle_AnimationIndexStruct(weaponType.actions[i].animation, classLabelPrefix);

				// GetAnimationActionName is called with the action's animation index directly, so
				// that index must be valid here. For example, "combat:rifle:fire_1:var1" gives
				// fire_1, which is on the high list.
				string actionName = GetAnimationActionName(weaponType.actions[i].animation.animation);
				if (HighPrecacheIncludedActions.Contains(actionName))
				{
					highPrecacheIndices.Add(resources.animations[weaponType.actions[i].animation.animation].parent_graph_block_index);
				}
			}

			for (int i = 0; i < weaponType.overlays.Count; i++)
			{
				if (weaponType.overlays[i].animation.graph_index != -1)
					continue;

				Handle_AnimationIndexStruct(weaponType.overlays[i].animation, classLabelPrefix);

				string overlayName = GetAnimationActionName(weaponType.overlays[i].animation.animation);
				if (HighPrecacheIncludedOverlays.Contains(overlayName))
				{
					highPrecacheIndices.Add(resources.animations[weaponType.overlays[i].animation.animation].parent_graph_block_index);
				}
			}

			for (int i = 0; i < weaponType.death_and_damage.Count; i++)
			{
				for (int j = 0; j < weaponType.death_and_damage[i].directions.Count; j++)
				{
					for (int k = 0; k < weaponType.death_and_damage[i].directions[j].regions.Count; k++)
					{
						// Death-and-damage regions and transition destinations go only to the low
						// list.
						Handle_AnimationIndexStruct(weaponType.death_and_damage[i].directions[j].regions[k].animation, classLabelPrefix);
					}
				}
			}

			for (int i = 0; i < weaponType.transitions.Count; i++)
			{
				for (int j = 0; j < weaponType.transitions[i].destinations.Count; j++)
				{
					Handle_AnimationIndexStruct(weaponType.transitions[i].destinations[j].animation, classLabelPrefix);
				}
			}

			foreach (int index in highPrecacheIndices)
			{
				weaponType.high_precache.Add(new precache_list_block()
				{
					cache_block_index = index
				});
			}

			foreach (int index in lowPrecacheIndices)
			{
				weaponType.low_precache.Add(new precache_list_block()
				{
					cache_block_index = index
				});
			}

			// Skips references to other graphs and references to no animation, then adds the
			// animation's raw-data block index.
			void Handle_AnimationIndexStruct(animation_index_struct_block animationIndexBlock, string labelPrefix)
			{
				/* Don't include references to other graphs inside our own precache table */
				if (animationIndexBlock.graph_index != -1)
					return;

				if (animationIndexBlock.animation == -1)
					return;

				lowPrecacheIndices.Add(resources.animations[animationIndexBlock.animation].parent_graph_block_index);
			}
		}


		#endregion

		#region AnimationGraphHaloOnline
		/// <summary>
		/// Returns a list of indices from the animation graph that need to be loaded into the game at a high priority level.
		/// Similar to a "Mesh will not load" problem, if this list does not include all the animations the game is going
		/// to process when pouting out this mode, it may crash, softlock, etc.
		/// </summary>
		private int[] GetHighPrecacheIndicesForMode(string mode, string weaponClass, string weaponType)
		{
			int modeIndex = content.modes.IndexOf(b => StringIdCache[b.label] == mode);
			if (modeIndex == -1)
				return new int[0];
			int weaponClassIndex = content.modes[modeIndex].weapon_class.IndexOf(b => StringIdCache[b.label] == weaponClass);
			if (weaponClassIndex == -1)
				return new int[0];
			int weaponTypeIndex = content.modes[modeIndex].weapon_class[weaponClassIndex].weapon_type.IndexOf(b => StringIdCache[b.label] == weaponType);
			if (weaponTypeIndex == -1)
				return new int[0];

			if (content.modes[modeIndex].weapon_class[weaponClassIndex].weapon_type[weaponTypeIndex].low_precache.Count == 0 &&
				content.modes[modeIndex].weapon_class[weaponClassIndex].weapon_type[weaponTypeIndex].high_precache.Count == 0)
			{
				/*
                 * If an index hasn't been precomputed, we calculate it now.
                 */
				BuildPrecacheIndicesForMode(modeIndex, weaponClassIndex, weaponTypeIndex);
			}

			return content.modes[modeIndex].weapon_class[weaponClassIndex].weapon_type[weaponTypeIndex].high_precache.Select(b => b.cache_block_index).ToArray();
		}

		/// <summary>
		/// Takes the last ':'-separated part of the animation name, or the part before it when the
		/// last part starts with "var". Both "combat:rifle:idle" and "combat:rifle:idle:var1" give
		/// idle.
		/// </summary>
		private string GetAnimationActionName(int animationIndex)
		{
			string animationStringId = StringIdCache[resources.animations[animationIndex].name];

			/* We need a semi-hackish way of determining which "action" type this animation is */
			string[] animationStringIdComponents = animationStringId.Split(':');
			int animationActionComponentIndex = (animationStringIdComponents[animationStringIdComponents.Length - 1].StartsWith("var") ?
				animationStringIdComponents.Length - 2 : animationStringIdComponents.Length - 1);

			return animationStringIdComponents[animationActionComponentIndex];
		}

		/// <summary>
		/// Clones a block from blockOwner into this graph's caches, then walks its fields to fix
		/// animation references. With localOnly true, references with graph_index -1 have their
		/// animation index translated through the dictionary, and references to other graphs are
		/// kept. With localOnly false, every reference's graph_index is raised by one, so -1
		/// becomes 0, which in BuildInheritanceList is the parent's entry in inheritence_list.
		/// </summary>
		private T CloneAndRemapAnimationReferenceBlock<T>(bool localOnly, T oldBlock, model_animation_graph_block blockOwner, Dictionary<int, int> animationIndexLookupDictionary)
		{
			/*
			 * Each tag block contains some type of reference to an animation. They are stored in one of two ways.
			 *  * Block Indices (Layer N+1) 
			 *    * model
			 *    * object_overlays
			 *    * inherited
			 *    * weapon_class
			 *    * weapon_type
			 *    * actions
			 *    * overlays
			 *    * death_and_damage
			 *    * transitions
			 *    * directions
			 *    * regions:destinations
			 *    
			 * animation references (4 bytes)
			 */
			T newBlock = (T)TagCloning.CloneBlock(
				oldBlock,
				blockOwner.TagCacheOwner,
				blockOwner.StringIdCache,
				this.TagCacheOwner,
				this.StringIdCache
			);

			// A field iterator for the clone's runtime type that leaves out fields flagged
			// NonTagField.
			TagFieldIterator<TagCacheFieldEntry> fieldIterator = TagFieldCache.GetFieldIteratorForTagBlockType(newBlock.GetType(), EngineVersion.None, TagFieldFlags.None, TagFieldFlags.NonTagField, true);
			this.RecursivelyProcessCloneAndRemap<T>(newBlock, fieldIterator, localOnly, animationIndexLookupDictionary);

			return newBlock;
		}

		private void RecursivelyProcessCloneAndRemap<T>(object blockInstance, TagFieldIterator<TagCacheFieldEntry> fieldIterator, bool localOnly, Dictionary<int, int> animationIndexLookupDictionary)
		{
			// One iterator is shared by every element of a block, so it is reset before each walk.
			fieldIterator.Reset();
			for (; fieldIterator.HasNext(); fieldIterator++)
			{
				switch (fieldIterator.CurrentField.TagFieldType)
				{
					case HEK.Common.field_type.animation:

						/* We only want the animation index, the parent vars will be set before ReflexiveCache serialization. */
						if (fieldIterator.CurrentField.FieldInfo.FieldType == typeof(animation_index_struct_block))
						{
							animation_index_struct_block animationIndex = fieldIterator.CurrentField.GetValue<animation_index_struct_block>(blockInstance);
							// The dictionary lookup throws KeyNotFoundException for an index with
							// no mapping; a same-map merge maps every animation index of other, so
							// in-range indices resolve.
							if (localOnly)
							{
								/*
								 * This will ignore references to animations in a parent tag. This is necessary because all parameters that can come from a parent tag
								 * are already flattened and in the current graph at this stage. However, there are some legacy tags in which animation blocks have bad
								 * anim_graph_index values, resulting in invalid resolutions.
								 * 
								 * If you're really curious, here are some notable ones:
								 * Assault_Rifle_in_dock_mr
								 * Mauler_mp
								 * Assault_Rifle_in_dock_gr
								 * BattleRifleDock_kr
								 * CarbineDock_kr
								 * Battle_Rifle_in_dock_gr
								 * Mauler_in_Dock_gr
								 * Battlerifledock
								 * etc.
								 * 
								 */
								if (animationIndex.graph_index == -1)
									animationIndex.animation = (short)animationIndexLookupDictionary[animationIndex.animation];
							}
							else
							{
								/*
								 * Only references to inherited animations need their graph index shifted.
								 */
								animationIndex.graph_index += 1;
							}
						}
						else
						{
							// An animation field of any other type is walked recursively with an
							// iterator for that type.
							TagFieldIterator<TagCacheFieldEntry> complexFieldIterator = TagFieldCache.GetFieldIteratorForTagBlockType(fieldIterator.CurrentField.FieldInfo.FieldType, EngineVersion.None, TagFieldFlags.None, TagFieldFlags.NonTagField, true);
							RecursivelyProcessCloneAndRemap<T>(
								fieldIterator.CurrentField.FieldInfo.GetValue(blockInstance), complexFieldIterator, localOnly,
								animationIndexLookupDictionary
							);
						}

						break;

					case HEK.Common.field_type.block:

						// Block fields are read as dynamic so that any tag_block element type can
						// be walked through its Count, indexer and Definition; each element goes
						// through the same remapping.
						dynamic blockObj = fieldIterator.CurrentField.FieldInfo.GetValue(blockInstance);
						if (blockObj.Count <= 0)
							break;

						TagFieldIterator<TagCacheFieldEntry> skipFieldIterator = TagFieldCache.GetFieldIteratorForTagBlockType(blockObj.Definition, EngineVersion.None, TagFieldFlags.None, TagFieldFlags.NonTagField, true);
						for (int i = 0; i < blockObj.Count; i++)
						{
							object blockElement = blockObj[i];
							RecursivelyProcessCloneAndRemap<T>(blockElement, skipFieldIterator, localOnly, animationIndexLookupDictionary);
						}
						break;

					case HEK.Common.field_type.string_id:
						string_id stringId = fieldIterator.CurrentField.GetValue<string_id>(blockInstance);
						string stringIdStr = this.StringIdCache[stringId];
						break;

					default: break;
				}
			}
		}
		#endregion

		#region AnimationGraphPostprocessing
		/// <summary>
		/// Clears unneeded block elements after importing from HEK+.
		/// </summary>
		public bool PostprocessForImport()
		{
			for (int i = 0; i < resources.animations.Count; i++)
			{
				resources.animations[i].parent_graph_index = -1;
				resources.animations[i].parent_graph_block_index = -1;
				resources.animations[i].parent_graph_block_offset = 0;
				resources.animations[i].parent_graph_starting_point_index = -1;
			}

			return true;
		}
		#endregion

		#region IRenderable
		/// <summary>
		/// Resets playback to frame 0 of the animation at index. Both the playback rate and the
		/// time per frame are taken from playbackRate, and the total time is time per frame times
		/// frame_count; for example, 0.5 and 30 frames give 15. The bone array is reallocated only
		/// when it is null or sized differently from the render model's nodes, but every element is
		/// replaced with the node's parent, default pose and an identity matrix.
		/// </summary>
		public void SetActiveAnimation(render_model_block renderModel, AnimationPlaybackData playbackData, int index)
		{
			animation_pool_block animationBlock = resources.animations[index];

			playbackData.selectedAnimation = index;
			playbackData.animationPlaybackRate = animationBlock.animatedAnimationData.playbackRate;
			playbackData.animationTimePerFrame = animationBlock.animatedAnimationData.playbackRate;
			playbackData.animationTotalTime = (playbackData.animationTimePerFrame * animationBlock.frame_count);
			playbackData.animationCurrentTime = 0.0f;
			playbackData.animationFrameCount = animationBlock.frame_count;
			playbackData.animationCurrentFrame = 0.0f;

			/* Animations should always point to the right model */
			System.Diagnostics.Debug.Assert(resources.animations[index].node_count == renderModel.nodes.Count);

			if (playbackData.boneTransformations == null || playbackData.boneTransformations.Length != renderModel.nodes.Count)
				playbackData.boneTransformations = new BoneTransformationData[renderModel.nodes.Count];

			for (int i = 0; i < playbackData.boneTransformations.Length; i++)
			{
				playbackData.boneTransformations[i] = new BoneTransformationData();
				playbackData.boneTransformations[i].parentIndex = renderModel.nodes[i].parent_node;
				playbackData.boneTransformations[i].defaultTranslation = renderModel.nodes[i].default_translation.ToVector3();
				playbackData.boneTransformations[i].defaultRotation = renderModel.nodes[i].default_rotation.ToQuaternion();
				playbackData.boneTransformations[i].transformationMatrix = SharpDX.Matrix.Identity;
			}
		}

		/// <summary>
		/// Parses every animation with AnimationParser before playback; a graph with no animations
		/// only logs a warning. Returns true in both cases.
		/// </summary>
		public bool InitializeGraphics(RenderManager manager, params object[] args)
		{
			if (resources.animations.Count == 0)
			{
				DebugLog.WriteLine(DebugLogLevel.Warning, $"Animation tag '{GetFullTagPath()}' has no animations!");
				return true;
			}

			for (int i = 0; i < resources.animations.Count; i++)
			{
				AnimationParser.ParseAnimation(this, i);
			}

			return true;
		}

		/// <summary>
		/// args[0] must be the AnimationPlaybackData that SetActiveAnimation prepared, or the cast
		/// throws. Time advances by the frame delta times the playback rate, and the frame is time
		/// divided by time per frame.
		/// </summary>
		public bool DrawFrame(RenderManager manager, params object[] args)
		{
			AnimationPlaybackData playbackData = (AnimationPlaybackData)args[0];
			animation_pool_block currentAnimation = resources.animations[playbackData.selectedAnimation];

			playbackData.animationCurrentTime += (manager.RenderTime.TimeDelta * playbackData.animationPlaybackRate);
			playbackData.animationCurrentFrame = playbackData.animationCurrentTime / playbackData.animationTimePerFrame;

			// Running past the end wraps to the start, and a negative rate that runs below zero
			// wraps to the last frame. For example, with 0.5 per frame and 10 frames, time 5.2
			// gives frame 10.4 and resets to 0, while time -0.1 becomes 4.5 at frame 9.
			if (playbackData.animationCurrentFrame >= playbackData.animationFrameCount)
			{
				playbackData.animationCurrentTime = 0.0f;
				playbackData.animationCurrentFrame = 0.0f;
			}
			else if (playbackData.animationCurrentTime < 0.0f)
			{
				playbackData.animationCurrentTime = playbackData.animationTotalTime - playbackData.animationTimePerFrame;
				playbackData.animationCurrentFrame = playbackData.animationFrameCount - 1;
			}

			// Only nodes flagged for rotation are decoded. The codec is picked from
			// AnimationCodecTable by the animation's codec number, and a null slot leaves the
			// bone's previous rotation in place.
			for (int i = 0; i < currentAnimation.animatedAnimationData.rotationFlags.Length; i++)
			{
				if (!currentAnimation.animatedAnimationData.rotationFlags[i])
					continue;

				/* Handle updating the rotation data */
				if (AnimationCodecTable[(int)currentAnimation.animatedAnimationData.codec] != null)
					playbackData.boneTransformations[i].interpolatedRotation = AnimationCodecTable[(int)currentAnimation.animatedAnimationData.codec].DecompressRotation2(currentAnimation, playbackData, i);
			}

			/* Handle updating the translation data */
			for (int i = 0; i < currentAnimation.animatedAnimationData.translationFlags.Length; i++)
			{
				// Translations follow the same flag and codec rules as rotations.
				if (!currentAnimation.animatedAnimationData.translationFlags[i])
					continue;

				if (AnimationCodecTable[(int)currentAnimation.animatedAnimationData.codec] != null)
					playbackData.boneTransformations[i].interpolatedTranslation = AnimationCodecTable[(int)currentAnimation.animatedAnimationData.codec].DecompressTranslation2(currentAnimation, playbackData, i);
			}

			/* Handle updating transformation matrices */
			for (int i = 0; i < playbackData.boneTransformations.Length; i++)
			{
				// Matrix.Transformation with unit scale rotates about the bone's default
				// translation and then applies the interpolated translation.
				playbackData.boneTransformations[i].transformationMatrix = SharpDX.Matrix.Transformation(
					SharpDX.Vector3.Zero,
					SharpDX.Quaternion.Identity,
					new SharpDX.Vector3(1.0f),
					playbackData.boneTransformations[i].defaultTranslation,
					playbackData.boneTransformations[i].interpolatedRotation,
					playbackData.boneTransformations[i].interpolatedTranslation
				);
			}

			return true;
		}
		#endregion

		#region IRawDataOwner
		public void CacheRawData(ISerializationContext context, EngineVersion version, SerializationFlags flags)
		{
			if (version == EngineVersion.Halo2Xbox)
			{
				/*
				 * Technically, the proper way to do this would be to export a copy of all 
				 * the animations when merging with the parent tag, or on demand.
				 */
				if (flags.HasFlag(SerializationFlags.Operation_Decompile))
				{
					for (int i = 0; i < resources.animations.Count; i++)
					{
						/* Cache the animation data */
						animation_graph_raw_data_block rawDataBlock = animation_blocks[resources.animations[i].parent_graph_block_index];

						// Each block is loaded on first use, so animations that share a block read
						// its file region only once.
						if (rawDataBlock.raw_data.Size == 0)
						{
							rawDataBlock.raw_data = new TagData(context.LocateRawData(rawDataBlock.file_offset, rawDataBlock.file_size));
						}

						// Copies GetTotalSize bytes starting at the animation's offset within the
						// block; for example, offset 128 and size 64 take bytes 128 to 191.
						// parent_graph_block_index must point at an element of animation_blocks.
						byte[] animationData = new byte[resources.animations[i].data_sizes.GetTotalSize()];
						Array.Copy(rawDataBlock.raw_data.Data, resources.animations[i].parent_graph_block_offset, animationData, 0, animationData.Length);
						resources.animations[i].animation_data = new TagData(animationData);

						/* Reset animation raw data offsets */
						resources.animations[i].parent_graph_block_index = -1;
						resources.animations[i].parent_graph_block_offset = 0;
					}

					// All blocks are dropped once every animation holds its own data.
					animation_blocks.Clear();
				}
				else
				{
					for (int i = 0; i < animation_blocks.Count; i++)
					{
						if (animation_blocks[i].raw_data.Size == 0)
							animation_blocks[i].raw_data = new TagData(context.LocateRawData(animation_blocks[i].file_offset, animation_blocks[i].file_size));
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Action names that put an action's raw-data block on the high precache list. They are
		/// compared with the output of GetAnimationActionName, so each entry is a bare action name
		/// without mode, class or variant parts.
		/// </summary>
		public readonly static string[] HighPrecacheIncludedActions = {
			"airborne",
			"back",
			"board",
			"celebrate",
			"chamber_1",
			"dead",
			"deploy",
			"eject",
			"ejection",
			"emitting",
			"enter",
			"exit",
			"feeding",
			"fire_1",
			"fire_2",
			"idle",
			"idle_down",
			"infect",
			"kick",
			"land",
			"landing_soft",
			"melee_continuous",
			"melee_dash",
			"melee_dash_airborne",
			"melee_lunge",
			"melee_tackle",
			"mortal_wound",
			"move_back",
			"move_front",
			"move_left",
			"move_right",
			"posing",
			"put_away",
			"ready",
			"reload_2",
			"reload_continue_empty",
			"reload_enter",
			"reload_exit",
			"shuffle_front",
			"signal_attack",
			"signal_move",
			"takeoff",
			"turn_15_left",
			"turn_left",
			"turn_right",
			"walk_back",
			"walk_front",
			"walk_left",
			"walk_right",
			"warn"
		};

		/// <summary>
		/// Same role as HighPrecacheIncludedActions, for overlays.
		/// </summary>
		public readonly static string[] HighPrecacheIncludedOverlays = {
			"acc_front_back",
			"acc_left_right",
			"acc_up_down",
			"aim_move_down",
			"aim_move_up",
			"aim_still_down",
			"aim_still_up",
			"arm_offsets",
			"fire_1",
			"fire_2",
			"fire_2_left",
			"grip",
			"look",
			"melee",
			"melee_airborne",
			"o_h_exit",
			"overheat",
			"overheated",
			"push",
			"put_away_left",
			"ready_left",
			"reload_1",
			"reload_1_left"
		};

		#region AnimationGraphDefinition
		/// <summary>
		/// Holds the animation pool, skeleton nodes and flags; the content tree refers into
		/// resources.animations by index.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "resources", "", "", "")]
		[TagStruct("MAgr")]
		public animation_graph_resources_struct_block resources = new animation_graph_resources_struct_block();

		/// <summary>
		/// Holds the mode tree and the vehicle suspension and object overlay lists.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "content", "", "", "")]
		[TagStruct("MAgc")]
		public animation_graph_contents_struct_block content = new animation_graph_contents_struct_block();

		[EditorMarkUp(EditorMarkUpFlags.None, "run time data", "", "", "")]
		[TagStruct("MArt")]
		public model_animation_runtime_data_struct_block run_time_data = new model_animation_runtime_data_struct_block();

		/// <summary>
		/// This padding is present only in the Halo2Xbox layout.
		/// </summary>
		[EngineVersion(EngineVersion.Halo2Xbox)]
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding0 = new byte[16];

		public Explanation _explanationField0 = new Explanation("RESULTS OF THE LAST IMPORT", "");

        [TagFieldFlags(TagFieldFlags.NonCacheField)]
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "last import results", "", "", "")]
		[TagData((int)0x20000, (int)4, "k_max_error_string_length")]
		public TagData last_import_results = new TagData();

		/// <summary>
		/// Raw-data file references, present only in the Halo2Xbox layout; BuildRawDataBlocks adds
		/// entries and CacheRawData loads or drops them.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "animation blocks", "", "", "")]
		[EngineVersion(EngineVersion.Halo2Xbox)]
		public tag_block<animation_graph_raw_data_block> animation_blocks = new tag_block<animation_graph_raw_data_block>();

		[TagFieldFlags(TagFieldFlags.HEKTagOnly)]
		[EditorMarkUp(EditorMarkUpFlags.None, "additional node data", "", "", "")]
		public tag_block<additional_node_data_block> additional_node_data = new tag_block<additional_node_data_block>();

		/// <summary>
		/// Indexed by parent_graph_starting_point_index on animations; MergeWithTag appends copies
		/// taken from other graphs.
		/// </summary>
		[TagFieldFlags(TagFieldFlags.NonHEKField)]
		[EditorMarkUp(EditorMarkUpFlags.None, "starting points", "", "", "")]
		public tag_block<animation_graph_starting_point_block> starting_points = new tag_block<animation_graph_starting_point_block>();
		#endregion
		#region HaloOnlineCodecs
		/// <summary>
		/// Indexed by an animation's codec number. Only slots 3, 4 and 6 hold a codec, and
		/// DrawFrame skips bones whose codec slot is null.
		/// </summary>
		public static IAnimationCodec[] AnimationCodecTable = {
			null,
			null,
			null,
			new _8byte_quantized_rotation_only_codec(),
			new byte_keyframe_lightly_quantized_codec(),
			null,
			new reverse_byte_keyframe_lightly_quantized_codec(),
			null,
			null,
		};
		#endregion
	}
}
