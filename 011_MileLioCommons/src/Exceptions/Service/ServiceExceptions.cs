/*
 * Fault payloads for service responses: BusinessFault carries a message and an ExceptionType,
 * while UnhandledFault carries only a message.
 */
using System.Runtime.Serialization;

namespace MileLio.Commons.Exceptions.Service
{
    [DataContract()]
    public class BusinessFault
    {
        [DataMember(EmitDefaultValue = false)]
        public string Message { get; set; }


        /// <summary>
        /// With EmitDefaultValue set to false, SECURUTY (0) is left out of the serialized output
        /// and reads back as 0; a null Message is omitted the same way.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public ExceptionType ExceptionType { get; set; }

        public BusinessFault(string message, ExceptionType type)
        {
            Message = message;
            this.ExceptionType = type;
        }
    }
    [DataContract()]
    public class UnhandledFault
    {
        [DataMember(EmitDefaultValue = false)]
        public string Message { get; set; }

        public UnhandledFault(string message)
        {
            Message = message;
        }
    }
}
