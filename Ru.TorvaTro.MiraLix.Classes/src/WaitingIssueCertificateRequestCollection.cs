/*
 * Typed list of WaitingIssueCertificateRequest over CollectionBase; every typed member forwards to
 * the inner List with a cast, so CollectionBase's null and index checks still hold. The nested
 * enumerator hands typed items to foreach.
 */
using System;
using System.Collections;
using System.Linq;

namespace Ru.TorvaTro.MiraLix.Classes
{
    [Serializable]
    public class WaitingIssueCertificateRequestCollection : CollectionBase
    {
        public WaitingIssueCertificateRequestCollection()
        {
        }

        /// <summary>
        /// Builds a new list holding the given collection's items in the same order.
        /// </summary>
        public WaitingIssueCertificateRequestCollection(WaitingIssueCertificateRequestCollection value)
        {
            AddRange(value);
        }

        public WaitingIssueCertificateRequestCollection(WaitingIssueCertificateRequest[] value)
        {
            AddRange(value);
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException; the setter replaces
        /// the item in place and rejects null.
        /// </summary>
        public WaitingIssueCertificateRequest this[int index]
        {
            get { return ((WaitingIssueCertificateRequest)(List[index])); }
            set { List[index] = value; }
        }

        public int Add(WaitingIssueCertificateRequest value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// Throws on a null array before adding anything; elements go in array order, so a null
        /// element stops the loop with the earlier ones kept.
        /// </summary>
        public void AddRange(WaitingIssueCertificateRequest[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            for (var i = 0; i < value.Length; i++)
            {
                Add(value[i]);
            }
        }

        public void AddRange(WaitingIssueCertificateRequestCollection value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            for (var i = 0; i < value.Count; i++)
                Add(value[i]);
        }

        /// <summary>
        /// Linear scan calling each item's Equals with value; true on the first hit, false for an
        /// empty list.
        /// </summary>
        public bool Contains(WaitingIssueCertificateRequest value)
        {
            foreach (var item in List)
            {
                if (item.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(WaitingIssueCertificateRequest[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(WaitingIssueCertificateRequest value)
        {
            // Returns -1 when no stored item equals value.
            return List.IndexOf(value);
        }

        public void Insert(int index, WaitingIssueCertificateRequest value)
        {
            // index may equal Count to append at the end; a larger or negative index throws.
            List.Insert(index, value);
        }

        public new WaitingIssueCertificateRequestEnumerator GetEnumerator()
        {
            return new WaitingIssueCertificateRequestEnumerator(this);
        }

        public void Remove(WaitingIssueCertificateRequest value)
        {
            // Removes only the first equal item, and throws ArgumentException when there is none.
            List.Remove(value);
        }

        public override int GetHashCode()
        {
            // Sums item hash codes, wrapping on overflow; order is ignored, so items hashing 7 and
            // 2 give 9 in either order, and an empty list gives 0.
            return this.Cast<object>().Aggregate(0, (current, item) => current + item.GetHashCode());
        }

        public class WaitingIssueCertificateRequestEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public WaitingIssueCertificateRequestEnumerator(WaitingIssueCertificateRequestCollection mappings)
            {
                temp = (mappings);
                // The cast through IEnumerable picks CollectionBase's GetEnumerator, not the typed
                // one that hides it and would call back into this constructor.
                baseEnumerator = temp.GetEnumerator();
            }

            public WaitingIssueCertificateRequest Current
            {
                // Valid only after MoveNext returned true; before that the inner enumerator
                // throws.
                get { return (WaitingIssueCertificateRequest)baseEnumerator.Current; }
            }

            object IEnumerator.Current
            {
                get { return baseEnumerator.Current; }
            }

            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            bool IEnumerator.MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                baseEnumerator.Reset();
            }

            void IEnumerator.Reset()
            {
                baseEnumerator.Reset();
            }
        }
    }
}
