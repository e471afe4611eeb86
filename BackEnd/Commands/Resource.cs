/*
 * Command of 001 Biz.Model resources: list by category the resource families that the start
 * registers from the resourceConfigSection of App.config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Resource;

namespace BackEnd
{
    internal static partial class Program
    {
        private static int ResourceFamilies(string[] args)
        {
            // Each key is the label printed for the category, and each value is one of
            // ResourceFamily's static collections.
            var categories = new Dictionary<string, IEnumerable<ResourceFamily>>
            {
                { "familys", ResourceFamily.Familys }, { "downloads", ResourceFamily.Downloads }, { "audioCaptures", ResourceFamily.AudioCaptures },
                { "audioPlays", ResourceFamily.AudioPlays }, { "videoPlays", ResourceFamily.VideoPlays }, { "texts", ResourceFamily.Texts },
                { "images", ResourceFamily.Images }, { "audios", ResourceFamily.Audios }, { "videos", ResourceFamily.Videos }, { "controls", ResourceFamily.Controls },
            };
            foreach (var category in categories)
            {
                // Prints one line per category, with the label, a tab, then space-separated
                // code:name pairs; an empty category prints its label and a tab with nothing
                // after.
                Console.WriteLine("{0}\t{1}", category.Key, string.Join(" ", category.Value.Select(f => f.Code + ":" + f.Name)));
            }
            // The default family is printed separately and is the only one shown with its
            // description.
            Console.WriteLine("default\t{0}:{1}\t{2}", ResourceFamily.Default.Code, ResourceFamily.Default.Name, ResourceFamily.Default.Desc);
            return 0;
        }
    }
}
