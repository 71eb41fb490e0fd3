/*
 * Keeps Payment objects in CollectionBase's inner list behind a typed indexer and typed add,
 * search and removal methods, all routed through the List view so CollectionBase's hooks validate
 * each change. Foreach uses the nested enumerator, which forwards to the inner list's enumerator
 * and casts Current to Payment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ru.TorvaTro.MiraLix.Classes {
    /// <summary>
    /// Typed wrapper over CollectionBase for Payment items, built the same way as
    /// PaymentResultCollection.
    /// </summary>
    [Serializable]
    public class PaymentCollection : System.Collections.CollectionBase {
        public PaymentCollection() {
        }
        /// <summary>
        /// Copies item references from the other collection in order; null throws
        /// ArgumentNullException.
        /// </summary>
        public PaymentCollection(PaymentCollection value) {
            this.AddRange(value);
        }

        public PaymentCollection(Payment[] value) {
            this.AddRange(value);
        }

        /// <summary>
        /// Valid indexes run from 0 to Count-1; anything else throws ArgumentOutOfRangeException.
        /// </summary>
        public Payment this[int index] {
            get {
                return ((Payment)(List[index]));
            }
            set {
                List[index] = value;
            }
        }
        
        /// <summary>
        /// adder with value
        /// </summary>
        public int Add(Payment value) {
            return (List.Add(value));
        }

        /// <summary>
        /// add a range of values
        /// </summary>
        public void AddRange(Payment[] value) {
            if ((value == null)) {
                throw new System.ArgumentNullException("value");
            }
            for (int i = 0; ((i < value.Length)) ; i = (i + 1)) {
                // Each element passes through Add, so a null element stops the loop with an
                // exception after the earlier ones were stored.
                this.Add(value[i]);
            }
        }

        public void AddRange(PaymentCollection value) {
            if ((value == null)) {
                throw new System.ArgumentNullException("value");
            }
            for (int i = 0; ((i < value.Count)) ; i = (i + 1)) {
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// Uses Payment's Equals and stops at the first match.
        /// </summary>
        public bool Contains(Payment value) {
            foreach (Payment item in this.List) {
                if ((item.Equals(value))) {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(Payment[] array, int index) {
            // Throws ArgumentException when the array lacks room for Count items starting at
            // index.
            this.List.CopyTo(array, index);
        }

        public int IndexOf(Payment value) {
            // Uses Equals on the stored items and gives -1 when none matches.
            return (this.List.IndexOf(value));
        }

        public void Insert(int index, Payment value) {
            // Index may equal Count to append; outside 0..Count it throws
            // ArgumentOutOfRangeException.
            this.List.Insert(index, value);
        }

        public new PaymentEnumerator GetEnumerator() {
            return new PaymentEnumerator(this);
        }

        public void Remove(Payment value) {
            // Throws ArgumentException when the payment is not in the list; otherwise only the
            // first equal item goes.
            this.List.Remove(value);
        }

        public override int GetHashCode() {
            // Adds up item hashes, so two collections with the same items in different order hash
            // alike; an empty one gives 0.
            int hashCode = 0;
            foreach (Payment enumValue in this) {
                hashCode = (hashCode + enumValue.GetHashCode());
            }

            return hashCode;
        }
        public class PaymentEnumerator : object, System.Collections.IEnumerator {            
            private System.Collections.IEnumerator baseEnumerator;            
            private System.Collections.IEnumerable temp;        
            public PaymentEnumerator(PaymentCollection mappings) {
                // Casting to IEnumerable calls CollectionBase's enumerator, not the hiding
                // GetEnumerator, which avoids infinite recursion.
                this.temp = ((System.Collections.IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }
            public Payment Current {
                get {
                    return ((Payment)(baseEnumerator.Current));
                }
            }
            object System.Collections.IEnumerator.Current {
                get {
                    return baseEnumerator.Current;
                }
            }
            public bool MoveNext() {
                return baseEnumerator.MoveNext();
            }
            bool System.Collections.IEnumerator.MoveNext() {
                return baseEnumerator.MoveNext();
            }
            public void Reset() {
                baseEnumerator.Reset();
            }
            void System.Collections.IEnumerator.Reset() {
                baseEnumerator.Reset();
            }
        }
    }
    
}
