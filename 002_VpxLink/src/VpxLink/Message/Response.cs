/*
 * Pairs a reply message with a timeout flag, treating a null message at construction as a timeout.
 */
namespace VpxLink.Message
{
    public class Response
    {
        private bool _timeout;
        private IMessage _msg;

        public Response(IMessage msg)
        {
            _msg = msg;

            if (_msg == null)
            {
                _timeout = true;
            }
        }

        /// <summary>
        /// Returns null on timeout.
        /// </summary>
        public IMessage ReturnMessage
        {
            get { return _msg; }
        }

        public bool Timeout
        {
            get { return _timeout; }
            // A caller can clear the flag, but ReturnMessage stays null if no message was given.
            set { _timeout = value; }
        }
    }
}
