// Replacement of the Modbus client library's exception type, written only from how the
// program's callers use it (GatewayTargetDeviceFailedToRespondException derives from it).
using System;
using System.Runtime.Serialization;

namespace EasyModbus
{
    /// <summary>
    /// Thrown by ModbusClient when the device answers a request with a Modbus exception code.
    /// </summary>
    [Serializable]
    public class ModbusException : Exception
    {
        public ModbusException()
            : base()
        {
        }

        public ModbusException(string message)
            : base(message)
        {
        }

        public ModbusException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ModbusException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
