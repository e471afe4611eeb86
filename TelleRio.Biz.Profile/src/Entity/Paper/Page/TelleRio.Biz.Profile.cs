/*
 * Converts model-layer paper objects (page, item, sub-item and timing-bundle references, item
 * marks, environment variables, paper pages, time values, section structures and paper relations)
 * to and from parallel PF classes whose public fields carry XmlSerializer attributes. Each PF
 * class pairs a static From method, which builds the PF copy from a model object, with a static To
 * method, which rebuilds the model object. Abstract or shared bases pick the concrete converter by
 * testing the runtime subtype and throw ArgumentException for anything they do not match. Several
 * classes add Serialize and Deserialize that hand off to ProfileSerializer, so data flows model →
 * From → PF → XML text and back through Deserialize → To. The public parameterless constructors
 * exist because XmlSerializer needs one to create each object before filling its fields.
 */
namespace TelleRio.Biz.Profile.Entity.Paper.Page
{
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Refer;
using System.Xml;
using System.Xml.Serialization;
using TelleRio.Biz.Profile.Entity.Paper.Page;

/// <summary>
/// XmlInclude lists each concrete subclass so that XmlSerializer can write and read them wherever
/// the declared type is this base. The subclass is marked in the XML by an xsi:type of
/// "PageIdentifierRefer" or "PageSequenceRefer".
/// </summary>
[XmlType(TypeName = "PageRefer")]
[XmlInclude(typeof(PFPageIdentifierRefer))]
[XmlInclude(typeof(PFPageSequenceRefer))]
public abstract class PFPageReferBase
{
/// <summary>
/// Dispatches on the runtime type, checking the identifier refer before the sequence refer. A null
/// argument fails both `is` tests and throws ArgumentException, as does any model subtype not
/// matched here. A new refer kind needs a branch here and in ToPageRefer, plus an XmlInclude on the
/// class.
/// </summary>
public static PFPageReferBase FromPageRefer(PageReferBase pageRefer)
{
if (pageRefer is PageIdentifierRefer)
{
return PFPageIdentifierRefer.FromPageIdentifierRefer(pageRefer as PageIdentifierRefer);
}
if (pageRefer is PageSequenceRefer)
{
return PFPageSequenceRefer.FromPageSequenceRefer(pageRefer as PageSequenceRefer);
}
throw new ArgumentException();
}

/// <summary>
/// Converts in input order. If one element is unrecognised, the whole call throws and no partial
/// list is returned; an empty input gives an empty list.
/// </summary>
public static List<PFPageReferBase> FromPageRefers(IEnumerable<PageReferBase> pageRefers)
{
var list = new List<PFPageReferBase>();
foreach (var pageRefer in pageRefers)
{
list.Add(FromPageRefer(pageRefer));
}
return list;
}

/// <summary>
/// Mirrors FromPageRefer on the PF side, so round-tripping keeps the concrete kind, and unmatched
/// or null input throws ArgumentException.
/// </summary>
public static PageReferBase ToPageRefer(PFPageReferBase pfPageRefer)
{
if (pfPageRefer is PFPageIdentifierRefer)
{
return PFPageIdentifierRefer.ToPageIdentifierRefer(pfPageRefer as PFPageIdentifierRefer);
}
if (pfPageRefer is PFPageSequenceRefer)
{
return PFPageSequenceRefer.ToPageSequenceRefer(pfPageRefer as PFPageSequenceRefer);
}
throw new ArgumentException();
}
}

[XmlType(TypeName = "PageIdentifierRefer")]
public class PFPageIdentifierRefer : PFPageReferBase
{
/// <summary>
/// Stored as an XML attribute, so the identifier appears as PageSID="..." on the
/// PageIdentifierRefer element.
/// </summary>
[XmlAttribute]
public String PageSID;

public static PFPageIdentifierRefer FromPageIdentifierRefer(PageIdentifierRefer pageIdentifierRefer)
{
return new PFPageIdentifierRefer(pageIdentifierRefer.PageSID);
}

public static PageIdentifierRefer ToPageIdentifierRefer(PFPageIdentifierRefer pfPageIdentifierRefer)
{
return new PageIdentifierRefer(pfPageIdentifierRefer.PageSID);
}

/// <summary>
/// Required by XmlSerializer, which creates the object first and assigns PageSID afterwards.
/// </summary>
public PFPageIdentifierRefer()
{
}

public PFPageIdentifierRefer(String pageSID)
: this()
{
this.PageSID = pageSID;
}
}

[XmlType(TypeName = "PageSequenceRefer")]
public class PFPageSequenceRefer : PFPageReferBase
{
/// <summary>
/// A value-type attribute, so it is written even when zero; for example, PageSeq 3 is written as
/// PageSeq="3".
/// </summary>
[XmlAttribute]
public Int32 PageSeq;

public static PFPageSequenceRefer FromPageSequenceRefer(PageSequenceRefer pageSequenceRefer)
{
return new PFPageSequenceRefer(pageSequenceRefer.PageSeq);
}

public static PageSequenceRefer ToPageSequenceRefer(PFPageSequenceRefer pfPageSequenceRefer)
{
return new PageSequenceRefer(pfPageSequenceRefer.PageSeq);
}

public PFPageSequenceRefer()
{
}

public PFPageSequenceRefer(Int32 pageSeq)
: this()
{
this.PageSeq = pageSeq;
}
}
}

