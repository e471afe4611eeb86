/*
 * Checks message dispatch: a TextMessage carries its text in TextContent and a MessageFamily that
 * names its handler type by full name and assembly. CommonMessageReceiver is expected to resolve
 * the handler for each message's family and call HandleMessage with the receiver's context;
 * RecordingHandler appends "tag:text:lookup" to a static log, so each test clears the log before
 * dispatching. A failure, whether an unloadable handler type or a handler that throws, is expected
 * to stop the batch so later messages are never handled. ReflectHelper is also checked for
 * creating handlers by type, with or without constructor arguments.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.Message.Model.Communication;
using TelleRio.SubSystem.CBT.Message.Model.Communication.Content;
using TelleRio.SubSystem.CBT.Message.Model.Handler;
using TelleRio.SubSystem.CBT.Message.Model.Imp.Transfer;
using TelleRio.SubSystem.CBT.Message.Model.Transfer;
using TelleRio.SubSystem.CBT.Message.Model.Util;
using Xunit;

namespace TelleRio.SubSystem.CBT.Message.Model.Tests
{
    public class TextContent : MessageContentBase
    {
        /// <summary>
        /// Public field read back by the handler through a cast; content of any other type would
        /// make that cast throw.
        /// </summary>
        public string Text;
    }

    public class TextMessage : MessageBase
    {
        /// <summary>
        /// Only the family and the content are set; the other base arguments are null.
        /// </summary>
        public TextMessage(MessageFamily family, string text)
            : base(null, family, null, null, new TextContent { Text = text }) { }
    }

    public class RecordingHandler : IMessageHandler
    {
        /// <summary>
        /// Static and shared by every handler instance and both handler types, so it survives
        /// between tests unless cleared.
        /// </summary>
        public static readonly List<string> Log = new List<string>();
        private readonly string tag;
        /// <summary>
        /// Parameterless constructor tags entries "A";
        /// ReflectHelper.Create&lt;RecordingHandler&gt;() lands here, as the last test shows.
        /// </summary>
        public RecordingHandler() : this("A") { }
        public RecordingHandler(string tag) { this.tag = tag; }

        public virtual void HandleMessage(IMessage message, IMessageHandlerContext context)
        {
            string text = ((TextContent)message.GetContent()).Text;
            // The text "boom" makes the handler throw, which the failure theory uses.
            if (text == "boom") throw new InvalidOperationException(text);
            // Example: tag "A", text "x", and the context turns "x" into "X", giving "A:x:X".
            Log.Add(string.Format("{0}:{1}:{2}", tag, text, context.FindObjByName(text)));
        }
    }

    public class OtherHandler : RecordingHandler
    {
        public OtherHandler() : base("B") { }
    }

    public class Context : IMessageHandlerContext
    {
        /// <summary>
        /// Upper-casing the name shows in the log that the lookup went through the context passed
        /// in; a null name would throw.
        /// </summary>
        public object FindObjByName(string objName) { return objName.ToUpper(); }
        public IMessageSender GetMessageSender() { return null; }
    }

    public class MessageDispatchTests
    {
        /// <summary>
        /// Code and name are both set to the given code.
        /// </summary>
        private static MessageFamily Family<T>(string code)
        {
            return new MessageFamily(code, code, ReflectHelper.GetTypeFullName<T>(), ReflectHelper.GetTypeAssemblyName<T>());
        }

        private static readonly MessageFamily A = Family<RecordingHandler>("A"), B = Family<OtherHandler>("B");

        [Fact]
        public void ReceiveMessages_HandsEachMessageInOrderToItsFamilysHandlerWithTheContext()
        {
            RecordingHandler.Log.Clear();
            // The context is set on the receiver before dispatch; it is the context every handler
            // receives.
            var receiver = new CommonMessageReceiver { MessageHandlerContext = new Context() };

            receiver.ReceiveMessages(new MessageList { new TextMessage(A, "x"), new TextMessage(B, "y"), new TextMessage(A, "z") });

            // Order is kept, and the B message reached OtherHandler, whose tag is "B".
            Assert.Equal(new[] { "A:x:X", "B:y:Y", "A:z:Z" }, RecordingHandler.Log);
            var factory = MessageHandlerFactory.GetInstance();
            // Two lookups for the same family give the same instance, so the factory reuses
            // handlers.
            Assert.Same(factory.GetMessageHandler(new TextMessage(A, "")), factory.GetMessageHandler(new TextMessage(A, "")));
        }

        [Theory]
        [InlineData("NoSuch.Handler", typeof(TypeLoadException))]
        [InlineData(null, typeof(InvalidOperationException))]
        public void ReceiveMessages_StopsTheBatchAtAFailure(string missingType, Type expected)
        {
            RecordingHandler.Log.Clear();
            // With a type name, the family points at a type missing from the assembly and
            // TypeLoadException is expected; with null, family A is used and the "boom" text makes
            // the handler throw InvalidOperationException.
            var bad = missingType == null ? A : new MessageFamily("X", "X", missingType, ReflectHelper.GetTypeAssemblyName<RecordingHandler>());
            var receiver = new CommonMessageReceiver { MessageHandlerContext = new Context() };

            Assert.Throws(expected, () => receiver.ReceiveMessages(
                new MessageList { new TextMessage(A, "x"), new TextMessage(bad, "boom"), new TextMessage(A, "z") }));

            // Only the message before the failure was handled; "z" never ran.
            Assert.Equal(new[] { "A:x:X" }, RecordingHandler.Log);
        }

        [Fact]
        public void ReflectHelper_CreatesByNameWithOrWithoutArguments()
        {
            var withArg = ReflectHelper.Create<RecordingHandler>(typeof(RecordingHandler), "T");
            var plain = ReflectHelper.Create<RecordingHandler>();
            // An unknown type name gives null here rather than an exception.
            Assert.Null(ReflectHelper.Create<RecordingHandler>(ReflectHelper.GetTypeAssemblyName<RecordingHandler>(), "No.Such"));

            RecordingHandler.Log.Clear();
            var message = new TextMessage(A, "m");
            withArg.HandleMessage(message, new Context());
            plain.HandleMessage(message, new Context());
            Assert.Equal(new[] { "T:m:M", "A:m:M" }, RecordingHandler.Log);
        }
    }
}
