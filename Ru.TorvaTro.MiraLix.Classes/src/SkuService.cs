/*
 * Declares plain data holders for file signatures, operator mail accounts, payment-file processing
 * results, activation codes and secure packs, plus two types with behavior.
 * PaymentResultCollection is a CollectionBase list typed to PaymentResult. It keeps every element
 * in the base's inner list, adds lookup by id and a copy to an array, and enumerates through a
 * nested enumerator that casts back to PaymentResult. SecurePackComparer gives SecurePack value
 * equality, so hash-based collections can treat separate instances with the same data as one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel.DataAnnotations;

namespace Ru.TorvaTro.MiraLix.Classes {
    // --------------------------- сигнатуры ---------------------------
    public class FileSignature {
        public int Id { get; set; }
        public int N { get; set; }
        public string GUID { get; set; }
        public DateTime CreateDate { get; set; }
        public bool Delete { get; set; }
        public string FileName { get; set; }
        public Operator Operator { get; set; }
        public SignOwner SignOwner { get; set; }
        public int FileId { get; set; }
    }
    
    // -------------------- адреса аккаунтов оператора --------------------
    public class MailOperatorInfo {
        public int N { get; set; }
        public bool Enabled { get; set; }
        public bool Deleted { get; set; }
        public string Value { get; set; }
        public Operator Operator { get; set; }
    }
    
    // ------------ результаты обработки файла платежей ------------
    public class PaymentResult {
        public int xls_row { get; set; }
        public int id { get; set; }     
        public int status { get; set; }   
        public string result { get; set; }
    }
    [Serializable]
    public class PaymentResultCollection : System.Collections.CollectionBase {
        public PaymentResultCollection() {

        }
        public PaymentResultCollection(PaymentResultCollection value) {
            // Copies references, not the PaymentResult objects, so changing an element is visible
            // through both collections.
            this.AddRange(value);
        }

        public PaymentResultCollection(PaymentResult[] value) {
            this.AddRange(value);
        }        
        /// <summary>
        /// indexer
        /// </summary>
        public PaymentResult this[int index] {
            get { return ((PaymentResult)(List[index])); }
            set { List[index] = value; }
        }

        /// <summary>
        /// adder with value
        /// </summary>
        public int Add(PaymentResult value) {
            // Base List validation rejects null, so stored elements are non-null; the return value
            // is the new element's index.
            return (List.Add(value));
        }

        /// <summary>
        /// add a range of values
        /// </summary>
        public void AddRange(PaymentResult[] value) {
            if (value == null) {
                throw new ArgumentNullException("value");
            }
            // Appends in array order: [a, b] added to [x] gives [x, a, b].
            for (int i = 0; ((i < value.Length)) ; i = (i + 1)) {
                this.Add(value[i]);
            }
        }

        public void AddRange(PaymentResultCollection value) {
            if (value == null) {
                throw new System.ArgumentNullException("value");
            }
            for (int i = 0; ((i < value.Count)) ; i = (i + 1)) {
                this.Add(value[i]);
            }
        }

        public bool Contains(PaymentResult value) {
            // PaymentResult does not override Equals, so this matches only the same instance, not
            // another object with equal fields.
            foreach (PaymentResult item in List) {
                if (item.Equals(value)) {
                    return true;
                }
            }

            return false;
        }

        public void CopyTo(PaymentResult[] array, int index) {
            List.CopyTo(array, index);
        }

        public int IndexOf(PaymentResult value) {
            // Returns -1 when absent, otherwise the first matching position.
            return (List.IndexOf(value));
        }

        public void Insert(int index, PaymentResult value) {
            List.Insert(index, value);
        }

        public PaymentResultEnumerator GetEnumerator() {
            return new PaymentResultEnumerator(this);
        }

        public void Remove(PaymentResult value) {
            List.Remove(value);
        }

        public override int GetHashCode() {
            // The sum ignores order, and since PaymentResult keeps the default hash, the result
            // follows object identities rather than field values.
            int hashCode = 0;
            foreach (PaymentResult enumValue in this) {
                hashCode = hashCode + enumValue.GetHashCode();
            }

            return hashCode;
        }

        public class PaymentResultEnumerator : object, System.Collections.IEnumerator {
            private System.Collections.IEnumerator baseEnumerator;
            private System.Collections.IEnumerable temp;
            public PaymentResultEnumerator(PaymentResultCollection mappings) {
                // The cast selects CollectionBase's enumerator; the typed GetEnumerator would
                // construct another PaymentResultEnumerator and recurse.
                this.temp = ((System.Collections.IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }
            public PaymentResult Current {
                get { return ((PaymentResult)(baseEnumerator.Current)); }
            }
            object System.Collections.IEnumerator.Current {
                get { return baseEnumerator.Current; }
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


        /// <summary>
        /// Linear scan that returns the first element with the given id, so with duplicate ids the
        /// earliest added wins; returns null when nothing matches or the collection is empty.
        /// </summary>
        public PaymentResult GetOrderPaymentResult(int id) {

            foreach (PaymentResult orderResult in this.List) {
                if (orderResult.id == id) {
                    return orderResult;
                }
            }
            return null;
        }

        /// <summary>
        /// Приводит коллекцию в массив
        /// </summary>
        /// <returns></returns>
        public PaymentResult[] ToArray() {

            // Copies in enumeration order, so index 0 of the result is the collection's first
            // element; an empty collection yields a zero-length array holding no references.
            List<PaymentResult> l = new List<PaymentResult>();
            foreach (PaymentResult pay in this) {
                l.Add(pay);
            }

            return l.ToArray<PaymentResult>();
        }
    }
    
    // ------------------------ коды активации ------------------------
    public class ActivationCode {
        public int Id { get; set; }
        public string Value { get; set; }
    }
    
    // ------------ защищённые паки ------------
    public class SecurePack {
        public int Barcode { get; set; }
        public bool WithDocs { get; set; }
        public string BarcodeString { get; set; }
    }
    
    /// <summary>
    /// All three properties must match, with BarcodeString compared ordinally ignoring case, so {5,
    /// true, "ab"} equals {5, true, "AB"}. The hash leaves out BarcodeString, which keeps equal
    /// packs on equal hashes: both give true.GetHashCode() ^ 5, i.e. 1 ^ 5 = 4. Packs differing
    /// only in BarcodeString share a hash, and Equals separates them.
    /// </summary>
    public class SecurePackComparer : IEqualityComparer<SecurePack> {
        public bool Equals(SecurePack x, SecurePack y) {
            //Check whether the compared objects reference the same data.
            if (Object.ReferenceEquals(x, y)) return true;

            //Check whether any of the compared objects is null.
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                return false;

            //Check whether the products' properties are equal.
            return x.Barcode.Equals(y.Barcode)
                && String.Equals(x.BarcodeString, y.BarcodeString, StringComparison.OrdinalIgnoreCase)
                && x.WithDocs.Equals(y.WithDocs);
        }

        // If Equals() returns true for a pair of objects
        // then GetHashCode() must return the same value for these objects.

        public int GetHashCode(SecurePack obj) {
            //Get hash code for the WithDocs field.
            int hashWithDocs = obj.WithDocs.GetHashCode();

            //Get hash code for the Barcode field.
            int hashBarcode = obj.Barcode.GetHashCode();

            //Calculate the hash code for the product.
            return hashWithDocs ^ hashBarcode;
        }
    }
}
