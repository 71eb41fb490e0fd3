/*
 * Subclass of WfSequenceItemDescription with no members of its own.
 */
using Ru.TorvaTro.WorkFlowEngine;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class WorkFlowSequenceDescription : WfSequenceItemDescription
    {

    }
}
