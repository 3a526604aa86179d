/*
 * An exception type for a Modbus gateway whose target device failed to respond. It adds no data of
 * its own, and each constructor passes its arguments straight to ModbusException.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace EasyModbus.Exceptions
{
    [Serializable()]
    public class GatewayTargetDeviceFailedToRespondException : ModbusException
        {
            public GatewayTargetDeviceFailedToRespondException()
                : base()
            {
            }

            public GatewayTargetDeviceFailedToRespondException(String message)
                : base(message)
            {
            }

            public GatewayTargetDeviceFailedToRespondException(String message, Exception innerException)
                : base(message, innerException)
            {
            }

            /// <summary>
            /// This constructor serves the [Serializable] pattern: a serialized instance is rebuilt
            /// by handing info and context to the base class.
            /// </summary>
            protected GatewayTargetDeviceFailedToRespondException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
        }
}
