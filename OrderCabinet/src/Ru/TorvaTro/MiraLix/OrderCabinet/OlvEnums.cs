/*
 * Internal enums: one holds action codes numbered 0 to 13, the other workflow status codes from
 * 3500 to 4000 in steps of 100.
 */
namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    internal enum OlvUserAction
    {
        None = 0,
        CreateNew = 1,
        Edit = 2,
        View = 3,
        IssueByServiceCert = 4,
        IssueMainCert = 5,
        IssueCriCert = 6,
        ReIssueCert = 7,
        Activate = 8,
        ActivateSim = 9,
        RegisterEdoSf = 10,
        CreateNonQualifiedCertificate = 11,
        Done = 12,
        Inactive = 13
    }

    internal enum WfStatusesEdo
    {
        /// <summary>
        /// Declared first but numerically the largest, so comparing by value places it after
        /// Finish.
        /// </summary>
        FinishCerts = 9999999,
        StartRegistration = 3500,
        DataCheck = 3600,
        WaitingPaperDocs = 3700,
        RegistrationFns = 3800,
        RegistrationEdo = 3900,
        Finish = 4000
    }
}
