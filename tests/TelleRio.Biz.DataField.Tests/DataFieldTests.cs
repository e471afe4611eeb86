/*
 * Checks the code lists and state conversions: lookups of nations, education levels, occupations,
 * ID types, genders and regions by code; a username-password credential's text round trip; and the
 * integer, Chinese and English forms of the using, progress and login states. The state tests pin
 * the integer each enum name converts to, a number several aliases share. Code list entries carry
 * a default Chinese name and per-language names keyed by LanguageFamily code.
 */
using System.Linq;
using TelleRio.Infrastructure.DataType;
using Xunit;
using static TelleRio.Biz.DataField.LoginState;
using static TelleRio.Biz.DataField.ProgressState;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.Biz.DataField.Tests
{
    public class CodeListTests
    {
        [Fact]
        public void NationIsLookedUpByCodeFromTheFileBesideTheDll()
        {
            // Nations are keyed by a string code; the English name is read from the Name map with
            // LanguageFamily.En.Code.
            ChineseNation nation = ChineseNation.GetNation("01");
            Assert.Equal("汉族", nation.DefaultName);
            Assert.Equal("Han", nation.Name[LanguageFamily.En.Code]);
            // The list is expected to hold 56 entries, so any change to the nation data shows
            // here.
            Assert.Equal(56, ChineseNation.GetNationList().Count);
        }

        [Fact]
        public void EducationLevelIsLookedUpByCode()
        {
            // Education levels take an integer code, unlike nations and occupations.
            Assert.Equal("大学本科", EducationLevel.GetEducationLevel(20).DefaultName);
        }

        [Fact]
        public void OccupationIsLookedUpByCode()
        {
            Assert.Equal("专业技术人员", Occupation.GetOccupation("2").DefaultName);
            // An unknown occupation code throws InvalidOperationException rather than returning
            // null.
            Assert.Throws<System.InvalidOperationException>(() => Occupation.GetOccupation("99"));
        }

        [Fact]
        public void IdTypesAreFilteredInCatalogueOrder()
        {
            Assert.Equal("Passport", IdType.GetIdType(5).Name[LanguageFamily.En.Code]);
            // The filter keeps only known codes and returns them in catalogue order, not input
            // order: 5, 1, 9 gives 1, 5, with 9 dropped.
            Assert.Equal(new[] { 1, 5 }, IdType.FilterIdTypeList(new[] { 5, 1, 9 }).Select(t => t.Code));
            // Gender formats to its Chinese or English name depending on the language passed.
            Assert.Equal("女", Gender.Female.ToString(LanguageFamily.Zh));
            Assert.Equal("Female", Gender.Female.ToString(LanguageFamily.En));
        }

        [Fact]
        public void ProvinceGathersCountiesOfItsPrefectures()
        {
            // Only the province gets a name; the prefecture and counties carry codes and a
            // reference to their parent.
            Province province = Province.MakeWithZh("11", "北京市");
            Prefecture prefecture = new Prefecture("1101", province);
            prefecture.Countys.Add(new County("110101", prefecture));
            prefecture.Countys.Add(new County("110102", prefecture));
            // The prefecture is added after its counties, and GetCountys is expected to collect
            // them through the province's prefectures.
            province.Prefectures.Add(prefecture);
            ProvinceList provinces = new ProvinceList();
            provinces.AddProvince(province);
            // GetNameWithZh is static and takes the looked-up province; an unknown code such as 12
            // gives null.
            Assert.Equal("北京市", Province.GetNameWithZh(provinces.GetProvinceByCode("11")));
            Assert.Equal(new[] { "110101", "110102" }, province.GetCountys().Select(c => c.Code));
            Assert.Null(provinces.GetProvinceByCode("12"));
        }

        [Fact]
        public void CredentialRoundTripsAndMatches()
        {
            UrnPwdCredential credential = new UrnPwdCredential("amy", "pw");
            UrnPwdCredential loaded = new UrnPwdCredential();
            // The saved string must rebuild an equivalent credential when loaded into an empty
            // one.
            loaded.LoadFromString(credential.SaveToString());
            Assert.True(credential.Match(loaded));
            // The same name with a different password does not match, and null is a non-match
            // rather than an exception.
            Assert.False(credential.Match(new UrnPwdCredential("amy", "other")));
            Assert.False(credential.Match(null));
        }
    }

    public class StateTests
    {
        /// <summary>
        /// Code 5 has no name: it round trips as the integer 5 but formats to an empty string in
        /// both languages.
        /// </summary>
        [Theory]
        [InlineData(0, "禁用", "Disable")]
        [InlineData(1, "可用", "Enable")]
        [InlineData(5, "", "")]
        public void UsingStateRoundTrip(int value, string zh, string en)
        {
            // FormatToString without a language gives the Chinese text; with LanguageFamily.En it
            // gives the English one.
            UsingStateValue state = UsingState.ConvertFromInteger(value);
            Assert.Equal(value, UsingState.ConvertToInteger(state));
            Assert.Equal(zh, UsingState.FormatToString(state));
            Assert.Equal(en, UsingState.FormatToString(state, LanguageFamily.En));
        }

        [Theory]
        [InlineData(0, "未进行", "NoProgress")]
        [InlineData(1, "进行中", "InProgressing")]
        [InlineData(2, "已完成", "OverProgressed")]
        public void ProgressStateRoundTrip(int value, string zh, string en)
        {
            ProgressStateValue state = ProgressState.ConvertFromInteger(value);
            Assert.Equal(value, ProgressState.ConvertToInteger(state));
            Assert.Equal(zh, ProgressState.FormatToString(state));
            Assert.Equal(en, ProgressState.FormatToString(state, LanguageFamily.En));
        }

        [Theory]
        [InlineData(0, "离线", "Offline")]
        [InlineData(1, "在线", "Online")]
        public void LoginStateRoundTrip(int value, string zh, string en)
        {
            LoginStateValue state = LoginState.ConvertFromInteger(value);
            Assert.Equal(value, LoginState.ConvertToInteger(state));
            Assert.Equal(zh, LoginState.FormatToString(state));
            Assert.Equal(en, LoginState.FormatToString(state, LanguageFamily.En));
        }

        [Fact]
        public void CallerNamesReadAndWriteTheSameNumbers()
        {
            // The SQL of the DAOs counts PROGRESS_STATE=2 as completed and USING_STATE 1 as in use.
            Assert.All(new[] { UsingStateValue.Enabled, UsingStateValue.ENABLED, UsingStateValue.Using, UsingStateValue.InUsing,
                UsingStateValue.Serving, UsingStateValue.Valid, UsingStateValue.UsingNotFinished, UsingStateValue.使用中 },
                s => Assert.Equal(UsingState.EnableIntValue, UsingState.ConvertToInteger(s)));
            // Every alias listed here must convert to DisableIntValue.
            Assert.All(new[] { UsingStateValue.Disabled, UsingStateValue.DISABLED, UsingStateValue.NotUsing, UsingStateValue.UnUsed,
                UsingStateValue.CanNotUse, UsingStateValue.UsingNotReady, UsingStateValue.暂停使用 },
                s => Assert.Equal(UsingState.DisableIntValue, UsingState.ConvertToInteger(s)));
            // The completion aliases, including the PS_Completed member of ProgressState, all
            // convert to 2.
            Assert.All(new[] { ProgressStateValue.End, ProgressStateValue.Completed, ProgressStateValue.CLOSED,
                ProgressStateValue.Transfered, ProgressStateValue.已完成, ProgressState.PS_Completed },
                s => Assert.Equal(2, ProgressState.ConvertToInteger(s)));
            // UnBegin and Transfering are the aliases checked for 0 and 1.
            Assert.Equal(0, ProgressState.ConvertToInteger(ProgressStateValue.UnBegin));
            Assert.Equal(1, ProgressState.ConvertToInteger(ProgressStateValue.Transfering));
        }

        [Fact]
        public void UsingStateStillSerializesAsItsDigit()
        {
            // XmlSerializer writes UsingStateValue.Using as the digit 1, and reading that back
            // gives a value equal to Enable, which converts to the same number.
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(UsingStateValue));
            var writer = new System.IO.StringWriter();
            serializer.Serialize(writer, UsingStateValue.Using);
            Assert.Contains(">1<", writer.ToString());
            Assert.Equal(UsingStateValue.Enable, serializer.Deserialize(new System.IO.StringReader(writer.ToString())));
        }
    }
}
