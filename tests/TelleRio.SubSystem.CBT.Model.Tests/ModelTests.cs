/*
 * Checks model types from the CBT model: account sessions kept by a manager session and their
 * lookups, the session state's integer form, the display-view config section filling static
 * registries, extended string attribute values saved to and loaded from XML, arrangement and
 * candidate lookups, and the not-enabled session exception. The private classes at the end are
 * minimal subclasses that return fixed SIDs and nulls so the lookups can be driven by SID alone.
 * The config test writes static state, so its expected counts hold only if nothing else registers
 * families or types in the same run.
 */
using System;
using System.Linq;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.Model.Attribute.Extends.Ext;
using TelleRio.SubSystem.CBT.Model.DisplayView;
using TelleRio.SubSystem.CBT.Model.DisplayView.Config;
using TelleRio.SubSystem.CBT.Model.DisplayView.Environment;
using TelleRio.SubSystem.CBT.Model.Manager;
using TelleRio.SubSystem.CBT.Model.Session;
using TelleRio.SubSystem.CBT.Model.Session.Account;
using TelleRio.SubSystem.CBT.Model.Testing;
using Xunit;

namespace TelleRio.SubSystem.CBT.Model.Tests
{
    public class ModelTests
    {
        // A session made by the manager is open, has a token, and is found by token, SID and creator
        [Fact]
        public void ManagerSessionIsCreatedOpenAndFoundByToken()
        {
            var manager = new CBTManagerSession("admin");
            Assert.False(manager.ExistsOpenSessions());

            // The test adds the created session to Sessions itself before the lookups below rely
            // on it.
            CBTAccountSession session = manager.CreateSession();
            manager.Sessions.Add(session);

            Assert.True(session.IsOpenned());
            Assert.False(string.IsNullOrEmpty(session.CurrentToken));
            Assert.Same(session, manager.Sessions.GetByCurrentToken(session.CurrentToken));
            Assert.Same(session, manager.Sessions.GetBySID(session.GetSID()));
            Assert.Same(session, manager.GetFirstOpennedSession());
            // Exactly one session is in Sessions, created for "admin".
            Assert.Single(manager.Sessions.GetByCreateAccount("admin"));
            Assert.Empty(manager.Sessions.GetByCreateAccount("other"));
            Assert.Null(manager.Sessions.GetByCurrentToken("no such token"));
            // A second session, not added, must still get a different token.
            Assert.NotEqual(session.CurrentToken, manager.CreateSession().CurrentToken);
        }

        [Fact]
        public void ClosedSessionIsNotAnOpenSession()
        {
            // A session in the Init state with token T1, handed to the manager as an existing
            // session; Init does not count as open.
            var closed = new CBTAccountSession("S1", DateTime.Now, "admin", SessionState.SessionStateValue.Init, "T1", null);
            var manager = new CBTManagerSession("admin", new[] { closed });

            Assert.False(manager.ExistsOpenSessions());
            Assert.Null(manager.GetFirstOpennedSession());
        }

        [Theory]
        [InlineData(0, SessionState.SessionStateValue.Init)]
        [InlineData(1, SessionState.SessionStateValue.Opened)]
        public void SessionStateIsStoredAsItsInteger(int value, SessionState.SessionStateValue state)
        {
            Assert.Equal(state, SessionState.ConvertFromInteger(value));
            // Conversion works both ways: Init is 0 and Opened is 1.
            Assert.Equal(value, SessionState.ConvertToInteger(state));
        }

        // The display-view section read from its XML registers the families and types
        [Fact]
        public void DisplayViewConfigSectionRegistersFamiliesAndTypes()
        {
            // Two families, HTML and WPF, default HTML, current WPF, and one type, Xslt.
            var section = Support.Functions.ConfigSectionBase.FromXml<DisplayViewConfigSection>(
                "<displayViewConfigSection><displayView>"
                + "<environment><familys><add code=\"HTML\" name=\"Html\" desc=\"web page\" suffix=\".html\" /><add code=\"WPF\" name=\"Wpf\" desc=\"window\" suffix=\".xaml\" /></familys>"
                + "<default code=\"HTML\" /><current code=\"WPF\" /></environment>"
                + "<types><add name=\"Xslt\" /></types>"
                + "</displayView></displayViewConfigSection>");

            DisplayViewConfigSection.Init(section);
            // Init runs twice; the counts of 2 families and a single type show the second call
            // adds no duplicates.
            DisplayViewConfigSection.Init(section);

            Assert.Equal(2, DisplayViewEnvironmentFamily.Familys.Count);
            // Default resolves by code HTML to the ".html" suffix; Current resolves by code WPF to
            // the name "Wpf".
            Assert.Equal(".html", DisplayViewEnvironmentFamily.Default.Suffix);
            Assert.Equal("Wpf", DisplayViewEnvironmentFamily.Current.Name);
            Assert.True(DisplayViewType.Types.ContainsKey("Xslt"));
            Assert.Single(DisplayViewType.Types);
        }

