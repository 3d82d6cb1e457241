using System;

namespace GameToolsDotNet.Rendering.DirectX.Misc
{
  /// <summary>
  /// CPU-side vertex and index arrays of a mesh, uploaded to device buffers by their owner.
  /// </summary>
  public class VertexStream<TVertex, TIndex>
    where TVertex : struct
    where TIndex : struct
  {
    public TVertex[] Vertices { get; private set; }

    public TIndex[] Indices { get; private set; }

    public VertexStream(int vertexCount, int indexCount)
    {
      Vertices = new TVertex[vertexCount];
      Indices = new TIndex[indexCount];
    }

    /// <summary>
    /// A writable window of <paramref name="count"/> vertices starting at <paramref name="start"/>.
    /// </summary>
    public ArraySplice<TVertex> SpliceVertexBuffer(int start, int count)
    {
      return new ArraySplice<TVertex>(Vertices, start, count);
    }

    /// <summary>
    /// A writable window of <paramref name="count"/> indices starting at <paramref name="start"/>.
    /// </summary>
    public ArraySplice<TIndex> SpliceIndexBuffer(int start, int count)
    {
      return new ArraySplice<TIndex>(Indices, start, count);
    }

    /// <summary>
    /// Grows or shrinks the vertex array to <paramref name="vertexCount"/>, keeping the vertices that fit.
    /// </summary>
    public void ResizeVertexBuffer(int vertexCount)
    {
      TVertex[] vertices = Vertices;
      Array.Resize(ref vertices, vertexCount);
      Vertices = vertices;
    }

    /// <summary>
    /// Grows or shrinks the index array to <paramref name="indexCount"/>, keeping the indices that fit.
    /// </summary>
    public void ResizeIndexBuffer(int indexCount)
    {
      TIndex[] indices = Indices;
      Array.Resize(ref indices, indexCount);
      Indices = indices;
    }
  }

  /// <summary>
  /// A writable window into an array: element i is element start + i of the array.
  /// </summary>
  public struct ArraySplice<T>
  {
    private readonly T[] array;
    private readonly int start;

    private readonly int length;

    public ArraySplice(T[] array, int start, int count)
    {
      if (start < 0 || count < 0 || start + count > array.Length)
        throw new ArgumentOutOfRangeException(nameof(count));

      this.array = array;
      this.start = start;
      length = count;
    }

    public int Length => length;

    public T this[int index]
    {
      get { return array[Offset(index)]; }
      set { array[Offset(index)] = value; }
    }

    private int Offset(int index)
    {
      if ((uint)index >= (uint)length)
        throw new IndexOutOfRangeException();
      return start + index;
    }
  }
}
