// Stand-in for the AeroWizard library, written for this project (not the original AeroWizard code).
// Shows one page of a wizard at a time and does the page navigation (Next, Back, jumps, history).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AeroWizard
{
    /// <summary>
    /// Holds the wizard pages, shows the selected one and moves between them.
    /// Next/Finish raises the page's Commit and goes to the next page that is not suppressed
    /// (Finish on the last one raises Finished and closes the form, as Cancel does); Back raises Rollback and returns to the page on
    /// top of <see cref="PageHistory"/>. The Back/Next/Cancel buttons given by the owning
    /// wizard are enabled from the page's AllowBack/AllowNext/AllowCancel.
    /// </summary>
    public class WizardPageContainer : Control
    {
        private readonly Stack<WizardPage> pageHistory = new Stack<WizardPage>();
        private WizardPage selectedPage;
        private WizardPage enteredPage;
        private bool initializing;
        private Button backButton;
        private Button nextButton;
        private Button cancelButton;
        private string nextButtonText = "&Next >";
        private string finishButtonText = "&Finish";

        public WizardPageContainer()
        {
            Pages = new WizardPageCollection(this);
        }

        /// <summary>The pages in step order.</summary>
        public WizardPageCollection Pages { get; }

        /// <summary>Pages to return to with Back, the latest on top.</summary>
        public Stack<WizardPage> PageHistory
        {
            get { return pageHistory; }
        }

        /// <summary>The page shown now, or null before the first page is selected.</summary>
        public WizardPage SelectedPage
        {
            get { return selectedPage; }
        }

        /// <summary>Raised after every change of the shown page.</summary>
        public event EventHandler SelectedPageChanged;

        /// <summary>Raised by the Cancel button; unless a handler cancels it, the form holding the wizard closes.</summary>
        public event CancelEventHandler Cancelling;

        /// <summary>Raised by Finish on the last page once its Commit passed; the form holding the wizard then closes.</summary>
        public event EventHandler Finished;

        /// <summary>Raised when the buttons or the step list need to be shown anew.</summary>
        internal event EventHandler StateChanged;

        internal string NextButtonText
        {
            get { return nextButtonText; }
            set { nextButtonText = value; UpdateState(); }
        }

        internal string FinishButtonText
        {
            get { return finishButtonText; }
            set { finishButtonText = value; UpdateState(); }
        }

        /// <summary>Shows <paramref name="page"/> without Commit and without touching the history.</summary>
        public void SetSelectedPage(WizardPage page)
        {
            CheckPage(page);
            ShowPage(page);
        }

        /// <summary>
        /// Leaves the current page for <paramref name="page"/>, or for the next page that is not
        /// suppressed when it is null. Commit is raised first unless <paramref name="skipCommit"/>;
        /// a cancelled Commit keeps the page. The page left is pushed onto the history. With no
        /// page after the current one, Finished is raised instead.
        /// </summary>
        public void NextPage(WizardPage page = null, bool skipCommit = false)
        {
            if (page != null)
                CheckPage(page);
            WizardPage current = selectedPage;
            if (current != null && !skipCommit && !current.RaiseCommit())
                return;
            if (page == null)
            {
                page = FindNext(current);
                if (page == null)
                {
                    if (current != null)
                    {
                        Finished?.Invoke(this, EventArgs.Empty);
                        CloseForm(DialogResult.OK);
                    }
                    return;
                }
            }
            if (current != null && current != page)
                pageHistory.Push(current);
            ShowPage(page);
        }

        /// <summary>
        /// Raises the current page's Rollback and, unless cancelled, shows the page popped from
        /// the history (pages no longer in the wizard are passed over).
        /// </summary>
        public void PreviousPage()
        {
            if (pageHistory.Count == 0)
            {
                UpdateState();
                return;
            }
            if (selectedPage != null && !selectedPage.RaiseRollback())
                return;
            while (pageHistory.Count > 0)
            {
                WizardPage page = pageHistory.Pop();
                if (Pages.Contains(page))
                {
                    ShowPage(page);
                    return;
                }
            }
            UpdateState();
        }

        /// <summary>Raises Cancelling and, unless a handler cancels it, closes the form that holds the wizard.</summary>
        public void Cancel()
        {
            var e = new CancelEventArgs();
            Cancelling?.Invoke(this, e);
            if (!e.Cancel)
                CloseForm(DialogResult.Cancel);
        }

        /// <summary>Ends a modal form with <paramref name="result"/>, closes another; a form its handler closed stays closed.</summary>
        private void CloseForm(DialogResult result)
        {
            Form form = IsDisposed ? null : FindForm();
            if (form == null || form.IsDisposed)
                return;
            if (form.Modal)
                form.DialogResult = result;
            else
                form.Close();
        }

        /// <summary>Updates the buttons and the step list, then repaints.</summary>
        public override void Refresh()
        {
            UpdateState();
            base.Refresh();
        }

        /// <summary>True when no page that is not suppressed follows <paramref name="page"/>.</summary>
        internal bool IsLastPage(WizardPage page)
        {
            return page != null && FindNext(page) == null;
        }

        internal void BeginInit()
        {
            initializing = true;
        }

        internal void EndInit()
        {
            initializing = false;
            SelectFirstIfNone();
            UpdateState();
        }

        /// <summary>Takes the wizard's buttons; their clicks move the wizard.</summary>
        internal void SetButtons(Button back, Button next, Button cancel)
        {
            backButton = back;
            nextButton = next;
            cancelButton = cancel;
            back.Click += (s, e) => PreviousPage();
            next.Click += (s, e) => NextPage();
            cancel.Click += (s, e) => Cancel();
            UpdateState();
        }

        internal void PageAdded(WizardPage page)
        {
            page.Owner = this;
            page.Visible = false;
            Controls.Add(page);
            if (!initializing)
                SelectFirstIfNone();
            UpdateState();
        }

        internal void PageRemoved(WizardPage page)
        {
            page.Owner = null;
            if (enteredPage == page)
            {
                enteredPage = null;
                page.RaiseLeave();
            }
            Controls.Remove(page);
            if (selectedPage == page)
            {
                selectedPage = null;
                page.Visible = false;
                WizardPage first = FindNext(null);
                if (first != null)
                    ShowPage(first);
                else
                    SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
            UpdateState();
        }

        /// <summary>Enables the buttons from the shown page and sets Next or Finish.</summary>
        internal void UpdateState()
        {
            WizardPage page = selectedPage;
            if (backButton != null)
                backButton.Enabled = page != null && page.AllowBack && pageHistory.Count > 0;
            if (nextButton != null)
            {
                nextButton.Enabled = page != null && page.AllowNext;
                nextButton.Text = IsLastPage(page) ? finishButtonText : nextButtonText;
            }
            if (cancelButton != null)
                cancelButton.Enabled = page == null || page.AllowCancel;
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SelectFirstIfNone();
            SyncEnter();
        }

        private void SelectFirstIfNone()
        {
            // The form may suppress pages after InitializeComponent has selected the first one.
            if (selectedPage == null || (selectedPage.Suppress && PageHistory.Count == 0))
            {
                WizardPage first = FindNext(null);
                if (first != null)
                    ShowPage(first);
            }
        }

        private void ShowPage(WizardPage page)
        {
            if (page == selectedPage)
            {
                UpdateState();
                return;
            }
            WizardPage old = selectedPage;
            selectedPage = page;
            page.Visible = true;
            page.BringToFront();
            if (old != null)
                old.Visible = false;
            SyncEnter();
            UpdateState();
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises Leave on the page shown before and Enter on the page shown now, once the
        /// control exists on screen.
        /// </summary>
        private void SyncEnter()
        {
            WizardPage target = Created ? selectedPage : null;
            if (target == enteredPage)
                return;
            WizardPage left = enteredPage;
            enteredPage = target;
            if (left != null)
                left.RaiseLeave();
            if (target != null)
                target.RaiseEnter();
        }

        /// <summary>The first page after <paramref name="page"/> (or from the start) that is not suppressed.</summary>
        private WizardPage FindNext(WizardPage page)
        {
            int i = page == null ? 0 : Pages.IndexOf(page) + 1;
            if (page != null && i == 0)
                return null;
            for (; i < Pages.Count; i++)
            {
                if (!Pages[i].Suppress)
                    return Pages[i];
            }
            return null;
        }

        private void CheckPage(WizardPage page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            if (!Pages.Contains(page))
                throw new ArgumentException("The page is not in this wizard.", nameof(page));
        }
    }
}