namespace TelleRio.Biz.Profile.Entity.Item
{
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Refer;
using System.Xml.Serialization;

/// <summary>
/// Unlike the other refer bases, this class is not abstract, so a bare PFSubItemReferBase can be
/// created or deserialized. ToSubItemRefer rejects such an object with ArgumentException, because
/// only the sequence subtype is matched.
/// </summary>
[XmlInclude(typeof(PFSubItemSequenceRefer))]
[XmlType(TypeName = "SubItemReferBase")]
public class PFSubItemReferBase
{
/// <summary>
/// Only the sequence refer is handled; any other model subtype, or null, throws ArgumentException.
/// </summary>
public static PFSubItemReferBase FromSubItemRefer(SubItemReferBase subItemRefer)
{
if (subItemRefer is SubItemSequenceRefer)
{
return PFSubItemSequenceRefer.FromSubItemSequenceRefer(subItemRefer as SubItemSequenceRefer);
}
throw new ArgumentException();
}

public static SubItemReferBase ToSubItemRefer(PFSubItemReferBase pfSubItemRefer)
{
if (pfSubItemRefer is PFSubItemSequenceRefer)
{
return PFSubItemSequenceRefer.ToSubItemSequenceRefer(pfSubItemRefer as PFSubItemSequenceRefer);
}
throw new ArgumentException();
}
}

[XmlType(TypeName = "SubItemSequenceRefer")]
public class PFSubItemSequenceRefer : PFSubItemReferBase
{
[XmlAttribute]
public Int32 SubItemSeq;

public static PFSubItemSequenceRefer FromSubItemSequenceRefer(SubItemSequenceRefer subItemSequenceRefer)
{
return new PFSubItemSequenceRefer(subItemSequenceRefer.SubItemSeq);
}

public static SubItemSequenceRefer ToSubItemSequenceRefer(PFSubItemSequenceRefer pfSubItemSequenceRefer)
{
return new SubItemSequenceRefer(pfSubItemSequenceRefer.SubItemSeq);
}

public PFSubItemSequenceRefer()
{
}

public PFSubItemSequenceRefer(Int32 subItemSeq)
: this()
{
this.SubItemSeq = subItemSeq;
}
}

/// <summary>
/// Same pattern as the page refers: identifier and sequence subtypes are registered with XmlInclude
/// so both survive serialization through this base type.
/// </summary>
[XmlType(TypeName = "ItemReferBase")]
[XmlInclude(typeof(PFItemIdentifierRefer))]
[XmlInclude(typeof(PFItemSequenceRefer))]
public abstract class PFItemReferBase
{
/// <summary>
/// An identifier refer is tested first, then a sequence refer; null or any other subtype throws
/// ArgumentException.
/// </summary>
public static PFItemReferBase FromItemRefer(ItemReferBase itemRefer)
{
if (itemRefer is ItemIdentifierRefer)
{
return PFItemIdentifierRefer.FromItemIdentifierRefer(itemRefer as ItemIdentifierRefer);
}
if (itemRefer is ItemSequenceRefer)
{
return PFItemSequenceRefer.FromItemSequenceRefer(itemRefer as ItemSequenceRefer);
}
throw new ArgumentException();
}

public static ItemReferBase ToItemRefer(PFItemReferBase pfItemRefer)
{
if (pfItemRefer is PFItemIdentifierRefer)
{
return PFItemIdentifierRefer.ToItemIdentifierRefer(pfItemRefer as PFItemIdentifierRefer);
}
if (pfItemRefer is PFItemSequenceRefer)
{
return PFItemSequenceRefer.ToItemSequenceRefer(pfItemRefer as PFItemSequenceRefer);
}
throw new ArgumentException();
}
}

[XmlType(TypeName = "ItemIdentifierRefer")]
public class PFItemIdentifierRefer : PFItemReferBase
{
[XmlAttribute]
public String ItemSID;

public static PFItemIdentifierRefer FromItemIdentifierRefer(ItemIdentifierRefer itemIdentifierRefer)
{
return new PFItemIdentifierRefer(itemIdentifierRefer.ItemSID);
}

public static ItemIdentifierRefer ToItemIdentifierRefer(PFItemIdentifierRefer pfItemIdentifierRefer)
{
return new ItemIdentifierRefer(pfItemIdentifierRefer.ItemSID);
}

public PFItemIdentifierRefer()
{
}

public PFItemIdentifierRefer(String itemSID)
: this()
{
this.ItemSID = itemSID;
}
}

[XmlType(TypeName = "ItemSequenceRefer")]
public class PFItemSequenceRefer : PFItemReferBase
{
[XmlAttribute]
public Int32 ItemSeq;

public static PFItemSequenceRefer FromItemSequenceRefer(ItemSequenceRefer itemSequenceRefer)
{
return new PFItemSequenceRefer(itemSequenceRefer.ItemSeq);
}

public static ItemSequenceRefer ToItemSequenceRefer(PFItemSequenceRefer pfItemSequenceRefer)
{
return new ItemSequenceRefer(pfItemSequenceRefer.ItemSeq);
}

public PFItemSequenceRefer()
{
}

public PFItemSequenceRefer(Int32 itemSeq)
: this()
{
this.ItemSeq = itemSeq;
}
}
}

