/*
 * Checks the ordinary path of each text step against one sample. The constructor stores "Hello
 * World" under text before every test, because xUnit builds a new instance per test, and most
 * binders read it as "%text%"; tests that need other input overwrite it first. Options left unset
 * show each step's default behaviour, and each step's output is read back from the variable its
 * binder names.
 */
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using Xunit;

namespace AutoMate.Plugins.Text.Tests
{
    public class StepTests : HostTests
    {
        public StepTests()
        {
            _host.Variables["text"] = "Hello World";
        }

        /// <summary>
        /// Found text keeps the content's casing, "World", although the search was "world"; the
        /// index counts from 1, W being the seventh character.
        /// </summary>
        [Fact]
        public void ContainsTextAnswersAndSetsItsVariables()
        {
            Assert.True(Contains(new ContainsTextBinder { ContentText = "%text%", SearchText = "world", FoundTextVariable = "found", IndexVariable = "index" }));
            Assert.Equal("World", _host.Variables["found"]);
            Assert.Equal(7, _host.Variables["index"]);
        }

        [Fact]
        public void ConvertCaseLowersTheText()
        {
            Assert.Equal("hello world", Run<ConvertCaseActivity>(new ConvertCaseBinder { RContentText = "%text%", RResultVariable = "result", Type = CaseType.Lowercase }));
        }

        /// <summary>
        /// With Action unset the step encodes; "aGk=" is the expected encoding of "hi".
        /// </summary>
        [Fact]
        public void EncodingBase64EncodesUtf8Bytes()
        {
            _host.Variables["text"] = "hi";
            Assert.Equal("aGk=", Run<EncodingBase64Activity>(new EncodingBase64Binder { RContentText = "%text%", RResultVariable = "result" }));
        }

        /// <summary>
        /// Without StartInstance the search starts at the first match: o first appears at 1-based
        /// position 5, and the count of 2 covers both o characters.
        /// </summary>
        [Fact]
        public void FindSetsIndexTextAndCount()
        {
            _host.CreateRuntime(typeof(FindActivity)).Execute(new FindBinder { RContentText = "%text%", RSearchText = "o", FirstIndexVariable = "index", FoundTextVariable = "found", CountVariable = "count" });
            Assert.Equal(5, _host.Variables["index"]);
            Assert.Equal("o", _host.Variables["found"]);
            Assert.Equal(2, _host.Variables["count"]);
        }

        /// <summary>
        /// StartPosition 7 is the W of "Hello World" counting from 1, and 5 characters from there
        /// give "World".
        /// </summary>
        [Fact]
        public void GetSubstringTakesFromAOneBasedPosition()
        {
            Assert.Equal("World", Run<GetSubstringActivity>(new GetSubstringBinder { RContentText = "%text%", RResultVariable = "result", StartPosition = "7", Length = "5" }));
        }

        [Fact]
        public void HtmlEncodingEncodesTheText()
        {
            _host.Variables["text"] = "<a & b>";
            Assert.Equal("&lt;a &amp; b&gt;", Run<HTMLEncodingDecodingActivity>(new HTMLEncodeDecodeBinder { RContentText = "%text%", RResultVariable = "result" }));
        }

        /// <summary>
        /// With LocationMode unset, the inserted text goes in at the start.
        /// </summary>
        [Fact]
        public void InsertAtTheBeginningSetsTheResultVariable()
        {
            Assert.Equal(">> Hello World", Run<InsertActivity>(new InsertBinder { RContentText = "%text%", RInsertText = ">> ", RResultVariable = "result" }));
        }

        /// <summary>
        /// With SortOrder unset, items come out in the order they appear in the text, not sorted.
        /// </summary>
        [Fact]
        public void LoopTextListGivesEachValueInOrder()
        {
            _host.Variables["text"] = "b,a,c";
            Assert.Equal(new object[] { "b", "a", "c" }, Loop(new LoopTextListBinder { ContentText = "%text%", Delimiter = DelimiterType.Comma }));
        }

        /// <summary>
        /// With PadType and LocationMode unset, "42" is padded at the start up to a total length of
        /// 5, so three zeros are added.
        /// </summary>
        [Fact]
        public void PadTextPadsTheBeginning()
        {
            _host.Variables["text"] = "42";
            Assert.Equal("00042", Run<PadTextActivity>(new PadTextBinder { RContentText = "%text%", RResultVariable = "result", RPadString = "0", PadAmount = "5" }));
        }

        /// <summary>
        /// With Action unset, the step returns the file name together with its extension.
        /// </summary>
        [Fact]
        public void PathGetsTheFileName()
        {
            _host.Variables["text"] = "/data/report.txt";
            Assert.Equal("report.txt", Run<PathActivity>(new PathBinder { RPath = "%text%", RResultVariable = "result" }));
        }

        /// <summary>
        /// Without a maximum, plain search replaces every match: both o characters in "Hello
        /// World".
        /// </summary>
        [Fact]
        public void ReplaceReplacesEveryMatchAndCountsThem()
        {
            Assert.Equal("Hell0 W0rld", Run<ReplaceActivity>(new ReplaceBinder { RContentText = "%text%", RFindText = "o", ReplaceText = "0", RResultVariable = "result", CountVariable = "count" }));
            Assert.Equal(2, _host.Variables["count"]);
        }

        [Fact]
        public void ReverseReversesTheText()
        {
            Assert.Equal("dlroW olleH", Run<ReverseActivity>(new ReverseBinder { RContentText = "%text%", RResultVariable = "result" }));
        }

        /// <summary>
        /// Unset options trim white space from both ends, including the tab and the \r\n line
        /// ending, not only spaces.
        /// </summary>
        [Fact]
        public void TrimRemovesWhiteSpaceFromBothEnds()
        {
            _host.Variables["text"] = " \t abc \r\n";
            Assert.Equal("abc", Run<TrimActivity>(new TrimBinder { RContentText = "%text%", RResultVariable = "result" }));
        }

        /// <summary>
        /// %20 becomes a space and %26 an ampersand; the escapes sit in the stored variable, while
        /// RContentText holds only "%text%".
        /// </summary>
        [Fact]
        public void UrlDecodingDecodesTheVariable()
        {
            _host.Variables["text"] = "a%20b%26c";
            Assert.Equal("a b&c", Run<URLEncodingDecodingActivity>(new URLEncodeDecodeBinder { RContentText = "%text%", RResultVariable = "result", Action = EncodingAction.Decode }));
        }
    }
}
