/*
 * A WfStep with one added flag, UseInSearch, and no logic.
 */
using Ru.TorvaTro.WorkFlowEngine;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class WorkFlowStep : WfStep
    {
        public bool UseInSearch { set; get; }
    }
}
