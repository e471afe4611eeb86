/*
 * Command of the DorsaLin scoring engines (036 core; 011, 012, 021 …): load a scoring XML with the
 * engine's own parser, score an answer folder and print each scoring point's details and the total.
 * Each engine is one line of ScoringEngines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.Programming.XmlParseOfProg;
using TALVEVEX.DorsaLin.BasicOperAndNet.XmlParseOfOan;
using TALVEVEX.DorsaLin.MySQL.XmlParseOfMySQL;
using TALVEVEX.DorsaLin.Access.XmlParseOfAccess;
using TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp;
using TALVEVEX.DorsaLin.MsOffice.QuestXmlParse;
using TALVEVEX.DorsaLin.AlneFen.QuestXmlParse;

namespace BackEnd
{
    internal static partial class Program
    {
        // one line an engine: { "name", xml => new XxxParseQuestScoreXml().ParseXml(xml, 0) },
        private static readonly Dictionary<string, Func<string, Quest>> ScoringEngines = new Dictionary<string, Func<string, Quest>>(StringComparer.OrdinalIgnoreCase)
        {
            { "programming", xml => new ProgParseQuestScoreXml().ParseXml(xml, 0) },
            { "oan", xml => new OperNetParseQuestScoreXml().ParseXml(xml, 0) },
            { "basic", xml => new OperNetParseQuestScoreXml().ParseXml(xml, 0) },
            { "mysql", xml => new MySQLParseQuestScoreXml().ParseXml(xml, 0) },
            { "access", xml => new AccessParseQuestScoreXml().ParseXml(xml, 0) },
            { "vfp", xml => new VfpParseQuestScoreXml().ParseXml(xml, 0) },
            { "office", xml => new OfficeParseQuestScoreXml().ParseXml(xml, 0) },
            { "wps", xml => new AlneFenParseQuestScoreXml().ParseXml(xml, 0) },
        };

        // score <engine> <scoring.xml> <answer folder> [resource folder, default: the XML's folder]
        private static int Score(string[] args)
        {
            Func<string, Quest> engine;
            if (args.Length < 3 || !ScoringEngines.TryGetValue(args[0], out engine))
            {
                Console.Error.WriteLine("engines: " + string.Join(", ", ScoringEngines.Keys));
                return 1;
            }
            Quest quest = engine(args[1]);
            string resourcePath = args.Length > 3 ? args[3] : Path.GetDirectoryName(Path.GetFullPath(args[1]));
            string description;
            double total = quest.CalcFinalScore(args[2], resourcePath, out description);
            Console.WriteLine(description.Trim());
            Console.WriteLine("total: " + total);
            return 0;
        }
    }
}
