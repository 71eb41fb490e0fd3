// Stand-in for the AeroWizard library, written for this project (not the original AeroWizard code).
// A wizard with a title, a step list on the left, the shown page and Back/Next/Cancel buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AeroWizard
{
    /// <summary>
    /// Wizard control: the title on top, the captions of the pages that are not suppressed on the
    /// left (the shown page highlighted), the pages in a <see cref="WizardPageContainer"/>
    /// (<c>Pages.Owner</c>) and the Back, Next/Finish and Cancel buttons below.
    /// </summary>
    public class StepWizardControl : Control, ISupportInitialize
    {
        private readonly WizardPageContainer pageContainer;
        private readonly Label titleLabel;
        private readonly Panel stepList;
        private readonly FlowLayoutPanel buttonPanel;
        private readonly Button backButton;
        private readonly Button nextButton;
        private readonly Button cancelButton;
        private readonly Dictionary<WizardPage, string> stepTexts = new Dictionary<WizardPage, string>();
        private Font stepListFont;
        private Font selectedStepFont;

        public StepWizardControl()
        {
            pageContainer = new WizardPageContainer { Dock = DockStyle.Fill };
            titleLabel = new Label
            {
                Dock = DockStyle.Top,
                Height = 44,
                Padding = new Padding(12, 0, 0, 0),
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font(Font.FontFamily, 12f),
            };
            stepList = new Panel { Dock = DockStyle.Left, Width = 190, Name = "stepList" };
            buttonPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                Height = 44,
                FlowDirection = FlowDirection.RightToLeft,
                Padding = new Padding(6, 8, 6, 6),
            };
            cancelButton = new Button { Text = "Cancel", Width = 90, Name = "cancelButton" };
            nextButton = new Button { Text = "&Next >", Width = 90, Name = "nextButton" };
            backButton = new Button { Text = "< &Back", Width = 90, Name = "backButton" };
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(nextButton);
            buttonPanel.Controls.Add(backButton);

            // Docked in reverse order of adding: title, buttons, step list, then the pages fill the rest.
            Controls.Add(pageContainer);
            Controls.Add(stepList);
            Controls.Add(buttonPanel);
            Controls.Add(titleLabel);

            pageContainer.SelectedPageChanged += (s, e) => SelectedPageChanged?.Invoke(this, e);
            pageContainer.Cancelling += (s, e) => Cancelling?.Invoke(this, e);
            pageContainer.Finished += (s, e) => Finished?.Invoke(this, e);
            pageContainer.StateChanged += (s, e) => UpdateStepList();
            pageContainer.SetButtons(backButton, nextButton, cancelButton);
            stepList.Resize += (s, e) => UpdateStepList();
        }

        /// <summary>The wizard's title.</summary>
        public string Title
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public string BackButtonText
        {
            get { return backButton.Text; }
            set { backButton.Text = value; }
        }

        public string CancelButtonText
        {
            get { return cancelButton.Text; }
            set { cancelButton.Text = value; }
        }

        /// <summary>Text of the Next button on the last page that is not suppressed.</summary>
        public string FinishButtonText
        {
            get { return pageContainer.FinishButtonText; }
            set { pageContainer.FinishButtonText = value; }
        }

        public string NextButtonText
        {
            get { return pageContainer.NextButtonText; }
            set { pageContainer.NextButtonText = value; }
        }

        /// <summary>Font of the step list.</summary>
        public Font StepListFont
        {
            get { return stepListFont ?? Font; }
            set
            {
                stepListFont = value;
                selectedStepFont?.Dispose();
                selectedStepFont = null;
                UpdateStepList();
            }
        }

        /// <summary>Kept only; there is no taskbar progress.</summary>
        public bool ShowProgressInTaskbarIcon { get; set; }

        /// <summary>The page shown now.</summary>
        public WizardPage SelectedPage
        {
            get { return pageContainer.SelectedPage; }
        }

        /// <summary>The pages in step order; <c>Pages.Owner</c> is the page container.</summary>
        public WizardPageCollection Pages
        {
            get { return pageContainer.Pages; }
        }

        public Button BackButton
        {
            get { return backButton; }
        }

        public Button NextButton
        {
            get { return nextButton; }
        }

        public Button CancelButton
        {
            get { return cancelButton; }
        }

        /// <summary>Raised after every change of the shown page.</summary>
        public event EventHandler SelectedPageChanged;

        /// <summary>Raised by the Cancel button.</summary>
        public event CancelEventHandler Cancelling;

        /// <summary>Raised by Finish on the last page once its Commit passed.</summary>
        public event EventHandler Finished;

        /// <summary>Sets the caption of <paramref name="page"/> in the step list (instead of its Text).</summary>
        public void SetStepText(WizardPage page, string text)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            stepTexts[page] = text;
            UpdateStepList();
        }

        public void BeginInit()
        {
            pageContainer.BeginInit();
        }

        /// <summary>Ends initialisation and shows the first page that is not suppressed.</summary>
        public void EndInit()
        {
            pageContainer.EndInit();
        }

        public override void Refresh()
        {
            pageContainer.UpdateState();
            base.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                selectedStepFont?.Dispose();
            base.Dispose(disposing);
        }

        private string GetStepText(WizardPage page)
        {
            string text;
            if (stepTexts.TryGetValue(page, out text) && text != null)
                return text;
            return page.Text;
        }

        /// <summary>One label per page that is not suppressed; the shown page's label is highlighted.</summary>
        private void UpdateStepList()
        {
            var steps = new List<WizardPage>();
            foreach (WizardPage page in pageContainer.Pages)
            {
                if (!page.Suppress)
                    steps.Add(page);
            }
            while (stepList.Controls.Count < steps.Count)
            {
                stepList.Controls.Add(new Label
                {
                    AutoSize = false,
                    AutoEllipsis = true,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right,
                });
            }
            while (stepList.Controls.Count > steps.Count)
            {
                Control extra = stepList.Controls[stepList.Controls.Count - 1];
                stepList.Controls.Remove(extra);
                extra.Dispose();
            }

            Font font = StepListFont;
            if (selectedStepFont == null)
                selectedStepFont = new Font(font, FontStyle.Bold);
            int height = font.Height + 8;
            int y = 8;
            for (int i = 0; i < steps.Count; i++)
            {
                WizardPage page = steps[i];
                bool current = page == pageContainer.SelectedPage;
                Label label = (Label)stepList.Controls[i];
                label.Tag = page;
                label.Text = GetStepText(page);
                label.Font = current ? selectedStepFont : font;
                label.ForeColor = current ? SystemColors.HighlightText : SystemColors.ControlText;
                label.BackColor = current ? SystemColors.Highlight : SystemColors.Control;
                label.SetBounds(6, y, Math.Max(stepList.ClientSize.Width - 12, 10), height);
                y += height + 2;
            }
        }
    }
}
