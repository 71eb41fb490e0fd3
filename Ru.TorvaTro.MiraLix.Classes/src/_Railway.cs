/*
 * Defines the Railway record and a typed list of Railway objects built on CollectionBase, whose
 * List view rejects null on add, insert and set. The nested enumerator wraps CollectionBase's
 * enumerator so foreach yields Railway. Railway does not override Equals or GetHashCode, so
 * lookups match the same instance, not equal names.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Identifies a railway by id, with short and full names.
    /// </summary>
    public class Railway
    {
        public int Id { get; set; }
        public string ShortName { get; set; }
        public string FullName { get; set; }

    }

    [Serializable]
    public class RailwayCollection : CollectionBase
    {
        public class RailwayEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;
            /// <summary>
            /// The IEnumerable field routes the call to CollectionBase's enumerator; calling the
            /// typed GetEnumerator here would recurse.
            /// </summary>
            public RailwayEnumerator(RailwayCollection mappings)
            {
                this.temp = mappings;
                this.baseEnumerator = this.temp.GetEnumerator();
            }
            public Railway Current
            {
                get
                {
                    return (Railway)this.baseEnumerator.Current;
                }
            }
            object IEnumerator.Current
            {
                get
                {
                    return this.baseEnumerator.Current;
                }
            }
            /// <summary>
            /// Adding, inserting, setting or removing items during enumeration makes this throw
            /// InvalidOperationException, as the base list enumerator does.
            /// </summary>
            public bool MoveNext()
            {
                return this.baseEnumerator.MoveNext();
            }
            bool IEnumerator.MoveNext()
            {
                return this.baseEnumerator.MoveNext();
            }
            public void Reset()
            {
                this.baseEnumerator.Reset();
            }
            void IEnumerator.Reset()
            {
                this.baseEnumerator.Reset();
            }

        }
        public RailwayCollection()
        {
        }
        public RailwayCollection(RailwayCollection value)
        {
            this.AddRange(value);
        }
        public RailwayCollection(Railway[] value)
        {
            this.AddRange(value);
        }
        /// <summary>
        /// An index below 0, or not below Count, throws ArgumentOutOfRangeException.
        /// </summary>
        public Railway this[int index]
        {
            get
            {
                return (Railway)base.List[index];
            }
            set
            {
                base.List[index] = value;
            }
        }
        public int Add(Railway value)
        {
            return base.List.Add(value);
        }
        public void AddRange(Railway[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            for (int i = 0; i < value.Length; i++)
            {
                this.Add(value[i]);
            }
        }
        /// <summary>
        /// Copies the source's element references in order; a null source throws
        /// ArgumentNullException.
        /// </summary>
        public void AddRange(RailwayCollection value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            for (int i = 0; i < value.Count; i++)
            {
                this.Add(value[i]);
            }
        }
        /// <summary>
        /// Compares by reference, so a new Railway with the same Id and names is not found; an
        /// empty collection gives false.
        /// </summary>
        public bool Contains(Railway value)
        {
            foreach (Railway obj in base.List)
            {
                if (obj.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }
        public void CopyTo(Railway[] array, int index)
        {
            base.List.CopyTo(array, index);
        }
        public int IndexOf(Railway value)
        {
            return base.List.IndexOf(value);
        }
        public void Insert(int index, Railway value)
        {
            base.List.Insert(index, value);
        }
        new public RailwayEnumerator GetEnumerator()
        {
            return new RailwayEnumerator(this);
        }
        public void Remove(Railway value)
        {
            base.List.Remove(value);
        }
        /// <summary>
        /// Adds the default hashes of the held instances; an empty collection gives 0.
        /// </summary>
        public override int GetHashCode()
        {
            int num = 0;
            foreach (Railway railway in (IEnumerable)this)
            {
                num += railway.GetHashCode();
            }
            return num;
        }
    }

}
