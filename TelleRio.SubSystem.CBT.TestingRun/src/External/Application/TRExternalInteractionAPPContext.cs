/*
 * Keeps one shared "last" external interaction app context. The private constructor allows only
 * the static constructor to create it, and it is exposed through Last and GetValidLast. Callers
 * fill in the app info, item, interaction and interaction resource on that instance, and each
 * GetValid accessor returns one of them, asserting in debug builds that it has been set. A
 * separate public static run-mode value sits beside it.
 */
using System;

using TelleRio.Biz.Model.External.Application;
using TelleRio.Biz.Model.Item;

namespace TelleRio.SubSystem.CBT.TestingRun.External.Application
{
    /// <summary>
    /// TR外部交互应用环境上下文
    /// </summary>
    public class TRExternalInteractionAPPContext
    {
        public static ExternalAPPRuntimeEnvMode.ModeValue _ExternalAPPRuntimeEnvMode;
        /// <summary>
        /// 环境
        /// </summary>
        private static TRExternalInteractionAPPContext _last;
        /// <summary>
        /// The setter is private and is assigned only in the static constructor, so Last always
        /// refers to that single instance.
        /// </summary>
        public static TRExternalInteractionAPPContext Last { get => _last;private set => _last = value; }
        static TRExternalInteractionAPPContext()
        {
            Last = new TRExternalInteractionAPPContext();
        }
        /// <summary>
        /// 获取有效的最近环境
        /// </summary>
        /// <returns></returns>
        public static TRExternalInteractionAPPContext GetValidLast()
        {
            System.Diagnostics.Debug.Assert(Last != null);
            return Last;
        }
        /// <summary>
        /// Private, so no code outside this class can create a second context.
        /// </summary>
        private TRExternalInteractionAPPContext()
        {
        }

        private ExternalInteractionAPPInfo _eIAInfo;
        private Item _item;
        private String _interaction;
        private String _interactionResource;

        /// <summary>
        /// These settable properties are shared state: whatever one caller assigns is what every
        /// later caller of Last reads.
        /// </summary>
        public ExternalInteractionAPPInfo EIAInfo { get => _eIAInfo; set => _eIAInfo = value; }
        public Item Item { get => _item; set => _item = value; }
        public String Interaction { get => _interaction; set => _interaction = value; }
        public String InteractionResource { get => _interactionResource; set => _interactionResource = value; }

        public ExternalInteractionAPPInfo GetValidEIAInfo()
        {
            System.Diagnostics.Debug.Assert(EIAInfo != null);
            return EIAInfo;
        }

        /// <summary>
        /// Gives the stored item's SID. With no item, a release build skips the assert and throws
        /// NullReferenceException.
        /// </summary>
        public String GetValidItemSID()
        {
            System.Diagnostics.Debug.Assert(Item != null);
            return this.Item.SID;
        }
        /// <summary>
        /// Returns the interaction text, asserting only in debug builds that it was set; a release
        /// build returns null if it wasn't.
        /// </summary>
        public String GetValidInteraction()
        {
            System.Diagnostics.Debug.Assert(Interaction != null);
            return Interaction;
        }
        public String GetValidInteractionResource()
        {
            System.Diagnostics.Debug.Assert(InteractionResource != null);
            return InteractionResource;
        }
    }
}
