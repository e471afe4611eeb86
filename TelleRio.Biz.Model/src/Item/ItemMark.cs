/*
 * Represents a mark attached to an item, optionally narrowed to one sub-item or one interaction,
 * along with the mark standard that applies. Which navigation references are set decides the
 * scope: Interaction wins over SubItem, which wins over the whole Item. Interactions lists the
 * interactions in that scope, MarkInteractions lists the handles that carry marking criteria, and
 * InteractionsMap builds display labels ordered by Seq.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Infrastructure.DataType;
namespace TelleRio.Biz.Model.Item
{
    public class ItemMark  {
        /// <summary>
        /// Each new instance gets a fresh SID from a new Guid and starts with an empty union list.
        /// </summary>
        public ItemMark() {
            SID = Identifier.Format(Guid.NewGuid());
            UnionMarkStandardList = new  List<MarkStandardBase>();
        }

        
        public string ItemSID { 			                get; set; }

        
        public string MarkXml { 				        get; set; }

        
        public string SID { get; set; }

        
        public string SubItemSID { get; set; }

        
        public string InteractionSID { get; set; }

		
        public virtual Item Item { get; set; }
        
		
        public virtual SubItem SubItem { get; set; }
        
		
        public virtual Interaction Interaction { get; set; }
        public MarkStandardBase MarkStandard { get; set; }

        /// <summary>
        /// MarkInteractions reads this list only when SubItem is null, that is, when the mark
        /// covers the whole item.
        /// </summary>
        public List<MarkStandardBase> UnionMarkStandardList { get; set; }

        public List<Interaction> Interactions
        {
            // When neither Interaction nor SubItem is set, Item must be non-null, because its
            // SubItems are read directly.
            get
            {
                List<Interaction> interactions = new  List<Interaction>();
                if (this.Interaction != null)
                {
                    interactions.Add(this.Interaction);
                }
                else if (this.SubItem != null)
                {
                    interactions.AddRange(this.SubItem.Interactions);
                }
                else
                {
                    foreach (SubItem sub in this.Item.SubItems)
                    {
                        interactions.AddRange(sub.Interactions);
                    }
                }
                return interactions;
            }
        }
        public List<string> MarkInteractions
        {
            get
            {
                // With a sub-item, the single InteractionSID counts only if the standard is an
                // evaluation standard with at least one rule, or a manual standard with non-blank
                // content. Any other standard, or a null one, yields an empty list.
                List<string> handles = new List<string>();
                if (this.SubItem != null)
                {
                    if (MarkStandard is EvaluationMarkStandard &&
                        (MarkStandard as EvaluationMarkStandard).MarkRules.Count > 0)
                    {
                        handles.Add(InteractionSID);
                    }
                    else if (MarkStandard is ManualMarkStandard &&
                        !string.IsNullOrWhiteSpace((MarkStandard as ManualMarkStandard).Content))
                    {
                        handles.Add(InteractionSID);
                    }
                }
                else
                {
                    if (UnionMarkStandardList != null && UnionMarkStandardList.Count > 0)
                    {
                        // Without a sub-item, each union entry is read as an
                        // EvaluationMarkStandard and adds all its capture point SIDs when it has
                        // rules.
                        foreach (EvaluationMarkStandard mark in UnionMarkStandardList)
                        {
                            if (mark.MarkRules.Count > 0)
                            {
                                handles.AddRange(mark.GetCapturePointSIDs());
                            }
                        }
                    }
                }
                return handles;
            }
        }
        public Dictionary<string, string> InteractionsMap
        {
            get {
                Dictionary<string, string> map = new Dictionary<string, string>();
                int i;
                if (this.Interaction != null)
                {
                    // Labels use the 1-based position after sorting by Seq, so among interactions
                    // with Seq 5, 2 and 9, the one with Seq 9 becomes "交互3". This branch reads
                    // SubItem, so SubItem must be set whenever Interaction is.
                    i = this.SubItem.Interactions.OrderBy(x => x.Seq).ToList().IndexOf(this.SubItem.Interactions.Single(s => s.Equals(this.Interaction))) + 1;
                    map.Add(this.Interaction.SID.ToString(), "交互" + i);
                }
                else if (this.SubItem != null)
                {
                    i = 1;
                    List<Interaction> interactions = this.SubItem.Interactions.OrderBy(x => x.Seq).ToList();
                    foreach (Interaction inter in interactions)
                    {
                        map.Add(inter.SID.ToString(), "交互" + i);
                        i++;
                    }
                }
                else
                {
                    List<SubItem> subitems = this.Item.SubItems.OrderBy(x => x.Seq).ToList();
                    int j = 1;
                    foreach (SubItem subitem in subitems)
                    {
                        i = 1;
                        string msg = string.Empty;
                        // The "子题" prefix appears only when there is more than one sub-item, so
                        // the second sub-item's first interaction becomes "子题2交互1". Map.Add throws
                        // if two interactions share a SID.
                        if (subitems.Count > 1)
                        {
                            msg = "子题" + j;
                        }
                        List<Interaction> interactions = subitem.Interactions.OrderBy(x => x.Seq).ToList();
                        foreach (Interaction inter in interactions)
                        {
                            map.Add(inter.SID.ToString(), msg + "交互" + i);
                            i++;
                        }
                        j++;
                    }
                }
                return map;
            }
        }
    }
}