namespace TelleRio.Biz.Profile.Entity.Mark
{
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics;
using TelleRio.Biz.Model.Mark;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Profile.Entity.Mark.Standard;

[XmlType(TypeName = "ItemMark")]
public class PFItemMark
{
/// <summary>
/// XmlElement on a list writes each standard as a repeated element directly inside ItemMark, with
/// no wrapper element around them.
/// </summary>
[XmlElement]
public List<PFMarkStandardBase> MarkStandards = new List<PFMarkStandardBase>();

[XmlAttribute]
public String ItemSID;

/// <summary>
/// Debug.Assert only fires in debug builds; in a release build a null argument fails with
/// NullReferenceException at the ItemSID read. Standards are converted one by one through
/// PFMarkStandardBase and keep their order.
/// </summary>
public static PFItemMark FromItemMark(ItemMark itemMark)
{
Debug.Assert(itemMark != null);
PFItemMark pfItemMark = new PFItemMark();
pfItemMark.ItemSID = itemMark.ItemSID;
foreach (var markStandard in itemMark.MarkStandards)
{
pfItemMark.MarkStandards.Add(PFMarkStandardBase.FromMarkStandard(markStandard));
}
return pfItemMark;
}

/// <summary>
/// The ItemSID goes into the ItemMark constructor, and each converted standard is then appended to
/// that mark's MarkStandards in list order.
/// </summary>
public static ItemMark ToItemMark(PFItemMark pfItemMark)
{
Debug.Assert(pfItemMark != null);
ItemMark itemMark = new ItemMark(pfItemMark.ItemSID);
foreach (var pfMarkStandard in pfItemMark.MarkStandards)
{
itemMark.MarkStandards.Add(PFMarkStandardBase.ToMarkStandard(pfMarkStandard));
}
return itemMark;
}

/// <summary>
/// Returns only the PF form; call ToItemMark on the result to get the model object.
/// </summary>
public static PFItemMark Deserialize(string text)
{
return ProfileSerializer.DeserializeXml<PFItemMark>(text);
}

public static string Serialize(PFItemMark obj)
{
return ProfileSerializer.SerializeXml<PFItemMark>(obj);
}
}
}

