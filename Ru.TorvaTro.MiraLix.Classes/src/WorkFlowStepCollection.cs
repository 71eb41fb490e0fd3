/*
 * Typed list of WorkFlowStep over CollectionBase: each typed member forwards to the inner List
 * with a cast, so CollectionBase still rejects null and bad indexes. The nested enumerator lets
 * foreach yield WorkFlowStep.
 */
using System;
using System.Collections;
using System.Linq;

namespace Ru.TorvaTro.MiraLix.Classes
{
    [Serializable]
    public class WorkFlowStepCollection : CollectionBase
    {
        public WorkFlowStepCollection()
        {
        }

        /// <summary>
        /// Copies the source's items, keeping their order.
        /// </summary>
        public WorkFlowStepCollection(WorkFlowStepCollection value)
        {
            AddRange(value);
        }

        public WorkFlowStepCollection(WorkFlowStep[] value)
        {
            AddRange(value);
        }

        public WorkFlowStep this[int index]
        {
            get { return ((WorkFlowStep)(List[index])); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Returns the index of the new item, which is Count before adding.
        /// </summary>
        public int Add(WorkFlowStep value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// A null array throws before any change; a null element throws from Add, leaving the
        /// earlier elements in place.
        /// </summary>
        public void AddRange(WorkFlowStep[] value)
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

        public void AddRange(WorkFlowStepCollection value)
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
        /// Uses each stored step's Equals against value; true on the first match, false when the
        /// list is empty.
        /// </summary>
        public bool Contains(WorkFlowStep value)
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

        public void CopyTo(WorkFlowStep[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(WorkFlowStep value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, WorkFlowStep value)
        {
            // index must be from 0 to Count; Count appends at the end.
            List.Insert(index, value);
        }

        public new WorkFlowStepEnumerator GetEnumerator()
        {
            return new WorkFlowStepEnumerator(this);
        }

        public void Remove(WorkFlowStep value)
        {
            // ArgumentException if no equal step is stored; only the first equal one is removed.
            List.Remove(value);
        }

        public override int GetHashCode()
        {
            // Sums step hashes with overflow wrapping; order is ignored, so 2 and 9 give 11 in any
            // order, and an empty list gives 0.
            return this.Cast<object>().Aggregate(0, (current, item) => current + (item).GetHashCode());
        }

        public class WorkFlowStepEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public WorkFlowStepEnumerator(WorkFlowStepCollection mappings)
            {
                temp = (mappings);
                // IEnumerable dispatch reaches CollectionBase's enumerator; the hiding typed
                // GetEnumerator would build a new wrapper instead of returning items.
                baseEnumerator = temp.GetEnumerator();
            }

            public WorkFlowStep Current
            {
                // Valid only after MoveNext returned true and before it returns false.
                get { return (WorkFlowStep)baseEnumerator.Current; }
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
