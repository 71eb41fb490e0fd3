namespace Ru.TorvaTro.WorkFlowEngine
{
    /// <summary>
    /// Шаг маршрута (workflow). Id - номер шага, см. SolvelinSteps.
    /// </summary>
    public class WfStep
    {
        public int Id { get; set; }
    }
}
