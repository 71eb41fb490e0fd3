/*
 * Holds a workflow base id, sign type number and qualified flag.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    public class SignDocOrderInfo
    {
        public int WorkflowBaseId { get; set; }
        public int SignType { get; set; }
        public bool IsQualified { get; set; }
    }
}
