/*
 * Describes an EDO entry by id, name and IdEdo, with its attached ClientSystem records.
 */
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    public class EdoInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string IdEdo { get; set; }
        public List<ClientSystem> ClientSystems { get; set; }
    }
}
