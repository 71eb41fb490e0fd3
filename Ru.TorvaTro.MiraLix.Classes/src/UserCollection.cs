/*
 * Typed list of User on top of CollectionBase: each typed member casts and forwards to the inner
 * List, so CollectionBase's checks, such as rejecting null, apply everywhere. A nested enumerator
 * makes foreach yield typed items, and GetHashCode sums the item hashes.
 */
using System;
using System.Collections;
using System.Linq;

namespace Ru.TorvaTro.MiraLix.Classes
{
    [Serializable]
    public class UserCollection : CollectionBase
    {
        public UserCollection()
        {
        }

        /// <summary>
        /// Copies the other collection's items in index order, each one through Add.
        /// </summary>
        public UserCollection(UserCollection value)
        {
            AddRange(value);
        }

        public UserCollection(User[] value)
        {
            AddRange(value);
        }

        public User this[int index]
        {
            get { return ((User)(List[index])); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Returns the slot the item landed in, equal to Count before the call.
        /// </summary>
        public int Add(User value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// A null array throws before anything is added; a null element throws from CollectionBase
        /// partway through, after the earlier elements were already added.
        /// </summary>
        public void AddRange(User[] value)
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

        public void AddRange(UserCollection value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            for (var i = 0; i < value.Count; i++)
                Add(value[i]);
        }

        /// <summary>
        /// Asks each stored item's Equals about value and stops at the first true; an empty
        /// collection gives false.
        /// </summary>
        public bool Contains(User value)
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

        public void CopyTo(User[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(User value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, User value)
        {
            List.Insert(index, value);
        }

        public new UserEnumerator GetEnumerator()
        {
            return new UserEnumerator(this);
        }

        /// <summary>
        /// CollectionBase throws ArgumentException when no equal item is stored; otherwise only the
        /// first equal one is removed.
        /// </summary>
        public void Remove(User value)
        {
            List.Remove(value);
        }

        public override int GetHashCode()
        {
            // Item hashes are added with int wraparound, so order does not count: hashes 3 and 5
            // give 8 either way, and an empty collection gives 0.
            return this.Cast<object>().Aggregate(0, (current, item) => current + item.GetHashCode());
        }

        public class UserEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public UserEnumerator(UserCollection mappings)
            {
                temp = mappings;
                // Calling through IEnumerable reaches CollectionBase's own enumerator over the
                // items, rather than the hiding GetEnumerator above, which would loop back into
                // this constructor.
                baseEnumerator = temp.GetEnumerator();
            }

            public User Current
            {
                get { return (User)baseEnumerator.Current; }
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
