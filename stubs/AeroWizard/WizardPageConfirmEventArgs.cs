// Stand-in for the AeroWizard library, written for this project (not the original AeroWizard code).
// Arguments of a page's Commit and Rollback events.
using System;

namespace AeroWizard
{
    /// <summary>
    /// Raised before the wizard leaves a page by Next/Finish (Commit) or Back (Rollback).
    /// Setting <see cref="Cancel"/> keeps the page.
    /// </summary>
    public class WizardPageConfirmEventArgs : EventArgs
    {
        public WizardPageConfirmEventArgs(WizardPage page)
        {
            Page = page;
        }

        /// <summary>The page being left.</summary>
        public WizardPage Page { get; }

        /// <summary>True keeps the wizard on the page.</summary>
        public bool Cancel { get; set; }
    }
}
