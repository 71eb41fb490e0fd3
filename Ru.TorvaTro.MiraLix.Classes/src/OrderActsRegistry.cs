/*
 * Describes one registry of order acts: id, creation date, its InternalNumberInYear and text
 * Number, creator, the contained acts in Items, printed and deleted flags, its WorkFlow and
 * CurrentStep, a comment and a Timestamp.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class OrderActsRegistry
    {
        public int Id { get; set; }

        public DateTime CreatedDate { get; set; }

        public int InternalNumberInYear { get; set; }

        public string Number { get; set; }

        public bool Deleted { get; set; }

        public string CreatorName { get; set; }

        public OrderActsRegistryComplectationCollection Items { get; set; }

        public bool Printed { get; set; }

        public WorkFlow WorkFlow { get; set; }

        public WorkFlowStep CurrentStep { get; set; }

        public string Comment { get; set; }

        public byte[] Timestamp { get; set; }
    }
}
