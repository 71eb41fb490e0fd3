/*
 * Typed list of Address objects built on CollectionBase. Every member forwards to the inherited
 * List and casts back to Address, and a nested enumerator lets foreach yield Address directly.
 * Contains, IndexOf and Remove match by Equals, which Address does not override, so they find only
 * the same instance and not an address with equal fields. GetAddressByType returns the first
 * address of a given type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections;

namespace Ru.TorvaTro.MiraLix.Classes
{
    [System.SerializableAttribute()]
    public class AddressCollection : System.Collections.CollectionBase
    {
        public AddressCollection() {}
        /// <summary>
        /// Copies references, not Address objects, so both collections share the same items; a null
        /// argument throws ArgumentNullException from AddRange.
        /// </summary>
        public AddressCollection(AddressCollection value)
        {
            AddRange(value);
        }

        public AddressCollection(Address[] value)
        {
            AddRange(value);
        }

        public Address this[int index]
        {
            get { return (Address)List[index]; }
            set { List[index] = value; }
        }

        public int Add(Address value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// Adds items one at a time in array order. CollectionBase's default validation rejects a
        /// null entry with ArgumentNullException, and any items added before it stay in the list.
        /// </summary>
        public void AddRange(Address[] value)
        {
            if (value == null) { throw new System.ArgumentNullException("value"); }
            for (int i = 0; (i < value.Length); i = (i + 1))
            {
                Add(value[i]);
            }
        }

        public void AddRange(AddressCollection value)
        {
            if (value == null) { throw new System.ArgumentNullException("value"); }
            for (int i = 0; (i < value.Count); i = (i + 1))
            {
                Add(value[i]);
            }
        }

        public bool Contains(Address value)
        {
            foreach (Address p in List)
            {
                if (p.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(Address[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(Address value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, Address value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Hides CollectionBase.GetEnumerator so that foreach over this collection receives typed
        /// Address items.
        /// </summary>
        public new AddressEnumerator GetEnumerator()
        {
            return new AddressEnumerator(this);
        }

        public void Remove(Address value)
        {
            List.Remove(value);
        }

        public class AddressEnumerator : System.Collections.IEnumerator
        {
            private System.Collections.IEnumerator baseEnumerator;
            private System.Collections.IEnumerable temp;

            public AddressEnumerator(AddressCollection mappings)
            {
                this.temp = mappings;
                // Calling GetEnumerator through the IEnumerable interface reaches CollectionBase's
                // enumerator rather than the hiding method above, so creating an AddressEnumerator
                // does not loop back into itself.
                this.baseEnumerator = temp.GetEnumerator();
            }

            public Address Current
            {
                get { return (Address)baseEnumerator.Current; }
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
        /// Sums the item hash codes, so the result ignores order and is 0 for an empty collection.
        /// Because Address keeps the default object hash, the result depends on which instances are
        /// held, not on their field values.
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
        /// Scans in list order and returns the first address whose Type matches, or null when none
        /// does.
        /// </summary>
        public Address GetAddressByType(AddressType type)
        {
            foreach (Address item in List)
            {
                if (item.Type == type)
                    return item;
            }

            return null;
        }
    }
}
