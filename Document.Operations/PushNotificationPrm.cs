/*
 * Holds a push notification's message text and its category, user and customer ids as plain
 * settable properties, with no validation.
 */
namespace Document
{
    public class PushNotificationPrm
    {
        /// <summary>
        /// The ids are nullable, so an id left unset reads as null rather than zero.
        /// </summary>
        private long? _categoryId;
        private long? _userId;
        private string _message;
        private long? _customerId;

        public long? CategoryId { get => _categoryId; set => _categoryId = value; }
        public long? UserId { get => _userId; set => _userId = value; }
        public string Message { get => _message; set => _message = value; }
        public long? CustomerId { get => _customerId; set => _customerId = value; }
    }
}
