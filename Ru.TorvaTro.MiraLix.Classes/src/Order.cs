/*
 * Holds one order's data as a set of settable properties, with links to its counterparty,
 * contract, workflow, documents, bills and payments, plus a typed list of orders. ChangesToString
 * treats this instance as the old state and another order as the new state. It builds a Russian
 * change log with one block per watched field, in a fixed order. OrderCollection wraps
 * CollectionBase so callers can index, add and enumerate Order values without casts. Its
 * enumerator forwards every call to the base list's enumerator.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ru.TorvaTro.MiraLix.Classes.BlackList;

namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// A data holder whose only logic is ShouldSerializeExternalId and ChangesToString. Nothing
    /// here keeps fields consistent with each other; for example, Blocked and BlockMessage are set
    /// independently.
    /// </summary>
    public class Order
    {
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so an order with no external identifier is distinct from one whose identifier
        /// is zero.
        /// </summary>
        public int? ExternalId { get; set; }

        /// <summary>
        /// XmlSerializer calls a public ShouldSerialize&lt;Property&gt; method by naming
        /// convention. ExternalId is therefore written to XML only when it has a value and is left
        /// out when it is null.
        /// </summary>
        public bool ShouldSerializeExternalId() { return ExternalId.HasValue; }

        public int ProductionId { get; set; }

        public DateTime CreatedDate { get; set; }

        public string PreContragentName { get; set; }

        public Contragent Contragent { get; set; }
        public ContragentContract Contract { get; set; }

        public bool HighPriority { get; set; }

        public ExternalSystemType ExternalSystem { get; set; }

        public Railway Railway { get; set; }

        public OrderContactsCollection Contacts { get; set; }

        public string Comment { get; set; }

        public bool Deleted { get; set; }

        public OrderProductCollection ProductsOrServices { get; set; }
        /// <summary>
        /// A separate property from ProductsOrServices; nothing in this class keeps the collection
        /// and the list in step.
        /// </summary>
        public List<OrderProduct> ProductsOrServicesList { get; set; }
        public WorkFlow WorkFlow { get; set; }
        public WorkFlowStep CurrentStep { get; set; }

        public SkuFileCollection Files { get; set; }

        /// <summary>
        /// Independent of Files, in the same way ProductsOrServicesList is independent of
        /// ProductsOrServices.
        /// </summary>
        public List<SkuFile> FilesList{ get; set; }

        public OrderAct Act { get; set; }

        public OrderT12 Torg12 { get; set; }

        public OrderSfakt Sfakt { get; set; }

        public OrderBillCollection Bills { get; set; }

        public PaymentCollection Payments { get; set; }

        public bool Free { get; set; }
        
        public CourierService CourierService { get; set; }

        public string CourierInvoiceNumber { get; set; }

        public string CourierDeliveryAddress { get; set; }

        public Address CourierDeliveryAddressDetailed { get; set; }

        public OperatorGroup OwnerGroup { get; set; }

        public string ShortName { get; set; }

        public List<SecurePack> SecurePacks { get; set; }

        public bool Blocked { get; set; }
        public string BlockMessage { get; set; }

        public int MarketId { get; set; }

        public decimal NeedMoney { get; set; }

        public bool NotActivated { get; set; }

        public DateTime LastStatusDate { get; set; }
        
        public LetterOfGuaranteeCollection LettersOfGuarantee { get; set; }
        
        public BillAndPaymentOwner BillAndPaymentOwner { get; set; }
        
        public XmlSerializableDictionary<string,string> OrderContexts { get; set; }
        
        public byte[] Timestamp { get; set; }
        public bool Canceled { get; set; }
        public bool InBlackList { get; set; }
        
        public bool ShowDeliveryAddress { get; set; }

        public short ContragentSmevResult { get; set; }
        public bool IsSmevRequested { get; set; }

        public OrderWithPotentialMediatorType PotentialMediator { get; set; }
        
           /// <summary>
           /// Returns the changes from this order (old) to newOrder (new). newOrder must not be
           /// null, because its members are read without a check. Each watched field writes text
           /// only when it differs, so two orders that agree on those fields give an empty string.
           /// Comment, Contacts, products, files, documents, bills, payments and ExternalId are
           /// never compared here.
           /// </summary>
           public string ChangesToString(Order newOrder)
        {
            StringBuilder sb = new StringBuilder();
            // The shared "was/became" template appended after each field header: {0} is the old
            // value and {1} the new one. It ends with a newline so each change gets its own line.
            // Example: HighPriority going from false to true appends the header, then ' Было
            // "False" стало "True"', then a newline.
            string strChangeString = " Было \"{0}\" стало \"{1}\"" + Environment.NewLine;

            #region preContragentName
            // String fields are compared through System.Comparison.AreEqual. When they differ, a
            // null old value, or a null new value where the old one is set, is printed as the
            // placeholder НЕ УКАЗАНО.
            if (! System.Comparison.AreEqual(PreContragentName, newOrder.PreContragentName))
            {
                sb.Append("Изменено ПРЕДВАРИТЕЛЬНОЕ ИМЯ КОНТРАГЕНТА.");
                if (PreContragentName != null)
                {
                    if (newOrder.PreContragentName != null) 
                        sb.AppendFormat(strChangeString, PreContragentName, newOrder.PreContragentName);
                    else 
                        sb.AppendFormat(strChangeString, PreContragentName, "НЕ УКАЗАНО");
                }
                else
                {
                    sb.AppendFormat(strChangeString, "НЕ УКАЗАНО", newOrder.PreContragentName);
                }
            }
            #endregion
                // Linked entities are compared by Id, with three outcomes: unlinked (old set, new
                // null), linked (old null, new set) or relinked (both set, different Id). Nothing
                // is written when both share an Id, even if ShortName or Inn differ, and nothing
                // is written when both are null.
                if (Contragent != null && newOrder.Contragent == null)
                {
                    sb.AppendFormat("Заявка отвязана от КОНТРАГЕНТА \"{0}\" (ID={1}, INN={2})", Contragent.ShortName, Contragent.Id, Contragent.Inn).AppendLine();
                }
                else
                {
                    if (Contragent == null && newOrder.Contragent != null)
                    {
                        sb.AppendFormat("Заявка привязана к КОНТРАГЕНТУ \"{0}\" (ID={1}, INN={2})", newOrder.Contragent.ShortName, newOrder.Contragent.Id, newOrder.Contragent.Inn).AppendLine();
                    }
                    else
                    {
                        if (Contragent != null && newOrder.Contragent != null && Contragent.Id != newOrder.Contragent.Id)
                        {
                            sb.AppendFormat("Заявка перепривязана к КОНТРАГЕНТУ \"{0}\" (ID={1}, INN={2})", newOrder.Contragent.ShortName, newOrder.Contragent.Id, newOrder.Contragent.Inn).AppendLine();
                        }
                    }
                }

                #region Contract
                if (Contract != null && newOrder.Contract == null)
                {
                    // Contract dates are formatted as day, month and four-digit year separated by
                    // dots, in every one of the three messages.
                    sb.AppendFormat("Заявка отвязана от ДОГОВОРА №{0} от {1}", Contract.Number, Contract.Date.ToString("dd.MM.yyyy")).AppendLine();
                }
                else
                {
                    if (Contract == null && newOrder.Contract != null)
                    {
                        sb.AppendFormat("Заявка привязана к ДОГОВОРУ №{0} от {1}", newOrder.Contract.Number, newOrder.Contract.Date.ToString("dd.MM.yyyy")).AppendLine();
                    }
                    else
                    {
                        if (Contract != null && newOrder.Contract != null && Contract.Id != newOrder.Contract.Id)
                        {
                            sb.AppendFormat("Заявка перепривязана к ДОГОВОРУ №{0} от {1}", newOrder.Contract.Number, newOrder.Contract.Date.ToString("dd.MM.yyyy")).AppendLine();
                        }
                    }
                }
                #endregion

            #region High Priority
            if (HighPriority != newOrder.HighPriority)
            {
                sb.Append("Изменено поле \"ВЫСОКИЙ ПРИОРИТЕТ\".")
                    .AppendFormat(strChangeString, HighPriority, newOrder.HighPriority);
            }
            #endregion

            #region External System
            // The enum is formatted by composite formatting, so defined ExternalSystemType values
            // appear in the log by member name.
            if (ExternalSystem != newOrder.ExternalSystem)
            {
                sb.Append("Изменено поле \"ТИП СИСТЕМЫ ДЛЯ ЗАЯВКИ\".")
                    .AppendFormat(strChangeString, ExternalSystem, newOrder.ExternalSystem);
            }
            #endregion

            #region Railway
                // Same unlinked/linked/relinked pattern as Contragent, keyed on Railway Id and
                // printing FullName.
                if (Railway != null && newOrder.Railway == null)
                {
                    sb.AppendFormat("Заявка отвязана от Ж/Д \"{0}\" (ID={1}))", Railway.FullName, Railway.Id).AppendLine();
                }
                else
                {
                    if (Railway == null && newOrder.Railway != null)
                    {
                        sb.AppendFormat("Заявка привязана к Ж/Д \"{0}\" (ID={1})", newOrder.Railway.FullName, newOrder.Railway.Id).AppendLine();
                    }
                    else
                    {
                        if (Railway != null && newOrder.Railway != null && Railway.Id != newOrder.Railway.Id)
                        {
                            sb.AppendFormat("Заявка перепривязана к Ж/Д \"{0}\" (ID={1})", newOrder.Railway.FullName, newOrder.Railway.Id).AppendLine();
                        }
                    }
                }
            #endregion

            #region Deleted
            if (Deleted != newOrder.Deleted)
            {
                sb.Append("Изменено поле \"ЗАЯВКА УДАЛЕНА\".")
                    .AppendFormat(strChangeString, Deleted, newOrder.Deleted);
            }
            #endregion

            #region Free
            if (Free != newOrder.Free)
            {
                sb.Append("Изменено поле \"БЕСПЛАТНАЯ ЗАЯВКА\".")
                    .AppendFormat(strChangeString, Free, newOrder.Free);
            }
            #endregion

            #region CourierService

            // The both-set case is checked first and compared by Id, printing Description. The
            // else branch then separates unlinked from linked; when both sides are null, neither
            // inner test holds and nothing is written.
            if (CourierService != null && newOrder.CourierService != null)
            {
                if (CourierService.Id != newOrder.CourierService.Id)
                {
                    sb.Append("Изменена КУРЬЕРСКАЯ СЛУЖБА.")
                        .AppendFormat(strChangeString, CourierService.Description, newOrder.CourierService.Description);
                }
            }
            else
            {
                if (CourierService != null && newOrder.CourierService == null)
                {
                    sb.AppendFormat("Заявка отвязана от КУРЬЕРСКОЙ СЛУЖБЫ \"{0}\" (ID={1}))", CourierService.Description, CourierService.Id).AppendLine();
                }
                else
                {
                    // Reached only when the old service is null, so a non-null new service means a
                    // service was newly attached.
                    if (newOrder.CourierService != null)
                    {
                        sb.AppendFormat("Заявка привязана к КУРЬЕРСКОЙ СЛУЖБЕ \"{0}\" (ID={1}))", newOrder.CourierService.Description, newOrder.CourierService.Id).AppendLine();
                    }
                }
            }

            #endregion

            #region CourierInvoiceNumber
            // Same null-placeholder handling as PreContragentName.
            if (!System.Comparison.AreEqual(CourierInvoiceNumber, newOrder.CourierInvoiceNumber))
            {
                sb.Append("Изменён НОМЕР КУРЬЕРСКОЙ НАКЛАДНОЙ.");
                if (CourierInvoiceNumber != null)
                {
                    if (newOrder.CourierInvoiceNumber != null) 
                        sb.AppendFormat(strChangeString, CourierInvoiceNumber, newOrder.CourierInvoiceNumber);
                    else 
                        sb.AppendFormat(strChangeString, CourierInvoiceNumber, "НЕ УКАЗАНО");
                }
                else
                {
                    sb.AppendFormat(strChangeString, "НЕ УКАЗАНО", newOrder.CourierInvoiceNumber);
                }
            }
            #endregion

            #region Courier Delivery Address
            // Only the string address is compared; CourierDeliveryAddressDetailed is not checked,
            // so changes to it leave no trace in the log.
            if (! System.Comparison.AreEqual(CourierDeliveryAddress, newOrder.CourierDeliveryAddress))
            {
                sb.Append("Изменён АДРЕС ДОСТАВКИ КУРЬЕРСКОЙ СЛУЖБЫ.");
                if (CourierDeliveryAddress != null)
                {
                    if (newOrder.CourierDeliveryAddress != null) 
                        sb.AppendFormat(strChangeString, CourierDeliveryAddress, newOrder.CourierDeliveryAddress);
                    else 
                        sb.AppendFormat(strChangeString, CourierDeliveryAddress, "НЕ УКАЗАНО");
                }
                else
                {
                    sb.AppendFormat(strChangeString, "НЕ УКАЗАНО", newOrder.CourierDeliveryAddress);
                }
            }
            #endregion

            #region Blocked
            // Blocked and BlockMessage are logged separately, so blocking an order and setting its
            // message in one edit produces two entries.
            if (Blocked != newOrder.Blocked)
            {
                sb.Append("Изменено поле \"ЗАЯВКА ЗАБЛОКИРОВАНА\".")
                    .AppendFormat(strChangeString, Blocked, newOrder.Blocked);
            }
            #endregion

            #region BlockMessage
            if (! System.Comparison.AreEqual(BlockMessage, newOrder.BlockMessage))
            {
                sb.Append("Изменён КОММЕНТАРИЙ БЛОКИРОВКИ.");
                if (BlockMessage != null)
                {
                    if (newOrder.BlockMessage != null) 
                        sb.AppendFormat(strChangeString, BlockMessage, newOrder.BlockMessage);
                    else 
                        sb.AppendFormat(strChangeString, BlockMessage, "НЕ УКАЗАНО");
                }
                else
                {
                    sb.AppendFormat(strChangeString, "НЕ УКАЗАНО", newOrder.BlockMessage);
                }
            }
            #endregion

            #region Bill and Payment Owner
            // Same structure as CourierService: Id comparison when both are set, then unlinked or
            // linked; when both are null nothing is written.
            if (BillAndPaymentOwner != null && newOrder.BillAndPaymentOwner != null)
            {
                if (BillAndPaymentOwner.Id != newOrder.BillAndPaymentOwner.Id)
                {
                    sb.Append("Изменен владелец счетов (платежей).")
                        .AppendFormat(strChangeString, BillAndPaymentOwner.Description, newOrder.BillAndPaymentOwner.Description);
                }
            }
            else
            {
                if (BillAndPaymentOwner != null && newOrder.BillAndPaymentOwner == null)
                {
                    sb.AppendFormat("Заявка отвязана от владелеца счетов (платежей) \"{0}\" (ID={1}))", BillAndPaymentOwner.Description, BillAndPaymentOwner.Id).AppendLine();
                }
                else
                {
                    if (newOrder.BillAndPaymentOwner != null)
                    {
                        sb.AppendFormat("Заявка привязана к владельцу счетов (платежей) \"{0}\" (ID={1}))", newOrder.BillAndPaymentOwner.Description, newOrder.BillAndPaymentOwner.Id).AppendLine();
                    }
                }
            }
            #endregion
            // The accumulated text, empty when no watched field changed.
            return sb.ToString();
        }
    }

    /// <summary>
    /// Typed wrapper over CollectionBase: each member casts to or from Order over the inherited
    /// List, so storage and index bounds come from the base class.
    /// </summary>
    [Serializable()]
    public class OrderCollection : CollectionBase
    {
        /// <summary>
        /// Adds only the cast to Order in Current and forwards everything else to the underlying
        /// list's enumerator.
        /// </summary>
        public class OrderEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public OrderEnumerator(OrderCollection mappings)
            {
                // The cast makes the call go through CollectionBase's IEnumerable implementation.
                // Calling mappings.GetEnumerator() directly would bind to the hiding method below
                // and create another OrderEnumerator in a loop.
                this.temp = (IEnumerable)mappings;
                this.baseEnumerator = temp.GetEnumerator();
            }

            public Order Current
            {
                get { return (Order)this.baseEnumerator.Current; }
            }

            object IEnumerator.Current
            {
                get { return baseEnumerator.Current; }
            }

            public bool MoveNext()
            {
                return this.baseEnumerator.MoveNext();
            }

            /// <summary>
            /// The explicit interface members forward the same way, so typed and interface callers
            /// see one shared position.
            /// </summary>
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

        public OrderCollection()
        {
        }

        /// <summary>
        /// Copies references to the same Order objects, not copies of them; a null argument throws
        /// ArgumentNullException from AddRange.
        /// </summary>
        public OrderCollection(OrderCollection value)
        {
            this.AddRange(value);
        }

        public OrderCollection(Order[] value)
        {
            this.AddRange(value);
        }

        public Order this[int index]
        {
            get { return ((Order)(this.List[index])); }
            set { this.List[index] = value; }
        }

        /// <summary>
        /// Returns the index at which the order was stored, as IList.Add does.
        /// </summary>
        public int Add(Order value)
        {
            return (this.List.Add(value));
        }

        /// <summary>
        /// Adds elements in array order, one Add call each; an empty array adds nothing.
        /// </summary>
        public void AddRange(Order[] value)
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

        public void AddRange(OrderCollection value)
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

        /// <summary>
        /// Matches with Equals on each stored order. Order declares no Equals of its own, so this
        /// is reference identity: a separately built order with equal fields is not found.
        /// </summary>
        public bool Contains(Order value)
        {
            foreach (Order innerObj in List)
            {
                if (innerObj.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(Order[] array, int index)
        {
            this.List.CopyTo(array, index);
        }

        /// <summary>
        /// IList.IndexOf returns -1 when the order is not in the list.
        /// </summary>
        public int IndexOf(Order value)
        {
            return (this.List.IndexOf(value));
        }

        public void Insert(int index, Order value)
        {
            this.List.Insert(index, value);
        }

        /// <summary>
        /// 'new' hides CollectionBase.GetEnumerator, so foreach over an OrderCollection-typed
        /// variable yields typed Order items. Code holding the collection as IEnumerable still gets
        /// the base enumerator.
        /// </summary>
        public new OrderEnumerator GetEnumerator()
        {
            return new OrderEnumerator(this);
        }

        public void Remove(Order value)
        {
            this.List.Remove(value);
        }

        /// <summary>
        /// Sums the items' hash codes, so element order does not matter: items hashing to 3 and 5
        /// give 8 either way, and an empty collection gives 0.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            foreach (Order order in this)
            {
                result += order.GetHashCode();
            }
            return result;
        }
    }
}
