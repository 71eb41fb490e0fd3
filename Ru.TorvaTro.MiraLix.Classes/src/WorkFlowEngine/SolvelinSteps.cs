namespace Ru.TorvaTro.WorkFlowEngine
{
    /// <summary>
    /// Номера шагов маршрутов подзаявок (сравниваются с CurrentStep.Id). Шаги идут по
    /// возрастанию номера: кабинет сравнивает их через &gt;= и &lt;. Шаги регистрации в ЭДО СФ
    /// совпадают с WfStatusesEdo кабинета (3500-4000, 9999999).
    /// </summary>
    public static class SolvelinSteps
    {
        public const int NotifyUserUc = 200;
        public const int SendUcMail = 210;
        public const int WaitUserData = 300;
        public const int WaitCertificateData = 310;
        public const int SmReviewCertificatereQuestionary = 1500;
        public const int ReviewCertificatereQuest = 1510;
        public const int SmToCheckCertificateRequest = 1600;
        public const int SmToCheckCertificateRequestAfterCheckPayment = 1610;
        public const int WaitingCertificateIssue = 1650;
        public const int WaitingPaperdocs = 1700;
        public const int AskDocuments = 2000;
        public const int ConformationBySimInBockState = 2300;
        public const int CheckDocumentsByRa = 2400;
        public const int ActivateSimNw = 2900;
        public const int RegisterToEdoSf = 3500;
        public const int ManagerRegisterToEdoSf = 3600;
        public const int SubscriberRegisterToEdoSf = 3700;
        public const int UCRegisterToEdoSf = 3800;
        public const int ConnectedToEdoSf = 4000;
        public const int ConnectedToEdoSf11 = 4100;
        public const int WorkFlowEnded = 9999999;
    }
}
