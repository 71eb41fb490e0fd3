/*
 * Typed list of OrderActsRegistryComplectation objects on CollectionBase. Each member forwards to
 * the inherited List and casts back, and a nested enumerator gives typed foreach. Contains,
 * IndexOf and Remove use Equals, which the item class does not override, so only the same instance
 * matches. GetActByBarcode finds an act by its barcode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections;

namespace Ru.TorvaTro.MiraLix.Classes
{
    [System.SerializableAttribute()]
    public class OrderActsRegistryComplectationCollection : System.Collections.CollectionBase
    {
        public OrderActsRegistryComplectationCollection() {}
        /// <summary>
        /// Shallow copy: both collections then hold the same act objects; a null source throws
        /// ArgumentNullException.
        /// </summary>
        public OrderActsRegistryComplectationCollection(OrderActsRegistryComplectationCollection value)
        {
            AddRange(value);
        }

        public OrderActsRegistryComplectationCollection(OrderActsRegistryComplectation[] value)
        {
            AddRange(value);
        }

        public OrderActsRegistryComplectation this[int index]
        {
            get { return (OrderActsRegistryComplectation)List[index]; }
            set { List[index] = value; }
        }

        public int Add(OrderActsRegistryComplectation value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// Adds acts in array order; a null element is rejected by CollectionBase's default
        /// validation with ArgumentNullException, after the earlier elements have been added.
        /// </summary>
        public void AddRange(OrderActsRegistryComplectation[] value)
        {
            if (value == null) { throw new System.ArgumentNullException("value"); }
            for (int i = 0; (i < value.Length); i = (i + 1))
            {
                Add(value[i]);
            }
        }

        public void AddRange(OrderActsRegistryComplectationCollection value)
        {
            if (value == null) { throw new System.ArgumentNullException("value"); }
            for (int i = 0; (i < value.Count); i = (i + 1))
            {
                Add(value[i]);
            }
        }

        /// <summary>
        /// Checks each stored act with Equals and stops at the first match.
        /// </summary>
        public bool Contains(OrderActsRegistryComplectation value)
        {
            foreach (OrderActsRegistryComplectation p in List)
            {
                if (p.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(OrderActsRegistryComplectation[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(OrderActsRegistryComplectation value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, OrderActsRegistryComplectation value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Hides the base GetEnumerator so that foreach yields typed acts.
        /// </summary>
        public new OrderActsRegistryComplectationEnumerator GetEnumerator()
        {
            return new OrderActsRegistryComplectationEnumerator(this);
        }

        public void Remove(OrderActsRegistryComplectation value)
        {
            List.Remove(value);
        }

        public class OrderActsRegistryComplectationEnumerator : System.Collections.IEnumerator
        {
            private System.Collections.IEnumerator baseEnumerator;
            private System.Collections.IEnumerable temp;

            public OrderActsRegistryComplectationEnumerator(OrderActsRegistryComplectationCollection mappings)
            {
                this.temp = mappings;
                // Calling through IEnumerable gets CollectionBase's enumerator rather than the
                // hiding method, so no recursion occurs.
                this.baseEnumerator = temp.GetEnumerator();
            }

            public OrderActsRegistryComplectation Current
            {
                get { return (OrderActsRegistryComplectation)baseEnumerator.Current; }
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
        /// Order-independent sum of item hash codes, 0 when empty. Since the acts keep the default
        /// object hash, the value changes with which instances are held, not with their fields.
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

        /// <summary>
        /// Returns the first act in list order whose OrderActBarcode equals barcode, or null if
        /// none does. If barcodes repeat, later duplicates are never returned.
        /// </summary>
        public OrderActsRegistryComplectation GetActByBarcode(int barcode)
        {
            foreach (OrderActsRegistryComplectation item in List)
            {
                if (item.OrderActBarcode == barcode)
                {
                    return item;
                }
            }

            return null;
        }
    }
}