        // Extended string attribute values survive a save and load
        [Fact]
        public void ExtStringAttributeValuesRoundTripThroughXml()
        {
            var set = new ExtStringAttributeValueSet();
            set.SetExtStringAttributeValue(new ExtStringAttributeValue("考号：", "0101"));
            set.SetExtStringAttributeValue(new ExtStringAttributeValue("姓名：", "<张三>"));
            // Setting the same attribute name again replaces the value, so the set holds two
            // values and "0202" wins.
            set.SetExtStringAttributeValue(new ExtStringAttributeValue("考号：", "0202"));

            var loaded = new ExtStringAttributeValueSet();
            loaded.LoadFromString(set.SaveToString());

            Assert.Equal(2, loaded.GetAttributeValueCount());
            Assert.Equal("0202", loaded.GetExtStringAttributeValue("考号：").ValueObject);
            // A value with angle brackets survives the XML round trip, and lookup works by
            // attribute object as well as by name.
            Assert.Equal("<张三>", loaded.GetExtStringAttributeValue(new ExtStringAttribute("姓名：")).SaveValueObjectToString());
            Assert.Null(loaded.GetExtStringAttributeValue("证件："));
        }

        [Fact]
        public void LoadingEmptyOrBadXmlKeepsTheValues()
        {
            var set = new ExtStringAttributeValueSet();
            set.SetExtStringAttributeValue(new ExtStringAttributeValue("a", "1"));

            // Null input leaves the values as they were.
            set.LoadFromString(null);
            // Unclosed XML throws an XmlException or subclass, and the values set earlier still
            // stand afterwards.
            Assert.ThrowsAny<System.Xml.XmlException>(() => set.LoadFromString("<ExtStringAttributeValueSet>"));

            Assert.Equal("1", set.GetExtStringAttributeValue("a").ValueObject);
            // The set enumerates as IAttributeValue, with just the one value.
            Assert.Equal("1", set.Cast<Attribute.Value.IAttributeValue>().Single().GetValueObject());
        }

        [Fact]
        public void OnlyExtStringAttributesAndValuesAreAccepted()
        {
            var set = new ExtStringAttributeValueSet();
            // An attribute that is not an extended string attribute is refused with
            // ArgumentException, and a null value with ArgumentNullException.
            Assert.Throws<ArgumentException>(() => set.GetAttributeValue(new OtherAttribute()));
            Assert.Throws<ArgumentNullException>(() => set.SetAttributeValue(null));
        }

        // Arrangements are found by candidate and assessment, sources only by their SID
        [Fact]
        public void ArrangementIsFoundByCandidateAndAssessment()
        {
            // Two arrangements for candidate C1, on assessments S1 and S2.
            var list = new CBTTestingArrangeList { new Arrange("A1", "C1", "S1"), new Arrange("A2", "C1", "S2") };

            Assert.Equal("A2", list.GetCBTTestingArrangeByCandidateAndAssessment("C1", "S2").GetSID());
            Assert.Null(list.GetCBTTestingArrangeByCandidateAndAssessment("C2", "S1"));
            // The generic overload filters by type: the C1/S1 match is an Arrange, not an
            // OtherArrange, so null comes back.
            Assert.Null(list.GetCBTTestingArrangeByCandidateAndAssessment<OtherArrange>("C1", "S1"));

            var source = new ObjectCBTTestingCandidateSource(new Candidate("C1"));
            // Looking up "c1" finds the candidate with SID "C1", so the match ignores case.
            Assert.NotNull(source.GetCBTTestingCandidateBySID("c1"));
            Assert.Null(source.GetCBTTestingCandidateBySID("C2"));
            // A source built on null finds nothing.
            Assert.Null(new ObjectCBTTestingCandidateSource(null).GetCBTTestingCandidateBySID("C1"));
        }

        // The using-state error names the expected and actual states and its own type
        [Fact]
        public void SessionNotEnabledErrorCarriesStatesAndFamily()
        {
            // Raise gives an exception expecting Enable and finding Disable.
            var e = SessionUsingStateNotEnabledException.Raise();

            Assert.Equal(UsingState.UsingStateValue.Enable, e.ExpectValue);
            Assert.Equal(UsingState.UsingStateValue.Disable, e.ActualValue);
            Assert.Equal(typeof(SessionUsingStateNotEnabledException).FullName, SessionUsingStateNotEnabledException.Family.TypeFullName);
            Assert.Equal("TelleRio.SubSystem.CBT.Model", SessionUsingStateNotEnabledException.Family.TypeAssemblyName);
        }

        /// <summary>
        /// A plain attribute type, used to show the set refuses attributes that are not extended
        /// string attributes.
        /// </summary>
        private class OtherAttribute : Attribute.AttributeBase
        {
            public override string GetSID() { return "x"; }
            public override string GetName() { return "x"; }
        }

        private class Candidate : CBTTestingCandidateBase
        {
            private readonly string sid;
            public Candidate(string sid) { this.sid = sid; }
            public override string GetSID() { return sid; }
        }

        /// <summary>
        /// Only the SIDs are real; the object getters return null, so the list lookups work on SIDs
        /// alone.
        /// </summary>
        private class Arrange : CBTTestingArrangeBase
        {
            private readonly string sid, candidate, assessment;
            public Arrange(string sid, string candidate, string assessment) { this.sid = sid; this.candidate = candidate; this.assessment = assessment; }
            public override string GetSID() { return sid; }
            public override CBTTestingCandidateBase GetCBTTestingCandidate() { return null; }
            public override CBTTestingAssessmentBase GetCBTTestingAssessment() { return null; }
            public override CBTTestingOpenBase GetCBTTestingOpen() { return null; }
            public override string GetTestingCandidateSID() { return candidate; }
            public override string GetTestingAssessmentSID() { return assessment; }
            public override string GetTestingOpenSID() { return null; }
        }

        /// <summary>
        /// Subtype used only to show the generic lookup filters by type.
        /// </summary>
        private class OtherArrange : Arrange
        {
            public OtherArrange() : base(null, null, null) { }
        }
    }
}
