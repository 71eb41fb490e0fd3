/*
 * Loads the region list from the registration service into two combo boxes, and validates the
 * delivery address, individual payer and registration address pages of the wizard before it
 * advances. Each Commit handler sets e.Cancel on a failed check or when SaveMap or SetMapComplited
 * returns false, which keeps the user on the page. After a successful save, the handler reloads
 * state through Context. A field that fails a check gets a salmon background and chkConfirmInfo is
 * unchecked, which through its CheckedChanged handler turns off Next on the payer page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Thread = System.Threading.Thread;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using System.Diagnostics;
using Ru.TorvaTro.MiraLix.OrderCabinet;
using Ru.TorvaTro.MiraLix.OrderCabinet.Properties;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Region = Ru.TorvaTro.MiraLix.Classes.Region;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class WizardForm : Form
    {
        /// <summary>
        /// When the service call throws, the method shows a message and returns before filling
        /// anything, so both combo boxes keep their current items.
        /// </summary>
        private void LoadRegions()
        {
            try
            {
                RetRegions ret = Context.ReqisterService.GetRegions();
                regions = ret.Regions;
            }
            catch (RegisterServiceException err)
            {
                // The inner exception's message goes after " => "; without an inner exception that
                // part is empty.
                string subinfo = string.Empty;
                if (err.InnerException != null)
                    subinfo = err.InnerException.Message;
                MessageBox.Show(this, "Ошибка загрузки списка регионов!\r\n" + err.Message + " => " + subinfo,
                                "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            catch (Exception err)
            {
                string subinfo = string.Empty;
                if (err.InnerException != null)
                    subinfo = err.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + err.Message + " => " + subinfo, "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A null or empty list only produces a message; neither combo box is changed.
            if (regions == null || regions.Count == 0)
            {
                MessageBox.Show(this, "Получен пустой список регионов");
            }
            else
            {
                // The same Region objects feed both boxes, which show Name and use Code as the
                // value.
                foreach (Region region in regions)
                {
                    cmbUserDncS.Items.Add(region);
                }
                cmbUserDncS.DisplayMember = "Name";
                cmbUserDncS.ValueMember = "Code";

                foreach (Region region in regions)
                {
                    cmbRegRegion.Items.Add(region);
                }
                cmbRegRegion.DisplayMember = "Name";
                cmbRegRegion.ValueMember = "Code";
            }
        }

        /// <summary>
        /// The save steps run only when the selected item is a Region; otherwise the handler
        /// returns without setting e.Cancel.
        /// </summary>
        private void wizardPageDeliveryAddress_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            if (!(cmbUserDncS.SelectedItem is Region))
                return;

            // SaveMap must succeed before SetMapComplited runs, and both must succeed before
            // LoadMap runs.
            if (!SaveMap())
            {
                e.Cancel = true;
                return;
            }

            if (!SetMapComplited())
            {
                e.Cancel = true;
                return;
            }

            Context.LoadMap(this);
        }

        private void linkGetINN_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens an external web page where the user can look up an INN.
            var sInfo = new ProcessStartInfo("https://service.nalog.ru/inn.do");
            Process.Start(sInfo);
        }

        private void wizardPageFizikPayInfo_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            // The check fails only when all three name parts are blank, so one filled part is
            // enough.
            if (txtRegLastName.Text.Trim().IsNullOrEmpty() && txtRegFirstName.Text.Trim().IsNullOrEmpty() &&
                txtRegPatronimic.Text.Trim().IsNullOrEmpty())
            {
                MessageBox.Show(this, "Не задано ФИО пользователя!", "Кабинет заявки", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                e.Cancel = true;
                return;
            }
            var inn = string.Empty;
            // Without a Contragent on the order the INN comes from the editable txtRegInn;
            // otherwise it comes from lblINN. An empty value highlights that control and cancels
            // the page.
            if (Context.Order.Contragent == null)
            {
                if (txtRegInn.Text.Trim().IsNullOrEmpty())
                {
                    txtRegInn.BackColor = System.Drawing.Color.Salmon;
                    chkConfirmInfo.CheckState = CheckState.Unchecked;
                    e.Cancel = true;
                    return;
                }
                txtRegInn.BackColor = System.Drawing.SystemColors.Window;
                inn = txtRegInn.Text.Trim();


            }
            else
            {
                if (lblINN.Text.Trim().IsNullOrEmpty())
                {
                    lblINN.BackColor = System.Drawing.Color.Salmon;
                    chkConfirmInfo.CheckState = CheckState.Unchecked;
                    e.Cancel = true;
                    return;
                }
                lblINN.BackColor = System.Drawing.SystemColors.Window;
                inn = lblINN.Text.Trim();
            }



            // CheckInn returns false both for a rejected INN and after it shows its own error
            // dialog, so in either case this message follows and the page stays open.
            if (!CheckInn(inn))
            {
                MessageBox.Show("Введен неверный ИНН физического лица", "Неверные данные", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                e.Cancel = true;
                return;
            }



            // After a successful save, the map and the order are both reloaded before the payer
            // fields are filled again.
            if (!SaveMap())
            {
                e.Cancel = true;
                return;
            }
            Context.LoadMap(this);
            Context.LoadOrder(this);
            FillFizikPayInfo();
        }


        /// <summary>
        /// Returns the service's verdict on the INN. Any exception is shown in a details dialog
        /// with the full exception text and is treated as an invalid INN.
        /// </summary>
        private bool CheckInn(string inn)
        {
            try
            {
                RetBool ret = Context.ReqisterService.CheckInn(inn);
                return ret.Value;
            }
            catch (RegisterServiceException err)
            {
                MessageBoxWithDetails.MessageBoxWithDetails box =
                    new MessageBoxWithDetails.MessageBoxWithDetails("Ошибка запроса!\r\n" + err.Message,
                                                                    "Кабинет заявки",
                                                                    err.ToString());
                box.ShowDialog();
                return false;
            }
            catch (Exception err)
            {
                MessageBoxWithDetails.MessageBoxWithDetails box = new MessageBoxWithDetails.MessageBoxWithDetails(
                    "Неопределенная ошибка!\r\n" + err.Message, "Кабинет заявки", err.ToString());
                box.ShowDialog();
                return false;
            }
        }

        /// <summary>
        /// Keeps AllowNext equal to the checkbox state on a user click.
        /// </summary>
        private void chkConfirmInfo_Click(object sender, EventArgs e)
        {
            wizardPageFizikPayInfo.AllowNext = chkConfirmInfo.Checked;
        }

        /// <summary>
        /// This handler also runs when the commit handlers uncheck the box in code, so a failed
        /// validation turns off Next as well.
        /// </summary>
        private void chkConfirmInfo_CheckedChanged(object sender, EventArgs e)
        {
            wizardPageFizikPayInfo.AllowNext = chkConfirmInfo.Checked;
        }


        /// <summary>
        /// Checks run in order, region first and then index. Only the first failing field is
        /// highlighted before the handler cancels.
        /// </summary>
        private void wizardPageRegAddress_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            // The selection must be a Region object and the visible text must be non-blank; typed
            // text that matches no item fails the first test.
            if (!(cmbRegRegion.SelectedItem is Region) || cmbRegRegion.Text.Trim().IsNullOrEmpty())
            {
                cmbRegRegion.BackColor = System.Drawing.Color.Salmon;
                chkConfirmInfo.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            cmbRegRegion.BackColor = System.Drawing.SystemColors.Window;


            if (txtRegIndex.Text.Trim().IsNullOrEmpty())
            {
                txtRegIndex.BackColor = System.Drawing.Color.Salmon;
                chkConfirmInfo.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            txtRegIndex.BackColor = System.Drawing.SystemColors.Window;


            if (!SaveMap())
            {
                e.Cancel = true;
                return;
            }


            if (!SetMapComplited())
            {
                e.Cancel = true;
                return;
            }

            Context.LoadMap(this);
            // The user page is filled only for an order where IsFizikKvalif() is true and
            // Order.Free is set. If LoadOrder fails, FillUserPage is skipped, but the page change
            // is not cancelled.
            bool loadUserPage = IsFizikKvalif() && Context.Order.Free;
            if (!loadUserPage)
                return;
            if (!Context.LoadOrder(this))
                return;
            FillUserPage();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base class is
            // called in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