namespace TelleRio.Biz.Profile.Entity.Paper.Setting
{
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Page;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Setting;
using TelleRio.Biz.Profile.Entity;

[XmlType(TypeName = "PaperEnvironmentVariable")]
public class PFPaperEnvironmentVariable
{
/// <summary>
/// XmlArray wraps the pairs in a single NameValueColl element, with one child element per pair.
/// </summary>
[XmlArray]
public List<PFKeyValuePair> NameValueColl = new List<PFKeyValuePair>();

/// <summary>
/// Copies each name/value pair from GetNameValues into a PFKeyValuePair, keeping enumeration order.
/// </summary>
public static PFPaperEnvironmentVariable FromPaperEnvironmentVariable(PaperEnvironmentVariable paperEnvironmentVariable)
{
var pfPaperEnvironmentVariable = new PFPaperEnvironmentVariable();
foreach (var pair in paperEnvironmentVariable.GetNameValues())
{
pfPaperEnvironmentVariable.NameValueColl.Add(new PFKeyValuePair(pair.Name, pair.Value));
}
return pfPaperEnvironmentVariable;
}

/// <summary>
/// Applies each stored pair through SetNameValue in list order, so the model object ends up holding
/// whatever those calls produce.
/// </summary>
public static PaperEnvironmentVariable ToPaperEnvironmentVariable(PFPaperEnvironmentVariable pfPaperEnvironmentVariable)
{
var paperEnvironmentVariable = new PaperEnvironmentVariable();
foreach (var pfKeyValuePair in pfPaperEnvironmentVariable.NameValueColl)
{
paperEnvironmentVariable.SetNameValue(pfKeyValuePair.Key, pfKeyValuePair.Value);
}
return paperEnvironmentVariable;
}
}
}

namespace TelleRio.Biz.Profile.Entity.Paper.Page
{
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Page;
using System.Xml.Serialization;
using TelleRio.Biz.Profile.Entity.Paper.Page;

[XmlType(TypeName = "PaperPage")]
public class PFPaperPage
{
[XmlArray]
public List<PFPageBundle> PageBundles = new List<PFPageBundle>();

/// <summary>
/// Each bundle from EnumPageBundles is converted by PFPageBundle and stored in enumeration order.
/// </summary>
public static PFPaperPage FromPaperPage(PaperPage paperPage)
{
var paperPageXMLSerializable = new PFPaperPage();
foreach (var pageBundle in paperPage.EnumPageBundles())
{
paperPageXMLSerializable.PageBundles.Add(PFPageBundle.FromPageBundle(pageBundle));
}
return paperPageXMLSerializable;
}

/// <summary>
/// Bundles are rebuilt one at a time and passed to AddPages in the order they appear in the list.
/// </summary>
public static PaperPage ToPaperPage(PFPaperPage pfPaperPage)
{
PaperPage paperPage = new PaperPage();
foreach (var pfPageBundle in pfPaperPage.PageBundles)
{
paperPage.AddPages(PFPageBundle.ToPageBundle(pfPageBundle));
}
return paperPage;
}

/// <summary>
/// Serializes the PF form only; convert with FromPaperPage first when starting from a model
/// PaperPage.
/// </summary>
public static string Serialize(PFPaperPage obj)
{
return ProfileSerializer.SerializeXml<PFPaperPage>(obj);
}

public static PFPaperPage Deserialize(string text)
{
return ProfileSerializer.DeserializeXml<PFPaperPage>(text);
}
}
}

