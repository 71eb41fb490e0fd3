namespace Ru.TorvaTro.WorkFlowEngine
{
    /// <summary>
    /// Маршруты подзаявок (сравниваются с WorkFlow.Id). Номера не совпадают с маршрутами
    /// заявок 1, 5, 20, 30, 31, 32, 40, которые кабинет проверяет числами.
    /// </summary>
    public enum WorkFlowTypes
    {
        UcStroyLegally = 50,
        UcStroyPhysically = 51,
        Sim = 60,
        FenlelixSim = 61,
        AstralPu12 = 70,
        Cri = 80
    }
}
