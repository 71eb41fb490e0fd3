/*
 * Typed list of WorkFlowSequenceDescription built on CollectionBase: each member casts and
 * forwards to the inner List, keeping CollectionBase's null and index checks. The nested
 * enumerator gives foreach typed items, and GetWorkFlowSequenceDescriptionById finds an item by
 * its Id.
 */
using System;
using System.Collections;
using System.Linq;

namespace Ru.TorvaTro.MiraLix.Classes
{
    [Serializable]
    public class WorkFlowSequenceDescriptionCollection : CollectionBase
    {
        public WorkFlowSequenceDescriptionCollection()
        {
        }

        /// <summary>
        /// Takes over the source's items in the same order, one Add per item.
        /// </summary>
        public WorkFlowSequenceDescriptionCollection(WorkFlowSequenceDescriptionCollection value)
        {
            AddRange(value);
        }

        public WorkFlowSequenceDescriptionCollection(WorkFlowSequenceDescription[] value)
        {
            AddRange(value);
        }

        public WorkFlowSequenceDescription this[int index]
        {
            // An out-of-range index throws ArgumentOutOfRangeException; setting null throws
            // ArgumentNullException.
            get { return ((WorkFlowSequenceDescription)(List[index])); }
            set { List[index] = value; }
        }

        public int Add(WorkFlowSequenceDescription value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// The null check comes first, so a null array changes nothing; a null element throws from
        /// Add after the ones before it were stored.
        /// </summary>
        public void AddRange(WorkFlowSequenceDescription[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            for (var i = 0; ((i) < (value.Length)); i = ((i) + (1)))
            {
                Add(value[i]);
            }
        }

        public void AddRange(WorkFlowSequenceDescriptionCollection value)
        {
            if ((value == null))
            {
                throw new ArgumentNullException("value");
            }
            for (var i = 0; ((i) < (value.Count)); i = ((i) + (1)))
            {
                Add(value[i]);
            }
        }

        /// <summary>
        /// Equality is each item's Equals with value; a collection holding no items returns false.
        /// </summary>
        public bool Contains(WorkFlowSequenceDescription value)
        {
            foreach (var item in List)
            {
                if ((item).Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(WorkFlowSequenceDescription[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(WorkFlowSequenceDescription value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, WorkFlowSequenceDescription value)
        {
            List.Insert(index, value);
        }

        public new WorkFlowSequenceDescriptionEnumerator GetEnumerator()
        {
            return new WorkFlowSequenceDescriptionEnumerator(this);
        }

        public void Remove(WorkFlowSequenceDescription value)
        {
            // Throws ArgumentException when value is absent; of several equal items only the first
            // is removed.
            List.Remove(value);
        }

        public override int GetHashCode()
        {
            // Wrapping sum of item hashes, so order is ignored: hashes 10 and -3 give 7 in either
            // order, and an empty list gives 0.
            return this.Cast<object>().Aggregate(0, (current, item) => current + (item).GetHashCode());
        }

        public class WorkFlowSequenceDescriptionEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public WorkFlowSequenceDescriptionEnumerator(WorkFlowSequenceDescriptionCollection mappings)
            {
                temp = (mappings);
                // The IEnumerable view yields CollectionBase's enumerator; calling the typed
                // GetEnumerator here would create another of these wrappers and never end.
                baseEnumerator = temp.GetEnumerator();
            }

            public WorkFlowSequenceDescription Current
            {
                get { return (WorkFlowSequenceDescription)baseEnumerator.Current; }
            }

            object IEnumerator.Current
            {
                get { return baseEnumerator.Current; }
            }

            public bool MoveNext()
            {
                // Throws InvalidOperationException once the collection has changed after this
                // enumerator was created.
                return baseEnumerator.MoveNext();
            }

            bool IEnumerator.MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                // Moves back before the first item, so MoveNext must be called again before
                // Current.
                baseEnumerator.Reset();
            }

            void IEnumerator.Reset()
            {
                baseEnumerator.Reset();
            }
        }

        /// <summary>
        /// Linear scan in list order; returns the first item whose Id equals id, or null when none
        /// does, an empty list included.
        /// </summary>
        public WorkFlowSequenceDescription GetWorkFlowSequenceDescriptionById(int id)
        {
            foreach (WorkFlowSequenceDescription wfsd in List)
                if (wfsd.Id == id)
                    return wfsd;
            return null;
        }
    }
}