namespace TelleRio.Biz.Profile.Entity.DataType
{
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Profile.Entity;

[XmlType(TypeName = "TimeValue")]
public class PFTimeValue
{
[XmlAttribute]
public Single Value;

[XmlAttribute]
public PFTimeValueUnit Unit;
/// <summary>
/// A direct enum cast maps by underlying numeric value, not by name, so TimeValueUnit and
/// PFTimeValueUnit must keep matching numbers. A member with value 2 becomes whichever
/// PFTimeValueUnit member has value 2, and an undefined number passes through the cast without
/// error.
/// </summary>
public static PFTimeValueUnit FromTimeValueUnit(TimeValueUnit timeValueUnit)
{
return (PFTimeValueUnit)timeValueUnit;
}

public static TimeValueUnit ToTimeValueUnit(PFTimeValueUnit pfTimeValueUnit)
{
return (TimeValueUnit)pfTimeValueUnit;
}

/// <summary>
/// The Single value is copied unchanged; only the unit goes through the enum cast.
/// </summary>
public static PFTimeValue FromTimeValue(TimeValue timeValue)
{
return new PFTimeValue(timeValue.Value, FromTimeValueUnit(timeValue.Unit));
}

public static TimeValue ToTimeValue(PFTimeValue pfTimeValue)
{
return new TimeValue(pfTimeValue.Value, ToTimeValueUnit(pfTimeValue.Unit));
}

public PFTimeValue()
{
}

public PFTimeValue(Single value, PFTimeValueUnit unit)
: this()
{
Value = value;
Unit = unit;
}
}
}

namespace TelleRio.Biz.Profile.Entity.Paper.Timing
{
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Timing.Refer;

/// <summary>
/// Only the identifier subtype is registered, so it is the only kind that can appear in serialized
/// timing-bundle reference lists.
/// </summary>
[XmlInclude(typeof(PFTimingBundleIdentifierRefer))]
[XmlType(TypeName = "TimingBundleRefer")]
public abstract class PFTimingBundleReferBase
{
/// <summary>
/// Handles only identifier refers; null or any other subtype throws ArgumentException.
/// </summary>
public static PFTimingBundleReferBase FromTimingBundleRefer(TimingBundleReferBase timingBundleRefer)
{
if (timingBundleRefer is TimingBundleIdentifierRefer)
{
return PFTimingBundleIdentifierRefer.FromTimingBundleIdentifierRefer(timingBundleRefer as TimingBundleIdentifierRefer);
}
throw new ArgumentException();
}

/// <summary>
/// Keeps input order; one unsupported element makes the whole call throw.
/// </summary>
public static List<PFTimingBundleReferBase> FromTimingBundleRefers(IEnumerable<TimingBundleReferBase> timingBundleRefers)
{
var list = new List<PFTimingBundleReferBase>();
foreach (var timingBundleRefer in timingBundleRefers)
{
list.Add(FromTimingBundleRefer(timingBundleRefer));
}
return list;
}

public static TimingBundleReferBase ToTimingBundleRefer(PFTimingBundleReferBase pfTimingBundleRefer)
{
if (pfTimingBundleRefer is PFTimingBundleIdentifierRefer)
{
return PFTimingBundleIdentifierRefer.ToTimingBundleIdentifierRefer(pfTimingBundleRefer as PFTimingBundleIdentifierRefer);
}
throw new ArgumentException();
}

/// <summary>
/// Reverse of FromTimingBundleRefers, with the same ordering and exception behaviour.
/// </summary>
public static List<TimingBundleReferBase> ToTimingBundleRefers(IEnumerable<PFTimingBundleReferBase> pfTimingBundleRefers)
{
var list = new List<TimingBundleReferBase>();
foreach (var pfTimingBundleRefer in pfTimingBundleRefers)
{
list.Add(ToTimingBundleRefer(pfTimingBundleRefer));
}
return list;
}

/// <summary>
/// The collection is passed where an IEnumerable of TimingBundleReferBase is expected, converted to
/// PF form, and then serialized with the list as the root.
/// </summary>
public static string SerializeTimingBundleRefers(TimingBundleReferCollection timingBundleRefers)
{
List<PFTimingBundleReferBase> timingBundleRefers_ = FromTimingBundleRefers(timingBundleRefers);
return ProfileSerializer.SerializeXml<List<PFTimingBundleReferBase>>(timingBundleRefers_);
}

/// <summary>
/// Must deserialize with the same List&lt;PFTimingBundleReferBase&gt; type used by
/// SerializeTimingBundleRefers, or the root element will not match. The converted list is then
/// wrapped in a new TimingBundleReferCollection.
/// </summary>
public static TimingBundleReferCollection DeserializeTimingBundleRefers(string text)
{
List<PFTimingBundleReferBase> timingBundleRefers_ = ProfileSerializer.DeserializeXml<List<PFTimingBundleReferBase>>(text);
return new TimingBundleReferCollection(ToTimingBundleRefers(timingBundleRefers_));
}
}

[XmlType(TypeName = "TimingBundleIdentifierRefer")]
public class PFTimingBundleIdentifierRefer : PFTimingBundleReferBase
{
[XmlAttribute]
public String TimingBundleSID;

public static PFTimingBundleIdentifierRefer FromTimingBundleIdentifierRefer(TimingBundleIdentifierRefer timingBundleIdentifierRefer)
{
return new PFTimingBundleIdentifierRefer(timingBundleIdentifierRefer.TimingBundleSID);
}

public static TimingBundleIdentifierRefer ToTimingBundleIdentifierRefer(PFTimingBundleIdentifierRefer pfTimingBundleIdentifierRefer)
{
return new TimingBundleIdentifierRefer(pfTimingBundleIdentifierRefer.TimingBundleSID);
}

public PFTimingBundleIdentifierRefer()
{
}

public PFTimingBundleIdentifierRefer(String timingBundleSID)
: this()
{
TimingBundleSID = timingBundleSID;
}
}
}

