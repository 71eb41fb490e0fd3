// Stand-in for the AeroWizard library, written for this project (not the original AeroWizard code).
// One page of the wizard: a container of controls, its caption (Text) and its navigation flags.
using System;
using System.Windows.Forms;

namespace AeroWizard
{
    /// <summary>
    /// A wizard page. Text is the caption in the step list. Enter and Leave are raised by the
    /// wizard when the page is shown and hidden, not by focus moves inside the page.
    /// </summary>
    public class WizardPage : Panel
    {
        private bool suppress;
        private bool allowNext = true;
        private bool allowBack = true;
        private bool allowCancel = true;
        private bool raisingEnterLeave;

        public WizardPage()
        {
            Dock = DockStyle.Fill;
            Visible = false;
        }

        /// <summary>The container the page belongs to, or null.</summary>
        internal WizardPageContainer Owner { get; set; }

        /// <summary>A suppressed page is skipped by Next and hidden in the step list.</summary>
        public bool Suppress
        {
            get { return suppress; }
            set { if (suppress != value) { suppress = value; Changed(); } }
        }

        /// <summary>Enables the Next/Finish button while the page is shown.</summary>
        public bool AllowNext
        {
            get { return allowNext; }
            set { if (allowNext != value) { allowNext = value; Changed(); } }
        }

        /// <summary>Enables the Back button while the page is shown.</summary>
        public bool AllowBack
        {
            get { return allowBack; }
            set { if (allowBack != value) { allowBack = value; Changed(); } }
        }

        /// <summary>Enables the Cancel button while the page is shown.</summary>
        public bool AllowCancel
        {
            get { return allowCancel; }
            set { if (allowCancel != value) { allowCancel = value; Changed(); } }
        }

        /// <summary>Raised by Next/Finish before the page is left; Cancel keeps the page.</summary>
        public event EventHandler<WizardPageConfirmEventArgs> Commit;

        /// <summary>Raised by Back before the page is left; Cancel keeps the page.</summary>
        public event EventHandler<WizardPageConfirmEventArgs> Rollback;

        /// <summary>Raises Commit; returns false when a handler cancelled.</summary>
        internal bool RaiseCommit()
        {
            var e = new WizardPageConfirmEventArgs(this);
            Commit?.Invoke(this, e);
            return !e.Cancel;
        }

        /// <summary>Raises Rollback; returns false when a handler cancelled.</summary>
        internal bool RaiseRollback()
        {
            var e = new WizardPageConfirmEventArgs(this);
            Rollback?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseEnter()
        {
            raisingEnterLeave = true;
            try { OnEnter(EventArgs.Empty); }
            finally { raisingEnterLeave = false; }
        }

        internal void RaiseLeave()
        {
            raisingEnterLeave = true;
            try { OnLeave(EventArgs.Empty); }
            finally { raisingEnterLeave = false; }
        }

        // Focus moves inside the page do not count as entering or leaving the page.
        protected override void OnEnter(EventArgs e)
        {
            if (raisingEnterLeave)
                base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (raisingEnterLeave)
                base.OnLeave(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Changed();
        }

        private void Changed()
        {
            Owner?.UpdateState();
        }
    }
}
