/*
 * Each PDF test builds one report renderer from fixed Russian sample data, saves it as a PDF in a
 * temporary folder, reads the text back with the external pdftotext tool and asserts that chosen
 * strings appear. The shared builders User, Org, Contract and Signer supply most inputs. Many
 * expected strings are declined forms of the input names and titles (genitive, dative, accusative,
 * instrumental), so these tests also show that a renderer passes its data through declension.
 * Separate tests call DeclensionBLL directly for each grammatical case and check that a barcode
 * drawn by BarcodeLib decodes back through ZXing. The PDF tests need pdftotext to be on the path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PadegNet;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Reports;
using RU.TorvaTro.MiraLix.Pdf;
using Xunit;
using ExUser = RU.TorvaTro.MiraLix.Pdf.Ex.User;

namespace OrderCabinet.Tests
{
    /// <summary>004: every renderer writes a PDF that carries its data; declension and barcode stand-ins.</summary>
    public class PdfTests
    {
        /// <summary>
        /// Directory.CreateDirectory returns the existing folder when it is already there, so every
        /// run reuses the same folder. Static initializers run in textual order, so Dir must stay
        /// above Png: MakePng combines Dir into its path and would get null if the order were
        /// swapped.
        /// </summary>
        private static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pdftests")).FullName;
        /// <summary>
        /// This one image path is passed to every renderer argument that wants a logo or signature
        /// picture.
        /// </summary>
        private static readonly string Png = MakePng();

        private static string MakePng()
        {
            // The fixed name means each run overwrites the same file instead of adding new ones.
            string path = Path.Combine(Dir, "logo-zenvenex.png");
            // The pixels are never checked; the renderers only need a readable 20 by 20 PNG file
            // at this path.
            using (var bmp = new Bitmap(20, 20))
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        /// <summary>Renders, reads the text back and checks each expected string.</summary>
        private static void AssertPdf(AbstractRender render, params string[] expected)
        {
            // A GUID name ensures a check can never read a PDF left behind by an earlier run or
            // another test.
            string pdf = Path.Combine(Dir, Guid.NewGuid() + ".pdf");
            render.Save(pdf);
            string text = Text(pdf);
            // The file is deleted before the asserts, so a failed Contains does not leave it
            // behind; if Save or Text throws, the file stays in Dir.
            File.Delete(pdf);
            // Each expected string is a plain substring of the folded text, so a phrase that the
            // PDF breaks across lines still matches, because the break has become a single space.
            foreach (string s in expected)
                Assert.Contains(s, text);
        }

        /// <summary>The text of a PDF file read back with pdftotext, whitespace folded.</summary>
        internal static string Text(string pdf)
        {
            // -enc UTF-8 keeps the Cyrillic text intact, the trailing "-" sends the text to
            // standard output instead of a .txt file, and the quotes protect a temp path that
            // contains spaces. Redirecting output needs UseShellExecute = false.
            var psi = new ProcessStartInfo("pdftotext", "-enc UTF-8 \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false, StandardOutputEncoding = System.Text.Encoding.UTF8 };
            string text;
            // The output is read to its end before WaitForExit, so a large text cannot fill the
            // pipe and leave both processes waiting on each other.
            using (var p = Process.Start(psi)) { text = p.StandardOutput.ReadToEnd(); p.WaitForExit(); }
            // For example "Фамилия\n  Сидорова" becomes "Фамилия Сидорова", the form the
            // assertions use.
            return Regex.Replace(text, @"\s+", " ");
        }

        /// <summary>
        /// Every field is filled, so any renderer finds a value for whatever it reads. The female
        /// name and Gender "Ж" make declined forms take feminine endings, e.g. "Сидоровой Анне
        /// Ивановне" in the dative. Fixed dates keep the output stable from run to run.
        /// </summary>
        private static ExUser User(ExternalSystemType system = ExternalSystemType.Etran) => new ExUser
        {
            City = "Москва", OrgShortName = "ООО Ромашка", OrgFullName = "Общество Ромашка", OrgInn = "7701234567",
            BossTitle = "Генеральный директор", BossName = "Петров Пётр Петрович", BossPower = "Устав",
            UserName = "Сидорова Анна Ивановна", Snils = "11223344595", UserPassportSn = "4510 123456",
            UserPassportIssuerAndDate = "ОВД Арбат 01.02.2010", UserWarrantDateFrom = new DateTime(2024, 1, 1),
            UserWarrantDateTo = new DateTime(2025, 1, 1), ExSystem = system, OrderNumber = "12345",
            CertificateRequestB64 = Convert.ToBase64String(new byte[] { 48, 3, 2, 1, 5 }), RequestCreateDate = new DateTime(2024, 1, 1),
            RequestLiveUntil = new DateTime(2025, 1, 1), Gender = "Ж", BirthDate = new DateTime(1990, 5, 6), PassportIssuerCode = "770-001",
            Phone = "+74951234567", IsLegal = true, IsQualified = true,
            UserDn = new Dictionary<string, string>
            {
                ["CN"] = "Сидорова Анна Ивановна", ["SN"] = "Сидорова", ["G"] = "Анна Ивановна", ["GN"] = "Анна Ивановна", ["T"] = "Бухгалтер",
                ["O"] = "ООО Ромашка", ["OU"] = "Бухгалтерия", ["C"] = "RU", ["S"] = "77 Москва", ["L"] = "Москва", ["STREET"] = "ул. Ленина, 1",
                ["E"] = "anna@example.ru", ["INN"] = "770123456789", ["INNLE"] = "7701234567", ["OGRN"] = "1027700000001",
                ["OGRNIP"] = "304770000000001", ["SNILS"] = "11223344595", ["UN"] = "Сидорова"
            }
        };

        /// <summary>
        /// The boss name, title and power document are the values the ZOP tests expect in declined
        /// form.
        /// </summary>
        private static Contragent Org() => new Contragent
        {
            FullName = "Общество Ромашка", ShortName = "ООО Ромашка", Inn = "7701234567", Ogrn = "1027700000001",
            BossName = "Петров Пётр Петрович", BossTitle = "Генеральный директор", BossPowerDoc = "Устав",
            LegalInfo = new ContragentLegalInfo { Kpp = "770101001" },
            Addresses = new AddressCollection(new[] { new Address { Type = AddressType.Legal, Text = "Москва, ул. Ленина, 1" } })
        };

        /// <summary>
        /// Number "Д-777" is the string the act and ZOP tests search for.
        /// </summary>
        private static ContragentContract Contract() => new ContragentContract { Number = "Д-777", Date = new DateTime(2024, 3, 4), Barcode = 555 };
        /// <summary>
        /// Both signature images point to the same generated PNG.
        /// </summary>
        private static ActSigner Signer() => new ActSigner { Name = "Кузнецов К.К.", Title = "Директор", SignatureImage = Png, ActSignatureImage = Png };

        /// <summary>
        /// The only product is a service costing 1000 without VAT, yet the test expects "1200" to
        /// appear. This means it checks an amount the renderer works out, not one copied from the
        /// input.
        /// </summary>
        [Fact] public void Akt_Render() => AssertPdf(new Akt_Render(new Order
        {
            Contragent = Org(), Contract = Contract(), Act = new OrderAct { Barcode = 4242, Date = new DateTime(2024, 2, 3), CreateDate = new DateTime(2024, 2, 3) },
            Bills = new OrderBillCollection(new[] { new OrderBill { KZK = "KZK-9" } }), BillAndPaymentOwner = new BillAndPaymentOwner { Id = 1 },
            ProductsOrServices = new OrderProductCollection(new[] { new OrderProduct { User = new Ru.TorvaTro.MiraLix.Classes.User(), Product = new Product { Id = 1, IsService = true, CostWithoutVat = 1000m, Ingredients = new ProductIngredientCollection() } } })
        }, Signer(), new Reglament { Prefix = "РГ", CreateDate = new DateTime(2020, 1, 1) }, true, "Кузнецов К.К.", Dir, true), "KZK-9", "Общество Ромашка", "Д-777", "1200");

        /// <summary>
        /// Only the issuer part of "ОВД Арбат 01.02.2010" is expected, so the check passes whether
        /// or not the date is printed next to it; "Фамилия Сидорова" is a label and value joined by
        /// whitespace folding.
        /// </summary>
        [Fact] public void AppForPhisUser_New_Qualified() => AssertPdf(new AppForPhisUser_New_Qualified(User(), Dir, null, null, Dir), "Фамилия Сидорова", "ОВД Арбат");
        /// <summary>
        /// Expects the user's full name in the instrumental case and the short form, surname plus
        /// initials.
        /// </summary>
        [Fact] public void AppForPhisUser_Qualified() => AssertPdf(new AppForPhisUser_Qualified(User(), Dir), "Сидоровой Анной Ивановной", "Сидорова А.И.");
        [Fact] public void AppForPhisUser_Render() => AssertPdf(new AppForPhisUser_Render(User(), Dir), "Сидорова А.И.", "4510 123456");
        /// <summary>
        /// The boss title and name must appear in the genitive and the user's name in the dative.
        /// </summary>
        [Fact] public void AppForServiceCert_Render() => AssertPdf(new AppForServiceCert_Render(User(), Dir, null), "Генерального директора", "Петрова Петра Петровича", "Сидоровой Анне Ивановне");
        /// <summary>
        /// "PKCS#10" and "152-ФЗ" do not come from the user data; they are fixed text that the
        /// blank must contain.
        /// </summary>
        [Fact] public void AppForUserWithoutQ_Render() => AssertPdf(new AppForUserWithoutQ_Render(User()), "ООО Ромашка", "Сидорова А.И.", "PKCS#10", "152-ФЗ");
        /// <summary>
        /// Both string arguments are expected to be printed unchanged.
        /// </summary>
        [Fact] public void AppForUser_Dealer_Render() => AssertPdf(new AppForUser_Dealer_Render(User(), "W-31", "8970100000000000001"), "W-31", "8970100000000000001", "Сидорова А.И.");
        [Fact] public void AppForUser_ExpressEP_Render() => AssertPdf(new AppForUser_ExpressEP_Render(User(), "W-32"), "W-32", "Сидорова А.И.");
        /// <summary>
        /// "Устава" is the genitive of the BossPower value "Устав".
        /// </summary>
        [Fact] public void AppForUser_New_Qualified_Render() => AssertPdf(new AppForUser_New_Qualified_Render(User(), Dir, null, null, null, Dir), "Устава", "Сидорова");
        /// <summary>A passport issuer with no issue date at its end is printed whole.</summary>
        [Fact]
        public void AppForUser_New_Qualified_RenderIssuerWithoutDate()
        {
            var user = User();
            // The issuer text ends with no date, unlike the fixture's value, so the whole string
            // has to come through.
            user.UserPassportIssuerAndDate = "УФМС России по г. Москве";
            AssertPdf(new AppForUser_New_Qualified_Render(user, Dir, null, null, null, Dir), "УФМС России по г. Москве");
        }

        /// <summary>
        /// The user's name is expected in the accusative, "Сидорову Анну Ивановну".
        /// </summary>
        [Fact] public void AppForUser_Qualified_Render() => AssertPdf(new AppForUser_Qualified_Render(User(), Dir, null), "Генерального директора", "Петрова Петра Петровича", "Сидорову Анну Ивановну");
        [Fact] public void AppForUser_Render() => AssertPdf(new AppForUser_Render(User(), Dir, null), "ООО Ромашка", "Сидорова А.И.");
        /// <summary>
        /// All four optional arguments are null, so the blank must render without them.
        /// </summary>
        [Fact] public void AppForUser_Render_Three_Signes() => AssertPdf(new AppForUser_Render_Three_Signes(User(), Dir, null, null, null, null), "ООО Ромашка", "Сидорова А.И.");

        /// <summary>
        /// Of the many filled fields only the surname and the phone number string are checked.
        /// </summary>
        [Fact] public void ContractForProvisionOfMtsMobileServices() => AssertPdf(new ContractForProvisionOfMtsMobileServices(Png, new ContractForProvisionOfMtsMobileServicesData
        {
            CodeWord = "слово", TariffPlan = "Базовый", LastName = "Орлов", FirstName = "Олег", MiddleName = "Олегович", DateOfBirth = new DateTime(1980, 1, 2), IsMale = true,
            PlaceOfBirth = "Москва", Citizenship = "РФ", DocumentOfIdentity = "Паспорт", DocumentOfIdentitySerial = "4510", DocumentOfIdentityNumber = "123456",
            DocumentOfIdentityIssuer = "ОВД", DocumentOfIdentityIssuerDate = new DateTime(2010, 1, 1), DocumentOfIdentityIssuerCode = "770-001",
            RegistrationAddressIndex = "101000", RegistrationAddressKraiRepublic = "Москва", RegistrationAddressOblastDistrictCity = "Москва",
            RegistrationAddressStreetHouseApartment = "ул. Ленина, 1", InnOrForeignOrganizationCode = "7701234567", OrganizationFullName = "Общество Ромашка",
            OrganizationJuridicalAddress = "Москва", OrganizationAnotherName = "Ромашка", OrganizationFactualAddress = "Москва", Kpp = "770101001",
            Ogrn = "1027700000001", OgrnSerialAndNumber = "77 001", OgrnDate = new DateTime(2002, 1, 1), OgrnIssue = "ИФНС", SalePointCode = "SP1",
            CommercialRepresentative = "НИИАС", SalePointFio = "Продавцов П.П.", Iccid = "8970199", Msisdn = "9161234567", SimRegion = "Москва",
            NiiasBarcode = "777", ContractDate = new DateTime(2024, 5, 6), ContractPlace = "Москва", MtsBarcode = "888"
        }, Dir), "Орлов", "9161234567");

        [Fact] public void DeclarationForMtsForExchangeSimCard() => AssertPdf(new DeclarationForMtsForExchangeSimCard(Png, Png, Png, Png, new DeclarationToMtsForExchangeSimData
        {
            AbonentName = "Общество Ромашка", ContactPerson = "Орлов О.О.", PhoneNumnerForChange = "9167654321", BossPowerDoc = "Устав", DocConfirmAbonent = "Паспорт",
            Registration = "Москва", Email = "a@b.ru", ContactPhone = "9160000000", ICCID = "8970155", SellerCode = "S1", SellerName = "Продавцов", SellerOrg = "НИИАС"
        }), "Общество Ромашка", "Орлов О.О.");

        [Fact] public void DeclarationToMtsForAdditionEtranDigitalSignatureServices() => AssertPdf(new DeclarationToMtsForAdditionEtranDigitalSignatureServices(Png, new DeclarationToMtsForAdditionEtranDigitalSignatureServicesData
        {
            ContractNumber = "К-12", AbonentName = "Общество Ромашка", Inn = "7701234567", JuridicalAddress = "Москва", TitleAndFioOrFioAndPassportDataFirstRow = "Директор",
            TitleAndFioOrFioAndPassportDataSecondRow = "Петров П.П.", BossPowerDoc = "Устав", Email = "a@b.ru", ContactPhone = "9160000000", ContactPerson = "Орлов О.О.",
            PhoneNumbers = new List<string> { "9160000001" }, EmployeeFio = "Сотрудников С.С."
        }), "К-12", "Орлов О.О.");

        /// <summary>
        /// The dictionary of certificate holders is empty, so the statement has to render with no
        /// holder rows.
        /// </summary>
        [Fact] public void EdoSf_StatementOfParticipation() => AssertPdf(new EdoSf_StatementOfParticipation(new EdoSf_StatementOfParticipationData
        {
            OrganizationFullName = "Общество Ромашка", OrganizationInn = "7701234567", PersonRepresentingOrganizationPosition = "Генеральный директор",
            PersonRepresentingOrganizationFio = "Петров Пётр Петрович", PersonRepresentingOrganizationPowerDoc = "Устав",
            FioWithQualifiedCertificateDictionary = new Dictionary<string, Dictionary<string, string>>()
        }, Dir, null), "Генерального директора", "Петрова Петра Петровича", "Устава");

        [Fact] public void OrderOnTransferPaymentsTelvevan() => AssertPdf(new OrderOnTransferPaymentsTelvevan(new OrderOnTransferPaymentsTelvevanData
        { FioOrOrgName = "Общество Ромашка", Inn = "7701234567", PaymentAmount = "1500", PhoneNumber = "9163332211" }), "Общество Ромашка", "9163332211");

        [Fact] public void OrgCertsReport() => AssertPdf(new OrgCertsReport(new OrgCertsReportData
        { Inn = "7701234567", StatisticRows = new List<ReportCertOrder> { new ReportCertOrder { OrderId = 99, UserName = "Сидорова Анна Ивановна", CertType = "КЭП" } } }), "7701234567", "Сидорова");

        [Fact] public void OrgMap_Render() => AssertPdf(new OrgMap_Render(new ContragentMapInfo
        {
            FullName = "Общество Ромашка", ShortName = "ООО Ромашка", Inn = "7701234567", BankName = "Банк Тест", BossFio = "Петров Пётр Петрович",
            LegalAddress = new Address { Text = "Москва, ул. Ленина, 1" }, FactAddress = new Address { Text = "Москва, ул. Ленина, 1" },
            MailingAddress = new Address { Text = "Москва" }, DeliveryAddress = new Address { Text = "Москва" }
        }), "Общество Ромашка", "Банк Тест");

        /// <summary>
        /// The slashes around the short name are part of the expected text.
        /// </summary>
        [Fact] public void RequestBlank_Render() => AssertPdf(new RequestBlank_Render(User(), Dir), "Сидорова Анна Ивановна", "4510 123456", "/Сидорова А.И./");
        [Fact] public void SheetReview() => AssertPdf(new SheetReview(User(), Dir), "Сидорова Анна Ивановна");

        /// <summary>
        /// One row with one step whose header matches the only entry in Steps.
        /// </summary>
        [Fact] public void StepsReport() => AssertPdf(new StepsReport(new StepsReportData
        {
            From = new DateTime(2024, 1, 1), To = new DateTime(2024, 2, 1), Steps = new List<string> { "Проверка" },
            StatisticRows = new List<StatisticStatusesRow> { new StatisticStatusesRow { Fio = "Иванов И.И.", WorkflowName = "Выпуск", StepStatistics = new List<StepStatistic> { new StepStatistic { Header = "Проверка", Count = 7 } } } }
        }), "Иванов И.И.", "Выпуск");

        /// <summary>31 steps with the workflow column: a chunk boundary falls on the last step.</summary>
        [Fact]
        public void StepsReportLastStepOnAChunkBoundary()
        {
            // Each row's StepStatistics matches the Steps list one to one, with Count 1 each.
            var steps = Enumerable.Range(1, 31).Select(i => "Шаг " + i).ToList();
            // Only the last two headers are checked because the earlier ones are weak: "Шаг 3" is
            // part of "Шаг 30" and "Шаг 1" is part of "Шаг 10". A dropped final step shows up only
            // as a missing "Шаг 31".
            AssertPdf(new StepsReport(new StepsReportData
            {
                From = new DateTime(2024, 1, 1), To = new DateTime(2024, 2, 1), Steps = steps,
                StatisticRows = new List<StatisticStatusesRow> { new StatisticStatusesRow { Fio = "Иванов И.И.", WorkflowName = "Выпуск", StepStatistics = steps.Select(h => new StepStatistic { Header = h, Count = 1 }).ToList() } }
            }), "Шаг 30", "Шаг 31");
        }

        [Fact] public void Warrant_Dealer_Render() => AssertPdf(new Warrant_Dealer_Render(User()), "Генерального директора", "Петрова Петра Петровича", "Сидорову Анну Ивановну");
        [Fact] public void Warrant_Dealer_Render_bak() => AssertPdf(new Warrant_Dealer_Render_bak(User()), "Генерального директора", "Сидорову Анну Ивановну");
        [Fact] public void Warrant_Qualified2_Render() => AssertPdf(new Warrant_Qualified2_Render(User(), Dir, null), "Генерального директора", "Сидорову Анну Ивановну");
        [Fact] public void Warrant_Qualified_Render() => AssertPdf(new Warrant_Qualified_Render(User(), Dir, null), "Генерального директора", "Сидорову Анну Ивановну");
        [Fact] public void ZOP_Agent_Render() => AssertPdf(new ZOP_Agent_Render(Org(), Contract(), Signer(), true, Dir), "Д-777", "Генерального директора", "Петрова Петра Петровича");
        /// <summary>
        /// This renderer puts the boss in the dative, unlike ZOP_Agent_Render, which expects the
        /// genitive.
        /// </summary>
        [Fact] public void ZOP_Dealer_Render() => AssertPdf(new ZOP_Dealer_Render(Org(), Contract(), Signer(), true, Dir), "Д-777", "Петрову Петру Петровичу");
        [Fact] public void ZOP_EDO_Render() => AssertPdf(new ZOP_EDO_Render(Org(), Contract(), Signer(), true, "РГ-1", "01.01.2020", Dir), "Д-777", "Петрова Петра Петровича");
        [Fact] public void ZOP_Phis_Qualified_Render() => AssertPdf(new ZOP_Phis_Qualified_Render(User(), Contract(), Signer(), Dir), "Д-777", "Сидорова");
        [Fact] public void ZOP_Phis_Render() => AssertPdf(new ZOP_Phis_Render(User(), Contract(), Signer(), true, Dir), "Д-777", "Сидорова");

        /// <summary>
        /// The rows show which cases share a form. Rodit and Vinit give the same male name and
        /// position but differ for the female name ("Петровой" against "Петрову"). Datel and Predl
        /// give the same female name.
        /// </summary>
        [Theory]
        [InlineData(DeclensionCase.Rodit, "Иванова Ивана Ивановича", "Петровой Анны Сергеевны", "Генерального директора")]
        [InlineData(DeclensionCase.Datel, "Иванову Ивану Ивановичу", "Петровой Анне Сергеевне", "Генеральному директору")]
        [InlineData(DeclensionCase.Vinit, "Иванова Ивана Ивановича", "Петрову Анну Сергеевну", "Генерального директора")]
        [InlineData(DeclensionCase.Tvorit, "Ивановым Иваном Ивановичем", "Петровой Анной Сергеевной", "Генеральным директором")]
        [InlineData(DeclensionCase.Predl, "Иванове Иване Ивановиче", "Петровой Анне Сергеевне", "Генеральном директоре")]
        public void Declension(DeclensionCase c, string male, string female, string position)
        {
            Assert.Equal(male, DeclensionBLL.GetSNPDeclensionFSAS("Иванов Иван Иванович", c));
            Assert.Equal(female, DeclensionBLL.GetSNPDeclensionFSAS("Петрова Анна Сергеевна", c));
            // Both words of the two-word position are declined, adjective and noun alike.
            Assert.Equal(position, DeclensionBLL.GetAppointmentDeclension("Генеральный директор", c));
        }

        [Fact]
        public void DeclensionPhrasesAndSplit()
        {
            // Only the head word of the phrase changes; "отдела" is left as it is.
            Assert.Equal("Начальника отдела", DeclensionBLL.GetAppointmentDeclension("Начальник отдела", DeclensionCase.Rodit));
            // An adjective-type surname ending in "-ская" takes the adjective ending "-ской".
            Assert.Equal("Чайковской Марии Петровны", DeclensionBLL.GetSNPDeclensionFSAS("Чайковская Мария Петровна", DeclensionCase.Rodit));
            // The number part "№ 5" passes through unchanged.
            Assert.Equal("Доверенности № 5", DeclensionBLL.GetOfficeDeclension("Доверенность № 5", DeclensionCase.Rodit));
            // GetSNM splits the full name on its words into surname, name and patronymic, in that
            // order.
            DeclensionBLL.GetSNM("Иванов Иван Иванович", out string s, out string n, out string m);
            Assert.Equal(new[] { "Иванов", "Иван", "Иванович" }, new[] { s, n, m });
        }

        /// <summary>
        /// In Code 39 the asterisks are the start and stop characters, so the decoded text lacks
        /// them. The lowercase "b" can only be encoded in the extended set, which is why the reader
        /// is given the extended-mode hint.
        /// </summary>
        [Theory]
        [InlineData(BarcodeLib.TYPE.CODE39Extended, "*Ab-12*", "Ab-12")]
        [InlineData(BarcodeLib.TYPE.CODE128, "7700123456", "7700123456")]
        public void BarcodeReadsBack(BarcodeLib.TYPE type, string text, string decoded)
        {
            // IncludeLabel prints text under the bars and AlternateLabel sets what that text is;
            // 205 by 40 is the image size in pixels.
            using (var barcode = new BarcodeLib.Barcode { IncludeLabel = true, AlternateLabel = text })
            using (var image = (Bitmap)barcode.Encode(type, text, 205, 40))
            {
                var reader = new ZXing.BarcodeReader();
                reader.Options.Hints[ZXing.DecodeHintType.USE_CODE_39_EXTENDED_MODE] = true;
                // ?.Text yields null when no barcode is found, so a failure shows as a plain
                // mismatch instead of a NullReferenceException.
                Assert.Equal(decoded, reader.Decode(image)?.Text);
            }
        }
    }
}
