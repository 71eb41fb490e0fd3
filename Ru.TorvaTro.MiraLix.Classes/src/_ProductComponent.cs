/*
 * Defines the ProductComponent record and a typed list of ProductIngredient objects built on
 * CollectionBase, whose List view rejects nulls on add, insert and set. The nested enumerator
 * wraps the base enumerator so foreach yields ProductIngredient. An ingredient can be found by the
 * id of its component. ProductIngredient does not override Equals or GetHashCode, so Contains,
 * IndexOf and Remove match by reference.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Describes a product component with a name, description, prefix, icon index, search flag and
    /// timestamp byte array.
    /// </summary>
    public class ProductComponent
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Prefix { get; set; }
        public int IconIndex { get; set; }

        public bool UseInSearch { get; set; }

        public byte[] Timestamp { get; set; }
    }

    [Serializable]
    public class ProductIngredientCollection : CollectionBase
    {
        public class ProductIngredientEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;
            /// <summary>
            /// Reaching GetEnumerator through the IEnumerable field gets CollectionBase's
            /// enumerator; the collection's own typed GetEnumerator would construct another wrapper
            /// and recurse.
            /// </summary>
            public ProductIngredientEnumerator(ProductIngredientCollection mappings)
            {
                this.temp = mappings;
                this.baseEnumerator = this.temp.GetEnumerator();
            }
            /// <summary>
            /// Before the first MoveNext or after the last element, the base enumerator throws
            /// InvalidOperationException.
            /// </summary>
            public ProductIngredient Current
            {
                get
                {
                    return (ProductIngredient)this.baseEnumerator.Current;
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
        public ProductIngredientCollection()
        {
        }
        /// <summary>
        /// Copies element references in order; passing null throws ArgumentNullException.
        /// </summary>
        public ProductIngredientCollection(ProductIngredientCollection value)
        {
            this.AddRange(value);
        }
        public ProductIngredientCollection(ProductIngredient[] value)
        {
            this.AddRange(value);
        }
        public ProductIngredient this[int index]
        {
            get
            {
                return (ProductIngredient)base.List[index];
            }
            set
            {
                base.List[index] = value;
            }
        }
        /// <summary>
        /// Returns the new element's index, equal to the previous Count.
        /// </summary>
        public int Add(ProductIngredient value)
        {
            return base.List.Add(value);
        }
        public void AddRange(ProductIngredient[] value)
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
        public void AddRange(ProductIngredientCollection value)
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
        public bool Contains(ProductIngredient value)
        {
            foreach (ProductIngredient obj in base.List)
            {
                if (obj.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }
        public void CopyTo(ProductIngredient[] array, int index)
        {
            base.List.CopyTo(array, index);
        }
        public int IndexOf(ProductIngredient value)
        {
            return base.List.IndexOf(value);
        }
        public void Insert(int index, ProductIngredient value)
        {
            base.List.Insert(index, value);
        }
        new public ProductIngredientEnumerator GetEnumerator()
        {
            return new ProductIngredientEnumerator(this);
        }
        public void Remove(ProductIngredient value)
        {
            base.List.Remove(value);
        }
        /// <summary>
        /// Sums the default object hashes of the elements, so the result depends on which instances
        /// are held, not on their values. Order does not matter, overflow wraps unchecked, and an
        /// empty collection gives 0.
        /// </summary>
        public override int GetHashCode()
        {
            int num = 0;
            foreach (ProductIngredient productIngredient in (IEnumerable)this)
            {
                num += productIngredient.GetHashCode();
            }
            return num;
        }

        /// <summary>
        /// Returns the first ingredient whose Component.Id equals Id, or null when none match or
        /// the list is empty; each element needs a non-null Component.
        /// </summary>
        public ProductIngredient GetProductIngredientByComponentId(int Id)
        {
            foreach (ProductIngredient productIngredient in base.List)
            {
                if (productIngredient.Component.Id == Id)
                    return productIngredient;
            }
            return null;
        }
    }
}
