/*
 * The kind of a message: a code and a name, plus the type of the handler that processes messages
 * of this kind, given by full name and assembly name as MessageHandlerFactory creates it.
 */
namespace TelleRio.SubSystem.CBT.Message.Model.Communication
{
    public class MessageFamily
    {
        public MessageFamily(string code, string name, string handlerTypeFullName, string handlerTypeAssemblyName)
        {
            this.Code = code;
            this.Name = name;
            this.HandlerTypeFullName = handlerTypeFullName;
            this.HandlerTypeAssemblyName = handlerTypeAssemblyName;
        }

        public string Code { get; private set; }
        public string Name { get; private set; }
        public string HandlerTypeFullName { get; private set; }
        public string HandlerTypeAssemblyName { get; private set; }
    }
}
