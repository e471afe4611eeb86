/*
 * The shared handler provider: a message's family names its handler type, and the factory creates
 * that handler by assembly and type name through ReflectHelper, once per family code.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.Message.Model.Communication;
using TelleRio.SubSystem.CBT.Message.Model.Util;

namespace TelleRio.SubSystem.CBT.Message.Model.Handler
{
    public class MessageHandlerFactory : IMessageHandlerProvider
    {
        private static readonly MessageHandlerFactory instance = new MessageHandlerFactory();

        public static MessageHandlerFactory GetInstance()
        {
            return instance;
        }

        private readonly Dictionary<string, IMessageHandler> handlers = new Dictionary<string, IMessageHandler>();

        public IMessageHandler GetMessageHandler(IMessage message)
        {
            MessageFamily family = message.GetFamily();
            lock (this.handlers)
            {
                IMessageHandler handler;
                if (!this.handlers.TryGetValue(family.Code, out handler))
                {
                    handler = ReflectHelper.Create<IMessageHandler>(family.HandlerTypeAssemblyName, family.HandlerTypeFullName);
                    if (handler == null)
                        throw new TypeLoadException(string.Format("消息处理类型'{0}'不存在", family.HandlerTypeFullName));
                    this.handlers.Add(family.Code, handler);
                }
                return handler;
            }
        }
    }
}
