/*
 * Plain data for a workflow: id, name, description, its sequence descriptions and the step it
 * starts from.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class WorkFlow
    {
        public Int32 Id { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }

        public WorkFlowSequenceDescriptionCollection Sequence { get; set; }
        public WorkFlowStep StartStep { get; set; }
    }
}
