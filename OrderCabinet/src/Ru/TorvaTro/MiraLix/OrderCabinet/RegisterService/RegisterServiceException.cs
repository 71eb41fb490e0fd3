using System;

namespace Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService
{
    /// <summary>
    /// Ошибка обращения к web-сервису заказа сертификатов.
    /// </summary>
    public class RegisterServiceException : Exception
    {
        /// <summary>
        /// Код ошибки сервера (RetError.Id); 0, если ошибка не пришла от сервера.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Ошибка с текстом.
        /// </summary>
        /// <param name="message">Текст ошибки.</param>
        public RegisterServiceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Ошибка с текстом и исходным исключением.
        /// </summary>
        /// <param name="message">Текст ошибки.</param>
        /// <param name="innerException">Исходное исключение.</param>
        public RegisterServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Ошибка, полученная от сервера.
        /// </summary>
        /// <param name="id">Код ошибки сервера.</param>
        /// <param name="message">Текст ошибки сервера.</param>
        public RegisterServiceException(int id, string message)
            : base(message)
        {
            Id = id;
        }
    }
}
