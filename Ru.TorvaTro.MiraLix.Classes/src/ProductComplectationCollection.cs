/*
 * Keeps an ordered, typed list of ProductComplectation objects on top of CollectionBase, so every
 * add, insert and set goes through the base List view, which rejects null values. Typed members
 * cast to and from the untyped store. The nested enumerator wraps the base enumerator so foreach
 * yields ProductComplectation directly. An element can also be found by the id of its ingredient's
 * component.
 */
using System;
using System.Collections;

namespace Ru.TorvaTro.MiraLix.Classes
{
    [Serializable]
    public class ProductComplectationCollection : CollectionBase
    {
        public class ProductComplectationEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;
            /// <summary>
            /// The collection is read through an IEnumerable field so the call reaches
            /// CollectionBase's interface enumerator; calling the collection's own GetEnumerator
            /// here would build another wrapper and recurse without end.
            /// </summary>
            public ProductComplectationEnumerator(ProductComplectationCollection mappings)
            {
                this.temp = mappings;
                this.baseEnumerator = this.temp.GetEnumerator();
            }
            public ProductComplectation Current
            {
                get
                {
                    return (ProductComplectation)this.baseEnumerator.Current;
                }
            }
            object IEnumerator.Current
            {
                get
                {
                    return this.baseEnumerator.Current;
                }
            }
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

        public ProductComplectationCollection()
        {
        }
        /// <summary>
        /// Copies the source's element references in order; a null argument throws
        /// ArgumentNullException from AddRange.
        /// </summary>
        public ProductComplectationCollection(ProductComplectationCollection value)
        {
            this.AddRange(value);
        }
        public ProductComplectationCollection(ProductComplectation[] value)
        {
            this.AddRange(value);
        }
        public ProductComplectation this[int index]
        {
            get
            {
                return (ProductComplectation)base.List[index];
            }
            set
            {
                base.List[index] = value;
            }
        }
        /// <summary>
        /// Returns the index the item got, equal to the previous Count; a null value throws
        /// ArgumentNullException.
        /// </summary>
        public int Add(ProductComplectation value)
        {
            return base.List.Add(value);
        }
        public void AddRange(ProductComplectation[] value)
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
        public void AddRange(ProductComplectationCollection value)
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
        /// A linear scan that calls Equals on each stored element; an empty collection gives false.
        /// </summary>
        public bool Contains(ProductComplectation value)
        {
            foreach (ProductComplectation obj in base.List)
            {
                if (obj.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }
        public void CopyTo(ProductComplectation[] array, int index)
        {
            base.List.CopyTo(array, index);
        }
        public int IndexOf(ProductComplectation value)
        {
            return base.List.IndexOf(value);
        }
        public void Insert(int index, ProductComplectation value)
        {
            base.List.Insert(index, value);
        }
        public new ProductComplectationEnumerator GetEnumerator()
        {
            return new ProductComplectationEnumerator(this);
        }
        public void Remove(ProductComplectation value)
        {
            base.List.Remove(value);
        }
        /// <summary>
        /// Sums element hashes, so order does not matter, overflow wraps in the default unchecked
        /// context, and an empty collection gives 0. The IEnumerable cast makes foreach use the
        /// base enumerator rather than the typed one.
        /// </summary>
        public override int GetHashCode()
        {
            int num = 0;
            foreach (ProductComplectation productComplectation in (IEnumerable)this)
            {
                num += productComplectation.GetHashCode();
            }
            return num;
        }

        /// <summary>
        /// A linear scan that returns the first element whose Ingredient.Component.Id equals id, or
        /// null when none match; every element needs Ingredient and its Component set.
        /// </summary>
        public ProductComplectation GetProductComplectationByIngredientId(int id)
        {
            foreach (ProductComplectation productComplectation in base.List)
            {
                if (productComplectation.Ingredient.Component.Id == id)
                    return productComplectation;
            }
            return null;
        }

    }
}
