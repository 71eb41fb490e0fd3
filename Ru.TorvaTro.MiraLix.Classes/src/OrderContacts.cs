/*
 * Models one contact entry of an order (type, person's name and value) and a typed list of such
 * entries. Compare tells whether two entries agree on every field except Timestamp.
 * ChangesToString describes in Russian how an entry changed, in the same was/became style as the
 * order log. OrderContactsCollection wraps CollectionBase with typed access and adds lookups by Id
 * and by ContactType that scan the list from the start.
 */
using System;
using System.Text;

namespace Ru.TorvaTro.MiraLix.Classes
{
	public class OrderContacts
	{
        public int Id { get; set; }
        public ContactType Type { get; set; }
        public string Fio { get; set; }
        public string Value { get;set; }

        public byte[] Timestamp { get; set; }

        /// <summary>
        /// Checks Id, then Type, then Fio and Value through System.Comparison.AreEqual, returning
        /// false at the first difference. Timestamp is never compared. obj must not be null,
        /// because its members are read directly.
        /// </summary>
        public bool Compare(OrderContacts obj)
        {
            if (Id != obj.Id)
            {
                return false;
            }
            else
            {
                if (Type != obj.Type)
                {
                    return false;
                }
                else
                {
                    if (! System.Comparison.AreEqual(Fio, obj.Fio))
                    {
                        return false;
                    }
                    else
                    {
                        if (! System.Comparison.AreEqual(Value, obj.Value))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike Compare, this ignores Id, so entries with different Ids still report only Type,
        /// Fio and Value differences. It returns an empty string when those agree.
        /// </summary>
        public string ChangesToString(OrderContacts newContact)
        {
            StringBuilder sb = new StringBuilder();
            string strChangeString = " Было \"{0}\" стало \"{1}\"" + Environment.NewLine;

            if (Type != newContact.Type)
            {
                // Type is an enum formatted by composite formatting, so defined values appear by
                // member name.
                sb.Append("Изменено поле \"ТИП АДРЕСА\".")
                    .AppendFormat(strChangeString, Type, newContact.Type);
            }

            #region Contact Fio
            if (! System.Comparison.AreEqual(Fio, newContact.Fio))
            {
                sb.Append("Изменено ФИО контактного лица.");
                // A null old value, or a null new value where the old one is set, is printed as НЕ
                // УКАЗАНО rather than as empty text.
                if (Fio != null)
                {
                    if (newContact.Fio != null) 
                        sb.AppendFormat(strChangeString, Fio, newContact.Fio);
                    else 
                        sb.AppendFormat(strChangeString, Fio, "НЕ УКАЗАНО");
                }
                else
                {
                    sb.AppendFormat(strChangeString, "НЕ УКАЗАНО", newContact.Fio);
                }
            }
            #endregion

            #region Contact Value
            if (! System.Comparison.AreEqual(Value, newContact.Value))
            {
                sb.Append("Изменено значение контакта.");
                if (Value != null)
                {
                    if (newContact.Value != null) 
                        sb.AppendFormat(strChangeString, Value, newContact.Value);
                    else
                        sb.AppendFormat(strChangeString, Value, "НЕ УКАЗАНО");
                }
                else
                {
                    sb.AppendFormat(strChangeString, "НЕ УКАЗАНО", newContact.Value);
                }
            }
            #endregion

            return sb.ToString();
        }
    }

    [Serializable()]
    public class OrderContactsCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Works like OrderCollection.OrderEnumerator: it forwards to the underlying list's
        /// enumerator and casts Current to OrderContacts.
        /// </summary>
        public class OrderContactsEnumerator : System.Collections.IEnumerator
        {
            System.Collections.IEnumerator baseEnumerator;
            System.Collections.IEnumerable temp;

            public OrderContactsEnumerator(OrderContactsCollection mappings)
            {
                // The cast reaches CollectionBase's own enumerator instead of the hiding
                // GetEnumerator below, which would construct this enumerator again.
                this.temp = (System.Collections.IEnumerable)(mappings);
                this.baseEnumerator = temp.GetEnumerator();
            }

            public OrderContacts Current
            {
                get
                {
                    return ((OrderContacts)(this.baseEnumerator.Current));
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return baseEnumerator.Current;
                }
            }

            public bool MoveNext()
            {
                return this.baseEnumerator.MoveNext();
            }

            bool System.Collections.IEnumerator.MoveNext()
            {
                return this.baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                this.baseEnumerator.Reset();
            }

            void System.Collections.IEnumerator.Reset()
            {
                this.baseEnumerator.Reset();
            }
        }

        public OrderContactsCollection()
        {
        }

        public OrderContactsCollection(OrderContactsCollection value)
        {
            this.AddRange(value);
        }

        public OrderContactsCollection(OrderContacts[] value)
        {
            this.AddRange(value);
        }

        public OrderContacts this[int index]
        {
            get
            {
                return ((OrderContacts)(this.List[index]));
            }
            set
            {
                this.List[index] = value;
            }
        }

        public int Add(OrderContacts value)
        {
            return (this.List.Add(value));
        }

        /// <summary>
        /// A null array throws ArgumentNullException; otherwise elements are added in array order.
        /// </summary>
        public void AddRange(OrderContacts[] value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException("value");
            }
            for (int i = 0; (i < value.Length); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        public void AddRange(OrderContactsCollection value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException("value");
            }
            for (int i = 0; (i < value.Count); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        public bool Contains(OrderContacts value)
        {
            // Compares with Equals on each entry; OrderContacts declares no Equals, so this finds
            // the same instance, not an entry that Compare would call equal.
            foreach (OrderContacts innerObj in List)
            {
                if (innerObj.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(OrderContacts[] array, int index)
        {
            this.List.CopyTo(array, index);
        }

        public int IndexOf(OrderContacts value)
        {
            return (this.List.IndexOf(value));
        }

        public void Insert(int index, OrderContacts value)
        {
            this.List.Insert(index, value);
        }

        /// <summary>
        /// Hides the base method so foreach over this type yields typed OrderContacts items.
        /// </summary>
        public new OrderContactsEnumerator GetEnumerator()
        {
            return new OrderContactsEnumerator(this);
        }

        public void Remove(OrderContacts value)
        {
            this.List.Remove(value);
        }

        /// <summary>
        /// Order-independent sum of the entries' hash codes; an empty collection gives 0.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            foreach (OrderContacts contact in this)
            {
                result += contact.GetHashCode();
            }
            return result;
        }

        /// <summary>
        /// Linear scan that returns the first entry with the given Id, or null when none matches.
        /// If Ids repeat, the later entries are never returned.
        /// </summary>
        public OrderContacts GetOrderContact(int orderContactId)
        {
            foreach (OrderContacts orderContacts in List)
            {
                if (orderContacts.Id == orderContactId)
                {
                    return orderContacts;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns only the first entry of the given type, or null. Use
        /// GetOrderContactValueArrayByType when several contacts of one type may exist.
        /// </summary>
        public OrderContacts GetOrderContactByType(ContactType contactType)
        {
            foreach (OrderContacts orderContacts in List)
            {
                if (orderContacts.Type == contactType)
                {
                    return orderContacts;
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the Value of every entry of the type, in list order. It returns an empty list,
        /// not null, when none match, and null Values are added like any other.
        /// </summary>
        public System.Collections.Generic.List<string> GetOrderContactValueArrayByType(ContactType contactType)
        {
            System.Collections.Generic.List<string> strList = new System.Collections.Generic.List<string>();
            foreach (OrderContacts orderContacts in List)
            {
                if (orderContacts.Type == contactType)
                {
                    strList.Add(orderContacts.Value);
                }
            }
            return strList;
        }
    }
}
