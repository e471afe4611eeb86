/*
 * Represents the end of a paper as a session action that carries the same paper identifier and
 * name as BeginPaperTestingSessionAction. It uses the identical Params XML layout, so each of the
 * two can parse the other's parameter text. GetFamily marks the action as EndPaper. An instance
 * built from an existing identifier gets its paper fields only from SetParamContent.
 */
using System;

using System.Xml;

namespace TelleRio.SubSystem.CBT.TestingRun.Session.Extends
{
    /// <summary>
    /// 会话操作：试卷结束
    /// </summary>
    public class EndPaperTestingSessionAction:TRSessionActionBase
    {
        //-----------------------------------------------------------------------
        public string PaperSID { get; set; }
        public string PaperName { get; set; }

        //-----------------------------------------------------------------------
        public EndPaperTestingSessionAction(DateTime createTime,TRSessionTrace sessionTrace,
            string paperSID, string paperName)
            : base(Model.Session.SessionActionBase.MakeSID(), createTime, sessionTrace)
        {
            // New actions get a fresh identifier from SessionActionBase.MakeSID.
            this.PaperSID = paperSID;
            this.PaperName = paperName;
        }
        /// <summary>
        /// Restoring constructor: PaperSID and PaperName stay null until SetParamContent runs.
        /// </summary>
        public EndPaperTestingSessionAction(string sid, DateTime createTime, TRSessionTrace sessionTrace)
            : base(sid, createTime, sessionTrace)
        { }

        //-----------------------------------------------------------------------
        public override string GetParamContent()
        {
            // The root element is never appended to the document; its OuterXml is returned
            // directly, so the output has no XML declaration.
            XmlDocument document = new XmlDocument();
            XmlElement rootElement = document.CreateElement("Params");

            XmlElement itemElement = document.CreateElement("PaperSID");
            itemElement.InnerText = this.PaperSID;
            rootElement.AppendChild(itemElement);

            itemElement = document.CreateElement("PaperName");
            itemElement.InnerText = this.PaperName;
            rootElement.AppendChild(itemElement);

            return rootElement.OuterXml;
        }
        public override void SetParamContent(string paramContent)
        {
            XmlDocument document = new XmlDocument();
            // Disabling the resolver stops external entity and DTD loading during LoadXml.
            document.XmlResolver = null;
            document.LoadXml(paramContent);
            // Both the PaperSID and PaperName children must exist under Params; otherwise one of
            // the InnerText reads below throws NullReferenceException.
            XmlNode rootNode = document.SelectSingleNode("Params");

            XmlNode psNode = rootNode.SelectSingleNode("PaperSID");
            XmlNode pnNode = rootNode.SelectSingleNode("PaperName");

            this.PaperSID = psNode.InnerText;
            this.PaperName = pnNode.InnerText;
        }

        public override Model.Session.SessionActionFamily GetFamily()
        {
            return TRSessionActionFamily.EndPaper; 
        }
    }
}
