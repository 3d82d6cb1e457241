/*
 * A tag block: a list of elements of one block type. Subscribers hear of every element added,
 * inserted, changed, removed or swapped through the list's own members. Its element size and
 * largest count come from the element type's TagBlockDefinition.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.FieldTypes
{
  [GuerillaType(field_type._field_block)]
  public class tag_block<T> : List<T>
  {
    public const int kSizeOf = 8;

    private static readonly TagBlockDefinitionAttribute definition = typeof(T).GetCustomAttribute<TagBlockDefinitionAttribute>(false);

    private readonly List<Action<tag_block<T>, TagBlockNotification, object[]>> subscribers = new List<Action<tag_block<T>, TagBlockNotification, object[]>>();

    /// <summary>
    /// The element type.
    /// </summary>
    public Type Definition
    {
      get { return typeof(T); }
    }

    /// <summary>
    /// Where the elements start in the memory the block was read from.
    /// </summary>
    public uint Address { get; set; }

    /// <summary>
    /// The index of the first element that matches, or -1.
    /// </summary>
    public int IndexOf(Predicate<T> match)
    {
      return FindIndex(match);
    }

    public int CacheFileSize
    {
      get { return definition == null ? 0 : definition.CacheFileSize; }
    }

    public int MaxBlockCount
    {
      get { return definition == null ? -1 : definition.MaxBlockCount; }
    }

    public new T this[int index]
    {
      get { return base[index]; }
      set
      {
        T oldElement = base[index];
        base[index] = value;
        Notify(TagBlockNotification.BlockChanged, oldElement, value, index);
      }
    }

    public void RegisterSubscriber(Action<tag_block<T>, TagBlockNotification, object[]> subscriber)
    {
      subscribers.Add(subscriber);
    }

    public void UnregisterSubscriber(Action<tag_block<T>, TagBlockNotification, object[]> subscriber)
    {
      subscribers.Remove(subscriber);
    }

    public new void Add(T element)
    {
      base.Add(element);
      Notify(TagBlockNotification.BlockAdded, element, Count - 1);
    }

    /// <summary>Adds an element its caller holds as an object or a base type (through a block reached as dynamic).</summary>
    public void Add(object element)
    {
      Add((T)element);
    }

    /// <summary>Where an element its caller holds as an object or a base type is, or -1.</summary>
    public int IndexOf(object element)
    {
      return element is T item ? base.IndexOf(item) : -1;
    }

    public new void AddRange(IEnumerable<T> elements)
    {
      foreach (T element in elements)
        Add(element);
    }

    public T AddNewBlock()
    {
      T element = Activator.CreateInstance<T>();
      Add(element);
      return element;
    }

    public new void Insert(int index, T element)
    {
      base.Insert(index, element);
      Notify(TagBlockNotification.BlockInserted, element, index);
    }

    public new void RemoveAt(int index)
    {
      T element = base[index];
      base.RemoveAt(index);
      Notify(TagBlockNotification.BlockRemoved, element, index);
    }

    public new bool Remove(T element)
    {
      int index = IndexOf(element);
      if (index == -1)
        return false;
      RemoveAt(index);
      return true;
    }

    public new void Clear()
    {
      while (Count > 0)
        RemoveAt(Count - 1);
    }

    public void Swap(int first, int second)
    {
      T element = base[first];
      base[first] = base[second];
      base[second] = element;
      Notify(TagBlockNotification.BlocksSwapped, first, second);
    }

    private void Notify(TagBlockNotification notification, params object[] args)
    {
      foreach (var subscriber in subscribers.ToArray())
        subscriber(this, notification, args);
    }
  }
}
