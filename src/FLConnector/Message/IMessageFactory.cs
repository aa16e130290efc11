/*
 * Creates messages either from a 16-bit type or from a high/low pair.
 */
using System;

namespace FLConnector.Message
{
    interface IMessageFactory
    {
        IMessage createMessage(Int16 messageType);
        IMessage createMessage(int high, int low); 
    }
}
