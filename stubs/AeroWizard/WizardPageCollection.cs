// Stand-in for the AeroWizard library, written for this project (not the original AeroWizard code).
// The ordered pages of a wizard; adding or removing a page adds or removes its control.
using System;
using System.Collections.ObjectModel;

namespace AeroWizard
{
    /// <summary>
    /// The pages of a <see cref="WizardPageContainer"/> in step order.
    /// </summary>
    public class WizardPageCollection : Collection<WizardPage>
    {
        internal WizardPageCollection(WizardPageContainer owner)
        {
            Owner = owner;
        }

        /// <summary>The container that shows these pages.</summary>
        public WizardPageContainer Owner { get; }

        protected override void InsertItem(int index, WizardPage item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            if (Contains(item))
                throw new ArgumentException("The page is already in the wizard.", nameof(item));
            base.InsertItem(index, item);
            Owner.PageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            WizardPage page = this[index];
            base.RemoveItem(index);
            Owner.PageRemoved(page);
        }

        protected override void SetItem(int index, WizardPage item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(Count - 1);
        }
    }
}