namespace TelleRio.Biz.Profile.Entity.Paper.Struct
{
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Paper.Timing.Refer;
using TelleRio.Biz.Model.Paper.Timing.ItemTiming;
using TelleRio.Biz.Model.Paper.Timing.PageTiming;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Profile.Entity.Paper.Partition;
using TelleRio.Biz.Profile.Entity.Timing.Item;
using TelleRio.Biz.Profile.Entity.Timing.Page;
using TelleRio.Biz.Profile.Entity.Paper.Timing;

[XmlType(TypeName = "SectionStruct")]
public class PFSectionStruct : PFPaperStructurePartitionBase
{
/// <summary>
/// Declared with the base type, so it holds both PFSectionStruct and PFItemStruct entries, nested
/// to any depth and kept in order.
/// </summary>
[XmlArray]
public List<PFPaperStructurePartitionBase> ChildStructs = new List<PFPaperStructurePartitionBase>();

[XmlElement]
public PFPartitionItemGroupSet PartitionItemGroupSet;

/// <summary>
/// Holds the plain integer form of the model's binding sequence; FromSectionStruct reads it from
/// .Value and ToSectionStruct rebuilds it with Make.
/// </summary>
[XmlElement]
public Int32 ExtractPartitionSeq = 0;

[XmlAttribute]
public Boolean PositionFixed;

[XmlAttribute]
public Boolean ItemsShuffled;

/// <summary>
/// Copies the scalar fields and converts the partition item group set first, then walks the
/// children recursively. Section children recurse into this method, and item children go to
/// PFItemStruct. A child of any other type matches neither branch and is dropped without error.
/// </summary>
public static PFSectionStruct FromSectionStruct(SectionStruct sectionStruct)
{
PFSectionStruct pfSectionStruct = new PFSectionStruct(
sectionStruct.SID,
sectionStruct.Name,
PFPartitionItemGroupSet.FromPartitionItemGroupSet(sectionStruct.PartitionItemGroupSet),
sectionStruct.PositionFixed,
sectionStruct.ItemsShuffled,
sectionStruct.ExtractPartitionSeq.Value);
// Child Structs
foreach (var childStruct in sectionStruct.GetChildStructs())
{
if (childStruct is SectionStruct)
{
pfSectionStruct.ChildStructs.Add(FromSectionStruct(childStruct as SectionStruct));
continue;
}
if (childStruct is ItemStruct)
{
pfSectionStruct.ChildStructs.Add(PFItemStruct.FromItemStruct(childStruct as ItemStruct));
continue;
}
}
return pfSectionStruct;
}

/// <summary>
/// Builds the section with its parent reference, then sets the flags and sequence that the
/// constructor does not take. Each new section is passed as parentStruct to its own children, so
/// parent links rebuild level by level. The same itemPool is passed to every level for group-set
/// and item conversion.
/// </summary>
public static SectionStruct ToSectionStruct(
PFSectionStruct pfSectionStruct,
PaperStructurePartitionBase parentStruct,
ItemPool itemPool)
{
var sectionStruct = new SectionStruct(pfSectionStruct.SID, pfSectionStruct.Name, parentStruct, PFPartitionItemGroupSet.ToPartitionItemGroupSet(pfSectionStruct.PartitionItemGroupSet, itemPool));
sectionStruct.PositionFixed = pfSectionStruct.PositionFixed;
sectionStruct.ItemsShuffled = pfSectionStruct.ItemsShuffled;
// For example, an ExtractPartitionSeq of 2 in XML becomes the binding sequence from Make(2), which
// FromSectionStruct will read back as 2 through .Value.
sectionStruct.ExtractPartitionSeq = SectionPartitionItemGroupBindingSeq.Make(pfSectionStruct.ExtractPartitionSeq);
// Children are added in stored order; a PF entry that is neither a section nor an item struct is
// skipped.
foreach (var pfPaperStructurePartitionBase in pfSectionStruct.ChildStructs)
{
if (pfPaperStructurePartitionBase is PFSectionStruct)
{
sectionStruct.AddChildStruct(ToSectionStruct(pfPaperStructurePartitionBase as PFSectionStruct, sectionStruct, itemPool));
continue;
}
if (pfPaperStructurePartitionBase is PFItemStruct)
{
sectionStruct.AddChildStruct(PFItemStruct.ToItemStruct(pfPaperStructurePartitionBase as PFItemStruct, sectionStruct, itemPool));
continue;
}
}
return sectionStruct;
}

public PFSectionStruct()
{
}

/// <summary>
/// SID and Name go to the base class constructor; the remaining values are stored on this class.
/// </summary>
public PFSectionStruct(
String sid,
String name,
PFPartitionItemGroupSet partitionItemGroupSet,
Boolean positionFixed,
Boolean itemsShuffled,
Int32 extractPartitionSeq)
: base(sid, name)
{
this.PartitionItemGroupSet = partitionItemGroupSet;
this.PositionFixed = positionFixed;
this.ItemsShuffled = itemsShuffled;
this.ExtractPartitionSeq = extractPartitionSeq;
}
}
}

