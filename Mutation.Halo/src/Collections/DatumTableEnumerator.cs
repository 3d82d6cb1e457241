/*
 * Enumerates the objects of a DatumTable through the datums that were in use when it was made.
 */
using System.Collections;
using System.Collections.Generic;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Collections
{
  public class DatumTableEnumerator<T> : IEnumerator<T>
  {
    private readonly DatumTable<T> table;
    private readonly datum_index[] datums;
    private int position = -1;

    public DatumTableEnumerator(DatumTable<T> table, datum_index[] datums)
    {
      this.table = table;
      this.datums = datums;
    }

    public T Current => table[datums[position]];

    object IEnumerator.Current => Current;

    public bool MoveNext()
    {
      return ++position < datums.Length;
    }

    public void Reset()
    {
      position = -1;
    }

    public void Dispose()
    {
    }
  }
}
