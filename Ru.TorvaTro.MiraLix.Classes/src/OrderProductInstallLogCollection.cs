/*
 * Typed list of OrderProductInstallLog entries on CollectionBase. Members forward to the inherited
 * List and cast back, and the nested enumerator gives typed foreach. Contains, IndexOf and Remove
 * go through Equals, which the log class does not override, so matching is by instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections;

namespace Ru.TorvaTro.MiraLix.Classes
{
    [System.SerializableAttribute()]
    public class OrderProductInstallLogCollection : System.Collections.CollectionBase
    {
        public OrderProductInstallLogCollection() {}
        /// <summary>
        /// Copies references, so the two collections share the same log objects; a null source
        /// throws ArgumentNullException.
        /// </summary>
        public OrderProductInstallLogCollection(OrderProductInstallLogCollection value)
        {
            AddRange(value);
        }

        public OrderProductInstallLogCollection(OrderProductInstallLog[] value)
        {
            AddRange(value);
        }

        public OrderProductInstallLog this[int index]
        {
            get { return (OrderProductInstallLog)List[index]; }
            set { List[index] = value; }
        }

        public int Add(OrderProductInstallLog value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// Adds entries in array order; CollectionBase's default validation throws
        /// ArgumentNullException for a null entry, leaving the earlier ones added.
        /// </summary>
        public void AddRange(OrderProductInstallLog[] value)
        {
            if (value == null) { throw new System.ArgumentNullException("value"); }
            for (int i = 0; (i < value.Length); i = (i + 1))
            {
                Add(value[i]);
            }
        }

        public void AddRange(OrderProductInstallLogCollection value)
        {
            if (value == null) { throw new System.ArgumentNullException("value"); }
            for (int i = 0; (i < value.Count); i = (i + 1))
            {
                Add(value[i]);
            }
        }

        /// <summary>
        /// Linear scan using Equals per stored entry; false when the collection is empty.
        /// </summary>
        public bool Contains(OrderProductInstallLog value)
        {
            foreach (OrderProductInstallLog p in List)
            {
                if (p.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(OrderProductInstallLog[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(OrderProductInstallLog value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, OrderProductInstallLog value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Hides the base GetEnumerator so that foreach returns typed log entries.
        /// </summary>
        public new OrderProductInstallLogEnumerator GetEnumerator()
        {
            return new OrderProductInstallLogEnumerator(this);
        }

        public void Remove(OrderProductInstallLog value)
        {
            List.Remove(value);
        }

        public class OrderProductInstallLogEnumerator : System.Collections.IEnumerator
        {
            private System.Collections.IEnumerator baseEnumerator;
            private System.Collections.IEnumerable temp;

            public OrderProductInstallLogEnumerator(OrderProductInstallLogCollection mappings)
            {
                this.temp = mappings;
                // Using the IEnumerable interface reaches CollectionBase's enumerator, not the
                // hiding method, so this does not recurse.
                this.baseEnumerator = temp.GetEnumerator();
            }

            public OrderProductInstallLog Current
            {
                get { return (OrderProductInstallLog)baseEnumerator.Current; }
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
        /// Sum of item hash codes: unaffected by order, 0 when empty, and based on the instances
        /// held, since log entries keep the default object hash.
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
