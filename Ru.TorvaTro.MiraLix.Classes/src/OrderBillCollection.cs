/*
 * Typed list of OrderBill items over CollectionBase that also implements IEnumerable<OrderBill>,
 * so generic code sees OrderBill values directly. Typed members forward to the inner List with
 * casts, and copy constructors and AddRange append through Add. Both the public and the generic
 * GetEnumerator return the nested OrderBillEnumerator, which wraps the base enumerator.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ru.TorvaTro.MiraLix.Classes {
    /// <summary>
    /// Typed wrapper over CollectionBase for OrderBill items, built the same way as
    /// PaymentResultCollection.
    /// </summary>
    [Serializable]
    public class OrderBillCollection : System.Collections.CollectionBase, IEnumerable<OrderBill> {
        public OrderBillCollection() {
        }
        /// <summary>
        /// Shares the same OrderBill objects with the source; a null source throws
        /// ArgumentNullException.
        /// </summary>
        public OrderBillCollection(OrderBillCollection value) {
            this.AddRange(value);
        }

        public OrderBillCollection(OrderBill[] value) {
            this.AddRange(value);
        }

        public OrderBill this[int index] {
            get {
                return ((OrderBill)(List[index]));
            }
            set {
                List[index] = value;
            }
        }
        
        /// <summary>
        /// adder with value
        /// </summary>
        public int Add(OrderBill value) {
            return (List.Add(value));
        }

        /// <summary>
        /// add a range of values
        /// </summary>
        public void AddRange(OrderBill[] value) {
            // A null array is rejected here. A null element throws from CollectionBase validation
            // once Add reaches it, with the earlier elements already stored.
            if ((value == null)) {
                throw new System.ArgumentNullException("value");
            }
            for (int i = 0; ((i < value.Length)) ; i = (i + 1)) {
                this.Add(value[i]);
            }
        }

        public void AddRange(OrderBillCollection value) {
            if ((value == null)) {
                throw new System.ArgumentNullException("value");
            }
            for (int i = 0; ((i < value.Count)) ; i = (i + 1)) {
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// Uses OrderBill's Equals and stops at the first match.
        /// </summary>
        public bool Contains(OrderBill value) {
            // OrderBill does not override Equals, so only the same instance matches, including a
            // bill whose Deleted flag is set.
            foreach (OrderBill item in this.List) {
                if ((item.Equals(value))) {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(OrderBill[] array, int index) {
            this.List.CopyTo(array, index);
        }

        public int IndexOf(OrderBill value) {
            return (this.List.IndexOf(value));
        }

        public void Insert(int index, OrderBill value) {
            this.List.Insert(index, value);
        }

        /// <summary>
        /// Typed enumerator for foreach on this type; calls through the non-generic IEnumerable
        /// still get CollectionBase's own enumerator.
        /// </summary>
        public new OrderBillEnumerator GetEnumerator() {
            return new OrderBillEnumerator(this);
        }

        /// <summary>
        /// Даёт LINQ (Bills.ToList(), from OrderBill b in ...) типизированный перечислитель.
        /// </summary>
        IEnumerator<OrderBill> IEnumerable<OrderBill>.GetEnumerator() {
            // Returns the same nested type as the public GetEnumerator, so generic and foreach
            // enumeration behave alike.
            return new OrderBillEnumerator(this);
        }

        public void Remove(OrderBill value) {
            this.List.Remove(value);
        }

        /// <summary>
        /// Order-independent sum of item hashes: 0 for an empty collection, wrapping on overflow
        /// under default unchecked arithmetic.
        /// </summary>
        public override int GetHashCode() {
            int hashCode = 0;
            foreach (OrderBill enumValue in this) {
                hashCode = (hashCode + enumValue.GetHashCode());
            }

            return hashCode;
        }
        public class OrderBillEnumerator : object, IEnumerator<OrderBill> {            
            private System.Collections.IEnumerator baseEnumerator;            
            private System.Collections.IEnumerable temp;        
            public OrderBillEnumerator(OrderBillCollection mappings) {
                // The base enumerator is taken once; it throws InvalidOperationException on
                // MoveNext if the collection has changed after this point.
                this.temp = ((System.Collections.IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }
            public OrderBill Current {
                get {
                    return ((OrderBill)(baseEnumerator.Current));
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
            /// <summary>
            /// Nothing to release, since the wrapped base enumerator holds no resources; Dispose
            /// exists only because IEnumerator&lt;OrderBill&gt; requires it.
            /// </summary>
            void IDisposable.Dispose() {
            }
        }
    }
    
}
