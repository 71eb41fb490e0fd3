/*
 * Typed list of OrderActsRegistry objects on CollectionBase. Each member forwards to the inherited
 * List and casts back, and a nested enumerator lets foreach yield OrderActsRegistry items.
 * Contains, IndexOf and Remove rely on Equals, which OrderActsRegistry does not override, so they
 * match only the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections;

namespace Ru.TorvaTro.MiraLix.Classes
{
    [System.SerializableAttribute()]
    public class OrderActsRegistryCollection : System.Collections.CollectionBase
    {
        public OrderActsRegistryCollection() {}
        /// <summary>
        /// Copies references, so the new collection shares its registries with the source; a null
        /// source throws ArgumentNullException.
        /// </summary>
        public OrderActsRegistryCollection(OrderActsRegistryCollection value)
        {
            AddRange(value);
        }

        public OrderActsRegistryCollection(OrderActsRegistry[] value)
        {
            AddRange(value);
        }

        public OrderActsRegistry this[int index]
        {
            get { return (OrderActsRegistry)List[index]; }
            set { List[index] = value; }
        }

        public int Add(OrderActsRegistry value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// Adds elements in array order; CollectionBase's default validation throws
        /// ArgumentNullException on a null element, and the elements before it remain added.
        /// </summary>
        public void AddRange(OrderActsRegistry[] value)
        {
            if (value == null) { throw new System.ArgumentNullException("value"); }
            for (int i = 0; (i < value.Length); i = (i + 1))
            {
                Add(value[i]);
            }
        }

        public void AddRange(OrderActsRegistryCollection value)
        {
            if (value == null) { throw new System.ArgumentNullException("value"); }
            for (int i = 0; (i < value.Count); i = (i + 1))
            {
                Add(value[i]);
            }
        }

        /// <summary>
        /// Linear scan calling Equals on each stored item; returns false for an empty collection.
        /// </summary>
        public bool Contains(OrderActsRegistry value)
        {
            foreach (OrderActsRegistry p in List)
            {
                if (p.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(OrderActsRegistry[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(OrderActsRegistry value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, OrderActsRegistry value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Hides the base GetEnumerator so that foreach gets typed OrderActsRegistry items.
        /// </summary>
        public new OrderActsRegistryEnumerator GetEnumerator()
        {
            return new OrderActsRegistryEnumerator(this);
        }

        public void Remove(OrderActsRegistry value)
        {
            List.Remove(value);
        }

        public class OrderActsRegistryEnumerator : System.Collections.IEnumerator
        {
            private System.Collections.IEnumerator baseEnumerator;
            private System.Collections.IEnumerable temp;

            public OrderActsRegistryEnumerator(OrderActsRegistryCollection mappings)
            {
                this.temp = mappings;
                // Going through the IEnumerable interface reaches CollectionBase's enumerator, not
                // the hiding method, so constructing this enumerator does not recurse.
                this.baseEnumerator = temp.GetEnumerator();
            }

            public OrderActsRegistry Current
            {
                get { return (OrderActsRegistry)baseEnumerator.Current; }
            }

            object System.Collections.IEnumerator.Current
            {
                get { return baseEnumerator.Current; }
            }

            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            bool System.Collections.IEnumerator.MoveNext()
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

        /// <summary>
        /// Sums the item hash codes: the order of items does not matter, an empty collection gives
        /// 0, and because items keep the default object hash, the result follows the instances held
        /// rather than their data.
        /// </summary>
        public override int GetHashCode()
        {
            int retVal = new int();
            foreach (var item in this)
            {
                retVal += item.GetHashCode();
            }

            return retVal;

        }

    }
}
