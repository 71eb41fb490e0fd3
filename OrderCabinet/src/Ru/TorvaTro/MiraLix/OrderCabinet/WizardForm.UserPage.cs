/*
 * Builds the user-and-certificate page of the wizard from the loaded order. For each product that
 * has a loaded suborder it makes one grid row, and picks its status text, action label and action
 * enum from the suborder's workflow type and current step. While doing so it counts the products
 * that need issuing ("together") and those that have reached a finished state ("doneCount"). After
 * the loop it hands the rows to the grid, refreshes the edit buttons and sets the page's Next and
 * Back permissions from those counts and flags. Context.LoadOrder must succeed first, because
 * every later step reads Context.Order.
 */
using System;
using System.Collections.Generic;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.WorkFlowEngine;


namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class WizardForm
    {
        #region Страница пользователей

        /// <summary>
        ///     Заполнение страницы выпуска сертификатов
        /// </summary>
        private void FillUserPage()
        {
            // Counts products whose IssueType is not None. A product whose suborder fails to load
            // is still counted here but can never add to doneCount, so one such product keeps Next
            // from being enabled by this method.
            int together = 0;
            // doneCount is raised only in the branches counted as done: connected to EDO,
            // workflow ended without accreditation, SIM finished, AstralPu12 step 4000. It is
            // kept only for products whose IssueType is not None.
            int doneCount = 0;
            // Set when any row offers a non-qualified certificate. It only turns on inside the
            // loop, and at the end it forces Next off.
            var isNonEdo = false;
            // If the order cannot be loaded, the method returns before touching the grid, the
            // buttons or the Next and Back flags, so the page keeps its previous state.
            if (!Context.LoadOrder(this)) return;
            // Rows for the grid. A product gets a row only when its suborder loads.
            var suborders = new List<OlvUser>();
            // Takes the contract of the first loaded suborder. Once set, later suborders do not
            // replace it.
            ContragentContract contract = null;
            // With no products the loop is skipped: the grid gets an empty list and "together"
            // stays 0, so Next is not enabled here.
            if (Context.Order.ProductsOrServices != null)
                foreach (OrderProduct parentproduct in Context.Order.ProductsOrServices)
                {
                    if (parentproduct.IssueType != IssueType.None) together++;
                    // Snapshot of doneCount before this product. It lets the product's increments
                    // be undone below when its IssueType is None, whatever branch it went through.
                    var doneBefore = doneCount;


                    // Reassigned for every product once its suborder loads. It is read only by the
                    // wait-for-data branches.
                    var IsUser = false;
                    // The suborder is found by the parent product's ProductionId. When it is null
                    // the whole product is skipped, with no row and no done count.
                    Order suborder = LoadSubOrder(parentproduct.ProductionId);
                    if (suborder != null)
                    {
                        if (contract == null) contract = suborder.Contract;
                        // The matching product inside the suborder is found by the parent
                        // product's N. Its User, Certificate, IssueType and ProductSku drive the
                        // row from here on.
                        OrderProduct subproduct = suborder.ProductsOrServices.GetOrderProduct(parentproduct.N);
                        // Each row starts with the OlvUser defaults. Any step that no branch below
                        // matches leaves UserStatus, Action and ActionEnum at those defaults.
                        var item = new OlvUser();

                        item.Files = "Просмотреть";
                        // N comes from the subproduct, but ProductionId comes from the parent
                        // product. That pairing is what identifies the suborder line again later.
                        item.N = subproduct.N;
                        item.ProductionId = parentproduct.ProductionId;
                        item.Product = subproduct.Product.Name;

                        // Button starts at 0. It becomes 2 for certificate templates 2 or 3, and
                        // the EDO registration branches can then overwrite it with 1, because they
                        // run after this assignment.
                        item.Button = 0;
                        // SKPNumber stays empty unless the subproduct has both a ProductSku and a
                        // Token. When both exist it holds the token Id as text.
                        item.SKPNumber = string.Empty;
                        if (subproduct.ProductSku != null && subproduct.ProductSku.Token != null)
                        {
                            item.SKPNumber = subproduct.ProductSku.Token.Id.ToString();
                        }

                        // The single "|" evaluates both Id comparisons. The condition is true for
                        // template Id 2 or 3, and only when a template is set.
                        if (parentproduct.CertificateTemplate != null &&
                            (parentproduct.CertificateTemplate.Id == 2 | parentproduct.CertificateTemplate.Id == 3))
                            item.Button = 2; //субьекту выпускается "авторизационный" ключ без привязки.
                        // Products without the sku_ta_gost_es ingredient show "user not required"
                        // when no user is attached. Products with it show "user not created". A
                        // present user is shown by name in both cases.
                        if (parentproduct.Product.Ingredients.GetProductIngredientByComponentId(ComponentId.sku_ta_gost_es) == null)
                            item.User = subproduct.User == null ? "Пользователь не требуется" : subproduct.User.Name;
                        else
                        item.User = subproduct.User == null ? "Пользователь не создан" : subproduct.User.Name;

                        // The container name is copied only when the parent product has a
                        // certificate. Otherwise it keeps its default.
                        if (parentproduct.Certificate != null)
                            item.CertificateContainerName = parentproduct.Certificate.ContainerName;
                        // True when the subproduct has no user yet. The wait-for-data branches
                        // then offer CreateNew, and Edit when a user already exists.
                        IsUser = subproduct.User == null;
                        // The workflow Id selects one of the step tables below: UcStroyLegally,
                        // UcStroyPhysically, Sim, FenlelixSim, AstralPu12 or Cri. Any other
                        // workflow falls through to the row saying certificate issue is not
                        // provided.
                        if (suborder.WorkFlow.Id == (int) WorkFlowTypes.UcStroyLegally)
                        {
                            // While mail is being sent, the row shows the status with no action
                            // available.
                            if (suborder.CurrentStep.Id == SolvelinSteps.SendUcMail)
                            {
                                item.UserStatus = "Отправка почты *** ";
                                item.ActionEnum = OlvUserAction.None;
                                item.Action = "";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.WaitCertificateData)
                            {
                                item.UserStatus = "Ожидание данных пользователя";
                                if (IsUser)
                                {
                                    item.ActionEnum = OlvUserAction.CreateNew;
                                    item.Action = "Создать";
                                }
                                else
                                {
                                    item.ActionEnum = OlvUserAction.Edit;
                                    item.Action = "Редактировать";
                                }
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.ReviewCertificatereQuest ||
                                     suborder.CurrentStep.Id == SolvelinSteps.WaitingCertificateIssue ||
                                     suborder.CurrentStep.Id == SolvelinSteps.SmToCheckCertificateRequest ||
                                     suborder.CurrentStep.Id == SolvelinSteps.SmToCheckCertificateRequestAfterCheckPayment)
                            {
                                // All four review steps show the same "checking user" status with
                                // a View action.
                                item.UserStatus = "Проверка пользователя";
                                item.ActionEnum = OlvUserAction.View;
                                item.Action = "Просмотреть";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.WaitingPaperdocs)
                            {
                                item.UserStatus = "Ожидание бумажных документов";
                                item.ActionEnum = OlvUserAction.View;
                                item.Action = "Просмотреть";
                            }
                            else if (suborder.CurrentStep.Id == 1750 || suborder.CurrentStep.Id == 1800 || suborder.CurrentStep.Id == 1900)
                            {
                                if (subproduct.IssueType == IssueType.Auto)
                                {
                                    // In both the accredited and non-accredited arms the result
                                    // depends only on whether CertificateBase64 is empty. Empty
                                    // gives View with "not yet issued". Otherwise the row asks the
                                    // user to install the certificate with IssueMainCert.
                                    if (IsSubOrderAccredited(subproduct))
                                    {
                                        if (subproduct.Certificate.CertificateBase64.IsNullOrEmpty())
                                        {
                                            item.UserStatus = "Сертификат еще не выпущен";
                                            item.ActionEnum = OlvUserAction.View;
                                            item.Action = "Просмотреть";
                                        }
                                        else
                                        {
                                            item.UserStatus = "Установите выпущенный сертификат";
                                            item.Action = "Установить";
                                            item.ActionEnum = OlvUserAction.IssueMainCert;
                                        }
                                    }
                                    else
                                    {
                                        if (subproduct.Certificate.CertificateBase64.IsNullOrEmpty())
                                        {
                                            item.UserStatus = "Сертификат еще не выпущен";
                                            item.ActionEnum = OlvUserAction.View;
                                            item.Action = "Просмотреть";
                                        }
                                        else
                                        {
                                            item.UserStatus = "Установите выпущенный сертификат";
                                            item.Action = "Установить";
                                            item.ActionEnum = OlvUserAction.IssueMainCert;
                                        }
                                    }
                                }
                                else if (subproduct.IssueType == IssueType.NeedExternal)
                                {
                                    // For NeedExternal, the absence of an IssueAllowDate means the
                                    // original documents are still being checked. Once a date is
                                    // set, the row offers issuing with IssueByServiceCert.
                                    if (subproduct.Certificate.IssueAllowDate == null)
                                    {
                                        item.UserStatus = "Проверка полученных оригиналов документов";
                                        item.ActionEnum = OlvUserAction.View;
                                        item.Action = "Просмотреть";
                                    }
                                    else
                                    {
                                        item.UserStatus = "Выпуск сертификата";
                                        item.Action = "Выпустить";
                                        item.ActionEnum = OlvUserAction.IssueByServiceCert;
                                    }
                                }
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.RegisterToEdoSf)
                            {
                                item.UserStatus = "Подключиться к ЭДО СФ";
                                item.ActionEnum = OlvUserAction.RegisterEdoSf;
                                // Button 1 is set on every EDO registration row in this workflow.
                                // It replaces a 2 set earlier for templates 2 and 3.
                                item.Button = 1;
                                item.Action = "Подключить";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.ManagerRegisterToEdoSf ||
                                     suborder.CurrentStep.Id == SolvelinSteps.SubscriberRegisterToEdoSf ||
                                     suborder.CurrentStep.Id == SolvelinSteps.UCRegisterToEdoSf)
                            {
                                item.UserStatus = "Просмотреть статус регистрации в ЭДО СФ";
                                item.ActionEnum = OlvUserAction.RegisterEdoSf;
                                item.Button = 1;
                                item.Action = "Просмотр";
                            }
                        else if (suborder.CurrentStep.Id == SolvelinSteps.ConnectedToEdoSf11 ||
                                 suborder.CurrentStep.Id == SolvelinSteps.ConnectedToEdoSf)
                        {
                            // A non-qualified certificate is offered when the order is not Free
                            // and either the external system is Astral or Rts, or the product
                            // needs a free certificate. For example, with ExternalSystem Rts and
                            // Free false, this row gets CreateNonQualifiedCertificate, doneCount
                            // goes up by 1 and isNonEdo makes Next disabled at the end.
                            if ((Context.Order.ExternalSystem == ExternalSystemType.Astral ||
                                 Context.Order.ExternalSystem == ExternalSystemType.Rts
                                 || parentproduct.NeedFreeCertificate) && !Context.Order.Free)
                            {
                                isNonEdo = true;
                                item.UserStatus = "Кликните для выпуска неквалифицированного сертификата";
                                item.ActionEnum = OlvUserAction.CreateNonQualifiedCertificate;
                                item.Action = "Кликните для выпуска неквалифицированного сертификата";
                                doneCount++;
                            }
                            else
                            {
                                item.UserStatus = "Подключен к ЭДО";
                                item.ActionEnum = OlvUserAction.None;
                                item.Action = "";
                                doneCount++;
                            }
                        }
                        else if (suborder.CurrentStep.Id == SolvelinSteps.WorkFlowEnded)
                            {
                                // A finished workflow counts as done only when the subproduct is
                                // not accredited. An accredited one is still offered EDO
                                // registration and is not counted, so Next stays off until that
                                // step is reached.
                                if (IsSubOrderAccredited(subproduct))
                                {
                                    item.UserStatus = "Подключиться к ЭДО СФ";
                                    item.ActionEnum = OlvUserAction.RegisterEdoSf;
                                    item.Button = 1;
                                    item.Action = "Подключить";
                                }
                                else
                                {
                                    item.UserStatus = "Сертификат выпущен и установлен";
                                    item.ActionEnum = OlvUserAction.None;
                                    item.Action = "";
                                    doneCount++;
                                }
                            }
                        }
                        else if (suborder.WorkFlow.Id == (int) WorkFlowTypes.UcStroyPhysically)
                        {
                            if (suborder.CurrentStep.Id == SolvelinSteps.NotifyUserUc)
                            {
                                item.UserStatus = "Обратитесь в УЦ: Сервер подготоваливает заявку";
                                item.ActionEnum = OlvUserAction.None;
                                item.Action = "";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.WaitUserData)
                            {
                                item.UserStatus = "Ожидание данных пользователя";
                                if (IsUser)
                                {
                                    item.ActionEnum = OlvUserAction.CreateNew;
                                    item.Action = "Создать";
                                }
                                else
                                {
                                    item.ActionEnum = OlvUserAction.Edit;
                                    item.Action = "Редактировать";
                                }
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.ReviewCertificatereQuest ||
                                     suborder.CurrentStep.Id == SolvelinSteps.SmReviewCertificatereQuestionary ||
                                     suborder.CurrentStep.Id == SolvelinSteps.SmToCheckCertificateRequest ||
                                     suborder.CurrentStep.Id == SolvelinSteps.SmToCheckCertificateRequestAfterCheckPayment)
                            {
                                item.UserStatus = "Проверка пользователя";
                                item.ActionEnum = OlvUserAction.View;
                                item.Action = "Просмотреть";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.WaitingPaperdocs)
                            {
                                item.UserStatus = "Ожидание бумажных документов";
                                item.ActionEnum = OlvUserAction.View;
                                item.Action = "Просмотреть";
                            }
                            else if (suborder.CurrentStep.Id == 1750 ||
                                     suborder.CurrentStep.Id == 1800 ||
                                     suborder.CurrentStep.Id == 1900)
                            {
                                // As in the legal table, both arms give View when
                                // CertificateBase64 is empty and Install otherwise. The difference
                                // is that the action here is ReIssueCert.
                                if (IsSubOrderAccredited(subproduct))
                                {
                                    if (subproduct.Certificate.CertificateBase64.IsNullOrEmpty())
                                    {
                                        item.UserStatus = "Сертификат еще не выпущен";
                                        item.ActionEnum = OlvUserAction.View;
                                        item.Action = "Просмотреть";
                                    }
                                    else
                                    {
                                        item.UserStatus = "Установите выпущенный сертификат";
                                        item.Action = "Установить";
                                        item.ActionEnum = OlvUserAction.ReIssueCert;
                                    }
                                }
                                else
                                {
                                    if (subproduct.Certificate.CertificateBase64.IsNullOrEmpty())
                                    {
                                        item.UserStatus = "Сертификат еще не выпущен";
                                        item.ActionEnum = OlvUserAction.View;
                                        item.Action = "Просмотреть";
                                    }
                                    else
                                    {
                                        item.UserStatus = "Установите выпущенный сертификат";
                                        item.Action = "Установить";
                                        item.ActionEnum = OlvUserAction.ReIssueCert;
                                    }
                                }
                            }
                          else  if (suborder.CurrentStep.Id == SolvelinSteps.RegisterToEdoSf)
                            {
                                item.UserStatus = "Подключиться к ЭДО СФ";
                                item.ActionEnum = OlvUserAction.RegisterEdoSf;
                                item.Button = 1;
                                item.Action = "Подключить";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.ManagerRegisterToEdoSf ||
                                     suborder.CurrentStep.Id == SolvelinSteps.SubscriberRegisterToEdoSf ||
                                     suborder.CurrentStep.Id == SolvelinSteps.UCRegisterToEdoSf)
                            {
                                item.UserStatus = "Просмотреть статус регистрации в ЭДО СФ";
                                item.ActionEnum = OlvUserAction.RegisterEdoSf;
                                item.Button = 1;
                                item.Action = "Просмотр";
                            }
                        else if (suborder.CurrentStep.Id == SolvelinSteps.ConnectedToEdoSf ||
                                 suborder.CurrentStep.Id == SolvelinSteps.ConnectedToEdoSf11)
                        {
                            // The same non-qualified rule as in the legal table, with the same
                            // effect on doneCount and isNonEdo.
                            if ((Context.Order.ExternalSystem == ExternalSystemType.Astral ||
                                 Context.Order.ExternalSystem == ExternalSystemType.Rts || parentproduct.NeedFreeCertificate) && !Context.Order.Free)
                            {
                                isNonEdo = true;
                                item.UserStatus = "Кликните для выпуска неквалифицированного сертификата";
                                item.ActionEnum = OlvUserAction.CreateNonQualifiedCertificate;
                                item.Action = "Кликните для выпуска неквалифицированного сертификата";
                                doneCount++;
                            }
                            else
                            {
                                item.UserStatus = "Подключен к ЭДО";
                                item.ActionEnum = OlvUserAction.None;
                                item.Action = "";
                                doneCount++;
                            }
                        }
                        else if (suborder.CurrentStep.Id == SolvelinSteps.WorkFlowEnded)
                            {
                                // As in the legal table, an accredited subproduct at WorkFlowEnded
                                // goes back to EDO registration and is not counted as done.
                                if (IsSubOrderAccredited(subproduct))
                                {
                                    item.UserStatus = "Подключиться к ЭДО СФ";
                                    item.ActionEnum = OlvUserAction.RegisterEdoSf;
                                    item.Button = 1;
                                    item.Action = "Подключить";
                                }
                                else
                                {
                                    item.UserStatus = "Сертификат выпущен и установлен";
                                    item.ActionEnum = OlvUserAction.None;
                                    item.Action = "";
                                    doneCount++;
                                }
                            }
                        }
                        else if (suborder.WorkFlow.Id == (int) WorkFlowTypes.Sim)
                        {
                            if (suborder.CurrentStep.Id == SolvelinSteps.NotifyUserUc)
                            {
                                item.UserStatus = "Обратитесь в УЦ: Сервер подготоваливает заявку";
                                item.ActionEnum = OlvUserAction.None;
                                item.Action = "";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.WaitUserData)
                            {
                                item.UserStatus = "Ожидание данных пользователя";
                                if (IsUser)
                                {
                                    item.ActionEnum = OlvUserAction.CreateNew;
                                    item.Action = "Создать";
                                }
                                else
                                {
                                    item.ActionEnum = OlvUserAction.Edit;
                                    item.Action = "Редактировать";
                                }
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.SmReviewCertificatereQuestionary)
                            {
                                item.UserStatus = "Проверка пользователя";
                                item.ActionEnum = OlvUserAction.View;
                                item.Action = "Просмотреть";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.WaitingPaperdocs)
                            {
                                item.UserStatus = "Ожидание бумажных документов";
                                item.ActionEnum = OlvUserAction.View;
                                item.Action = "Просмотреть";
                            }
                            else if ((suborder.CurrentStep.Id >= SolvelinSteps.AskDocuments &&
                                      suborder.CurrentStep.Id <= SolvelinSteps.ConformationBySimInBockState) ||
                                     (suborder.CurrentStep.Id >= SolvelinSteps.CheckDocumentsByRa &&
                                      suborder.CurrentStep.Id < SolvelinSteps.ActivateSimNw))
                            {
                                item.UserStatus = "Проверка пользователя";
                                item.ActionEnum = OlvUserAction.View;
                                item.Action = "Просмотреть";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.ActivateSimNw)
                            {
                                // At ActivateSimNw the row offers ActivateSim. The Sim table has
                                // no EDO steps, so WorkFlowEnded is its only done state.
                                item.UserStatus = "Выпуск авторизационного сертификата";
                                item.ActionEnum = OlvUserAction.ActivateSim;
                                item.Action = "Выпустить";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.WorkFlowEnded)
                            {
                                item.UserStatus = "Сертификат выпущен и установлен";
                                item.ActionEnum = OlvUserAction.None;
                                item.Action = "";
                                doneCount++;
                            }
                        }
                        else if (suborder.WorkFlow.Id == (int) WorkFlowTypes.FenlelixSim)
                        {
                            if (suborder.CurrentStep.Id == SolvelinSteps.NotifyUserUc)
                            {
                                item.UserStatus = "Обратитесь в УЦ: Сервер подготоваливает заявку";
                                item.ActionEnum = OlvUserAction.None;
                                item.Action = "";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.WaitUserData)
                            {
                                item.UserStatus = "Ожидание данных пользователя";
                                if (IsUser)
                                {
                                    item.ActionEnum = OlvUserAction.CreateNew;
                                    item.Action = "Создать";
                                }
                                else
                                {
                                    item.ActionEnum = OlvUserAction.Edit;
                                    item.Action = "Редактировать";
                                }
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.SmReviewCertificatereQuestionary)
                            {
                                item.UserStatus = "Проверка пользователя";
                                item.ActionEnum = OlvUserAction.View;
                                item.Action = "Просмотреть";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.WaitingPaperdocs)
                            {
                                item.UserStatus = "Ожидание бумажных документов";
                                item.ActionEnum = OlvUserAction.View;
                                item.Action = "Просмотреть";
                            }
                            else if (suborder.CurrentStep.Id >= SolvelinSteps.CheckDocumentsByRa &&
                                     suborder.CurrentStep.Id < SolvelinSteps.ActivateSimNw)
                            {
                                item.UserStatus = "Проверка пользователя";
                                item.ActionEnum = OlvUserAction.View;
                                item.Action = "Просмотреть";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.ActivateSimNw)
                            {
                                item.UserStatus = "Активация SIM-апплета";
                                item.ActionEnum = OlvUserAction.ActivateSim;
                                item.Action = "Выпустить";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.WorkFlowEnded)
                            {
                                item.UserStatus = "Готово";
                                item.ActionEnum = OlvUserAction.None;
                                item.Action = "";
                                doneCount++;
                            }
                        }
                       else if (suborder.WorkFlow.Id == (int)WorkFlowTypes.AstralPu12)
                        {
                            // AstralPu12 rows never set Button. Step 3900 is matched as a literal
                            // number together with the three registration steps.
                            if (suborder.CurrentStep.Id == SolvelinSteps.RegisterToEdoSf)
                            {
                                item.UserStatus = "Подключиться к ЭДО СФ";
                                item.ActionEnum = OlvUserAction.RegisterEdoSf;
                                item.Action = "Подключить";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.ManagerRegisterToEdoSf ||
                                     suborder.CurrentStep.Id == SolvelinSteps.SubscriberRegisterToEdoSf ||
                                     suborder.CurrentStep.Id == SolvelinSteps.UCRegisterToEdoSf ||
                                     suborder.CurrentStep.Id == 3900)
                            {
                                item.UserStatus = "Просмотреть статус регистрации в ЭДО СФ";
                                item.ActionEnum = OlvUserAction.RegisterEdoSf;
                                item.Action = "Просмотр";
                            }
                            else if (suborder.CurrentStep.Id == SolvelinSteps.ConnectedToEdoSf)
                            {
                                item.UserStatus = "Подключен к ЭДО";
                                item.ActionEnum = OlvUserAction.None;
                                item.Action = "";
                                doneCount++;
                            }
                        }
                        else if (suborder.WorkFlow.Id == (int)WorkFlowTypes.Cri)
                        {
                            // Step 1450 asks for issue. Every other step shows only whether a
                            // certificate body exists. No Cri step raises doneCount.
                            if (suborder.CurrentStep.Id == 1450)
                            {
                                // IssueCriCert is used both for issuing at step 1450 and for
                                // installing an issued certificate below. The status and label
                                // tell the two cases apart.
                                item.UserStatus = "Выпуск сертификата";
                                item.Action = "Выпустить";
                                item.ActionEnum = OlvUserAction.IssueCriCert;
                            }
                            else
                            {
                                if (subproduct.Certificate.CertificateBase64.IsNullOrEmpty())
                                {
                                    item.UserStatus = "Сертификат еще не выпущен";
                                    item.ActionEnum = OlvUserAction.View;
                                    item.Action = "Просмотреть";
                                }
                                else
                                {
                                    item.UserStatus = "Установите выпущенный сертификат";
                                    item.Action = "Установить";
                                    item.ActionEnum = OlvUserAction.IssueCriCert;
                                }
                            }
                        }
                        else
                        {
                            // Rows of any other workflow are never counted as done. If such a
                            // product has an IssueType other than None, together can never equal
                            // doneCount, so Next is not enabled by this method.
                            item.UserStatus = "По данному продукту выпуск сертификата не предусмотрен.";
                            item.ActionEnum = OlvUserAction.None;
                            item.Action = "";
                        }

                        // Undoes any increment for products that need no issue, so doneCount only
                        // counts products already counted in "together". For example, 3 products
                        // with 1 None and the other 2 finished give together = 2 and doneCount =
                        // 2.
                        if (parentproduct.IssueType == IssueType.None) doneCount = doneBefore;
                        // Added after all status fields are set, so the grid gets finished rows.
                        suborders.Add(item);
                    }
                }


            // Gives the collected rows to the grid. An empty list is passed when no suborder
            // loaded.
            FillFastOlv(suborders);

            // Called after the grid is filled, so it works on the rows just built.
            SetUserEditButtons();
            // Next is only switched on here, never off. When not every issuing product is done,
            // AllowNext keeps whatever value it had before. Requiring together > 0 keeps an order
            // with no issuing products from enabling Next.
            if (together > 0 && together == doneCount)
            {
                wizardPageUser.AllowNext = true;
            }

            // This runs after the enable above, so a single row offered a non-qualified
            // certificate keeps Next disabled, even though that row was also counted in
            // doneCount.
            if (isNonEdo) wizardPageUser.AllowNext = false;
            // Back is disabled only when IsFizikKvalif() returns true and the order is Free. In
            // every other case it is allowed.
            wizardPageUser.AllowBack = !(IsFizikKvalif() && Context.Order.Free);
        }

        #endregion
    }
}
