using System;
using System.Runtime.Serialization;
using System.Windows.Forms;


namespace CL.CyvaVio.HyperRenta.CrossCutting
{
    [Serializable]
    public class SelnoRixException : Exception
    {
        /// <summary>
        /// The base call runs before this body, so a null argument is first turned into an empty
        /// message to avoid a NullReferenceException. The check below then throws
        /// ArgumentNullException.
        /// </summary>
        public SelnoRixException(Exception exception)
            : base(exception == null ? "" : exception.Message, exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");
        }

        public string MessageUsuario { get; set; }

        public string ErrorType { get; set; }

        public SelnoRixException()
        {
        }

        protected SelnoRixException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public SelnoRixException(string message)
            : base(message)
        {
        }

        public SelnoRixException(string message, Exception exception)
            : base(message, exception)
        {
        }

        public SelnoRixException(string message, Exception exception, string errorType)
            : base(message, exception)
        {
            this.ErrorType = errorType;
        }

        /// <summary>
        /// Only this overload sets MessageUsuario; every other constructor leaves it null.
        /// </summary>
        public SelnoRixException(string message, Exception exception, string errorType, string msgUsuario)
            : base(message, exception)
        {
            this.ErrorType = errorType;
            this.MessageUsuario = msgUsuario;
        }
    }
}
