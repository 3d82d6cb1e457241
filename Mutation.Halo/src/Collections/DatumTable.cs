using Mutation.Halo.TagGroups.FieldTypes;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Mutation.Halo.Collections
{
    public class DatumTable<T> : IEnumerable<T>, IEnumerable
    {
        public T this[datum_index datum]
        {
            get { return objectList[datum]; }
            set { objectList[datum] = value; }
        }

        #region Fields

        protected ushort salt;
        protected datum_index nextDatum;
        protected Queue<datum_index> freeDatums = new Queue<datum_index>();
        protected Dictionary<datum_index, T> objectList = new Dictionary<datum_index, T>();

        #endregion

        #region Init

        public DatumTable(ushort salt)
        {
            this.salt = salt;
            nextDatum = new datum_index(0, salt);
        }

        #endregion

        #region Properties

        public int Count => objectList.Keys.Count;

        #endregion

        #region Methods

        /// <summary>
        /// Adds an object to the table.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public datum_index Add(T item)
        {
            if (freeDatums.Count > 0)
            {
                datum_index newDatum = freeDatums.Dequeue();

                // Update the item.
                objectList[newDatum] = item;

                return newDatum;
            }
            else
            {
                datum_index newDatum = nextDatum++;

                // Update the item.
                objectList[newDatum] = item;

                return newDatum;
            }
        }

        /// <summary>
        /// Clear the table.
        /// </summary>
        public void Clear()
        {
            freeDatums.Clear();
            objectList.Clear();
            nextDatum = new datum_index(0, salt);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through the collection.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            return new DatumTableEnumerator<T>(this, objectList.Keys.ToArray());
        }

        /// <summary>
        /// Remove an object from the table.
        /// </summary>
        /// <param name="datum">The object's datum.</param>
        public bool Remove(datum_index datum)
        {
            if (!objectList.ContainsKey(datum))
                return false;

            objectList.Remove(datum);
            freeDatums.Enqueue(datum);

            return true;
        }

        #endregion

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new DatumTableEnumerator<T>(this, objectList.Keys.ToArray());
        }
    }
}
