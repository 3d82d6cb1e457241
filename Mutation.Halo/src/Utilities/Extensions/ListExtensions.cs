/*
 * Returns the first index whose item the predicate accepts, or -1 when nothing matches or the list
 * is empty.
 */
using System;
using System.Collections.Generic;

namespace Mutation.Halo.Utilities.Extensions
{
  public static class ListExtensions
  {
    public static int IndexOf<T>(this List<T> list, Predicate<T> match)
    {
      for(int i = 0; i < list.Count; i++)
        if (match(list[i]))
          return i;

      return -1;
    }
  }
}