namespace TelleRio.Biz.Profile.Entity.Paper.Relation
{
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Relation;

[XmlType(TypeName = "PaperRelation")]
public class PFPaperRelation
{
[XmlElement]
public PFSectionPageRelation SectionPageRelation;

/// <summary>
/// Only the section–page relation is carried across; it is converted by PFSectionPageRelation and
/// wrapped in a new PFPaperRelation.
/// </summary>
public static PFPaperRelation FromPaperRelation(PaperRelation paperRelation)
{
return new PFPaperRelation(
PFSectionPageRelation.FromSectionPageRelation(paperRelation.SectionPageRelation)
);
}

/// <summary>
/// Rebuilds the model relation from the stored section–page relation.
/// </summary>
public static PaperRelation ToPaperRelation(PFPaperRelation pfPaperRelation)
{
return new PaperRelation(
PFSectionPageRelation.ToSectionPageRelation(pfPaperRelation.SectionPageRelation)
);
}

/// <summary>
/// Serializes the PF form only; use FromPaperRelation and ToPaperRelation around Serialize and
/// Deserialize.
/// </summary>
public static string Serialize(PFPaperRelation obj)
{
return ProfileSerializer.SerializeXml<PFPaperRelation>(obj);
}

public static PFPaperRelation Deserialize(string text)
{
return ProfileSerializer.DeserializeXml<PFPaperRelation>(text);
}

public PFPaperRelation()
{
}

public PFPaperRelation(PFSectionPageRelation sectionPageRelation)
{
this.SectionPageRelation = sectionPageRelation;
}
}
}
