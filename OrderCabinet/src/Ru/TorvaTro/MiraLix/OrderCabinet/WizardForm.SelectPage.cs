/*
 * Chooses which wizard page to show for the current order from its workflow id and step id, then
 * validates the pages as the user commits or leaves them. SelectPage is the entry point: it sets
 * each page's Suppress flag and resets the page history of the container that owns the pages. It
 * then jumps to the target page and uses EnableRefreshOrderTimer to start or stop the order
 * refresh timer. The Commit handlers check fields or attached files, and on the first problem they
 * show a message box and set e.Cancel, which keeps the wizard on that page. Shared state is
 * Context (the order, the map, the signer data), the needFillOgrn flag set by SelectPage and read
 * when the OGRN page is left, and the two refresh timers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.WorkFlowEngine;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.OrderCabinet.Properties;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class WizardForm : Form
    {
        #region private
        /// <summary>
        /// Uses the workflow id to choose which pages are suppressed, then uses the current step id
        /// to choose the page to open. A workflow id not listed below changes no flags and no
        /// timer, and only the final wizard.Refresh runs. Most branches follow one pattern: clear
        /// the history, select a root page, then call NextPage on the target. This makes the jump
        /// start from a known page and not from whichever page was showing before. Steps not listed
        /// in a workflow's inner switch fall to its default branch, which opens the data-entry
        /// pages.
        /// </summary>
        private void SelectPage()
        {
		   // Navigation calls go to the container that owns the pages, not to the pages
		   // collection.
		   AeroWizard.WizardPageContainer pc =  this.wizard.Pages.Owner;

            // Each workflow branch repeats the step handling with small differences, so a change
            // to one step usually has to be made in several branches.
            switch (Context.Order.WorkFlow.Id)
            {
                case 1: //тариф
					
					// Exactly one of the two complectation pages stays active here, and the Free
					// flag decides which one. This matches the choice made for step 1400 below.
					wizardPageComplectationFree.Suppress = ! Context.Order.Free;
					wizardPageComplectation.Suppress = Context.Order.Free;
                    // Steps 100 and 300 only move forward from the current page and keep the timer
                    // off. The step cases after them rebuild the history from the begin page.
                    switch (Context.Order.CurrentStep.Id)
                    {
                        case 100:// Новая
						    pc.NextPage(wizardPageBegin, true);
							EnableRefreshOrderTimer(false);
							break;
                        case 300:// Отменена
						    pc.NextPage(wizardPageBegin, true);
							EnableRefreshOrderTimer(false);
							break;
                        case 600:// Карта
						case 630:// Карта
							#region Проверка карты
							// Steps 600 and 630 share this branch. The timer is switched on so
							// that the order is polled while the user waits on the check page.
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
                            pc.NextPage(wizardPageCheckMap, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
                        case 1000:// Регистрация
						case 1100:// Предоплата
							#region Выставление счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							pc.NextPage(wizardPageReginsterInSystem, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1200:// Ожидание
							#region Ожидание выставления счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							pc.NextPage(wizardPageWaitingBill, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1300:// Выставлен счет
							#region Выставление счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							pc.NextPage(wizardPageBill, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1400:// Комплектация
							#region Комплектация
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							//Тариф Free
							if (Context.Order.Free)
							{
								pc.NextPage(wizardPageComplectationFree, true);
							}
							else
							{
								//Тариф Стандрт, Юрлица+ИП
                                pc.NextPage(wizardPageComplectation, true);
							}
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						// Any other step stops polling and sends the user to data entry. The OGRN
						// page takes priority, then the signer check decides between the user page
						// and the signer page.
						default:
							#region Ввод доп. информации
							EnableRefreshOrderTimer(false);
							pc.PageHistory.Clear();	
							// The OGRN page is needed only when IsAccredited is true and either
							// the OGRN text is empty or no OGRN file is attached. Both parts are
							// required, so an entered number without the file still routes here.
							if(IsAccredited() && 
						        (Context.Order.Contragent.Ogrn.IsNullOrEmpty() 
						            || Context.Order.Contragent.Files.GetFileByType(SkuFileType.OrgnFile) == null))
							{
								// Setting this flag makes wizardPageOgrnFile_Leave jump on to the
								// user page once the OGRN data is saved.
								needFillOgrn = true;
								pc.PageHistory.Clear();
								pc.NextPage(wizardPageOgrnFile, true);
							}
							else
							{
							     // If the signer is marked and CheckCustomOrderBoss finds no error
							     // (null or empty message), the signer page is skipped and the
							     // user page opens, with the signer page selected as its
							     // predecessor.
							     if(Context.OrderCustomBoss.BossChecked && CheckCustomOrderBoss().IsNullOrEmpty())
							     {
							         // The free complectation page is pushed by hand so the
							         // history is not empty after the jump, whichever page is then
							         // selected.
							         pc.PageHistory.Push(wizardPageComplectationFree);
							         pc.SetSelectedPage(wizardPageUserDocsSigner);
							         pc.NextPage(wizardPageUser, true);
							     }
							     else
							     {
							         pc.PageHistory.Push(wizardPageComplectationFree);
							         pc.SetSelectedPage(wizardPageComplectationFree);
							         pc.NextPage(wizardPageUserDocsSigner, true);
							     }
							}
							#endregion
							break;
                    }
                    break;

                // Workflow ids 5 and 40 share one branch. Both complectation pages are always
                // suppressed here, so there is no 1400 step case in this branch.
                case 5://Provider tarif
				case 40://Provider special tarif
					
					wizardPageComplectation.Suppress = true;
					wizardPageComplectationFree.Suppress = true;
                    switch (Context.Order.CurrentStep.Id)
                    {
                        case 100:// Новая
						    pc.NextPage(wizardPageBegin, true);
						    EnableRefreshOrderTimer(false);
						    break;
                        case 300:// Отменена
						    pc.NextPage(wizardPageBegin, true);
						    EnableRefreshOrderTimer(false);
						    break;
                        case 600:// Карта
						case 630:// Карта
							#region Проверка карты
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
                            pc.NextPage(wizardPageCheckMap, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
                        case 1000:// Регистрация
						case 1100:// Предоплата
							#region Выставление счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							pc.NextPage(wizardPageReginsterInSystem, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1200:// Ожидание
							#region Ожидание выставления счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							// In this branch a Free order skips the waiting and bill pages and
							// returns to the registration page, for both step 1200 and step 1300.
							if(Context.Order.Free)
								pc.NextPage(wizardPageReginsterInSystem, true);
							else
								pc.NextPage(wizardPageWaitingBill, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1300:// Выставлен счет
							#region Выставление счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							if(Context.Order.Free)
								pc.NextPage(wizardPageReginsterInSystem, true);
							else
								pc.NextPage(wizardPageBill, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						// This is the same data-entry routing as the default branch of workflow 1,
						// including the OGRN check and the needFillOgrn flag.
						default:
							#region Ввод доп. информации
							EnableRefreshOrderTimer(false);
							pc.PageHistory.Clear();	
							if(IsAccredited() && 
						        (Context.Order.Contragent.Ogrn.IsNullOrEmpty() 
						            || Context.Order.Contragent.Files.GetFileByType(SkuFileType.OrgnFile) == null))
							{
								needFillOgrn = true;
								pc.PageHistory.Clear();
								pc.NextPage(wizardPageOgrnFile, true);
							}
							else
							{
							     if(Context.OrderCustomBoss.BossChecked && CheckCustomOrderBoss().IsNullOrEmpty())
							     {
							         pc.PageHistory.Push(wizardPageComplectationFree);
							         pc.SetSelectedPage(wizardPageUserDocsSigner);
							         pc.NextPage(wizardPageUser, true);
							     }
							     else
							     {
							         pc.PageHistory.Push(wizardPageComplectationFree);
							         pc.SetSelectedPage(wizardPageComplectationFree);
							         pc.NextPage(wizardPageUserDocsSigner, true);
							     }
							}
							#endregion
							break;
                    }
                   break;

                // Workflow 20 replaces the begin page with the new-order page and uses the org map
                // file page as the root of every jump. Step 630 has no case here, so it falls to
                // the default branch.
                case 20: //AutoApp                	
                	
					wizardPageComplectation.Suppress = true;
					wizardPageComplectationFree.Suppress = true;
					wizardPageBegin.Suppress = true;
					wizardPageNewOrder.Suppress = false;
					switch (Context.Order.CurrentStep.Id)
                    {
                        // Steps 100 and 300 open the org map file page directly instead of the
                        // begin page.
                        case 100:// Новая

                        	pc.NextPage(wizardPageOrgMapFile, true);
						    EnableRefreshOrderTimer(false);
						    break;
                        case 300:// Отменена
                        	pc.NextPage(wizardPageOrgMapFile, true);
						    EnableRefreshOrderTimer(false);
						    break;
                        case 600:// Карта
                        	#region Проверка карты
							pc.PageHistory.Clear();
							// The org map file page is selected as the root so that the check page
							// has it as its predecessor.
							pc.SetSelectedPage(wizardPageOrgMapFile);
                            pc.NextPage(wizardPageCheckMap, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;						
                        case 1000:// Регистрация
						case 1100:// Предоплата
							#region Выставление счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageOrgMapFile);
							pc.NextPage(wizardPageReginsterInSystem, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1200:// Ожидание
							#region Ожидание выставления счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageOrgMapFile);
							pc.NextPage(wizardPageWaitingBill, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1300:// Выставлен счет
							#region Выставление счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageOrgMapFile);
							pc.NextPage(wizardPageBill, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						default:							
							#region Ввод доп. информации
							// Here the default branch always opens the user page, with no OGRN or
							// signer checks.
							EnableRefreshOrderTimer(false);
							pc.PageHistory.Clear();	
							pc.PageHistory.Push(wizardPageComplectationFree);
							pc.SetSelectedPage(wizardPageUserDocsSigner);
							pc.NextPage(wizardPageUser, true);
							#endregion
							break;
                    }
                    break;
                // Workflow 30 hides the free complectation page when OnlyServices reports that
                // every product is a service. Steps 1000 to 1300 have no case here and so go to
                // data entry.
                case 30: //ФизикКвалифиц
					
					wizardPageComplectation.Suppress = true;
					// If the order is empty, OnlyServices returns true, so the page is hidden.
					wizardPageComplectationFree.Suppress = OnlyServices();
                    switch (Context.Order.CurrentStep.Id)
                    {
                        case 100:// Новая
						    pc.NextPage(wizardPageBegin, true);
						    EnableRefreshOrderTimer(false);
						    break;
                        case 300:// Отменена
						    pc.NextPage(wizardPageBegin, true);
						    EnableRefreshOrderTimer(false);
						    break;
                        case 600:// Карта
						case 630:// Карта
							#region Проверка карты
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
                            pc.NextPage(wizardPageCheckMap, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1400:// Комплектация
							#region Комплектация
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							pc.NextPage(wizardPageComplectationFree, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						default:
							#region Ввод доп. информации
							EnableRefreshOrderTimer(false);
							pc.PageHistory.Clear();	
							if(Context.OrderCustomBoss.BossChecked && CheckCustomOrderBoss().IsNullOrEmpty())
							{
							    pc.PageHistory.Push(wizardPageComplectationFree);
							    pc.SetSelectedPage(wizardPageUserDocsSigner);
							    pc.NextPage(wizardPageUser, true);
							}
							else
							{
							    pc.PageHistory.Push(wizardPageComplectationFree);
							    pc.SetSelectedPage(wizardPageComplectationFree);
							    pc.NextPage(wizardPageUserDocsSigner, true);
							}
							#endregion
							break;
                    }

                    break;

				// Workflow 31 suppresses the begin, map, OGRN, boss-file and map-check pages. The
				// rest of the route depends on IsNeedConfirmRek.
				case 31: //CorpKvalDirTrue
                    
					wizardPageComplectation.Suppress = true;
					wizardPageComplectationFree.Suppress = OnlyServices();
					
					wizardPageBegin.Suppress = true;
					wizardPageOrgMapFile.Suppress = true;
					wizardPageOgrnFile.Suppress = true;
					wizardPageCompanyBossFile.Suppress = true;
					wizardPageCheckMap.Suppress = true;

					// When IsNeedConfirmRek is true, the confirm and company pages are shown and
					// the user and end pages are hidden. When it is false, the reverse applies.
					// IsNeedConfirmRek is evaluated once per flag.
					wizardPageConfirmRekvizits.Suppress = ! IsNeedConfirmRek();
					wizardPageCompany.Suppress = ! IsNeedConfirmRek();
					// The company page cannot be left with the Next or Back buttons, so leaving it
					// depends on the routing here and on its Commit handler.
					wizardPageCompany.AllowNext = wizardPageCompany.AllowBack = false;
					wizardPageUser.Suppress = IsNeedConfirmRek();
					wizardPageEnd.Suppress = IsNeedConfirmRek();

					switch (Context.Order.CurrentStep.Id)
                    {
                        
						// Step 300 puts the confirmation page on the history itself and then jumps
						// to it. Step 100 has no case in this branch and goes to the default
						// branch.
						case 300:// Отменена
							#region Подтверждение реквизитов
							pc.PageHistory.Clear();	
							pc.PageHistory.Push(wizardPageConfirmRekvizits);		
							pc.SetSelectedPage(wizardPageBegin);					
							pc.NextPage(wizardPageConfirmRekvizits, true);
						    EnableRefreshOrderTimer(false);
							#endregion
						    break;
                         // For steps 600 and 630 the company page is only selected, not entered
                         // with NextPage, and the history stays empty.
                         case 600:// Карта
						 case 630:// Карта
							#region Подтвержденные реквезитов клиента
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageCompany);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1400:// Комплектация
							#region Комплектация
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							pc.NextPage(wizardPageComplectationFree, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						// This branch differs from the earlier ones only in the extra null check
						// on OrderCustomBoss before the signer is read.
						default:							
							#region Ввод доп. информации
							EnableRefreshOrderTimer(false);
							pc.PageHistory.Clear();	
							if(Context.OrderCustomBoss != null && Context.OrderCustomBoss.BossChecked && CheckCustomOrderBoss().IsNullOrEmpty())
							{
							    pc.PageHistory.Push(wizardPageComplectationFree);
							    pc.SetSelectedPage(wizardPageUserDocsSigner);
							    pc.NextPage(wizardPageUser, true);
							}
							else
							{
							    pc.PageHistory.Push(wizardPageComplectationFree);
							    pc.SetSelectedPage(wizardPageComplectationFree);
							    pc.NextPage(wizardPageUserDocsSigner, true);
							}
							#endregion
							break;
                    }
                    break;

				// Workflow 32 suppresses the same pages as workflow 31. It adds steps 950 and 970
				// and a separate route for qualified individuals on Free orders.
				case 32: //CorpTrusDirTrue				
					wizardPageComplectation.Suppress = true;
					wizardPageComplectationFree.Suppress = OnlyServices();
					
					wizardPageBegin.Suppress = true;
					wizardPageOrgMapFile.Suppress = true;
					wizardPageOgrnFile.Suppress = true;
					wizardPageCompanyBossFile.Suppress = true;
					wizardPageCheckMap.Suppress = true;

					wizardPageConfirmRekvizits.Suppress = ! IsNeedConfirmRek();
					wizardPageCompany.Suppress = ! IsNeedConfirmRek();
					wizardPageCompany.AllowNext = wizardPageCompany.AllowBack = false;
					// The user page is also hidden when NoCerts returns true, even if
					// IsNeedConfirmRek returns false. The end page is not changed in this branch.
					wizardPageUser.Suppress = IsNeedConfirmRek() || NoCerts();

					// This value is computed once before the step switch and is used only in the
					// default branch below.
					bool fizik_kvalif = IsFizikKvalif() && Context.Order.Free;
                    switch (Context.Order.CurrentStep.Id)
                    {
                        
						case 300:// Отменена
							#region Подтверждение реквизитов
							pc.PageHistory.Clear();	
							pc.PageHistory.Push(wizardPageConfirmRekvizits);	
							pc.SetSelectedPage(wizardPageBegin);						
							pc.NextPage(wizardPageConfirmRekvizits, true);
						    EnableRefreshOrderTimer(false);
							#endregion
						    break;
                        case 600:// Карта
						case 630:// Карта
							#region Карта сайта
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageCompany);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
                        // At step 950 the payment details page depends on the client type: IsFizik
                        // picks the individual's page, otherwise the bank details page opens.
                        case 950:// Ввод реквизитов
							#region Ввод реквизитов
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							if (IsFizik())
							{
								pc.NextPage(wizardPageFizikPayInfo, true);
							}
							else
							{
								pc.NextPage(wizardPageBankInfo, true);
							}
						    EnableRefreshOrderTimer(false);
							#endregion
						    break;
                        case 970://Ввод адреса доставки
							#region Ввод адреса доставки
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
                            pc.NextPage(wizardPageDeliveryAddress, true);
							EnableRefreshOrderTimer(false);
							#endregion
						    break;
                        case 1000:// Регистрация
						case 1100:// Предоплата
							#region Выставление счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							pc.NextPage(wizardPageReginsterInSystem, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1200:// Ожидание
							#region Ожидание выставления счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							pc.NextPage(wizardPageWaitingBill, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1300:// Выставлен счет
							#region Выставление счета
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							pc.NextPage(wizardPageBill, true);
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						case 1400:// Комплектация
							#region Комплектация
							pc.PageHistory.Clear();
							pc.SetSelectedPage(wizardPageBegin);
							//Тариф Free
							if (Context.Order.Free)
							{
							   pc.NextPage(wizardPageComplectationFree, true);
							}
							else
							{
								//Тариф Стандрт, Юрлица+ИП
                                 pc.NextPage(wizardPageComplectation, true);
							}
							EnableRefreshOrderTimer(true);
							#endregion
							break;
						default:
							#region Ввод доп. информации
							EnableRefreshOrderTimer(false);
							pc.PageHistory.Clear();	
							if(Context.OrderCustomBoss != null && Context.OrderCustomBoss.BossChecked && CheckCustomOrderBoss().IsNullOrEmpty())
							{
							    pc.PageHistory.Push(wizardPageComplectationFree);
							    pc.SetSelectedPage(wizardPageUserDocsSigner);
							    pc.NextPage(wizardPageUser, true);
							}
							else if(fizik_kvalif)
							{
							     // An individual on a Free order whose signer data is not yet
							     // valid goes to the user page with the individual's payment page
							     // as its predecessor, not the signer page.
							     pc.PageHistory.Push(wizardPageFizikPayInfo);							    
							     pc.SetSelectedPage(wizardPageFizikPayInfo);
							     pc.NextPage(wizardPageUser, true);
							}
							else
							{
							    pc.PageHistory.Push(wizardPageComplectationFree);
							    pc.SetSelectedPage(wizardPageComplectationFree);
							    pc.NextPage(wizardPageUserDocsSigner, true);
							}
							#endregion
							break;
                    }
                    break;
            }
            // Runs after every branch, including unknown workflow ids, so that the changed
            // Suppress flags are redrawn.
            wizard.Refresh();
        }

        /// <summary>
        /// This is the single place that switches the order refresh timer, so a cancelled order is
        /// never polled whatever the caller asks.
        /// </summary>
        private void EnableRefreshOrderTimer(bool enable)
        {
			// If Context.Order is null, the requested value is used as it is.
			if (Context.Order != null && Context.Order.Canceled)
				enable = false;
			timerRefreshOrder.Enabled = enable;
        }
        
		/// <summary>
		/// Returns true when no product in the order is a non-service. For example, two service
		/// products give true and one service plus one goods product give false. An empty list
		/// gives true.
		/// </summary>
		private bool OnlyServices()
		{
            bool isNoService = false;
            foreach (OrderProduct prod in Context.Order.ProductsOrServices)
            {
                if (!prod.Product.IsService)
                    isNoService = true;
            }
            // The loop continues after the first non-service product, but the flag only ever
            // changes from false to true, so the result does not depend on order.
            return !isNoService;
		}

        /// <summary>
        /// Tells each ObjectListView column how to read its cell value from a row object. This
        /// assumes that every row is an OlvUser, since each getter casts without a check.
        /// </summary>
        private void InitFastOlv()
        {
			olvColumnAction.AspectGetter = delegate(object x) { return ((OlvUser)x).Action; };
			olvColumnProductName.AspectGetter = delegate(object x) { return ((OlvUser)x).Product; };
			olvColumnUser.AspectGetter = delegate(object x) { return ((OlvUser)x).User; };
			olvColumnFiles.AspectGetter = delegate(object x) { return ((OlvUser)x).Files; };
			olvColumnUserStatus.AspectGetter = delegate(object x) { return ((OlvUser)x).UserStatus; };
            olvSKP.AspectGetter = delegate(object x) { return ((OlvUser)x).SKPNumber; };
        }

		/// <summary>
		/// Replaces the rows of the fast list with the given users. The button column's getter and
		/// image renderer are rebuilt on every call.
		/// </summary>
		private void FillFastOlv(List<OlvUser> list)
		{			
			olvFast.Items.Clear();
			olvColumnButton.AspectGetter = delegate (object x) { return ((OlvUser)x).Button; };
            // The renderer maps the Button value of a row to an image: 0 shows nothing, 1 shows
            // edo_small and 2 shows qualific4. Any other value is not in the map.
            olvColumnButton.Renderer = new BrightIdeasSoftware.MappedImageRenderer(
                                    new object[] { 
                                        0, null,
                                        1, global::Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.edo_small,
                                        2, global::Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.qualific4});
            olvFast.SetObjects(list);
		}
		
        /// <summary>
        /// Makes the signer name, title, power document fields, file control and e-signature
        /// checkbox editable or read-only together. The file control is refreshed so that its new
        /// enabled state is drawn.
        /// </summary>
        private void EnableCustomBoss(bool enable)
        {
			txtOrderContagentBossName.ReadOnly = ! enable;
			txtOrderContagentBossTitle.ReadOnly = ! enable;
			txtOrderContagentBossPowerDocName.ReadOnly = ! enable;
			cmbOrderContagentBossPowerDocName.Enabled = enable;
			fileOrderContagentBossPowerDoc.DeleteFileEnabled = enable;
			fileOrderContagentBossPowerDoc.Enabled = enable;
			fileOrderContagentBossPowerDoc.Refresh();
			chkPowerSignByEP.Enabled = enable;
        }
        #endregion

        #region Visual Event
		/// <summary>
		/// Checks the OGRN page fields in a fixed order and stops at the first failure. That field
		/// is coloured Salmon, a message is shown and the commit is cancelled. Fields checked
		/// before it are reset to the window colour, and fields after it are left unchanged.
		/// </summary>
		private void wizardPageOgrnFile_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
		{
			if (txtOgrn.Text.IsNullOrEmpty())
	        {
                txtOgrn.BackColor = Color.Salmon;
				MessageBox.Show(this, "Не заполнено поле \"ОГРН\"", 
				"Кабинет заявки", 
				MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
		        e.Cancel = true;
	        }
			else if (! CheckOgrn(txtOgrn.Text.Trim()))
	        {
                txtOgrn.BackColor = Color.Salmon;
				MessageBox.Show(this, "В пполе \"ОГРН\" введено некорректное значение", 
				"Кабинет заявки", 
				MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
		        e.Cancel = true;
	        }
            else
			{
                // At this point the OGRN text has passed CheckOgrn after trimming. The remaining
                // checks only test for non-empty text and for an attached file.
                txtOgrn.BackColor = SystemColors.Window;
				if(txtOgrnSerial.Text.IsNullOrEmpty())
				{						
                	txtOgrnSerial.BackColor = Color.Salmon;
					MessageBox.Show(this, "Не заполнено поле \"Серия свидетельства о регистрации\"", 
					"Кабинет заявки", 
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
					e.Cancel = true;
				}
				else
				{
		            txtOgrnSerial.BackColor = SystemColors.Window;
					if(txtOgrnNumber.Text.IsNullOrEmpty())
					{						
		                txtOgrnNumber.BackColor = Color.Salmon;
						MessageBox.Show(this, "Не заполнено поле \"Номер свидетельства о регистрации\"", 
						"Кабинет заявки", 
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
						e.Cancel = true;
					}
					else
					{
			            txtOgrnNumber.BackColor = SystemColors.Window;
						if(txtOgrnIssuer.Text.IsNullOrEmpty())
						{						
			                txtOgrnIssuer.BackColor = Color.Salmon;
							MessageBox.Show(this, "Не заполнено поле \"Название регистрирующего органа\"", 
							"Кабинет заявки", 
							MessageBoxButtons.OK,
							MessageBoxIcon.Asterisk);
							e.Cancel = true;
						}
						else
						{						
			                txtOgrnIssuer.BackColor = SystemColors.Window;
							// The attached OGRN scan is read from Context.Map, not from the file
							// control on the page.
							if(Context.Map.FileOgrn == null)
							{						
			                	fileOgrn.BackColor = Color.Salmon;
								MessageBox.Show(this, "Не вложена отсканированную копия документа \"ОГРН!\"", 
								"Кабинет заявки", 
								MessageBoxButtons.OK,
								MessageBoxIcon.Asterisk);
								e.Cancel = true;
							}
							else
			                	fileOgrn.BackColor = SystemColors.Window;							
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves the map data every time the page is left. After that, it continues to the user
		/// page only for accredited clients that SelectPage routed here with needFillOgrn set. This
		/// handler does not clear the flag.
		/// </summary>
		private void wizardPageOgrnFile_Leave(object sender, EventArgs e)
		{
			SaveMap();
			if (IsAccredited())
			{
				if(! needFillOgrn)
					return;
				AeroWizard.WizardPageContainer pc =  this.wizard.Pages.Owner;
				pc.NextPage(wizardPageUser, true);
			}
		}

		private void wizardPageCompany_Enter(object sender, EventArgs e)
		{
		}
		private void wizardPageCompany_Leave(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// The company page can be committed only after the register service accepts the map as
		/// complete. A false reply or a failure keeps the user on the page.
		/// </summary>
		private void wizardPageCompany_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
		{
			if (!SetMapComplited())
			{
				e.Cancel = true;
			}		
		}
		/// <summary>
		/// Returns the Value of the service's reply. If the call throws, it shows the exception
		/// message together with the message of any inner exception and returns false. Register
		/// service errors and all other exceptions get different message headers.
		/// </summary>
		private bool SetMapComplited()
		{
			bool isSave = false;
			try
			{				
				RetBool ret = Context.ReqisterService.MapComplited();
				isSave = ret.Value;
				return isSave;
			}
			catch (RegisterServiceException ex)
			{
                // An empty string is used when there is no inner exception, so the message still
                // ends with the arrow separator.
                string innerMessage = string.Empty;
                if (ex.InnerException != null)
                    innerMessage = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка!\r\n" + ex.Message + " => " + innerMessage, 
                                "Кабинет заявки", 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return isSave;
			}
			catch (Exception ex)
			{
                string innerMessage = string.Empty;
                if (ex.InnerException != null)
                    innerMessage = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerMessage,
                                "Кабинет заявки",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return isSave;
			}
		}
		/// <summary>
		/// Requires both map files in Context.Map, first the unsigned form and then the signed
		/// scan. The missing one is coloured Maroon and the commit is cancelled. If the first one
		/// is missing, the second is not checked.
		/// </summary>
		private void wizardPageOrgMapFile_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
		 {
			 if (Context.Map.FileMapWithoutSign == null)
             {                
                fileMapWithoutSign2.BackColor = Color.Maroon;
				 MessageBox.Show(this, "Не вложена форма документа \"Карта предприятия\" в формате Word!", 
				"Кабинет заявки", 
				MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
			     e.Cancel = true;
             }
             else
			 {
			     fileMapWithoutSign2.BackColor = SystemColors.Window;
				 if (Context.Map.FileMapWithSign == null)
				 {					
                 	fileMapWithSign2.BackColor = Color.Maroon;
					 MessageBox.Show(this, "Не вложена отсканированную копия подписанного экземпляра файла \"Карта предприятия!\"", 
					"Кабинет заявки", 
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				     e.Cancel = true;
				 }
			     else
			 	    fileMapWithSign2.BackColor = SystemColors.Window;
			 }
         }
		
		/// <summary>
		/// Requires the boss power document. When the order has no Contragent yet, a successful
		/// commit also has to mark the map complete on the service.
		/// </summary>
		private void wizardPageCompanyBossFile_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
		 {
			 if (Context.Map.FileBossPower == null)
		     {                
			     fileMapBossPowerDoc2.BackColor = Color.Maroon;
		         MessageBox.Show(this,
				 "Не вложена документ, подтверждающий полномочия руководителя\r\n" +
				 "(например Решение учредителя, Протокол Собрания участников,\r\n" +
				 "Доверенность, Решение совета директоров и т.п.)!", 
				 "Кабинет заявки", 
				 MessageBoxButtons.OK,
				 MessageBoxIcon.Asterisk);
		         e.Cancel = true;
		     }
	         else
			 {
			     fileMapBossPowerDoc2.BackColor = SystemColors.Window;
			 	// With a Contragent present, the service call is skipped and only the document
			 	// check applies.
			 	if (Context.Order.Contragent == null)
			 	{
					if (!SetMapComplited())
					{
			         	e.Cancel = true;
			     	}
				}
			 }
        }

        /// <summary>
        /// The signer fields are loaded when the page is entered and saved when it is left, so the
        /// data in Context stays in step with the page controls.
        /// </summary>
        private void wizardPageUserDocsSigner_Enter(object sender, EventArgs e)
        {
            FillOrderCustomBoss();
        }

        private void wizardPageUserDocsSigner_Leave(object sender, EventArgs e)
        {
            SaveOrderCustomBoss();
        }

        /// <summary>
        /// Saves before validating, so the entered signer data is kept in Context even when the
        /// commit is cancelled.
        /// </summary>
        private void wizardPageUserDocsSigner_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            SaveOrderCustomBoss();
            string repeatMsg = CheckCustomOrderBoss();
            if (!repeatMsg.IsNullOrEmpty())
            {
                MessageBox.Show(this, repeatMsg,
                "Кабинет заявки",
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Restarts order polling on entering the check page, unless the order is cancelled.
        /// </summary>
        private void wizardPageCheckMap_Enter(object sender, EventArgs e)
        {
	        EnableRefreshOrderTimer(true);
        }
		
        private void wizardPageUser_Enter(object sender, EventArgs e)
        {
			timerRefreshUsers.Enabled = true;
        }
        private void wizardPageUser_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Asks for confirmation and does not cancel the commit in either case. Answering Yes stops
        /// the user refresh timer; answering No leaves it running.
        /// </summary>
        private void wizardPageUser_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {		
			if (MessageBox.Show(this, "Отправить всех не отправленных пользователей на проверку?", 
				"Кабинет заявки", 
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.No)
				return;
				
			timerRefreshUsers.Enabled = false;
		}
		
        private void wizardPageEnd_Enter(object sender, EventArgs e)
        {
        }
		
        /// <summary>
        /// Returns null when the signer data passes, or the first failing message in this order:
        /// name, title, city, power document details, attached file. SelectPage treats a null or
        /// empty result as valid.
        /// </summary>
        private string CheckCustomOrderBoss()
        {
            string msg = null;
            // Name and title must have at least 3 non-space characters. The city only has to be
            // non-blank.
            if (txtOrderContagentBossName.Text.Trim().Length < 3)
            {
                msg = "Не указано ФИО подписанта!";
            }
            else if (txtOrderContagentBossTitle.Text.Trim().Length < 3)
            {
                msg = "Не указана должность подписанта!";
            }
			else if (txtOrderContagentBossCity.Text.Trim().IsNullOrEmpty())
			{
                msg = "Не указан город, где зарегистрирована организация!";
			}
            else if (string.Compare("Доверенность", cmbOrderContagentBossPowerDocName.Text, true) == 0 && txtOrderContagentBossPowerDocName.Text.Trim().Length < 1)
            {
                msg = "Введите номер и дату доверенности!";
            }
            else if (string.Compare("Другое", cmbOrderContagentBossPowerDocName.Text, true) == 0 && txtOrderContagentBossPowerDocName.Text.Trim().Length < 1)
            {
                msg = "Введите информацию о документе, на основании которого действует подписан!";
            }
			else if (string.Compare("Устав", cmbOrderContagentBossPowerDocName.Text, true) == 0 && Context.Order.WorkFlow.Id == 31)
			{
				// For workflow 31 with Устав as the power document, the check stops here and
				// returns null, so no attached file is required.
				return msg;
			}
            else if (chkCustomBoss.Checked && fileOrderContagentBossPowerDoc.FileFromDb == null)
            {
                // A power document file is demanded only when the custom signer checkbox is
                // ticked.
                msg = "Вложите сканированную копию документа, на основании которого действует подписант!";
            }
            return msg;
        }
		
		/// <summary>
		/// Checks an OGRN by its check digit. A 13-character value uses the first 12 digits modulo
		/// 11, and a 15-character value uses the first 14 digits modulo 13. A remainder above 9 is
		/// reduced to its last digit, which then has to equal the final character. Any other length
		/// gives false.
		/// </summary>
		public bool CheckOgrn(string ogrn)
	    {
			if(ogrn.IsNullOrEmpty())
				return false;
			// Example: for "1000000000000", 100000000000 % 11 = 10, which is reduced to 0 and
			// matches the final "0", so the method returns true.
			if (ogrn.Length == 13)
			{
				long ogrnNum;
				if (long.TryParse(ogrn.Substring(0, 12), out ogrnNum))
				{
					//Вычисляем контрольноц число
					long control = ogrnNum % 11; // находим остаток от деления на 11
					// This subtraction keeps only the last digit of the remainder: 10 becomes 0,
					// 11 becomes 1 and 12 becomes 2. The 12 case can occur only in the
					// 15-character branch.
					if (control > 9) // Если остаток более 9, то контрольное число равно остатку от деления на 10
						control -= (control / 10 * 10);
					
					long control1;
					if (long.TryParse(ogrn.Substring(12, 1), out control1))
				        if (control1 == control)
				            return true;					
				}
			}
			else if (ogrn.Length == 15)
			{
				long ogrnNum;
				if (long.TryParse(ogrn.Substring(0, 14), out ogrnNum))
				{
					//Вычисляем контрольноц число
					long control = ogrnNum % 13; // находим остаток от деления на 13
					// The same reduction as in the 13-character branch, applied to a remainder
					// modulo 13.
					if (control > 9) // Если остаток более 9, то контрольное число равно остатку от деления на 10
						control -= (control / 10 * 10);
					
					long control1;
					if (long.TryParse(ogrn.Substring(14, 1), out control1))
				        if (control1 == control)
				            return true;
					
				}
			}
			// Reached for wrong lengths, unparsable prefixes or check digits, and mismatched check
			// digits.
			return false;
		}		        
        #endregion
	}
}
