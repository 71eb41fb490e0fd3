namespace Ru.TorvaTro.WorkFlowEngine
{
    /// <summary>
    /// Элемент описания последовательности шагов маршрута.
    /// </summary>
    public class WfSequenceItemDescription
    {
        public int Id { get; set; }
    }
}
