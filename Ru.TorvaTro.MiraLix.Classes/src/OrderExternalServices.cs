using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Классы для внешних сервисов связанных с заявкой
    /// </summary>
    public class OrderExternalServices
    {
        /// <summary>
        /// Идентификатор электронного документооборота присвоенный заявке
        /// </summary>
        public String EdoId { get; set; }

        /// <summary>
        /// Логин в стороннем сервисе используемый для входа в это сервис
        /// </summary>
        public String EdoLogin { get; set; }
    }
}
