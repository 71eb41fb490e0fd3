/*
 * Keeps SkuFile objects in CollectionBase's inner list with typed access. Every change goes
 * through the List view, so CollectionBase validates it and rejects null. Besides the usual add,
 * search and removal, two lookups by SkuFile.Type either pick the first match or gather all
 * matches into a fresh collection. The nested enumerator forwards to the inner list's enumerator
 * and casts each element to SkuFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ru.TorvaTro.MiraLix.Classes {
    /// <summary>
    /// Typed wrapper over CollectionBase for SkuFile items, built the same way as
    /// PaymentResultCollection.
    /// </summary>
    [Serializable]
    public class SkuFileCollection : System.Collections.CollectionBase {
        public SkuFileCollection() {
        }
        /// <summary>
        /// Takes the other collection's item references in their order; null throws
        /// ArgumentNullException.
        /// </summary>
        public SkuFileCollection(SkuFileCollection value) {
            this.AddRange(value);
        }

        public SkuFileCollection(SkuFile[] value) {
            this.AddRange(value);
        }

        /// <summary>
        /// Index must lie in 0..Count-1 or ArgumentOutOfRangeException is thrown.
        /// </summary>
        public SkuFile this[int index] {
            get {
                return ((SkuFile)(List[index]));
            }
            set {
                List[index] = value;
            }
        }
        
        /// <summary>
        /// adder with value
        /// </summary>
        public int Add(SkuFile value) {
            return (List.Add(value));
        }

        /// <summary>
        /// add a range of values
        /// </summary>
        public void AddRange(SkuFile[] value) {
            if ((value == null)) {
                throw new System.ArgumentNullException("value");
            }
            for (int i = 0; ((i < value.Length)) ; i = (i + 1)) {
                // A null element throws inside Add, leaving the elements before it already stored.
                this.Add(value[i]);
            }
        }

        public void AddRange(SkuFileCollection value) {
            if ((value == null)) {
                throw new System.ArgumentNullException("value");
            }
            for (int i = 0; ((i < value.Count)) ; i = (i + 1)) {
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// Uses SkuFile's Equals and stops at the first match.
        /// </summary>
        public bool Contains(SkuFile value) {
            foreach (SkuFile item in this.List) {
                if ((item.Equals(value))) {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(SkuFile[] array, int index) {
            // Throws ArgumentException if array cannot hold Count items from index onward.
            this.List.CopyTo(array, index);
        }

        public int IndexOf(SkuFile value) {
            return (this.List.IndexOf(value));
        }

        public void Insert(int index, SkuFile value) {
            // An index equal to Count appends; one outside 0..Count throws
            // ArgumentOutOfRangeException.
            this.List.Insert(index, value);
        }

        public new SkuFileEnumerator GetEnumerator() {
            return new SkuFileEnumerator(this);
        }

        public void Remove(SkuFile value) {
            // Throws ArgumentException when the file is absent; removes only the first equal item.
            this.List.Remove(value);
        }

        public override int GetHashCode() {
            // Sums item hashes, so order does not change the result: hashes 3 and 5 give 8 in
            // either order.
            int hashCode = 0;
            foreach (SkuFile enumValue in this) {
                hashCode = (hashCode + enumValue.GetHashCode());
            }

            return hashCode;
        }
        /// <summary>
        /// Первый файл заданного типа; null, если такого нет.
        /// </summary>
        public SkuFile GetFileByType(SkuFileType type) {
            // Linear scan in list order, so when several files share the type the earliest one is
            // returned.
            foreach (SkuFile item in this.List) {
                if (item.Type == type) {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Все файлы заданного типа в новой коллекции; пустая коллекция, если таких нет.
        /// </summary>
        public SkuFileCollection GetFilesByType(SkuFileType type) {
            // The result holds the same SkuFile objects, not copies, so adding to or removing from
            // it leaves this collection as it was, but edits to an item show in both.
            SkuFileCollection result = new SkuFileCollection();
            foreach (SkuFile item in this.List) {
                if (item.Type == type) {
                    result.Add(item);
                }
            }
            return result;
        }

        public class SkuFileEnumerator : object, System.Collections.IEnumerator {            
            private System.Collections.IEnumerator baseEnumerator;            
            private System.Collections.IEnumerable temp;        
            public SkuFileEnumerator(SkuFileCollection mappings) {
                // The cast reaches CollectionBase's GetEnumerator rather than the hiding method,
                // so no recursion; changing the collection while enumerating makes MoveNext throw.
                this.temp = ((System.Collections.IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }
            public SkuFile Current {
                get {
                    return ((SkuFile)(baseEnumerator.Current));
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
