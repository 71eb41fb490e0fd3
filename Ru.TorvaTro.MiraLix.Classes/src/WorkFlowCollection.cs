/*
 * Typed list of WorkFlow on CollectionBase: members cast and forward to the inner List, which
 * applies CollectionBase's null and index checks. The nested WorkFlowEnumerator wraps the base
 * enumerator so foreach yields WorkFlow.
 */
using System;
using System.Collections;
using System.Linq;


namespace Ru.TorvaTro.MiraLix.Classes
{
    [Serializable]
    public class WorkFlowCollection : CollectionBase
    {
        public WorkFlowCollection()
        {
        }
        
        /// <summary>
        /// Copies the source's items into this list in index order.
        /// </summary>
        public WorkFlowCollection(WorkFlowCollection value)
        {
            AddRange(value);
        }
        
        public WorkFlowCollection(WorkFlow[] value)
        {
            AddRange(value);
        }
        
        public WorkFlow this[int index]
        {
            get { return ((WorkFlow)(List[index])); }
            set { List[index] = value; }
        }
        
        /// <summary>
        /// Returns the new item's index, which is the old Count; a null value throws
        /// ArgumentNullException.
        /// </summary>
        public int Add(WorkFlow value)
        {
            return List.Add(value);
        }
        
        /// <summary>
        /// A null array throws up front; each element then goes through Add, so a null element
        /// throws midway with the earlier ones added.
        /// </summary>
        public void AddRange(WorkFlow[] value)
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
        
        public void AddRange(WorkFlowCollection value)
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
        /// Compares by each item's Equals, not by reference lookup in the list, and returns at the
        /// first match.
        /// </summary>
        public bool Contains(WorkFlow value)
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
        
        public void CopyTo(WorkFlow[] array, int index)
        {
            List.CopyTo(array, index);
        }
        
        public int IndexOf(WorkFlow value)
        {
            return List.IndexOf(value);
        }
        
        /// <summary>
        /// A valid index runs from 0 to Count inclusive; Count appends, anything else throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int index, WorkFlow value)
        {
            List.Insert(index, value);
        }
        
        public new WorkFlowEnumerator GetEnumerator()
        {
            return new WorkFlowEnumerator(this);
        }
        
        public void Remove(WorkFlow value)
        {
            // Throws ArgumentException if nothing equal is stored; only the first equal item is
            // removed.
            List.Remove(value);
        }

        public override int GetHashCode()
        {
            // Adds each item's hash with overflow wrapping, so reordering keeps the hash: items
            // hashing 4, 1 and 6 give 11. An empty collection gives 0.
            return this.Cast<object>().Aggregate(0, (current, item) => current + item.GetHashCode());
        }
        
        public class WorkFlowEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;
            
            public WorkFlowEnumerator(WorkFlowCollection mappings)
            {
                temp = mappings;
                // Reaching GetEnumerator through IEnumerable gets CollectionBase's enumerator; the
                // typed method above hides it and would recurse.
                baseEnumerator = temp.GetEnumerator();
            }
            
            public WorkFlow Current
            {
                get { return (WorkFlow)baseEnumerator.Current; }
            }
            
            object IEnumerator.Current
            {
                get { return baseEnumerator.Current; }
            }
            
            public bool MoveNext()
            {
                // If the collection was changed after this enumerator was made, MoveNext throws
                // InvalidOperationException.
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
            
            void System.Collections.IEnumerator.Reset()
            {
                baseEnumerator.Reset();
            }
        }
    }
}
